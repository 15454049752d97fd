using System;
using System.Web;

namespace Oblelor.Common
{
    /// <summary>
    /// 幻灯修饰类
    /// </summary>
    [Serializable()]
    public class PartSlidePhotosInfo
    {
        /// <summary>
        /// 图片宽度
        /// </summary>
        public string PhotoWidth
        {
            // Width and height are kept as text, so nothing here checks that they hold numbers or
            // a unit.
            get;
            set;
        }

        /// <summary>
        /// 图片高度
        /// </summary>
        public string PhotoHeight
        {
            get;
            set;
        }
        /// <summary>
        /// 图片名称
        /// </summary>
        public string PhotoName1
        {
            // The five pictures are fixed numbered pairs, and each name goes with the URL of the
            // same number. A sixth picture would need new properties here.
            get;
            set;
        }

        /// <summary>
        /// URL地址1
        /// </summary>
        public string PhotoUrl1
        {
            get;
            set;
        }

        /// <summary>
        /// 图片名称2
        /// </summary>
        public string PhotoName2
        {
            get;
            set;
        }

        /// <summary>
        /// URL地址2
        /// </summary>
        public string PhotoUrl2
        {
            get;
            set;
        }

        /// <summary>
        /// 图片名称3
        /// </summary>
        public string PhotoName3
        {
            get;
            set;
        }

        /// <summary>
        /// URL地址3
        /// </summary>
        public string PhotoUrl3
        {
            get;
            set;
        }

        /// <summary>
        /// 图片名称4
        /// </summary>
        public string PhotoName4
        {
            get;
            set;
        }

        /// <summary>
        /// URL地址4
        /// </summary>
        public string PhotoUrl4
        {
            get;
            set;
        }
        /// <summary>
        /// 图片名称5
        /// </summary>
        public string PhotoName5
        {
            get;
            set;
        }
        /// <summary>
        /// URL地址5
        /// </summary>
        public string PhotoUrl5
        {
            get;
            set;
        }
    }
}
