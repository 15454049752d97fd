using Oblelor.Common.Script;

namespace Oblelor.Common
{
	/// <summary>
	/// 配送方式类
	/// </summary>
	public class SendInfo 
	{
		int _sendid;     //配送方式编号
		string _sendname;  //配送方式名称
		/// <summary>
		/// An OrderInfo keeps its own SendFee copy, so changing this value does not alter an order
		/// object already built.
		/// </summary>
		double _sendfee;  //配送费用
		string _description;//配送说明		
	
	/// <summary>
	/// 配送方式编号
	/// </summary>
	public int SendID
	{
		get{return this._sendid;}
		set{this._sendid = value;}
	}
		
	/// <summary>
	/// 配送方式名称
	/// </summary>
	public string SendName
	{
		get{return this._sendname;}
		set{this._sendname = value;}
	}
		
	/// <summary>
	/// 配送费用
	/// </summary>
	public double SendFee
	{
		get{return this._sendfee;}
		set{this._sendfee = value;}
	}
		
	/// <summary>
	/// 配送说明
	/// </summary>
	public string Description
	{
		get{return this._description;}
		set{this._description = value;}
	}
		
		
	}
}
