/*
 * An admin page that checks the admin login on every request. It then turns each stored text style
 * into two pieces of markup: one is added to the public Styles string and the other to the
 * ltTextStyleList literal. Only on a first load, not a postback, does ReBindControl bind the news
 * class table to the repeater and fill ddlPages with custom pages.
 */
namespace Oblelor.Web
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Oblelor.AccessDataProviders;
    using Oblelor.Business;
    using Oblelor.Controls;
    using Oblelor.Common;

    public class PartNewsList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Public so the page markup can read it; it starts empty for each request and grows by one
        /// style's text per stored style.
        /// </summary>
        public string Styles = string.Empty;

        protected Repeater rptNewsClassList;
        protected CheckBox cbRecommendType;
        protected DropDownList ddlPages;
        protected DropDownList ddlDateTimeType;
        protected TextBox tbPageDescriptionText;
        protected TextBox tbFirstPageText;
        protected TextBox tbPrevPagesText;
        protected TextBox tbLastPageText;
        protected TextBox tbNextPagesText;
        protected DropDownList ddlScrollArrow;
        protected DropDownList ddlScrollType;
        protected TextBox tbScrollDistance;
        protected Literal ltTextStyleList;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Called before any style data is read, including on postbacks.
            Users.CheckAdminLogin();
            List<TextStyleInfo> styles = DatabaseProvider.GetInstance().GetTextStyleInfos();
            StringBuilder strTextBuilder = new StringBuilder();
            foreach (TextStyleInfo style in styles)
            {
                //设置文本效果

                string name = AppTextStyle.GetTextStyle(style);

                Styles += name;

                string strStyle = AppTextStyle.GetStyleLi(style);

                strTextBuilder.Append(strStyle);
            }
            // Set on every request, not only the first load, so the style list is rebuilt from the
            // database each time.
            this.ltTextStyleList.Text = strTextBuilder.ToString();
            if (!IsPostBack)
            {
                ReBindControl();
            }
        }

        private void ReBindControl()
        {
            DataTable dt = Business.Apps.GetNewsClassDataTable();

            //已启用的栏目列表
            this.rptNewsClassList.DataSource = dt;
            this.rptNewsClassList.DataBind();

            //更多页面
            List<PageInfo> pageInfos = DatabaseProvider.GetInstance().GetPageInfos(PageType.CustomPage);
            ListItemCollection items = new ListItemCollection();
            // The placeholder comes first with an empty value; for example, pages with IDs 3 and 7
            // give the values "", "3" and "7".
            items.Add(new ListItem("<请选择>", ""));
            foreach (PageInfo pageInfo in pageInfos)
            {
                string pageName = pageInfo.PageName;
                int pageID = pageInfo.PageID;
                items.Add(new ListItem(pageName, pageID.ToString()));
            }

            this.ddlPages.DataSource = items;
            // The data source is a ListItemCollection, so binding uses its Text and Value
            // properties.
            this.ddlPages.DataTextField = "Text";
            this.ddlPages.DataValueField = "Value";
            this.ddlPages.DataBind();

        }



        protected void rptNewsClassList_ItemCreated(object sender, RepeaterItemEventArgs e)
        {
            switch (e.Item.ItemType)
            {
                case ListItemType.Item:
                case ListItemType.AlternatingItem:
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Casts the context profile, so it throws InvalidCastException if the configured profile
        /// is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// Hands back the HttpApplication taken from the current request's context.
        /// </summary>
        protected System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
    }
}
