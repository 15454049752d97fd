/*
 * Holds display settings for a member login block: table width, border colour and cell height, an
 * optional title with its background, the layout code, the input box width and a text style. Each
 * property only passes its value to and from a private field with no checks. The Serializable
 * attribute lets runtime serializers record those fields by name.
 */
using System;

namespace Oblelor.Common
{
    /// <summary>
    /// 会员登录参数
    /// </summary>
    [Serializable]
    public class PartUserLoginInfo
    {
        private string _tablewidth;
        /// <summary>
        /// 表格宽度
        /// </summary>
        public string TableWidth
        {
            get { return _tablewidth; }
            set { _tablewidth = value; }
        }

        private string _tablebordercolor;
        /// <summary>
        /// 表格边框颜色
        /// </summary>
        public string TableBorderColor
        {
            get { return _tablebordercolor; }
            set { _tablebordercolor = value; }
        }

        private string _cellheight;
        /// <summary>
        /// 表格单元格高
        /// </summary>
        public string CellHeight
        {
            get { return _cellheight; }
            set { _cellheight = value; }
        }

        private bool _showtitle;
        /// <summary>
        /// 是否显示标题
        /// </summary>
        public bool ShowTitle
        {
            get { return _showtitle; }
            set { _showtitle = value; }
        }

        private string _titlebgcolor;
        /// <summary>
        /// 登录标题背景色
        /// </summary>
        public string TitleBgColor
        {
            get { return _titlebgcolor; }
            set { _titlebgcolor = value; }
        }

        /// <summary>
        /// Only codes 0 and 1 are documented, but any int is kept. A new instance reads 0, the
        /// horizontal layout.
        /// </summary>
        private int _displaytype;
        /// <summary>
        /// 登录显示类型[0横向排列 1纵向排列 ]
        /// </summary>
        public int DisplayType
        {
            get { return _displaytype; }
            set { _displaytype = value; }
        }

        /// <summary>
        /// The field name differs from the property name TextboxWidth, which matters to serializers
        /// that record fields by name.
        /// </summary>
        private string _boxwidth;
        /// <summary>
        /// 登录输入框宽度
        /// </summary>
        public string TextboxWidth
        {
            get { return _boxwidth; }
            set { _boxwidth = value; }
        }

        private int _textstyleid;
        /// <summary>
        /// 字体样式ID
        /// </summary>
        public int TextStyleID
        {
            get { return _textstyleid; }
            set { _textstyleid = value; }
        }
    }
}
