/*
 * Holds the PartDownList settings as a serializable set of properties, each a plain pass-through
 * to one private field. Nothing here is computed, checked or kept consistent between members, so
 * callers must assign every value they rely on. Because of the [Serializable] attribute, these
 * private fields are the state that gets serialized.
 */
using System;

namespace Oblelor.Common
{
    /// <summary>
    /// 【PartDownList】model info.
    /// </summary>
	[Serializable]
    public class PartDownListInfo
	{
		private int _showclasstype;
		/// <summary>
		/// ClassIds is a single string, not a collection; this class neither splits nor validates
		/// it, so any delimiter format must be agreed outside it.
		/// </summary>
		private string _classids;
		private bool _isrecommend;
		private int _linkpageid;
		/// <summary>
		/// Photo, cell and table sizes and colours are strings, so they accept any text, and unset
		/// ones read back as null rather than empty.
		/// </summary>
		private string _photowidth;
		private string _photoheight;
		private string _cellbgcolor;
		private string _cellbordercolor;
		private string _tablebgcolor;
		private string _tablebordercolor;
		private string _cellheight;
		/// <summary>
		/// ShowCount and ShowCols default to 0 and accept negative values; no bound is enforced
		/// here.
		/// </summary>
		private int _showcount;
		private int _showcols;
		private string _titlepreimg;
		private string _cellbgimg;
		private int _datetimetype;
		private int _shownamecount;
		/// <summary>
		/// EnablePage defaults to false; PageSize and the paging texts are stored whether or not it
		/// is set, since nothing here ties them together.
		/// </summary>
		private bool _enablepage;
		private int _pagesize;
		private string _pagedescriptiontext;
		private string _firstpagetext;
		private string _prevpagestext;
		private string _lastpagetext;
		private string _nextpagestext;
		/// <summary>
		/// The scroll flag and its arrow, type, distance and size integers are likewise
		/// independent, so turning EnableScroll off leaves the other values in place.
		/// </summary>
		private bool _enablescroll;
		private int _scrollarrow;
		private int _scrolltype;
		private int _scrolldistance;
		private int _scrollwidth;
		private int _scrollheight;
		private int _textstyleid;
		/// <summary>
		/// ModID, like the other integer fields, starts at 0 until assigned.
		/// </summary>
		private int _modid;

		public int ShowClassType
		{
			get{return _showclasstype;}
			set{_showclasstype = value;}
		}
		public string ClassIds
		{
			get{return _classids;}
			set{_classids = value;}
		}
		public bool IsRecommend
		{
			get{return _isrecommend;}
			set{_isrecommend = value;}
		}
		public int LinkPageID
		{
			get{return _linkpageid;}
			set{_linkpageid = value;}
		}
		public string PhotoWidth
		{
			get{return _photowidth;}
			set{_photowidth = value;}
		}
		public string PhotoHeight
		{
			get{return _photoheight;}
			set{_photoheight = value;}
		}
		public string CellBgColor
		{
			get{return _cellbgcolor;}
			set{_cellbgcolor = value;}
		}
		public string CellBorderColor
		{
			get{return _cellbordercolor;}
			set{_cellbordercolor = value;}
		}
		public string TableBgColor
		{
			get{return _tablebgcolor;}
			set{_tablebgcolor = value;}
		}
		public string TableBorderColor
		{
			get{return _tablebordercolor;}
			set{_tablebordercolor = value;}
		}
		public string CellHeight
		{
			get{return _cellheight;}
			set{_cellheight = value;}
		}
		public int ShowCount
		{
			get{return _showcount;}
			set{_showcount = value;}
		}
		public int ShowCols
		{
			get{return _showcols;}
			set{_showcols = value;}
		}
		public string TitlePreImg
		{
			get{return _titlepreimg;}
			set{_titlepreimg = value;}
		}
		public string CellBgImg
		{
			get{return _cellbgimg;}
			set{_cellbgimg = value;}
		}
		public int DateTimeType
		{
			get{return _datetimetype;}
			set{_datetimetype = value;}
		}
		public int ShowNameCount
		{
			get{return _shownamecount;}
			set{_shownamecount = value;}
		}
		public bool EnablePage
		{
			get{return _enablepage;}
			set{_enablepage = value;}
		}
		public int PageSize
		{
			get{return _pagesize;}
			set{_pagesize = value;}
		}
		public string PageDescriptionText
		{
			get{return _pagedescriptiontext;}
			set{_pagedescriptiontext = value;}
		}
		public string FirstPageText
		{
			get{return _firstpagetext;}
			set{_firstpagetext = value;}
		}
		public string PrevPagesText
		{
			get{return _prevpagestext;}
			set{_prevpagestext = value;}
		}
		public string LastPageText
		{
			get{return _lastpagetext;}
			set{_lastpagetext = value;}
		}
		public string NextPagesText
		{
			get{return _nextpagestext;}
			set{_nextpagestext = value;}
		}
		public bool EnableScroll
		{
			get{return _enablescroll;}
			set{_enablescroll = value;}
		}
		public int ScrollArrow
		{
			get{return _scrollarrow;}
			set{_scrollarrow = value;}
		}
		public int ScrollType
		{
			get{return _scrolltype;}
			set{_scrolltype = value;}
		}
		public int ScrollDistance
		{
			get{return _scrolldistance;}
			set{_scrolldistance = value;}
		}
		public int ScrollWidth
		{
			get{return _scrollwidth;}
			set{_scrollwidth = value;}
		}
		public int ScrollHeight
		{
			get{return _scrollheight;}
			set{_scrollheight = value;}
		}
		public int TextStyleID
		{
			get{return _textstyleid;}
			set{_textstyleid = value;}
		}
		public int ModID
		{
			get{return _modid;}
			set{_modid = value;}
		}
	}
}
