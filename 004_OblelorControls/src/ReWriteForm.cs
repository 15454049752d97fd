/*
 * Form control whose action is the raw request URL, so it posts back to the address as the client
 * requested it; FormBuilder renders it in the designer.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Oblelor.Controls
{
    [Designer(typeof(FormBuilder)), ParseChildren(false), PersistChildren(false)]
    public class ReWriteForm : HtmlForm
    {
        public ReWriteForm()
        {
        }
        /// <summary>
        /// Name and method are written explicitly, then removed along with action from Attributes
        /// so Attributes.Render cannot emit them twice; id is written only when ID is set.
        /// </summary>
        protected override void RenderAttributes(HtmlTextWriter writer)
        {
            if (writer != null && Attributes != null)
            {
                writer.WriteAttribute("name", Name);
                Attributes.Remove("name");
                writer.WriteAttribute("method", Method);
                Attributes.Remove("method");
                Attributes.Remove("action");
                writer.WriteAttribute("action", HttpContext.Current.Request.RawUrl, true);
                Attributes.Render(writer);
                if (ID != null)
                {
                    writer.WriteAttribute("id", ClientID);
                }
            }
        }
    }
}
