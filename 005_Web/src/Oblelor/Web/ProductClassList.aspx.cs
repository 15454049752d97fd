/*
 * Handles the form posts that an admin page sends to edit the product class tree. Page_Load checks
 * the admin login, reads the action field and dispatches to one of four branches: reorder, delete,
 * rename or add. Each branch works through the DatabaseProvider instance and builds a reply
 * string, which is written to the response at the end. Any other action gets a fixed message.
 */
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
            string reply;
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
            reply = string.Empty;

            if (action == "list")
            {
                var javaScriptSerializer = new JavaScriptSerializer();
                // The list field holds a JSON array of objects with ClassID and OrderID. Each
                // entry is loaded, given its new OrderID and saved, so reordering n classes costs
                // n reads and n writes.
                List<JsonClassInfo> entries = javaScriptSerializer.Deserialize<List<JsonClassInfo>>(jsonData);
                ProductClassInfo classInfo;
                foreach (var item in entries)
                {
                    classInfo = DatabaseProvider.GetInstance().GetProductClassInfoByID(item.ClassID);
                    classInfo.OrderID = item.OrderID;
                    DatabaseProvider.GetInstance().UpdateProductClassInfo(classInfo);
                }

                reply = "操作成功！";
            }
            else if (action == "del")
            {
                DatabaseProvider.GetInstance().DelProductClassInfoByID(id);

                reply = "操作成功！";
            }
            else if (action == "update")
            {
                // The full record is loaded and only the name is changed, so the update keeps the
                // other fields as they are stored.
                ProductClassInfo classInfo = DatabaseProvider.GetInstance().GetProductClassInfoByID(id);
                classInfo.ClassName = name;

                DatabaseProvider.GetInstance().UpdateProductClassInfo(classInfo);
                reply = "{\"name\":\"" + classInfo.ClassName + "\"}";
            }
            else if (action == "add")
            {
                ProductClassInfo newClass = new ProductClassInfo();
                newClass.ClassName = name;
                newClass.ParentID = parentId;
                newClass.ProductCount = 0;
                newClass.SubCount = 0;
                id = DatabaseProvider.GetInstance().AddProductClassInfo(newClass);

                // The five tags are filled from the id returned by the insert and the values set
                // above. For a new class named Tools that gets id 7, this gives
                // <id>7</id><name>Tools</name><rel>0</rel><img>0</img><subnumber>0</subnumber>.
                string classXml = string.Format("<id>{0}</id><name>{1}</name><rel>{2}</rel><img>{3}</img><subnumber>{4}</subnumber>", id, newClass.ClassName, newClass.SubCount, newClass.ProductCount, newClass.SubCount);
                // The markup is encoded so it can sit inside the JSON string of the result field.
                classXml = Public.HtmlJsonEncode(classXml);
                reply = "{\"result\":\"" + classXml + "\"}";
            }
            else
            {
                reply = "未知操作";
            }

            Response.Write(reply);
        }
    }
}
