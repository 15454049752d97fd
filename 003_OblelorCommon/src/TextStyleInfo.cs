using Oblelor.Common.Script;

namespace Oblelor.Common
{
	/// <summary>
	/// 文本格式类
	/// </summary>
	public class TextStyleInfo 
	{
	/// <summary>
	/// Nothing fills these fields on construction, so strings start as null, bools as false and
	/// StyleID as 0 until a setter runs.
	/// </summary>
	string _stylename;//名称
	int _styleid;     //样式编号
	string _normalcolor; //一般文本颜色
	/// <summary>
	/// Sizes are kept as strings and passed through as given; nothing here parses or checks their
	/// format.
	/// </summary>
	string _normalsize;  //一般文本大小
	/// <summary>
	/// The weight fields are bools, so only bold or not bold can be stored, not a numeric weight.
	/// </summary>
	bool _normalweight;  //一般文本粗体
	string _linkcolor;   //链接文本颜色
	string _linksize;    //链接文本大小
	bool _linkweight;    //链接文本粗体
	string _visitedcolor; //访问文本颜色
	string _visitedsize;  //访问文本大小
	bool _visitedweight;  //访问文本粗体
	
	
	
	/// <summary>
	/// 名称
	/// </summary>
	public string StyleName
	{
		get{return this._stylename;}
		set{this._stylename = value;}
	}
		
	/// <summary>
	/// 样式编号
	/// </summary>
	public int StyleID
	{
		get{return this._styleid;}
		set{this._styleid = value;}
	}
		
	/// <summary>
	/// 一般文本颜色
	/// </summary>
	public string NormalColor
	{
		get{return this._normalcolor;}
		set{this._normalcolor = value;}
	}
		
	/// <summary>
	/// 一般文本大小
	/// </summary>
	public string NormalSize
	{
		get{return this._normalsize;}
		set{this._normalsize = value;}
	}
		
	/// <summary>
	/// 一般文本粗体
	/// </summary>
	public bool NormalWeight
	{
		get{return this._normalweight;}
		set{this._normalweight = value;}
	}
		
	/// <summary>
	/// 链接文本颜色
	/// </summary>
	public string LinkColor
	{
		get{return this._linkcolor;}
		set{this._linkcolor = value;}
	}
		
	/// <summary>
	/// 链接文本大小
	/// </summary>
	public string LinkSize
	{
		get{return this._linksize;}
		set{this._linksize = value;}
	}
		
	/// <summary>
	/// 链接文本粗体
	/// </summary>
	public bool LinkWeight
	{
		get{return this._linkweight;}
		set{this._linkweight = value;}
	}
		
	/// <summary>
	/// 访问文本颜色
	/// </summary>
	public string VisitedColor
	{
		get{return this._visitedcolor;}
		set{this._visitedcolor = value;}
	}
		
	/// <summary>
	/// 访问文本大小
	/// </summary>
	public string VisitedSize
	{
		get{return this._visitedsize;}
		set{this._visitedsize = value;}
	}
		
	/// <summary>
	/// 访问文本粗体
	/// </summary>
	public bool VisitedWeight
	{
		get{return this._visitedweight;}
		set{this._visitedweight = value;}
	}
		
		
	}
}
