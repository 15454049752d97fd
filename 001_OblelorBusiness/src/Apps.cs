using System;
using Oblelor.Common;
using Oblelor.Common.Utils;
using Oblelor.Common.Config;

namespace Oblelor.Business
{
    /// <summary>
    /// 系统文件操作类
    /// </summary>
    public class Apps
    {
        /// <summary>
        /// 更新博客的基本文件，包括config、js和css文件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool UpdateTemplateFileByType(TemplateType tType, string fileContent)
        {
            TemplateInfo tInfo = SiteBaseConfigInfo.SiteConfig().TemplateInfos.FindTemplateInfo(tType);
            // No template is configured for this kind, so nothing is written.
            if (tInfo == null)
            {
                return false;
            }
            // Any failure while cleaning or writing is swallowed below and reported only as a
            // false result.
            string strPath = string.Concat(tInfo, OblelorStaticObject.Serverroot);
            bool rlt = false;
            try
            {
                //删除换行符
                fileContent = FileOperater.DeleteSignChar(fileContent);
                //写入
                FileOperater.WriteText(FileOperater.GetServerPath(strPath), fileContent);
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
            TemplateInfo tInfo = SiteBaseConfigInfo.SiteConfig().TemplateInfos.FindTemplateInfo(tType);
            // An empty result here looks the same as an empty template file.
            if (tInfo == null)
            {
                return string.Empty;
            }
            string filePath = string.Concat(tInfo, OblelorStaticObject.Serverroot);
            string content = FileOperater.ReadTxt(FileOperater.GetServerPath(filePath));
            //还原换行符
            content = FileOperater.ReplaceSignChar(content);
            return content;
        }

        /// <summary>
        /// 得到页面类型的页面，字符串返回来，带http://完整的路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPageTypeString(PageType pType)
        {
            string result;
            // Only index, showpost and newpost get an address. Any other kind returns an empty
            // string.
            switch (pType)
            {
                case PageType.index: result = SiteBaseConfigInfo.SiteConfig().SiteURL;
                    break;
                case PageType.showpost: result = string.Concat(SiteBaseConfigInfo.SiteConfig().SiteURL,
                            SiteBaseConfigInfo.SiteConfig().Permalinks.PostSamples(string.Empty)); break;
                case PageType.newpost: result = string.Concat(SiteBaseConfigInfo.SiteConfig().SiteURL,
                            ProgramConstString.NewPostPath, "?action=add"); break;
                default: result = string.Empty;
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
                case ProgramExtNames.Gif:
                case ProgramExtNames.Png:
                case ProgramExtNames.Jpg:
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
            // Only the text after the last ExtSpit is tested. With no ExtSpit, LastIndexOf gives
            // -1, so Substring(0) tests the whole name. A null realName throws here.
            if (CheckIsPhoto(realName.Substring(realName.LastIndexOf(ProgramConstString.ExtSpit) + 1)))
            {
                // Parts are joined with no separator added, so ThumbsPath, SiteRootParse and
                // PhotoDir must carry their own.
                strTemp = string.
                    Concat(ProgramConstString.ThumbsPath,
                     StringHelper.SiteRootParse, SiteBaseConfigInfo.SiteConfig().PhotoDir,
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
            if (CheckIsPhoto(realName.Substring(realName.LastIndexOf(ProgramConstString.ExtSpit) + 1)))
            {
                // Same as the photo path but under FilesThumbDir. Non-image files get an empty
                // string.
                strTemp = string.
                    Concat(ProgramConstString.ThumbsPath,
                     StringHelper.SiteRootParse, ProgramConstString.FilesThumbDir,
                    realName);
            }
            else { strTemp = string.Empty; }
            return strTemp;
        }
    }
}
