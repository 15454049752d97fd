/*
 * Static helpers read the current HTTP request and session user, and turn missing or malformed
 * input into defaults instead of exceptions. Integer readers give 0 for a missing, non-numeric or
 * out-of-range value. String readers give an empty string for a missing key, and otherwise pass
 * the trimmed value through Public.SqlInput. User properties come from
 * SessionStrategy.GetCurrentUserInfo, and IsAdministrator builds on MyUserName.
 */
using System;
using System.Web;
using Oblelor.Common;

namespace Oblelor.Business
{
    public class RequestHelper
    {
        public RequestHelper()
        {
        }

        #region Properties

        /// <summary>
        /// An empty string stands for no signed-in user, and IsAdministrator relies on that.
        /// </summary>
        public static string MyUserName
        {
            get
            {
                UserInfo user = SessionStrategy.GetCurrentUserInfo();
                if (user != null)
                {
                    return user.UserName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public static int MyUserID
        {
            get
            {
                UserInfo user = SessionStrategy.GetCurrentUserInfo();
                if (user != null)
                {
                    return user.UserID;
                }
                else
                {
                    return 0;
                }
            }
        }

        public static bool IsAdministrator
        {
            get
            {
                // An empty name, whether from no session user or a blank UserName, gives false
                // without calling Users.IsAdminLogin.
                if (MyUserName != string.Empty)
                {
                    return Users.IsAdminLogin();
                }
                else
                {
                    return false;
                }
            }
        }

        public static bool IsEditPlus
        {
            get
            {
                // True only for plus=1; plus=2, a missing key or plus=abc all give something other
                // than 1, so the result is false.
                bool result = (GetIntQueryString("plus") == 1);
                return result;
            }
        }

        #endregion

        #region Methods

        public static int GetIntForm(string Key)
        {
            int result;

            // Convert.ToInt32 turns a null from a missing key into 0, and throws on text like
            // "12a" or on values outside the Int32 range, which the catch also maps to 0.
            try
            {
                result = Convert.ToInt32(HttpContext.Current.Request.Form[Key]);
            }
            catch
            {
                result = 0;
            }

            return result;
        }

        public static int GetIntQueryString(string Key)
        {
            int result;

            try
            {
                result = Convert.ToInt32(HttpContext.Current.Request.QueryString[Key]);
            }
            catch
            {
                result = 0;
            }

            return result;

        }

        public static string GetStringForm(string Key)
        {
            string result = string.Empty;

            // A missing key yields null, so Trim throws and the catch keeps the empty string; a
            // value like " ab " reaches SqlInput as "ab".
            try
            {
                result = HttpContext.Current.Request.Form[Key].Trim();
                result = Oblelor.Common.Public.SqlInput(result);
            }
            catch
            {
            }

            return result;
        }

        public static string GetStringQueryString(string Key)
        {
            string result = string.Empty;

            try
            {
                result = HttpContext.Current.Request.QueryString[Key].Trim();
                result = Oblelor.Common.Public.SqlInput(result);
            }
            catch
            {
            }

            return result;
        }

        public static bool IsPost()
        {
            // The comparison ignores case, so both "POST" and "post" count.
            bool result = HttpContext.Current.Request.HttpMethod.Equals("post", StringComparison.OrdinalIgnoreCase);
            return result;
        }

        public static string RawUrl
        {
            get
            {
                string result = HttpContext.Current.Request.RawUrl;
                return result;
            }
        }

        #endregion
    }
}
