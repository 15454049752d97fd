/*
 * Describes a text-area block: the HTML content, the scroll-window settings and a text style ID.
 * The type is marked Serializable so its fields can be serialized as a whole. Each property simply
 * reads or writes its backing field with no validation.
 */
using System;

namespace Oblelor.Common
{
    /// <summary>
    /// '文本区域分块实体类
    /// </summary>
    [Serializable()]
    public class PartHtmlAreaInfo
    {
        private string _Content;
        /// <summary>
        /// 文本内容
        /// </summary>
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        /// <summary>
        /// EnableScroll defaults to false, and the scroll settings below are stored whatever its
        /// value.
        /// </summary>
        private bool _EnableScroll;
        /// <summary>
        /// 启用滚动窗口
        /// </summary>
        public bool EnableScroll
        {
            get { return _EnableScroll; }
            set { _EnableScroll = value; }
        }

        /// <summary>
        /// ScrollArrow and ScrollType hold integer codes whose meaning this class does not define,
        /// and any int is accepted.
        /// </summary>
        private int _ScrollArrow;
        /// <summary>
        /// 滚动窗口箭头类型
        /// </summary>
        public int ScrollArrow
        {
            get { return _ScrollArrow; }
            set { _ScrollArrow = value; }
        }
        private int _ScrollType;
        /// <summary>
        /// 滚动窗口滚动效果
        /// </summary>
        public int ScrollType
        {
            get { return _ScrollType; }
            set { _ScrollType = value; }
        }

        private int _ScrollDistance;
        /// <summary>
        /// 滚动速度
        /// </summary>
        public int ScrollDistance
        {
            get { return _ScrollDistance; }
            set { _ScrollDistance = value; }
        }

        /// <summary>
        /// Width and height are ints, so an unset scroll window reads 0 by 0.
        /// </summary>
        private int _ScrollWidth;
        /// <summary>
        /// 滚动窗口宽
        /// </summary>
        public int ScrollWidth
        {
            get { return _ScrollWidth; }
            set { _ScrollWidth = value; }
        }

        private int _ScrollHeight;
        /// <summary>
        /// 滚动窗口高
        /// </summary>
        public int ScrollHeight
        {
            get { return _ScrollHeight; }
            set { _ScrollHeight = value; }
        }

        /// <summary>
        /// This reads 0 when it was never set.
        /// </summary>
        private int _TextStyleID;
        /// <summary>
        /// 文本样式ID
        /// </summary>
        public int TextStyleID
        {
            get { return _TextStyleID; }
            set { _TextStyleID = value; }
        }
    }

   
}
