INSERT INTO Groups VALUES ('HQ', ''), ('LAB', ''), ('NOVELL', 'NDS'), ('WIN', 'AD');
INSERT INTO Users VALUES
    ('anna', 'HQ', 'Anna Andersson', 'secret', 0, 0),
    ('bo', 'HQ', 'Bo Berg', 'pw1', 1, 0),
    ('bo', 'LAB', 'Bo Lab', 'pw2', 0, 0);
INSERT INTO Translation VALUES ('sv', 'Användarnamn', 'Username'), ('en', 'Lösenord', 'Password');
