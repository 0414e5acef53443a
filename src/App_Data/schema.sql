CREATE TABLE IF NOT EXISTS Platform (
    PlatformID INTEGER PRIMARY KEY AUTOINCREMENT,
    PlatformCode TEXT NOT NULL UNIQUE,
    PlatformName TEXT,
    PlatformInternet TEXT,
    PlatformIntranet TEXT,
    TrustCenterWebSite TEXT,
    IsLocal BIT NOT NULL DEFAULT 0,
    IsTrustCenter BIT NOT NULL DEFAULT 0,
    IsAgree BIT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS PlatformRelation (
    RelationID INTEGER PRIMARY KEY AUTOINCREMENT,
    RequestPlatformCode TEXT NOT NULL,
    ReplayPlatformCode TEXT NOT NULL,
    RelationState INT NOT NULL
);

CREATE VIEW IF NOT EXISTS PlatformRelationQueryEntity AS
SELECT r.RelationID, r.RequestPlatformCode, q.PlatformName AS RequestPlatformName,
    r.ReplayPlatformCode, p.PlatformName AS ReplayPlatformName, r.RelationState
FROM PlatformRelation r
LEFT JOIN Platform q ON q.PlatformCode = r.RequestPlatformCode
LEFT JOIN Platform p ON p.PlatformCode = r.ReplayPlatformCode;
