using System;

using Oblelor.Common.Script;

namespace Oblelor.Common
{
	/// <summary>
	/// 资料展示类
	/// </summary>
	public class DownShowInfo 
	{
	int _downid;     	  //编号
	/// <summary>
	/// ClassName is held next to ClassID, and nothing here keeps it in step with the matching
	/// DownClassInfo name.
	/// </summary>
	string _classname;    //分类名称
	string _realname;     //真实名称
	string _filename;     //资料名称
	int _filesize;        //资料大小
	/// <summary>
	/// UploadDate is a value type, so an unset date reads as DateTime.MinValue rather than null.
	/// </summary>
	DateTime _uploaddate;   //上传日期
	string _photo;        //图片路径
	string _title;        //资料标题
	string _downcontent;  //资料内容
	string _description;  //资料说明
	/// <summary>
	/// RecommendType accepts any value of its enum type, including numbers with no named member.
	/// </summary>
	RecommendType  _recommendtype; //推荐状态
	/// <summary>
	/// Going by its field comment, OrderID here is a sort number, unrelated to OrderInfo.OrderID
	/// despite the shared name.
	/// </summary>
	int _orderid;   	  //排序编号
	int _classid;   	  //分类编号
	int _downcount;   	  //下载次数	
	
	/// <summary>
	/// 编号
	/// </summary>
	public int ID
	{
		get{return this._downid;}
		set{this._downid = value;}
	}
		
	/// <summary>
	/// 分类名称
	/// </summary>
	public string ClassName
	{
		get{return this._classname;}
		set{this._classname = value;}
	}
		
	/// <summary>
	/// 真实名称
	/// </summary>
	public string RealName
	{
		get{return this._realname;}
		set{this._realname = value;}
	}
		
	/// <summary>
	/// 资料名称
	/// </summary>
	public string FileName
	{
		get{return this._filename;}
		set{this._filename = value;}
	}
		
	/// <summary>
	/// 资料大小
	/// </summary>
	public int FileSize
	{
		get{return this._filesize;}
		set{this._filesize = value;}
	}
		
	/// <summary>
	/// 上传日期
	/// </summary>
	public DateTime UploadDate
	{
		get{return this._uploaddate;}
		set{this._uploaddate = value;}
	}
		
	/// <summary>
	/// 图片路径
	/// </summary>
	public string Photo
	{
		get{return this._photo;}
		set{this._photo = value;}
	}
		
	/// <summary>
	/// 资料标题
	/// </summary>
	public string Title
	{
		get{return this._title;}
		set{this._title = value;}
	}
		
	/// <summary>
	/// 资料内容
	/// </summary>
	public string DownContent
	{
		get{return this._downcontent;}
		set{this._downcontent = value;}
	}
		
	/// <summary>
	/// 资料说明
	/// </summary>
	public string Description
	{
		get{return this._description;}
		set{this._description = value;}
	}
	
	/// <summary>
	/// 推荐状态
	/// </summary>
	public RecommendType RecommendType
	{
		get{return this._recommendtype;}
		set{this._recommendtype = value;}
	}	
		
	/// <summary>
	/// 排序编号
	/// </summary>
	public int OrderID
	{
		get{return this._orderid;}
		set{this._orderid = value;}
	}
		
	/// <summary>
	/// 分类编号
	/// </summary>
	public int ClassID
	{
		get{return this._classid;}
		set{this._classid = value;}
	}
		
	/// <summary>
	/// 下载次数
	/// </summary>
	public int DownCount
	{
		get{return this._downcount;}
		set{this._downcount = value;}
	}	
	}
}
