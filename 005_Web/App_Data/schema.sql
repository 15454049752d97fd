-- Oblelor database schema (Microsoft Access DDL). One table per entity; the saved queries the code runs by name.
-- Run by the Access engine's stand-in (stubs/JetEngine) when the database file is absent.

-- [news, products, templates]

-- [files, downloads]
CREATE TABLE [Oblelor_Files] ([ID] COUNTER PRIMARY KEY, [FileName] TEXT(255), [FileRealName] TEXT(255), [FileExt] TEXT(20), [FileSize] INTEGER, [FileDownCount] INTEGER, [FileAddTime] DATETIME);
CREATE TABLE [DownClass] ([ClassID] COUNTER PRIMARY KEY, [ParentID] INTEGER, [OrderID] INTEGER, [SubCount] INTEGER, [ClassName] TEXT(100), [FileCount] INTEGER DEFAULT 0);
CREATE TABLE [DownShowInfo] ([ID] COUNTER PRIMARY KEY, [Title] TEXT(255), [ClassID] INTEGER, [OrderID] INTEGER, [Photo] TEXT(255), [RealName] TEXT(255), [RecommendType] INTEGER, [Count] INTEGER, [Description] MEMO, [Content] MEMO, [UploadDate] DATETIME);

-- [text styles, photos, users, membership, groups]

-- [orders, send and pay methods, messages, pages, parts]
