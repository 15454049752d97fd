using System;

using Oblelor.Common.Script;

namespace Oblelor.Common
{
	/// <summary>
	/// 订单信息类
	/// </summary>
	public class OrderInfo 
	{
        int _orderid;             //订单编号
        string _username;         //客户名
        string _address;          //地址
        string _postcode;         //邮编
        /// <summary>
        /// Going by the field comments, Telephone is the mobile number and Phone the other number;
        /// mapping them the wrong way round compiles without complaint.
        /// </summary>
        string _phone;            //电话 	
        string _telephone;        //手机
        /// <summary>
        /// SendType and PayType are plain strings, so nothing here ties an order to a SendInfo or
        /// PayInfo record.
        /// </summary>
        string _sendtype;         //配送方式
        /// <summary>
        /// Amounts are doubles, so decimal values are approximate: 0.1 + 0.2 gives
        /// 0.30000000000000004, not 0.3.
        /// </summary>
        double _totalprice;       //订单价格
        double _sendfee;          //运送费用
        string _paytype;          //付款方式

        /// <summary>
        /// Any value of the enum type is accepted, including undefined numbers.
        /// </summary>
        OrderStateType _orderstatetype;//订单状态
        string _jcodes;           //客户备注
        string _description;      //管理员备注
        DateTime _addtime;        //添加时间
        
        
	
	/// <summary>
	/// 订单编号
	/// </summary>
	public int OrderID
	{
		get{return this._orderid;}
		set{this._orderid = value;}
	}
		
	/// <summary>
	/// 客户名
	/// </summary>
	public string UserName
	{
		get{return this._username;}
		set{this._username = value;}
	}
		
	/// <summary>
	/// 地址
	/// </summary>
	public string Address
	{
		get{return this._address;}
		set{this._address = value;}
	}
		
	/// <summary>
	/// 邮编
	/// </summary>
	public string PostCode
	{
		get{return this._postcode;}
		set{this._postcode = value;}
	}
		
	/// <summary>
	/// 电话
	/// </summary>
	public string Phone
	{
		get{return this._phone;}
		set{this._phone = value;}
	}
		
	/// <summary>
	/// 手机
	/// </summary>
	public string Telephone
	{
		get{return this._telephone;}
		set{this._telephone = value;}
	}
		
	/// <summary>
	/// 配送方式
	/// </summary>
	public string SendType
	{
		get{return this._sendtype;}
		set{this._sendtype = value;}
	} 
		
	/// <summary>
	/// 订单价格
	/// </summary>
	public double TotalPrice
	{
		get{return this._totalprice;}
		set{this._totalprice = value;}
	}
		
	/// <summary>
	/// 运送费用
	/// </summary>
	public double SendFee
	{
		get{return this._sendfee;}
		set{this._sendfee = value;}
	}
		
	/// <summary>
	/// 付款方式
	/// </summary>
	public string PayType
	{
		get{return this._paytype;}
		set{this._paytype = value;}
	}
		
	/// <summary>
	/// 订单状态
	/// </summary>
	public OrderStateType OrderStateType
	{
		get{return this._orderstatetype;}
		set{this._orderstatetype = value;}
	}	
		
	/// <summary>
	/// 客户备注
	/// </summary>
	public string JCodes
	{
		get{return this._jcodes;}
		set{this._jcodes = value;}
	}
		
	/// <summary>
	/// 管理员备注
	/// </summary>
	public string Description
	{
		get{return this._description;}
		set{this._description = value;}
	}
		
	/// <summary>
	/// 添加时间
	/// </summary>
	public DateTime AddTime
	{
		get{return this._addtime;}
		set{this._addtime = value;}
	}
	}
}
