/*
 * Provides static string helpers: decoding a separator-delimited list of numbers into ASCII text,
 * neutralising HTML tags outside an allowlist, shortening text by display width, splitting
 * comma-separated tags and case-insensitive regex replacement. Each method is independent, shares
 * no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Management;
using System.Runtime.CompilerServices;
using System.Web;
using System.Security.Cryptography;

namespace Oblelor.Common {
    public sealed partial class Public {
        #region 将字符串解码(采用通用方法解密明文存储的ConfigurationString)

        /// <summary>
        /// 将字符串解码(采用通用方法解密明文存储的ConfigurationString)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string StringDecode(string str) {
            // A null argument throws here. Whitespace-only input gives null instead of a string.
            if (str.Trim() == string.Empty) {
                return null;
            }
            // The single separator character, built from its numeric code.
            char[] splitChar = new char[1] { (char)88 };

            string encodeString = "";
            // Text after the last separator is never read. The loop stops at Length - 1, so
            // "a<sep>b<sep>" gives two codes.
            string[] parts = str.Split(splitChar);
            if (parts.Length == 1) {
                // Input with no separator is rejected with an empty-message exception.
                throw new Exception("");
            }
            int partCount = parts.Length - 1;
            byte[] codes = new byte[partCount];
            byte[] bytes;
            for (int i = 0; i < parts.Length - 1; i++) {
                // A part that is not an integer makes Convert.ToInt32 throw FormatException.
                int temp = Convert.ToInt32(parts[i]);
                // Each value is shifted down by an offset that depends on its position and on the
                // number of parts. For partCount 3, i = 0 subtracts 0 and i = 1 subtracts
                // 1*(6-1+9) = 14. The byte cast keeps only the low eight bits.
                codes[i] = (byte)(temp - i * (2 * partCount - i + 9));
            }
            // The result is the ASCII reading of codes. Bytes above 127 come out as '?'.
            bytes = System.Text.ASCIIEncoding.ASCII.GetBytes(System.Text.ASCIIEncoding.ASCII.GetString(codes));
            encodeString = System.Text.ASCIIEncoding.ASCII.GetString(bytes);
            return encodeString;
        }

        #endregion

        #region 过滤Html代码,除开style及其它属性
        /// <summary>
        /// 过滤Html代码,除开style及其它属性
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FilterHtmlWithout(string str) {
            string decontent = str;
            // Matches any tag whose name is not in the allowlist. It also matches an allowlisted
            // tag if it carries an on...= attribute, such as <img onerror=...>. Because of \b,
            // <abbr> does not count as <a>.
            string Text = "<(?!(?:img|p|div|span|br|embed|param|/p|/div|/span|/embed|a|font|b|u|i|strong|/b|/u|/i|/a|/strong|/param|table|/table|tr|td|/tr|/td|th|/th|tbody|/tbody|thead|/thead|ul|/ul|li|/li|ol|/ol|tfoot|/tfoot|/font)\\b(?![^>]*[\\s/]on\\w+\\s*=))[^>]*>";
            Regex re = new Regex(Text, RegexOptions.IgnoreCase);
            MatchCollection mc = re.Matches(decontent);
            int[] i = new int[mc.Count];
            string[] mark = new string[mc.Count];
            for (int j = 0; j < mc.Count; j++) {
                mark[j] = mc[j].Value;
                // This check only sees exact "<a ", "<A ", "<img " and "<IMG " text. Those matches
                // are deleted, and all other matches are shown as escaped text.
                if (mc[j].Value.Contains("<a ") || mc[j].Value.Contains("<A ") || mc[j].Value.Contains("<img ") || mc[j].Value.Contains("<IMG ")) {
                    // String.Replace changes every copy of the same tag text at once. A later
                    // identical match then finds nothing left to replace.
                    decontent = decontent.Replace(mc[j].Value, "");
                } else {
                    mark[j] = mc[j].Value.Replace("<", "&lt;").Replace(">", "&gt;");
                    decontent = decontent.Replace(mc[j].Value, mark[j]);
                }
            }
            return decontent;
        }
        #endregion

        #region 截取字符串
        /// <summary>
        /// 截取字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string StringTrim(string str, int length) {
            // One character is tested at a time. ASCII letters, digits, space and the listed
            // punctuation count as width 1, and every other character counts as width 2.
            Regex re = new Regex("^([a-zA-Z0-9,.?!'_;:')(\" {}] {0,11})+", RegexOptions.Compiled);
            char[] chars = str.ToCharArray();
            StringBuilder builder = new StringBuilder();
            bool b;
            bool firstIsCharacter = false;
            int flength = 0;
            for(int i = 0; i < chars.Length; i++) {
                // The limit is checked before a character is added, so the last character can pass
                // it. With length 3, "abcde" keeps "abcd".
                if (flength > length) { break; }
                if (i == 0) {
                    b = re.IsMatch(chars[i].ToString());
                    if (b) {
                        firstIsCharacter = true;
                        builder.Append(chars[i]);
                        flength++;
                    } else {
                        firstIsCharacter = false;
                        builder.Append(chars[i]);
                        flength += 2;
                    }
                }else {
                    b = re.IsMatch(chars[i].ToString());
                    // Both branches count width in the same way, so firstIsCharacter does not
                    // change the result.
                    if (firstIsCharacter) {
                        if (b) {
                            builder.Append(chars[i]);
                            flength++;
                        } else {
                            builder.Append(chars[i]);
                            flength += 2;
                        }
                    } else {
                        if (b) {
                            builder.Append(chars[i]);
                            flength++;
                        } else {
                            builder.Append(chars[i]);
                            flength += 2;
                        }
                    }
                }
                
            }
            string temp = builder.ToString();
            // Only shortened text loses its trailing spaces and gets "..." added.
            if (temp != str) {
                temp = temp.Trim() + "...";
            }
            return temp;
        }
        #endregion

        #region 字符串转标签
        /// <summary>
        /// 字符串转标签
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetTags(string str) {
            List<string> result = new List<string>();
            string[] tag;
            if (str != null) {
                // Full-width commas are turned into ASCII commas so both kinds split the tags.
                str = str.Replace(string.Intern("，"), string.Intern(","));
                tag = str.Split(',');
                for (int i = 0; i < tag.Length; i++) {
                    if (tag[i].Trim() != string.Empty) {
                        // Blank entries are skipped. Only space characters are trimmed, so tabs
                        // stay, and duplicate tags are kept.
                        result.Add(tag[i].TrimStart(' ').TrimEnd(' '));
                    }
                }
            }
            return result;
        }

        #endregion

        #region 正则表达式替换字符串
        /// <summary>
        /// 正则表达式替换字符串
        /// </summary>
        /// <param name="source"></param>
        /// <param name="regex"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Replace(string source, string regex, string key) {
            // The key may use substitutions such as $1. A bad pattern throws ArgumentException.
            string returnmaster = Regex.Replace(source, regex, key, RegexOptions.IgnoreCase);
            return returnmaster;
        }
        #endregion
    }
}
