/*
 * Suggests fourteen fixed type names as values for a string property. The list is the same on
 * every call and does not depend on the context. It is not exclusive, so other names can still be
 * typed.
 */
#region

using System.Collections;
using System.ComponentModel;
using System.Web.UI;

#endregion

namespace Oblelor.Controls
{
    /// <summary>
    /// RequiredFieldTypeControlsConverter 的摘要说明.
    /// </summary>
    public class RequiredFieldTypeControlsConverter : StringConverter
    {
        public RequiredFieldTypeControlsConverter()
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The order of these Add calls is the order in which the values are returned in the
            // collection.
            ArrayList log = new ArrayList();

            log.Add("TextBoxControl");
            log.Add("DropDownListControl");
            log.Add("ListBoxControl");
            log.Add("CheckBoxListControl");
            log.Add("RadioButtonListControl");
            log.Add("RichTextEditor");
            log.Add("BrowserFileControl");
            log.Add("DateControl");
            log.Add("DateTimeControl");
            log.Add("TimeControl");
            log.Add("SearchBarIdControl");
            log.Add("ImageControl");
            log.Add("TreeTextControl");
            log.Add("BarCodeControl");

            TypeConverter.StandardValuesCollection st = new TypeConverter.StandardValuesCollection(log);
            return st;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning false means a name outside these fourteen is kept as typed.
            return false;
        }
    }
}
