/*
 * Holds one news category record as plain get/set properties over private fields, with no logic,
 * validation or shared state. Every setter stores exactly what it is given, so ParentID, OrderID,
 * SubCount and NewsCount are kept as supplied and nothing here checks them against other records.
 */
namespace Oblelor.Common
{
    /// <summary>
    /// 新闻分类信息应用类的摘要说明。 
    /// </summary>
    public class NewsClassInfo
    {
        /// <summary>
        /// Starts at 0 because the constructor assigns nothing, and the setter accepts any int,
        /// including negative values.
        /// </summary>
        private int _classid;
        /// <summary>
        /// 新闻分类ID
        /// </summary>
        public int ClassID
        {
            get { return _classid; }
            set { _classid = value; }
        }

        private int _parentid;
        /// <summary>
        /// 新闻分类父ID
        /// </summary>
        public int ParentID
        {
            get { return _parentid; }
            set { _parentid = value; }
        }

        private int _orderid;
        /// <summary>
        /// 新闻分类排序
        /// </summary>
        public int OrderID
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        
        private int _subcount;
        /// <summary>
        /// 新闻分类子记录数
        /// </summary>
        public int SubCount
        {
            get { return _subcount; }
            set { _subcount = value; }
        }

        /// <summary>
        /// Stays null until a caller assigns it.
        /// </summary>
        private string _classname;
        /// <summary>
        /// 新闻分类名称
        /// </summary>
        public string ClassName
        {
            get { return _classname; }
            set { _classname = value; }
        }

        private int _newscount;
        /// <summary>
        /// 新闻分类记录数
        /// </summary>
        public int NewsCount
        {
            set { _newscount = value; }
            get { return _newscount; }
        }

        /// <summary>
        /// Leaves every field at its type default, so the ints start at 0 and ClassName starts as
        /// null until the properties are filled in.
        /// </summary>
        public NewsClassInfo()
        {
        }
    }
}
