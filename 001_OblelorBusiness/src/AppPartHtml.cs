using System;
using Oblelor.Common;
using Oblelor.Common.Config;

namespace Oblelor.Business
{
    public partial class AppPartHtml
    {                
        /// <summary>
        /// Get Part Type String FromDB
        /// </summary>
        /// <param name="type">Part Type Value</param>
        /// <returns></returns>
        public static string GetPartTypeStr(PartType type)
        {
            // The part type's own name: the titles the other code base read from its config are
            // not part of this one.
            return type.ToString();
        }

        /// <summary>
        /// Get Align Type String FromDB
        /// </summary>
        /// <param name="type">Align Type Value</param>
        /// <returns></returns>
        public static string GetAlignTypeStr(AlignType type)
        {            
            string str = string.Empty;

            switch (type)
            {
                // Every attribute string starts with a space so callers can append it straight
                // after a tag name or another attribute. Unlisted values give an empty string.
                case AlignType.Left:
                    str=" align=\"left\"";
                    break;
                case AlignType.Center:
                    str = " align=\"center\"";
                    break;
                case AlignType.Right:
                    str = " align=\"right\"";
                    break;
            }
            
            return str;
        }

        /// <summary>
        /// Get VAlign Type String FromDB
        /// </summary>
        /// <param name="type">VAlign Type Value</param>
        /// <returns></returns>
        public static string GetVAlignTypeStr(VAlignType type)
        {            
            string str = string.Empty;

            switch (type)
            {
                // Unlisted values give an empty string, so no vAlign attribute is written.
                case VAlignType.Top:
                    str = " vAlign=\"top\"";
                    break;
                case VAlignType.Middle:
                    str = " vAlign=\"middle\"";
                    break;
                case VAlignType.Bottom:
                    str = " vAlign=\"bottom\"";
                    break;
            }

            return str;
        }

        /// <summary>
        /// Get Width String FromDB
        /// </summary>
        /// <param name="width">Width String Value</param>
        /// <returns></returns>
        public static string GetWidthStr(string width)
        {            
            // Only string.Empty suppresses the attribute. A null width is not equal to
            // string.Empty, so it yields an empty attribute, width="". For example, "100" gives "
            // width=\"100\"".
            return width == string.Empty ? string.Empty : " width=\"" + width + "\"";
        }

        /// <summary>
        /// Get Height String FromDB
        /// </summary>
        /// <param name="height">Height String Value</param>
        /// <returns></returns>
        public static string GetHeightStr(string height)
        {            
            // Same rule as width: only string.Empty omits the attribute, and null produces
            // height="".
            return height == string.Empty ? string.Empty : " height=\"" + height + "\"";
        }

        /// <summary>
        /// Get BGColor String  FromDB
        /// </summary>
        /// <param name="bgcolor">BGColor String  Value</param>
        /// <returns></returns>
        public static string GetBgColorStr(string bgcolor)
        {            
            // Same rule as width: only string.Empty omits the attribute, and null produces
            // bgcolor="".
            return bgcolor == string.Empty ? string.Empty : " bgcolor=\"" + bgcolor + "\"";
        }

        /// <summary>
        /// Get BackGround str
        /// </summary>
        /// <param name="background"></param>
        /// <returns></returns>
        public static string GetBackGroundStr(string background)
        {
            // An empty name means no background, and no site config is read.
            if (background == string.Empty)
                return string.Empty;

            // The site config is fetched on every call, so a change to BigPhotoPath shows in the
            // next markup built.
            SiteBaseConfigInfo webSiteConfig = SiteBaseConfigs.GetBaseConfig();

            // The folder passed to the format is the site path joined to BigPhotoPath, without
            // its trailing separator.
            return string.Format(" background=\"{0}/{1}\"", SiteHelper.SitePath
                + webSiteConfig.BigPhotoPath.TrimEnd('/'), background);
        }

        /// <summary>
        /// Get Title preImg
        /// </summary>
        /// <param name="imgName"></param>
        /// <returns></returns>
        public static string GetTitlePreImg(string imgName)
        {
            // An empty image name returns nothing before any config lookup.
            if (imgName == string.Empty)
                return string.Empty;

            SiteBaseConfigInfo webSiteConfig = SiteBaseConfigs.GetBaseConfig();

            return string.Format("<img src=\"{0}/{1}\" />", SiteHelper.SitePath
                + webSiteConfig.BigPhotoPath.TrimEnd('/'), imgName);
        }


        /// <summary>
        /// Get Target Type String FromDB
        /// </summary>
        /// <param name="type">Target Type Value</param>
        /// <returns></returns>
        public static string GetTargetTypeStr(TargetType type)
        {            
            // Any value other than MyWindow opens in a new window.
            return (type == TargetType.MyWindow ? string.Empty : " target=\"_blank\"");
        }

        /// <summary>
        /// Get Img String FromDB
        /// </summary>
        /// <param name="imgFile">ImgFile</param>
        /// <param name="width">Width</param>
        /// <param name="height">height</param>
        /// <returns></returns>
        public static string GetImgStr(string imgFile, string width, string height)
        {
            // An empty file name gives no style attribute, and the width and height are ignored.
            if (imgFile != string.Empty)
            {                
                SiteBaseConfigInfo webSiteConfig = SiteBaseConfigs.GetBaseConfig();
                // The width and height fragments land inside the style attribute's value, after
                // the centring declarations. Whatever GetWidthStr and GetHeightStr return for them becomes part of
                // that inline style.
                return string.Format(" style=\"background-image: url({0}/{1});background-repeat: no-repeat;background-position: center center;{2}{3}\"",
                    SiteHelper.SitePath + webSiteConfig.BigPhotoPath.TrimEnd('/'),
                    imgFile,
                    GetWidthStr(width),
                    GetHeightStr(height));
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get Border String FromDB
        /// </summary>
        /// <param name="color">Border Color String Value</param>
        /// <returns></returns>
        public static string GetBorderStr(string color)
        {            
            // Same rule as width: only string.Empty omits the attribute, and null produces an
            // empty border attribute.
            return color == string.Empty ? string.Empty : " border=\"" + color + "\"";
        }


        /// <summary>
        /// Get Image Product String FromDB
        /// </summary>
        /// <param name="imgFile">ImgFile</param>
        /// <param name="width">Width</param>
        /// <param name="height">height</param>
        /// <returns></returns>
        public static string GetImgProductStr(string imgFile, string width, string height)
        {
            if (imgFile != string.Empty)
            {
                SiteBaseConfigInfo webSiteConfig = SiteBaseConfigs.GetBaseConfig();
                // No separator is inserted between SmallPhotoPath and imgFile, so the small photo
                // folder setting must end with a separator, or the file name must start with one.
                return " src=\"" + SiteHelper.SitePath
                    + webSiteConfig.SmallPhotoPath + imgFile + "\"" + GetWidthStr(width) + GetHeightStr(height);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get Image Resource String FromDB
        /// </summary>
        /// <param name="imgFile">ImgFile</param>
        /// <param name="width">Width</param>
        /// <param name="height">height</param>
        /// <returns></returns>
        public static string GetImgResourceStr(string imgFile, string width, string height)
        {
            if (imgFile != string.Empty)
            {                
                SiteBaseConfigInfo webSiteConfig = SiteBaseConfigs.GetBaseConfig();

                // Folder and file are joined with "/", and the width and height fragments follow
                // the closing quote of src.
                return string.Format(" src=\"{0}/{1}\"{2}{3}",
                    SiteHelper.SitePath + webSiteConfig.BigPhotoPath.TrimEnd('/'),
                    imgFile,
                    GetWidthStr(width),
                    GetHeightStr(height)
                    );
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
