/*
 * Builds an HTML pager for the current ASP.NET request as one string. It works out the page count
 * from RecordCount and PageSize, reads the current page from the query string, and emits a
 * description, first and last links, jump links and a window of numbered page links. All markup
 * and the page key come from Language.GetSQLResource strings, used as format templates.
 * RenderContents must run first in each request, because it captures the request path, the query
 * collection and the regex built from OldUrl; GenrateQueryString reads all of these for every
 * link. Each link either keeps the current query string with the page value replaced or, when
 * EnableUrlReWrite is set, is rebuilt from the OldUrl template and rewritten into the NewUrl form.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Oblelor.Common;
using Oblelor.Common.Utility;
using System.Collections.Specialized;
namespace Oblelor.Business
{
    public class PageHtml
    {
        /// <summary>
        /// Shared by every instance and overwritten with the latest instance's pattern each time
        /// RenderContents runs.
        /// </summary>
        public static Regex regURL;
        /// <summary>
        /// Request path captured by RenderContents; it is the base of every plain link.
        /// </summary>
        string m_CurrentURL;
        /// <summary>
        /// Query-string collection of the current request, copied afresh for each link in
        /// GenrateQueryString.
        /// </summary>
        NameValueCollection m_Application;
        /// <summary>
        /// Raw value as set; the CurrentPageIndex getter clamps it into range when read.
        /// </summary>
        int m_CurrentPageIndex;
        /// <summary>
        /// Null in these text fields makes the getters fall back to a resource text; any non-null
        /// value a caller sets, even an empty string, is returned as is.
        /// </summary>
        string m_PageDescriptionText;
        string m_FirstPageText;
        string m_PrevPagesText;
        string m_NextPagesText;
        string m_LastPageText;
        /// <summary>
        /// Zero means unset; the PageSize getter then reports 10.
        /// </summary>
        int m_PageSize;
        /// <summary>
        /// Zero reads back as 1 through the RecordCount getter.
        /// </summary>
        int m_RecordCount;
        bool m_EnableUrlReWrite;
        string m_OldUrl;
        string m_NewUrl;
        /// <summary>
        /// Regex compiled from OldUrl on every render and used to rewrite links in
        /// GenrateQueryString.
        /// </summary>
        Regex m_RegURL;
        public PageHtml()
        {
        }
        /// <summary>
        /// Gets and sets the current page index value.
        /// </summary>
        /// <value>
        /// <para>The current page index value.</para>
        /// </value>
        public int CurrentPageIndex
        {
            get
            {
                int intReturn;

                // Clamps only against a positive PageCount. For example, a stored 7 with 3 pages
                // reads as 3, and a stored 0 or negative value reads as 1.
                if (m_CurrentPageIndex > PageCount && PageCount > 0)
                {
                    intReturn = PageCount;
                }
                else if (m_CurrentPageIndex < 1)
                {
                    intReturn = 1;
                }
                else
                {
                    intReturn = m_CurrentPageIndex;
                }
                return intReturn;
            }

            set
            {

                m_CurrentPageIndex = value;
            }
        }
        /// <summary>
        /// Gets and sets the PageDescriptionText value.
        /// </summary>
        /// <value>
        /// <para>The PageDescriptionText value.</para>
        /// </value>
        public string PageDescriptionText
        {
            get
            {
                string strReturn;
                if (m_PageDescriptionText == null)
                {
                    // RenderContents uses this text as a format string, passing RecordCount, the
                    // current page and the page count as arguments 0, 1 and 2.
                    strReturn = (string)(Language.GetSQLResource(1509671975));
                }
                else
                {
                    strReturn = m_PageDescriptionText;
                }
                return strReturn;
            }

            set
            {

                m_PageDescriptionText = value;
            }
        }
        /// <summary>
        /// Gets and sets the FirstPageText value.
        /// </summary>
        /// <value>
        /// <para>The FirstPageText value.</para>
        /// </value>
        public string FirstPageText
        {
            get
            {
                string strReturn;
                if (m_FirstPageText == null)
                {
                    strReturn = (string)(Language.GetSQLResource(837785104));
                }
                else
                {
                    strReturn = m_FirstPageText;
                }
                return strReturn;
            }

            set
            {

                m_FirstPageText = value;
            }
        }
        /// <summary>
        /// Gets and sets the PrevPagesText value.
        /// </summary>
        /// <value>
        /// <para>The PrevPagesText value.</para>
        /// </value>
        public string PrevPagesText
        {
            get
            {
                string strReturn;
                if (m_PrevPagesText == null)
                {
                    strReturn = (string)(Language.GetSQLResource(1531027613));
                }
                else
                {
                    strReturn = m_PrevPagesText;
                }
                return strReturn;
            }

            set
            {

                m_PrevPagesText = value;
            }
        }
        /// <summary>
        /// Gets and sets the NextPagesText value.
        /// </summary>
        /// <value>
        /// <para>The NextPagesText value.</para>
        /// </value>
        public string NextPagesText
        {
            get
            {
                string strReturn;
                if (m_NextPagesText == null)
                {
                    strReturn = (string)(Language.GetSQLResource(1976826225));
                }
                else
                {
                    strReturn = m_NextPagesText;
                }
                return strReturn;
            }

            set
            {

                m_NextPagesText = value;
            }
        }
        /// <summary>
        /// Gets and sets the LastPageText value.
        /// </summary>
        /// <value>
        /// <para>The LastPageText value.</para>
        /// </value>
        public string LastPageText
        {
            get
            {
                string strReturn;
                if (m_LastPageText == null)
                {
                    strReturn = (string)(Language.GetSQLResource(2012011409));
                }
                else
                {
                    strReturn = m_LastPageText;
                }
                return strReturn;
            }

            set
            {

                m_LastPageText = value;
            }
        }
        /// <summary>
        /// Gets the PageCount value.
        /// </summary>
        /// <value>
        /// <para>The PageCount value.</para>
        /// </value>
        public int PageCount
        {
            get
            {
                int intReturn;
                // Rounds up so that a partial last page counts: 25 records at 10 per page gives
                // ceiling(2.5) = 3. With no records set, RecordCount reads 1, so the count is 1
                // and RenderContents emits nothing. PageSize never reads 0, so no division by zero
                // occurs.
                intReturn = (int)(Math.Ceiling(((double)RecordCount) / ((double)PageSize)));
                return intReturn;
            }
        }
        /// <summary>
        /// Gets and sets the PageSize value.
        /// </summary>
        /// <value>
        /// <para>The PageSize value.</para>
        /// </value>
        public int PageSize
        {
            get
            {
                int intReturn;
                if (m_PageSize == 0)
                {
                    intReturn = 10;
                }
                else
                {
                    intReturn = m_PageSize;
                }
                return intReturn;
            }

            set
            {


                m_PageSize = value;
            }
        }
        /// <summary>
        /// Gets and sets the RecordCount value.
        /// </summary>
        /// <value>
        /// <para>The RecordCount value.</para>
        /// </value>
        public int RecordCount
        {
            get
            {
                int intReturn;
                if (m_RecordCount == 0)
                {
                    // Reporting 1 instead of 0 keeps PageCount at 1 for an empty result, so no
                    // pager is drawn.
                    intReturn = 1;
                }
                else
                {
                    intReturn = m_RecordCount;
                }
                return intReturn;
            }

            set
            {

                m_RecordCount = value;
            }
        }
        /// <summary>
        /// Gets and sets the EnableUrlReWrite value.
        /// </summary>
        /// <value>
        /// <para>The EnableUrlReWrite value.</para>
        /// </value>
        public bool EnableUrlReWrite
        {
            get
            {
                bool blnReturn;
                blnReturn = m_EnableUrlReWrite;
                return blnReturn;
            }

            set
            {

                m_EnableUrlReWrite = value;
            }
        }
        /// <summary>
        /// Gets and sets the OldUrl value.
        /// </summary>
        /// <value>
        /// <para>The OldUrl value.</para>
        /// </value>

        public string OldUrl
        {
            get
            {
                string strReturn; if (m_OldUrl != null)
                {
                    strReturn = m_OldUrl;
                }
                else
                {
                    strReturn = string.Empty;
                }
                return strReturn;
            }

            set
            {

                // Stores the application path prefix plus the value, so the value is relative to
                // the application root. CurrentURL needs an active HttpContext when this runs. The
                // stored text later becomes a regex pattern, so characters such as '.' and '?' in
                // it act as regex syntax.
                m_OldUrl = CurrentURL() + value;
            }
        }
        /// <summary>
        /// Gets and sets the NewUrl value.
        /// </summary>
        /// <value>
        /// <para>The NewUrl value.</para>
        /// </value>
        public string NewUrl
        {
            get
            {
                string strReturn;
                if (m_NewUrl != null)
                {
                    strReturn = m_NewUrl;
                }
                else
                {
                    strReturn = (string.Empty);
                }
                return strReturn;
            }

            set
            {

                // Prefixed the same way as OldUrl. It serves as the replacement text in
                // Regex.Replace, so $-style group references in it refer to groups of the OldUrl
                // pattern.
                m_NewUrl = CurrentURL() + value;

            }
        }
        public string RenderContents()
        {
            StringBuilder sb = new StringBuilder();
            int intCounter;
            int intCurrentPageIndex;
            int intPageCount;
            string strPageIndex;

            // These captures must happen before any GenrateQueryString call, because that method
            // reads the path, the collection and the regex.
            m_CurrentURL = HttpContext.Current.Request.Path;
            m_Application = HttpContext.Current.Request.QueryString;
            strPageIndex = HttpContext.Current.Request.QueryString[(string)(Language.GetSQLResource(1782217290))];
            m_RegURL = new Regex(OldUrl, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            regURL = m_RegURL;
            try
            {
                // A missing, non-numeric or out-of-range value makes int.Parse throw, and the
                // catch falls back to page 1.
                CurrentPageIndex = int.Parse(strPageIndex);
            }
            catch
            {
                CurrentPageIndex = 1;
            }

            // Read once into locals so the clamped index and the count stay consistent for the
            // rest of the method.
            intPageCount = PageCount;
            intCurrentPageIndex = CurrentPageIndex;

            // With one page or fewer, no pager is rendered and an empty string is returned.
            if (intPageCount <= 1)
            {
                return sb.ToString();
            }

            sb.AppendFormat(PageDescriptionText, RecordCount, intCurrentPageIndex, intPageCount);
            // The first-page link is left out when already on page 1.
            if (intCurrentPageIndex != 1)
            {
                sb.AppendFormat((string)(Language.GetSQLResource(629309501)), GenrateQueryString(1), FirstPageText);
            }

            // Up to 10 pages, every page gets a number; beyond that, only a window of pages is
            // shown.
            if (intPageCount > 10)
            {
                if (intCurrentPageIndex > 5)
                {
                    // Near the end, the last 11 pages are listed. For example, page 28 of 30 lists
                    // 20 to 30 with a back jump to page 18.
                    if (intCurrentPageIndex > intPageCount - 5)
                    {
                        if (intCurrentPageIndex - 10 > 0)
                        {
                            sb.AppendFormat((string)(Language.GetSQLResource(724807803)), GenrateQueryString(intCurrentPageIndex - 10), PrevPagesText);
                        }
                        for (intCounter = intPageCount - 10; intCounter <= intPageCount; intCounter++)
                        {
                            if (intCounter == intCurrentPageIndex)
                            {
                                sb.AppendFormat((string)(Language.GetSQLResource(298409681)), intCounter);
                            }
                            else
                            {
                                sb.AppendFormat((string)(Language.GetSQLResource(709295796)), GenrateQueryString(intCounter), intCounter);
                            }
                        }
                    }
                    else
                    {
                        // In the middle, 11 pages centred on the current one are listed. For
                        // example, page 12 of 30 lists 7 to 17 with jumps back to 2 and forward to
                        // 22. Each jump appears only if its target stays within 1 to PageCount.
                        if (intCurrentPageIndex - 10 > 0)
                        {
                            sb.AppendFormat((string)(Language.GetSQLResource(1888499892)), GenrateQueryString(intCurrentPageIndex - 10), PrevPagesText);
                        }
                        for (intCounter = intCurrentPageIndex - 5; intCounter <= intCurrentPageIndex + 5; intCounter++)
                        {
                            if (intCounter == intCurrentPageIndex)
                            {
                                sb.AppendFormat((string)(Language.GetSQLResource(646575851)), intCounter);
                            }
                            else
                            {
                                sb.AppendFormat((string)(Language.GetSQLResource(407188360)), GenrateQueryString(intCounter), intCounter);
                            }
                        }
                        if (intCurrentPageIndex + 10 <= intPageCount)
                        {
                            sb.AppendFormat((string)(Language.GetSQLResource(341538604)), GenrateQueryString(intCurrentPageIndex + 10), NextPagesText);
                        }
                    }
                }
                else
                {
                    // Near the start (page 5 or below), pages 1 to 10 are listed, plus a jump ten
                    // pages ahead when that page exists. For example, page 3 of 12 gets no jump,
                    // since 13 > 12.
                    for (intCounter = 1; intCounter <= 10; intCounter++)
                    {
                        if (intCounter == intCurrentPageIndex)
                        {
                            // Here the current page is passed as one pre-joined string, the number
                            // plus a resource suffix, rather than as a plain number.
                            sb.AppendFormat((string)(Language.GetSQLResource(1226656338)), intCounter + (string)(Language.GetSQLResource(851968294)));
                        }
                        else
                        {
                            sb.AppendFormat((string)(Language.GetSQLResource(1813334356)), GenrateQueryString(intCounter), intCounter);
                        }
                    }
                    if (intCurrentPageIndex + 10 <= intPageCount)
                    {
                        sb.AppendFormat((string)(Language.GetSQLResource(1564877593)), GenrateQueryString(intCurrentPageIndex + 10), NextPagesText);
                    }
                }
            }
            else
            {
                for (intCounter = 1; intCounter <= intPageCount; intCounter++)
                {
                    if (intCounter == intCurrentPageIndex)
                    {
                        sb.AppendFormat((string)(Language.GetSQLResource(1953096082)), intCounter);
                    }
                    else
                    {
                        sb.AppendFormat((string)(Language.GetSQLResource(1225677038)), GenrateQueryString(intCounter), intCounter);
                    }
                }
            }

            // The last-page link is left out when already on the last page.
            if (intPageCount != intCurrentPageIndex)
            {
                sb.AppendFormat((string)(Language.GetSQLResource(667881455)), GenrateQueryString(intPageCount), LastPageText);
            }
            return sb.ToString();
        }
        private string GenrateQueryString(int voprPageIndex)
        {
            int intCounter;
            NameValueCollection Collection;
            string[] arrFields;
            StringBuilder sb;
            StringBuilder sbRewrite;
            string strQueryString;
            string strUrl;
            string strReturn;
            string[] strKeys;
            string[] Command;

            // Works on a copy so that setting the page key for one link leaves the request's query
            // collection untouched.
            Collection = new NameValueCollection(m_Application);

            strKeys = Collection.AllKeys;
            for (intCounter = 0; intCounter < strKeys.Length; intCounter++)
            {
                // Lower-cased key names are used only for the presence test below.
                strKeys[intCounter] = strKeys[intCounter].ToLower();
            }

            // Save current page index
            if (Array.IndexOf(strKeys, (string)(Language.GetSQLResource(2076871722))) >= 0)
            {
                // An existing page key is overwritten, otherwise it is added, so every link
                // carries the requested page index.
                Collection[(string)(Language.GetSQLResource(430610240))] = (voprPageIndex.ToString());
            }
            else
            {
                Collection.Add((string)(Language.GetSQLResource(174879389)), voprPageIndex.ToString());
            }

            // Create empty string builder object
            sb = new StringBuilder();

            // Generate query string
            for (intCounter = 0; intCounter < Collection.Count; intCounter++)
            {
                // Every pair is prefixed by a separator, with key and value URL-encoded. The
                // indexer joins several values of one key with commas. The collection is never
                // empty here because the page key was just ensured, so Substring(1) below always
                // has a leading separator to drop.
                sb.Append((string)(Language.GetSQLResource(1365961014)));
                sb.Append(HttpUtility.UrlEncode(Collection.Keys[intCounter]));
                sb.Append((string)(Language.GetSQLResource(1357623953)));
                sb.Append(HttpUtility.UrlEncode(Collection[intCounter]));
            }
            // The path captured in RenderContents, a resource separator and the joined pairs
            // without their first character.
            strQueryString = m_CurrentURL + (string)(Language.GetSQLResource(1259909249)) + sb.ToString().Substring(1);

            if ((EnableUrlReWrite))
            {
                // OldUrl must contain the resource-marked separator, or IndexOf returns -1 and
                // Substring(0, -1) throws. The part before the separator is the path; the part
                // after it is split on '&' into name=value template pairs.
                strUrl = OldUrl.Substring(0, OldUrl.IndexOf((string)(Language.GetSQLResource(1229270762))));
                Command = OldUrl.Substring(OldUrl.IndexOf((string)(Language.GetSQLResource(964451924))) + 1).Split('&');
                sbRewrite = new StringBuilder();
                for (intCounter = 0; intCounter <= Command.Length - 1; intCounter++)
                {
                    // Each pair must contain '=', or arrFields[1] does not exist and the indexing
                    // throws.
                    arrFields = Command[intCounter].Split('=');
                    sbRewrite.Append((string)(Language.GetSQLResource(1652636779)));
                    sbRewrite.Append(arrFields[0]);
                    sbRewrite.Append((string)(Language.GetSQLResource(338316732)));
                    // A value holding the first marker after position 0 is filled in two ways:
                    // with the page index when its name matches the page key resource, otherwise
                    // with RequestHelper.GetIntQueryString for that name. A marker at position 0
                    // gives IndexOf 0, fails the > 0 test and falls through to the next checks.
                    if (arrFields[1].IndexOf((string)(Language.GetSQLResource(570857540))) > 0)
                    {
                        if (arrFields[0].ToLower() == (string)(Language.GetSQLResource(685820481)))
                        {
                            sbRewrite.Append(voprPageIndex);
                        }
                        else
                        {
                            sbRewrite.Append(RequestHelper.GetIntQueryString(arrFields[0]));
                        }
                    }
                    else if (arrFields[1].IndexOf((string)(Language.GetSQLResource(852314261))) > 0)
                    {
                        sbRewrite.Append(RequestHelper.GetStringQueryString(arrFields[0]));
                    }
                    else
                    {
                        sbRewrite.Append(arrFields[1]);
                    }
                }
                // Rebuilt path, a separator, and the pairs minus the leading separator appended in
                // the loop.
                strUrl = strUrl + (string)(Language.GetSQLResource(583909836)) + sbRewrite.ToString().Substring(1);
                // A final resource-defined text substitution is applied to the whole rebuilt URL
                // before matching.
                strUrl = strUrl.Replace((string)(Language.GetSQLResource(1766019825)), (string)(Language.GetSQLResource(327965603)));
                // The rebuilt URL, which keeps the OldUrl shape, is matched against the OldUrl
                // pattern, and every match is replaced by NewUrl. If nothing matches, the rebuilt
                // URL is returned unchanged.
                strReturn = m_RegURL.Replace(strUrl, NewUrl);
            }
            else
            {
                strReturn = strQueryString;
            }
            return strReturn;
        }
        private string CurrentURL()
        {
            string strReturn;
            string strURL;
            // Links carry the application path as a prefix. When it equals the resource value, an
            // empty prefix is used instead.
            strURL = HttpContext.Current.Request.ApplicationPath;
            if (!strURL.Equals((string)(Language.GetSQLResource(1290323778))))
            {
                strReturn = strURL;
            }
            else
            {
                strReturn = string.Empty;
            }
            return strReturn;
        }

    }
}
