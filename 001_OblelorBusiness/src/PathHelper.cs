namespace Oblelor.Business
{
    /// <summary>
    /// 路径
    /// </summary>
    public class PathHelper
    {
        /// <summary>
        /// The site's settings folder, the one that holds SiteBase.config (OblelorConstant.SITECONFIGPATH).
        /// </summary>
        public const string ConfigFolder = "~/Config/";
    }
}
