/*
 * Validates and HTML-escapes text input, and writes resized copies of uploaded images.
 * CheckAccount accepts a string only when every character is in a fixed set of punctuation and
 * digits, and InputText trims, truncates and escapes angle brackets and double quotes.
 * SaveSpecialImage loads an image file, scales it to the size from getNewImageSize and writes it
 * with the JPEG encoder at a given quality, or in the source format if no JPEG encoder is found.
 * SaveLocalBigSmallPhoto and SaveLocalPhoto call it under a name from GetRandomName, then delete
 * the temporary source file.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Drawing.Text;

using Oblelor.Common;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Web;
using System.Management;

namespace Oblelor.Common
{
    public sealed partial class Public
    {
        #region 检查输入账号是否及其合法 +static bool CheckAccount(string ch)
        /// <summary>
        /// 检查输入账号是否及其合法
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]  
        public static bool CheckAccount(string ch)
        {
            // A character passes only if it appears in this set, which holds no letters or spaces,
            // so "123" passes and "a1" fails.
            string alpha = "~!@#$^*()-_+={}[]\\|\"?/<>:;1234567890";
            bool pass = true;
            bool find = false;
            // The loop stops at the first character missing from the set; an empty string never
            // enters it and returns true.
            for (int x = 0; x < ch.Length; x++)
            {
                find = (alpha.IndexOf(ch[x]) != -1);
                if (!find)
                {
                    pass = false;
                    break;
                }
            }
            return pass;
        }
        #endregion

        #region 输入文字验证 +static string InputText(string inputString, int maxLength)
        /// <summary>
        /// 输入文字验证
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]  
        public static string InputText(string inputString, int maxLength)
        {
            StringBuilder retVal = new StringBuilder();

            // 如果为null或没有输入则返回空字符串
            if ((inputString == null) || (inputString == string.Empty))
                return retVal.ToString();

            // Trimming comes before truncation, so "  ab  " with maxLength 1 yields "a", and input
            // of only spaces yields an empty string.
            inputString = inputString.Trim();

            // 返回指定长度的文本
            if (inputString.Length > maxLength)
                inputString = inputString.Substring(0, maxLength);
            // 检查敏感字符
            for (int i = 0; i < inputString.Length; i++)
            {
                // 取出一个字
                char tempChar = inputString[i];

                // Escaping happens after truncation, so the result can exceed maxLength. For
                // example, "<<<" with maxLength 3 becomes "&lt;&lt;&lt;", which is 12 characters.
                switch (tempChar)
                {
                    // Only these three characters are escaped; an ampersand or single quote is
                    // copied unchanged.
                    case '<':
                        retVal.Append("&lt;");
                        break;
                    case '>':
                        retVal.Append("&gt;");
                        break;
                    case '"':
                        retVal.Append("&quot;");
                        break;
                    default:
                        retVal.Append(inputString[i]);
                        break;
                }
            }
            return retVal.ToString();
        }
        #endregion

        #region 生成带缩略图名称的图片 +static void SaveSpecialImage(string bigImgFullName, string smallImgFullName, int maxWidth, int maxHeight, int Quality)
        /// <summary>
        /// 生成带缩略图名称的图片
        /// </summary>
        /// <param name="bigImgFullName">大图完整名称</param>
        /// <param name="smallImgFullName">小图完整名称</param>
        /// <param name="maxWidth">最大宽度</param>
        /// <param name="maxHeight">最大高度</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]  
        public static void SaveSpecialImage(string bigImgFullName, string smallImgFullName, int maxWidth, int maxHeight, int Quality)
        {
            // The source file stays open until sourceImage is disposed near the end of the method,
            // so callers delete it only after this call returns.
            Image sourceImage = Image.FromFile(bigImgFullName);

            //设置图片压缩质量
            EncoderParameters parameter = new EncoderParameters();
            // Quality goes to the encoder as a one-element long array; the callers in this file
            // pass 90 or 80.
            long[] codec = new long[1];
            codec[0] = Quality;
            EncoderParameter paras = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, codec);
            parameter.Param[0] = paras;
            ImageCodecInfo[] ImageCodecInfos = ImageCodecInfo.GetImageEncoders();
            ImageCodecInfo jpegICIinfo = null;

            bool found = false;
            for (int x = 0; x < ImageCodecInfos.Length; x++)
            {
                // found is true for every encoder that is not JPEG, so those are skipped and the
                // first encoder with MIME type "image/jpeg" is kept.
                found = (ImageCodecInfos[x].MimeType != "image/jpeg");
                if (found)
                    continue;

                jpegICIinfo = ImageCodecInfos[x];
                break;
            }
            // The source format is kept for the fallback save when no JPEG encoder exists.
            ImageFormat ImageFormats = sourceImage.RawFormat;

            //新图尺寸
            Size newSize = getNewImageSize(maxWidth, maxHeight, sourceImage.Width, sourceImage.Height);

            // The target bitmap is 24-bit RGB, so the output has no alpha channel.
            Bitmap smallBitmap = new Bitmap(newSize.Width, newSize.Height, PixelFormat.Format24bppRgb);
            Graphics graphics = Graphics.FromImage(smallBitmap);
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            // The whole source rectangle is drawn into the whole target, so the image is scaled to
            // exactly newSize.
            graphics.DrawImage(sourceImage, new Rectangle(0, 0, newSize.Width, newSize.Height), 0, 0, sourceImage.Width, sourceImage.Height, GraphicsUnit.Pixel);
            graphics.Dispose();

            if (jpegICIinfo != null)
            {
                // With the JPEG encoder the file is written as JPEG whatever extension
                // smallImgFullName has.
                smallBitmap.Save(smallImgFullName, jpegICIinfo, parameter);
            }
            else
            {
                smallBitmap.Save(smallImgFullName, ImageFormats);
            }
            sourceImage.Dispose();
            smallBitmap.Dispose();
        }
        #endregion

        #region 生成缩略图 +static string SaveLocalBigSmallPhoto(string tempFullImagePath, StructBigSmallPhoto photo)
        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="tempFullImagePath">要生成的临时文件完整名称</param>
        /// <param name="photo">文件实体类</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]  
        public static string SaveLocalBigSmallPhoto(string tempFullImagePath, StructBigSmallPhoto photo)
        {
            string photoName;
            string bigPhotoName, smallPhotoName;
            string result = string.Empty;
                // The big and small copies share one random name and differ only by folder.
                photoName = GetExtension(tempFullImagePath);

            //根据文件类型生成文件随机名称
            bigPhotoName = GetRandomName(photoName);
            // The small copy's folder is the mapped SmallPhotoPath, joined with "/" to the same
            // random name as the big copy.
            smallPhotoName = SiteHelper.MapPath(photo.SmallPhotoPath) + "/" + bigPhotoName;
            //给大图名称赋个初始值
            result = bigPhotoName;

            //保存文件
            try
            {
                // The big copy is written first, both from the same temporary file at quality 90;
                // if it throws, the small copy is not written and the temporary file is not
                // deleted.
                SaveSpecialImage(tempFullImagePath, SiteHelper.MapPath(photo.BigPhotoPath) + "/" + bigPhotoName, photo.BigWidth, photo.BigHeight, 90);
                SaveSpecialImage(tempFullImagePath, smallPhotoName, photo.SmallWidth, photo.SmallHeight, 90);
                //删除原图
                DeleteFile(tempFullImagePath);
            }
            catch { result = string.Empty; }
            // Any failure is swallowed and an empty string is returned. The upload remains in
            // that case.
            return result;
        }
        #endregion

        #region 生成普通图片 +static string SaveLocalPhoto(string tempFullImagePath, StructNormalPhoto photo)
        /// <summary>
        /// 生成普通图片
        /// </summary>
        /// <param name="tempFullImagePath">生成的临时文件完整名称</param>
        /// <param name="photo">文件实体类</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]  
        public static string SaveLocalPhoto(string tempFullImagePath, StructNormalPhoto photo)
        {
            string photoName = GetExtension(tempFullImagePath);
            string bigPhotoName = string.Empty, newPhotoLastName = string.Empty;
            string result = string.Empty;

            bigPhotoName = GetRandomName(photoName);
            newPhotoLastName = bigPhotoName;
            result = newPhotoLastName;

            //保存文件
            try
            {
                // The path is FilePath, PhotoPath and the random name joined with "/", with no
                // SiteHelper.MapPath call, and the image is saved at quality 80.
                SaveSpecialImage(tempFullImagePath, photo.FilePath + "/" + (photo.PhotoPath + "/" + newPhotoLastName), photo.Width, photo.Height, 80);
                //删除原图
                DeleteFile(tempFullImagePath);
            }
            catch { result = string.Empty; }
            // Only the random file name is returned, not its folder, or an empty string if saving
            // or deleting threw.
            return result;
        }
        #endregion
    }
}
