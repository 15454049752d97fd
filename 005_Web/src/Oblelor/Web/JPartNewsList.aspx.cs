/*
 * Serves an admin editor's post-backs for news-list parts, choosing a branch by the "act" form
 * field after an admin-login check. Each part is stored by name, with its settings held as a JSON
 * string in JCodes. The save, preview and refresh branches share one path: they deserialize that
 * JSON into PartNewsListInfo, let AppPartHtml.GetPartNewsListHtml fill the data and markup, encode
 * both with Public.HtmlJsonEncode, and return them. Every reply is written as hidden input
 * elements whose ids (av, pd, ph) the calling page reads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Security.Principal;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Xml.XPath;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using Oblelor.Common.Config;
using Oblelor.Controls;
using System.Web.Script.Serialization;

namespace Oblelor.Web {
	/// <summary>
	/// Implementing IRequiresSessionState makes ASP.NET load session state for this page.
	/// </summary>
	public class JPartNewsList : Page, System.Web.SessionState.IRequiresSessionState {
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void Page_Load(Object sender, EventArgs e) {
			if (!Users.IsAdminLogin()) {
				ResponseHelper.WriteEnd("您没有登录或登录失效，请刷新页面后登录重试操作！");
			}
			// The act value comes straight from Request.Form, and a missing or unknown value falls
			// through to the last branch, which reports invalid parameters.
			string action = Request.Form["act"];
			string jCode = RequestHelper.GetStringForm("code");
			string partName = RequestHelper.GetStringForm("name");
			int partType = RequestHelper.GetIntForm("type");
			string output = string.Empty;
			JavaScriptSerializer serializer = new JavaScriptSerializer();
			PartInfo part = null;
			PartNewsListInfo jPart = null;
			string partData = null;
			string partHtml = null;
			if (action == "add") {
				part = new PartInfo();
				part.PartType = (PartType)partType;
				part.PartName = partName;
				part.JCodes = jCode;
				DatabaseProvider.GetInstance().AddPartInfo(part);
				output = "<input type=hidden name=av id=av value=\"部件更新成功！\\n部件视图将会被刷新。\" />";
				Response.Write(output);
			} else if (action == "save") {
				// Save overwrites JCodes on the part found by name and stores it before rendering,
				// so the markup returned comes from the settings just stored.
				part = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
				part.JCodes = jCode;
				DatabaseProvider.GetInstance().UpdatePartInfo(part);
				jPart = serializer.Deserialize<PartNewsListInfo>(jCode);
				partData = string.Empty;
				partHtml = string.Empty;
				// The renderer fills partData and partHtml through ref parameters, which C#
				// requires to be assigned beforehand, hence the empty strings on the lines above.
				AppPartHtml.GetPartNewsListHtml(partName, jPart, ref partData, ref partHtml);
				partData = Public.HtmlJsonEncode(partData);
				partHtml = Public.HtmlJsonEncode(partHtml);
				output = "<input type=hidden name=pd id=pd value=\"" + partData + "\" /><input type=hidden name=ph id=ph value=\"" + partHtml + "\" />";
				Response.Write(output);
			} else if (action == "view") {
				part = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
				// The stored JSON is HTML-encoded so its quotes stay inside the value attribute,
				// and pd carries the site URL joined to the configured file path.
				string codes = HttpUtility.HtmlEncode(part.JCodes);
				string location = string.Format("{0}{1}", SiteHelper.SiteUrl, SiteBaseConfigs.GetBaseConfig().FilePath);
				output = "<input type=hidden name=pd id=pd value=\"" + location + "\" /><input type=hidden name=ph id=ph value=\"" + codes + "\" />";
				Response.Write(output);
			} else if (action == "preview") {
				// Preview renders the submitted JSON without reading or writing the database.
				jPart = serializer.Deserialize<PartNewsListInfo>(jCode);
				partData = string.Empty;
				partHtml = string.Empty;
				AppPartHtml.GetPartNewsListHtml(partName, jPart, ref partData, ref partHtml);
				partData = Public.HtmlJsonEncode(partData);
				partHtml = Public.HtmlJsonEncode(partHtml);
				output = "<input type=hidden name=pd id=pd value=\"" + partData + "\" /><input type=hidden name=ph id=ph value=\"" + partHtml + "\" />";
				Response.Write(output);
			} else if (action == "refresh") {
				part = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
				// Refresh renders from the stored JCodes and ignores any submitted code.
				jPart = serializer.Deserialize<PartNewsListInfo>(part.JCodes);
				partData = string.Empty;
				partHtml = string.Empty;
				AppPartHtml.GetPartNewsListHtml(partName, jPart, ref partData, ref partHtml);
				partData = Public.HtmlJsonEncode(partData);
				partHtml = Public.HtmlJsonEncode(partHtml);
				output = "<input type=hidden name=pd id=pd value=\"" + partData + "\" /><input type=hidden name=ph id=ph value=\"" + partHtml + "\" />";
				Response.Write(output);
			} else if (action == "del") {
				// Delete is keyed by name only, so the code and type fields play no part here.
				DatabaseProvider.GetInstance().DelPartInfoByName(partName);
				output = "<input type=hidden name=av id=av value=\"删除部分关联数据成功！\\n\\n 部件视图将会被刷新。\" />";
				Response.Write(output);
			} else {
				Response.Write("<input type=hidden name=av id=av value=\"错误:参数无效！\" />");
			}
		}
	}
}
