using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using Oblelor.AccessDataProviders;
using Oblelor.Common;

namespace Oblelor.Business
{
    public partial class Apps
    {
        /// <summary>
        /// Each keyword case makes one provider call for the given ids and then returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void UpdateProductShowInfoType(string type, string ids)
        {
            int infoType = TypeParse.StrToInt(type, 0);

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

                    // Any other type is read as a category id. When that number is 0, nothing is
                    // changed.
                    if (infoType != 0)

                    {

                        UpdateProductShowClassId(GetDataProvider(), infoType, ids);

                    }

                    break;

            }

        }


        /// <summary>
        /// Builds a flat category table in depth-first order, with every category's row placed
        /// directly after its parent's row. Root categories are those whose ParentID is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static DataTable GetProductClassDataTable()

        {

            DataTable dataTable = new DataTable();

            DataColumn dataColumn = dataTable.Columns.Add("ClassID");

            DataColumn dataColumn2 = dataTable.Columns.Add("ParentID");

            DataColumn dataColumn3 = dataTable.Columns.Add("ClassName");

            List<ProductClassInfo> productClassInfos = DatabaseProvider.GetInstance().GetProductClassInfos();

            foreach (ProductClassInfo current in Apps.GetChildClasses(0, productClassInfos))

            {

                DataRow dataRow = dataTable.NewRow();

                dataRow["ClassID"] = current.ClassID;

                dataRow["ParentID"] = current.OrderID;

                dataRow["ClassName"] = current.ClassName;

                dataTable.Rows.Add(dataRow);

                // Children are looked up only when GetProductSubCount is positive. Otherwise the
                // row stays without descendants.
                if (GetProductSubCount(current) <= 0)

                {

                    continue;

                }

                List<ProductClassInfo> childClasses = Apps.GetChildClasses(current.ClassID, productClassInfos);

                // Direct children of a root get this prefix. FillClassRows adds "│" for each
                // deeper level.
                string text = "├";

                foreach (ProductClassInfo current2 in childClasses)

                {

                    dataRow = dataTable.NewRow();

                    dataRow["ClassID"] = current2.ClassID;

                    dataRow["ParentID"] = current2.OrderID;

                    dataRow["ClassName"] = text + current2.ClassName;

                    dataTable.Rows.Add(dataRow);

                    if (GetProductSubCount(current2) <= 0)

                    {

                        continue;

                    }

                    Apps.FillClassRows(text, dataTable, current2.ClassID, productClassInfos);

                }

            }

            return dataTable;

        }


        /// <summary>
        /// Appends all descendants of parentClassID depth-first. dtAppend must be a DataTable with
        /// the ClassID, ParentID and ClassName columns. The recursion stops where GetChildClasses
        /// returns an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static void FillClassRows(object tag, object dtAppend, int parentClassID, List<ProductClassInfo> list)

        {

            foreach (ProductClassInfo current in Apps.GetChildClasses(parentClassID, list))

            {

                // Each level prepends one "│" to its parent's prefix, so a grandchild of a root
                // shows as "│├Name" and the next level down as "││├Name".
                string text = string.Concat("│" + tag);

                DataRow dataRow = ((DataTable)dtAppend).NewRow();

                dataRow["ClassID"] = current.ClassID;

                dataRow["ParentID"] = current.OrderID;

                dataRow["ClassName"] = text + current.ClassName;

                ((DataTable)dtAppend).Rows.Add(dataRow);

                Apps.FillClassRows(text, dtAppend, current.ClassID, list);

            }

        }


        /// <summary>
        /// Returns the entries whose ParentID equals parentClassID, in list order. The result is
        /// empty when none match. The whole list is scanned on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static List<ProductClassInfo> GetChildClasses(int parentClassID, List<ProductClassInfo> list)

        {

            List<ProductClassInfo> list2 = new List<ProductClassInfo>();

            foreach (ProductClassInfo current in list)

            {

                if (current.ParentID == parentClassID)

                {

                    list2.Add(current);

                }

            }

            return list2;

        }

    }

}
