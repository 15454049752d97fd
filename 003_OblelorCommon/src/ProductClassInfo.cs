/*
 * Holds one product category record as plain get/set properties over private fields, with no logic
 * or validation. Its shape matches the news category holder, with ProductCount in place of
 * NewsCount, and every value, including the parent link and the counts, is stored exactly as
 * supplied.
 */
namespace Oblelor.Common
{
    /// <summary>
    /// 产品分类信息应用类的摘要说明。 
    /// </summary>
    public class ProductClassInfo
    {
        private int _classid;
        /// <summary>
        /// 产品分类ID
        /// </summary>
        public int ClassID
        {
            get { return _classid; }
            set { _classid = value; }
        }

        /// <summary>
        /// A bare int that is not checked against any ClassID here, and it is 0 when unset.
        /// </summary>
        private int _parentid;
        /// <summary>
        /// 产品分类父ID
        /// </summary>
        public int ParentID
        {
            get { return _parentid; }
            set { _parentid = value; }
        }

        private int _orderid;
        /// <summary>
        /// 产品分类排序
        /// </summary>
        public int OrderID
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        
        /// <summary>
        /// SubCount and ProductCount are not computed by this class. They keep whatever number a
        /// caller sets.
        /// </summary>
        private int _subcount;
        /// <summary>
        /// 产品分类子记录数
        /// </summary>
        public int SubCount
        {
            get { return _subcount; }
            set { _subcount = value; }
        }

        private string _classname;
        /// <summary>
        /// 产品分类名称
        /// </summary>
        public string ClassName
        {
            get { return _classname; }
            set { _classname = value; }
        }

        private int _productcount;
        /// <summary>
        /// 产品分类记录数
        /// </summary>
        public int ProductCount
        {
            // The setter is listed before the getter, which has no effect in C#.
            set { _productcount = value; }
            get { return _productcount;}
        }

        /// <summary>
        /// Leaves the ints at 0 and ClassName at null until they are assigned.
        /// </summary>
        public ProductClassInfo()
        {
        }
    }
}
