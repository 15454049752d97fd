/*
 * Drives the admin pages' code-behind without the page lifecycle. Open compiles a view, sets up a
 * POST request with the given query and form, attaches that request to the page and builds its
 * control tree. Call then invokes a single code-behind method by reflection and reports the
 * exception type it stopped at. Each test runs inside Site.Run, adds data through the data
 * provider, calls the page's fill or handler methods and returns one string of results that is
 * compared as a whole.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Compilation;
using System.Web.UI;
using System.Web.UI.WebControls;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Xunit;

namespace Oblelor.Tests
{
    /// <summary>
    /// Admin pages' own code behind Users.CheckAdminLogin: the compiled view's page, its control tree built, its methods
    /// and handlers called in a request for the view (no page event runs).
    /// </summary>
    [Collection("site")]
    public class AdminPageTests
    {
        static SiteHost Site { get { return SiteHost.Site; } }
        static DataProvider P { get { return DatabaseProvider.GetInstance(); } }
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        // In the site's domain: the page of a view in a request with that query and posted form.
        internal static Page Open(string view, string query = "", string form = "")
        {
            // Each call replaces HttpContext.Current, so whichever page was opened last supplies
            // the request that every later call sees.
            HttpContext.Current = new HttpContext(new Request(view, query, "POST", "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(form), null));
            // BuildManager compiles the .aspx view and creates its generated page class, which
            // derives from the code-behind class.
            var page = (Page)BuildManager.CreateInstanceFromVirtualPath(view, typeof(Page));
            // SetContext and FrameworkInitialize are non-public, hence the reflection.
            // FrameworkInitialize is where the generated class builds the control tree, so
            // FindControl finds the view's controls even though ProcessRequest and all page events
            // never run.
            typeof(Page).GetMethod("SetContext", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { HttpContext.Current });
            typeof(Page).GetMethod("FrameworkInitialize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, null);
            return page;
        }

        // Calls a method of the page's code-behind class; the name of the exception it stops at, or "".
        internal static string Call(Page page, string method, params object[] args)
        {
            // BaseType is the code-behind class, and DeclaredOnly keeps the lookup to that class's
            // own methods. A method name that is not found gives a null MethodInfo, whose Invoke
            // throws a NullReferenceException that is not caught here. An exception thrown inside
            // the method arrives wrapped in TargetInvocationException, and only the inner
            // exception's type name is returned.
            try { page.GetType().BaseType.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).Invoke(page, args); }
            catch (TargetInvocationException e) { return e.InnerException.GetType().Name; }
            return "";
        }

        static DropDownList List(Page page, string id) { return (DropDownList)page.FindControl(id); }

        // A list page's batch: the option list filled by the page, the option with that text chosen, the ids posted
        // in the page's field, its send handler run; where it stops (the list's rebinding pages through a hidden statement).
        static string Batch(string view, string fill, Func<string, bool> option, string field, int id)
        {
            // The form body is field=id, for example idInput=42, so the handler reads a single
            // selected id from the posted field.
            Page page = Open(view, "", field + "=" + id);
            Call(page, fill);
            // Single throws unless exactly one option's text satisfies the predicate, so the
            // chosen operation can never be ambiguous.
            List(page, "ddlOperate").SelectedValue = List(page, "ddlOperate").Items.Cast<ListItem>().Single(i => option(i.Text)).Value;
            return Call(page, "btnSend_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void NewsEditorListsTheNewsClassesWithItsOwnChosen()
        {
            Assert.Equal("|1", Site.Run(() =>
            {
                string name = Unique("news");
                int id = P.AddNewsClassInfo(new NewsClassInfo { ClassName = name });
                Page page = Open("/admin/NewsShowEdit.aspx", "ClassID=" + id);
                string stop = Call(page, "LoadDateTime");
                // The count is 1 only when the option for the new class is the selected one and
                // its text ends with the class name (a prefix before the name is allowed). The
                // expected "|1" also requires LoadDateTime to finish without an exception.
                return stop + "|" + List(page, "ddlNewsClass").Items.Cast<ListItem>().Count(i => i.Selected && i.Value == id.ToString() && i.Text.EndsWith(name));
            }));
        }

        [Fact]
        public void ListBatchOptionsReachTheirUpdates()
        {
            // Each list batch is expected to stop at a NotSupportedException after its update has
            // been stored. The reads that follow therefore still show Recommend, the item in the
            // target class, Recommend for the product and a deleted photo.
            Assert.Equal("NotSupportedException Recommend NotSupportedException True NotSupportedException Recommend NotSupportedException True", Site.Run(() =>
            {
                string to = Unique("to");
                int from = P.AddNewsClassInfo(new NewsClassInfo { ClassName = Unique("from") }), toId = P.AddNewsClassInfo(new NewsClassInfo { ClassName = to });
                P.AddNewsShowInfo(new NewsShowInfo { Title = "n", ClassID = from, Description = "", NewsContent = "", Photo = "", AddTime = DateTime.Now });
                // The class was just created, so Single holds: this one news item is all it
                // contains.
                int news = P.GetNewsShowInfosByClassID(from).Single().ID;
                int productClass = P.AddProductClassInfo(new ProductClassInfo { ClassName = Unique("p") });
                P.AddProductShowInfo(new ProductShowInfo { Title = "p", ClassID = productClass, Description = "", ProductContent = "", Photo = "", AddTime = DateTime.Now });
                int product = P.GetProductShowInfosByClassID(productClass).Single().ID;
                string photoName = Unique("photo");
                P.AddPhotoInfo(new PhotoInfo { PhotoName = photoName, RealName = photoName + ".gif", FileExt = ".gif", AddTime = DateTime.Now });
                int photo = P.GetPhotoInfos("").Single(i => i.PhotoName == photoName).PhotoID;

                string recommend = Batch("/admin/NewsShowList.aspx", "InitControl", t => t == "推荐", "idInput", news);
                string recommended = P.GetNewsShowInfoByID(news).RecommendType.ToString();
                string move = Batch("/admin/NewsShowList.aspx", "InitControl", t => t.Contains(to), "idInput", news);
                return recommend + " " + recommended + " " + move + " " + (P.GetNewsShowInfoByID(news).ClassID == toId) + " "
                    + Batch("/admin/product_showlist.aspx", "Fill", t => t == "加入首页推荐", "checkedValue", product) + " " + P.GetProductShowInfoByID(product).RecommendType + " "
                    + Batch("/admin/PhotoList.aspx", "OperateListBind", t => t == "Delete", "PhotoIDs", photo) + " " + (P.GetPhotoInfoByID(photo) == null);
            }));
        }

        [Fact]
        public void ProductEditorLoadsTheProductOfItsId()
        {
            Assert.Equal("|True|12.50|True", Site.Run(() =>
            {
                int cls = P.AddProductClassInfo(new ProductClassInfo { ClassName = Unique("c") });
                // Adding two products guarantees at least one whose id differs from cls, and First
                // picks that one.
                for (int i = 0; i < 2; i++)
                    P.AddProductShowInfo(new ProductShowInfo { Title = Unique("p"), ClassID = cls, Price = 12.5, Description = "", ProductContent = "", Photo = "", AddTime = DateTime.Now });
                // The product's id differs from its class's.
                ProductShowInfo product = P.GetProductShowInfosByClassID(cls).First(p => p.ID != cls);
                Page page = Open("/admin/product_showedit.aspx", "article.classid=" + cls + "&id=" + product.ID);
                string stop = Call(page, "BindShowInfo");
                // The price 12.5 is expected back in the text box as "12.50".
                return stop + "|" + (((TextBox)page.FindControl("tbTitle")).Text == product.Title) + "|" + ((TextBox)page.FindControl("tbPrice")).Text + "|" + (List(page, "ddlProductClass").SelectedValue == cls.ToString());
            }));
        }

        [Fact]
        public void UserEditorListsTheGroupsWithTheUsersChosen()
        {
            Assert.Equal("||Administrators", Site.Run(() =>
            {
                Page page = Open("/admin/UserEdit.aspx", "UserName=admin");
                // No page event runs, so the code-behind's private user field is filled here with
                // the admin record before LoadControl and LoadUserInfo are called.
                page.GetType().BaseType.GetField("user", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, P.GetUserInfoByUserName("admin"));
                return Call(page, "LoadControl") + "|" + Call(page, "LoadUserInfo") + "|" + List(page, "ddlUserGroup").SelectedItem.Text;
            }));
        }

        [Fact]
        public void PartAndTemplateListsCarryNamesAndNumbers()
        {
            // The seeded custom page 1 "Home"; the seeded template type 3, file "Index.htm".
            Assert.Equal("|Home|Home|3", Site.Run(() =>
            {
                // All three pages are opened first, so every call below runs under the request of
                // the last one, Templates.aspx.
                Page part = Open("/admin/PartProductClass.aspx", ""), productList = Open("/admin/PartProductList.aspx", ""), templates = Open("/admin/Templates.aspx", "");
                // A ListItem turns into its Text in the concatenation, giving "Home" for value 1.
                // A missing ListItem adds nothing, while a missing Index.htm item throws on Value.
                return Call(part, "InitDropDownList") + "|" + List(part, "ddlPages").Items.FindByValue("1") + "|"
                    + Call(productList, "SetPageInfosDropDown") + List(productList, "ddlPages").Items.FindByValue("1") + "|"
                    + Call(templates, "BindTemplates") + List(templates, "ddlTemplates").Items.FindByText("Index.htm").Value;
            }));
        }

        /// <summary>
        /// Each ItemCreated handler returns an empty name when it completes without an exception on
        /// the row that has no data, so three such returns join to "||".
        /// </summary>
        [Fact]
        public void ListRowsRebuiltOnPostbackWithoutTheirDataAreLeftAsTheyAre()
        {
            // On a postback the repeater rebuilds its rows from view state and raises ItemCreated with no DataItem.
            Assert.Equal("||", Site.Run(() => string.Join("|", new[] { "PageList", "PartList", "NewsClassList" }.Select(view =>
                Call(Open("/admin/" + view + ".aspx"), "rpt" + view + "_ItemCreated", null, new RepeaterItemEventArgs(new RepeaterItem(0, ListItemType.Item)))))));
        }
    }
}
