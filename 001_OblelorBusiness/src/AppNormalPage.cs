/*
 * Builds the full HTML for a stored page looked up by id. GetPageHtml loads the page record and
 * redirects when it is missing. Unless the page is Public, it wraps the body in the referenced
 * header and footer pages. It fills a placeholder with the name from GetCurrentClassName, expands
 * part tags through AppPartHtml and collects each distinct part style once. It then takes title,
 * keywords and description from GetPageMeta, escapes the request's query text with
 * EscapeQueryText, and joins everything with fixed text, all of which comes from ReadText.
 */
using Oblelor.AccessDataProviders;

namespace Oblelor.Business {
    /// <summary>
    /// 内容页、自由页
    /// </summary>
    public class AppNormalPage {
        /// <summary>
        /// 获取页面生成的HTML。
        /// </summary>
        /// <param name="pageid"></param>
        /// <returns></returns>
        public static string GetPageHtml(int pageid) {
            string _pageHtml = string.Empty;
            string _headHtml = string.Empty;
            string _footHtml = string.Empty;
            // The record comes from the DatabaseProvider singleton and is cast to PageInfo. A null
            // result takes the redirect branch.
            Common.PageInfo _pageInfo = (Common.PageInfo)DatabaseProvider.GetInstance().GetPageInfoByID(pageid);
            #region 页面不存在，转向...
            if (_pageInfo == null) {
                // The error query joins two ReadText pieces around the number 6 and a URL-encoded
                // third piece. It is then formatted with the site URL into the redirect target,
                // which is passed to the helper with true.
                string _errorQuery = string.Concat(new object[] { ReadText(8372, 1910102098), 6, ReadText(8328, 778266552), Common.Public.UrlEncode(ReadText(8244, 1948998387)) });
                Common.ResponseHelper.Redirect(string.Format(ReadText(8080, 873262062), Common.SiteHelper.SiteUrl, _errorQuery), true);
            }
            #endregion
            #region 头部、底部
            // Public pages get no header or footer. For other types, a header or footer id with no
            // stored page adds nothing.
            if (_pageInfo.PageType != Common.PageType.Public) {
                Common.PageInfo _headPageInfo = (Common.PageInfo)DatabaseProvider.GetInstance().GetPageInfoByID(_pageInfo.PageHeadID);
                if (_headPageInfo != null) {
                    _headHtml = _headPageInfo.PageContent;
                }
                Common.PageInfo _footPageInfo = (Common.PageInfo)DatabaseProvider.GetInstance().GetPageInfoByID(_pageInfo.PageFootID);
                if (_footPageInfo != null) {
                    _footHtml = _footPageInfo.PageContent;
                }
            }
            #endregion
            // The placeholder is replaced in the stored content before Apps.GetPageContent runs,
            // so that call already sees the class name. Header and footer HTML are joined
            // afterwards and are not touched by this replacement.
            string _className = GetCurrentClassName();
            _pageInfo.PageContent = _pageInfo.PageContent.Replace(ReadText(8012, 2042939312), _className);
            _pageHtml = Apps.GetPageContent(_pageInfo);
            _pageHtml = string.Concat(_headHtml, _pageHtml, _footHtml);
            #region 解析部件
            System.Text.RegularExpressions.Regex _reg = new System.Text.RegularExpressions.Regex(ReadText(7712, 528575317), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Matches are taken once from the assembled HTML. Part tags that appear only inside
            // inserted part HTML are therefore not expanded.
            System.Text.RegularExpressions.MatchCollection _regCheck = _reg.Matches(_pageHtml);
            string _partStyles = string.Empty;
            System.Collections.ArrayList _partStyleKeys = new System.Collections.ArrayList();
            foreach (System.Text.RegularExpressions.Match _match in _regCheck) {
                string _partName = _match.Groups[1].Value;
                string _partTag = _match.Groups[0].Value;
                Common.PartHtmlInfo _partHtmlInfo = AppPartHtml.GetHtmlByPartInfo(_partName);
                // A part name with no HTML info leaves its tag in the output unchanged and adds no
                // style.
                if (_partHtmlInfo == null) {
                    continue;
                }
                // Replace swaps every occurrence of the tag. A tag repeated on the page is filled
                // on its first match, and later matches for the same tag change nothing.
                _pageHtml = _pageHtml.Replace(_partTag, _partHtmlInfo.PartHtml);
                string _partStyle = _partHtmlInfo.PartStyle;
                if (_partStyle == string.Empty) {
                    continue;
                }
                // Styles are deduplicated by their first line. For example, styles "A\nx" then
                // "A\ny" share key "A", so only "A\nx" is kept. A style without a newline is its
                // own key.
                string _partStyleKey = _partStyle.Split(new char[] { '\n' })[0];
                if (!_partStyleKeys.Contains(_partStyleKey)) {
                    _partStyleKeys.Add(_partStyleKey);
                    // Styles are appended in first-seen order with no separator added.
                    _partStyles = string.Concat(_partStyles, _partStyle);
                }
            }
            #endregion
            #region 获取当前PageTitle、Description、Keyword
            string _title;
            string _keyword;
            string _descrption;
            GetPageMeta(_pageInfo, out _title, out _keyword, out _descrption);
            #endregion
            // The full request URL is searched. Without the first marker the query is empty;
            // otherwise everything from one character after the first index of the second marker
            // is kept.
            string _query = System.Web.HttpContext.Current.Request.Url.ToString();
            if (_query.IndexOf(ReadText(7700, 1736055399)) == -1) {
                _query = string.Empty;
            } else {
                _query = _query.Substring(_query.IndexOf(ReadText(7688, 1928662010)) + 1);
            }
            // Escaping happens after extraction, so the escaped text is what gets formatted into
            // the output.
            _query = EscapeQueryText(_query);
            #region 替换HTML源码
            // Six pieces are joined in this order: a meta section formatted with title, keyword
            // and description; fixed text; the collected part styles; fixed text formatted with
            // the escaped query; the page body; closing fixed text.
            string[] _html = new string[6];
            _html[0] = string.Format(ReadText(3216, 1530468364), _title, _keyword, _descrption);
            _html[1] = ReadText(4692, 492346042);
            _html[2] = _partStyles;
            _html[3] = string.Format(ReadText(2748, 1272628579), _query);
            _html[4] = _pageHtml;
            _html[5] = ReadText(2320, 1184087365);
            _pageHtml = string.Concat(_html);
            #endregion
            return _pageHtml;
        }

        /// <summary>
        /// 获取页面的标题、关键字、描述。
        /// </summary>
        private static void GetPageMeta(Common.PageInfo pageInfo, out string title, out string keyword, out string description) {
            Common.Config.SiteBaseConfigInfo _siteBaseConfigInfo = Common.Config.SiteBaseConfigs.GetBaseConfig();
            // When SeoType is false, all three values come from the site-wide base configuration
            // and the page's own SEO fields are ignored.
            if (!pageInfo.SeoType) {
                title = _siteBaseConfigInfo.Title;
                keyword = _siteBaseConfigInfo.Keyword;
                description = _siteBaseConfigInfo.Description;
                return;
            }
            // Two placeholders in the page title are filled with the page name and the site name
            // before any type-specific replacement.
            title = pageInfo.PageTitle.Replace(ReadText(10564, 1277907569), pageInfo.PageName).Replace(ReadText(10664, 1452638040), _siteBaseConfigInfo.SiteName);
            // The type query value selects at most one of six record lookups, each keyed by an
            // integer query value. If no type matches, or the record is not found, the remaining
            // title placeholders stay as they are.
            string _type = RequestHelper.GetStringQueryString(ReadText(10528, 1421742948));
            if (_type == ReadText(10436, 910261740)) {
                Common.ProductShowInfo _productShowInfo = (Common.ProductShowInfo)DatabaseProvider.GetInstance().GetProductShowInfoByID(RequestHelper.GetIntQueryString(ReadText(10196, 934789836)));
                if (_productShowInfo != null) {
                    // Show records put their title into one placeholder and blank another. Class
                    // records below do the reverse, blanking the first and inserting the class
                    // name.
                    title = title.Replace(ReadText(9964, 342371156), _productShowInfo.Title).Replace(ReadText(10088, 1891932333), "");
                }
            } else if (_type == ReadText(9504, 790900746)) {
                Common.ProductClassInfo _productClassInfo = (Common.ProductClassInfo)DatabaseProvider.GetInstance().GetProductClassInfoByID(RequestHelper.GetIntQueryString(ReadText(9904, 2111019145)));
                if (_productClassInfo != null) {
                    title = title.Replace(ReadText(9672, 2081450737), "").Replace(ReadText(9796, 1152396535), _productClassInfo.ClassName);
                }
            } else if (_type == ReadText(9604, 7199181)) {
                Common.NewsShowInfo _newsShowInfo = (Common.NewsShowInfo)DatabaseProvider.GetInstance().GetNewsShowInfoByID(RequestHelper.GetIntQueryString(ReadText(9484, 1175237777)));
                if (_newsShowInfo != null) {
                    title = title.Replace(ReadText(9252, 1326422345), _newsShowInfo.Title).Replace(ReadText(9376, 1540899013), "");
                }
            } else if (_type == ReadText(10292, 116830148)) {
                Common.NewsClassInfo _newsClassInfo = (Common.NewsClassInfo)DatabaseProvider.GetInstance().GetNewsClassInfoByID(RequestHelper.GetIntQueryString(ReadText(9192, 1177660653)));
                if (_newsClassInfo != null) {
                    title = title.Replace(ReadText(8960, 1602536903), "").Replace(ReadText(9084, 1257277986), _newsClassInfo.ClassName);
                }
            } else if (_type == ReadText(10368, 215297039)) {
                Common.DownShowInfo _downShowInfo = (Common.DownShowInfo)DatabaseProvider.GetInstance().GetDownShowInfoByID(RequestHelper.GetIntQueryString(ReadText(8940, 754638865)));
                if (_downShowInfo != null) {
                    title = title.Replace(ReadText(8708, 943934596), _downShowInfo.Title).Replace(ReadText(8832, 1010136642), "");
                }
            } else if (_type == ReadText(10216, 228983506)) {
                Common.DownClassInfo _downClassInfo = (Common.DownClassInfo)DatabaseProvider.GetInstance().GetDownClassInfoByID(RequestHelper.GetIntQueryString(ReadText(8648, 1900010190)));
                if (_downClassInfo != null) {
                    title = title.Replace(ReadText(8416, 79011379), "").Replace(ReadText(8540, 565675878), _downClassInfo.ClassName);
                }
            }
            // In SEO mode, keyword and description always come from the page, whatever the type
            // query value is.
            keyword = pageInfo.PageKeyword;
            description = pageInfo.PageDescription;
        }

        /// <summary>
        /// 获取当前分类名称。
        /// </summary>
        private static string GetCurrentClassName() {
            string _type = RequestHelper.GetStringQueryString(ReadText(10764, 83812090));
            // The default from ReadText is returned when the type matches none of the three class
            // kinds or the class record is not found.
            string _className = ReadText(11232, 2068673274);
            if (_type == ReadText(10980, 1584714185)) {
                Common.ProductClassInfo _productClassInfo = (Common.ProductClassInfo)DatabaseProvider.GetInstance().GetProductClassInfoByID(RequestHelper.GetIntQueryString(ReadText(10920, 1752642495)));
                if (_productClassInfo != null) {
                    _className = _productClassInfo.ClassName;
                }
            } else if (_type == ReadText(11156, 1021482876)) {
                Common.NewsClassInfo _newsClassInfo = (Common.NewsClassInfo)DatabaseProvider.GetInstance().GetNewsClassInfoByID(RequestHelper.GetIntQueryString(ReadText(10860, 116503919)));
                if (_newsClassInfo != null) {
                    _className = _newsClassInfo.ClassName;
                }
            } else if (_type == ReadText(11080, 114711160)) {
                Common.DownClassInfo _downClassInfo = (Common.DownClassInfo)DatabaseProvider.GetInstance().GetDownClassInfoByID(RequestHelper.GetIntQueryString(ReadText(10800, 1257077015)));
                if (_downClassInfo != null) {
                    _className = _downClassInfo.ClassName;
                }
            }
            return _className;
        }

        /// <summary>
        /// 将查询串中的引号、尖括号、反斜杠及控制字符按URL编码输出。
        /// </summary>
        private static string EscapeQueryText(string query) {
            // Capacity starts at the input length and grows as needed, since each escaped
            // character becomes several.
            System.Text.StringBuilder _builder = new System.Text.StringBuilder(query.Length);
            foreach (char _char in query) {
                // Quotes, angle brackets, backslash, backtick, the two Unicode line and paragraph
                // separators and every control character are escaped. For example, "a<b\n" becomes
                // "a%3Cb%0A". All other characters pass through unchanged.
                if (_char == '\'' || _char == '"' || _char == '<' || _char == '>' || _char == '\\' || _char == '`'
                    || _char == '\u2028' || _char == '\u2029' || char.IsControl(_char)) {
                    _builder.Append(System.Uri.EscapeDataString(_char.ToString()));
                } else {
                    _builder.Append(_char);
                }
            }
            return _builder.ToString();
        }

        private static string ReadText(int offset, int key) {
            // PackedStringReader turns the resource loaded at offset, together with key, into a
            // string, which is then interned. Equal results share one instance across calls.
            return string.Intern((string)global::Text.Decoding.PackedStringReader.ReadPackedString(Oblelor.Support.ProcessMemory.LoadResourceString(offset), key));
        }
    }
}
