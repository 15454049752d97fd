/*
 * Handles admin form posts that edit download classes. The nowUpdate field picks reorder, delete,
 * rename or add, and each branch works through one DataProvider and writes a JSON object whose
 * result member reports the outcome. Any other nowUpdate value writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.Script.Serialization;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using System.Web.SessionState;

namespace Oblelor.Web
{
    public partial class JDownClassList : System.Web.UI.Page,IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Users.IsAdminLogin())
            {
                ResponseHelper.WriteEnd("Access Denied");
            }

            DataProvider dataProvider = DatabaseProvider.GetInstance();

            string jsonDown = Request.Form["jsonDown"];
            string nowUpdate = Request.Form["nowUpdate"];
            int classID = RequestHelper.GetIntForm("classID");
            // The parent ID for a new class comes from the form field named subCount.
            int parentID = RequestHelper.GetIntForm("subCount");
            string newClassName = Request.Form["newClassName"];

            string output = string.Empty;
            DownClassInfo downClass;

            if (nowUpdate == "order")
            {
                List<JsonClassInfo> entities; //定义一个list容器
                JavaScriptSerializer serializer = new JavaScriptSerializer(); //实例化序列化工具类
                // jsonDown holds a JSON array whose entries each carry a ClassID and its new
                // OrderID.
                entities = serializer.Deserialize<List<JsonClassInfo>>(jsonDown); //反序列化为list
                foreach (JsonClassInfo row in entities) //foreach遍历
                {
                    // Each record is loaded first and only OrderID is changed, so saving it keeps
                    // its other fields as stored.
                    downClass = dataProvider.GetDownClassInfoByID(row.ClassID);
                    downClass.OrderID = row.OrderID;
                    dataProvider.UpdateDownClassInfo(downClass);
                }

                output = "{\"result\":\"执行成功\"}";
                Response.Write(output);
            }
            else if (nowUpdate == "delete")
            {
                dataProvider.DelDownClassInfoByID(classID);
                Response.Write("{\"result\":\"执行成功\"}");
            }
            else if (nowUpdate == "rename")
            {
                downClass = dataProvider.GetDownClassInfoByID(classID);
                downClass.ClassName = newClassName;
                dataProvider.UpdateDownClassInfo(downClass);
                // Serializing the name gives a quoted JSON string with quotes and backslashes
                // escaped.
                Response.Write("{\"result\":" + new JavaScriptSerializer().Serialize(downClass.ClassName) + "}");
            }
            else if (nowUpdate == "add")
            {
                downClass = new DownClassInfo();
                downClass.ClassName = newClassName;
                downClass.ParentID = parentID;
                downClass.FileCount = 0;
                downClass.SubCount = 0;
                int newClassID = dataProvider.AddDownClassInfo(downClass);

                // With new ID 7 and the name A&B, this gives <li id="class7"><span>A&amp;B</span>
                // followed by three <em>0</em>, since both counts start at zero.
                string item = string.Format("<li id=\"class{0}\"><span>{1}</span><em>{2}</em><em>{3}</em><em>{4}</em></li>",
                    newClassID, HttpUtility.HtmlEncode(downClass.ClassName), downClass.SubCount, downClass.FileCount, downClass.SubCount);
                // The markup is embedded inside a JSON string literal, so it passes through
                // Public.HtmlJsonEncode first.
                item = Public.HtmlJsonEncode(item);
                output = "{\"result\":\"" + item + "\"}";
                Response.Write(output);
            }
        }
    }
}
