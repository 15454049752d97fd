/*
 * Builds an admin page that lists news classes. On every request it first runs the admin login
 * check. It then turns each stored text style into a style rule and a list item, exposing the
 * rules through the public Styles field and the items through a literal. Only on the first request
 * does it bind the news class table to a repeater and fill a page dropdown with a placeholder
 * followed by each custom page.
 */
using Oblelor.Common;
using Oblelor.Business;
using System.Text;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Web.SessionState;
using Oblelor.AccessDataProviders;

public partial class PartNewsClass : System.Web.UI.Page,IRequiresSessionState
{
    public String Styles = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
        List<TextStyleInfo> tsList = DatabaseProvider.GetInstance().GetTextStyleInfos();

        StringBuilder li = new StringBuilder();
        StringBuilder styleRules = new StringBuilder();
        // Both builders follow tsList order, so the nth rule and the nth list item come from the
        // same style; this loop runs on postbacks too.
        foreach (TextStyleInfo sinfo in tsList)
        {
            String BeginTag = AppTextStyle.GetTextStyle(sinfo);
            String LiTag = AppTextStyle.GetStyleLi(sinfo);
            li.Append(LiTag);
            styleRules.Append(BeginTag);
        }
        Styles = styleRules.ToString();
        ltTextStyleList.Text = li.ToString();
        
        // Binding only on first load stops postbacks from rebinding the repeater and resetting the
        // dropdown selection.
        if(!Page.IsPostBack)
        {
            BindData();
        }
    }

    private void BindData()
    {
        DataTable dt=Oblelor.Business.Apps.GetNewsClassDataTable();

        rptNewsClassList.DataSource=dt;
        rptNewsClassList.DataBind();

         //载入页面列表
         List<PageInfo> pis =DatabaseProvider.GetInstance().GetPageInfos(PageType.CustomPage);            
         ListItemCollection licoll=new ListItemCollection();                 
         //绑定默认选择栏目
         licoll.Add(new ListItem("可用移动栏目","可用移动栏目"));
         foreach(PageInfo pi in pis)
         {
             String pname=pi.PageName;
             int pid=pi.PageID;
             licoll.Add(new ListItem(pname,pid.ToString()));                                           
         }
        ddlPages.DataTextField="Text";
        ddlPages.DataValueField="Value";
        ddlPages.DataSource=licoll;
        ddlPages.DataBind();
    }
   
   
    protected void rptNewsClassList_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
    }
}
