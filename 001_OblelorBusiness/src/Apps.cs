using System;
using Oblelor.Common;
using Oblelor.Common.Config;

namespace Oblelor.Business
{
    /// <summary>
    /// 系统文件操作类
    /// </summary>
    public partial class Apps
    {
        /// <summary>
        /// 更新博客的基本文件，包括config、js和css文件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool UpdateTemplateFileByType(TemplateType tType, string fileContent)
        {
            TemplateInfo tInfo = (TemplateInfo)GetTemplateInfoOfType(GetDataProvider(), tType);
            // No template is configured for this kind, so nothing is written.
            if (tInfo == null)
            {
                return false;
            }
            // Any failure while cleaning or writing is swallowed below and reported only as a
            // false result.
            string strPath = (string)ConcatStrings(GetTemplatePath(GetBaseSiteConfig()), tInfo.TemplateName);
            bool rlt = false;
            try
            {
                //删除换行符
                fileContent = (string)EncodeHtmlJson(fileContent);
                //写入
                WriteFileText(MapServerPath(strPath), fileContent, 1);
                rlt = true;
            }
            catch { }
            return rlt;
        }

        /// <summary>
        /// 得到基本文件的内容
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetTemplateFileByType(TemplateType tType)
        {
            TemplateInfo tInfo = (TemplateInfo)GetTemplateInfoOfType(GetDataProvider(), tType);
            // An empty result here looks the same as an empty template file.
            if (tInfo == null)
            {
                return string.Empty;
            }
            string filePath = (string)ConcatStrings(GetTemplatePath(GetBaseSiteConfig()), tInfo.TemplateName);
            string content = (string)ReadFileText(MapServerPath(filePath), 1);
            //还原换行符
            content = (string)DecodeHtmlJson(content);
            return content;
        }

        /// <summary>
        /// 得到页面类型的页面，字符串返回来，带http://完整的路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPageTypeString(PageType pType)
        {
            string result;
            // Only a type served by one page gets an address. Public modules, custom and link
            // pages return an empty string.
            switch (pType)
            {
                case PageType.Public:
                case PageType.CustomPage:
                case PageType.LinkPage: result = string.Empty;
                    break;
                default: result = string.Concat("http://", SiteHelper.HostName, GetPageUrlByType(GetSiteUrlList(), pType));
                    break;
            }
            return result;
        }

        /// <summary>
        /// 保证扩展名的正确，再检测
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CheckIsPhoto(string ext)
        {
            bool result = false;
            // Plain string match: it is case-sensitive, and the extension must be passed without
            // its separator. A null ext falls to default and gives false.
            switch (ext)
            {
                case "gif":
                case "png":
                case "jpg":
                    result = true;
                    break;
                default: result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 通过文件名字得到照片的缩略图路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPhotoImgPath(string realName)
        {
            string strTemp;
            // Only the text after the last "." is tested. With no ".", LastIndexOf gives
            // -1, so Substring(0) tests the whole name. A null realName throws here.
            if (CheckIsPhoto(realName.Substring(realName.LastIndexOf(".") + 1)))
            {
                // Parts are joined with no separator added, so SmallPhotoPath must carry its own
                // leading and trailing separators.
                strTemp = string.
                    Concat(SiteHelper.SitePath,
                     GetSmallPhotoPath(GetBaseSiteConfig()),
                    realName);
            }
            else { strTemp = string.Empty; }
            return strTemp;
        }

        /// <summary>
        /// 通过文件名字得到文件的缩略图路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetFilesImgPath(string realName)
        {
            string strTemp;
            if (CheckIsPhoto(realName.Substring(realName.LastIndexOf(".") + 1)))
            {
                // Same as the photo path but under FilePath. Non-image files get an empty
                // string.
                strTemp = string.
                    Concat(SiteHelper.SitePath,
                     GetFilePath(GetBaseSiteConfig()),
                    realName);
            }
            else { strTemp = string.Empty; }
            return strTemp;
        }
    }
}
