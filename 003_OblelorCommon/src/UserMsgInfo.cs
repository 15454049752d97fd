using System;
using Oblelor.Common.Script;

namespace Oblelor.Common
{
	/// <summary>
	/// 客户留言信息类
	/// </summary>
	public class UserMsgInfo 
	{
		/// <summary>
		/// Setters store values as given with no checks; RCodes stays null and AddTime stays
		/// DateTime.MinValue until set.
		/// </summary>
		int _msgid;            //留言编号
        string _username;      //用户名称
        /// <summary>
        /// GuestType accepts any value of its enum type, including numbers with no named member,
        /// since C# enums are not range-checked.
        /// </summary>
        GuestType  _guesttype; //来宾类型
        string _msgcontent;    //留言内容
        string _rcodes;        //回复内容
        DateTime _addtime;     //添加时间   
        
	
	/// <summary>
	/// 留言编号
	/// </summary>
	public int MsgID
	{
		get{return this._msgid;}
		set{this._msgid = value;}
	}
		
	/// <summary>
	/// 用户名称
	/// </summary>
	public string UserName
	{
		get{return this._username;}
		set{this._username = value;}
	}
		
	/// <summary>
	/// 来宾类型
	/// </summary>
	public GuestType GuestType
	{
		get{return this._guesttype;}
		set{this._guesttype = value;}
	}
		
	/// <summary>
	/// 留言内容
	/// </summary>
	public string MsgContent
	{
		get{return this._msgcontent;}
		set{this._msgcontent = value;}
	}
		
	/// <summary>
	/// 回复内容
	/// </summary>
	public string RCodes
	{
		get{return this._rcodes;}
		set{this._rcodes = value;}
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
