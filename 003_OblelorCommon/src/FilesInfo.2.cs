/*
 * Holds one file record as plain get/set properties, each backed by a private field that the
 * setter overwrites and the getter returns unchanged. No member computes, checks or links to
 * another, so values stay exactly as the caller set them. A fresh instance reads 0 for the
 * numbers, null for the strings and DateTime.MinValue for AddTime.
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
    /// 文件详细类
    /// </summary>
    public class FilesInfo
    {
        /// <summary>
        /// 文件id
        /// </summary>
        public int FileID
        {
            set
            {
                // Any int is kept, including zero or negative; nothing here checks it against a
                // stored record.
                fileID = value;
            }
            get
            {
                return fileID;
            }
        }
        private int fileID;
        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName
        {
            set
            {
                fileName = value;
            }
            get
            {
                return fileName;
            }
        }
        private string fileName;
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
                fileExt = value;
            }
            get
            {
                return fileExt;
            }
        }
        private string fileExt;
        /// <summary>
        /// 文件大小
        /// </summary>
        public int FileSize
        {
            set
            {
                // FileSize is an int, so the largest value it can hold is 2,147,483,647; PhotoInfo
                // keeps its size as a long instead.
                fileSize = value;
            }
            get
            {
                return fileSize;
            }
        }
        private int fileSize;
        /// <summary>
        /// 下载次数
        /// </summary>
        public int DownCount
        {
            set
            {
                downCount = value;
            }
            get
            {
                return downCount;
            }
        }
        private int downCount;
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime
        {
            set
            {
                // Kept as given, with no conversion of Kind or time zone; an instance whose
                // AddTime was never set reads DateTime.MinValue.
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
