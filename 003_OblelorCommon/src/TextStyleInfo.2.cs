/*
 * Holds a named text style as five parallel groups of size, weight and color, named Normal, Link,
 * Visited, Hover and Active. Each property only stores and returns its private field, so nothing
 * fills one group from another or checks the strings. The class is marked Serializable, which lets
 * formatters that rely on that attribute, such as BinaryFormatter, write its private fields; those
 * fields, not the properties, form the serialized shape.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Oblelor.Common
{
    /// <summary>
    /// 文本风格详细类
    /// </summary>
    [Serializable()]
    public class TextStyleInfo
    {
        /// <summary>
        /// 文本风格id
        /// </summary>
        public int StyleID
        {
            set
            {
                styleID = value;
            }
            get
            {
                return styleID;
            }
        }
        /// <summary>
        /// Field names and types here are part of the serialized data: BinaryFormatter stores
        /// fields by name, so renaming or retyping one can stop earlier serialized data from
        /// loading as before.
        /// </summary>
        private int styleID;
        /// <summary>
        /// 文本风格名称
        /// </summary>
        public string StyleName
        {
            set
            {
                // Kept as given; there is no uniqueness or emptiness check against other styles.
                styleName = value;
            }
            get
            {
                return styleName;
            }
        }
        private string styleName;
        /// <summary>
        /// 一般尺寸
        /// </summary>
        public string NormalSize
        {
            set
            {
                // Sizes are strings taken as given; no unit or number format is checked.
                normalSize = value;
            }
            get
            {
                return normalSize;
            }
        }
        private string normalSize;
        /// <summary>
        /// 一般字体
        /// </summary>
        public bool NormalWeight
        {
            set
            {
                // Weight is a bool rather than a weight name or number, so it has only two states;
                // false is also what an unset instance reads.
                normalWeight = value;
            }
            get
            {
                return normalWeight;
            }
        }
        private bool normalWeight;
        /// <summary>
        /// 一般色彩
        /// </summary>
        public string NormalColor
        {
            set
            {
                // Colors are plain strings with no format check; an unset color reads null.
                normalColor = value;
            }
            get
            {
                return normalColor;
            }
        }
        private string normalColor;
        /// <summary>
        /// 链接尺寸
        /// </summary>
        public string LinkSize
        {
            set
            {
                // The Link group mirrors the Normal group: a string size, a bool weight and a
                // string color, each stored independently.
                linkSize = value;
            }
            get
            {
                return linkSize;
            }
        }
        private string linkSize;
        /// <summary>
        /// 链接字体
        /// </summary>
        public bool LinkWeight
        {
            set
            {
                linkWeight = value;
            }
            get
            {
                return linkWeight;
            }
        }
        private bool linkWeight;
        /// <summary>
        /// 链接色彩
        /// </summary>
        public string LinkColor
        {
            set
            {
                linkColor = value;
            }
            get
            {
                return linkColor;
            }
        }
        private string linkColor;
        /// <summary>
        /// 访问尺寸
        /// </summary>
        public string VisitedSize
        {
            set
            {
                visitedSize = value;
            }
            get
            {
                return visitedSize;
            }
        }
        private string visitedSize;
        /// <summary>
        /// 访问字体
        /// </summary>
        public bool VisitedWeight
        {
            set
            {
                // Setting a Visited member leaves the Link and Normal values untouched; nothing
                // copies or inherits values between groups.
                visitedWeight = value;
            }
            get
            {
                return visitedWeight;
            }
        }
        private bool visitedWeight;
        /// <summary>
        /// 访问色彩
        /// </summary>
        public string VisitedColor
        {
            set
            {
                visitedColor = value;
            }
            get
            {
                return visitedColor;
            }
        }
        private string visitedColor;
        /// <summary>
        /// 悬停尺寸
        /// </summary>
        public string HoverSize
        {
            set
            {
                hoverSize = value;
            }
            get
            {
                return hoverSize;
            }
        }
        private string hoverSize;
        /// <summary>
        /// 悬停字体
        /// </summary>
        public bool HoverWeight
        {
            set
            {
                hoverWeight = value;
            }
            get
            {
                return hoverWeight;
            }
        }
        private bool hoverWeight;
        /// <summary>
        /// 悬停色彩
        /// </summary>
        public string HoverColor
        {
            set
            {
                // HoverColor is independent of LinkColor; an unset HoverColor stays null rather
                // than taking LinkColor.
                hoverColor = value;
            }
            get
            {
                return hoverColor;
            }
        }
        private string hoverColor;
        /// <summary>
        /// 活跃尺寸
        /// </summary>
        public string ActiveSize
        {
            set
            {
                activeSize = value;
            }
            get
            {
                return activeSize;
            }
        }
        private string activeSize;
        /// <summary>
        /// 活跃字体
        /// </summary>
        public bool ActiveWeight
        {
            set
            {
                // ActiveWeight defaults to false, like the other four weight properties.
                activeWeight = value;
            }
            get
            {
                return activeWeight;
            }
        }
        private bool activeWeight;
        /// <summary>
        /// 活跃色彩
        /// </summary>
        public string ActiveColor
        {
            set
            {
                // Any field added after this one also becomes part of the serialized data.
                activeColor = value;
            }
            get
            {
                return activeColor;
            }
        }
        private string activeColor;
    }
}
