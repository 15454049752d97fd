using Oblelor.Common.Script;

namespace Oblelor.Common
{
	/// <summary>
	/// 付款方式类
	/// </summary>
	public class PayInfo 
	{
		/// <summary>
		/// PayID and PayName are stored separately; OrderInfo keeps only a PayType string, so
		/// nothing here links the two.
		/// </summary>
		int _payid;    //付款方式编号
		string _payname; //付款方式名称
		string _description; //付款说明	
	
	/// <summary>
	/// 付款方式编号
	/// </summary>
	public int PayID
	{
		get{return this._payid;}
		set{this._payid = value;}
	}
		
	/// <summary>
	/// 付款方式名称
	/// </summary>
	public string PayName
	{
		get{return this._payname;}
		set{this._payname = value;}
	}
		
	/// <summary>
	/// 付款说明
	/// </summary>
	public string Description
	{
		get{return this._description;}
		set{this._description = value;}
	}
	}
}
