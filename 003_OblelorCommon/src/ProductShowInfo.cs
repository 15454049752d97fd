/*
 * Carries one product as a flat set of properties over private fields, with no methods beyond the
 * accessors. The using directive is needed only for DateTime. Three enum-typed flags sit beside a
 * double price, a click counter, text fields and a creation time, and each getter simply returns
 * what its setter last stored. The category name is kept next to the category ID, and neither one
 * updates the other.
 */
using System;

namespace Oblelor.Common
{
    /// <summary>
    /// 商品信息应用类的摘要说明。 
    /// </summary>
    public class ProductShowInfo
    {
        private int _id;
        /// <summary>
        /// 商品ID
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _title;
        /// <summary>
        /// 商品标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private int _classid;
        /// <summary>
        /// 商品类别ID
        /// </summary>
        public int ClassID
        {
            // Putting set before get here and below changes nothing, since accessor order has no
            // meaning in C#.
            set { _classid = value; }
            get { return _classid;}
        }

        private int _orderid;
        /// <summary>
        /// 商品排序
        /// </summary>
        public int OrderID
        {
            set { _orderid = value; }
            get { return _orderid;}
        }

        /// <summary>
        /// Price is a binary double, so a decimal amount such as 0.1 is stored only approximately,
        /// and sums of prices can show tiny rounding errors.
        /// </summary>
        private double _price;
        /// <summary>
        /// 商品价格
        /// </summary>
        public double Price
        {
            get { return _price; }
            set { _price = value; }
        }

        private string _photo;
        /// <summary>
        /// 图片
        /// </summary>
        public string Photo
        {
            set { _photo = value; }
            get { return _photo;}
        }

        private RecommendType _recommendtype;
        /// <summary>
        /// 推荐类型
        /// </summary>
        public RecommendType RecommendType
        {
            set { _recommendtype = value; }
            get { return _recommendtype;}
        }

        /// <summary>
        /// GoodType and NewType hold their enums' zero values until set, and so does RecommendType
        /// above.
        /// </summary>
        private GoodType _goodtype;
        /// <summary>
        /// 精品类型
        /// </summary>
        public GoodType GoodType
        {
            set { _goodtype = value; }
            get { return _goodtype;}
        }

        private NewType _newtype;
        /// <summary>
        /// 新旧类型
        /// </summary>
        public NewType NewType
        {
            set { _newtype = value; }
            get { return _newtype;}
        }

        private string _description;
        /// <summary>
        /// 商品描述
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// There is no increment method. A caller bumps ClickSum by setting a new value, and an int
        /// goes no higher than int.MaxValue, which is 2147483647.
        /// </summary>
        private int _clicksum;
        /// <summary>
        /// 点击次数
        /// </summary>
        public int ClickSum
        {
            set { _clicksum = value; }
            get { return _clicksum;}
        }

        private string _productcontent;
        /// <summary>
        /// 商品内容
        /// </summary>
        public string ProductContent
        {
            set { _productcontent = value; }
            get { return _productcontent;}
        }

        /// <summary>
        /// Holds DateTime.MinValue until it is assigned.
        /// </summary>
        private DateTime _addtime;
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime
        {
            set { _addtime = value; }
            get { return _addtime;}
        }

        /// <summary>
        /// It is not derived from ClassID, so a caller must set both to keep them consistent.
        /// </summary>
        private string _classname;
        /// <summary>
        /// 商品分类
        /// </summary>
        public string ClassName
        {
            set { _classname = value; }
            get { return _classname;}
        }

        /// <summary>
        /// Assigns nothing, so every field begins at its type default.
        /// </summary>
        public ProductShowInfo()
        {
        }
    }
}
