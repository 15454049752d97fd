/*
 * Holds display settings for a message list: table sizing and colours, a login-message flag, a
 * page size, the labels for the pager links and a text style ID. The type is Serializable, and
 * every property is a bare wrapper over its field. Defaults are therefore null for the strings,
 * false for the flag and 0 for the integers.
 */
using System;

namespace Oblelor.Common
{
    [Serializable()]
    public class PartMsgListInfo
    {
        /// <summary>
        /// Width and colours are kept as strings, so their format is not parsed or checked here.
        /// </summary>
        private string _TableWidth;
        public string TableWidth
        {
            get { return _TableWidth; }
            set { _TableWidth = value; }
        }
        private string _TableBorderColor;
        public string TableBorderColor
        {
            get { return _TableBorderColor; }
            set { _TableBorderColor = value; }
        }
        private string _TitleBgColor;
        public string TitleBgColor
        {
            get { return _TitleBgColor; }
            set { _TitleBgColor = value; }
        }
        private bool _ShowLoginMsg;
        public bool ShowLoginMsg
        {
            get { return _ShowLoginMsg; }
            set { _ShowLoginMsg = value; }
        }
        /// <summary>
        /// PageSize accepts any int, and an unset instance reports 0. The class itself does not
        /// guard against zero or negative sizes.
        /// </summary>
        private int _PageSize;
        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }
        private string _PageDescriptionText;
        /// <summary>
        /// 页面描述文本
        /// </summary>
        public string PageDescriptionText
        {
            get { return _PageDescriptionText; }
            set { _PageDescriptionText = value; }
        }
        /// <summary>
        /// The four pager labels are stored separately, so each can be set, or left null, on its
        /// own.
        /// </summary>
        private string _FirstPageText;
        /// <summary>
        /// 第一页标签链接文本
        /// </summary>
        public string FirstPageText
        {
            get { return _FirstPageText; }
            set { _FirstPageText = value; }
        }
        private string _PrevPagesText;
        /// <summary>
        /// 前页标签链接文本
        /// </summary>
        public string PrevPagesText
        {
            get { return _PrevPagesText; }
            set { _PrevPagesText = value; }
        }
        private string _LastPageText;
        /// <summary>
        /// 最近页标签链接文本
        /// </summary>
        public string LastPageText
        {
            get { return _LastPageText; }
            set { _LastPageText = value; }
        }
        private string _NextPagesText;
        /// <summary>
        /// 后页标签链接文本
        /// </summary>
        public string NextPagesText
        {
            get { return _NextPagesText; }
            set { _NextPagesText = value; }
        }
        private int _TextStyleID;
        /// <summary>
        /// 文本风格样式ID
        /// </summary>
        public int TextStyleID
        {
            get { return _TextStyleID; }
            set { _TextStyleID = value; }
        }

    }

    
}
