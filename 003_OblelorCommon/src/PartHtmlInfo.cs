/*
 * Bundles a part's name, HTML markup and style as three independent strings. Nothing links or
 * validates them, and each reads null until set.
 */
namespace Oblelor.Common
{
    public class PartHtmlInfo
    {
        private string _PartName;
        public string PartName
        {
            get { return _PartName; }
            set { _PartName = value; }
        }
        private string _PartHtml;
        public string PartHtml
        {
            get { return _PartHtml; }
            set { _PartHtml = value; }
        }
        private string _PartStyle;
        public string PartStyle
        {
            get { return _PartStyle; }
            set { _PartStyle = value; }
        }
    }
}
