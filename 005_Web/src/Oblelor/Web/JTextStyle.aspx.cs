using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Script.Serialization;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Oblelor.Business;

namespace Oblelor.Web
{
    public partial class JTextStyle : System.Web.UI.Page
    {
        /// <summary>
        /// Runs one posted action per request, picked by the "action" field, and writes a
        /// plain-text body; any other action value writes an empty string.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string strForm;
            string strData; string strAction;
            int intStyleID;
            TextStyleInfo textinfo;

            // The admin check comes before any form field is read or any database call is made.
            if (!Users.IsAdminLogin())
            {
                ResponseHelper.WriteEnd("nologin");
            }

            strAction = RequestHelper.GetStringForm("action");
            // hidStyleID is read only by REFRESH and DEL; ADD gets its ID from the insert call
            // instead.
            intStyleID = RequestHelper.GetIntForm("hidStyleID");
            // form1 holds a JSON object whose property names the serializer maps onto
            // TextStyleInfo for EDIT and ADD.
            strForm = RequestHelper.GetStringForm("form1");
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            strData = string.Empty;

            if (strAction == "REFRESH")
            {
                textinfo = DatabaseProvider.GetInstance().GetTextStyleInfoByID(intStyleID);

                // Builds the members of a JSON object by hand, with no surrounding braces, quoting
                // every value as a string whatever its property type.
                strData = string.Concat(new object[] {
                    "\"StyleID\":\"", textinfo.StyleID,
                    "\",\"StyleName\":\"", textinfo.StyleName,
                    "\",\"NormalSize\":\"", textinfo.NormalSize,
                    "\",\"NormalWeight\":\"", textinfo.NormalWeight,
                    "\",\"NormalColor\":\"", textinfo.NormalColor,
                    "\",\"LinkSize\":\"", textinfo.LinkSize,
                    "\",\"LinkWeight\":\"", textinfo.LinkWeight,
                    "\",\"LinkColor\":\"", textinfo.LinkColor,
                    "\",\"VisitedSize\":\"", textinfo.VisitedSize,
                    "\",\"VisitedWeight\":\"", textinfo.VisitedWeight,
                    "\",\"VisitedColor\":\"", textinfo.VisitedColor,
                    "\",\"HoverSize\":\"", textinfo.HoverSize,
                    "\",\"HoverWeight\":\"", textinfo.HoverWeight,
                    "\",\"HoverColor\":\"", textinfo.HoverColor,
                    "\",\"ActiveSize\":\"", textinfo.ActiveSize,
                    "\",\"ActiveWeight\":\"", textinfo.ActiveWeight,
                    "\",\"ActiveColor\":\"", textinfo.ActiveColor,
                    "\""
                });
                // A bool value concatenates as True or False, so a field rendered "X":"True"
                // becomes "X":"1"; any string field whose whole value is True or False is changed
                // in the same way.
                strData = strData.Replace("\"True\"", "\"1\"").Replace("\"False\"", "\"0\"");
            }
            else if (strAction == "EDIT")
            {
                // If edit
                TextStyleInfo editTextStyleInfo = serializer.Deserialize<TextStyleInfo>(strForm);
                // The list item and style text below are built from the deserialized object, not
                // reread from the database after the update.
                DatabaseProvider.GetInstance().UpdateTextStyleInfo(editTextStyleInfo);

                string strStyle = AppTextStyle.GetTextStyle(editTextStyleInfo);
                string strStyleLi = AppTextStyle.GetStyleLi(editTextStyleInfo);
                // The result is "textstyleli", the encoded list item, "|||", the encoded style
                // text and "endxmlrsu", in that order, so the markers separate the two encoded
                // parts.
                string[] data = new string[5];
                data[0] = "textstyleli";
                data[1] = Public.HtmlJsonEncode(strStyleLi);
                data[2] = "|||";
                data[3] = Public.HtmlJsonEncode(strStyle);
                data[4] = "endxmlrsu";
                strData = string.Concat(data);
            }
            else if (strAction == "ADD")
            {
                // if Add
                TextStyleInfo addTextStyleInfo = serializer.Deserialize<TextStyleInfo>(strForm);
                int intNewStyleID = DatabaseProvider.GetInstance().AddTextStyleInfo(addTextStyleInfo);
                // Copies the generated ID into the object, so the list item and style text carry
                // the new ID and not the one sent in the form.
                addTextStyleInfo.StyleID = intNewStyleID;

                string strStyle = AppTextStyle.GetTextStyle(addTextStyleInfo);
                string strStyleLi = AppTextStyle.GetStyleLi(addTextStyleInfo);
                string[] data = new string[5];
                data[0] = "textstyleli";
                data[1] = Public.HtmlJsonEncode(strStyleLi);
                data[2] = "|||";
                data[3] = Public.HtmlJsonEncode(strStyle);
                data[4] = "endxmlrsu";
                strData = string.Concat(data);
            }
            else if (strAction == "DEL")
            {
                // if Del
                DatabaseProvider.GetInstance().DelTextStyleInfoByID(intStyleID);
                // "ok" is written only if the delete call returns without throwing.
                strData = "ok";
            }
            // The branches fill strData, and this single write sends it.
            Response.Write(strData);
        }
    }
}
