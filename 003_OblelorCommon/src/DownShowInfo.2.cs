/*
 * A mutable data holder of fourteen values of mixed types (ints, strings, a DateTime and one
 * RecommendType), each stored in a private field behind a public read-write property. The getters
 * copy the field into a local and return it, and the setters assign the incoming value unchanged,
 * so no property checks, trims or derives anything and none affects another. The class has no
 * [Serializable] attribute, unlike PartProductShowInfo in the same namespace, so formatter-based
 * serialization rejects it. NoInlining on every accessor makes each property read or write a real
 * method call at run time.
 */
using System;
using System.Runtime.CompilerServices;
namespace Oblelor.Common
{
    public class DownShowInfo
    {
        /// <summary>
        /// Until assigned, int fields read 0, string fields null and _UploadDate default(DateTime);
        /// the parameterless constructor does not change that.
        /// </summary>
        private int _ID;
        private string _Title;
        /// <summary>
        /// _ClassID and _ClassName are stored separately; nothing here ties the name to the number,
        /// so setting one leaves the other as it was.
        /// </summary>
        private int _ClassID;
        private int _OrderID;
        private string _Photo;
        private string _RealName;
        /// <summary>
        /// _RecommendType holds whatever RecommendType value is assigned; this class puts no limit
        /// on it.
        /// </summary>
        private RecommendType _RecommendType;
        private int _DownCount;
        private string _Description;
        private string _DownContent;
        /// <summary>
        /// DateTime is a value type, so the getter returns a copy and changing that copy leaves
        /// this field untouched.
        /// </summary>
        private DateTime _UploadDate;
        private string _ClassName;
        private string _FileName;
        /// <summary>
        /// _FileSize is a 32-bit int, so it holds at most int.MaxValue, 2,147,483,647.
        /// </summary>
        private int _FileSize;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DownShowInfo()
        {
        }
        public int ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int ID_ = this._ID;
                return ID_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The setter accepts any int, including 0 and negatives, and does not look for the
                // same ID in other instances.
                this._ID = value;
            }
        }
        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string Title_ = this._Title;
                return Title_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // String setters store the reference as given, so null and empty strings are kept
                // as they are and later reads return them.
                this._Title = value;
            }
        }
        public int ClassID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int ClassID_ = this._ClassID;
                return ClassID_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ClassID = value;
            }
        }
        public int OrderID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int OrderID_ = this._OrderID;
                return OrderID_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._OrderID = value;
            }
        }
        public string Photo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string Photo_ = this._Photo;
                return Photo_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Photo = value;
            }
        }
        public string RealName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string RealName_ = this._RealName;
                return RealName_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._RealName = value;
            }
        }
        public RecommendType RecommendType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                RecommendType RecommendType_ = this._RecommendType;
                return RecommendType_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._RecommendType = value;
            }
        }
        public int DownCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int DownCount_ = this._DownCount;
                return DownCount_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // _DownCount changes only when this setter is called; no accessor increments it.
                this._DownCount = value;
            }
        }
        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string Description_ = this._Description;
                return Description_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Description = value;
            }
        }
        public string DownContent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string DownContent_ = this._DownContent;
                return DownContent_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._DownContent = value;
            }
        }
        public DateTime UploadDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading into a local before returning gives the same result as returning the
                // field directly.
                DateTime UploadDate_ = this._UploadDate;
                return UploadDate_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._UploadDate = value;
            }
        }
        public string ClassName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string ClassName_ = this._ClassName;
                return ClassName_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ClassName = value;
            }
        }
        public string FileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string FileName_ = this._FileName;
                return FileName_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._FileName = value;
            }
        }
        public int FileSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int FileSize_ = this._FileSize;
                return FileSize_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._FileSize = value;
            }
        }
    }
}
