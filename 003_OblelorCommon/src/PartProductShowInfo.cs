/*
 * A mutable, serializable data holder of five values, three strings, a bool and an int, each
 * behind a public read-write property with no checks or derived values. Because it is marked
 * [Serializable], formatter-based serializers write and read the private fields themselves rather
 * than the properties, so the field names and types form part of any stored data.
 */
using System;
using System.Runtime.CompilerServices;
namespace Oblelor.Common
{
    [Serializable]
    public class PartProductShowInfo
    {
        /// <summary>
        /// Renaming, retyping or removing any of these private fields changes what a formatter
        /// writes, so data serialized before such a change may no longer load.
        /// </summary>
        private string _TableBgColor;
        private string _TableBorderColor;
        private string _TableBgImg;
        /// <summary>
        /// _EnableBuy starts false and _TextStyleID starts 0 until set; the string fields start
        /// null.
        /// </summary>
        private bool _EnableBuy;
        private int _TextStyleID;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PartProductShowInfo()
        {
        }
        public string TableBgColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string TableBgColor_ = this._TableBgColor;
                return TableBgColor_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._TableBgColor = value;
            }
        }
        public string TableBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string TableBorderColor_ = this._TableBorderColor;
                return TableBorderColor_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._TableBorderColor = value;
            }
        }
        public string TableBgImg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string TableBgImg_ = this._TableBgImg;
                return TableBgImg_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._TableBgImg = value;
            }
        }
        public bool EnableBuy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool EnableBuy_ = this._EnableBuy;
                return EnableBuy_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._EnableBuy = value;
            }
        }
        public int TextStyleID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int TextStyleID_ = this._TextStyleID;
                return TextStyleID_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any int is stored here, with no range check.
                this._TextStyleID = value;
            }
        }
    }
}
