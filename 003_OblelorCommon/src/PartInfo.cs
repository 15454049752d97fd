/*
 * Holds one page part as four plain properties: an int ID, a name, a PartType enum value and a
 * code string. Nothing here validates or transforms the values.
 */
namespace Oblelor.Common
{
    /// <summary>
    /// 部位信息应用类的摘要说明。 
    /// </summary>
    public class PartInfo
    {
        private int _partid;
        /// <summary>
        /// 部位ID
        /// </summary>
        public int PartID
        {
            get { return _partid; }
            set { _partid = value; }
        }
        
        private string _partname;
        /// <summary>
        /// 部位名称
        /// </summary>
        public string PartName
        {
            get { return _partname; }
            set { _partname = value; }
        }

        /// <summary>
        /// Unassigned, this holds the PartType zero value.
        /// </summary>
        private PartType _parttype;
        /// <summary>
        /// 文件类型
        /// </summary>
        public PartType PartType
        {
            get { return _parttype; }
            set { _parttype = value; }
        }

        /// <summary>
        /// JCodes keeps the text exactly as set, with no escaping, trimming or checking here.
        /// </summary>
        private string _jcodes;
        /// <summary>
        /// Js代码
        /// </summary>
        public string JCodes
        {
            get { return _jcodes; }
            set { _jcodes = value; }
        }
        
        /// <summary>
        /// Assigns nothing, so PartName and JCodes begin as null.
        /// </summary>
        public PartInfo()
        {
        }
    }
}
