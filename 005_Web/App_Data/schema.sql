-- Oblelor database schema (Microsoft Access DDL). One table per entity; the saved queries the code runs by name.
-- Run by the Access engine's stand-in (stubs/JetEngine) when the database file is absent.

-- [news, products, templates]
CREATE TABLE [Template] ([Type] INTEGER PRIMARY KEY, [Name] TEXT(100));
CREATE TABLE [dt_NewsClass] ([ClassID] COUNTER PRIMARY KEY, [ParentID] INTEGER, [OrderID] INTEGER, [SubCount] INTEGER, [ClassName] TEXT(100));
CREATE TABLE [NewsShowInfo] ([ID] COUNTER PRIMARY KEY, [NewsTitle] TEXT(255), [ClassID] INTEGER, [OrderID] INTEGER, [NewsImg] TEXT(255), [RecommendType] INTEGER, [NewsIntroduction] MEMO, [NewsContent] MEMO, [CreateTime] DATETIME);
CREATE TABLE [PInfoProductClass] ([ClassID] COUNTER PRIMARY KEY, [ParentID] INTEGER, [OrderNum] INTEGER, [SubCount] INTEGER, [ClassName] TEXT(100));
CREATE TABLE [ProductShowInfo] ([ProductID] COUNTER PRIMARY KEY, [Title] TEXT(255), [ClassID] INTEGER, [OrderID] INTEGER, [BuyPrice] DOUBLE, [Photo] TEXT(255), [IsRecommend] INTEGER, [IsGoood] INTEGER, [IsNew] INTEGER, [Description] MEMO, [ClickSum] INTEGER, [Content] MEMO, [LastUpdateTime] DATETIME);
CREATE PROCEDURE PInfoProductShowInfo_Insert (@pTitle TEXT(255), @pClassID LONG, @pOrderID LONG, @pPrice DOUBLE, @pPhoto TEXT(255), @pRecommend LONG, @pGood LONG, @pNew LONG, @pDescription MEMO, @pClickSum LONG, @pContent MEMO, @pAddTime DATETIME) AS INSERT INTO [ProductShowInfo] ([Title], [ClassID], [OrderID], [BuyPrice], [Photo], [IsRecommend], [IsGoood], [IsNew], [Description], [ClickSum], [Content], [LastUpdateTime]) VALUES (@pTitle, @pClassID, @pOrderID, @pPrice, @pPhoto, @pRecommend, @pGood, @pNew, @pDescription, @pClickSum, @pContent, @pAddTime);
INSERT INTO [Template] ([Type], [Name]) VALUES (1, 'Header.htm');
INSERT INTO [Template] ([Type], [Name]) VALUES (2, 'Footer.htm');
INSERT INTO [Template] ([Type], [Name]) VALUES (3, 'Index.htm');
INSERT INTO [Template] ([Type], [Name]) VALUES (4, 'PList.htm');
INSERT INTO [Template] ([Type], [Name]) VALUES (5, 'PShow.htm');
INSERT INTO [Template] ([Type], [Name]) VALUES (6, 'NList.htm');
INSERT INTO [Template] ([Type], [Name]) VALUES (7, 'NShow.htm');
INSERT INTO [Template] ([Type], [Name]) VALUES (8, 'SimpleShow.htm');

-- [files, downloads]
CREATE TABLE [Oblelor_Files] ([ID] COUNTER PRIMARY KEY, [FileName] TEXT(255), [FileRealName] TEXT(255), [FileExt] TEXT(20), [FileSize] INTEGER, [FileDownCount] INTEGER, [FileAddTime] DATETIME);
CREATE TABLE [DownClass] ([ClassID] COUNTER PRIMARY KEY, [ParentID] INTEGER, [OrderID] INTEGER, [SubCount] INTEGER, [ClassName] TEXT(100), [FileCount] INTEGER DEFAULT 0);
CREATE TABLE [DownShowInfo] ([ID] COUNTER PRIMARY KEY, [Title] TEXT(255), [ClassID] INTEGER, [OrderID] INTEGER, [Photo] TEXT(255), [RealName] TEXT(255), [RecommendType] INTEGER, [Count] INTEGER, [Description] MEMO, [Content] MEMO, [UploadDate] DATETIME);

-- [text styles, photos, users, membership, groups]
CREATE TABLE [TextStyle] ([StyleID] COUNTER PRIMARY KEY, [StyleName] TEXT(50), [NormalSize] TEXT(20), [NormalWeight] BIT DEFAULT 0, [NormalColor] TEXT(20), [LinkSize] TEXT(20), [LinkWeight] BIT DEFAULT 0, [LinkColor] TEXT(20), [VisitedSize] TEXT(20), [VisitedWeight] BIT DEFAULT 0, [VisitedColor] TEXT(20), [HoverSize] TEXT(20), [HoverWeight] BIT DEFAULT 0, [HoverColor] TEXT(20), [ActiveSize] TEXT(20), [ActiveWeight] BIT DEFAULT 0, [ActiveColor] TEXT(20), [LevelNumber] INTEGER);
CREATE TABLE [PhotoInfo] ([ID] COUNTER PRIMARY KEY, [PhotoName] TEXT(255), [RealName] TEXT(255), [FileExt] TEXT(20), [PhotoWidth] INTEGER, [PhotoHeight] INTEGER, [PhotoSize] INTEGER, [AddTime] DATETIME);
CREATE TABLE [Web_UserMembership] ([UserID] COUNTER PRIMARY KEY, [UserName] TEXT(50), [Password] TEXT(64), [Email] TEXT(100), [PasswordQuestion] TEXT(255), [PasswordAnswer] TEXT(255), [CreateDate] DATETIME);
CREATE TABLE [Oblelor_Users] ([UserID] INTEGER PRIMARY KEY, [UserName] TEXT(50), [CompanyName] TEXT(100), [SiteUrl] TEXT(255), [UserGroupID] INTEGER, [QQ] TEXT(50), [MSN] TEXT(100), [Gender] INTEGER, [Province] TEXT(50), [City] TEXT(50), [LoginDate] DATETIME, [CreateDate] DATETIME, [LogIP] TEXT(50), [RegIP] TEXT(50), [IsLock] BIT DEFAULT 0, [Description] MEMO);
CREATE TABLE [UserGroup] ([GroupID] COUNTER PRIMARY KEY, [GroupName] TEXT(50), [GroupPoint] INTEGER, [Type] INTEGER, [Description] TEXT(255), [UserCount] INTEGER DEFAULT 0);
CREATE PROCEDURE sp_MembershipUsers_Add (@UserName TEXT, @Password TEXT, @Email TEXT, @PasswordQuestion TEXT, @PasswordAnswer TEXT, @CreateDate DATETIME) AS INSERT INTO [Web_UserMembership] ([UserName], [Password], [Email], [PasswordQuestion], [PasswordAnswer], [CreateDate]) VALUES (@UserName, @Password, @Email, @PasswordQuestion, @PasswordAnswer, @CreateDate);
INSERT INTO [UserGroup] ([GroupID], [GroupName], [GroupPoint], [Type], [Description], [UserCount]) VALUES (1, 'Administrators', 0, 1, '', 1);
INSERT INTO [UserGroup] ([GroupID], [GroupName], [GroupPoint], [Type], [Description], [UserCount]) VALUES (2, 'Members', 0, 2, '', 0);
INSERT INTO [Web_UserMembership] ([UserID], [UserName], [Password], [Email], [PasswordQuestion], [PasswordAnswer], [CreateDate]) VALUES (1, 'admin', '21232f297a57a5a743894a0e4a801fc3', '', '', '', Now());
INSERT INTO [Oblelor_Users] ([UserID], [UserName], [CompanyName], [SiteUrl], [UserGroupID], [QQ], [MSN], [Gender], [Province], [City], [LoginDate], [CreateDate], [LogIP], [RegIP], [IsLock], [Description]) VALUES (1, 'admin', '', '', 1, '', '', 1, '', '', Now(), Now(), '', '', 0, '');

-- [orders, send and pay methods, messages, pages, parts]
CREATE TABLE [OrderInfo] ([OrderID] COUNTER PRIMARY KEY, [UserName] TEXT(50), [Address] TEXT(255), [PostCode] TEXT(20), [Phone] TEXT(50), [Telephone] TEXT(50), [SendType] TEXT(50), [SendFee] DOUBLE, [TotalPrice] DOUBLE, [PayType] TEXT(50), [OrderStateTypeID] INTEGER, [JCodes] LONGBINARY, [Description] MEMO, [AddTime] DATETIME);
CREATE TABLE [PayInfo] ([PayID] COUNTER PRIMARY KEY, [PayName] TEXT(50), [Description] MEMO);
CREATE TABLE [SendInfo] ([SendID] COUNTER PRIMARY KEY, [SendName] TEXT(50), [SendFee] DOUBLE, [Description] MEMO);
CREATE TABLE [Spring_UserMsg] ([Id] COUNTER PRIMARY KEY, [UserName] TEXT(50), [GuestType] INTEGER, [Content] MEMO, [RCodes] LONGBINARY, [AddTime] DATETIME);
CREATE TABLE [PageInfo] ([PageID] COUNTER PRIMARY KEY, [OrderID] INTEGER, [DefaultType] INTEGER, [Name] TEXT(100), [HeadID] INTEGER, [FootID] INTEGER, [SeoType] BIT DEFAULT 0, [Title] TEXT(255), [Keyword] TEXT(255), [Description] TEXT(255), [Type] INTEGER, [TargetType] INTEGER, [Url] TEXT(255), [Content] MEMO);
CREATE TABLE [PartInfo] ([PartID] COUNTER PRIMARY KEY, [PartName] TEXT(50), [PartType] INTEGER, [PartJCodes] LONGBINARY);
INSERT INTO [PageInfo] ([OrderID], [DefaultType], [Name], [HeadID], [FootID], [SeoType], [Title], [Keyword], [Description], [Type], [TargetType], [Url], [Content]) VALUES (1, 1, 'Home', 0, 0, 0, 'Home', '', '', 2, 0, '', '');
INSERT INTO [PageInfo] ([OrderID], [DefaultType], [Name], [HeadID], [FootID], [SeoType], [Title], [Keyword], [Description], [Type], [TargetType], [Url], [Content]) VALUES (2, 2, 'Search results', 0, 0, 0, 'Search results', '', '', 4, 0, '', '');
INSERT INTO [PageInfo] ([OrderID], [DefaultType], [Name], [HeadID], [FootID], [SeoType], [Title], [Keyword], [Description], [Type], [TargetType], [Url], [Content]) VALUES (3, 2, 'Login', 0, 0, 0, 'Login', '', '', 6, 0, '', '');
INSERT INTO [PageInfo] ([OrderID], [DefaultType], [Name], [HeadID], [FootID], [SeoType], [Title], [Keyword], [Description], [Type], [TargetType], [Url], [Content]) VALUES (4, 2, 'My account', 0, 0, 0, 'My account', '', '', 7, 0, '', '');
INSERT INTO [PageInfo] ([OrderID], [DefaultType], [Name], [HeadID], [FootID], [SeoType], [Title], [Keyword], [Description], [Type], [TargetType], [Url], [Content]) VALUES (5, 2, 'My details', 0, 0, 0, 'My details', '', '', 8, 0, '', '');
INSERT INTO [PageInfo] ([OrderID], [DefaultType], [Name], [HeadID], [FootID], [SeoType], [Title], [Keyword], [Description], [Type], [TargetType], [Url], [Content]) VALUES (6, 2, 'My orders', 0, 0, 0, 'My orders', '', '', 9, 0, '', '');
INSERT INTO [PageInfo] ([OrderID], [DefaultType], [Name], [HeadID], [FootID], [SeoType], [Title], [Keyword], [Description], [Type], [TargetType], [Url], [Content]) VALUES (7, 2, 'My messages', 0, 0, 0, 'My messages', '', '', 10, 0, '', '');
INSERT INTO [PageInfo] ([OrderID], [DefaultType], [Name], [HeadID], [FootID], [SeoType], [Title], [Keyword], [Description], [Type], [TargetType], [Url], [Content]) VALUES (8, 2, 'Shopping cart', 0, 0, 0, 'Shopping cart', '', '', 11, 0, '', '');
INSERT INTO [PageInfo] ([OrderID], [DefaultType], [Name], [HeadID], [FootID], [SeoType], [Title], [Keyword], [Description], [Type], [TargetType], [Url], [Content]) VALUES (9, 2, 'Checkout', 0, 0, 0, 'Checkout', '', '', 12, 0, '', '');
INSERT INTO [PageInfo] ([OrderID], [DefaultType], [Name], [HeadID], [FootID], [SeoType], [Title], [Keyword], [Description], [Type], [TargetType], [Url], [Content]) VALUES (10, 2, 'Logout', 0, 0, 0, 'Logout', '', '', 14, 0, '', '');
