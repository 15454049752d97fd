/*
 * Builds page script snippets and converts paths, upload extension lists, icon tags and text
 * encodings for pages. The two script methods choose one of two resource expressions by the tag
 * flag and return that expression as literal text. The encode methods escape text for HTML or JSON
 * output, and the decode methods reverse part of that escaping. Several methods read
 * HttpContext.Current and so work only during a request.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;

namespace Oblelor.Common
{
    public sealed partial class Public
    {
        /// <summary>
        /// 操作成功Script
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static string GetDivSuccessScript(bool tag)
        {
            string script;

            // tag false selects the BuildingResource.Default expression, and true selects
            // BuildingResource.Message.
            if (!tag)
            {
                script = "<script language=' javascript '>showMsgDivSuccess('<%=BuildingResource.Default.Message_ModifySuccess%>.');</script>";
            }
            
            else
            {
                script = "<script language=' javascript '>showMsgDivSuccess('<%=BuildingResource.Message.Message_ModifySuccess%>.');</script>";
            }
            return script;
        }
        /// <summary>
        /// 异常返回上一页并指定Script
        /// </summary>
        /// <param name="prevUrl"></param>
        /// <returns></returns>
        public static string GoToPrevPageScript(string prevUrl, bool tag)
        {
            string script;
            // JavaScriptStringEncode escapes quotes, backslashes and control characters, so the
            // URL stays inside the single-quoted argument of location.replace.
            prevUrl = HttpUtility.JavaScriptStringEncode(prevUrl);

            if (!tag)
            {
                script = "<script language=' javascript '>alert('<%=BuildingResource.Default.Message_SelectRecord%>.');window.location.replace('" + prevUrl + "');</script>";
            }
            
            else
            {
                script = "<script language=' javascript '>alert('<%=BuildingResource.Message.Message_SelectRecord%>.');window.location.replace('" + prevUrl + "');</script>";
            }
            return script;
        }

        public static bool CheckImgFile(string fullPath)
        {
            bool isImage = true;
            // Takes the text from the last dot on and lowercases it, so "a.PNG" passes while
            // "a.jpeg" and a name without a dot do not.
            int dotIndex = fullPath.LastIndexOf(".");
            if (dotIndex < 0)
            {
                return false;
            }
            string path = fullPath.Substring(dotIndex).ToLower();
            if (path == ".gif" || path == ".jpg" || path == ".png")
            {
                return isImage;
            }
            else
            {
                return false;
            }
        }

        public static string ConvertUrlToPath(string relativeUrl)
        {
            // Only swaps the slashes; the result is still relative and is not mapped to a server
            // path.
            string path = relativeUrl.Replace("/", @"\");
            return path;
        }
        /// <summary>
        /// 将，分隔的扩展名为，分隔并以*.开头的字符串
        /// </summary>
        /// <param name="exts"></param>
        /// <returns></returns>
        public static string ConvertExtToUpload(string exts)
        {
            // For example, "jpg,gif" gives "*jpg,*gif,", with a trailing comma and no dot added.
            string[] arrayExt = exts.Split(new char[]{','});
            for(int i=0;i<arrayExt.Length;i++)
            {
                arrayExt[i] = "*" + arrayExt[i] + ",";
            }
            return string.Concat(arrayExt);
        }


        /// <summary>
        /// Icon标记转换为img标记
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string IconToImgUrl(string text)
        {
            // For example, "[img] smile.gif [/img]" becomes <img src="/app/smile.gif" border="0"
            // /> when the application root is /app. The inner text is attribute-encoded first.
            string pattern = @"\[(?i:img)\]\s*(?<dot>.*?)\s*\[/(?i:img)\]";
            foreach (Match m in Regex.Matches(text, pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled))
            {
                string icon = m.Groups["dot"].Value;
                icon = HttpUtility.HtmlAttributeEncode(icon);
                // Replace swaps every copy of the matched tag text at once, so repeated identical
                // tags are all handled on the first pass.
                text = text.Replace(m.ToString(), "<img src=\"" + HttpRuntime.AppDomainAppVirtualPath + "/" + icon + "\" border=\"0\" />");
            }
            return text;
        }

        /// <summary>
        /// HTML编码JSON编码组合编码
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string HtmlJsonEncode(string text)
        {
            // Needs a current HTTP request; outside one, HttpContext.Current is null and this line
            // throws.
            text = HttpContext.Current.Server.HtmlEncode(text);
            text = text.Replace("\r\n", "<br />");
            text = text.Replace("<", "&lt;");
            text = text.Replace(">", "&gt;");
            // Backslashes become the entity &#92;, so a JSON string holding the text does not read
            // them as escape characters.
            text = text.Replace("\\", "&#92;");
            return text;
        }

        /// <summary>
        /// 输入框的HTML编码
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string HtmlJsonEncodeTextBox(string text)
        {
            // '&' is replaced first so that the entities added by the later steps are not escaped
            // again: "<a & b>" becomes "&lt;a &amp; b&gt;".
            text = text.Replace("&", "&amp;");
            text = text.Replace("<", "&lt;");
            text = text.Replace(">", "&gt;");
            text = text.Replace("\"", "&quot;");
            text = text.Replace("'", "&#39;");
            return text;
        }

        /// <summary>
        /// HTML和JSON解码
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string HtmlJsonDecode(string text)
        {
            // &lt; and &gt; are turned back first, and then Server.HtmlDecode, which also needs a
            // current request, decodes the remaining entities.
            text = text.Replace("&lt;", "<");
            text = text.Replace("&gt;", ">");
            text = HttpContext.Current.Server.HtmlDecode(text);
            return text;
        }

        /// <summary>
        /// URL编码
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string UrlEncode(string text)
        {
            // Spaces become '+' and other reserved characters become %XX escapes of their UTF-8
            // bytes.
            string returnText = HttpUtility.UrlEncode(text);
            return returnText;
        }
        /// <summary>
        /// URL解码
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string UrlDecode(string text)
        {
            // Decodes %XX escapes as UTF-8 and also turns '+' back into a space.
            string returnText = System.Web.HttpUtility.UrlDecode(text);
            return returnText;
        }

    }
}
