/*
 * Carries the settings of a message-posting part as four independent values, read and written
 * through plain properties. None of the setters check their input, and the constructor sets
 * nothing. A new instance therefore has a null border colour, false for ShowCode, and 0 for both
 * integers.
 */
#region using

using System;

#endregion

namespace Oblelor.Common
{
    /// <summary>
    /// Serialization works on the private fields by name, so renaming a field changes the stored
    /// form.
    /// </summary>
    [Serializable]
    public class PartMsgPostInfo
    {
        #region Properties


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PartMsgPostInfo()
        {
        }

        /// <summary>
        /// Colour string stored verbatim with no format check; null until set.
        /// </summary>
        private string _textboxBorderColor;

        public string TextboxBorderColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string textboxBorderColor = this._textboxBorderColor;
                return textboxBorderColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._textboxBorderColor = value;
            }
        }

        /// <summary>
        /// Defaults to false until a caller sets it.
        /// </summary>
        private bool _showCode;

        public bool ShowCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                bool showCode = this._showCode;
                return showCode;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._showCode = value;
            }
        }

        /// <summary>
        /// No lower or upper bound is enforced. For example, 0 or -5 is stored exactly as given, so
        /// readers of the value must decide how to treat it.
        /// </summary>
        private int _contentLength;

        public int ContentLength
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int contentLength = this._contentLength;
                return contentLength;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._contentLength = value;
            }
        }

        /// <summary>
        /// Only the number is kept. Nothing here checks it against any list, so an ID that matches
        /// nothing is accepted.
        /// </summary>
        private int _textStyleID;

        public int TextStyleID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int textStyleID = this._textStyleID;
                return textStyleID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._textStyleID = value;
            }
        }
        #endregion
    }
}
