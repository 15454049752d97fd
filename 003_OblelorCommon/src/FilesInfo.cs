using System;
using Oblelor.Common.Script;

namespace Oblelor.Common
{
	/// <summary>
	/// 资料信息类
	/// </summary>
	public class FilesInfo 
	{
        /// <summary>
        /// Every setter stores its value as given, with no checks; strings start as null and
        /// AddTime as DateTime.MinValue.
        /// </summary>
        int _fileid;            //资料编号
        string _filename;       //文件名称
        string _realname;       //真实名称
        string _fileext;        //扩展名
        /// <summary>
        /// FileSize and DownCount are int, so neither can hold more than 2,147,483,647.
        /// </summary>
        int _filesize;          //大小
        int _downcount;         //下载次数
        DateTime _addtime; //添加时间
        
	
	/// <summary>
	/// 资料编号
	/// </summary>
	public int FileID
	{
		get{return this._fileid;}
		set{this._fileid = value;}
	}
		
	/// <summary>
	/// 文件名称
	/// </summary>
	public string FileName
	{
		get{return this._filename;}
		set{this._filename = value;}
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
	/// 扩展名
	/// </summary>
	public string FileExt
	{
		get{return this._fileext;}
		set{this._fileext = value;}
	}
		
	/// <summary>
	/// 大小
	/// </summary>
	public int FileSize
	{
		get{return this._filesize;}
		set{this._filesize = value;}
	}
		
	/// <summary>
	/// 下载次数
	/// </summary>
	public int DownCount
	{
		get{return this._downcount;}
		set{this._downcount = value;}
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
