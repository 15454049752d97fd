/*
 * Renders an admin list of parts, optionally filtered by the "Part" query string. Page_Load checks
 * the admin login first, then binds only on the first request, so postbacks rebuild the repeater
 * from view state. BindPartList maps the query value to a comma-separated id list, writes Open
 * Graph meta tags and binds the fetched parts. rptPartList_ItemCreated then fills each row's
 * display text, a hidden value and its edit inputs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Business;

public partial class PartList : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        Oblelor.Business.Users.CheckAdminLogin();
        // Binding only on the first request keeps a postback from replacing the rows rebuilt from
        // view state with a fresh query.
        if (!Page.IsPostBack)
        {
            BindPartList();
        }
    }

    private void BindPartList()
    {
        string strQuery = string.Empty;
        string strQueryPart = Oblelor.Business.RequestHelper.GetStringQueryString("Part");
        // Matching is exact and case-sensitive, so "Gauge,ThreadGauge" must arrive with the comma.
        // Any unmatched or absent value leaves strQuery empty, which later selects every part.
        switch (strQueryPart)
        {
            case "all":
                strQuery = "1,2,3,4,5,6,7";
                break;
            case "SurfacePlate":
                strQuery = "12,13,14";
                break;
            case "Gauge,ThreadGauge":
                strQuery = "8,9,10";
                break;
            case "Caliper":
                strQuery = "20,21,22";
                break;
            case "Altimeter":
                strQuery = "15,17";
                break;
            case "Micrometer":
                strQuery = "18";
                break;
            case "Indicator":
                strQuery = "19";
                break;
            default:
                strQuery = string.Empty;
                break;
        }

        // The raw query value is HTML-encoded before it goes into both meta tags. With no value,
        // the title still renders, with a blank name.
        ltPart.Text = string.Format("<meta property=\"og:title\" content=\"Gaugehouse - {0} Collection\" />\r\n    <meta property=\"og:url\" content=\"http://gaugehouse.example/{0}-Gages/\" />\r\n    <meta property=\"og:type\" content=\"website\" /> ", HttpUtility.HtmlEncode(strQueryPart));

        List<PartInfo> parts = new List<PartInfo>();
        if (strQuery == string.Empty)
        {
            parts = DatabaseProvider.GetInstance().GetPartInfos();
        }
        else
        {
            // strQuery is passed through unchanged as the comma-separated list, for example
            // "15,17" for Altimeter.
            parts = DatabaseProvider.GetInstance().GetPartInfosByTypeIds(strQuery);
        }

        rptPartList.DataSource = parts;
        rptPartList.DataBind();
    }

    protected void rptPartList_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
        if ((e.Item.ItemType == ListItemType.Item | e.Item.ItemType == ListItemType.AlternatingItem))
        {
            PartInfo partInfo = e.Item.DataItem as PartInfo;
            // DataItem is set only during DataBind. When rows are recreated from view state on
            // postback it is null, so the row's controls are left as they are.
            if (partInfo == null)
            {
                return;
            }
            Literal ltEdit = e.Item.FindControl("ltEdit") as Literal;
            ltEdit.Text = HttpUtility.HtmlEncode(partInfo.PartName);
            Literal ltType = e.Item.FindControl("ltType") as Literal;
            ltType.Text = AppPartHtml.GetPartTypeStr(partInfo.PartType).ToString();
            Literal ltPartId = e.Item.FindControl("ltPartId") as Literal;
            // The hidden field packs name and type as "name,type". For example, part 5 named Ruler
            // of type 3 gives id hfEdit_5 and value "Ruler,3".
            ltPartId.Text = string.Format("<input id=\"hfEdit_{0}\" type=\"hidden\" value=\"{1},{2}\" />", partInfo.PartID, HttpUtility.HtmlEncode(partInfo.PartName), partInfo.PartType.ToString());
            Literal ltEditPartName = e.Item.FindControl("ltEditPartName") as Literal;
            ltEditPartName.Text = string.Format("<input type=\"text\" class=\"EditControl\" name=\"txtEdit_{0}\" id=\"txtEdit_{0}\" value=\"{1}\" />", partInfo.PartID, HttpUtility.HtmlEncode(partInfo.PartName), partInfo.PartType.ToString());
            Literal ltEditPartType = e.Item.FindControl("ltEditPartType") as Literal;
            // The select is written with no options; the current type is carried only in its
            // data-value attribute.
            ltEditPartType.Text = string.Format("<select name=\"ddl{0}\" id=\"ddl{0}\" data-value=\"{2}\"></select>", partInfo.PartID, partInfo.PartName, partInfo.PartType.ToString());
        }
    }
}
