/*
 * Handles form posts that manage a named part record holding a product list, once the admin-login
 * check has run. The OptType field picks the branch. SaveUp inserts a new part. EditPension
 * replaces a stored part's JCodes and renders them. prepare returns a URL with the stored codes.
 * Preview renders the posted codes without saving. Examine renders the stored codes. Delete
 * removes a part by name. Parts are looked up by PartName, and every rendering branch shares one
 * path: JSON to PartProductListInfo, then AppPartHtml, then a hand-built JSON reply.
 */
using System;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;
using Oblelor.Common.Config;

using System.Web;
using System.Web.Script.Serialization;

namespace Oblelor.Web
{
    /// <summary>
    /// Implementing IRequiresSessionState gives the request read-write session access during
    /// Page_Load.
    /// </summary>
    public class JPartProductList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// 页面的显示业务处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Requests without an admin login are answered with the text nologin.
            if (!Users.IsAdminLogin())
            {
                ResponseHelper.WriteEnd("nologin");
            }
            /**************初始化数据开始****************/
            string optType = Request.Form["OptType"];
            // SPJCode carries the product list as JSON text. It is stored verbatim and
            // deserialized where rendering is needed.
            string jCodes = RequestHelper.GetStringForm("SPJCode");
            string partName = RequestHelper.GetStringForm("PartName");
            int partTypeValue = RequestHelper.GetIntForm("PartType");
            string returnValue = string.Empty;
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();
            /**************初始化数据结束****************/
            if (optType == "SaveUp")
            {
                PartInfo partInfoUp = new PartInfo();
                // The integer is cast straight to PartType, so a value outside the enum's members
                // is kept unchanged.
                partInfoUp.PartType = (PartType)partTypeValue;
                partInfoUp.PartName = partName;
                partInfoUp.JCodes = jCodes;
                DatabaseProvider.GetInstance().AddPartInfo(partInfoUp);
                returnValue = "success";
                Response.Write(returnValue);
            }
            else if (optType == "EditPension")
            {
                // The part is found by name, and its JCodes are replaced by the posted ones before
                // the update is saved.
                PartInfo partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                partInfo.JCodes = jCodes;
                DatabaseProvider.GetInstance().UpdatePartInfo(partInfo);
                // The posted codes are deserialized after saving, so the rendered reply reflects
                // what was just stored.
                PartProductListInfo partProductList = oSerializer.Deserialize<PartProductListInfo>(jCodes);
                string htmlProd = string.Empty;
                string jsonProd = string.Empty;
                AppPartHtml.GetPartProductListHtml(partName, partProductList, ref htmlProd, ref jsonProd);
                // Both outputs are encoded because they are placed inside JSON string literals by
                // plain concatenation rather than by the serializer.
                htmlProd = Public.HtmlJsonEncode(htmlProd);
                jsonProd = Public.HtmlJsonEncode(jsonProd);
                // The five pieces join into {"html":"…","json":"…"}.
                string[] returnArray = new string[5];
                returnArray[0] = "{\"html\":\"";
                returnArray[1] = htmlProd;
                returnArray[2] = "\",\"json\":\"";
                returnArray[3] = jsonProd;
                returnArray[4] = "\"}";
                returnValue = string.Concat(returnArray);
                Response.Write(returnValue);
            }
            else if (optType == "prepare")
            {
                PartInfo partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                string partCodes = partInfo.JCodes;
                // The URL is the site URL followed directly by the configured FilePath, with no
                // separator added.
                string partUrl = string.Format("{0}{1}", SiteHelper.SiteUrl, SiteBaseConfigs.GetBaseConfig().FilePath);
                string[] returnArray = new string[5];
                returnArray[0] = "{\"url\":\"";
                returnArray[1] = partUrl;
                // jcodes has no surrounding quotes, so the stored JCodes text is emitted as raw
                // JSON inside the object.
                returnArray[2] = "\",\"jcodes\":";
                returnArray[3] = partCodes;
                returnArray[4] = "}";
                returnValue = string.Concat(returnArray);
                Response.Write(returnValue);
            }
            else if (optType == "Preview")
            {
                // Preview renders the posted codes and writes nothing to the database.
                PartProductListInfo partProductList = oSerializer.Deserialize<PartProductListInfo>(jCodes);
                string htmlProd = string.Empty;
                string jsonProd = string.Empty;
                AppPartHtml.GetPartProductListHtml(partName, partProductList, ref htmlProd, ref jsonProd);
                htmlProd = Public.HtmlJsonEncode(htmlProd);
                jsonProd = Public.HtmlJsonEncode(jsonProd);
                string[] returnArray = new string[5];
                returnArray[0] = "{\"html\":\"";
                returnArray[1] = htmlProd;
                returnArray[2] = "\",\"json\":\"";
                returnArray[3] = jsonProd;
                returnArray[4] = "\"}";
                returnValue = string.Concat(returnArray);
                Response.Write(returnValue);
            }
            else if (optType == "Examine")
            {
                PartInfo partInfoExamine = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                // Examine ignores any posted SPJCode and renders the codes already stored for the
                // part.
                PartProductListInfo partProductList = oSerializer.Deserialize<PartProductListInfo>(partInfoExamine.JCodes);
                string htmlProd = string.Empty;
                string jsonProd = string.Empty;
                AppPartHtml.GetPartProductListHtml(partName, partProductList, ref htmlProd, ref jsonProd);
                htmlProd = Public.HtmlJsonEncode(htmlProd);
                jsonProd = Public.HtmlJsonEncode(jsonProd);
                string[] returnArray = new string[5];
                returnArray[0] = "{\"html\":\"";
                returnArray[1] = htmlProd;
                returnArray[2] = "\",\"json\":\"";
                returnArray[3] = jsonProd;
                returnArray[4] = "\"}";
                returnValue = string.Concat(returnArray);
                Response.Write(returnValue);
            }
            else if (optType == "Delete")
            {
                // Deletion goes by part name alone, and the reply is success without reading any
                // result.
                DatabaseProvider.GetInstance().DelPartInfoByName(partName);
                returnValue = "success";
                Response.Write(returnValue);
            }
            else
            {
                // An OptType that matches none of the six branches gets the reply error.
                Response.Write("error");
            }
        }
    }
}
