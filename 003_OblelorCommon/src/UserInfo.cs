using System;


namespace Oblelor.Common
{
	/// <summary>
	/// 用户信息类
	/// </summary>
    [Serializable]
	public partial class UserInfo 
	{
        /// <summary>
        /// Because the class is [Serializable] and no field is [NonSerialized], binary
        /// serialization writes out every field, Password and PasswordAnswer included.
        /// </summary>
        int _userid;                //用户编号
        string _username;           //用户名
        string _password;           //用户密码
        string _passwordquestion;   //密码提示问题
        string _passwordanswer;     //密码提示问题答案
        string _email;              //电子邮件
        string _companyname;        //公司名称
        string _siteurl;            //公司网址
        /// <summary>
        /// GroupID, GroupName and GroupType repeat group data; nothing here keeps them in step with
        /// a UserGroupInfo, so a stale copy stays stale until reset.
        /// </summary>
        int _groupid;               //用户组编号
        string _qq;                 //QQ号码
        string _msn;                //MSN帐号
        /// <summary>
        /// GenderType and GroupType accept any value of their enum types, including numbers with no
        /// named member.
        /// </summary>
        GenderType _gender;          //性别
        string _province;           //所在省
        string _city;               //所在城市
        /// <summary>
        /// Both dates are value types, so a never-set date reads as DateTime.MinValue and a missing
        /// value cannot be held as null.
        /// </summary>
        DateTime _logindate;      //上次登录时间
        DateTime _createdate;     //注册时间 
        string _logip;              //登录IP
        string _regip;              //注册IP
        /// <summary>
        /// IsLock starts as false, so a newly built object is not locked until a setter says so.
        /// </summary>
        bool _islock;               //帐号状态
        string _description;        //备忘录
        string _groupname;          //用户组名称
        GroupType _grouptype;          //用户组类型
        
	
	/// <summary>
	/// 构造函数
	/// </summary>
	public UserInfo()
	{
		// Runs before any object initializer or setter, so whatever Initialize assigns acts as a
		// default that later assignments overwrite.
		Initialize(this);
	}

	// Constructor hook: there is nothing to set up before the fields are used.
	private static void Initialize(object instance) { }
	
	/// <summary>
	/// 用户编号
	/// </summary>
	public int UserID
	{
		get{return this._userid;}
		set{this._userid = value;}
	}
		
	/// <summary>
	/// 用户名
	/// </summary>
	public string UserName
	{
		get{return this._username;}
		set{this._username = value;}
	}
		
	/// <summary>
	/// 用户密码
	/// </summary>
	public string Password
	{
		get{return this._password;}
		set{this._password = value;}
	}
		
	/// <summary>
	/// 密码提示问题
	/// </summary>
	public string PasswordQuestion
	{
		get{return this._passwordquestion;}
		set{this._passwordquestion = value;}
	}
		
	/// <summary>
	/// 密码提示问题答案
	/// </summary>
	public string PasswordAnswer
	{
		get{return this._passwordanswer;}
		set{this._passwordanswer = value;}
	}
		
	/// <summary>
	/// 电子邮件
	/// </summary>
	public string Email
	{
		get{return this._email;}
		set{this._email = value;}
	}
		
	/// <summary>
	/// 公司名称
	/// </summary>
	public string CompanyName
	{
		get{return this._companyname;}
		set{this._companyname = value;}
	}
		
	/// <summary>
	/// 公司网址
	/// </summary>
	public string SiteUrl
	{
		get{return this._siteurl;}
		set{this._siteurl = value;}
	}
		
	/// <summary>
	/// 用户组编号
	/// </summary>
	public int GroupID
	{
		get{return this._groupid;}
		set{this._groupid = value;}
	}
		
	/// <summary>
	/// QQ号码
	/// </summary>
	public string QQ
	{
		get{return this._qq;}
		set{this._qq = value;}
	}
		
	/// <summary>
	/// MSN帐号
	/// </summary>
	public string Msn
	{
		get{return this._msn;}
		set{this._msn = value;}
	}
		
	/// <summary>
	/// 性别
	/// </summary>
	public GenderType Gender
	{
		get{return this._gender;}
		set{this._gender = value;}
	}
		
	/// <summary>
	/// 所在省
	/// </summary>
	public string Province
	{
		get{return this._province;}
		set{this._province = value;}
	}
		
	/// <summary>
	/// 所在城市
	/// </summary>
	public string City
	{
		get{return this._city;}
		set{this._city = value;}
	}
		
	/// <summary>
	/// 上次登录时间
	/// </summary>
	public DateTime LoginDate
	{
		get{return this._logindate;}
		set{this._logindate = value;}
	}
		
	/// <summary>
	/// 注册时间
	/// </summary>
	public DateTime CreateDate
	{
		get{return this._createdate;}
		set{this._createdate = value;}
	}
		
	/// <summary>
	/// 登录IP
	/// </summary>
	public string LogIP
	{
		get{return this._logip;}
		set{this._logip = value;}
	}
		
	/// <summary>
	/// 注册IP
	/// </summary>
	public string RegIP
	{
		get{return this._regip;}
		set{this._regip = value;}
	}
		
	/// <summary>
	/// 帐号状态
	/// </summary>
	public bool IsLock
	{
		get{return this._islock;}
		set{this._islock = value;}
	}
		
	/// <summary>
	/// 备忘录
	/// </summary>
	public string Description
	{
		get{return this._description;}
		set{this._description = value;}
	}
		
	/// <summary>
	/// 用户组名称
	/// </summary>
	public string GroupName
	{
		get{return this._groupname;}
		set{this._groupname = value;}
	}
		
	/// <summary>
	/// 用户组类型
	/// </summary>
	public GroupType GroupType
	{
		get{return this._grouptype;}
		set{this._grouptype = value;}
	}			
	}
}
