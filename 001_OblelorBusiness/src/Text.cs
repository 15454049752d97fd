/*
 * Loads the language pack XML file once, in the constructor, into a dictionary that maps each
 * entry's name attribute to its inner text, and then serves lookups through the indexer. The
 * constructor stores the language and path and creates the dictionary before calling
 * ProcessTextFile, which fills it. A key that is not in the dictionary does not throw.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Oblelor.Business
{
    public class Text
    {
        private string _language;
        private string _languageFile;

        //Hold Text Cache
        private Dictionary<string, string> _languageKey;

        //Indexer
        public string this[string key]
        {
            get
            {
                string text;

                if (!_languageKey.ContainsKey(key))
                {
                    // A missing key is not an error: the text falls back to the language-text
                    // cache key, which holds no place for the key or the language.
                    text = String.Format(String.Intern(Common.CacheKeys.LanguageText), key, _language);
                }
                else
                    text = _languageKey[key];

    			return text;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Text(string language, string filePath)
            : base()
        {
            _language = language;
            _languageFile = filePath;

            // Must exist before ProcessTextFile runs, since parsing adds to it.
            _languageKey = new Dictionary<string, string>();

            ProcessTextFile();
        }

        private void ProcessTextFile()
        {
            var xmlDoc = new XmlDocument();

            try
            {
                xmlDoc.Load(_languageFile);
            }
            catch
            {
                // Any load failure, such as a missing file or malformed XML, surfaces as this one
                // exception type, whose message names the file path.
                throw new ApplicationException(String.Format(ErrorStrings.CannotLoadTextFile, _languageFile));
            }

            var iterText = xmlDoc.SelectSingleNode(String.Intern(TagName.LanguagePack)).ChildNodes.GetEnumerator();
            try
            {
                while(iterText.MoveNext())
                {
                    var node = (XmlNode)iterText.Current;
                    // Comment nodes are skipped, and every other child of the root element is read
                    // as an entry.
                    if (node.NodeType != XmlNodeType.Comment)
                    {
                        string key = node.Attributes[String.Intern(TagName.Name)].Value;
                        // Duplicate names keep the last value: entries "Save"→"Save" then
                        // "Save"→"Store" make this["Save"] return "Store".
                        if (!_languageKey.ContainsKey(key))
                            _languageKey.Add(key, node.InnerText);
                        else
                            _languageKey[key] = node.InnerText;
                    }
                }
            }
            finally
            {
                // The enumerator is disposed only when it implements IDisposable.
                var disposable = iterText as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }
    }
}
