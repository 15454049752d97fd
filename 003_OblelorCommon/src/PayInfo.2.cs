/*
 * Holds one payment method's ID, name and description as plain properties over private fields,
 * with nothing computed or checked; a new instance reads 0 and two nulls. No member uses DateTime
 * or another System type beyond int and string, so the file compiles without a using System
 * directive.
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
    /// 支付详细类
    /// </summary>
    public class PayInfo
    {
        /// <summary>
        /// 支付id
        /// </summary>
        public int PayID
        {
            set
            {
                // Any int is accepted; 0 is also the value of an unset instance.
                payID = value;
            }
            get
            {
                return payID;
            }
        }
        private int payID;
        /// <summary>
        /// 支付名称
        /// </summary>
        public string PayName
        {
            set
            {
                payName = value;
            }
            get
            {
                return payName;
            }
        }
        private string payName;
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
