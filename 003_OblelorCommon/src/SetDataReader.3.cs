/*
 * Builds a PageInfo from the row an IDataReader currently points at, reading each column by name
 * and copying it into the matching property. The method never calls Read, so the caller must
 * already have moved the reader onto a row, and each call maps exactly that one row. Every column
 * named here must be present in the result set. A column holding DBNull leaves its property at
 * PageInfo's own default, except the translated names and CSS fields, which fall back to an empty
 * string.
 */
using System;
using System.Data;

namespace Oblelor.Common
{
    /// <summary>
    /// Data Reader IDateReader代替DataReader
    /// </summary>
    public partial class SetDataReader
    {
        /// <summary>
        /// 页面基本信息
        /// </summary>
        /// <param name="dr">IDataReader</param>
        /// <returns>PageInfo</returns>
        public static PageInfo SetPageInfo(IDataReader dr)
        {
            // A fresh model is made on each call, so any property whose column is DBNull keeps the
            // value PageInfo gives it on construction.
            PageInfo model = new PageInfo();
            // Convert.ToInt32 accepts any convertible numeric type or numeric string, unlike the
            // direct casts used further down.
            if (dr["PageId"] != DBNull.Value) { model.PageId = Convert.ToInt32(dr["PageId"]); }
            if (dr["PageName"] != DBNull.Value) { model.PageName = Convert.ToString(dr["PageName"]); }
            if (dr["PageUrl"] != DBNull.Value) { model.PageUrl = Convert.ToString(dr["PageUrl"]); }
            if (dr["PageIcon"] != DBNull.Value) { model.PageIcon = Convert.ToString(dr["PageIcon"]); }
            // This is an unboxing cast, so it works only when the boxed value's type matches
            // PageType's underlying type. For example, a value boxed as long for an int-backed
            // enum throws InvalidCastException.
            if (dr["PageType"] != DBNull.Value) { model.PageType = (PageType)dr["PageType"]; }
            if (dr["TargetType"] != DBNull.Value) { model.TargetType = (TargetType)dr["TargetType"]; }
            // A direct (int) unbox needs the provider to return exactly an Int32. A long, short or
            // decimal value throws here, where Convert.ToInt32 would not.
            if (dr["SortNum"] != DBNull.Value) { model.SortNum = (int)dr["SortNum"]; }
            if (dr["RelatedPageId"] != DBNull.Value) { model.RelatedPageId = (int)dr["RelatedPageId"]; }
            // The flag is stored as an integer, and only 1 maps to true. Any other integer, such
            // as 0 or 2, maps to false. The value must still be boxed as Int32 for the cast to
            // succeed.
            if (dr["SiglePage"] != DBNull.Value) { model.SiglePage = (int)dr["SiglePage"] == 1 ? true : false; }
            // The (bool) unbox expects the column to come back as a Boolean, such as a SQL bit. An
            // integer 0 or 1 would throw.
            if (dr["NewType"] != DBNull.Value) { model.NewType = (bool)dr["NewType"]; }
            if (dr["HideInMenu"] != DBNull.Value) { model.HideInMenu = (bool)dr["HideInMenu"]; }
            if (dr["HideButton"] != DBNull.Value) { model.HideButton = (bool)dr["HideButton"]; }
            if (dr["HideSubMenu"] != DBNull.Value) { model.HideSubMenu = (bool)dr["HideSubMenu"]; }
            if (dr["IsActive"] != DBNull.Value) { model.IsActive = (bool)dr["IsActive"]; }
            if (dr["ModuleId"] != DBNull.Value) { model.ModuleId = (int)dr["ModuleId"]; }
            // Unlike the fields above, these translated text and CSS fields are set to
            // string.Empty on DBNull. After this method they therefore always hold a non-null
            // string.
            if (dr["TlPageName"] != DBNull.Value) { model.TlPageName = Convert.ToString(dr["TlPageName"]); } else { model.TlPageName = string.Empty; }
            if (dr["TlPageName2"] != DBNull.Value) { model.TlPageName2 = Convert.ToString(dr["TlPageName2"]); } else { model.TlPageName2 = string.Empty; }
            if (dr["TlMenuName"] != DBNull.Value) { model.TlMenuName = Convert.ToString(dr["TlMenuName"]); } else { model.TlMenuName = string.Empty; }
            if (dr["TlMenuName2"] != DBNull.Value) { model.TlMenuName2 = Convert.ToString(dr["TlMenuName2"]); } else { model.TlMenuName2 = string.Empty; }
            if (dr["TlMenuDesc"] != DBNull.Value) { model.TlMenuDesc = Convert.ToString(dr["TlMenuDesc"]); } else { model.TlMenuDesc = string.Empty; }
            if (dr["CssId"] != DBNull.Value) { model.CssId = Convert.ToString(dr["CssId"]); } else { model.CssId = string.Empty; }
            if (dr["CssClass"] != DBNull.Value) { model.CssClass = Convert.ToString(dr["CssClass"]); } else { model.CssClass = string.Empty; }
            // This is the same unboxing rule as PageType: the stored type must match DefaultType's
            // underlying type.
            if (dr["DefaultType"] != DBNull.Value) { model.DefaultType = (DefaultType)dr["DefaultType"]; }
            //PageCategory
            if (dr["PageCategory"] != DBNull.Value) { model.PageCategory = dr["PageCategory"].ToString(); }
            //ShortName
            if (dr["ShortName"] != DBNull.Value) { model.ShortName = dr["ShortName"].ToString(); }
            //AppendParam
            if (dr["AppendParam"] != DBNull.Value) { model.AppendParam = dr["AppendParam"].ToString(); }
            //Buttons
            if (dr["Buttons"] != DBNull.Value) { model.Buttons = dr["Buttons"].ToString(); }
            //NewButtons
            if (dr["NewButtons"] != DBNull.Value) { model.NewButtons = dr["NewButtons"].ToString(); }
            //PortalInfo
            if (dr["PortalInfo"] != DBNull.Value) { model.PortalInfo = dr["PortalInfo"].ToString(); }
            //ListInfo
            if (dr["ListInfo"] != DBNull.Value) { model.ListInfo = dr["ListInfo"].ToString(); }
            //NewListInfo
            if (dr["NewListInfo"] != DBNull.Value) { model.NewListInfo = dr["NewListInfo"].ToString(); }
            //FormInfo
            if (dr["FormInfo"] != DBNull.Value) { model.FormInfo = dr["FormInfo"].ToString(); }
            //HelpInfo
            if (dr["HelpInfo"] != DBNull.Value) { model.HelpInfo = dr["HelpInfo"].ToString(); }
            //是否显示
            if (dr["ShowNum"] != DBNull.Value) { model.ShowNum = Convert.ToInt32(dr["ShowNum"]); }
            //安排菜单
            if (dr["ShowGroup"] != DBNull.Value) { model.ShowGroup = dr["ShowGroup"].ToString(); }
            // ToString renders whatever non-null value the column holds as text. A numeric column
            // is therefore stored as its string form rather than rejected.
            if (dr["ShowPortal"] != DBNull.Value) { model.ShowPortal = dr["ShowPortal"].ToString(); }
            if (dr["ShowMenu"] != DBNull.Value) { model.ShowMenu = dr["ShowMenu"].ToString(); }
            if (dr["ShowPlugin"] != DBNull.Value) { model.ShowPlugin = dr["ShowPlugin"].ToString(); }
            // ViewOption and SubPage go through Convert.ToInt32, so a stored string such as "3" or
            // a smallint value is also accepted.
            if (dr["ViewOption"] != DBNull.Value) { model.ViewOption = Convert.ToInt32(dr["ViewOption"]); }
            if (dr["SubPage"] != DBNull.Value) { model.SubPage = Convert.ToInt32(dr["SubPage"]); }
            if (dr["ModalStyle"] != DBNull.Value) { model.ModalStyle = dr["ModalStyle"].ToString(); }
            if (dr["LayoutStyle"] != DBNull.Value) { model.LayoutStyle = dr["LayoutStyle"].ToString(); }
            if (dr["FormShape"] != DBNull.Value) { model.FormShape = dr["FormShape"].ToString(); }
            if (dr["ListShape"] != DBNull.Value) { model.ListShape = dr["ListShape"].ToString(); }
            // The populated model is returned to the caller. The reader stays on the same row, and
            // the method does not close it.
            return model;
        }
    }
}
