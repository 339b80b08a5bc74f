INSERT INTO Groups VALUES ('HQ', ''), ('LAB', ''), ('NOVELL', 'NDS'), ('WIN', 'AD');
INSERT INTO Users VALUES
    ('anna', 'HQ', 'Anna Andersson', 'secret', 0, 0),
    ('bo', 'HQ', 'Bo Berg', 'pw1', 1, 0),
    ('bo', 'LAB', 'Bo Lab', 'pw2', 0, 0),
    ('cecilia', 'HQ', 'Cecilia Carlsson', 'pw3', 0, 1);
INSERT INTO Translation VALUES ('sv', 'Användarnamn', 'Username'), ('en', 'Lösenord', 'Password');
INSERT INTO Info (InfoID, InfoType, InfoTitle, InfoText, InfoTime, InfoVisibility) VALUES
    (1, 0, 'Nyhet 1', 'Nyhetstext 1', '2026-01-01 08:00:00', 2), (2, 0, 'Nyhet 2', '', '2026-01-02 08:00:00', 2),
    (3, 0, 'Nyhet 3', '', '2026-01-03 08:00:00', 2), (4, 0, 'Nyhet 4', '', '2026-01-04 08:00:00', 2),
    (5, 0, 'Nyhet 5', '', '2026-01-05 08:00:00', 2), (6, 0, 'Nyhet 6', '', '2026-01-06 08:00:00', 2),
    (7, 0, 'Intern nyhet', 'Internt', '2026-01-07 08:00:00', 1),
    (11, 1, 'Fråga 1', 'Svar 1', '2026-01-01 08:00:00', 2), (12, 1, 'Fråga 2', '', '2026-01-02 08:00:00', 2),
    (13, 1, 'Fråga 3', '', '2026-01-03 08:00:00', 2), (14, 1, 'Fråga 4', '', '2026-01-04 08:00:00', 2),
    (15, 1, 'Fråga 5', '', '2026-01-05 08:00:00', 2), (16, 1, 'Fråga 6', '', '2026-01-06 08:00:00', 2),
    (17, 1, 'Intern fråga', '', '2026-01-07 08:00:00', 1),
    (21, 2, 'Artikel 1', 'Artikeltext 1', '2026-01-01 08:00:00', 2), (22, 2, 'Intern artikel', '', '2026-01-02 08:00:00', 1);
INSERT INTO Cases (CaseID, CaseUniqueId, CaseTitle, CaseText, CaseStatus, CaseUserLoginName) VALUES
    (101, 'c101', 'Skrivaren skriver inte', 'Skrivaren på plan 2 är tyst', 1, 'anna'), (102, 'c102', 'Nätverket', '', 0, 'anna'),
    (103, 'c103', 'Ärende 3', '', 0, 'anna'), (104, 'c104', 'Ärende 4', '', 0, 'anna'), (105, 'c105', 'Ärende 5', '', 0, 'anna'),
    (106, 'c106', 'Ärende 6', '', 0, 'anna'), (201, 'c201', 'Bos skrivare', 'Skrivaren hos Bo', 0, 'bo');
INSERT INTO Documents VALUES ('d1', 'manual.pdf', 'manual.pdf');
INSERT INTO DocLinks VALUES ('d1', 'CSE', 'c101');
INSERT INTO Users VALUES ('nils', 'NOVELL', 'Nils Nordin', '', 0, 0), ('olle', 'NOVELL', 'Olle Lund', '', 0, 0), ('wille', 'WIN', 'Wille Win', 'x', 0, 0);
