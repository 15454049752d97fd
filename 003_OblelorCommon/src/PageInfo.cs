/*
 * Describes one site page as a property bag over private fields, with no behaviour beyond plain
 * get and set. It groups identity and ordering, the IDs of a header and footer, SEO text, a page
 * kind with an open-target kind, and both a URL and inline content. The class never decides which
 * of PageUrl or PageContent applies for a given PageType, and it does not tie the SEO strings to
 * SeoType, so those rules rest with whatever code reads the object.
 */
namespace Oblelor.Common
{
    /// <summary>
    /// 页面信息应用类的摘要说明。 
    /// </summary>
    public class PageInfo
    {
        private int _pageid;
        /// <summary>
        /// 页面ID
        /// </summary>
        public int PageID
        {
            get { return _pageid; }
            set { _pageid = value; }
        }

        private int _orderid;
        /// <summary>
        /// 页面排序
        /// </summary>
        public int OrderID
        {
            get { return _orderid; }
            set { _orderid = value; }
        }

        /// <summary>
        /// DefaultType, PageType and TargetType are enum fields, and each holds its enum's zero
        /// value until assigned.
        /// </summary>
        private DefaultType _defaulttype;
        /// <summary>
        /// 内置页面类型
        /// </summary>
        public DefaultType DefaultType
        {
            get { return _defaulttype; }
            set { _defaulttype = value; }
        }

        private string _pagename;
        /// <summary>
        /// 页面名称
        /// </summary>
        public string PageName
        {
            get { return _pagename; }
            set { _pagename = value; }
        }

        /// <summary>
        /// PageHeadID and PageFootID are bare ints that point at no object, and they stay at 0 when
        /// unset.
        /// </summary>
        private int _pageheadid;
        /// <summary>
        /// 页面头部ID
        /// </summary>
        public int PageHeadID
        {
            get { return _pageheadid; }
            set { _pageheadid = value; }
        }

        private int _pagefootid;
        /// <summary>
        /// 页面底部ID
        /// </summary>
        public int PageFootID
        {
            get { return _pagefootid; }
            set { _pagefootid = value; }
        }

        /// <summary>
        /// Being a bool, SeoType has only two states and defaults to false.
        /// </summary>
        private bool _seotype;
        /// <summary>
        /// 页面SEO类型
        /// </summary>
        public bool SeoType
        {
            get { return _seotype; }
            set { _seotype = value; }
        }

        /// <summary>
        /// Starts as null. Nothing here requires it to be set when SeoType is true.
        /// </summary>
        private string _pagetitle;
        /// <summary>
        /// 页面标题
        /// </summary>
        public string PageTitle
        {
            get { return _pagetitle; }
            set { _pagetitle = value; }
        }

        private string _pagekeyword;
        /// <summary>
        /// 页面关键词
        /// </summary>
        public string PageKeyword
        {
            get { return _pagekeyword; }
            set { _pagekeyword = value; }
        }

        private string _pagedescription;
        /// <summary>
        /// 页面描述
        /// </summary>
        public string PageDescription
        {
            get { return _pagedescription; }
            set { _pagedescription = value; }
        }

        private PageType _pagetype;
        /// <summary>
        /// 页面类型
        /// </summary>
        public PageType PageType
        {
            get { return _pagetype; }
            set { _pagetype = value; }
        }

        private TargetType _targettype;
        /// <summary>
        /// 打开方式
        /// </summary>
        public TargetType TargetType
        {
            get { return _targettype; }
            set { _targettype = value; }
        }

        /// <summary>
        /// Stored regardless of PageType, so a page object can carry both a URL and content at
        /// once.
        /// </summary>
        private string _pageurl;
        /// <summary>
        /// 页面链接
        /// </summary>
        public string PageUrl
        {
            get { return _pageurl; }
            // The setter spans two lines but only assigns the value.
            set { _pageurl = value;
            }
        }

        private string _pagecontent;
        /// <summary>
        /// 页面内容
        /// </summary>
        public string PageContent
        {
            get { return _pagecontent; }
            set { _pagecontent = value; }
        }

        /// <summary>
        /// Leaves all fields at their defaults, with strings null, ints 0, SeoType false and enums
        /// at zero.
        /// </summary>
        public PageInfo()
        {
        }
    }
}
