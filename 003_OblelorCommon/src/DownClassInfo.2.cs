/*
 * A mutable data holder of six values, five ints and one string, each kept in a private field
 * behind a public read-write property. No accessor reads or changes anything but its own field, so
 * properties can be set in any order and no value depends on another. Every accessor carries
 * NoInlining, which tells the JIT to keep it as a separate call rather than folding it into the
 * caller.
 */
using System.Runtime.CompilerServices;
namespace Oblelor.Common
{
    public class DownClassInfo
    {
        /// <summary>
        /// Fields start at their defaults, 0 for the ints and null for _ClassName, until a setter
        /// runs; the empty constructor assigns none of them.
        /// </summary>
        private int _ClassID;
        private int _ParentID;
        private int _OrderID;
        /// <summary>
        /// _SubCount and _FileCount are plain stored numbers: nothing in this class computes them,
        /// so they hold only what was last assigned.
        /// </summary>
        private int _SubCount;
        private string _ClassName;
        private int _FileCount;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DownClassInfo()
        {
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
                // Setters take any int, including zero and negative values, with no check.
                this._ClassID = value;
            }
        }
        public int ParentID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int ParentID_ = this._ParentID;
                return ParentID_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ParentID = value;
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
        public int SubCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int SubCount_ = this._SubCount;
                return SubCount_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._SubCount = value;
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
        public int FileCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int FileCount_ = this._FileCount;
                return FileCount_;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._FileCount = value;
            }
        }
    }
}
