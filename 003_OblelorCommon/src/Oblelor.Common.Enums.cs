using System;

namespace Oblelor.Common
{
    #region 周围对齐属性
    /// <summary>
    /// 周围对齐属性(Left, Center, Right, All)
    /// </summary>
    public enum AlignType
    {
        /// <summary>
        /// 左
        /// </summary>
        Left = 1,
        /// <summary>
        /// 中
        /// </summary>
        Center = 2,
        /// <summary>
        /// 右
        /// </summary>
        Right = 3,
        /// <summary>
        /// 所有
        /// </summary>
        All = 5
    }
    #endregion

    #region 默认属性
    /// <summary>
    /// 默认属性(Yes, No)
    /// </summary>
    public enum DefaultType
    {
        /// <summary>
        /// 是
        /// </summary>
        Yes = 1,
        /// <summary>
        /// 否
        /// </summary>
        No = 2,
        /// <summary>
        /// 所有
        /// </summary>
        All = 3
    }
    #endregion

    #region 文件或图片上传类型
    /// <summary>
    /// 文件或图片上传类型(Photo, File, ALL)
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// 图片
        /// </summary>
        Photo = 1,
        /// <summary>
        /// 文件
        /// </summary>
        File = 2,
        /// <summary>
        /// 所有
        /// </summary>
        All = 3
    }
    #endregion

    #region 性别类型
    /// <summary>
    /// 性别类型(Female, Male)
    /// </summary>
    public enum GenderType
    {
        /// <summary>
        /// 女
        /// </summary>
        Female = 0,
        /// <summary>
        /// 男
        /// </summary>
        Male = 1,
        /// <summary>
        /// 保密
        /// </summary>
        Secret = 2
    }
    #endregion

    #region 产品好坏属性
    /// <summary>
    /// 产品好坏属性(Normal, Good, All)
    /// </summary>
    public enum GoodType
    {
        /// <summary>
        /// 未上推荐
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 已上推荐
        /// </summary>
        Good = 1,
        /// <summary>
        /// 所有Good属性值
        /// </summary>
        All = 3
    }
    #endregion

    #region 用户组
    /// <summary>
    /// 用户组(Administrator, Register, All)
    /// </summary>
    [Serializable]
    [Flags]
    public enum GroupType
    {
        /// <summary>
        /// 管理员
        /// </summary>
        Administrator = 1,
        /// <summary>
        /// 普通用户注册
        /// </summary>
        Register = 2,
        /// <summary>
        /// 所有用户
        /// </summary>
        All = 9
    }
    #endregion

    #region 游客筛选(Guest, UserName)
    /// <summary>
    /// 游客筛选(Guest, UserName)
    /// </summary>
    public enum GuestType
    {
        /// <summary>
        /// 游客
        /// </summary>
        Guest = 0,
        /// <summary>
        /// 非游客
        /// </summary>
        UserName = 1,
        /// <summary>
        /// 所有游客
        /// </summary>
        All = 3
    }
    #endregion

    #region 消息类型
    /// <summary>
    /// 消息类型(UserLoginSuccess, UserLoginFail, AdminLoginSuccess, AdminLoginFail, UnLogin, PageNotExist)
    /// </summary>
    public enum MsgType
    {
        /// <summary>
        /// 用户登录成功
        /// </summary>
        UserLoginSuccess = 1,
        /// <summary>
        /// 用户登录失败
        /// </summary>
        UserLoginFail = 2,
        /// <summary>
        /// 管理员登录成功
        /// </summary>
        AdminLoginSuccess = 3,
        /// <summary>
        /// 管理员登录失败
        /// </summary>
        AdminLoginFail = 4,
        /// <summary>
        /// 未登录
        /// </summary>
        UnLogin = 5,
        /// <summary>
        /// 查看的页面不存在
        /// </summary>
        PageNotExist = 6,
        /// <summary>
        /// 所有
        /// </summary>
        All = 20
    }
    #endregion

    #region 最新属性
    /// <summary>
    /// 最新属性(Normal, New, All)
    /// </summary>
    public enum NewType
    {
        /// <summary>
        /// 未上最新
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 已上最新
        /// </summary>
        New = 1,
        /// <summary>
        /// 所有最新属性值
        /// </summary>
        All = 3
    }
    #endregion

    #region 订单状态
    /// <summary>
    /// 订单状态(UnPay, Payed, Shipment, Completed, Closed, ReturnRequest, Return, All)
    /// </summary>
    public enum OrderStateType
    {
        /// <summary>
        /// 未付款
        /// </summary>
        UnPay = 1,
        /// <summary>
        /// 已付款
        /// </summary>
        Payed = 2,
        /// <summary>
        /// 已发货
        /// </summary>
        Shipment = 3,
        /// <summary>
        /// 已完成
        /// </summary>
        Completed = 4,
        /// <summary>
        /// 已关闭
        /// </summary>
        Closed = 5,
        /// <summary>
        /// 请求退货
        /// </summary>
        ReturnRequest = 6,
        /// <summary>
        /// 已退货
        /// </summary>
        Return = 7,
        /// <summary>
        /// 换货
        /// </summary>
        Exchanged = 8,
        /// <summary>
        /// 已返款
        /// </summary>
        Refunded = 9,
        /// <summary>
        /// 所有
        /// </summary>
        All = 10
    }
    #endregion

    #region 页面类型属性
    /// <summary>
    /// 页面类型(Public, CustomPage, LinkPage, UserReg, UserLogin, UserIndex)
    /// </summary>
    public enum PageType
    {
        /// <summary>
        /// 公共模块
        /// </summary>
        Public = 1,
        /// <summary>
        /// 自定义页面
        /// </summary>
        CustomPage = 2,
        /// <summary>
        /// 链接页面
        /// </summary>
        LinkPage = 3,
        /// <summary>
        /// 搜索结果页面
        /// </summary>
        SearchResult = 4,
        /// <summary>
        /// 用户注册页面
        /// </summary>
        UserReg = 5,
        /// <summary>
        /// 用户登录页面
        /// </summary>
        UserLogin = 6,
        /// <summary>
        /// 用户首页
        /// </summary>
        UserIndex = 7,
        /// <summary>
        /// 用户个人资料页面
        /// </summary>
        UserInfoPage = 8,
        /// <summary>
        /// 我的订单页面
        /// </summary>
        MyOrders = 9,
        /// <summary>
        /// 我的留言页面
        /// </summary>
        MyMsgs = 10,
        /// <summary>
        /// 查看购物车
        /// </summary>
        ShopCartView = 11,
        /// <summary>
        /// 购物车结算
        /// </summary>
        ShopCartPay = 12,
        /// <summary>
        /// 修改密码页面
        /// </summary>
        MemberPassword = 13,
        /// <summary>
        /// 退出登录页面
        /// </summary>
        Logout = 14,
        /// <summary>
        /// 所有页面
        /// </summary>
        All = 20
    }
    #endregion

    #region 前台页面部件属性
    /// <summary>
    /// 前台页面部件属性
    /// </summary>
    public enum PartType
    {
        /// <summary>
        /// 网页部件
        /// </summary>
        Pages = 1,
        /// <summary>
        /// Flash部件
        /// </summary>
        PhotoFlash = 2,
        /// <summary>
        /// 图片轮播部件
        /// </summary>
        SlidePhotos = 3,
        /// <summary>
        /// 友情链接部件
        /// </summary>
        FriendLink = 4,
        /// <summary>
        /// 常见问题部件
        /// </summary>
        Questions = 5,
        /// <summary>
        /// 用户登录部件
        /// </summary>
        UserLogin = 6,
        /// <summary>
        /// 搜索部件
        /// </summary>
        Search = 7,
        /// <summary>
        /// 产品大类部件
        /// </summary>
        ProductClass = 8,
        /// <summary>
        /// 产品列表部件
        /// </summary>
        ProductList = 9,
        /// <summary>
        /// 产品详细部件
        /// </summary>
        ProductShow = 10,
        /// <summary>
        /// 新闻/公告/资讯部件
        /// </summary>
        NewsClass = 12,
        /// <summary>
        /// 新闻/公告/资讯列表部件
        /// </summary>
        NewsList = 13,
        /// <summary>
        /// 新闻/公告/资讯内容部件
        /// </summary>
        NewsShow = 14,
        /// <summary>
        /// 留言列表部件
        /// </summary>
        MsgList = 15,
        /// <summary>
        /// 发表留言部件
        /// </summary>
        MsgPost = 17,
        /// <summary>
        /// 广告部图片部件
        /// </summary>
        Ads = 18,
        /// <summary>
        /// 原生HTML部件
        /// </summary>
        HtmlArea = 19,
        /// <summary>
        /// 下载大类部件
        /// </summary>
        DownClass = 20,
        /// <summary>
        /// 下载列表部件
        /// </summary>
        DownList = 21,
        /// <summary>
        /// 下载内容部件
        /// </summary>
        DownShow = 22,
        /// <summary>
        /// 所有部件
        /// </summary>
        All = 30
    }
    #endregion

    #region 图片处理后返回的结果类
    /// <summary>
    /// 图片处理后返回的结果类
    /// </summary>
    public struct PictureStruct
    {
        /// <summary>
        /// 图片的宽度
        /// </summary>
        public int Width;
        /// <summary>
        /// 图片的高度
        /// </summary>
        public int Height;
        /// <summary>
        /// 文件名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 文件大小
        /// </summary>
        public long Size;
    }
    #endregion

    #region 推荐产品
    /// <summary>
    /// 推荐产品(Normal, Recommend)
    /// </summary>
    public enum RecommendType
    {
        /// <summary>
        /// 未上推荐
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 已上推荐
        /// </summary>
        Recommend = 1,
        /// <summary>
        /// 所有推荐属性值
        /// </summary>
        All = 3
    }
    #endregion

    #region 大小图片处理后返回的结果类
    /// <summary>
    /// 大小图片处理后返回的结果类
    /// </summary>
    public struct StructBigSmallPhoto
    {
        /// <summary>
        /// 大图的宽度
        /// </summary>
        public int BigWidth;
        /// <summary>
        /// 大图的高度
        /// </summary>
        public int BigHeight;
        /// <summary>
        /// 小图的宽度
        /// </summary>
        public int SmallWidth;
        /// <summary>
        /// 小图的高度
        /// </summary>
        public int SmallHeight;
        /// <summary>
        /// 大图完整路径
        /// </summary>
        public string BigPhotoPath;
        /// <summary>
        /// 小图完整路径
        /// </summary>
        public string SmallPhotoPath;
    }
    #endregion

    #region 文件处理返回的结果类
    /// <summary>
    /// 文件处理返回的结果类
    /// </summary>
    public struct StructNormalFile
    {
        /// <summary>
        /// 完整路径
        /// </summary>
        public string FilePath;
        /// <summary>
        /// 浏览路径
        /// </summary>
        public string FileSitePath;
    }
    #endregion

    #region 单图处理后返回的结果类
    /// <summary>
    /// 单图处理后返回的结果类
    /// </summary>
    public struct StructNormalPhoto
    {
        /// <summary>
        /// 图片的宽度
        /// </summary>
        public int Width;
        /// <summary>
        /// 图片的高度
        /// </summary>
        public int Height;
        /// <summary>
        /// 完整路径
        /// </summary>
        public string FilePath;
        /// <summary>
        /// 浏览路径
        /// </summary>
        public string PhotoPath;
    }
    #endregion

    #region 链接目标属性
    /// <summary>
    /// 链接目标属性(MyWindow, NewWindow, All)
    /// </summary>
    public enum TargetType
    {
        /// <summary>
        /// 在自身窗口打开
        /// </summary>
        MyWindow = 0,
        /// <summary>
        /// 在新窗口打开
        /// </summary>
        NewWindow = 1,
        /// <summary>
        /// 所有
        /// </summary>
        All = 3
    }
    #endregion

    #region 模版类型
    /// <summary>
    /// 模版类型
    /// </summary>
    public enum TemplateType
    {
        /// <summary>
        /// 头模版
        /// </summary>
        Header = 1,        
        /// <summary>
        /// 尾模版
        /// </summary>
        Footer = 2,
        /// <summary>
        /// 首页模版
        /// </summary>
        Index = 3,
        /// <summary>
        /// 产品列表模版
        /// </summary>
        PList = 4,
        /// <summary>
        /// 产品内容模版
        /// </summary>
        PShow = 5,
        /// <summary>
        /// 新闻/公告/资讯列表模版
        /// </summary>
        NList = 6,
        /// <summary>
        /// 新闻/公告/资讯内容模版
        /// </summary>
        NShow = 7,
        /// <summary>
        /// 简介内容模版
        /// </summary>
        SimpleShow = 8,
        /// <summary>
        /// 所有
        /// </summary>
        All = 20
    }
    #endregion

    #region 垂直对齐属性
    /// <summary>
    /// 垂直对齐属性(Top, Middle, Bottom, All)
    /// </summary>
    public enum VAlignType
    {
        /// <summary>
        /// 顶部对齐
        /// </summary>
        Top = 1,
        /// <summary>
        /// 中间对齐
        /// </summary>
        Middle = 2,
        /// <summary>
        /// 底部对齐
        /// </summary>
        Bottom = 3,
        /// <summary>
        /// 所有垂直对齐
        /// </summary>
        All = 5
    }
    #endregion
}
