-- Oblelor database schema (Microsoft Access DDL). One table per entity; the saved queries the code runs by name.
-- Run by the Access engine's stand-in (stubs/JetEngine) when the database file is absent.

-- [news, products, templates]
CREATE TABLE [Template] ([Type] INTEGER PRIMARY KEY, [Name] TEXT(100));
CREATE TABLE [dt_NewsClass] ([ClassID] COUNTER PRIMARY KEY, [ParentID] INTEGER, [OrderID] INTEGER, [SubCount] INTEGER, [ClassName] TEXT(100));
CREATE TABLE [NewsShowInfo] ([ID] COUNTER PRIMARY KEY, [NewsTitle] TEXT(255), [ClassID] INTEGER, [OrderID] INTEGER, [NewsImg] TEXT(255), [RecommendType] INTEGER, [NewsIntroduction] MEMO, [NewsContent] MEMO, [CreateTime] DATETIME);
CREATE TABLE [PInfoProductClass] ([ClassID] COUNTER PRIMARY KEY, [ParentID] INTEGER, [OrderNum] INTEGER, [SubCount] INTEGER, [ClassName] TEXT(100));
CREATE TABLE [ProductShowInfo] ([ProductID] COUNTER PRIMARY KEY, [Title] TEXT(255), [ClassID] INTEGER, [OrderID] INTEGER, [BuyPrice] DOUBLE, [Photo] TEXT(255), [IsRecommend] INTEGER, [IsGoood] INTEGER, [IsNew] INTEGER, [Description] MEMO, [ClickSum] INTEGER, [Content] MEMO, [LastUpdateTime] DATETIME);
CREATE PROCEDURE PInfoProductShowInfo_Insert (@pTitle TEXT(255), @pClassID LONG, @pOrderID LONG, @pPrice DOUBLE, @pPhoto TEXT(255), @pRecommend LONG, @pGood LONG, @pNew LONG, @pDescription MEMO, @pClickSum LONG, @pContent MEMO, @pAddTime DATETIME) AS INSERT INTO [ProductShowInfo] ([Title], [ClassID], [OrderID], [BuyPrice], [Photo], [IsRecommend], [IsGoood], [IsNew], [Description], [ClickSum], [Content], [LastUpdateTime]) VALUES (@pTitle, @pClassID, @pOrderID, @pPrice, @pPhoto, @pRecommend, @pGood, @pNew, @pDescription, @pClickSum, @pContent, @pAddTime);
INSERT INTO [Template] ([Type], [Name]) VALUES (1, '头模版');
INSERT INTO [Template] ([Type], [Name]) VALUES (2, '尾模版');
INSERT INTO [Template] ([Type], [Name]) VALUES (3, '首页模版');
INSERT INTO [Template] ([Type], [Name]) VALUES (4, '产品列表模版');
INSERT INTO [Template] ([Type], [Name]) VALUES (5, '产品内容模版');
INSERT INTO [Template] ([Type], [Name]) VALUES (6, '新闻/公告/资讯列表模版');
INSERT INTO [Template] ([Type], [Name]) VALUES (7, '新闻/公告/资讯内容模版');
INSERT INTO [Template] ([Type], [Name]) VALUES (8, '简介内容模版');

-- [files, downloads]

-- [text styles, photos, users, membership, groups]

-- [orders, send and pay methods, messages, pages, parts]
