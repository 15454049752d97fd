/*
 * Handles admin-only AJAX posts that add, update, delete or fetch send info records, with the
 * operation chosen by the "reqstyle" form field. Each branch calls DatabaseProvider.GetInstance()
 * and writes a hand-built JSON string to the response. Requests without an admin login get result
 * 10 and stop. An unrecognised action gets result 0.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Oblelor.Business;
using Oblelor.AccessDataProviders;
using Oblelor.Controls;
using Oblelor.Common;

namespace Oblelor.Web
{
    public partial class JSendList : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs before the form is read, so a non-admin request never reaches
            // the database.
            if (Users.IsAdminLogin() == false)
            {
                // The reply is a one-element array whose td1 to td8 are empty, the same shape as
                // the delete reply.
                ResponseHelper.WriteEnd("[{\"result\":\"10\",\"msg\":\"还没有登录请重新登录\",\"td1\":\"" + string.Empty + "\",\"td2\":\"" + string.Empty + "\",\"td3\":\"" + string.Empty + "\",\"td4\":\"" + string.Empty + "\",\"td5\":\"" + string.Empty + "\",\"td6\":\"" + string.Empty + "\",\"td7\":\"" + string.Empty + "\",\"td8\":\"" + string.Empty + "\"}]");
                return;
            }

            string action = Request.Form["reqstyle"];
            // The id is read once for every branch. The add branch ignores it and uses the id
            // returned by AddSendInfo.
            int sendID = RequestHelper.GetIntForm("id");
            string json = string.Empty;

            if (action == "addsendinfo")
            {
                string desc = RequestHelper.GetStringForm("desc");
                // Double.Parse throws on a blank or non-numeric fee, so nothing is stored in that
                // case.
                Double sendFee = Double.Parse(RequestHelper.GetStringForm("sendFee"));
                string sendName = RequestHelper.GetStringForm("sendName");

                Oblelor.Common.SendInfo sendInfo = new SendInfo();
                sendInfo.SendFee = sendFee;
                sendInfo.SendName = sendName;
                sendInfo.Description = desc;
                int id = DatabaseProvider.GetInstance().AddSendInfo(sendInfo);

                // The row id is "send" plus the new id. The name and description are HTML-encoded,
                // and the fee keeps two decimals, so 8.5 becomes "8.50".
                string row = string.Format("<tr id=\"send{0}\"><td>{1}</td><td>{2}</td><td>{3}</td></tr>",
                        id, HttpUtility.HtmlEncode(sendName), sendInfo.SendFee.ToString("f2"), HttpUtility.HtmlEncode(desc));
                // The finished row goes through Public.HtmlJsonEncode before it is placed inside
                // the quoted html value.
                row = Public.HtmlJsonEncode(row);
                json = " {\"result\":\"200\",\"msg\":\"ok\",\"sendID\":\"" + id
                        + "\",\"html\":\"" + row + "\"}";
                Response.Write(json);
            }
            else if (action == "updateSendinfo")
            {
                string desc = RequestHelper.GetStringForm("desc");
                string sendName = RequestHelper.GetStringForm("sendName");

                DataProvider provider = DatabaseProvider.GetInstance();
                // The stored record is loaded first, so only the fee, name and description are
                // replaced before UpdateSendInfo.
                Oblelor.Common.SendInfo sendInfo = provider.GetSendInfoByID(sendID);
                sendInfo.SendFee = Double.Parse(RequestHelper.GetStringForm("sendFee"));
                sendInfo.SendName = sendName;
                sendInfo.Description = desc;
                provider.UpdateSendInfo(sendInfo);

                // The values are escaped with JavaScriptStringEncode, so quotes in the name or
                // description cannot end the JSON string early.
                json = " {\"result\":\"200\",\"msg\":\"ok\",\"sendID\":\"" + sendID
                        + "\",\"sendName\":\"" + HttpUtility.JavaScriptStringEncode(sendName)
                        + "\",\"sendFee\":\"" + sendInfo.SendFee.ToString("f2")
                        + "\",\"desc\":\"" + HttpUtility.JavaScriptStringEncode(desc) + "\"}";
                Response.Write(json);
            }
            else if (action == "delsendinfo")
            {
                // The delete runs by id with no lookup first, and the same fixed success array is
                // written afterwards.
                DatabaseProvider.GetInstance().DelSendInfoByID(sendID);
                json = "[{\"result\":\"200\",\"msg\":\"配送方式已经删除\",\"td1\":\"" + string.Empty + "\",\"td2\":\"" + string.Empty + "\",\"td3\":\"" + string.Empty + "\",\"td4\":\"" + string.Empty + "\",\"td5\":\"" + string.Empty + "\",\"td6\":\"" + string.Empty + "\",\"td7\":\"" + string.Empty + "\",\"td8\":\"" + string.Empty + "\"}]";
                Response.Write(json);
            }
            else if (action == "getSendinfo")
            {
                Oblelor.Common.SendInfo sendInfo = DatabaseProvider.GetInstance().GetSendInfoByID(sendID);

                // This reply has the same fields as the update reply, so the client can read
                // either one the same way.
                json = " {\"result\":\"200\",\"msg\":\"ok\",\"sendID\":\"" + sendID
                        + "\",\"sendName\":\"" + HttpUtility.JavaScriptStringEncode(sendInfo.SendName)
                        + "\",\"sendFee\":\"" + sendInfo.SendFee.ToString("f2")
                        + "\",\"desc\":\"" + HttpUtility.JavaScriptStringEncode(sendInfo.Description) + "\"}";
                Response.Write(json);
            }
            else
            {
                Response.Write("[{\"result\":\"0\",\"msg\":\"参数错误\"}]");
            }
        }
    }
}
