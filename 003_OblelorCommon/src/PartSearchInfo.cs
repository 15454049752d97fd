/*
 * Holds the settings of a search part as a serializable set of independent values. Three parallel
 * groups, for products, news and downloads, each pair a show flag with a title string and a page
 * ID. Table, cell and textbox sizes and the border colour are kept as strings, and DisplayType and
 * TextStyleID as plain ints. The properties only store what they are given and the constructor
 * sets nothing, so every flag starts false, every int 0 and every string null.
 */
#region using

using System;

#endregion

namespace Oblelor.Common
{
    /// <summary>
    /// Runtime serialization stores these private fields by name, so renaming one changes the
    /// serialized form.
    /// </summary>
    [Serializable]
    public class PartSearchInfo
    {
        /// <summary>
        /// The constructor body is empty. As a result, ShowProduct, ShowNews and ShowDown all start
        /// false, and every page ID starts at 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PartSearchInfo()
        {
        }

        /// <summary>
        /// The width is kept as text and never parsed, so values such as "100" or "80%" are both
        /// stored unchanged.
        /// </summary>
        private string _tableWidth;

        public string TableWidth
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._tableWidth;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._tableWidth = value;
            }
        }

        /// <summary>
        /// Colour string stored verbatim; null until set.
        /// </summary>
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
        /// Stored as a string with no numeric check.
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
        /// ShowProduct, ProductTitle and ProductPageID are independent. Setting the flag to false
        /// does not clear the title or the ID, and setting it to true does not require either of
        /// them.
        /// </summary>
        private bool _showProduct;

        public bool ShowProduct
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                bool index = this._showProduct;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._showProduct = value;
            }
        }

        private string _productTitle;

        public string ProductTitle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._productTitle;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._productTitle = value;
            }
        }

        /// <summary>
        /// Plain int page ID, 0 when unset and never checked to exist.
        /// </summary>
        private int _productPageID;

        public int ProductPageID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._productPageID;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._productPageID = value;
            }
        }

        /// <summary>
        /// The news group mirrors the product group: a flag, a title and a page ID that are stored
        /// separately, with no rule linking them.
        /// </summary>
        private bool _showNews;

        public bool ShowNews
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                bool index = this._showNews;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._showNews = value;
            }
        }

        private string _newsTitle;

        public string NewsTitle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._newsTitle;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._newsTitle = value;
            }
        }

        private int _newsPageID;

        public int NewsPageID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._newsPageID;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._newsPageID = value;
            }
        }

        /// <summary>
        /// The download group follows the same pattern: ShowDown, DownTitle and DownPageID are each
        /// set on their own, and no check links them.
        /// </summary>
        private bool _showDown;

        public bool ShowDown
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                bool index = this._showDown;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._showDown = value;
            }
        }

        private string _downTitle;

        public string DownTitle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._downTitle;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._downTitle = value;
            }
        }

        private int _downPageID;

        public int DownPageID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._downPageID;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._downPageID = value;
            }
        }

        /// <summary>
        /// Integer code stored as given; any int is accepted because there is no enum or range
        /// check.
        /// </summary>
        private int _displayType;

        public int DisplayType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int index = this._displayType;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._displayType = value;
            }
        }

        /// <summary>
        /// Kept as a string like the other sizes, so it is never parsed here.
        /// </summary>
        private string _textboxWidth;

        public string TextboxWidth
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string index = this._textboxWidth;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._textboxWidth = value;
            }
        }

        /// <summary>
        /// Only the number is stored, and nothing checks that it matches anything.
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
    }
}
