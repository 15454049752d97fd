/*
 * Holds the settings for one news list block: which columns to draw from, how many items and
 * columns to show, table colours and sizes, date and title formatting, paging texts and scrolling
 * behaviour. Each property only reads or writes its backing field with no checks, so the code that
 * fills and reads the object must keep any codes and ranges. No field has an initializer, so a new
 * instance starts with 0 for each number, false for each flag and null for each string. The
 * Serializable attribute lets runtime serializers record the private fields by name, so renaming a
 * field can stop stored copies from being read back.
 */
using System;

namespace Oblelor.Common
{
    /// <summary>
    /// 新闻列表参数
    /// </summary>
    [Serializable]
    public class PartNewsListInfo
    {
        /// <summary>
        /// Only the four codes 0 to 3 are documented, but the setter accepts any int. A new
        /// instance reads 0, the specified-column mode, until this is set.
        /// </summary>
        private int _showclassType;
        /// <summary>
        /// 类型[0指定栏目 1本栏目列表 2本栏目及下级栏目 3上级栏目列表]
        /// </summary>
        public int ShowClassType
        {
            get { return _showclassType; }
            set { _showclassType = value; }
        }
        /// <summary>
        /// The IDs are kept as one string rather than a list, so the writer and the reader must
        /// agree on the separator. Null means no IDs were set.
        /// </summary>
        private string _classids;
        /// <summary>
        /// 栏目ID串
        /// </summary>
        public string ClassIds
        {
            get { return _classids; }
            set { _classids = value; }
        }

        /// <summary>
        /// Defaults to false, so the list is not limited to recommended items unless a caller sets
        /// this.
        /// </summary>
        private bool _isrecommend;
        /// <summary>
        /// 是否只调用推荐信息
        /// </summary>
        public bool IsRecommend
        {
            get { return _isrecommend; }
            set { _isrecommend = value; }
        }

        private int _linkpageid;
        /// <summary>
        /// 链接页面ID
        /// </summary>
        public int LinkPageID
        {
            get { return _linkpageid; }
            set { _linkpageid = value; }
        }

        /// <summary>
        /// The image sizes and colours are strings, not numbers, so they pass through unparsed and
        /// no unit or format is enforced. Null means the setting was never supplied.
        /// </summary>
        private string _photowidth;
        /// <summary>
        /// 显示图片宽
        /// </summary>
        public string PhotoWidth
        {
            get { return _photowidth; }
            set { _photowidth = value; }
        }

        private string _photoheight;
        /// <summary>
        /// 显示图片高
        /// </summary>
        public string PhotoHeight
        {
            get { return _photoheight; }
            set { _photoheight = value; }
        }

        /// <summary>
        /// Like the other colour strings below, this is held as given, with no check on its format.
        /// </summary>
        private string _cellbgcolor;
        /// <summary>
        /// 单元格背景色
        /// </summary>
        public string CellBgColor
        {
            get { return _cellbgcolor; }
            set { _cellbgcolor = value; }
        }

        private string _cellbordercolor;
        /// <summary>
        /// 单元格边框色
        /// </summary>
        public string CellBorderColor
        {
            get { return _cellbordercolor; }
            set { _cellbordercolor = value; }
        }

        private string _tablebgcolor;
        /// <summary>
        /// 表格背景色
        /// </summary>
        public string TableBgColor
        {
            get { return _tablebgcolor; }
            set { _tablebgcolor = value; }
        }

        private string _tablebordercolor;
        /// <summary>
        /// 表格边框色
        /// </summary>
        public string TableBorderColor
        {
            get { return _tablebordercolor; }
            set { _tablebordercolor = value; }
        }

        /// <summary>
        /// Stored as a string like the other table sizes, unlike the scroll box sizes further down,
        /// which are ints.
        /// </summary>
        private string _cellheight;
        /// <summary>
        /// 单行或单列的高度
        /// </summary>
        public string CellHeight
        {
            get { return _cellheight; }
            set { _cellheight = value; }
        }

        /// <summary>
        /// No lower bound is enforced, so 0 or a negative count is stored as given.
        /// </summary>
        private int _showcount;
        /// <summary>
        /// 显示条数
        /// </summary>
        public int ShowCount
        {
            get { return _showcount; }
            set { _showcount = value; }
        }

        private int _showcols;
        /// <summary>
        /// 显示列数
        /// </summary>
        public int ShowCols
        {
            get { return _showcols; }
            set { _showcols = value; }
        }

        private string _titlepreimg;
        /// <summary>
        /// 标题头图片
        /// </summary>
        public string TitlePreImg
        {
            get { return _titlepreimg; }
            set { _titlepreimg = value; }
        }

        private string _cellbgimg;
        /// <summary>
        /// 单元格图片
        /// </summary>
        public string CellBgImg
        {
            get { return _cellbgimg; }
            set { _cellbgimg = value; }
        }

        /// <summary>
        /// The default of 0 is the documented no-date code, so a new instance shows no time until
        /// this is set to 1 or 2.
        /// </summary>
        private int _datetimetype;
        /// <summary>
        /// 时间显示类型[0不显示 1日期时间 2日期]
        /// </summary>
        public int DateTimeType
        {
            get { return _datetimetype; }
            set { _datetimetype = value; }
        }

        /// <summary>
        /// Zero is both the documented show-all value and the default, so titles stay whole unless
        /// a positive count is assigned.
        /// </summary>
        private int _shownamecount;
        /// <summary>
        /// 标题文字数[0为显示全部]
        /// </summary>
        public int ShowNameCount
        {
            get { return _shownamecount; }
            set { _shownamecount = value; }
        }

        /// <summary>
        /// Paging is off by default. PageSize and the link texts below are stored whether or not
        /// this flag is set, and nothing in this class ties them to it.
        /// </summary>
        private bool _enablepage;
        /// <summary>
        /// 允许分页
        /// </summary>
        public bool EnablePage
        {
            get { return _enablepage; }
            set { _enablepage = value; }
        }

        /// <summary>
        /// Starts at 0, like ShowCount, and is not checked against it.
        /// </summary>
        private int _pagesize;
        /// <summary>
        /// 每页显示数
        /// </summary>
        public int PageSize
        {
            get { return _pagesize; }
            set { _pagesize = value; }
        }

        private string _pagedescriptiontext;
        /// <summary>
        /// 页面导航说明文字
        /// </summary>
        public string PageDescriptionText
        {
            get { return _pagedescriptiontext; }
            set { _pagedescriptiontext = value; }
        }

        /// <summary>
        /// A null link text means no text was assigned, which differs from an empty label.
        /// </summary>
        private string _firstpagetext;
        /// <summary>
        /// 首页链接文字
        /// </summary>
        public string FirstPageText
        {
            get { return _firstpagetext; }
            set { _firstpagetext = value; }
        }

        private string _prevpagestext;
        /// <summary>
        /// 上一页链接文字
        /// </summary>
        public string PrevPagesText
        {
            get { return _prevpagestext; }
            set { _prevpagestext = value; }
        }

        private string _lastpagetext;
        /// <summary>
        /// 尾页链接文字
        /// </summary>
        public string LastPageText
        {
            get { return _lastpagetext; }
            set { _lastpagetext = value; }
        }

        private string _nextpagestext;
        /// <summary>
        /// 下一页链接文字
        /// </summary>
        public string NextPagesText
        {
            get { return _nextpagestext; }
            set { _nextpagestext = value; }
        }

        /// <summary>
        /// Off by default. The scroll fields that follow are stored whether or not this flag is
        /// set.
        /// </summary>
        private bool _enablescroll;
        /// <summary>
        /// 允许滚动
        /// </summary>
        public bool EnableScroll
        {
            get { return _enablescroll; }
            set { _enablescroll = value; }
        }

        /// <summary>
        /// Holds the documented codes 0 or 1 in an int rather than a bool, so other values are also
        /// accepted.
        /// </summary>
        private int _scrollarrow;
        /// <summary>
        /// 显示滚动箭头[0不显示 1显示]
        /// </summary>
        public int ScrollArrow
        {
            get { return _scrollarrow; }
            set { _scrollarrow = value; }
        }

        /// <summary>
        /// The default of 0 selects the non-looping mode among the documented codes.
        /// </summary>
        private int _scrolltype;
        /// <summary>
        /// 滚动类型[0不循环 1无缝平滑 2无缝常速]
        /// </summary>
        public int ScrollType
        {
            get { return _scrolltype; }
            set { _scrolltype = value; }
        }

        /// <summary>
        /// The scroll distance, width and height are ints, unlike the string sizes of the table, so
        /// they hold bare numbers with no unit text.
        /// </summary>
        private int _scrolldistance;
        /// <summary>
        /// 滚动距离
        /// </summary>
        public int ScrollDistance
        {
            get { return _scrolldistance; }
            set { _scrolldistance = value; }
        }

        private int _scrollwidth;
        /// <summary>
        /// 滚动框宽
        /// </summary>
        public int ScrollWidth
        {
            get { return _scrollwidth; }
            set { _scrollwidth = value; }
        }

        private int _scrollheight;
        /// <summary>
        /// 滚动框高
        /// </summary>
        public int ScrollHeight
        {
            get { return _scrollheight; }
            set { _scrollheight = value; }
        }

        /// <summary>
        /// Refers to a text style by number. It stays 0 when none is chosen.
        /// </summary>
        private int _textstyleid;
        /// <summary>
        /// 字体样式ID
        /// </summary>
        public int TextStyleID
        {
            get { return _textstyleid; }
            set { _textstyleid = value; }
        }

	/// <summary>
	/// Defaults to 0 until assigned, and the setter accepts any value.
	/// </summary>
	private int _modid;
	/// <summary>
	///部件关联标示
	/// </summary>
	public int ModID
	{
	  get { return _modid; }
	  set { _modid = value; }
	}
    }

}
