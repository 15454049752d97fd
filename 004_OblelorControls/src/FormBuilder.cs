/*
 * Produces design-view HTML for a ReWriteForm by rendering the component into a string writer, and
 * falls back to a placeholder showing the exception message when design-time rendering throws.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.Design;

#endregion
namespace Oblelor.Controls
{
    public class FormBuilder : ControlDesigner
    {
        private ReWriteForm _ReWriteForm;

        public FormBuilder()
        {
            ReadOnly = true;
        }

        public override string GetDesignTimeHtml()
        {
            HtmlTextWriter tw;
            StringWriter sw;

            // A component that is not a ReWriteForm casts to null, so the empty writer yields an
            // empty string.
            _ReWriteForm = Component as ReWriteForm;
            sw = new StringWriter();
            if (_ReWriteForm != null)
            {
                tw = new HtmlTextWriter(sw);
                _ReWriteForm.RenderControl(tw);
            }
            return sw.ToString();
        }

        protected override string GetErrorDesignTimeHtml(Exception e)
        {
            // The message follows the literal with no separator: message "X" gives
            // "FormBuilder.htmX".
            var description = "FormBuilder.htm" + e.Message;
            var text = CreatePlaceHolderDesignTimeHtml(description);

            return text;
        }
    }
}
