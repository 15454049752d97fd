/*
 * Lists the child product classes of the class whose ID comes from the "id" query string, for
 * logged-in admins. Page_Load checks the admin login and binds only on the first request. BindData
 * fills the repeater and header literals from DatabaseProvider. rptProductClassList_ItemCreated
 * then fills each row's links.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using Oblelor.Controls;

public class ProductClassList : System.Web.UI.Page
{
    protected Literal ltClassName;
    protected Literal ltParentID;
    protected Repeater rptProductClassList;
    protected NButton btnCreate;
    protected NButton btnSave;
    protected HtmlForm form1;

    /// <summary>
    /// For example, "?id=5" makes this 5, so the page shows the classes whose parent is class 5.
    /// </summary>
    private int parentID
    {
        get{return RequestHelper.GetIntQueryString("id");}
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before binding so the data lookup happens only after the admin check.
        Users.CheckAdminLogin();
        if (!IsPostBack)
        {
            BindData();
        }
    }

    private void BindData()
    {
        List<ProductClassInfo> productClassList = DatabaseProvider.GetInstance().GetProductClassInfoByParentID(this.parentID);
        this.rptProductClassList.DataSource = productClassList;
        this.rptProductClassList.DataBind();
        // The same ID is looked up as a class itself so the header can show its name; when no
        // class matches, ltClassName keeps its markup text.
        ProductClassInfo currentClassInfo = DatabaseProvider.GetInstance().GetProductClassInfoByID(this.parentID);
        if (currentClassInfo != null)
        {
            this.ltClassName.Text = string.Format("当前栏目/{0}", currentClassInfo.ClassName);
        }
        this.ltParentID.Text = string.Format("当前是ID为:{0}待商 栏目管理;现有{2}个分类.", this.parentID.ToString(), (currentClassInfo == null ? -1 : currentClassInfo.ParentID).ToString(), productClassList.Count.ToString());
    }

    protected void rptProductClassList_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
        bool isDataItem = false;
        // Header, footer and separator rows have no data item, so only item and alternating rows
        // are filled.
        if ((e.Item.ItemType == ListItemType.Item))
        {
            isDataItem = true;
        } 
        else if ((e.Item.ItemType == ListItemType.AlternatingItem))
        {
            isDataItem = true;
        }

        if (!isDataItem) return;

        ProductClassInfo classInfo = e.Item.DataItem as ProductClassInfo;
        // DataItem is set only during DataBind; when rows are rebuilt from view state on postback
        // it is null and the row is skipped.
        if (classInfo == null) return;
        Literal ltl_ClassName = e.Item.FindControl("ltl_ClassName") as Literal;
        Literal ltl_ProductCount = e.Item.FindControl("ltl_ProductCount") as Literal;
        Literal ltlHyperLinkList = e.Item.FindControl("ltlHyperLinkList") as Literal;
        // The name links back to this page with the row's ClassID as "id", so clicking drills one
        // level down.
        ltl_ClassName.Text = string.Format("<a href=\"/OmniProduct/ProductClassList.aspx?id={0}\">{1}</a>", classInfo.ClassID, classInfo.ClassName);      
        ltl_ProductCount.Text = string.Format("<a href=\"/OmniProduct/productList.aspx?classid={0}\">{1}</a>", classInfo.ClassID, classInfo.ProductCount);
        // The edit handler receives the ClassID and the SubCount.
        ltlHyperLinkList.Text = string.Format("<a href=\"#\" onclick=\"grade.edit('{0}','{1}')\">修改</a> <a href=\"#finish\" onclick=\"grade.del('{0}','ProductClass')\">删除</a> <a href=\"/OmniProduct/productList.aspx?classid={0}\">内容</a>", classInfo.ClassID, classInfo.SubCount);      
    }
}
