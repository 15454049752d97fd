/*
 * Holds every setting of a product list part as a serializable set of independent values. These
 * cover layout sizes and colours, which products to select, paging texts and scrolling options.
 * Each property reads and writes one private field, and the constructor sets nothing, so unset
 * ints read 0, bools read false and strings read null. No property checks its value or keeps it
 * consistent with another one. For example, paging and scrolling settings can be filled in while
 * their enabling flags stay false, and any rule linking them belongs to the code that reads them.
 */
#region using

using System;

#endregion

namespace Oblelor.Common
{
    /// <summary>
    /// Runtime serialization stores the private fields by name. Renaming or retyping any of them
    /// changes the serialized form and can break reading data that was saved earlier.
    /// </summary>
    [Serializable]
    public class PartProductListInfo
    {
        /// <summary>
        /// The constructor body is empty. Both EnablePage and EnableScroll therefore start false,
        /// and every count and size starts at 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PartProductListInfo()
        {
        }

        /// <summary>
        /// Integer code stored as given. Any int is accepted because there is no enum or range
        /// check.
        /// </summary>
        private int _showClassType;

        public int ShowClassType
        {
            // The getter copies the field into a local before returning it, which has the same
            // effect as returning the field directly.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._showClassType;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._showClassType = value;
            }
        }

        /// <summary>
        /// Kept as one string. Nothing here splits or parses it, so the separator and the ID format
        /// are decided entirely by the code that reads it.
        /// </summary>
        private string _classIds;

        public string ClassIds
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._classIds;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._classIds = value;
            }
        }

        /// <summary>
        /// The flag is stored on its own and does not change any other property.
        /// </summary>
        private bool _enableBuy;

        public bool EnableBuy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                bool index = this._enableBuy;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._enableBuy = value;
            }
        }

        /// <summary>
        /// IsRecommend, IsGood and IsNew are independent bools, and nothing here makes them
        /// exclusive. All three can be true at once, or all false.
        /// </summary>
        private bool _isRecommend;

        public bool IsRecommend
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                bool index = this._isRecommend;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._isRecommend = value;
            }
        }

        private bool _isGood;

        public bool IsGood
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                bool index = this._isGood;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._isGood = value;
            }
        }

        private bool _isNew;

        public bool IsNew
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                bool index = this._isNew;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._isNew = value;
            }
        }

        /// <summary>
        /// A page ID held as a plain int; it is 0 when unset and is never checked to exist.
        /// </summary>
        private int _linkPageID;

        public int LinkPageID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._linkPageID;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._linkPageID = value;
            }
        }

        /// <summary>
        /// Photo sizes are strings, not ints, so a value such as "100" is passed on as text and
        /// never parsed here.
        /// </summary>
        private string _photoWidth;

        public string PhotoWidth
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._photoWidth;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._photoWidth = value;
            }
        }

        private string _photoHeight;

        public string PhotoHeight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._photoHeight;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._photoHeight = value;
            }
        }

        /// <summary>
        /// Colour strings for cells and the table are stored verbatim with no format check, and all
        /// four start as null.
        /// </summary>
        private string _cellBgColor;

        public string CellBgColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._cellBgColor;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._cellBgColor = value;
            }
        }

        private string _cellBorderColor;

        public string CellBorderColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._cellBorderColor;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._cellBorderColor = value;
            }
        }

        private string _tableBgColor;

        public string TableBgColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._tableBgColor;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._tableBgColor = value;
            }
        }

        private string _tableBorderColor;

        public string TableBorderColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._tableBorderColor;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._tableBorderColor = value;
            }
        }

        /// <summary>
        /// CellHeight is a string while ScrollWidth and ScrollHeight are ints. Comparing or
        /// combining them therefore needs parsing first, which this class does not do.
        /// </summary>
        private string _cellHeight;

        public string CellHeight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._cellHeight;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._cellHeight = value;
            }
        }

        /// <summary>
        /// ShowCount and ShowCols are not tied together. For example, ShowCount 10 with ShowCols 3
        /// is accepted even though 10 is not a multiple of 3, and 0 is accepted for either.
        /// </summary>
        private int _showCount;

        public int ShowCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._showCount;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._showCount = value;
            }
        }

        /// <summary>
        /// Zero or negative values are stored unchanged, so any division by ShowCols elsewhere must
        /// guard against 0.
        /// </summary>
        private int _showCols;

        public int ShowCols
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._showCols;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._showCols = value;
            }
        }

        /// <summary>
        /// Image references are stored as plain strings and are not checked to point anywhere.
        /// </summary>
        private string _titlePreImg;

        public string TitlePreImg
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._titlePreImg;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._titlePreImg = value;
            }
        }

        /// <summary>
        /// Null until set, like every string in this class.
        /// </summary>
        private string _cellBgImg;

        public string CellBgImg
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._cellBgImg;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._cellBgImg = value;
            }
        }

        /// <summary>
        /// No bound is enforced; 0 and negative values are stored as given.
        /// </summary>
        private int _showNameCount;

        public int ShowNameCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._showNameCount;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._showNameCount = value;
            }
        }

        /// <summary>
        /// Nothing ties EnablePage to PageSize. PageSize can be 20 while EnablePage is false, or 0
        /// while it is true.
        /// </summary>
        private bool _enablePage;

        public bool EnablePage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                bool index = this._enablePage;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._enablePage = value;
            }
        }

        /// <summary>
        /// Stored without a range check, so a value of 0 would divide badly in any code that splits
        /// items into pages using it.
        /// </summary>
        private int _pageSize;

        public int PageSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._pageSize;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._pageSize = value;
            }
        }

        /// <summary>
        /// Each paging label is stored exactly as given and is null until set; nothing supplies
        /// default text.
        /// </summary>
        private string _pageDescriptionText;

        public string PageDescriptionText
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._pageDescriptionText;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._pageDescriptionText = value;
            }
        }

        private string _firstPageText;

        public string FirstPageText
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._firstPageText;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._firstPageText = value;
            }
        }

        /// <summary>
        /// PrevPagesText and NextPagesText are set independently of FirstPageText and LastPageText.
        /// </summary>
        private string _prevPagesText;

        public string PrevPagesText
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._prevPagesText;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._prevPagesText = value;
            }
        }

        private string _lastPageText;

        public string LastPageText
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._lastPageText;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._lastPageText = value;
            }
        }

        private string _nextPagesText;

        public string NextPagesText
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._nextPagesText;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._nextPagesText = value;
            }
        }

        /// <summary>
        /// Turning this on or off leaves ScrollArrow, ScrollType, ScrollDistance, ScrollWidth and
        /// ScrollHeight unchanged. Those values keep whatever was set and are simply stored
        /// alongside the flag.
        /// </summary>
        private bool _enableScroll;

        public bool EnableScroll
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                bool index = this._enableScroll;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._enableScroll = value;
            }
        }

        /// <summary>
        /// ScrollArrow and ScrollType are integer codes with no enum behind them, so any int is
        /// accepted.
        /// </summary>
        private int _scrollArrow;

        public int ScrollArrow
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._scrollArrow;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._scrollArrow = value;
            }
        }

        private int _scrollType;

        public int ScrollType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._scrollType;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._scrollType = value;
            }
        }

        /// <summary>
        /// No sign or range check is made; negative distances are stored as given.
        /// </summary>
        private int _scrollDistance;

        public int ScrollDistance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._scrollDistance;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._scrollDistance = value;
            }
        }

        /// <summary>
        /// ScrollWidth and ScrollHeight are ints, unlike the string sizes above, and both default
        /// to 0.
        /// </summary>
        private int _scrollWidth;

        public int ScrollWidth
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._scrollWidth;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._scrollWidth = value;
            }
        }

        private int _scrollHeight;

        public int ScrollHeight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._scrollHeight;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._scrollHeight = value;
            }
        }

        /// <summary>
        /// Only the number is kept; nothing checks it against any set of styles.
        /// </summary>
        private int _textStyleID;

        public int TextStyleID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._textStyleID;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._textStyleID = value;
            }
        }

        /// <summary>
        /// Plain int, 0 when unset, and never validated here.
        /// </summary>
        private int _modID;

        public int ModID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._modID;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._modID = value;
            }
        }
    }
}
