CREATE TABLE Groups (GroupName nvarchar(50) PRIMARY KEY, GroupAuthType nvarchar(10) NOT NULL DEFAULT '');
CREATE TABLE Users (UserLoginName nvarchar(50) NOT NULL, UserGroupName nvarchar(50) NOT NULL DEFAULT '', UserFullName nvarchar(100), UserAuthPassword nvarchar(50), UserHandler bit NOT NULL DEFAULT 0, UserAdministrator bit NOT NULL DEFAULT 0);
CREATE TABLE Translation (LangID nvarchar(10) NOT NULL, TextOriginal nvarchar(200) NOT NULL, TextTranslated nvarchar(200) NOT NULL);
CREATE TABLE Info (InfoID INTEGER PRIMARY KEY, InfoType int NOT NULL, InfoTitle nvarchar(200), InfoText ntext, InfoTime datetime, InfoVisibility int NOT NULL, InfoUniqueID nvarchar(36));
CREATE TABLE Cases (CaseID INTEGER PRIMARY KEY, CaseUniqueId nvarchar(36) NOT NULL, CaseTitle nvarchar(200), CaseText ntext, CaseStatus int NOT NULL DEFAULT 0, CaseSolution ntext, CaseUserLoginName nvarchar(50) NOT NULL);
CREATE TABLE Documents (DocumentID nvarchar(36) PRIMARY KEY, DocumentName nvarchar(260), DocumentPath nvarchar(260));
CREATE TABLE DocLinks (DocLinkDocumentId nvarchar(36) NOT NULL, DocLinkLinkType nvarchar(3) NOT NULL, DocLinkLinkId nvarchar(36) NOT NULL);
CREATE TABLE CaseEvents (CaseID int NOT NULL, CaseEventTime datetime, CaseEventText ntext);
