/*
 * Suggests values for a string property: the ClientID of each control directly under the page
 * whose type is one of fifteen listed web or HTML control types. The page is taken as the first
 * component of the context's container. Only the page's own Controls collection is scanned, so
 * controls nested inside another control, such as a form, are not offered. The list is not
 * exclusive.
 */
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Oblelor.Controls
{
    /// <summary>
    /// 表单控制转换器
    /// </summary>
    public class FormControlsConverter : StringConverter
    {
        public FormControlsConverter()
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ControlCollection cols = null;
            ArrayList log = null;

            // Needs a non-null context whose container's first component is a Page. A null context
            // or container fails with a null reference, and any other first component fails the
            // cast.
            cols = ((System.Web.UI.Page) context.Container.Components[0]).Controls;
            log = new ArrayList();

            for (int i = 0; i < cols.Count; i++)
            {
                // A control matching several of these types, such as a subclass of Panel, is still
                // added only once, because the test stops at the first match.
                if (cols[i] is PlaceHolder
                    || cols[i] is Xml
                    || cols[i] is Panel
                    || cols[i] is DataList
                    || cols[i] is DataGrid
                    || cols[i] is Calendar
                    || cols[i] is Label
                    || cols[i] is Repeater
                    || cols[i] is AdRotator
                    || cols[i] is HtmlTable
                    || cols[i] is Table
                    || cols[i] is HtmlForm
                    || cols[i] is Image
                    || cols[i] is HtmlGenericControl
                    || cols[i] is HtmlImage)
                {
                    // ClientID is added rather than ID, so the suggested strings are the
                    // page-level identifiers of the controls.
                    log.Add(cols[i].ClientID);
                }
            }

            TypeConverter.StandardValuesCollection st = new TypeConverter.StandardValuesCollection(log);
            return st;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning false lets text that matches none of the listed controls still be entered.
            return false;
        }
    }
}
