/*
 * Fills the public fields of a message page from the query string. The numeric T value picks an
 * icon and a follow-up URL for the message type, and the URL-decoded MSG value becomes the message
 * text after HTML encoding.
 */
using System;
using System.Web.UI;
using Oblelor.Web;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using System.Web.SessionState;


public partial class ShowMsg : Page, IRequiresSessionState
{
    /// <summary>
    /// Each field starts as an empty string and keeps that value when T matches no case, since the
    /// default branch sets nothing.
    /// </summary>
    public String icon = "";
    public String msg = "";
    public String url = "";

    protected void Page_Load(object sender, EventArgs e)
    {

        switch (RequestHelper.GetIntQueryString("T"))
        {
            case (int)MsgType.UserLoginFail:
                {
                    icon = GlobalString.Msg_Err;
                    // The link leads to the index with a url parameter naming the user index page.
                    url = ConfigHelper.GetSiteUrls().Index() + "?url=" + ConfigHelper.GetSiteUrls().ShowPageByType(PageType.UserIndex);
                    break;
                }
            // UserLoginSuccess and AdminLoginSuccess show the same icon and offer no follow-up link.
            case (int)MsgType.UserLoginSuccess:
            case (int)MsgType.AdminLoginSuccess:
                {
                    icon = GlobalString.Msg_Ok;
                    url = "";
                    break;
                }
            case (int)MsgType.UnLogin:
                {
                    icon = GlobalString.Msg_Warn;
                    url = ConfigHelper.GetSiteUrls().Index() + "?url=" + ConfigHelper.GetSiteUrls().ShowPageByType(PageType.UserLogin);
                    break;
                }
            case (int)MsgType.PageNotExist:
                {
                    icon = GlobalString.Msg_Back;
                    url = ConfigHelper.GetSiteUrls().Index();
                    break;
                }
            default:
                break;
        }
        String msgTmp = Public.UrlDecode(RequestHelper.GetStringQueryString("MSG"));
        // An empty decoded MSG leaves msg empty. Any other text is HTML-encoded first, so it
        // displays as plain text, not markup.
        if (msgTmp != String.Empty)
        {
            msg = Server.HtmlEncode(msgTmp);
        }
    }
}
