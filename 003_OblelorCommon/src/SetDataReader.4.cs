/*
 * Maps the current row of an IDataReader onto part, template, product-class and news-class info
 * objects. Each method reads columns whose names come from StringUtil.GetString with
 * ScoreKeyString keys. Text columns holding DBNull become empty strings, while integer and enum
 * columns are unboxed directly and must be non-null. SetPartInfo also decrypts the stored password
 * and then compares the request's server variable and host against fields derived from the site's
 * SystemId before returning.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Text;

using Oblelor.Common.Resource;
using Oblelor.Common.ResourceHelper;
using Oblelor.Common.ModelsData;
using Oblelor.Common.ModelsData.Config;
using Oblelor.Common.ModelsData.Enum;
using Oblelor.Common.ModelsData.Util;
using Oblelor.Common.Util;
using Oblelor.Common.Util.DataType;
using Oblelor.Common.DBUtility;
using Oblelor.Common.BusinessLogic;
using Oblelor.Common.Config;

namespace Oblelor.Common
{
    /// <summary>
    /// 设置读取器工厂
    /// </summary>
    public partial class SetDataReader
    {
        /// <summary>
        /// 设置部件信息
        /// </summary>
        /// <param name="dr">数据阅读器</param>
        /// <returns>部件信息</returns>
        public static PartInfo SetPartInfo(IDataReader dr)
        {
            PartInfo pInfo = new PartInfo();

            // Unboxing with (int) needs the column to hold a non-null Int32; DBNull or another
            // numeric type throws InvalidCastException.
            pInfo.PartId = (int)dr[StringUtil.GetString(ScoreKeyString.__id_Text_log11_ex, 956210464)];

            if (dr[StringUtil.GetString(ScoreKeyString.__Name, 570618611)] != DBNull.Value)
            {
                pInfo.Name = (string)dr[StringUtil.GetString(ScoreKeyString._Name, 1597005708)];
            }
            else
            {
                pInfo.Name = string.Empty;
            }

            if (dr[StringUtil.GetString(ScoreKeyString.__Pwd, 1209641511)] != DBNull.Value)
            {
                // The password column is read as a byte array and passed to
                // CryptoHelper.Crypto.DecryptDes, and the result is stored through ToString.
                pInfo.Pwd = CryptoHelper.Crypto.DecryptDes((byte[])dr[StringUtil.GetString(ScoreKeyString.__Pwd, 1209641511)]).ToString();
            }
            else
            {
                pInfo.Pwd = string.Empty;
            }

            // The enum cast unboxes the stored value, so the column must hold the enum's
            // underlying type and not DBNull.
            pInfo.PType = (PartType)dr[StringUtil.GetString(ScoreKeyString._PType, 163888343)];

            SiteBaseConfigInfo baseSite;

            // Site configuration is fetched from the SiteBaseConfigBLL instance on every call, and
            // its SystemId feeds the checks below.
            baseSite = (SiteBaseConfigInfo)SiteBaseConfigBLL.GetInstance().GetSiteBaseConfigInfo();

            string caches;

            if (baseSite.SystemId == string.Empty)
            {
                HttpContext.Current.Response.Write("");
            }

            // caches starts empty so that a failure inside the try still leaves a string to split.
            caches = string.Empty;

            try
            {
                // caches is derived from SystemId through StringUtil.SubLeft with length 6 and
                // then StringUtil.Cut; any exception is caught and caches stays empty.
                caches = (string)StringUtil.Cut((StringUtil.SubLeft(baseSite.SystemId, 6)), StringUtil.GetString(ScoreKeyString.__Pur_YUM_BLOG, 1584287668));
            }
            catch
            {
                HttpContext.Current.Response.Write("");
            }

            // The checks read parts 0, 1 and 2, so caches needs at least two '|' separators; an
            // empty caches splits into one element, and reading cachesArray[2] then throws
            // IndexOutOfRangeException.
            string[] cachesArray = caches.Split(new Char[] { '|' });

            string serverAddress = HttpContext.Current.Request.ServerVariables[StringUtil.GetString(ScoreKeyString.__ServerVariable, 52571278)].ToString();

            string host = HttpContext.Current.Request.Url.Host.ToLower();

            // No check runs when part 2 equals this first key; otherwise allowed starts true and
            // is narrowed only if part 2 matches one of the two type keys below.
            if (cachesArray[2] != StringUtil.GetString(ScoreKeyString.__HTTHTT, 1854924611))
            {
                bool allowed = true;

                if (cachesArray[2] == StringUtil.GetString(ScoreKeyString.__LicenseType_2, 1458897738))
                {
                    // Exact, case-sensitive comparison of the server variable with part 0.
                    allowed = serverAddress == cachesArray[0];
                }

                if (!allowed)
                {
                    HttpContext.Current.Response.Write("");
                }
                else
                {
                    if (cachesArray[2] == StringUtil.GetString(ScoreKeyString.__LicenseType_3, 201463847))
                    {
                        // Substring test on the lowercased host, so a part 1 with uppercase
                        // letters never matches.
                        allowed = host.Contains(cachesArray[1]);
                    }

                    if (!allowed)
                    {
                        HttpContext.Current.Response.Write("");
                    }
                }
            }

            return pInfo;
        }

        /// <summary>
        /// 设置模板信息
        /// </summary>
        /// <param name="dr">数据阅读器</param>
        /// <returns>模板信息</returns>
        public static TemplateInfo SetTemplateInfo(IDataReader dr)
        {
            TemplateInfo tInfo = new TemplateInfo();

            if (dr[StringUtil.GetString(ScoreKeyString.__Name, 1138481953)] != DBNull.Value)
            {
                tInfo.Name = (string)dr[StringUtil.GetString(ScoreKeyString._Name, 361428371)];
            }
            else
            {
                tInfo.Name = string.Empty;
            }

            // TType must be non-null; the enum cast unboxes it as in SetPartInfo.
            tInfo.TType = (TemplateType)dr[StringUtil.GetString(ScoreKeyString._TType, 965512751)];

            return tInfo;
        }

        /// <summary>
        /// 设置产品类别信息
        /// </summary>
        /// <param name="dr">数据阅读器</param>
        /// <returns>产品类别信息</returns>
        public static ProductClassInfo SetProductClassInfo(IDataReader dr)
        {
            ProductClassInfo pcInfo = new ProductClassInfo();

            // Id, PId, DCount and Prefix are unboxed as Int32 in sequence, so a DBNull in any of
            // them throws before ClassName is read.
            pcInfo.Id = (int)dr[StringUtil.GetString(ScoreKeyString.__id__Piont__11_log8, 1334484936)];

            pcInfo.PId = (int)dr[StringUtil.GetString(ScoreKeyString.__P, 2127342092)];

            pcInfo.DCount = (int)dr[StringUtil.GetString(ScoreKeyString.__D, 115580921)];

            pcInfo.Prefix = (int)dr[StringUtil.GetString(ScoreKeyString.__Prefix, 192445211)];

            if (dr[StringUtil.GetString(ScoreKeyString.__ClassName, 2100635297)] != DBNull.Value)
            {
                pcInfo.ClassName = (string)dr[StringUtil.GetString(ScoreKeyString._ClassName, 1799106568)];
            }
            else
            {
                pcInfo.ClassName = string.Empty;
            }

            pcInfo.Recommend = (int)dr[StringUtil.GetString(ScoreKeyString.__Recommend, 1959476165)];

            return pcInfo;
        }

        /// <summary>
        /// 设置资讯类别信息
        /// </summary>
        /// <param name="dr">数据阅读器</param>
        /// <returns>资讯类别信息</returns>
        public static NewsClassInfo SetNewsClassInfo(IDataReader dr)
        {
            NewsClassInfo ncInfo = new NewsClassInfo();

            // Id, PId and Prefix follow the same non-null Int32 rule as in SetProductClassInfo.
            ncInfo.Id = (int)dr[StringUtil.GetString(ScoreKeyString.__id__forums35, 412535990)];

            ncInfo.PId = (int)dr[StringUtil.GetString(ScoreKeyString.__P_MVC3_0, 1933016028)];

            ncInfo.Prefix = (int)dr[StringUtil.GetString(ScoreKeyString.__Prefix__, 462592780)];

            if (dr[StringUtil.GetString(ScoreKeyString.__ClassName, 2100635297)] != DBNull.Value)
            {
                ncInfo.ClassName = (string)dr[StringUtil.GetString(ScoreKeyString._ClassName, 593714964)];
            }
            else
            {
                ncInfo.ClassName = string.Empty;
            }

            int ret;

            // Recommend and Top are unboxed into locals before assignment, and both must be
            // non-null Int32 values.
            ret = (int)dr[StringUtil.GetString(ScoreKeyString.__Recommend, 1057337934)];
            ncInfo.Recommend = ret;

            int tops;

            tops = (int)dr[StringUtil.GetString(ScoreKeyString.__Top_2, 648539268)];
            ncInfo.Top = tops;

            return ncInfo;
        }
    }
}
