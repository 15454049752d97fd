using System;
using System.Web;

namespace Oblelor.Common
{
    /// <summary>
    /// 新闻样式修饰类
    /// </summary>
    [Serializable()]
    public class PartNewsShowInfo
    {

        /// <summary>
        /// 标题部分背景色
        /// </summary>
        public string TableBgColor
        {
            get;
            set;
        }

        /// <summary>
        /// 标题部分背景图
        /// </summary>
        public string TableBgImg
        {
            get;
            set;
        }

        /// <summary>
        /// 文字样式集合ID
        /// </summary>
        public int TextStyleID
        {
            // Like PartQuestionInfo.TextStyleID, this is a style ID, and no range is checked here.
            get;
            set;
        }
    }
}
