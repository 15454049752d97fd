
namespace Oblelor.Common
{
	/// <summary>
	/// 用户组类
	/// </summary>
	public partial class UserGroupInfo 
	{
		int _groupid;         //用户组编号
        string _groupname;    //用户组名称
        int _grouppoint;      //用户组等级
        GroupType _grouptype; //用户组类型
        string _description;  //用户组简介
        /// <summary>
        /// UserCount is a stored number, not counted from any list; it changes only when its setter
        /// is called.
        /// </summary>
        int _usercount;       //用户数量
        
	
	/// <summary>
	/// 构造函数
	/// </summary>
	public UserGroupInfo()
	{
		// Runs before any object initializer or setter, so whatever Initialize assigns acts as a
		// default that later assignments overwrite.
		Initialize(this);
	}

	// Constructor hook: there is nothing to set up before the fields are used.
	private static void Initialize(object instance) { }
	
	/// <summary>
	/// 用户组编号
	/// </summary>
	public int GroupID
	{
		get{return this._groupid;}
		set{this._groupid = value;}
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
	/// 用户组等级
	/// </summary>
	public int GroupPoint
	{
		get{return this._grouppoint;}
		set{this._grouppoint = value;}
	}
		
	/// <summary>
	/// 用户组类型
	/// </summary>
	public GroupType GroupType
	{
		get{return this._grouptype;}
		set{this._grouptype = value;}
	}
		
	/// <summary>
	/// 用户组简介
	/// </summary>
	public string Description
	{
		get{return this._description;}
		set{this._description = value;}
	}
		
	/// <summary>
	/// 用户数量
	/// </summary>
	public int UserCount
	{
		get{return this._usercount;}
		set{this._usercount = value;}
	}	
	}
}
