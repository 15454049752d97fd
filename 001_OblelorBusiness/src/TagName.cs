namespace Oblelor.Business
{
    /// <summary>
    /// 语言文件的标记名称
    /// </summary>
    public class TagName
    {
        /// <summary>
        /// The root element of a uiMessage.xml file; each child is one text.
        /// </summary>
        public const string LanguagePack = "languagepack";
        /// <summary>
        /// The attribute that holds a text's key, as in language.xml.
        /// </summary>
        public const string Name = "name";
    }
}
