/*
 * Serializable holder for the database type, connection string and table prefix that
 * SiteDataConfigFileManager deserializes from the site config file.
 */
namespace Oblelor.Common.Config
{
    /// <summary>
    /// 站点静态配置文件类
    /// </summary>
    [System.Serializable]
    public class SiteDataInfo : IConfigInfo
    {
        private string _dbType;
        private string _dbConnectString;
        private string _tablePrefix;
        /// <summary>
        /// Each property only reads or writes its backing field, with no checks. A new instance
        /// holds null in all three until set.
        /// </summary>
        public string DbType
        {
            get
            {
                string result = _dbType;
                return result;
            }
            set
            {
                _dbType = value;
            }
        }

        public string DBConnectString
        {
            get
            {
                string result = _dbConnectString;
                return result;
            }
            set
            {
                _dbConnectString = value;
            }
        }

        public string TablePrefix
        {
            get
            {
                string result = _tablePrefix;
                return result;
            }
            set
            {
                _tablePrefix = value;
            }
        }
    }
}
