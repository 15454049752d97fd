/*
 * Flattens the download class tree into a DataTable with ClassName, ClassID and OrderID columns.
 * All classes are loaded once. Roots are the classes whose ParentID is 0, and each row is followed
 * by its descendants depth first, so the row order is a preorder walk of the tree. Child lookups
 * scan the full list by ParentID each time. A separate helper applies the same ParentID filter to
 * news classes.
 */
using System.Collections.Generic;
using System.Data;
using DataProviders = Oblelor.AccessDataProviders;

namespace Oblelor.Business
{
    public partial class Apps
    {
        //获取子分类的方法
        private static List<Common.DownClassInfo> GetSubClass(int classid, List<Common.DownClassInfo> alllist)
        {
            // A linear scan that keeps input order; a leaf class or an unknown id gives an empty
            // list.
            List<Common.DownClassInfo> list = new List<Common.DownClassInfo>();
            foreach (Common.DownClassInfo item in alllist)
            {
                if (item.ParentID == classid)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        //获取底层分类
        private static void AddClassRowsRecursive(object parentclassstr, object table, int classid, List<Common.DownClassInfo> alllist)
        {
            // Recursion ends when a class has no children, because the loop then runs zero times.
            List<Common.DownClassInfo> subclasslist = GetSubClass(classid, alllist);
            foreach (Common.DownClassInfo item in subclasslist)
            {
                // Both parameters arrive as object and are cast here, so a non-string prefix or a
                // non-DataTable argument throws InvalidCastException.
                string classstr = (string)parentclassstr;
                var row = ((DataTable)table).NewRow();
                row["ClassID"] = item.ClassID;
                row["OrderID"] = item.OrderID;
                row["ClassName"] = classstr + item.ClassName;
                ((DataTable)table).Rows.Add(row);
                // The prefix handed down is this level's prefix unchanged, not extended with the
                // current name, so every depth gets the same prefix.
                AddClassRowsRecursive(classstr, table, item.ClassID, alllist);
            }
        }

        public static DataTable GetDownClassDataTable()
        {
            DataTable downclasstable = null;
            downclasstable = new DataTable();
            // Columns get no type, so they default to string and the integer ClassID and OrderID
            // are stored in string form.
            DataColumn classnamecol = downclasstable.Columns.Add("ClassName");
            DataColumn classidcol = downclasstable.Columns.Add("ClassID");
            DataColumn orderidcol = downclasstable.Columns.Add("OrderID");
            DataProviders.DataProvider access = new DataProviders.DataProvider();
            List<Common.DownClassInfo> downclasslist = access.GetDownClassInfos();
            List<Common.DownClassInfo> downrootclasslist = GetSubClass(0, downclasslist);
            foreach (Common.DownClassInfo rootitem in downrootclasslist)
            {
                DataRow row = downclasstable.NewRow();
                row["ClassID"] = rootitem.ClassID;
                row["OrderID"] = rootitem.OrderID;
                row["ClassName"] = rootitem.ClassName;
                downclasstable.Rows.Add(row);
                // GetDownSubCount decides whether to descend: at zero or less, children are
                // skipped even if the list holds some.
                if (GetDownSubCount(rootitem) <= 0)
                {
                    continue;
                }
                List<Common.DownClassInfo> subclasslist = GetSubClass(rootitem.ClassID, downclasslist);
                foreach (Common.DownClassInfo subitem in subclasslist)
                {
                    // With an empty prefix, second-level and deeper names appear exactly as
                    // stored.
                    string classstr = string.Empty;
                    DataRow subrow = downclasstable.NewRow();
                    subrow["ClassID"] = subitem.ClassID;
                    subrow["OrderID"] = subitem.OrderID;
                    subrow["ClassName"] = classstr + subitem.ClassName;
                    downclasstable.Rows.Add(subrow);
                    if (GetDownSubCount(subitem) <= 0)
                    {
                        continue;
                    }
                    // Levels below the second go through the recursive helper, which does not call
                    // GetDownSubCount.
                    AddClassRowsRecursive(classstr, downclasstable, subitem.ClassID, downclasslist);
                }
            }
            return downclasstable;
        }

        //获取子分类的方法
        private static List<Common.NewsClassInfo> GetChildNewsClasses(int classid, List<Common.NewsClassInfo> alllist)
        {
            List<Common.NewsClassInfo> list = new List<Common.NewsClassInfo>();
            foreach (Common.NewsClassInfo item in alllist)
            {
                if (item.ParentID == classid)
                {
                    list.Add(item);
                }
            }
            return list;
        }
    }
}
