/*
 * Renders a numbered pager of links for a record set whose total count and page size are supplied
 * by the page. Every setting lives in ViewState, and each getter returns a default when its key is
 * unset. PageCount is derived from RecordCount and PageSize. OnLoad saves the request path and
 * query string, builds the rewrite regex and takes the current page from the query parameter.
 * RenderContents then writes the description and the first, previous-group, numbered, next-group
 * and last links, each href produced by getUrl from the saved query string.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Text;
using System.Web.UI.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Text.RegularExpressions;

namespace Oblelor.Controls
{
    /// <summary>
    /// RenderContents is overridden without calling the base, so child controls placed inside this
    /// Panel are not rendered; only the pager markup appears inside the panel's outer element.
    /// </summary>
    [ToolboxData("<{0}:PageLead runat=server></{0}:PageLead>")]
    [ParseChildren(false), PersistChildren(false)]
    [Designer(typeof(PageLeadDesigner))]
	public class PageLead : System.Web.UI.WebControls.Panel
	{
		/// <summary>
		///应用URL重写时需要的正则表达式式
		/// </summary>
		public static Regex regURL;
		/// <summary>
		/// getUrl uses this only when EnableUrlReWrite is true, so rendering with rewriting on
		/// depends on OnLoad having run first.
		/// </summary>
		Regex m_RegURL;

		/// <summary>
		/// 当前URL页属性
		/// </summary>
		private string currentPageURL;

		/// <summary>
		/// 当前URL页带的参数 的集合，方便提取出需要的参数值
		/// </summary>
		private NameValueCollection q;


		/// <summary>
		///初始化类的新实例
		/// </summary>
		public PageLead()
		{
		}

		#region 页码属性

		/// <summary>
		/// 当前显示的页码索引
		/// </summary>
		[Browsable(false)]
		[Category("分页")]
		[DefaultValue(1)]
		[Description("当前显示页的索引")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public int CurrentPageIndex
		{
			set
			{
				// Clamps against the PageCount in effect at the moment of assignment, so
				// RecordCount and PageSize should already be set. With RecordCount still 0,
				// PageCount is 0 and any value of 1 or more is stored as 0, which the getter then
				// reports as page 1.
				int index=value;
				if(index<1)
				{
					index=1;
				}
				else if(index>PageCount)
				{
					index=PageCount;
				}
				ViewState["CurrentPageIndex"]=index;
			}
			get
			{
				// Clamps again on read because RecordCount may change after the index was stored:
				// a stored 8 with 5 pages returns 5. When PageCount is 0 the upper clamp is
				// skipped, and anything below 1, including an unset key, yields 1.
				object o=ViewState["CurrentPageIndex"];
				int index=o == null ? 1 : (int)o;
				if(index>PageCount && PageCount>0)
				{
					return PageCount;
				}
				return index<1 ? 1 : index;
			}
		}

		/// <summary>
		/// URL传递的页索引参数名(URLParameterName)
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("PageIndex")]
		[Description("URL传递的Page索引参数名")]
		[Browsable(true)]
		public string PageIndexName
		{
			set
			{
				ViewState["PageIndexName"]=value;
			}
			get
			{
				object o=ViewState["PageIndexName"];
				// Both a missing and an empty name fall back to the default, so the query
				// parameter name is never empty.
				return o == null || o.ToString() == string.Empty ? "PageIndex" : o.ToString();
			}
		}

		/// <summary>
		/// 分页之间间隔的文本
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("&nbsp;")]
		[Description("分页之间间隔的文本")]
		[Browsable(true)]
		public string PageSpaceText
		{
			set
			{
				ViewState["PageSpaceText"]=value;
			}
			get
			{
				object o=ViewState["PageSpaceText"];
				return o == null ? "&nbsp;" : o.ToString();
			}
		}

		/// <summary>
		/// 总记录数和当前所在页面描述的文本
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("共{0}记录&nbsp;当前{1}/{2}页&nbsp;")]
		[Description("总记录数和当前所在页面描述的文本")]
		[Browsable(true)]
		public string PageDescriptionText
		{
			set
			{
				ViewState["PageDescriptionText"]=value;
			}
			get
			{
				object o=ViewState["PageDescriptionText"];
				return o == null ? "共{0}记录&nbsp;当前{1}/{2}页&nbsp;" : o.ToString();
			}
		}

		/// <summary>
		/// 普通页按钮上显示的文本（CommonPageButtonText）
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("{0}")]
		[Description("普通页按钮上显示的文本")]
		[Browsable(true)]
		public string CommonPageText
		{
			set
			{
				ViewState["CommonPageText"]=value;
			}
			get
			{
				object o=ViewState["CommonPageText"];
				return o == null ? "{0}" : o.ToString();
			}
		}

		/// <summary>
		/// 当前页按钮上显示的文本（CurrentPageButtonText）
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("<strong>{0}</strong>")]
		[Description("当前页按钮上显示的文本")]
		[Browsable(true)]
		public string CurrentPageText
		{
			set
			{
				ViewState["CurrentPageText"]=value;
			}
			get
			{
				object o=ViewState["CurrentPageText"];
				// RenderContents passes the page number with PageSpaceText already appended as
				// {0}, so the spacer ends up inside this markup, e.g. <strong>3&nbsp;</strong>.
				return o == null ? "<strong>{0}</strong>" : o.ToString();
			}
		}

		/// <summary>
		/// "首页"按钮上显示的文本（HomePageButtonText）
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("<font face=\"webdings\">9</font>")]
		[Description("第一页按钮上显示的文本")]
		[Browsable(true)]
		public string FirstPageText
		{
			set
			{
				ViewState["FirstPageText"]=value;
			}
			get
			{
				object o=ViewState["FirstPageText"];
				return o == null ? "<font face=\"webdings\">9</font>" : o.ToString();
			}
		}

		/// <summary>
		/// "上一页"按钮上显示的文本（PreviousPageButtonText）
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("<font face=\"webdings\">3</font>")]
		[Description("上一页按钮上显示的文本")]
		[Browsable(true)]
		public string PrevPageText
		{
			set
			{
				ViewState["PrevPageText"]=value;
			}
			get
			{
				object o=ViewState["PrevPageText"];
				return o == null ? "<font face=\"webdings\">3</font>" : o.ToString();
			}
		}

		/// <summary>
		/// "下一页"按钮上显示的文本（NextPageButtonText）
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("<font face=\"webdings\">4</font>")]
		[Description("下一页按钮上显示的文本")]
		[Browsable(true)]
		public string NextPageText
		{
			set
			{
				ViewState["NextPageText"]=value;
			}
			get
			{
				object o=ViewState["NextPageText"];
				return o == null ? "<font face=\"webdings\">4</font>" : o.ToString();
			}
		}

		/// <summary>
		/// "末页"按钮上显示的文本（LastPageButtonText）
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("<font face=\"webdings\">:</font>")]
		[Description("最后一页按钮上显示的文本")]
		[Browsable(true)]
		public string LastPageText
		{
			set
			{
				ViewState["LastPageText"]=value;
			}
			get
			{
				object o=ViewState["LastPageText"];
				return o == null ? "<font face=\"webdings\">:</font>" : o.ToString();
			}
		}

		/// <summary>
		/// 要显示的页索引数值按钮的数目
		/// </summary>
		[Category("分页属性")]
		[DefaultValue(10)]
		[Description("要显示的页索引数值按钮的数目")]
		[Browsable(true)]
		public int SizePerPage
		{
			set
			{
				ViewState["SizePerPage"]=value;
			}
			get
			{
				object o=ViewState["SizePerPage"];
				// Width of the numbered window; RenderContents works with SizePerPage / 2 in
				// integer division, so an odd 9 behaves as a half-width of 4.
				return o == null ? 10 : int.Parse(o.ToString());
			}
		}

		/// <summary>
		/// 页索引数值按钮上文字的显示格式
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("")]
		[Description("页索引数值按钮上文字的显示格式")]
		[Browsable(true)]
		public string NumericButtonTextFormatString
		{
			set
			{
				ViewState["NumericButtonTextFormatString"]=value;
			}
			get
			{
				object o=ViewState["NumericButtonTextFormatString"];
				return o == null ? string.Empty: o.ToString();
			}
		}

		/// <summary>
		/// 要分页的记录的总数
		/// </summary>
		[Category("分页属性")]
		[DefaultValue(225)]
		[Description("要分页的记录的总数")]
		[Browsable(false)]
		public int RecordCount
		{
			set
			{
				ViewState["RecordCount"]=value;
			}
			get
			{
				object o=ViewState["RecordCount"];
				// Unset returns 0, which makes PageCount 0 and suppresses all output in
				// RenderContents.
				return o == null ? 0 : int.Parse(o.ToString());
			}
		}


		/// <summary>
		/// 是否支持导航提示（ShowNavigationToolTip）
		/// </summary>
		[Category("分页属性")]
		[DefaultValue(false)]
		[Description("是否支持导航提示")]
		[Browsable(true)]
		public bool EnableToolTip
		{
			set
			{
				ViewState["EnableToolTip"]=value;
			}
			get
			{
				object o=ViewState["EnableToolTip"];
				return o == null ? false : bool.Parse(o.ToString());
			}
		}

		/// <summary>
		/// 导航到"首页"的提示文本（FirstPageButtonToolTip）
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("转到首页")]
		[Description("导航到首页的提示文本")]
		[Browsable(true)]
		public string FirstPageToolTip
		{
			set
			{
				ViewState["FirstPageToolTip"]=value;
			}
			get
			{
				object o=ViewState["FirstPageToolTip"];
				return o == null ? "转到首页" : o.ToString();
			}
		}

		/// <summary>
		/// 导航到"上一页"的提示文本（PreviousPageButtonToolTip）
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("转到前{0}页")]
		[Description("导航到前组页的提示文本")]
		[Browsable(true)]
		public string PrevPageToolTip
		{
			set
			{
				ViewState["PrevPageToolTip"]=value;
			}
			get
			{
				object o=ViewState["PrevPageToolTip"];
				return o == null ? "转到前{0}页" : o.ToString();
			}
		}

		/// <summary>
		/// 导航到"下一页"的提示文本（NextPageButtonToolTip）
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("转到下{0}页")]
		[Description("导航到下组页的提示文本")]
		[Browsable(true)]
		public string NextPageToolTip
		{
			set
			{
				ViewState["NextPageToolTip"]=value;
			}
			get
			{
				object o=ViewState["NextPageToolTip"];
				return o == null ? "转到下{0}页" : o.ToString();
			}
		}

		/// <summary>
		/// 导航到"末页"的提示文本（LastPageButtonToolTip）
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("转到最后一页")]
		[Description("导航到最后一页的提示文本")]
		[Browsable(true)]
		public string LastPageToolTip
		{
			set
			{
				ViewState["LastPageToolTip"]=value;
			}
			get
			{
				object o=ViewState["LastPageToolTip"];
				return o == null ? "转到最后一页" : o.ToString();
			}
		}

		/// <summary>
		/// 导航到普通页面的提示文本（CommonPageButtonToolTip）
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("转到第{0}页")]
		[Description("导航到普通页面的提示文本")]
		[Browsable(true)]
		public string CommonPageToolTip
		{
			set
			{
				ViewState["CommonPageToolTip"]=value;
			}
			get
			{
				object o=ViewState["CommonPageToolTip"];
				return o == null ? "转到第{0}页" : o.ToString();
			}
		}

		/// <summary>
		/// 是否启用控件的视图状态，该属性的值必须为true，不允许用户设置。
		/// </summary>
		[Category("Behavior"),
		DefaultValue(true),
		Description("是否启用控件的视图状态，该属性的值必须为true，不允许用户设置。"),
		Browsable(false)]
		public override bool EnableViewState {
			get {
				return base.EnableViewState;
			}
			set {
				// Any assigned value is ignored and view state stays on, because every setting of
				// this control is held in ViewState and would not survive a postback without it.
				base.EnableViewState = true;
			}
		}

		/// <summary>
		/// 导航是否使用重写后的相对URL路径
		/// </summary>
		[Category("分页属性")]
		[DefaultValue(false)]
		[Description("是否支持URL重写")]
		[Browsable(true)]
		public bool EnableUrlReWrite
		{
			set
			{
				ViewState["EnableUrlReWrite"]=value;
			}
			get
			{
				object o=ViewState["EnableUrlReWrite"];
				return o == null ? false : bool.Parse(o.ToString());
			}
		}

		/// <summary>
		/// 重写前的URL相对路径
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("")]
		[Description("重写前的页面URL（相对于该站点目录，前面自动加虚拟目录路径,/User/Test.aspx\\?UserName=(\\w+)&PageIndex=(\\d+)）")]
		[Browsable(true)]
		public string OldUrl
		{
			set
			{
				// The application's virtual path is prepended when the value is assigned, not when
				// it is read: "/User/Test.aspx" in application "/shop" is stored as
				// "/shop/User/Test.aspx". OnLoad uses the stored text as a regular expression, so
				// literal characters such as '?' must be escaped.
				ViewState["OldUrl"]=getVirtualPath() + value;
			}
			get
			{
				object o=ViewState["OldUrl"];
				return (o == null ? string.Empty : o.ToString());
			}
		}


		/// <summary>
		/// 重写后的URL相对路径
		/// </summary>
		[Category("分页属性")]
		[DefaultValue("")]
		[Description("重写后的页面URL（相对于该站点目录，前面自动加虚拟目录路径,/$1/$2/TestPage.aspx）")]
		[Browsable(true)]
		public string NewUrl
		{
			set
			{
				// Also prefixed at assignment time; it is the Regex.Replace replacement, so $1 and
				// $2 refer to the groups captured by OldUrl.
				ViewState["NewUrl"]=getVirtualPath()+value;
			}
			get
			{
				object o=ViewState["NewUrl"];
				return (o == null ? string.Empty : o.ToString());
			}
		}
		/// <summary>
		/// 页总数
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int PageCount
		{
			get
			{
				// Rounds up so that a partial last page counts: 225 records at 10 per page gives
				// ceil(22.5) = 23.
				return (int)Math.Ceiling((double)RecordCount / (double)PageSize);
			}
		}

		/// <summary>
		/// 每页显示的记录数
		/// </summary>
		[Category("分页")]
		[DefaultValue(10)]
		[Description("每页显示的记录数")]
		[Browsable(true)]
		public int PageSize
		{
			set
			{
				ViewState["PageSize"]=value;
			}
			get
			{
				object o=ViewState["PageSize"];
				return o == null ? 10 : int.Parse(o.ToString());
			}
		}
		#endregion 页码属性

		#region 方法
		/// <summary>
		/// 触发 PreRender 事件.
		/// </summary>
		protected override void OnPreRender(EventArgs e) {
			base.OnPreRender(e);
		}

		/// <summary>
		/// 触发 Load 事件.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			//保存当前页的路径和URL参数
			currentPageURL = Page.Request.Path;
			// The collection is kept as is; getUrl copies it before changing anything, because the
			// request's QueryString is read-only.
			q = Page.Request.QueryString;
			string pageIndex = q[PageIndexName];

			// Built from this instance's OldUrl on every load; getUrl uses this instance's copy. The
			// static field holds whichever pattern was assigned last.
			m_RegURL = new Regex(OldUrl, RegexOptions.Compiled | RegexOptions.IgnoreCase);
			regURL = m_RegURL;
			// A missing parameter makes int.Parse throw on null and a non-numeric one throws a
			// format error; both end in the catch. A numeric value goes through the clamping
			// setter.
			try
			{
				//从URL参数中提取页索引值
				this.CurrentPageIndex = int.Parse(pageIndex);
			}
			catch 
			{
				//如果提取失败则直接置为第1页
				this.CurrentPageIndex = 1;
			}

			base.OnLoad(e);
		}
		/// <summary>
		/// 该控件有自定义的生成用户界面，将执行到这个方法
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			//只有一页时不显示分页
			if (PageCount <= 1)
			{
				// Nothing at all, not even the description text, is written for zero or one page.
				return;
			}

			string tip = string.Empty;
			// All markup is accumulated here and written once at the end; each link uses the same
			// anchor template with the href from getUrl, the caption, an optional title and the
			// spacer.
			StringBuilder sb = new StringBuilder();

			//总记录数和当前所在页面描述
			sb.AppendFormat(PageDescriptionText, RecordCount, CurrentPageIndex, PageCount);

			//如果当前页不是首页，显示首页按钮
			if (CurrentPageIndex != 1)
			{
				sb.AppendFormat("<a href='{0}' title='{2}'>{1}</a>{3}",
					getUrl(1),
					FirstPageText,
					EnableToolTip ? FirstPageToolTip : "",
					PageSpaceText);
			}

			//如果页数比要显示的页索引数值按钮的数目要大
			if (PageCount > SizePerPage)
			{
				// Window selection, traced with SizePerPage 10 and PageCount 23: pages 1 to 5 take
				// the else branch and list 1..10, pages 19 to 23 (above 23 - 5) list 13..23, and
				// pages 6 to 18 centre on the current page, e.g. page 12 lists 7..17.
				if (CurrentPageIndex > SizePerPage / 2)
				{
					//当前页靠近末页
					if (CurrentPageIndex > PageCount - SizePerPage / 2)
					{
						//显示前组页按钮
						if (CurrentPageIndex - SizePerPage > 0)
						{
							// The previous-group link jumps back a whole SizePerPage and appears
							// only when that target is at least 1; the tooltip's {0} receives
							// SizePerPage.
							tip = string.Format(PrevPageToolTip, SizePerPage);
							sb.AppendFormat("<a href='{0}' title='{2}'>{1}</a>{3}",
								getUrl(CurrentPageIndex - SizePerPage),
								PrevPageText,
								EnableToolTip ? tip : "",
								PageSpaceText);
						}

						//显示最后的页索引数值按钮
						for (int i = PageCount - SizePerPage; i <= PageCount; i++)
						{
							// The loop starts at PageCount - SizePerPage and so lists SizePerPage
							// + 1 pages, 13..23 in the example; the start is at least 1 because
							// this branch requires PageCount > SizePerPage.
							if (i == CurrentPageIndex)
							{
								sb.AppendFormat(CurrentPageText, i + PageSpaceText);
							}
							else
							{
								tip = string.Format(CommonPageToolTip, i);
								sb.AppendFormat("<a href='{0}' title='{2}'>{1}</a>{3}",
									getUrl(i),
									string.Format(CommonPageText, i),
									EnableToolTip ? tip : "",
									PageSpaceText);
							}
						}
					}
					else
					{
						//显示前组页按钮
						if (CurrentPageIndex - SizePerPage > 0)
						{
							tip = string.Format(PrevPageToolTip, SizePerPage);
							sb.AppendFormat("<a href='{0}' title='{2}'>{1}</a>{3}",
								getUrl(CurrentPageIndex - SizePerPage),
								PrevPageText,
								EnableToolTip ? tip : "",
								PageSpaceText);
						}

						//以当前页为中心显示页索引数值按钮
						for (int i = CurrentPageIndex - SizePerPage / 2; i <= CurrentPageIndex + SizePerPage / 2; i++)
						{
							// The bounds stay within 1..PageCount because this branch holds only
							// when CurrentPageIndex exceeds SizePerPage / 2 and is at most
							// PageCount - SizePerPage / 2.
							if (i == CurrentPageIndex)
							{
								sb.AppendFormat(CurrentPageText, i + PageSpaceText);
							}
							else
							{
								tip = string.Format(CommonPageToolTip, i);
								sb.AppendFormat("<a href='{0}' title='{2}'>{1}</a>{3}",
									getUrl(i),
									string.Format(CommonPageText, i),
									EnableToolTip ? tip : "",
									PageSpaceText);
							}
						}

						//显示下组页按钮
						if (CurrentPageIndex + SizePerPage <= PageCount)
						{
							// The next-group link jumps forward SizePerPage pages and is shown
							// only while the target does not pass PageCount, e.g. from 12 to 22
							// with 23 pages.
							tip = string.Format(NextPageToolTip, SizePerPage);
							sb.AppendFormat("<a href='{0}' title='{2}'>{1}</a>{3}",
								getUrl(CurrentPageIndex + SizePerPage),
								NextPageText,
								EnableToolTip ? tip : "",
								PageSpaceText);
						}
					}
				}
				else
				{
					//当前页靠近首页，从第1页开始显示页索引数值按钮
					for (int i = 1; i <= SizePerPage; i++)
					{
						if (i == CurrentPageIndex)
						{
							sb.AppendFormat(CurrentPageText, i + PageSpaceText);
						}
						else
						{
							tip = string.Format(CommonPageToolTip, i);
							sb.AppendFormat("<a href='{0}' title='{2}'>{1}</a>{3}",
								getUrl(i),
								string.Format(CommonPageText, i),
								EnableToolTip ? tip : "",
								PageSpaceText);
						}
					}

					//显示下组页按钮
					if (CurrentPageIndex + SizePerPage <= PageCount)
					{
						// The jump is taken from the current page, not from the end of the listed
						// 1..SizePerPage range, so page 3 links to 13.
						tip = string.Format(NextPageToolTip, SizePerPage);
						sb.AppendFormat("<a href='{0}' title='{2}'>{1}</a>{3}",
							getUrl(CurrentPageIndex + SizePerPage),
							NextPageText,
							EnableToolTip ? tip : "",
							PageSpaceText);
					}
				}
			}
			else
			{
				//循环显示所有的索引按钮
				for (int i = 1; i <= PageCount; i++)
				{
					// With no more pages than SizePerPage, every page is listed and no group links
					// are written.
					if (i == CurrentPageIndex)
					{
						sb.AppendFormat(CurrentPageText, i + PageSpaceText);
					}
					else
					{
						tip = string.Format(CommonPageToolTip, i);
						sb.AppendFormat("<a href='{0}' title='{2}'>{1}</a>{3}",
							getUrl(i),
							string.Format(CommonPageText, i),
							EnableToolTip ? tip : "",
							PageSpaceText);
					}
				}
			}

			//如果当前页不是末页，显示末页按钮
			if (PageCount != CurrentPageIndex)
			{
				sb.AppendFormat("<a href='{0}' title='{2}'>{1}</a>",
					getUrl(PageCount),
					LastPageText,
					EnableToolTip ? LastPageToolTip : "");
			}

			writer.Write(sb.ToString());
		}
		/// <summary>
		/// 生成指定页索引的URL路径，并保留原有的URL参数
		/// </summary>
		/// <param name="pageIndex">要替换的页索引值</param>
		/// <returns>URL路径+参数及值的字符串</returns>
		private string getUrl(int pageIndex)
		{
			//没有其他参数时直接加上页索引参数
			if (q == null || q.Count <= 0)
			{
				// With no existing query parameters the URL is only the path plus the page
				// parameter, e.g. /list.aspx?PageIndex=4; this return comes before the rewrite
				// step, so no rewrite is applied even when EnableUrlReWrite is on.
				return HttpUtility.HtmlAttributeEncode(string.Format("{0}?{1}={2}", currentPageURL, PageIndexName, pageIndex));
			}

			// A writable copy, so the request's collection is not touched and each call starts
			// from the original parameters.
			NameValueCollection n = new NameValueCollection(q);
			string[] qitems = n.AllKeys;

			int j;
			for (j = 0; j < qitems.Length; j++)
			{
				// Keys are lowercased for the lookup below, so PageIndexName matches regardless of
				// case; a parameter without a name has a null key, which stays null.
				qitems[j] = qitems[j] == null ? null : qitems[j].ToLower();
			}

			bool isContainsPrincipalPageIndexParameter =
				Array.IndexOf(qitems, PageIndexName.ToLower()) >= 0;

			if (isContainsPrincipalPageIndexParameter)
			{
				// Assigning through the indexer replaces the existing value of that key; otherwise
				// the parameter is appended at the end.
				n[PageIndexName] = pageIndex.ToString();
			}
			else
			{
				n.Add(PageIndexName, pageIndex.ToString());
			}

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < n.Count; i++)
			{
				// Each key and value is URL-encoded and prefixed with '&', and the first '&' is
				// dropped below. A key with several values yields one comma-joined value, e.g.
				// a=1&a=2 becomes a=1%2c2.
				sb.Append("&");
				sb.Append(HttpUtility.UrlEncode(n.Keys[i]));
				sb.Append("=");
				sb.Append(HttpUtility.UrlEncode(n[i]));
			}

			// n.Count is at least 1 here, because q had entries and the page parameter was set or
			// added, so Substring(1) is valid.
			string str = currentPageURL + "?" + sb.ToString().Substring(1);

			bool btmp = EnableUrlReWrite;
			if (btmp)
			{
				// The rewrite runs on the plain URL before HTML encoding, so '&' in OldUrl matches
				// a literal ampersand, and the parameters must appear in the order rebuilt above.
				// With the pattern /User/Test.aspx\?UserName=(\w+)&PageIndex=(\d+) and the
				// replacement /$1/$2/TestPage.aspx, /User/Test.aspx?UserName=abc&PageIndex=4
				// becomes /abc/4/TestPage.aspx.
				str = m_RegURL.Replace(str, NewUrl);
			}

			// Attribute encoding turns '&' into '&amp;' so that the URL can sit inside the href
			// attribute.
			return HttpUtility.HtmlAttributeEncode(str);
		}
		/// <summary>
		/// 获取站点的虚拟目录路径，根目录或设计时返回空字符串
		/// </summary>
		private string getVirtualPath()
		{
			// At design time there is no HTTP request to read, so the prefix is empty.
			if (DesignMode)
			{
				return string.Empty;
			}

			string path = HttpContext.Current.Request.ApplicationPath;
			// A root application reports "/", which would double the leading slash of OldUrl or
			// NewUrl, so "/" becomes empty; "/shop" is returned unchanged.
			return path.Equals("/") ? string.Empty : path;
		}
		#endregion 方法
	}
}
