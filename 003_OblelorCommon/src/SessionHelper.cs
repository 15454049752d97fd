/*
 * Gives static get, set and remove helpers, keyed by name, over the session state of the current
 * ASP.NET request. GetValue returns null when there is no session, but the other helpers use
 * Session directly and so need one to exist.
 */
namespace Oblelor.Common
{
    /// <summary>
    /// Session Services
    /// </summary>
    public sealed class SessionHelper
    {
        public static object GetValue(string name)
        {
            object value;
            if (System.Web.HttpContext.Current.Session != null)
            {
                value = System.Web.HttpContext.Current.Session[name];
            }
            else
            {
                value = null;
            }
            return value;
        }

        public static void SetValue(string name, object sValue)
        {
            // An entry holding a non-null value is overwritten by the indexer; any other name is
            // added.
            if (System.Web.HttpContext.Current.Session[name] != null)
            {
                System.Web.HttpContext.Current.Session[name] = sValue;
            }
            else
            {
                System.Web.HttpContext.Current.Session.Add(name, sValue);
            }
        }

        public static void RemoveValue(string name)
        {
            // A name whose stored value is null is left in place.
            if (System.Web.HttpContext.Current.Session[name] != null)
            {
                System.Web.HttpContext.Current.Session.Remove(name);
            }
        }

        public static void RemoveAllSession()
        {
            System.Web.HttpContext.Current.Session.RemoveAll();
        }
    }
}
