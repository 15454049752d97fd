/*
 * Lazily builds and caches two lookup tables for localization: a map from language name to label,
 * read from language.xml, and a map from each of those names to a Text loaded from that language's
 * uiMessage.xml. GetText fills the text table on first use. Building that table reads
 * LanguageList, which loads the language list first if it is not cached, so the list is always in
 * place before the texts are built. Both tables live in CacheHelper under separate keys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Oblelor.Common;

namespace Oblelor.Business
{
    public class LanguageHelper
    {
        public static Dictionary<string, string> LanguageList
        {
            get
            {
                if (CacheHelper.GetValue(CacheKeys.LanguageList) == null)
                {
                    // The list file is language.xml in the config folder, mapped to a physical
                    // path before reading.
                    InitializeLanguageList(SiteHelper.MapPath(PathHelper.ConfigFolder + "language.xml"));
                }

                return (Dictionary<string, string>)CacheHelper.GetValue(CacheKeys.LanguageList);
            }
        }

        /// <summary>
        /// Returns the cached text of the given language.
        /// </summary>
        public static Text GetText(string language)
        {
            if (CacheHelper.GetValue(CacheKeys.LanguageText) == null)
            {
                InitializeLanguageText();
            }

            Dictionary<string, Text> list = (Dictionary<string, Text>)CacheHelper.GetValue(CacheKeys.LanguageText);

            // Only names listed in language.xml get entries, so any other language name fails
            // here.
            if (list.ContainsKey(language) == false)
            {
                throw new ApplicationException(string.Format(string.Intern("Text[{0}] is not found!"), language));
            }

            return list[language];
        }

        /// <summary>
        /// Initialize language list from language.xml.
        /// </summary>
        private static void InitializeLanguageList(object objFilePath)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            XmlHelper xmlHelper = new XmlHelper((string)objFilePath);
            XmlNodeList languages = xmlHelper.ReadNode(string.Intern("language")).ChildNodes;
            foreach (XmlNode item in languages)
            {
                // Comment nodes are skipped, and a repeated name keeps its first entry: with two
                // children named en, only the first one's text is stored.
                if (item.NodeType == XmlNodeType.Comment || dict.ContainsKey(item.Attributes[string.Intern("name")].Value))
                {
                    continue;
                }

                dict.Add(item.Attributes[string.Intern("name")].Value, item.InnerText);
            }

            CacheHelper.SetValue(CacheKeys.LanguageList, dict);
        }

        /// <summary>
        /// Initialize language text for every language in the language list.
        /// </summary>
        private static void InitializeLanguageText()
        {
            Dictionary<string, Text> dict = new Dictionary<string, Text>();

            string[] languageList = LanguageList.Keys.ToArray<string>();
            foreach (string language in languageList)
            {
                string path = SiteHelper.MapPath(string.Format(string.Intern(PathHelper.ConfigFolder + "{0}/uiMessage.xml"), language));
                // A single missing file throws before SetValue, so nothing is cached and the next
                // GetText call rebuilds the whole table.
                if (File.Exists(path) == false)
                {
                    throw new ApplicationException(string.Intern(@"Application Error: File ") + path);
                }

                Text text = new Text(language, path);
                dict.Add(language, text);
            }

            CacheHelper.SetValue(CacheKeys.LanguageText, dict);
        }
    }
}
