using Oblelor.Common.Script;

namespace Oblelor.Common
{
	/// <summary>
	/// 资料分类类
	/// </summary>
	public class DownClassInfo 
	{
        int _classid;     //资料分类编号
        string _classname;   //资料分类名称
        /// <summary>
        /// SubCount and FileCount are stored numbers, not counted from any list; they change only
        /// when set.
        /// </summary>
        int _subcount;    //子类数量
        int _filecount;   //资料数量	
        int _orderid;     //排列排序编号
        /// <summary>
        /// ParentID refers to another class by number; nothing here checks that it exists or that
        /// the chain has no loop.
        /// </summary>
        int _parentid;    //上级分类编号
        
	
	/// <summary>
	/// 资料分类编号
	/// </summary>
	public int ClassID
	{
		get{return this._classid;}
		set{this._classid = value;}
	}
		
	/// <summary>
	/// 资料分类名称
	/// </summary>
	public string ClassName
	{
		get{return this._classname;}
		set{this._classname = value;}
	}
		
	/// <summary>
	/// 子类数量
	/// </summary>
	public int SubCount
	{
		get{return this._subcount;}
		set{this._subcount = value;}
	}
		
	/// <summary>
	/// 资料数量
	/// </summary>
	public int FileCount
	{
		get{return this._filecount;}
		set{this._filecount = value;}
	}
		
	/// <summary>
	/// 排列排序编号
	/// </summary>
	public int OrderID
	{
		get{return this._orderid;}
		set{this._orderid = value;}
	}
		
	/// <summary>
	/// 上级分类编号
	/// </summary>
	public int ParentID
	{
		get{return this._parentid;}
		set{this._parentid = value;}
	}

		
	}
}
