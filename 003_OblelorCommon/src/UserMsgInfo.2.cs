/*
 * Holds one message record as plain get/set properties over private fields, with no checks or
 * derived values. A new instance reads 0 for MsgID, null for the strings and DateTime.MinValue for
 * AddTime, and GuestType holds its type's default.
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
    /// 留言详细类
    /// </summary>
    public class UserMsgInfo
    {
        /// <summary>
        /// 留言id
        /// </summary>
        public int MsgID
        {
            set
            {
                msgID = value;
            }
            get
            {
                return msgID;
            }
        }
        private int msgID;
        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName
        {
            set
            {
                // No link to OrderInfo.UserName and no account check happens here.
                userName = value;
            }
            get
            {
                return userName;
            }
        }
        private string userName;
        /// <summary>
        /// 访客类型
        /// </summary>
        public GuestType GuestType
        {
            set
            {
                // The property is named after its type; C# resolves each use of that name to the
                // type or to the property by context.
                guestType = value;
            }
            get
            {
                return guestType;
            }
        }
        private GuestType guestType;
        /// <summary>
        /// 留言内容
        /// </summary>
        public string MsgContent
        {
            set
            {
                // Content is stored as given, with no length limit, trimming or encoding applied
                // here.
                msgContent = value;
            }
            get
            {
                return msgContent;
            }
        }
        private string msgContent;
        /// <summary>
        /// 回复相关
        /// </summary>
        public string RCodes
        {
            set
            {
                // One opaque string; nothing in this class parses it or links it to MsgID.
                rCodes = value;
            }
            get
            {
                return rCodes;
            }
        }
        private string rCodes;
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime
        {
            set
            {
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
