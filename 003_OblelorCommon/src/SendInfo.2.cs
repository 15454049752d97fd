/*
 * Holds one delivery option's ID, name, fee and description as plain properties over private
 * fields, with no logic between them; a new instance reads 0, null, 0.0 and null.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Oblelor.Common
{
    /// <summary>
    /// 配送详细类
    /// </summary>
    public class SendInfo
    {
        /// <summary>
        /// 配送id
        /// </summary>
        public int SendID
        {
            set
            {
                // Any int is accepted; 0 is also the value of an unset instance.
                sendID = value;
            }
            get
            {
                return sendID;
            }
        }
        private int sendID;
        /// <summary>
        /// 配送名称
        /// </summary>
        public string SendName
        {
            set
            {
                sendName = value;
            }
            get
            {
                return sendName;
            }
        }
        private string sendName;
        /// <summary>
        /// 运费
        /// </summary>
        public double SendFee
        {
            set
            {
                // A double, so a fee like 0.1 isn't held exactly; OrderInfo.SendFee has the same
                // type, and nothing here copies one into the other.
                sendFee = value;
            }
            get
            {
                return sendFee;
            }
        }
        private double sendFee;
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            set
            {
                description = value;
            }
            get
            {
                return description;
            }
        }
        private string description;
    }
}
