/*
 * Handles admin form posts that either preview or save a template file, picked by the posted
 * numeric id cast to TemplateType, and writes plain text back to the caller.
 */
using System;
using Oblelor.Common;
using Oblelor.Business;

namespace Oblelor.Web
{
    /// <summary>
    /// This page provides all actions with HTML templates. These templates are used 
    /// with modern look and feel design (HTML templates) and are not related to own templates
    /// </summary>
    public partial class JTemplates : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // If admin is not logged someone hacking system
            if (!Users.IsAdminLogin())
                ResponseHelper.WriteEnd("Access denied");

            string action = Request.Form["action"];
            // The posted id must be present and numeric; its integer value selects the
            // TemplateType member.
            int id = Convert.ToInt32(Request.Form["id"].ToString());
            string code  = Request.Form["code"];
            string result = string.Empty;
            bool isOk;

            if (action == "preview")
            {
                code = Apps.GetTemplateFileByType((TemplateType)id);
                result = "<pre>" + code + "</pre>";
            }
            else if (action == "save")
            {
                // The posted code replaces that template's file content.
                isOk = Apps.UpdateTemplateFileByType((TemplateType)id, code);

                if (isOk)
                    result = "OK";
                else
                    result = "Error";
            }

            // Any action other than preview or save leaves result empty, so an empty body is
            // written.
            Response.Write(result);
        }
    }
}
