/*
 * Shows the verification code by handing the whole request to Users.GetRamdomCodeImg on load; the
 * session-state marker interface makes session data available during that call.
 */
using System; 
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Oblelor.Business;

public class VerifyCode : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{ 

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.GetRamdomCodeImg();
    }

    #region 由于开发环境与运行环境并不是统一的VS2005，为避免编译和升级出错，由系统添加的代码，请勿修改（2007-3-26）
    /// <summary>
    /// Casts the current context's profile to the default profile type; ApplicationInstance below
    /// returns the context's application object unchanged.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)base.Context.Profile;
        }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return base.Context.ApplicationInstance;
        }
    }
    #endregion
}
