using System.ComponentModel;
using System.ComponentModel.Design;

namespace Oblelor.Controls
{
    /// <summary>
    /// The Editor's smart-tag list in the page designer; EditorDesigner adds it to its ActionLists.
    /// </summary>
    public class EditorActionList : DesignerActionList
    {
        public EditorActionList(IComponent component) : base(component)
        {
        }
    }
}
