/*
 * Creates a page record from a form posted to the site's admin back end and answers in plain text.
 * It first checks for an admin login, then reads the title, URL, target type and parent IDs from
 * the form. A numeric template code is mapped to a template type and a page type. For every type
 * except link pages, it loads that template's file, decodes it and stores it as the page content.
 * It then inserts the record through the data provider and writes "success" or "failed".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;

namespace Oblelor.Web
{
    /// <summary>
    ///类名：JPageAdd
    ///主要功能：网站后台 JS添加页面 JPageAdd.aspx 的逻辑文件
    ///</summary>
    public class JPageAdd : System.Web.UI.Page, IRequiresSessionState
    {

        /// <summary>
        /// Hides the base property; the "as" cast gives null when the context profile is not a
        /// DefaultProfile.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return this.Context.Profile as System.Web.Profile.DefaultProfile; }
        }

        protected new System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }


        #region 网页初始化相关

        protected void Page_Load(object sender, EventArgs e)
        {
            bool isAdminLogin = Users.IsAdminLogin();
            if (!isAdminLogin)
            {
                // The caller receives "nologin" as the response text.
                ResponseHelper.WriteEnd("nologin");
            }

            string strTitle = Request.Form["strTitle"];
            string strTemplateType = Request.Form["TemplateType"];
            string strPageUrl = Request.Form["PageUrl"];
            // The value is cast to TargetType later, and an integer cast to an enum accepts any
            // number.
            int targetType = Convert.ToInt32(Request.Form["TargetType"].ToString());

            //栏目上级ID
            int rootId = RequestHelper.GetIntForm("rootId");
            // rootId and footId become the page's head and foot IDs.
            int footId = RequestHelper.GetIntForm("footId");

            // Codes that match no case fall to the default branch and keep these values, so "9"
            // gives a SimpleShow custom page, the same as "7".
            TemplateType templateType = TemplateType.SimpleShow;
            PageType pageType = PageType.CustomPage;
            string content = string.Empty;
            string result = string.Empty;

            switch (strTemplateType)
            {
                // Codes "0" and "1" give Public pages for the header and footer; codes "2" to "7"
                // give custom pages.
                case "0":
                    templateType = TemplateType.Header;
                    pageType = PageType.Public;
                    break;
                case "1":
                    templateType = TemplateType.Footer;
                    pageType = PageType.Public;
                    break;
                case "2":
                    templateType = TemplateType.Index;
                    pageType = PageType.CustomPage;
                    break;
                case "3":
                    templateType = TemplateType.PList;
                    pageType = PageType.CustomPage;
                    break;
                case "4":
                    templateType = TemplateType.PShow;
                    pageType = PageType.CustomPage;
                    break;
                case "5":
                    templateType = TemplateType.NList;
                    pageType = PageType.CustomPage;
                    break;
                case "6":
                    templateType = TemplateType.NShow;
                    pageType = PageType.CustomPage;
                    break;
                case "7":
                    templateType = TemplateType.SimpleShow;
                    pageType = PageType.CustomPage;
                    break;
                // A link page keeps the default template type, but that value is never read,
                // because link pages skip the template load and save with empty content.
                case "8":
                    pageType = PageType.LinkPage;
                    break;
                default:
                    break;
            }

            if (pageType != PageType.LinkPage)
            {
                // The template file text goes through HtmlJsonDecode before it becomes the page
                // content.
                content = Apps.GetTemplateFileByType(templateType);
                content = Public.HtmlJsonDecode(content);
            }

            PageInfo pageInfo = new PageInfo();
            pageInfo.DefaultType = DefaultType.No;
            pageInfo.PageContent = content;
            pageInfo.PageName = strTitle;
            pageInfo.PageHeadID = rootId;
            pageInfo.PageFootID = footId;
            pageInfo.PageType = pageType;
            pageInfo.PageUrl = strPageUrl;
            pageInfo.TargetType = (TargetType)targetType;

            // An ID of 0 from AddPageInfo is treated as a failed insert.
            int id = DatabaseProvider.GetInstance().AddPageInfo(pageInfo);
            if (id == 0)
            {
                result = "failed";
            }
            else
            {
                result = "success";
            }
            Response.Write(result);
        }

        #endregion

    }
}
