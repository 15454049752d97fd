/*
 * Holds the display settings for a set of JsonFriendLinkInfo entries, together with the entries
 * themselves, as a serializable bag of values. Each public property reads and writes one private
 * field and checks nothing, so the code that uses the values decides what counts as valid. The
 * constructor is the only place that sets a value beyond the language defaults: it gives the entry
 * list an empty List. Apart from the list, no state is shared between members, and no call order
 * is needed.
 */
#region using

using System;
using System.Collections.Generic;

#endregion

namespace Oblelor.Common
{
    /// <summary>
    /// With [Serializable], runtime serialization stores the private fields by name rather than the
    /// properties. Renaming or retyping any field here therefore changes the serialized form and
    /// can stop earlier data from being read back.
    /// </summary>
    [Serializable]
    public class PartFriendLinkInfo
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this constructor. Every accessor in these classes
        /// carries the same attribute, so none of them is inlined at call sites.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PartFriendLinkInfo()
        {
            // Starting with an empty list means List is non-null on a newly constructed instance.
            // Without this line, a first List.Add on a fresh object would throw
            // NullReferenceException.
            this._list = new List<JsonFriendLinkInfo>();
        }

        /// <summary>
        /// Stored exactly as given, with no range check. An instance whose value was never set
        /// reads 0.
        /// </summary>
        private int _showType;

        public int ShowType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The getter copies the field into a local and returns it, which gives the same
                // result as returning the field directly.
                int index = this._showType;
                return index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._showType = value;
            }
        }

        /// <summary>
        /// Width and height are kept as strings, not numbers, so nothing here parses or validates
        /// them. For example, "120" and "abc" are both accepted, and an unset value is null.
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
        /// Stored as text without parsing, like the photo sizes; null until set.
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
        /// Colour values are stored verbatim with no format check. All four colour properties start
        /// as null.
        /// </summary>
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

        /// <summary>
        /// There is no lower bound. A value of 0 or a negative number is stored as is, so any code
        /// that lays entries out in ShowCols columns has to guard against it.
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
        /// Backing store for the entries; the constructor sets it to an empty list.
        /// </summary>
        private List<JsonFriendLinkInfo> _list;

        public List<JsonFriendLinkInfo> List
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                List<JsonFriendLinkInfo> index = this._list;
                return index;
            }
            // The setter replaces the reference and accepts null, which undoes the constructor's
            // empty-list default. The getter hands back the same list, not a copy, so a caller's
            // Add or Remove changes this object's contents.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._list = value;
            }
        }
    }
}
