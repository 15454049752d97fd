/*
 * Holds one image record as plain get/set properties backed by private fields, with each getter
 * returning exactly what the setter stored. Width, height and size are independent: nothing here
 * reads the image or keeps PhotoSize consistent with the dimensions. A new instance reads 0 for
 * the numbers, null for the strings and DateTime.MinValue for AddTime.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Oblelor.Common
{
    /// <summary>
    /// 图片详细类
    /// </summary>
    public class PhotoInfo
    {
        /// <summary>
        /// 图片id
        /// </summary>
        public int PhotoID
        {
            set
            {
                // Any int is accepted, zero and negative values included.
                photoID = value;
            }
            get
            {
                return photoID;
            }
        }
        private int photoID;
        /// <summary>
        /// 图片名称
        /// </summary>
        public string PhotoName
        {
            set
            {
                photoName = value;
            }
            get
            {
                return photoName;
            }
        }
        private string photoName;
        /// <summary>
        /// 真实名称
        /// </summary>
        public string RealName
        {
            set
            {
                realName = value;
            }
            get
            {
                return realName;
            }
        }
        private string realName;
        /// <summary>
        /// 文件扩展名
        /// </summary>
        public string FileExt
        {
            set
            {
                // Kept as given; nothing here adds or strips a leading dot or changes case.
                fileExt = value;
            }
            get
            {
                return fileExt;
            }
        }
        private string fileExt;
        /// <summary>
        /// 照片宽度
        /// </summary>
        public int PhotoWidth
        {
            set
            {
                // No check for zero or negative values; a width and height of 0 is also what an
                // unset instance reports.
                photoWidth = value;
            }
            get
            {
                return photoWidth;
            }
        }
        private int photoWidth;
        /// <summary>
        /// 照片高度
        /// </summary>
        public int PhotoHeight
        {
            set
            {
                photoHeight = value;
            }
            get
            {
                return photoHeight;
            }
        }
        private int photoHeight;
        /// <summary>
        /// 照片大小
        /// </summary>
        public long PhotoSize
        {
            set
            {
                // A long, so values beyond the int limit of 2,147,483,647 fit here, unlike
                // FilesInfo.FileSize.
                photoSize = value;
            }
            get
            {
                return photoSize;
            }
        }
        private long photoSize;
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime
        {
            set
            {
                // Stored without conversion; it reads DateTime.MinValue until set.
                addTime = value;
            }
            get
            {
                return addTime;
            }
        }
        private DateTime addTime;
    }
}
