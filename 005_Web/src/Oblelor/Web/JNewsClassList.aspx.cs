/*
 * Handles admin form posts that reorder, delete, rename or create news classes, picking the
 * operation from the "action" form field and answering with a short JSON text or a plain message.
 * Page_Load checks the admin login first and reads every form field up front. It then runs a
 * single branch, which loads, changes and saves NewsClassInfo records through one shared data
 * provider.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using Oblelor.Business;

namespace Oblelor.Web
{
    public partial class JNewsClassList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Non-admin sessions are sent the message through ResponseHelper.WriteEnd before any
            // form data is read.
            if (!Users.IsAdminLogin())
            {
                Oblelor.Common.ResponseHelper.WriteEnd("没有管理权限");
            }

            Oblelor.AccessDataProviders.DataProvider dataProvider = Oblelor.AccessDataProviders.DatabaseProvider.GetInstance();
            string strClassList, strAction, strClassName, strResult;
            int classID, parentID;

            // 管理员自己可以管理任何栏目，所以不需要判断在栏目跟权限，只要是正规栏目就可以管理
            strClassList = Request.Form["classlist"];
            // The action value selects at most one branch below; any other value, including a
            // missing field, reaches the final else.
            strAction = Request.Form["action"];
            classID = RequestHelper.GetIntForm("id");
            parentID = RequestHelper.GetIntForm("parentid");
            strClassName = Request.Form["classname"];
            strResult = string.Empty;

            if (strAction == "TreeClass")   //树状栏目排序
            {
                JavaScriptSerializer jsSerialize = new JavaScriptSerializer();
                // The classlist field holds a JSON array of items with ClassID and OrderID. For
                // example, [{"ClassID":5,"OrderID":2}] loads class 5, sets its OrderID to 2 and
                // saves it, so only ordering changes.
                List<Oblelor.Common.JsonClassInfo> jsonClassList = jsSerialize.Deserialize<List<Oblelor.Common.JsonClassInfo>>(strClassList);
                Oblelor.Common.NewsClassInfo newsClassInfo;

                foreach (Oblelor.Common.JsonClassInfo iItem in jsonClassList)
                {
                    // Each item is a separate load, modify and save, so the record's other stored
                    // fields are written back unchanged.
                    newsClassInfo = (Oblelor.Common.NewsClassInfo)dataProvider.GetNewsClassInfoByID(iItem.ClassID);
                    newsClassInfo.OrderID = iItem.OrderID;
                    dataProvider.UpdateNewsClassInfo(newsClassInfo);
                }
                strResult = "{\"result\": \"ok\"}";
                Response.Write(strResult);
            }
            else if (strAction == "del")
            {
                // The reply is "ok" after the delete call, with no check of its outcome.
                dataProvider.DelNewsClassInfoByID(classID);
                Response.Write("{\"result\": \"ok\"}");
            }
            else if (strAction == "edit")
            {
                Oblelor.Common.NewsClassInfo editClassInfo;
                // Only ClassName changes. The reply serializes the saved name, so quotes are
                // escaped: a"b becomes {"name": "a\"b"}.
                editClassInfo = (Oblelor.Common.NewsClassInfo)dataProvider.GetNewsClassInfoByID(classID);
                editClassInfo.ClassName = strClassName;
                dataProvider.UpdateNewsClassInfo(editClassInfo);
                JavaScriptSerializer nameSerializer = new JavaScriptSerializer();
                Response.Write("{\"name\": " + nameSerializer.Serialize(editClassInfo.ClassName ?? string.Empty) + "}");
            }
            else if (strAction == "add")
            {
                Oblelor.Common.NewsClassInfo addClassInfo = new Oblelor.Common.NewsClassInfo();
                addClassInfo.ClassName = strClassName;
                addClassInfo.ParentID = parentID;
                addClassInfo.NewsCount = 0;
                addClassInfo.SubCount = 0;
                // The id returned by the add call replaces classID, so the node built below
                // carries the new record's id.
                classID = dataProvider.AddNewsClassInfo(addClassInfo);

                string strNode;
                // Doubled braces are literal braces in string.Format. The "parent" field holds the
                // id of the parent class. SubCount fills both "SubCount" and
                // "children", so a new node gives 0 for each.
                strNode = string.Format("{{" + "\r\n"
                    + "    \"id\": {0}," + "\r\n"
                    + "    \"parent\": {1}," + "\r\n"
                    + "    \"SubCount\": {2}," + "\r\n"
                    + "    \"NewsCount\": {3}," + "\r\n"
                    + "    \"children\": {4}" + "\r\n"
                    + "}}", classID, addClassInfo.ParentID, addClassInfo.SubCount, addClassInfo.NewsCount, addClassInfo.SubCount);
                // The built node is passed through HtmlJsonEncode and placed between quotes as the
                // value of "result", so the client receives it as text, not as a nested object.
                strNode = Oblelor.Common.Public.HtmlJsonEncode(strNode);
                strResult = "{\"result\": \"" + strNode + "\"}";
                Response.Write(strResult);
            }
            else
            {
                // An unrecognized action gets a plain, non-JSON message.
                Response.Write("未知请求");
            }
        }
    }
}
