/*
 * Pairs a reply's text with its time, both kept as strings. The explicit null initializers match
 * the default, so an unset reply reads null for both.
 */
namespace Oblelor.Common
{
    using System.Runtime.CompilerServices;

    public class JsonReplyInfo
    {
        private string _ReplayContent = null;
        private string _AddTime = null;

        public string ReplayContent
        {
            get
            {
                return this._ReplayContent;
            }
            set
            {
                this._ReplayContent = value;
            }
        }

        public string AddTime
        {
            get
            {
                return this._AddTime;
            }
            set
            {
                this._AddTime = value;
            }
        }
    }
}
