/*
 * Carries page placement data as plain properties: a page ID, an ordering number, a default-page
 * display style and an opening mode. The last two are typed by enums.
 */
namespace Oblelor.Common
{
    using System.Runtime.CompilerServices;

    public class JsonPageInfo
    {
        /// <summary>
        /// Both IDs default to 0 until set, and no check rejects zero or negative values.
        /// </summary>
        private int _PageID;
        private int _OrderID;
        /// <summary>
        /// Enum-typed fields start at the enum's zero value, whichever member that is, until they
        /// are assigned.
        /// </summary>
        private DefaultType _DefaultType;
        private TargetType _TargetType;
      
        /// <summary>
        /// 页面ID
        /// </summary>
        public int PageID
        {
            get
            {
                return this._PageID;
            }
            set
            {
                this._PageID = value;
            }
        }      

        /// <summary>
        /// 排列序号
        /// </summary>
        public int OrderID
        {
            get
            {
                return this._OrderID;
            }
            set
            {
                this._OrderID = value;
            }
        }

        /// <summary>
        /// '默认页显示样式
        /// </summary>
        public DefaultType DefaultType
        {
            get
            {
                return this._DefaultType;
            }
            // Any value of the enum's underlying type is accepted here, including values that no
            // member names.
            set
            {
                this._DefaultType = value;
            }
        }
              

        /// <summary>
        /// '打开方式
        /// </summary>
        public TargetType TargetType
        {
            get
            {
                return this._TargetType;
            }
            set
            {
                this._TargetType = value;
            }
        }     
    }
}
