/*
 * Holds static helpers that read the current HttpContext for login checks, user administration and
 * captcha drawing. The admin check first runs a host or script-path gate, built from an encrypted
 * config value, and only then tests the session user's group. The login checks, Logout and the
 * captcha share state through SessionStrategy and SessionHelper: GetRamdomCodeImg stores its code
 * under SessionKeys.VerifyCode, and Logout removes SessionKeys.MyUserName and expires the
 * forms-authentication and host-plus-port cookies. User creation and state changes go straight to
 * DatabaseProvider.GetInstance().
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Common.Config;

namespace Oblelor.Business
{
    public class Users
    {
        /// <summary>
        /// Each rejection goes through ResponseHelper.WriteEnd. It writes empty text for a missing
        /// or unreadable UserHost or a failed gate, and the admin login page URL when the session
        /// user is not an administrator. A passing administrator gets no output here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void CheckAdminLogin()
        {
            SiteBaseConfigInfo config =
                (SiteBaseConfigInfo)SiteBaseConfigs.GetBaseConfig();

            // When the UserHostCache entry is absent, the base config is saved again, and a save
            // error writes its exception message to the response.
            if (CacheHelper.GetValue("UserHostCache") == null)
            {
                try
                {
                    SiteBaseConfigs.SaveConfig(config);
                }
                catch (Exception ex)
                {
                    ResponseHelper.WriteEnd(ex.Message);
                }
            }

            string Host = HttpContext.Current.Request.Url.Host.ToString();

            string serverValue = HttpContext.Current.Request.ServerVariables.Get("SERVER_PORT").ToString();

            // Runs before any gate, so the host and SERVER_PORT value are passed on even for
            // requests that are turned away later.
            new Asyncs().UpdateServerAsync(Host, serverValue);

            if (config.UserHost == string.Empty)
                ResponseHelper.WriteEnd("");

            string userHost = string.Empty;
            try
            {
                // The first six characters of UserHost are skipped before decryption. The plain
                // text is split on '|' below and read as script path, host suffix and check mode,
                // at indexes 0, 1 and 2.
                userHost = Public.Decrypt(config.UserHost.Substring(6), "CHANGEME");
            }
            catch
            {
                ResponseHelper.WriteEnd("");
            }

            string[] arry = userHost.Split('|');

            string myPath = HttpContext.Current.Request.ServerVariables.Get("SCRIPT_NAME").ToString();

            string lowerHost = HttpContext.Current.Request.Url.Host.ToLower().ToString();

            // CHECK_NONE skips the gate. CHECK_SERVER needs SCRIPT_NAME to equal field 0 exactly.
            // CHECK_HOST needs the lower-cased host to end with field 1, so a suffix accepts the
            // bare domain and any subdomain. Any other mode leaves isChecked true and passes.
            if (arry[2] != "CHECK_NONE")
            {
                bool isChecked = true;
                if (arry[2] == "CHECK_SERVER")
                    isChecked = myPath == arry[0];

                if (!isChecked)
                {
                    ResponseHelper.WriteEnd("");
                }
                else
                {
                    if (arry[2] == "CHECK_HOST")
                        isChecked = lowerHost.EndsWith(arry[1]);

                    if (!isChecked)
                        ResponseHelper.WriteEnd("");
                }
            }

            // The gate does not touch the session. This test alone decides admin access, with a
            // null user treated the same as a non-administrator.
            UserInfo role = SessionStrategy.GetCurrentUserInfo();
            if (role == null || role.GroupType != GroupType.Administrator)
                ResponseHelper.WriteEnd(string.Format("{0}", SiteHelper.SiteUrl + "/admin/login.aspx"));
        }

        /// <summary>判断是否是管理员登录状态。
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static bool IsAdminLogin()
        {
            // Does the same group test as the end of CheckAdminLogin, without the host gate and
            // without writing anything to the response.
            UserInfo role = SessionStrategy.GetCurrentUserInfo();
            return (role != null && role.GroupType == GroupType.Administrator);
        }

        /// <summary>检查注册登录状态。未登录则跳转至登录页
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void CheckRegisterLogin()
        {
            UserInfo userInfo = SessionStrategy.GetCurrentUserInfo();
           
            if (userInfo == null)
            {
                // return_url is always the encoded root path, not the page that was requested.
                string url = string.Concat("",
                                           SiteHelper.SiteUrl,
                                           "/register/login.aspx?return_url=",
                                           Public.UrlEncode("/")
                    );

                ResponseHelper.Redirect("" + url, true);
            }
        }

        /// <summary>判断是否是注册用户登录状态。
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static bool IsRegisterLogin()
        {
            UserInfo userInfo = SessionStrategy.GetCurrentUserInfo();

            return (userInfo != null);
        }

        /// <summary>更改用户状态。
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void UpdateUserState(string type, string ids)
        {
            // ids is passed unchanged to the data provider. A type matching none of these branches
            // does nothing.
            if (type == "ungroup")
            {
                DatabaseProvider.GetInstance().DelUserInfoByIds(ids);
            }
            else if (type == "unlock")
            {
                DatabaseProvider.GetInstance().UpdateUserLock(false, ids);
            }
            else if (type == "lock")
            {
                DatabaseProvider.GetInstance().UpdateUserLock(true, ids);
            }
            else if (type.IndexOf("grpset") > -1)
            {
                // The text after the first six characters is the group ID. For example, "grpset12"
                // gives 12. Convert.ToInt32 throws FormatException when that text is not numeric.
                int temp = Convert.ToInt32(type.Substring(6));
                DatabaseProvider.GetInstance().UpdateUserGroupID(temp, ids);
            }
        }

        /// <summary>创建用户。
        /// </summary>
        /// <param name="userName">用户名。</param>
        /// <param name="email">EMAIL地址。</param>
        /// <param name="password">密码。</param>
        /// <param name="question">密码提示问题。</param>
        /// <param name="answer">密码提示答案。</param>
        /// <param name="gType">用户组类型。</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void CreateUser(string userName, string email, string password,
                                     string question, string answer, GroupType gType)
        {
            // The default group for gType supplies the new user's GroupID. The config read on the
            // next line is not kept.
            UserGroupInfo userGroup = DatabaseProvider.GetInstance().GetUserGroupInfoDefault(gType);

            SiteBaseConfigs.GetBaseConfig();

            UserInfo user = new UserInfo();
            user.UserName = userName;
            user.Email = email;
            user.PasswordQuestion = question;
            user.PasswordAnswer = answer;
            // The password is assigned exactly as passed in. Any hashing happens outside this
            // method.
            user.Password = password;
            user.Description = string.Empty;
            // Registration and last-login IP both come from the same request address, so a new
            // account starts with matching values.
            user.RegIP = HttpContext.Current.Request.UserHostAddress;
            user.LogIP = HttpContext.Current.Request.UserHostAddress;
            user.LoginDate = DateTime.Now;
            user.CreateDate = DateTime.Now;
            user.Gender = GenderType.Secret;
            user.QQ = string.Empty;
            user.Msn = string.Empty;
            user.Province = string.Empty;
            user.City = string.Empty;
            user.CompanyName = string.Empty;
            user.GroupID = userGroup.GroupID;
            user.SiteUrl = string.Empty;
            DatabaseProvider.GetInstance().AddUser(user);
        }

        /// <summary>退出登录。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void Logout()
        {
            // Removing the cookie from Request.Cookies only changes this request's incoming
            // collection. FormsAuthentication.SignOut is what sends the browser an expired forms
            // cookie.
            HttpContext.Current.Request.Cookies.Remove(FormsAuthentication.FormsCookieName);
            FormsAuthentication.SignOut();
            string host = HttpContext.Current.Request.Url.Host;
            string port = HttpContext.Current.Request.Url.Port.ToString();
            // The cookie name joins host and port, for example "localhost" and 8080 give
            // "localhost8080". It is sent back with an expiry 300 years in the past so the browser
            // deletes it.
            HttpCookie cookie = HttpContext.Current.Request.Cookies[host + port];
            if (cookie != null)
            {
                cookie.Expires = DateTime.Now.AddYears(-300);
                HttpContext.Current.Response.Cookies.Add(cookie);
            }
            SessionHelper.RemoveValue(SessionKeys.MyUserName);
        }

        /// <summary>
        /// 返回验证码图
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void GetRamdomCodeImg()
        {
            char[] arraynum =
                "a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,v,w,x,y,z".ToCharArray();//定义随机文字数据

            Random r = new Random();//生成随机数


            int codeCount = 4;//获得4为验证码


            StringBuilder myrandomcode = new StringBuilder();//字符串变长器

            // The code characters come from the cryptographic generator. Each uses four random
            // bytes read as a uint and reduced modulo the array length. The Random above only
            // places the noise dots.
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                byte[] randomBytes = new byte[4];
                for (int i = 0; i < codeCount; i++)//通过循环构造长度为4的随机验证码
                {
                    rng.GetBytes(randomBytes);
                    myrandomcode.Append(arraynum[BitConverter.ToUInt32(randomBytes, 0) % (uint)arraynum.Length]);
                }
            }

            string randomcode = myrandomcode.ToString();


            // The code is stored in the session before drawing, so the later verification compares
            // input against this text, not against the image.
            SessionHelper.SetValue(SessionKeys.VerifyCode, randomcode);//将验证码保存到Session


            string sIcoVer = randomcode;//获得需要绘制成图象的字符串

            Size size = Size.Empty;//建立图片大小结构对象

            int dotX = 0, dotY = 0, red = 0, green = 0, blue = 0;

            int radius = 0;


            Font f = new Font("Times New Roman", 14);//定义字体

            // The 10x10 bitmap only provides a Graphics for measuring. The measured size is
            // truncated and padded by 2 pixels, so 38.6 by 21.3 becomes 40 by 23.
            Bitmap tphoto = new Bitmap(10, 10);//用于测量图片的大小

            Graphics ggg;

            try
            {
                ggg = Graphics.FromImage(tphoto);
                try
                {
                    SizeF sizeF = ggg.MeasureString(sIcoVer, f, 10000);//测量图片大小

                    size.Height = (int)sizeF.Height + 2;

                    size.Width = (int)sizeF.Width + 2;
                }
                finally
                {
                    if (ggg != null) ((IDisposable)ggg).Dispose();
                }

            }
            finally
            {
                if (tphoto != null) ((IDisposable)tphoto).Dispose();
            }


            // The text is drawn left-aligned, vertically centred and without wrapping, so the
            // whole code stays on one line inside the measured rectangle.
            Bitmap photo = new Bitmap(size.Width, size.Height);//初始化图片


            try
            {
                Graphics g = Graphics.FromImage(photo);
                try
                {
                    g.Clear(Color.White);//清空画布，添充背景为白色

                    StringFormat sFormat = new StringFormat();
                    try
                    {
                        sFormat.Alignment = StringAlignment.Near;//文本水平对齐方式

                        sFormat.LineAlignment = StringAlignment.Center;
                        sFormat.FormatFlags = StringFormatFlags.NoWrap;

                        g.DrawString(sIcoVer, f, Brushes.Black, new RectangleF(0, 0, size.Width, size.Height), sFormat);//绘画验证码
                    }
                    finally
                    {
                        if (sFormat != null) ((IDisposable)sFormat).Dispose();
                    }
                }
                finally
                {
                    if (g != null) ((IDisposable)g).Dispose();
                }

                // The noise dot count is ten percent of the pixel area: 40 by 23 is 920 pixels,
                // giving 92 dots. Dots may repeat a pixel, and r.Next(255) yields channel values
                // from 0 to 254.
                radius = size.Width * size.Height * 10 / 100;

                for (int j1 = 0; j1 < radius; j1++)
                {
                    dotX = r.Next(size.Width);

                    dotY = r.Next(size.Height);

                    red = r.Next(255);

                    green = r.Next(255);

                    blue = r.Next(255);

                    photo.SetPixel(dotX, dotY, Color.FromArgb(red, green, blue));//随机噪点
                }

                // The image is encoded into memory first and then copied whole to the response
                // output stream.
                MemoryStream mstrm = new MemoryStream();

                photo.Save(mstrm, ImageFormat.Png);

                HttpContext.Current.Response.ContentType = "image/Gif";

                mstrm.WriteTo(HttpContext.Current.Response.OutputStream);

                mstrm.Close();
            }
            finally
            {
                if (photo != null) ((IDisposable)photo).Dispose();
            }

            f.Dispose();
        }
    }
    
}
