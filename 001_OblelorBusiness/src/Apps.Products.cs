/*
 * Turns an admin action keyword for a set of product ids into the matching data-provider update.
 * It also flattens the product class hierarchy into a three-column DataTable for display. The
 * table is built depth-first from one in-memory list of all classes, so each class row is followed
 * directly by its descendants, with box-drawing prefixes marking depth.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using Oblelor.AccessDataProviders;
using Oblelor.Common;

namespace Oblelor.Business
{
    public partial class Apps
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void UpdateProductShowInfoType(string type, string ids)
        {
            // Parsed before the switch but used only by the default branch; a non-numeric keyword
            // parses to 0.
            int infoType = TypeParse.StrToInt(type, 0);

            // Keywords must match exactly, including case, and each named case makes one provider
            // call and returns.
            switch (type)
            {

                case "recommend":

                    UpdateProductShowNewType(GetDataProvider(), NewType.New, ids);

                    return;

                case "new":

                    UpdateProductShowNewType(GetDataProvider(), NewType.Normal, ids);

                    return;

                case "best":

                    UpdateProductShowGoodType(GetDataProvider(), GoodType.Good, ids);

                    return;

                case "hot":

                    UpdateProductShowGoodType(GetDataProvider(), GoodType.Normal, ids);

                    return;

                case "update":

                    UpdateProductShowRecommendType(GetDataProvider(), RecommendType.Recommend, ids);

                    return;

                case "allcancel":

                    UpdateProductShowRecommendType(GetDataProvider(), RecommendType.Normal, ids);

                    return;

                case "alldefault":

                    DeleteProductShowByIds(GetDataProvider(), ids);

                    return;

                default:

                    // Any other value is taken as a target class id: "12" moves the ids to class
                    // 12, while an unknown word or "0" parses to 0 and changes nothing.
                    if (infoType != 0)

                    {

                        UpdateProductShowClassId(GetDataProvider(), infoType, ids);

                    }

                    break;

            }

        }


        [MethodImpl(MethodImplOptions.NoInlining)]

        public static DataTable GetProductClassDataTable()

        {

            DataTable dataTable = new DataTable();

            // Columns added by name alone are string-typed, so the numeric ids are stored as text.
            DataColumn classIdColumn = dataTable.Columns.Add("ClassID");

            DataColumn parentIdColumn = dataTable.Columns.Add("ParentID");

            DataColumn classNameColumn = dataTable.Columns.Add("ClassName");

            // The full class list is loaded once and shared by every GetChildClasses call below,
            // so the walk makes no further provider queries.
            List<ProductClassInfo> productClassInfos = DatabaseProvider.GetInstance().GetProductClassInfos();

            // A parent id of 0 marks a root class.
            foreach (ProductClassInfo rootClass in Apps.GetChildClasses(0, productClassInfos))

            {

                DataRow dataRow = dataTable.NewRow();

                dataRow["ClassID"] = rootClass.ClassID;

                dataRow["ParentID"] = rootClass.OrderID;

                dataRow["ClassName"] = rootClass.ClassName;

                dataTable.Rows.Add(dataRow);

                // GetProductSubCount decides whether a class's children are looked up at all, so a
                // class it reports as zero gets no descendant rows even if the list holds some.
                if (GetProductSubCount(rootClass) <= 0)

                {

                    continue;

                }

                List<ProductClassInfo> childClasses = Apps.GetChildClasses(rootClass.ClassID, productClassInfos);

                // First-level children get "├", and FillClassRows prepends "│" for each further
                // level, giving "├A", then "│├B", then "││├C".
                string prefix = "├";

                foreach (ProductClassInfo childClass in childClasses)

                {

                    dataRow = dataTable.NewRow();

                    dataRow["ClassID"] = childClass.ClassID;

                    dataRow["ParentID"] = childClass.OrderID;

                    dataRow["ClassName"] = prefix + childClass.ClassName;

                    dataTable.Rows.Add(dataRow);

                    if (GetProductSubCount(childClass) <= 0)

                    {

                        continue;

                    }

                    // Grandchildren and deeper levels come from the recursive helper, which does
                    // not consult GetProductSubCount.
                    Apps.FillClassRows(prefix, dataTable, childClass.ClassID, productClassInfos);

                }

            }

            return dataTable;

        }


        [MethodImpl(MethodImplOptions.NoInlining)]

        private static void FillClassRows(object tag, object dtAppend, int parentClassID, List<ProductClassInfo> list)

        {

            // Recursion ends at a class with no children in the list.
            foreach (ProductClassInfo childClass in Apps.GetChildClasses(parentClassID, list))

            {

                // tag is the parent's prefix, so prepending "│" makes each level one character
                // longer than the level above.
                string prefix = string.Concat("│" + tag);

                DataRow dataRow = ((DataTable)dtAppend).NewRow();

                dataRow["ClassID"] = childClass.ClassID;

                dataRow["ParentID"] = childClass.OrderID;

                dataRow["ClassName"] = prefix + childClass.ClassName;

                ((DataTable)dtAppend).Rows.Add(dataRow);

                // Descending before moving to the next sibling keeps each subtree contiguous under
                // its parent row.
                Apps.FillClassRows(prefix, dtAppend, childClass.ClassID, list);

            }

        }


        [MethodImpl(MethodImplOptions.NoInlining)]

        private static List<ProductClassInfo> GetChildClasses(int parentClassID, List<ProductClassInfo> list)

        {

            // Scans the whole list on every call, so children keep the list's order, and an id
            // with no children yields an empty list.
            List<ProductClassInfo> children = new List<ProductClassInfo>();

            foreach (ProductClassInfo classInfo in list)

            {

                if (classInfo.ParentID == parentClassID)

                {

                    children.Add(classInfo);

                }

            }

            return children;

        }

    }

}
