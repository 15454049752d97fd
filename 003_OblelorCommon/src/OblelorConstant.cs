namespace Oblelor.Common
{
    /// <summary>
    /// 系统常量
    /// </summary>
    public class OblelorConstant
    {
        /// <summary>
        /// 站点基本配置文件的路径（相对站点根目录）
        /// </summary>
        public const string SITECONFIGPATH = "~/Config/SiteBase.config";
    }
}
