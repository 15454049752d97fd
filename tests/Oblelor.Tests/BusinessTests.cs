/*
 * Tests the business layer against the shared test database: class trees and batch updates for
 * news, product and download items, user state changes, order states, and the site URL builder
 * inside a hosted web application. Each test creates its own rows under randomly suffixed names.
 * It then calls a static business method with a keyword or a target class id and a comma-separated
 * id list, and reads the rows back through the provider to check the effect. The "site" collection
 * keeps these tests from running in parallel with the other site tests.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;
using Oblelor.Common.Config;
using Xunit;

namespace Oblelor.Tests
{
    /// <summary>
    /// Business layer (001) jobs behind the licence checks, on the data provider's test database.
    /// </summary>
    [Collection("site")]
    public class BusinessTests
    {
        /// <summary>
        /// Every use goes through TestDatabase.Provider, so whichever test touches the database
        /// first removes the old database file before the provider is handed out.
        /// </summary>
        static DataProvider P { get { return TestDatabase.Provider; } }
        /// <summary>
        /// Eight hex digits from a new Guid keep names apart across tests sharing one database:
        /// Unique("root") gives "root" followed by eight hex characters, twelve characters in all.
        /// </summary>
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        // The class table's rows for the given names, in table order: (name, text shown, id).
        static Tuple<string, string, string>[] Rows(DataTable table, string idColumn, params string[] names)
        {
            // The ClassName text and the id column are read by the same row index. Each row is
            // paired with the first requested name its text ends with. EndsWith is needed because
            // the shown text carries a depth prefix before the name. Rows matching no name are
            // dropped, so the result keeps the table's order.
            return table.Rows.Cast<DataRow>().Select(r => (string)r["ClassName"]).Select((text, i) => Tuple.Create(names.FirstOrDefault(text.EndsWith), text, (string)table.Rows[i][idColumn]))
                .Where(t => t.Item1 != null).ToArray();
        }

        // Adds a root with two children and a grandchild under the first child; checks that each
        // class follows its parent and that the text before the name grows with the depth.
        static void AssertTree(Func<string, int, int> add, Func<DataTable> build, string idColumn)
        {
            // Random names keep classes left by other tests in the same table from matching.
            string root = Unique("root"), child = Unique("child"), grandchild = Unique("grand"), second = Unique("second");
            // Parent 0 makes the root a top-level class; each add returns the new id, which
            // becomes the parent of the next call.
            int rootId = add(root, 0);
            int childId = add(child, rootId);
            int grandchildId = add(grandchild, childId);
            // A second child of the root, so its prefix must equal the first child's prefix even
            // though it is listed after the grandchild.
            int secondId = add(second, rootId);

            // The table is built only after all four adds, so it reflects the finished tree.
            var rows = Rows(build(), idColumn, root, child, grandchild, second);
            // Matching this exact order shows that each class is listed right after its parent or
            // its parent's earlier subtree.
            Assert.Equal(new[] { root, child, grandchild, second }, rows.Select(r => r.Item1));
            // Ids are compared as strings because Rows reads the id column as a string.
            Assert.Equal(new[] { rootId, childId, grandchildId, secondId }.Select(i => i.ToString()), rows.Select(r => r.Item3));
            // Prefix length is the shown text's length minus the name's length; a 16-character
            // text for the 12-character root name gives a prefix of 4.
            int[] prefix = rows.Select(r => r.Item2.Length - r.Item1.Length).ToArray();
            // Only a non-decreasing prefix is required, so a root shown with no prefix at all
            // still passes.
            Assert.True(prefix[0] <= prefix[1] && prefix[1] <= prefix[2]);
            // Same depth, same prefix: the root's two children must be indented alike.
            Assert.Equal(prefix[1], prefix[3]);
        }

        [Fact]
        public void NewsClassTreeListsEachClassAfterItsParent()
        {
            // News classes keep their id in the "Id" column.
            AssertTree((name, parent) => P.AddNewsClassInfo(new NewsClassInfo { ClassName = name, ParentID = parent }), Apps.GetNewsClassDataTable, "Id");
        }

        [Fact]
        public void ProductClassTreeListsEachClassAfterItsParent()
        {
            // Product classes keep their id in the "ClassID" column rather than "Id".
            AssertTree((name, parent) => P.AddProductClassInfo(new ProductClassInfo { ClassName = name, ParentID = parent }), Apps.GetProductClassDataTable, "ClassID");
        }

        [Fact]
        public void NewsItemsAreRecommendedMovedAndDeletedTogether()
        {
            // One class to create the items in and one to move them to.
            int from = P.AddNewsClassInfo(new NewsClassInfo { ClassName = Unique("from") });
            int to = P.AddNewsClassInfo(new NewsClassInfo { ClassName = Unique("to") });
            for (int i = 0; i < 3; i++)
                P.AddNewsShowInfo(new NewsShowInfo { Title = Unique("news"), ClassID = from, Description = "", NewsContent = "", Photo = "", AddTime = DateTime.Now });
            // Ids come back sorted ascending, so ids[0] and ids[1] are the two lowest, and ids[2]
            // is the control item that is never listed.
            int[] ids = P.GetNewsShowInfosByClassID(from).Select(n => n.ID).OrderBy(i => i).ToArray();
            // The comma-separated id list is the form every batch update here takes, e.g. "41,42".
            string two = ids[0] + "," + ids[1];

            // "bit_appcomm" marks the listed items Recommend; the third stays Normal, which shows
            // that only listed ids are touched.
            Apps.UpdateNewsInfoType("bit_appcomm", two);
            Assert.Equal("Recommend Recommend Normal", string.Join(" ", ids.Select(i => P.GetNewsShowInfoByID(i).RecommendType)));
            // "bit_append" sets the listed item back to Normal.
            Apps.UpdateNewsInfoType("bit_append", ids[0].ToString());
            Assert.Equal(RecommendType.Normal, P.GetNewsShowInfoByID(ids[0]).RecommendType);
            // A numeric keyword is taken as the target class id, so the two listed items move to
            // the class "to".
            Apps.UpdateNewsInfoType(to.ToString(), two);
            Assert.Equal(new[] { ids[0], ids[1] }, P.GetNewsShowInfosByClassID(to).Select(n => n.ID).OrderBy(i => i));
            // "bit_newscomm" deletes the listed items; the third item still exists afterwards, so
            // the delete stays within the list.
            Apps.UpdateNewsInfoType("bit_newscomm", two);
            Assert.Empty(P.GetNewsShowInfosByClassID(to));
            Assert.NotNull(P.GetNewsShowInfoByID(ids[2]));
        }

        [Fact]
        public void ProductItemsAreMarkedMovedAndDeletedTogether()
        {
            int from = P.AddProductClassInfo(new ProductClassInfo { ClassName = Unique("from") });
            int to = P.AddProductClassInfo(new ProductClassInfo { ClassName = Unique("to") });
            for (int i = 0; i < 3; i++)
                P.AddProductShowInfo(new ProductShowInfo { Title = Unique("product"), ClassID = from, Description = "", ProductContent = "", Photo = "", AddTime = DateTime.Now });
            int[] ids = P.GetProductShowInfosByClassID(from).Select(n => n.ID).OrderBy(i => i).ToArray();
            string two = ids[0] + "," + ids[1];

            // The three keywords together set the three flags on both listed items; ids[2] is left
            // untouched for comparison.
            Apps.UpdateProductShowInfoType("recommend", two);
            Apps.UpdateProductShowInfoType("best", two);
            Apps.UpdateProductShowInfoType("update", two);
            ProductShowInfo marked = P.GetProductShowInfoByID(ids[1]), plain = P.GetProductShowInfoByID(ids[2]);
            Assert.Equal(new object[] { NewType.New, GoodType.Good, RecommendType.Recommend }, new object[] { marked.NewType, marked.GoodType, marked.RecommendType });
            Assert.Equal(new object[] { NewType.Normal, GoodType.Normal, RecommendType.Normal }, new object[] { plain.NewType, plain.GoodType, plain.RecommendType });
            // After "new" and "hot", "allcancel" must still leave all three flags Normal.
            Apps.UpdateProductShowInfoType("new", two);
            Apps.UpdateProductShowInfoType("hot", two);
            Apps.UpdateProductShowInfoType("allcancel", two);
            marked = P.GetProductShowInfoByID(ids[1]);
            Assert.Equal(new object[] { NewType.Normal, GoodType.Normal, RecommendType.Normal }, new object[] { marked.NewType, marked.GoodType, marked.RecommendType });

            // A numeric keyword moves the listed products to that class.
            Apps.UpdateProductShowInfoType(to.ToString(), two);
            Assert.Equal(new[] { ids[0], ids[1] }, P.GetProductShowInfosByClassID(to).Select(n => n.ID).OrderBy(i => i));
            // "alldefault" deletes the listed products, while ids[2] must survive.
            Apps.UpdateProductShowInfoType("alldefault", two);
            Assert.Empty(P.GetProductShowInfosByClassID(to));
            Assert.NotNull(P.GetProductShowInfoByID(ids[2]));
        }

        [Fact]
        public void DownItemsAreRecommendedMovedAndDeletedTogether()
        {
            int from = P.AddDownClassInfo(new DownClassInfo { ClassName = Unique("from") });
            int to = P.AddDownClassInfo(new DownClassInfo { ClassName = Unique("to") });
            // AddDownShowInfo reads its statement from the hidden string table, so the items are inserted here.
            for (int i = 0; i < 3; i++)
                DbHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO DownShowInfo (Title,ClassID,OrderID,Photo,RealName,RecommendType,[Count],Description,Content,UploadDate) VALUES (?,?,1,'','r.zip',0,0,'','',Now())",
                    DbHelper.MakeInParam("@Title", (DbType)OleDbType.VarWChar, Unique("down")), DbHelper.MakeInParam("@ClassID", (DbType)OleDbType.Integer, from));
            // Ids are read back by class because the direct insert returns none.
            int[] ids = P.GetDownShowInfosByClassID(from).Select(n => n.ID).OrderBy(i => i).ToArray();
            string two = ids[0] + "," + ids[1];

            Apps.UpdateDownInfoType("bit_appcomm", two);
            Assert.Equal("Recommend Recommend Normal", string.Join(" ", ids.Select(i => P.GetDownShowInfoByID(i).RecommendType)));
            Apps.UpdateDownInfoType("bit_append", ids[0].ToString());
            Assert.Equal(RecommendType.Normal, P.GetDownShowInfoByID(ids[0]).RecommendType);
            Apps.UpdateDownInfoType(to.ToString(), two);
            Assert.Equal(new[] { ids[0], ids[1] }, P.GetDownShowInfosByClassID(to).Select(n => n.ID).OrderBy(i => i));
            Apps.UpdateDownInfoType("bit_newscomm", two);
            Assert.Empty(P.GetDownShowInfosByClassID(to));
            Assert.NotNull(P.GetDownShowInfoByID(ids[2]));
        }

        [Fact]
        public void CreatedUserIsLockedUnlockedAndRegrouped()
        {
            string name = Unique("member");
            // The provider and the base config find their files only outside a request, so they are loaded first.
            int administrators = P.GetUserGroupInfoDefault(GroupType.Administrator).GroupID;
            SiteBaseConfigs.GetBaseConfig();
            // CreateUser runs inside a request for the local root.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            try
            {
                Users.CreateUser(name, name + "@example.com", "secret", "q", "a", GroupType.Register);
            }
            finally
            {
                // Cleared in finally, so later provider and config reads run outside a request
                // even if CreateUser throws.
                HttpContext.Current = null;
            }
            UserInfo user = P.GetUserInfoByUserName(name);
            // A new user must be in the requested Register group, have Secret gender and be
            // unlocked.
            Assert.Equal(new object[] { GroupType.Register, GenderType.Secret, false }, new object[] { user.GroupType, user.Gender, user.IsLock });
            string id = user.UserID.ToString();

            Users.UpdateUserState("lock", id);
            Assert.True(P.GetUserInfoByUserName(name).IsLock);
            Users.UpdateUserState("unlock", id);
            Assert.False(P.GetUserInfoByUserName(name).IsLock);
            // The keyword is "grpset" followed by the group id, e.g. "grpset1" when that id is 1.
            Users.UpdateUserState("grpset" + administrators, id);
            Assert.Equal(GroupType.Administrator, P.GetUserInfoByUserName(name).GroupType);
            // "ungroup" deletes through the membership reads, which stop at a hidden string.
        }

        [Fact]
        public void OrdersChangeToTheStateTheirKeywordNames()
        {
            string buyer = Unique("buyer");
            for (int i = 0; i < 3; i++)
                P.AddOrderInfo(new OrderInfo { UserName = buyer, Address = "", PostCode = "", Phone = "", Telephone = "", SendType = "", PayType = "", JCodes = "[]", Description = "",
                    OrderStateType = OrderStateType.UnPay, AddTime = DateTime.Now });
            // The ids assume the three inserts above took the last three OrderID values, with no
            // other order added in between.
            int last = Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, "SELECT MAX([OrderID]) FROM [OrderInfo]"));
            int[] ids = { last - 2, last - 1, last };

            // "Confirmed" sets Completed on the listed orders only.
            Orders.UpdateOrderStateType("Confirmed", ids[0] + "," + ids[1]);
            Assert.Equal("Completed Completed UnPay", string.Join(" ", ids.Select(i => P.GetOrderInfoByID(i).OrderStateType)));
            // "Paid" sets Payed, replacing ids[1]'s earlier Completed.
            Orders.UpdateOrderStateType("Paid", ids[1] + "," + ids[2]);
            Assert.Equal("Completed Payed Payed", string.Join(" ", ids.Select(i => P.GetOrderInfoByID(i).OrderStateType)));
            // "Entered" brings an order back to UnPay.
            Orders.UpdateOrderStateType("Entered", ids[0].ToString());
            Assert.Equal("UnPay Payed Payed", string.Join(" ", ids.Select(i => P.GetOrderInfoByID(i).OrderStateType)));
        }

        /// <summary>
        /// Runs in an AppDomain that hosts the test folder as a web site, inside a request for its root.
        /// </summary>
        public class SiteUrlsProbe : MarshalByRefObject
        {
            /// <summary>
            /// The arguments 3, 7, 5 and 2 differ, so each argument's position is visible in the
            /// built URL.
            /// </summary>
            public string[] Urls()
            {
                // An empty worker request stands for a request to the application root, so
                // GetSiteUrls has a current context.
                HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", new StringWriter()));
                SiteUrlsHelper urls = ConfigHelper.GetSiteUrls();
                return new[] { urls.Index(), urls.ShowPages(3), urls.ShowPageByIndex(3, 2),
                    urls.ShowProductShow(3, 7), urls.ShowProductList(3, 5), urls.ShowProductListPage(3, 5, 2),
                    urls.ShowNewsShow(3, 7), urls.ShowNewsList(3, 5), urls.ShowNewsListPage(3, 5, 2),
                    urls.ShowDownShow(3, 7), urls.ShowDownList(3, 5), urls.ShowDownListPage(3, 5, 2) };
            }
        }

        [Fact]
        public void SiteUrlsAreBuiltFromTheRewriteFile()
        {
            // The site's assemblies are looked up in bin/ under its folder.
            string root = AppDomain.CurrentDomain.BaseDirectory, bin = Path.Combine(root, "bin");
            // The hosted application loads assemblies from bin under its root, so the test's DLLs
            // are copied there, overwriting older copies.
            Directory.CreateDirectory(bin);
            foreach (string file in Directory.GetFiles(root, "*.dll"))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)), true);
            // The host runs in a new AppDomain rooted at the test folder as "/"; because the probe
            // derives from MarshalByRefObject, Urls runs in that domain through a proxy.
            var probe = (SiteUrlsProbe)ApplicationHost.CreateApplicationHost(typeof(SiteUrlsProbe), "/", root);

            Assert.Equal(new[] { "/index.html", "/page-3.html", "/page-3-2.html",
                "/product-3-7.html", "/products-3-5.html", "/products-3-5-2.html",
                "/news-3-7.html", "/newslist-3-5.html", "/newslist-3-5-2.html",
                "/down-3-7.html", "/downlist-3-5.html", "/downlist-3-5-2.html" }, probe.Urls());
        }
    }
}
