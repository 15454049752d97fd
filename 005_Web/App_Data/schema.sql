-- Oblelor database schema (Microsoft Access DDL). One table per entity; the saved queries the code runs by name.
-- Run by the Access engine's stand-in (stubs/JetEngine) when the database file is absent.

-- [news, products, templates]

-- [files, downloads]

-- [text styles, photos, users, membership, groups]

-- [orders, send and pay methods, messages, pages, parts]
CREATE TABLE [OrderInfo] ([OrderID] COUNTER PRIMARY KEY, [UserName] TEXT(50), [Address] TEXT(255), [PostCode] TEXT(20), [Phone] TEXT(50), [Telephone] TEXT(50), [SendType] TEXT(50), [SendFee] DOUBLE, [TotalPrice] DOUBLE, [PayType] TEXT(50), [OrderStateTypeID] INTEGER, [JCodes] LONGBINARY, [Description] MEMO, [AddTime] DATETIME);
CREATE TABLE [PayInfo] ([PayID] COUNTER PRIMARY KEY, [PayName] TEXT(50), [Description] MEMO);
CREATE TABLE [SendInfo] ([SendID] COUNTER PRIMARY KEY, [SendName] TEXT(50), [SendFee] DOUBLE, [Description] MEMO);
CREATE TABLE [Spring_UserMsg] ([Id] COUNTER PRIMARY KEY, [UserName] TEXT(50), [GuestType] INTEGER, [Content] MEMO, [RCodes] LONGBINARY, [AddTime] DATETIME);
CREATE TABLE [PageInfo] ([PageID] COUNTER PRIMARY KEY, [OrderID] INTEGER, [DefaultType] INTEGER, [Name] TEXT(100), [HeadID] INTEGER, [FootID] INTEGER, [SeoType] BIT, [Title] TEXT(255), [Keyword] TEXT(255), [Description] TEXT(255), [Type] INTEGER, [TargetType] INTEGER, [Url] TEXT(255), [Content] MEMO);
CREATE TABLE [PartInfo] ([PartID] COUNTER PRIMARY KEY, [PartName] TEXT(50), [PartType] INTEGER, [PartJCodes] LONGBINARY);
INSERT INTO [PageInfo] ([OrderID], [DefaultType], [Name], [HeadID], [FootID], [SeoType], [Title], [Keyword], [Description], [Type], [TargetType], [Url], [Content]) VALUES (1, 1, 'Home', 0, 0, 0, 'Home', '', '', 2, 0, '', '');
