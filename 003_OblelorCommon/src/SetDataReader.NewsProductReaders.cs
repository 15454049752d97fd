/*
 * Fills template, news-class, news, product-class and product objects from the current reader row:
 * each method creates an empty object, copies named columns through its setters and returns it,
 * leaving the reader on the same row. Text columns read with as string give null for DBNull, while
 * int, double and DateTime casts throw on DBNull or on a column holding another type.
 */
using System;
using System.Data;

namespace Oblelor.Common
{
	/// <summary>
	/// 模板、新闻分类、新闻、商品分类、商品的读取
	/// </summary>
	public partial class SetDataReader
	{
		public static TemplateInfo SetTemplateInfo(IDataReader dr)
		{
			TemplateInfo info = new TemplateInfo();
			// Type is read as int and converted to TemplateType.
			SetTemplateType(info, (TemplateType)(int)dr["Type"]);
			SetTemplateName(info, dr["Name"] as string);
			return info;
		}

		public static NewsClassInfo SetNewsClassInfo(IDataReader dr)
		{
			NewsClassInfo info = new NewsClassInfo();
			SetNewsClassID(info, (int)dr["ClassID"]);
			SetNewsClassParentID(info, (int)dr["ParentID"]);
			SetNewsClassOrderID(info, (int)dr["OrderID"]);
			SetNewsClassSubCount(info, (int)dr["SubCount"]);
			SetNewsClassName(info, dr["ClassName"] as string);
			return info;
		}

		public static NewsShowInfo SetNewsShowInfo(IDataReader dr)
		{
			NewsShowInfo info = new NewsShowInfo();
			SetNewsShowID(info, (int)dr["ID"]);
			// NewsTitle, NewsImg, NewsIntroduction and NewsContent feed title, photo, description
			// and content, and CreateTime feeds the add time.
			SetNewsShowTitle(info, dr["NewsTitle"] as string);
			SetNewsShowClassID(info, (int)dr["ClassID"]);
			SetNewsShowOrderID(info, (int)dr["OrderID"]);
			SetNewsShowPhoto(info, dr["NewsImg"] as string);
			SetNewsShowRecommendType(info, (RecommendType)(int)dr["RecommendType"]);
			SetNewsShowDescription(info, dr["NewsIntroduction"] as string);
			SetNewsShowContent(info, dr["NewsContent"] as string);
			SetNewsShowAddTime(info, (DateTime)dr["CreateTime"]);
			// ClassName comes from the same row, so the reader's query has to supply it or the
			// indexer throws.
			SetNewsShowClassName(info, dr["ClassName"] as string);
			return info;
		}

		public static ProductClassInfo SetProductClassInfo(IDataReader dr)
		{
			ProductClassInfo info = new ProductClassInfo();
			SetProductClassID(info, (int)dr["ClassID"]);
			SetProductClassParentID(info, (int)dr["ParentID"]);
			// The order value comes from OrderNum here, not from OrderID as in the news class
			// reader.
			SetProductClassOrderID(info, (int)dr["OrderNum"]);
			SetProductClassSubCount(info, (int)dr["SubCount"]);
			SetProductClassName(info, dr["ClassName"] as string);
			return info;
		}

		public static ProductShowInfo SetProductShowInfo(IDataReader dr)
		{
			ProductShowInfo info = new ProductShowInfo();
			SetProductShowID(info, (int)dr["ProductID"]);
			SetProductShowTitle(info, dr["Title"] as string);
			SetProductShowClassID(info, (int)dr["ClassID"]);
			SetProductShowOrderID(info, (int)dr["OrderID"]);
			// The double unbox needs a boxed double exactly; a decimal or float column would
			// throw.
			SetProductShowPrice(info, (double)dr["BuyPrice"]);
			SetProductShowPhoto(info, dr["Photo"] as string);
			// The recommend, good and new flags are int columns converted to their enums.
			SetProductShowRecommendType(info, (RecommendType)(int)dr["IsRecommend"]);
			SetProductShowGoodType(info, (GoodType)(int)dr["IsGoood"]);
			SetProductShowNewType(info, (NewType)(int)dr["IsNew"]);
			SetProductShowDescription(info, dr["Description"] as string);
			SetProductShowClickSum(info, (int)dr["ClickSum"]);
			SetProductShowContent(info, dr["Content"] as string);
			// LastUpdateTime feeds the add time.
			SetProductShowAddTime(info, (DateTime)dr["LastUpdateTime"]);
			SetProductShowClassName(info, dr["ClassName"] as string);
			return info;
		}
	}
}
