using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Profile;
using System.Web.Script.Serialization;
using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Business;

namespace Oblelor.Web
{
    /// <summary>
    /// Handles category management posts and answers each with a short text. IRequiresSessionState
    /// marks the page as needing session state during the request.
    /// </summary>
    public class JProductClassList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            string s;
            bool isAdmin = Users.IsAdminLogin();
            if (!isAdmin)
            {
                ResponseHelper.WriteEnd("NOT_ADMLOGIN");
            }

            string jsonData = Request.Form["list"];
            string action = Request.Form["action"];
            int id = RequestHelper.GetIntForm("ClassID");
            int parentId = RequestHelper.GetIntForm("ParentID");
            string name = Request.Form["Name"];
            s = string.Empty;

            // The action form field picks the operation. Any other value, including a missing
            // field, gets the unknown-operation text.
            if (action == "list")
            {
                var javaScriptSerializer = new JavaScriptSerializer();
                List<JsonClassInfo> entries = javaScriptSerializer.Deserialize<List<JsonClassInfo>>(jsonData);
                ProductClassInfo classInfo;
                // Each posted entry supplies a ClassID and an OrderID. Only OrderID is changed;
                // the other fields keep what was read from the database.
                foreach (var item in entries)
                {
                    classInfo = DatabaseProvider.GetInstance().GetProductClassInfoByID(item.ClassID);
                    classInfo.OrderID = item.OrderID;
                    DatabaseProvider.GetInstance().UpdateProductClassInfo(classInfo);
                }

                s = "操作成功！";
            }
            else if (action == "del")
            {
                DatabaseProvider.GetInstance().DelProductClassInfoByID(id);

                s = "操作成功！";
            }
            else if (action == "update")
            {
                ProductClassInfo classidname = DatabaseProvider.GetInstance().GetProductClassInfoByID(id);
                classidname.ClassName = name;

                DatabaseProvider.GetInstance().UpdateProductClassInfo(classidname);
                s = "{\"name\":\"" + classidname.ClassName + "\"}";
            }
            else if (action == "add")
            {
                ProductClassInfo classid = new ProductClassInfo();
                classid.ClassName = name;
                classid.ParentID = parentId;
                classid.ProductCount = 0;
                classid.SubCount = 0;
                // id is overwritten with the value AddProductClassInfo returns, so the reply
                // carries that id rather than the posted ClassID.
                id = DatabaseProvider.GetInstance().AddProductClassInfo(classid);

                // For a new category both counts are zero, so id 12 and name "Tea" give
                // <id>12</id><name>Tea</name><rel>0</rel><img>0</img><subnumber>0</subnumber>.
                string item = string.Format("<id>{0}</id><name>{1}</name><rel>{2}</rel><img>{3}</img><subnumber>{4}</subnumber>", id, classid.ClassName, classid.SubCount, classid.ProductCount, classid.SubCount);
                item = Public.HtmlJsonEncode(item);
                s = "{\"result\":\"" + item + "\"}";
            }
            else
            {
                s = "未知操作";
            }

            Response.Write(s);
        }
    }
}
