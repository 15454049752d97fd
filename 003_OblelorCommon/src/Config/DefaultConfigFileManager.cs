/*
 * Loads and saves configuration objects as XML files with XmlSerializer, and reloads a file only
 * when its last write time changes. ConfigInfo, LoadConfig and LoadRealConfig forward to
 * SiteDataConfigFileManager, which holds the current site data instance. The protected LoadConfig
 * keeps the last seen write time in a ref argument owned by the caller, so each caller tracks its
 * own file.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Oblelor.Common.Config
{
    /// <summary>
    /// 配置文件管理类：以 XmlSerializer 读写配置文件，文件修改后重新载入
    /// </summary>
    public class DefaultConfigFileManager
    {
        /// <summary>
        /// 站点数据配置（SiteData.config）的当前实例
        /// </summary>
        public static IConfigInfo ConfigInfo
        {
            get { return SiteDataConfigFileManager.Instance; }
            set { SiteDataConfigFileManager.Instance = value; }
        }

        public static IConfigInfo LoadConfig()
        {
            return SiteDataConfigFileManager.GetConfigInfo();
        }

        public static IConfigInfo LoadRealConfig()
        {
            return SiteDataConfigFileManager.GetNewConfigInfo();
        }

        public static object DeserializeInfo(string configFilePath, Type configType)
        {
            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing.
            using (FileStream fs = new FileStream(configFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return new XmlSerializer(configType).Deserialize(fs);
            }
        }

        protected static IConfigInfo LoadConfig(ref DateTime fileOldChange, string configFilePath, IConfigInfo configInfo)
        {
            return LoadConfig(ref fileOldChange, configFilePath, configInfo, true);
        }

        /// <summary>
        /// 载入配置：checkTime 为 true 时只在文件修改时间改变后重新读取，为 false 时总是重新读取
        /// </summary>
        protected static IConfigInfo LoadConfig(ref DateTime fileOldChange, string configFilePath, IConfigInfo configInfo, bool checkTime)
        {
            DateTime fileNewChange = File.GetLastWriteTime(configFilePath);
            // With checkTime true and a cached object, an unchanged write time returns that same
            // object. A changed time, a null configInfo, or checkTime false all lead to
            // deserializing the file again.
            if (checkTime && configInfo != null && fileNewChange == fileOldChange)
            {
                return configInfo;
            }
            fileOldChange = fileNewChange;
            // A null configInfo falls back to SiteDataInfo as the type to deserialize.
            return (IConfigInfo)DeserializeInfo(configFilePath, configInfo != null ? configInfo.GetType() : typeof(SiteDataInfo));
        }

        public static bool SaveConfig(string configFilePath, IConfigInfo configInfo)
        {
            // FileMode.Create truncates an existing file, and FileShare.None keeps other readers
            // out until writing ends.
            using (FileStream fs = new FileStream(configFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                new XmlSerializer(configInfo.GetType()).Serialize(fs, configInfo);
            }
            return true;
        }

        public virtual bool SaveConfig()
        {
            return new SiteDataConfigFileManager().SaveConfig();
        }
    }
}
