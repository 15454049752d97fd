/*
 * Serves an admin-only form-post endpoint that adds, edits, deletes or reads one PayInfo record
 * and writes a hand-built JSON or plain-text reply. Page_Load checks the admin login first, then
 * reads Action and the field values from the posted form and branches on Action. Each branch calls
 * the DatabaseProvider instance and writes its reply straight to the response. Profile and
 * ApplicationInstance expose objects of the current context.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Oblelor.Business;
namespace Oblelor.Web
{
    public partial class JPayList : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs before any form value is read, and a non-admin gets a fixed
            // marker text from ResponseHelper.WriteEnd.
            if(!Users.IsAdminLogin())
            {
                ResponseHelper.WriteEnd("$未登录$");
            }
            // Action is read raw and compared with exact strings such as "$Add$", so any other
            // value, including a missing one, falls to the final else.
            string m_Action=this.Request.Form["Action"];
            int PayInfoID=RequestHelper.GetIntForm("PayInfoID");
            string PayName=RequestHelper.GetStringForm("PayName");
            string Description=RequestHelper.GetStringForm("Description");
            string sJsonData=string.Empty;
            PayInfo thePayInfo;

            if(m_Action=="$Add$")
            {
                thePayInfo = new PayInfo();
                thePayInfo.PayName=PayName;
                thePayInfo.Description=Description;
                // PayInfoID is replaced by the value AddPayInfo returns, so the reply carries the
                // new record's ID rather than the posted one.
                PayInfoID=DatabaseProvider.GetInstance().AddPayInfo(thePayInfo);
                string TableID=string.Format("$新增账户配置表{0}{1}{2}$",PayInfoID,PayName,Description);
                // The whole TableID, PayName and Description included, is encoded once here so it
                // can sit inside a quoted JSON string.
                TableID=Public.HtmlJsonEncode(TableID);

                object[] json= new object[5];
                json[0]="[{\"PayInfo\":{\"PayInfoID\":\"";
                json[1]=PayInfoID;
                json[2]="\",\"TableID\":\"";
                json[3]=TableID;
                json[4]="\"}}]";

                // For example, ID 7 joins to [{"PayInfo":{"PayInfoID":"7","TableID":"..."}}].
                sJsonData=string.Concat(json);
                this.Response.Write(sJsonData);
            }
            else if(m_Action=="$Modify$")
            {
                // The record is loaded before the update, so any fields other than PayName and
                // Description keep their stored values.
                thePayInfo=DatabaseProvider.GetInstance().GetPayInfoByID(PayInfoID);
                thePayInfo.PayName=PayName;
                thePayInfo.Description=Description;
                DatabaseProvider.GetInstance().UpdatePayInfo(thePayInfo);

                object[] json= new object[7];
                json[0]="[{\"PayInfo\":{\"PayInfoID\":\"";
                json[1]=PayInfoID;
                json[2]="\",\"PayName\":\"";
                json[3]=Public.HtmlJsonEncode(PayName);
                json[4]="\",\"Description\":\"";
                json[5]=Public.HtmlJsonEncode(Description);
                json[6]="\",\"TableID\":\"$修改账户配置表$\"}}]";

                sJsonData=string.Concat(json);
                this.Response.Write(sJsonData);
            }
            else if(m_Action=="$Del$")
            {
                // Delete replies with fixed text, not JSON.
                DatabaseProvider.GetInstance().DelPayInfoByID(PayInfoID);
                sJsonData="$删除账户配置表$";
                this.Response.Write(sJsonData);
            }
            else if(m_Action=="$Detail$")
            {
                // Unlike Modify, which echoes the posted values, Detail returns the stored PayName
                // and Description.
                thePayInfo=DatabaseProvider.GetInstance().GetPayInfoByID(PayInfoID);

                object[] json= new object[7];
                json[0]="[{\"PayInfo\":{\"PayInfoID\":\"";
                json[1]=PayInfoID;
                json[2]="\",\"PayName\":\"";
                json[3]=Public.HtmlJsonEncode(thePayInfo.PayName);
                json[4]="\",\"Description\":\"";
                json[5]=Public.HtmlJsonEncode(thePayInfo.Description);
                json[6]="\",\"TableID\":\"$添加账户配置表$\"}}]";

                sJsonData=string.Concat(json);
                this.Response.Write(sJsonData);
            }
            else
            {
                this.Response.Write("$PayName$");
            }
        }

        /// <summary>
        /// The cast succeeds only when the context's profile is a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
    }
}
