/*
 * Holds the PartNewsClass settings as a serializable set of properties that pass values straight
 * to and from private fields.
 */
using System;

namespace Oblelor.Common
{
    /// <summary>
    /// 【PartNewsClass】model info.
    /// </summary>
	[Serializable]
    public class PartNewsClassInfo
	{
		private string _classids;
		private int _linkpageid;
		/// <summary>
		/// TableWidth and CellHeight are strings, so the choice of units is left to the code that
		/// sets them, and unset values read back as null.
		/// </summary>
		private string _tablewidth;
		private string _cellheight;
		/// <summary>
		/// _aligntype starts at the default value of AlignType until assigned, and the setter
		/// accepts any value of that type without checking.
		/// </summary>
		private AlignType _aligntype;
		private string _titlepreimg;
		private string _cellbgimg;
		private int _showcols;
		private int _textstyleid;

		public string ClassIds
		{
			get{return _classids;}
			set{_classids = value;}
		}
		public int LinkPageID
		{
			get{return _linkpageid;}
			set{_linkpageid = value;}
		}
		public string TableWidth
		{
			get{return _tablewidth;}
			set{_tablewidth = value;}
		}
		public string CellHeight
		{
			get{return _cellheight;}
			set{_cellheight = value;}
		}
		public AlignType AlignType
		{
			get{return _aligntype;}
			set{_aligntype = value;}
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
		public int ShowCols
		{
			get{return _showcols;}
			set{_showcols = value;}
		}
		public int TextStyleID
		{
			get{return _textstyleid;}
			set{_textstyleid = value;}
		}
	}
}
