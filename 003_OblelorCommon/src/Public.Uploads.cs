/*
 * Saves uploaded files and photos under generated names, and splits client paths into a name and
 * an extension. SaveNormalPhoto and SaveNormalFile both pass the posted name through GetFileName
 * with renaming on, so only the lowercased extension of the client name survives. The photo path
 * first saves a temporary copy, then SaveSpecialImage writes the final image from it at quality
 * 80. GetRandomCode decrypts a '|'-separated rule string from the site config, checks the
 * request's local address or host against it, and returns six characters of MD5 of its argument.
 */
using System;
using System.IO;
using System.Web;
using System.Management;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace Oblelor.Common
{
    /// <summary>
    /// 公共函数类
    /// </summary>
    public sealed partial class Public
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SaveNormalPhoto(HttpPostedFile file, StructNormalPhoto photo)
        {
            string fileName = null, photoPath = null, tempPath = null;
            fileName = file.FileName;
            // Turning forward slashes into backslashes lets GetFileName's split on the last
            // backslash also strip client paths written with '/'.
            fileName = fileName.Replace("/", "\\");
            fileName = Public.GetFileName(fileName, true);
            photoPath = photo.FilePath + photo.PhotoPath.Replace("/", "\\") + "\\" + fileName;
            // The temporary copy lies directly under FilePath with a "temp_" prefix, not in the
            // photo subfolder.
            tempPath = photo.FilePath + "\\temp_" + fileName;
            try
            {
                file.SaveAs(tempPath);
                SaveSpecialImage(tempPath, photoPath, photo.Width, photo.Height, 80);
                System.IO.File.Delete(tempPath);
            }
            catch
            {
                // On any failure the temporary copy is removed if it was written, and the original
                // exception is rethrown.
                if (System.IO.File.Exists(tempPath))
                {
                    System.IO.File.Delete(tempPath);
                }
                throw;
            }
            return fileName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SaveNormalFile(HttpPostedFile file, StructNormalFile normalfile)
        {
            string fileName = null;
            fileName = file.FileName;
            fileName = fileName.Replace("/", "\\");
            fileName = Public.GetFileName(fileName, true);
            string filepath = normalfile.FilePath + normalfile.FileSitePath.Replace("/", "\\") + "\\" + fileName;
            try
            {
                file.SaveAs(filepath);
            }
            catch
            {
                throw;
            }
            return fileName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFileName(string str, bool ChangeFileName)
        {
            string strReturn = string.Empty;
            string fileExtension = string.Empty;
            str = str.Replace("?", "");
            // With no backslash, LastIndexOf gives -1, so Substring(0) keeps the whole string.
            strReturn = str.Substring(str.LastIndexOf("\\") + 1);
            if (strReturn.LastIndexOf(".") != -1)
            {
                fileExtension = strReturn.Substring(strReturn.LastIndexOf(".")).ToLower();
            }
            if (ChangeFileName)
            {
                Random rnd = new Random();
                // Example: "A.JPG" saved at 3:05:07.42 PM on 1 March 2024 becomes "20240301030507"
                // + "42" + a number 0 to 99 + ".jpg". The "hh" is the 12-hour clock, so the hour
                // reads 03 for both 3 AM and 3 PM.
                strReturn = DateTime.Now.ToString("yyyyMMddhhmmssff") + rnd.Next(100) + fileExtension;
            }
            return strReturn;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetRandomName(string ext)
        {
            string name = DateTime.Now.ToString("yyyyMMddhhmmssff");
            Random rnd = new Random();
            name += rnd.Next(100);
            return name + ext;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFileName(string str)
        {
            string strReturn = string.Empty;
            string fileExtension = string.Empty;
            str = str.Replace("?", "");
            strReturn = str.Substring(str.LastIndexOf("\\") + 1);
            if (strReturn.LastIndexOf(".") != -1)
            {
                fileExtension = strReturn.Substring(strReturn.LastIndexOf("."));
                // Replace removes every occurrence of the extension text, not only the trailing
                // one, so "x.b.b" gives "x".
                strReturn = strReturn.Replace(fileExtension, "");
            }
            return strReturn;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExtension(string filename)
        {
            string extension = string.Empty;
            bool noExtension = filename.LastIndexOf(".") == -1;
            if (!noExtension)
            {
                // The index comes from the original string but is applied to the lowercased copy.
                extension = filename.ToLower().Substring(filename.LastIndexOf("."));
            }
            return extension;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetRandomCode(string partname)
        {
            Oblelor.Common.Config.SiteBaseConfigInfo siteconfig = Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig();
            if (siteconfig.UserHost == string.Empty)
            {
                ResponseHelper.WriteEnd("");
            }
            string configString = string.Empty;
            try
            {
                configString = Decrypt(siteconfig.UserHost.Substring(6), "DECRYPT_KEY_PLACEHOLDER");
            }
            catch
            {
                ResponseHelper.WriteEnd("");
            }
            // Field 2 picks the mode. "all" skips both checks, "ip" requires LOCAL_ADDR to equal
            // field 0, and "domain" requires the host to contain field 1. Any other mode passes
            // both checks. With fewer than three fields, role[2] throws IndexOutOfRangeException.
            string[] role = configString.Split(new char[] { '|' });
            string serverAddress = HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"].ToString();
            string host = HttpContext.Current.Request.Url.Host.ToLower().ToString();
            if (role[2] != "all")
            {
                bool flag = role[2] != "ip" || serverAddress == role[0];
                if (!flag)
                {
                    ResponseHelper.WriteEnd("");
                }
                else
                {
                    bool hostValid = role[2] != "domain" || host.Contains(role[1]);
                    if (!hostValid)
                    {
                        ResponseHelper.WriteEnd("");
                    }
                }
            }
            // The result depends only on partname, so equal inputs always give the same six
            // characters.
            return MD5(partname).Substring(0, 6);
        }
    }
}
