/*
 * Carries one friend link's image name, display name and target URL as three independent strings.
 * Nothing is validated, and a value that is never assigned stays null, so readers must allow for
 * null.
 */
namespace Oblelor.Common
{
    /// <summary>
    /// 友情链接JSON对象
    /// </summary>
    public class JsonFriendLinkInfo
    {
        private string _photoname;
        /// <summary>
        /// 图片名称
        /// </summary>
        public string PhotoName { get { return _photoname; } set { _photoname = value; } }

        private string _linkname;
        /// <summary>
        /// 链接名称
        /// </summary>
        public string LinkName { get { return _linkname; } set { _linkname = value; } }
        private string _linkurl;
        /// <summary>
        /// 跳转链接
        /// </summary>
        public string LinkUrl { get { return _linkurl; } set { _linkurl = value; } }
    }
}
