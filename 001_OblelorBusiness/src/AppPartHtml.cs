using System;
using Oblelor.Common;
using Oblelor.Common.Config;
using Oblelor.Common.DataInterface;
using Oblelor.Common.Data.SCHC;
using Oblelor.Common.Config.SCHC;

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
            string hr = string.Empty;

            // Each part type yields its opening title markup. Most types read it from config by
            // key; a few get a fixed opening div; the rest get an empty string.
            switch (type)
            {
                case PartType.P1PlanPart:
                    hr = Tool.GetConfig("PartTypeP1Title");
                    break;
                case PartType.P2TextPart:
                    // Text and custom-script parts get a bare opening div instead of a configured
                    // title.
                    hr="<div>";
                    break;
                case PartType.P3Menu:
                    hr = Tool.GetConfig("PartTypeP3Title");
                    break;
                case PartType.P4InfoGraphics:
                    hr = Tool.GetConfig("PartTypeP4Title");
                    break;
                case PartType.P5Links:
                    hr = Tool.GetConfig("PartTypeP5Title");
                    break;
                case PartType.P7CarouselPart:
                    hr = Tool.GetConfig("PartTypeP7Title");
                    break;
                case PartType.P8CarouselPart2:
                    hr = Tool.GetConfig("PartTypeP8Title");
                    break;
                case PartType.P6CarouselPart:
                    hr = Tool.GetConfig("PartTypeP6Title");
                    break;
                case PartType.P9BlankHtmlPart:
                    hr = Tool.GetConfig("PartTypeP9Title");
                    break;
                case PartType.P10CustomScript:
                    hr="<div>";
                    break;
                // Reference parts get no title markup at all, and neither do P16Parts or unlisted
                // types.
                case PartType.P11RefPart:
                    break;
                case PartType.P12PeoplePart:
                    hr = Tool.GetConfig("PartTypeP12Title");
                    break;
                case PartType.P13SingleImgPart:
                    hr="<div class=\"imgDiv\">";
                    break;
                case PartType.P14Doc:
                    hr = Tool.GetConfig("PartTypeP14Title");
                    break;
                case PartType.P15SubPlan:
                    hr = Tool.GetConfig("PartTypeP15Title");
                    break;
                case PartType.P16Parts:
                    break;
                case PartType.P17Parts:
                    hr = Tool.GetConfig("PartTypeP17Title");
                    break;
                case PartType.P18Custom:
                    hr = Tool.GetConfig("PartTypeP18Title");
                    break;
                case PartType.P19CarouselPartWithTitle:
                    hr = Tool.GetConfig("PartTypeP19Title");
                    break;
                case PartType.P20AllPlans:
                    hr = Tool.GetConfig("PartTypeP20Title");
                    break;
                case PartType.P21MoveText:
                    hr = "<div class=\"txtMove\">";
                    break;
                case PartType.P22Faq:
                    hr = Tool.GetConfig("PartTypeP22Title");
                    break;
                default:
                    hr = string.Empty;
                    break;
            }

            return hr;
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
                case AlignType.LEFT:
                    str=" align=\"left\"";
                    break;
                case AlignType.CENTER:
                    str = " align=\"center\"";
                    break;
                case AlignType.RIGHT:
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
                case VAlignType.MIDDLE:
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

            // The site config is fetched on every call, so a change to GraphicsDir shows in the
            // next markup built.
            SiteBaseConfigInfo webSiteConfig = SiteBaseConfigBP.Instance().Get();

            // The folder passed to the format is the graphics root joined directly to GraphicsDir,
            // with no separator added between them.
            return string.Format(CNConstData.SPACE_BACKGROUND_STR, Tool.GetGraphicsPath(null) 
                + webSiteConfig.GraphicsDir, background);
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

            SiteBaseConfigInfo webSiteConfig = SiteBaseConfigBP.Instance().Get();

            return string.Format(CNConstData.TITLE_PRE_IMG_STR, Tool.GetGraphicsPath(null)              
                + webSiteConfig.GraphicsDir, imgName);
        }


        /// <summary>
        /// Get Target Type String FromDB
        /// </summary>
        /// <param name="type">Target Type Value</param>
        /// <returns></returns>
        public static string GetTargetTypeStr(TargetType type)
        {            
            // Any value other than _SELF opens in a new window.
            return (type == TargetType._SELF ? string.Empty : " target=\"_blank\"");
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
                SiteBaseConfigInfo webSiteConfig = SiteBaseConfigBP.Instance().Get();
                // The width and height fragments land inside the style attribute's value, after
                // the centring declarations. Whatever PartHtml returns for them becomes part of
                // that inline style.
                return string.Format(" style=\"background-image: url({0}/{1});background-repeat: no-repeat;background-position: center center;{2}{3}\"",
                    Tool.GetGraphicsPath(null) + webSiteConfig.GraphicsDir,
                    imgFile,
                    PartHtml.GetImgWidth(width),
                    PartHtml.GetImgHeight(height));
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
                SiteBaseConfigInfo webSiteConfig = SiteBaseConfigBP.Instance().Get();
                // No separator is inserted between GraphicsProductDir and imgFile, unlike the
                // other image helpers that put "/" between folder and file. So the product folder
                // setting must end with a separator, or the file name must start with one.
                return " src=\"" + Tool.GetGraphicsPath(null)
                    + webSiteConfig.GraphicsProductDir + imgFile + "\"" + PartHtml.GetImgWidth(width) + PartHtml.GetImgHeight(height);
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
                SiteBaseConfigInfo webSiteConfig = SiteBaseConfigBP.Instance().Get();

                // Folder and file are joined with "/", and the width and height fragments follow
                // the closing quote of src.
                return string.Format(" src=\"{0}/{1}\"{2}{3}",
                    Tool.GetGraphicsPath(null) + webSiteConfig.GraphicsDir,
                    imgFile,
                    PartHtml.GetImgWidth(width),
                    PartHtml.GetImgHeight(height)
                    );
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
