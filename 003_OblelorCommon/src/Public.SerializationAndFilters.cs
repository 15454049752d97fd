/*
 * Computes a bounded image size, turns objects into bytes and back with BinaryFormatter, and
 * strips markup from HTML text with case-insensitive regular expressions. The tag filters chain:
 * TagFilter runs FilterIframe, then FilterFrameset, then its own script, object, embed and applet
 * pattern. The event-attribute, style-expression and link-protocol filters are separate calls that
 * a caller combines.
 */
using System.Security;
using System.Runtime.CompilerServices;
using System.Web;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

namespace Oblelor.Common
{
    public sealed partial class Public
    {
        /// <summary>
        /// 按最大宽高等比缩放后的图片尺寸（不放大）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Size getNewImageSize(int maxWidth, int maxHeight, int width, int height)
        {
            // A limit of zero or less means no limit on that axis; when both sides already fit,
            // the original size comes back unchanged, so an image is never enlarged.
            if ((maxWidth <= 0 || width <= maxWidth) && (maxHeight <= 0 || height <= maxHeight))
            {
                return new Size(width, height);
            }
            // The smaller ratio wins so both sides fit, and with no width limit the width ratio
            // starts at double.MaxValue. Example: 800x600 into 400x400 gives 0.5 and 0.667, so 0.5
            // is used and the result is 400x300.
            double scale = maxWidth > 0 ? (double)maxWidth / width : double.MaxValue;
            if (maxHeight > 0 && (double)maxHeight / height < scale)
            {
                scale = (double)maxHeight / height;
            }
            // The cast to int truncates, which could give 0 for a very thin image, so each side is
            // held at least 1 pixel.
            return new Size(System.Math.Max(1, (int)(width * scale)), System.Math.Max(1, (int)(height * scale)));
        }

        /// <summary>
        /// 序列化对象为二进制数据（存入 Access 的二进制字段）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] SerializeData(object data)
        {
            // Null in gives null out, matching DeserializeData, which returns null for null or
            // empty bytes.
            if (data == null)
            {
                return null;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, data);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 由二进制数据还原对象
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object DeserializeData(byte[] data)
        {
            // Empty arrays count as null, so an empty binary field reads back as null instead of
            // reaching Deserialize with no data.
            if (data == null || data.Length == 0)
            {
                return null;
            }
            using (MemoryStream ms = new MemoryStream(data))
            {
                return new BinaryFormatter().Deserialize(ms);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FilterFrameset(string content)
        {
            // Removes opening and closing frameset tags and any frame tag with its attributes; the
            // text between them stays.
            return Regex.Replace(content, "<(/?)frameset[^>]*>|<frame[^>]*>", string.Empty, RegexOptions.IgnoreCase);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FilterIframe(string content)
        {
            // The first alternative removes an iframe up to the first closing tag, with Singleline
            // letting it span lines; the second removes an opening iframe tag that has no closing
            // tag.
            return Regex.Replace(content, "<iframe(?:(?!</iframe>).)*</iframe>|<iframe[^>]*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>
        /// 去除样式中的 expression(...) 代码
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CodeFilter(string text)
        {
            // Only the word expression and its opening parenthesis are removed; the argument text
            // and closing parenthesis remain.
            return Regex.Replace(text, "expression\\s*\\(", string.Empty, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 去除标签中的 on 事件属性
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string OnFilter(string text)
        {
            // A match keeps the tag start captured as $1 and drops one on-attribute with its
            // double-quoted, single-quoted or bare value. Example: <img src=a onclick="x()">
            // becomes <img src=a>.
            return Regex.Replace(text, "(<[^>]+?)\\s+on[a-zA-Z]+\\s*=\\s*(\"[^\"]*\"|'[^']*'|[^\\s>]*)", "$1", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 去除 script、iframe、frameset、object 等标签
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TagFilter(string text)
        {
            // Each pass feeds the next, so iframe and frameset tags are gone before the script
            // pattern runs.
            text = FilterFrameset(FilterIframe(text));
            // A whole script element is removed with its body; object, embed, applet and lone
            // script tags lose only the tag, opening or closing.
            return Regex.Replace(text, "<script(?:(?!</script>).)*</script>|<(/?)(script|object|embed|applet)[^>]*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>
        /// 去除链接中的 javascript:、vbscript: 协议
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UrlFilter(string text)
        {
            // Only the scheme name and its colon go; the rest of the link text stays.
            return Regex.Replace(text, "(javascript|vbscript)\\s*:", string.Empty, RegexOptions.IgnoreCase);
        }
    }
}
