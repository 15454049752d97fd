using System.Xml;

namespace Oblelor.Business
{
    /// <summary>
    /// XML文件读取
    /// </summary>
    public class XmlHelper
    {
        private XmlDocument doc = new XmlDocument();

        /// <summary>
        /// Loads the file at once; a missing or malformed file throws here.
        /// </summary>
        public XmlHelper(string filePath)
        {
            doc.Load(filePath);
        }

        /// <summary>
        /// The first node the XPath selects, or null.
        /// </summary>
        public XmlNode ReadNode(string xpath)
        {
            return doc.SelectSingleNode(xpath);
        }
    }
}
