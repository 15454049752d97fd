/*
 * Carries one news item as a flat set of properties over private fields, with no methods beyond
 * the accessors and no checking of values. The using directive is there only for the DateTime
 * field. Each getter returns exactly what its setter last stored, and both the category ID and the
 * category name are held side by side.
 */
using System;

namespace Oblelor.Common
{
    /// <summary>
    /// 新闻信息应用类的摘要说明。 
    /// </summary>
    public class NewsShowInfo
    {
        private int _id;
        /// <summary>
        /// 新闻ID
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _title;
        /// <summary>
        /// 新闻标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private int _classid;
        /// <summary>
        /// 新闻类别ID
        /// </summary>
        public int ClassID
        {
            get { return _classid; }
            set { _classid = value; }
        }

        private int _orderid;
        /// <summary>
        /// 新闻排序
        /// </summary>
        public int OrderID
        {
            get { return _orderid; }
            set { _orderid = value; }
        }

        private string _photo;
        /// <summary>
        /// 小图片
        /// </summary>
        public string Photo
        {
            get { return _photo; }
            set { _photo = value; }
        }

        /// <summary>
        /// An unassigned RecommendType holds the enum's zero value, which may not match any named
        /// member.
        /// </summary>
        private RecommendType _recommendtype;
        /// <summary>
        /// 推荐类型
        /// </summary>
        public RecommendType RecommendType
        {
            get { return _recommendtype; }
            set { _recommendtype = value; }
        }

        /// <summary>
        /// Description and NewsContent are stored separately, and setting one never fills in or
        /// trims the other.
        /// </summary>
        private string _description;
        /// <summary>
        /// 新闻描述
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _newscontent;
        /// <summary>
        /// 新闻内容
        /// </summary>
        public string NewsContent
        {
            get { return _newscontent; }
            set { _newscontent = value; }
        }

        /// <summary>
        /// Holds default(DateTime), which is DateTime.MinValue, until it is set, so a caller cannot
        /// tell an unset time from that value.
        /// </summary>
        private DateTime _addtime;
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }

        /// <summary>
        /// ClassName is independent of ClassID, because setting either one does not update the
        /// other, so a caller that changes one must keep the pair consistent.
        /// </summary>
        private string _classname;
        /// <summary>
        /// 新闻分类
        /// </summary>
        public string ClassName
        {
            get { return _classname; }
            set { _classname = value; }
        }

        /// <summary>
        /// Assigns nothing, so the strings start as null, the ints at 0, the enum at its zero value
        /// and AddTime at DateTime.MinValue.
        /// </summary>
        public NewsShowInfo()
        {
        }
    }
}
