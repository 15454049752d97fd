/*
 * Copies the current row of an open data reader into a news or product display entity, one column
 * at a time. Each column is looked up by the name of a NewsFields or ProductsFields member, so
 * those member names must match the result set's column names. The caller must already have moved
 * the reader onto a row with Read. Neither method moves the reader, so one call maps exactly one
 * row. A SQL NULL leaves numeric, date and enum properties at their defaults, while text
 * properties become empty strings.
 */
using System;
using Oblelor.Common.Entity;
using System.Data;
using System.Runtime.CompilerServices;

namespace Oblelor.Common
{
    /// <summary>
    /// 公用设置实体方法
    /// </summary>
    public partial class SetDataReader
    {
        /// <summary>
        /// 新闻列表显示实体
        /// </summary>
        /// <param name="dr">公用数据库查询实体</param>
        /// <returns>新闻列表显示实体</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NewsShowInfo SetNewsShowInfo(IDataReader dr)
        {
            // A new entity is built on each call, so any property whose column is NULL keeps
            // whatever default NewsShowInfo gives it.
            NewsShowInfo info = new NewsShowInfo();
            // Each column is read twice, once to test for DBNull and once to take the value. The
            // test is needed because casting DBNull.Value to int would throw.
            if (dr[NewsFields.NewID.ToString()] != DBNull.Value)
            {
                // This is an unboxing cast, so the column must come back as a 32-bit integer. A
                // bigint or smallint column would throw InvalidCastException rather than convert.
                info.NewID = (int)dr[NewsFields.NewID.ToString()];
            }
            if (dr[NewsFields.BrandtypeID.ToString()] != DBNull.Value)
            {
                info.BrandtypeID = (int)dr[NewsFields.BrandtypeID.ToString()];
            }
            if (dr[NewsFields.SeriesID.ToString()] != DBNull.Value)
            {
                info.SeriesID = (int)dr[NewsFields.SeriesID.ToString()];
            }
            if (dr[NewsFields.Url.ToString()] != DBNull.Value)
            {
                info.Url = (string)dr[NewsFields.Url.ToString()];
            }
            else
            {
                // Text columns are set to an empty string on NULL, so display code can use them
                // without null checks.
                info.Url = "";
            }
            if (dr[NewsFields.ImageUrlSmall.ToString()] != DBNull.Value)
            {
                info.ImageUrlSmall = (string)dr[NewsFields.ImageUrlSmall.ToString()];
            }
            else
            {
                info.ImageUrlSmall = "";
            }
            if (dr[NewsFields.Title.ToString()] != DBNull.Value)
            {
                info.Title = (string)dr[NewsFields.Title.ToString()];
            }
            else
            {
                info.Title = "";
            }
            if (dr[NewsFields.Abstract.ToString()] != DBNull.Value)
            {
                info.Abstract = (string)dr[NewsFields.Abstract.ToString()];
            }
            else
            {
                info.Abstract = "";
            }
            if (dr[NewsFields.PublisherName.ToString()] != DBNull.Value)
            {
                info.PublisherName = (string)dr[NewsFields.PublisherName.ToString()];
            }
            else
            {
                info.PublisherName = "";
            }
            if (dr[NewsFields.DtPublish.ToString()] != DBNull.Value)
            {
                // A NULL publish date leaves DtPublish at its default rather than setting any
                // marker value.
                info.DtPublish = (DateTime)dr[NewsFields.DtPublish.ToString()];
            }
            if (dr[NewsFields.HitCountTotal.ToString()] != DBNull.Value)
            {
                info.HitCountTotal = (int)dr[NewsFields.HitCountTotal.ToString()];
            }
            if (dr[NewsFields.IsHaveThumbnail.ToString()] != DBNull.Value)
            {
                info.IsHaveThumbnail = (int)dr[NewsFields.IsHaveThumbnail.ToString()];
            }
            if (dr[NewsFields.Recommend.ToString()] != DBNull.Value)
            {
                // The cast does not check the value against the enum's named members, so a stored
                // 7 becomes (RecommendType)7 even if no member has that value. The boxed value
                // must also match the enum's underlying type exactly.
                info.Recommend = (RecommendType)dr[NewsFields.Recommend.ToString()];
            }
            return info;
        }

         /// <summary>
        /// 产品列表实体
        /// </summary>
        /// <param name="dr">公用数据库查询实体</param>
        /// <returns>产品列表实体</returns>
         [MethodImpl(MethodImplOptions.NoInlining)]
        public static ProductShowInfo SetProductShowInfo(IDataReader dr)
        {
            // Follows the same pattern as the news mapping, applied to the product columns.
            ProductShowInfo info = new ProductShowInfo();
            if (dr[ProductsFields.ProductID.ToString()] != DBNull.Value)
            {
                info.ProductID = (int)dr[ProductsFields.ProductID.ToString()];
            }
            if (dr[ProductsFields.ClassID.ToString()] != DBNull.Value)
            {
                info.ClassID = (int)dr[ProductsFields.ClassID.ToString()];
            }
            if (dr[ProductsFields.Url.ToString()] != DBNull.Value)
            {
                info.Url = (string)dr[ProductsFields.Url.ToString()];
            }
            else
            {
                info.Url = "";
            }
            if (dr[ProductsFields.ImageUrlSmall.ToString()] != DBNull.Value)
            {
                info.ImageUrlSmall = (string)dr[ProductsFields.ImageUrlSmall.ToString()];
            }
            else
            {
                info.ImageUrlSmall = "";
            }

             if (dr[ProductsFields.CountImage.ToString()] != DBNull.Value)
             {
                 info.CountImage = (int)dr[ProductsFields.CountImage.ToString()];
             }
             else
             {
                 // The image count is set to 0 on NULL. ProductID and ClassID are simply left at
                 // their defaults instead.
                 info.CountImage = 0;
             }

            if (dr[ProductsFields.Title.ToString()] != DBNull.Value)
            {
                info.Title = (string)dr[ProductsFields.Title.ToString()];
            }
            else
            {
                info.Title = "";
            }
            if (dr[ProductsFields.Author.ToString()] != DBNull.Value)
            {
                info.Author = (string)dr[ProductsFields.Author.ToString()];
            }
            else
            {
                info.Author = "";
            }
            if (dr[ProductsFields.Summary.ToString()] != DBNull.Value)
            {
                info.Summary = (string)dr[ProductsFields.Summary.ToString()];
            }
            else
            {
                info.Summary = "";
            }

            if (dr[ProductsFields.DtPublish.ToString()] != DBNull.Value)
            {
                // As with news, the stored value must already be a DateTime; a date held as text
                // would fail the cast.
                info.DtPublish = (DateTime)dr[ProductsFields.DtPublish.ToString()];
            }
            if (dr[ProductsFields.New.ToString()] != DBNull.Value)
            {
                // New and GoodType are unboxed straight into their enum types, so the same
                // unchecked-value rule as Recommend applies to them.
                info.New = (NewType)dr[ProductsFields.New.ToString()];
            }
            if (dr[ProductsFields.GoodType.ToString()] != DBNull.Value)
            {
                info.GoodType = (GoodType)dr[ProductsFields.GoodType.ToString()];
            }
            if (dr[ProductsFields.Recommend.ToString()] != DBNull.Value)
            {
                info.Recommend = (RecommendType)dr[ProductsFields.Recommend.ToString()];
            }

            return info;
        }
    }
}
