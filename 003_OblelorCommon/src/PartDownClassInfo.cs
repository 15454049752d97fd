/*
 * Holds the display settings for a block of sub-sections: a string of class IDs, a link target
 * page, table and cell sizes, alignment, images, a column count and a text style. Each property is
 * a plain get/set over its own private field with no validation. Any value is stored as given,
 * including null strings and zero or negative numbers. The constructor passes the new instance to
 * a hook that does nothing, so no call order is required.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oblelor.Common
{
    /// <summary>
    /// 下级栏目内容块
    /// </summary>
    [Serializable]//保证可以序列化
    public partial class PartDownClassInfo
    {
        /// <summary>
        /// The constructor and every accessor are marked NoInlining, so the JIT keeps each one as a
        /// separate method call instead of folding it into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PartDownClassInfo() { fb(this); }

        // Constructor hook: there is nothing to set up before the fields are used.
        private static void fb(object instance) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() { return true; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() { return false; }

        /// <summary>
        /// The class is marked Serializable, so formatters that honour that attribute write private
        /// fields like this one by name; renaming or retyping a field can stop older serialized
        /// data from loading.
        /// </summary>
        private string classIds;
        public string ClassIds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return classIds; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { classIds = value; }
        }
        /// <summary>
        /// This is 0 until it is set, and the setter accepts any int, so callers decide whether 0
        /// means there is no target.
        /// </summary>
        private int linkPageID;
        /// <summary>
        /// 如果当前栏目为外链时，跳转到指定ID
        /// </summary>
        public int LinkPageID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return linkPageID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { linkPageID = value; }
        }
        /// <summary>
        /// TableWidth and CellHeight are strings rather than numbers, so units or percentages pass
        /// through unchanged and nothing checks their format.
        /// </summary>
        private string tableWidth;
        public string TableWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return tableWidth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { tableWidth = value; }
        }
        private string cellHeight;
        public string CellHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cellHeight; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { cellHeight = value; }
        }
        /// <summary>
        /// Unset, this holds the enum's zero value; the setter also stores values that AlignType
        /// does not declare.
        /// </summary>
        private AlignType alignType;
        public AlignType AlignType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return alignType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { alignType = value; }
        }
        private string titlePreImg;
        /// <summary>
        /// 标题前方图片
        /// </summary>
        public string TitlePreImg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return titlePreImg; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { titlePreImg = value; }
        }
        private string cellBgImg;
        /// <summary>
        /// 背景图片地址
        /// </summary>
        public string CellBgImg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cellBgImg; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { cellBgImg = value; }
        }
        /// <summary>
        /// No lower bound is enforced, so code that divides by this count or loops over it must
        /// handle 0 or negative values.
        /// </summary>
        private int showCols;
        public int ShowCols
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return showCols; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { showCols = value; }
        }
        /// <summary>
        /// 文字样式ID
        /// </summary>
        private int textStyleID;
        /// <summary>
        /// This stays 0 unless it is set.
        /// </summary>
        public int TextStyleID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return textStyleID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { textStyleID = value; }
        }
    }
}
