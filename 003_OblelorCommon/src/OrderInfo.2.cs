/*
 * Carries one order's values as independent get/set properties over private fields, with no logic
 * between them. Setting one property never changes another: TotalPrice is not derived from SendFee
 * or from any other member here. The order's state is whatever value was last assigned to
 * OrderStateType. A new instance starts with OrderID 0, null strings, 0.0 for both money values
 * and DateTime.MinValue for AddTime.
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
    /// 订单详细类
    /// </summary>
    public class OrderInfo
    {
        /// <summary>
        /// 订单id
        /// </summary>
        public int OrderID
        {
            set
            {
                // Any int is accepted, zero included; an unset instance also reads 0, so 0 alone
                // can't tell an unassigned ID from one set to 0.
                orderID = value;
            }
            get
            {
                return orderID;
            }
        }
        private int orderID;
        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName
        {
            set
            {
                userName = value;
            }
            get
            {
                return userName;
            }
        }
        private string userName;
        /// <summary>
        /// 邮寄地址
        /// </summary>
        public string Address
        {
            set
            {
                address = value;
            }
            get
            {
                return address;
            }
        }
        private string address;
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string PostCode
        {
            set
            {
                postCode = value;
            }
            get
            {
                return postCode;
            }
        }
        private string postCode;
        /// <summary>
        /// 手机
        /// </summary>
        public string Phone
        {
            set
            {
                // Phone and Telephone are separate strings with no format check; either can be
                // null or empty independently of the other.
                phone = value;
            }
            get
            {
                return phone;
            }
        }
        private string phone;
        /// <summary>
        /// 电话
        /// </summary>
        public string Telephone
        {
            set
            {
                telephone = value;
            }
            get
            {
                return telephone;
            }
        }
        private string telephone;
        /// <summary>
        /// 配送方式
        /// </summary>
        public string SendType
        {
            set
            {
                sendType = value;
            }
            get
            {
                return sendType;
            }
        }
        private string sendType;
        /// <summary>
        /// 运费
        /// </summary>
        public double SendFee
        {
            set
            {
                // Stored as a double, so decimal amounts may not be exact: 0.1 + 0.2 gives
                // 0.30000000000000004, which matters when amounts are compared or added.
                sendFee = value;
            }
            get
            {
                return sendFee;
            }
        }
        private double sendFee;
        /// <summary>
        /// 总价
        /// </summary>
        public double TotalPrice
        {
            set
            {
                // Stored as set; nothing here adds SendFee into it or checks that it is
                // non-negative.
                totalPrice = value;
            }
            get
            {
                return totalPrice;
            }
        }
        private double totalPrice;
        /// <summary>
        /// 付款类型
        /// </summary>
        public string PayType
        {
            set
            {
                payType = value;
            }
            get
            {
                return payType;
            }
        }
        private string payType;
        /// <summary>
        /// 订单状态
        /// </summary>
        public OrderStateType OrderStateType
        {
            // The property shares its name with its type; C# resolves each use of that name to the
            // type or to the property by context, so both stay usable inside this class.
            set
            {
                orderStateType = value;
            }
            get
            {
                return orderStateType;
            }
        }
        private OrderStateType orderStateType;
        /// <summary>
        /// 交易相关
        /// </summary>
        public string JCodes
        {
            set
            {
                // Held as one opaque string; no parsing or splitting of it happens in this class.
                jCodes = value;
            }
            get
            {
                return jCodes;
            }
        }
        private string jCodes;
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
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime
        {
            set
            {
                // Kept exactly as assigned, with no time zone conversion.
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
