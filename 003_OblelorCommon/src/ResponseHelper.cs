/*
 * Static helpers that act on the response of the request now being served: writing text or script,
 * redirecting, ending the response and setting a login cookie. Each method reaches the response
 * through HttpContext.Current, so it works only while a request is being processed. Methods that
 * call End stop the rest of the page, so caller code after them does not run.
 */
using System;
using System.Web;

namespace Oblelor.Common
{
    public sealed class ResponseHelper
    {
        public static void End()
        {
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 载入另一页面，停止当前页面。
        /// </summary>
        public static void Redirect(string url)
        {
            HttpContext.Current.Response.Redirect(url);
        }
        /// <summary>
        /// 载入另一页面，并指定是否执行停止当前页面。
        /// </summary>
        public static void Redirect(string url, bool endResponse)
        {
            HttpContext.Current.Response.Redirect(url, endResponse);
        }
        /// <summary>
        /// 向客户端输出内容并结束应答
        /// </summary>
        /// <param name="Content">内容(可为 HTML)</param>		
        public static void WriteEnd(string Content)
        {
            HttpContext.Current.Response.Write(Content);
            // Calling End after Write sends the buffered content and halts the page, so nothing
            // more is appended.
            HttpContext.Current.Response.End();
        }
        /// <summary>
        /// 向客户端输出内容
        /// </summary>
        /// <param name="Content">内容(可为 HTML)</param>		
        public static void Write(string Content)
        {
            HttpContext.Current.Response.Write(Content);
        }
        /// <summary>
        /// 向客户端输出弹出式 alert 消息框并结束应答
        /// </summary>
        /// <param name="Content">消息内容</param>		
        public static void Alert(string Content, string Url)
        {
            // After the alert is closed, the script sends the browser to Url, and End keeps
            // further page output out of the response.
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert(\"" + Content + "\");document.location=\"" + Url + "\"</script>");
            HttpContext.Current.Response.End();
        }
        /// <summary>
        /// 向客户端输出弹出式 alert 消息框
        /// </summary>
        /// <param name="Content">消息内容</param>			
        public static void Alert(string Content)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert(\"" + Content + "\")</script>");
        }

        /// <summary>
        /// 向客户端输出Cookie
        /// </summary>
        /// <param name="days">天数</param>
        public static void WriteCookie(string userName, string password, int days)
        {
            string cookieUid, cookieValue;
            HttpCookie myCookie;
            // The cookie name is the host joined to the port, e.g. localhost on port 8080 gives
            // "localhost8080", so each port of one host gets its own cookie.
            cookieUid = HttpContext.Current.Request.Url.Host;
            int port = HttpContext.Current.Request.Url.Port;
            cookieValue = port.ToString();
            myCookie = new HttpCookie(cookieUid + cookieValue);
            myCookie["UserName"] = Public.Encode(userName);
            myCookie["Password"] = Public.MD5(password);
            myCookie.HttpOnly = true;
            // Secure follows the request, being set only when it arrived over HTTPS.
            myCookie.Secure = HttpContext.Current.Request.IsSecureConnection;
            // With days 0, Expires stays unset, so the browser keeps it only as a session cookie;
            // a negative value gives a past date.
            if (days != 0)
            {
                myCookie.Expires = DateTime.Now.AddDays(days);
            }
            HttpContext.Current.Response.Cookies.Add(myCookie);
        }
    }
}
