/*
 * Holds layout settings for a product-class list: the class IDs to show, a linked page ID, table
 * and cell sizes, alignment, a title prefix image, a cell background image, a column count and a
 * text style ID. The type is marked Serializable, and each property is a plain wrapper over its
 * field.
 */
using System;

namespace Oblelor.Common
{
    [Serializable()]
    public class PartProductClassInfo
    {
        /// <summary>
        /// ClassIds is a single string, not a collection, and this class does not split or validate
        /// it.
        /// </summary>
        private string _ClassIds;
        public string ClassIds
        {
            get { return _ClassIds; }
            set { _ClassIds = value; }
        }
        private int _LinkPageID;
        public int LinkPageID
        {
            get { return _LinkPageID; }
            set { _LinkPageID = value; }
        }
        private string _TableWidth;
        public string TableWidth
        {
            get { return _TableWidth; }
            set { _TableWidth = value; }
        }
        private string _CellHeight;
        public string CellHeight
        {
            get { return _CellHeight; }
            set { _CellHeight = value; }
        }
        private AlignType _AlignType;
        public AlignType AlignType
        {
            get { return _AlignType; }
            set { _AlignType = value; }
        }
        private string _TitlePreImg;
        public string TitlePreImg
        {
            get { return _TitlePreImg; }
            set { _TitlePreImg = value; }
        }

        private string _CellBgImg;
        public string CellBgImg
        {
            get { return _CellBgImg; }
            set { _CellBgImg = value; }
        }

        /// <summary>
        /// ShowCols is an int with no check, so an unset instance reports 0 columns per row.
        /// </summary>
        private int _ShowCols;
        /// <summary>
        /// 每行显示对少列数
        /// </summary>
        public int ShowCols
        {
            get { return _ShowCols; }
            set { _ShowCols = value; }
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
