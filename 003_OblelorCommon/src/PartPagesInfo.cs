using System;

namespace Oblelor.Common
{
	/// <summary>
	/// 部分分页查询类
	/// </summary>
    [Serializable]
    public class PartPagesInfo
    {
		#region k
		/// <summary>
		/// Because the class is [Serializable], runtime serialization stores these private fields
		/// by name. Renaming a field can leave it empty when older serialized data is read back.
		/// </summary>
		private string pageIds=  "";
		/// <summary>
		/// 页面Ids
		/// </summary>
        public string PageIds
        {
            get { return pageIds; }
            set { pageIds = value; }
        } 

		/// <summary>
		/// The field named height holds TableWidth, not a height. It starts at "100%", and a fixed
		/// value such as 500px is given without quotes.
		/// </summary>
		private string height="100%";
		/// <summary>
		/// 表格宽度    以 100%  为 准 , 具体数值 。如 500px， 不需要带 双引号
		/// </summary>
        public string TableWidth
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// celHeight has no initial value, so CellHeight is null until set. The other string
        /// settings start as "".
        /// </summary>
        private string celHeight;
		/// <summary>
		/// 单元格高度 如:  60px, 或 50 , 不需要带  单引号或双引号
		/// </summary>
        public string CellHeight
        {
            get { return celHeight; }
            set { celHeight = value; }
        }

		private AlignType alignType=AlignType.Left;
		/// <summary>
		/// 文本对齐方式
		/// </summary>
        public AlignType AlignType
        {
            get { return alignType; }
            set { alignType = value; }
        }

        private string bgColor=  "";
		/// <summary>
		/// 背景颜色
		/// </summary>
        public string CellBgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        private string bgUrl= "";
		/// <summary>
		/// 背景图
		/// </summary>
        public string CellBgImg
        {
            get { return bgUrl; }
            set { bgUrl = value; }
        }

        /// <summary>
        /// ShowCols starts at 4, and its setter accepts any int, including zero or negative values.
        /// </summary>
        private int cols=  4;
		/// <summary>
		/// 显示列数
		/// </summary>
        public int ShowCols
        {
            get { return cols; }
            set { cols = value; }
        }

		private string bulletUrl="";
		/// <summary>
		/// 每列左侧标题前的图片
		/// </summary>
        public string TitlePreImg
        {
            get { return bulletUrl; }
            set { bulletUrl = value; }
        }

		private string arr1Url= "";
		/// <summary>
		/// 文本右侧用来占位的空白图，代表间距
		/// </summary>
        public string CellSpaceImg
        {
            get { return arr1Url; }
            set { arr1Url = value; }
        }

		private int textStyleId=  0;
		/// <summary>
		/// 文本样式ID
		/// </summary>
        public int TextStyleID
        {
            get { return textStyleId; }
            set { textStyleId = value; }
        }
		#endregion

    }
}
