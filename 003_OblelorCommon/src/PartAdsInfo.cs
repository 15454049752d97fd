/*
 * Holds the PartAds settings as a serializable bag of properties, each reading and writing its own
 * private field with no validation or conversion.
 */
using System;

namespace Oblelor.Common
{
    /// <summary>
    /// 【PartAds】model info.
    /// </summary>
	[Serializable]
    public class PartAdsInfo
	{
		/// <summary>
		/// Width and height are kept as strings, so any unit or text is accepted, and a value that
		/// was never set reads back as null.
		/// </summary>
		private string _adswidth;
		private string _adsheight;
		private string _adsbordercolor;
		private string _adsbgcolor;
		/// <summary>
		/// The integer settings stay at 0 until assigned, and no range is enforced here.
		/// </summary>
		private int _floattype;
		private int _positiontype;
		private int _xpos;
		private int _ypos;
		private string _content;
		private int _textstyleid;

		public string AdsWidth
		{
			get{return _adswidth;}
			set{_adswidth = value;}
		}
		public string AdsHeight
		{
			get{return _adsheight;}
			set{_adsheight = value;}
		}
		public string AdsBorderColor
		{
			get{return _adsbordercolor;}
			set{_adsbordercolor = value;}
		}
		public string AdsBgColor
		{
			get{return _adsbgcolor;}
			set{_adsbgcolor = value;}
		}
		public int FloatType
		{
			get{return _floattype;}
			set{_floattype = value;}
		}
		public int PositionType
		{
			get{return _positiontype;}
			set{_positiontype = value;}
		}
		public int XPos
		{
			get{return _xpos;}
			set{_xpos = value;}
		}
		public int YPos
		{
			get{return _ypos;}
			set{_ypos = value;}
		}
		public string Content
		{
			get{return _content;}
			set{_content = value;}
		}
		public int TextStyleID
		{
			get{return _textstyleid;}
			set{_textstyleid = value;}
		}
	}
}
