/*
 * Offers the strings "True" and "False" as suggested values for a string property. The list is not
 * exclusive, so other typed text is still accepted.
 */
#region

using System.Collections;
using System.ComponentModel;
using System.Web.UI;

#endregion

namespace Oblelor.Controls
{
    public class CanBeNullControlsConverter : StringConverter
    {
        public CanBeNullControlsConverter()
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list is rebuilt on every call, so callers each get a new collection holding the
            // same two entries in this order.
            ArrayList log = null;

            log = new ArrayList();

            log.Add("True");
            log.Add("False");

            TypeConverter.StandardValuesCollection st = new TypeConverter.StandardValuesCollection(log);
            return st;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning false lets the property take text that is not in the list.
            return false;
        }
    }
}
