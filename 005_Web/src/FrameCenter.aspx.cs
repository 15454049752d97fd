/*
 * Backs a page whose only work is calling Users.CheckAdminLogin on every load; Profile and
 * ApplicationInstance just read from the current request context.
 */
using Oblelor.Business;
using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;

public class FrameCenter : Page, IRequiresSessionState
{
        #region 属性
        protected DefaultProfile Profile { get { return (DefaultProfile)this.Context.Profile; } }
        protected HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }
        #endregion


		protected void Page_Load(object sender, EventArgs e)
		{
		    Users.CheckAdminLogin();
        }
}
