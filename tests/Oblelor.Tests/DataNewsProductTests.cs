/*
 * Checks the data provider's template, news and product operations on the shared test database.
 * Each class test builds a new parent with two children and checks the parent's SubCount, OrderID
 * numbering from 1 under that parent, renaming, lookup by a loose id list and deletion. Each item
 * test adds one record with every field set and compares it back field by field, then moves it,
 * changes its flags and deletes it. Unique names and new parents keep the exact counts independent
 * of rows left by other tests. Deleting a class is shown to delete its items too.
 */
using System;
using System.Linq;
using Oblelor.Common;
using Xunit;

namespace Oblelor.Tests
{
    [Collection("site")]
    public class DataNewsProductTests
    {
        /// <summary>
        /// Appends eight hex characters of a new GUID to a readable prefix.
        /// </summary>
        static string Unique(string name) { return name + Guid.NewGuid().ToString("N").Substring(0, 8); }

        [Fact]
        public void TemplatesAreSeededAndReadByType()
        {
            var p = TestDatabase.Provider;
            // The count is exact because the only test that adds a template, of type All, deletes
            // it again, and the shared collection keeps the two tests from overlapping.
            Assert.Equal(8, p.GetTemplateInfos().Count);
            Assert.Equal("Footer.htm", p.GetTemplateInfoByType(TemplateType.Footer).TemplateName);
            // No template of type All is seeded, so the lookup returns null.
            Assert.Null(p.GetTemplateInfoByType(TemplateType.All));
        }

        [Fact]
        public void NewsClassesAreAddedOrderedCountedUpdatedAndDeleted()
        {
            var p = TestDatabase.Provider;
            int parent = p.AddNewsClassInfo(new NewsClassInfo { ClassName = Unique("top") });
            int first = p.AddNewsClassInfo(new NewsClassInfo { ParentID = parent, ClassName = Unique("a") });
            int second = p.AddNewsClassInfo(new NewsClassInfo { ParentID = parent, ClassName = Unique("b") });
            // Each child added raises the parent's SubCount by one.
            Assert.Equal(2, p.GetNewsClassInfoByID(parent).SubCount);
            // Only the parent's children, in order.
            Assert.Equal(new[] { first, second }, p.GetNewsClassInfosByParentID(parent).Select(c => c.ClassID));
            // OrderID numbering starts again at 1 under a new parent.
            Assert.Equal(new[] { 1, 2 }, p.GetNewsClassInfosByParentID(parent).Select(c => c.OrderID));

            NewsClassInfo info = p.GetNewsClassInfoByID(second);
            info.ClassName = Unique("renamed");
            p.UpdateNewsClassInfo(info);
            Assert.Equal(info.ClassName, p.GetNewsClassInfoByID(second).ClassName);
            // The leading space and the "x" entry are tolerated, so only the two numeric ids
            // count.
            Assert.Equal(2, p.GetNewsClassInfosByIds(" " + first + ", x," + second).Count);
            Assert.Contains(p.GetNewsClassInfos(), c => c.ClassID == first);

            p.DelNewsClassInfoByID(first);
            Assert.Null(p.GetNewsClassInfoByID(first));
            // Deleting a child brings the parent's SubCount back down to 1.
            Assert.Equal(1, p.GetNewsClassInfoByID(parent).SubCount);
        }

        [Fact]
        public void NewsItemsAreAddedReadUpdatedAndDeletedWithTheirClass()
        {
            var p = TestDatabase.Provider;
            string className = Unique("news");
            int classId = p.AddNewsClassInfo(new NewsClassInfo { ClassName = className });
            int otherClass = p.AddNewsClassInfo(new NewsClassInfo { ClassName = Unique("other") });
            string title = Unique("title");
            p.AddNewsShowInfo(new NewsShowInfo { Title = title, ClassID = classId, OrderID = 3, Photo = "a.jpg", RecommendType = RecommendType.Recommend,
                Description = "intro", NewsContent = "body", AddTime = new DateTime(2020, 5, 6, 7, 8, 9) });
            NewsShowInfo item = p.GetNewsShowInfosByClassID(classId).Single();
            // Read again by id so that the fields are checked as the single-record reader returns
            // them.
            item = p.GetNewsShowInfoByID(item.ID);
            // Comparing two object arrays checks every field in one assertion. ClassName must
            // equal the class's own name, so the read has to bring that name in from the class.
            Assert.Equal(new object[] { title, 3, "a.jpg", RecommendType.Recommend, "intro", "body", new DateTime(2020, 5, 6, 7, 8, 9), className },
                new object[] { item.Title, item.OrderID, item.Photo, item.RecommendType, item.Description, item.NewsContent, item.AddTime, item.ClassName });
            Assert.NotNull(p.GetNewsShowInfoByTop());

            item.Title = title + "2"; item.OrderID = 4; item.Description = "intro2"; item.NewsContent = "body2"; item.Photo = "b.jpg";
            p.UpdateNewsShowInfo(item);
            NewsShowInfo updated = p.GetNewsShowInfoByID(item.ID);
            Assert.Equal(new object[] { title + "2", 4, "b.jpg", "intro2", "body2" },
                new object[] { updated.Title, updated.OrderID, updated.Photo, updated.Description, updated.NewsContent });

            // The "x" entry is dropped, so exactly one row moves.
            Assert.Equal(1, p.UpdateNewsShowInfoClassID(otherClass, item.ID + ",x"));
            Assert.Equal(1, p.UpdateNewsShowInfoRecommendType(RecommendType.Normal, item.ID.ToString()));
            updated = p.GetNewsShowInfoByID(item.ID);
            Assert.Equal(otherClass, updated.ClassID);
            Assert.Equal(RecommendType.Normal, updated.RecommendType);

            // Deleting a class deletes its items.
            p.DelNewsClassInfoByID(otherClass);
            // The item belonged to otherClass after the move, so deleting that class removed it.
            Assert.Null(p.GetNewsShowInfoByID(item.ID));
        }

        [Fact]
        public void ProductClassesAreAddedCountedUpdatedAndDeleted()
        {
            var p = TestDatabase.Provider;
            int parent = p.AddProductClassInfo(new ProductClassInfo { ClassName = Unique("top") });
            int first = p.AddProductClassInfo(new ProductClassInfo { ParentID = parent, ClassName = Unique("a") });
            int second = p.AddProductClassInfo(new ProductClassInfo { ParentID = parent, ClassName = Unique("b") });
            Assert.Equal(2, p.GetProductClassInfoByID(parent).SubCount);
            // Only this parent's two children come back, in the order they were added.
            Assert.Equal(new[] { first, second }, p.GetProductClassInfoByParentID(parent).Select(c => c.ClassID));
            Assert.Equal(new[] { 1, 2 }, p.GetProductClassInfoByParentID(parent).Select(c => c.OrderID));

            ProductClassInfo info = p.GetProductClassInfoByID(first);
            info.ClassName = Unique("renamed");
            p.UpdateProductClassInfo(info);
            Assert.Equal(info.ClassName, p.GetProductClassInfoByID(first).ClassName);
            // The "x" entry and the space before the second id are tolerated, so two classes come
            // back.
            Assert.Equal(2, p.GetProductClassInfosByIds(first + ",x, " + second).Count);
            Assert.Contains(p.GetProductClassInfos(), c => c.ClassID == second);

            // A product is put in the class so the delete below can be seen to remove it as well.
            p.AddProductShowInfo(new ProductShowInfo { Title = Unique("p"), ClassID = first, Photo = "", Description = "", ProductContent = "", AddTime = DateTime.Today });
            p.DelProductClassInfoByID(first);
            Assert.Null(p.GetProductClassInfoByID(first));
            Assert.Empty(p.GetProductShowInfosByClassID(first));
            // Deleting one child lowers the parent's SubCount from 2 to 1.
            Assert.Equal(1, p.GetProductClassInfoByID(parent).SubCount);
        }

        [Fact]
        public void ProductsAreAddedReadFlaggedAndDeleted()
        {
            var p = TestDatabase.Provider;
            string className = Unique("class");
            int classId = p.AddProductClassInfo(new ProductClassInfo { ClassName = className });
            int otherClass = p.AddProductClassInfo(new ProductClassInfo { ClassName = Unique("other") });
            string title = Unique("product");
            // Every field gets a value other than its default, so a column dropped by the add or
            // the read shows up as a mismatch.
            p.AddProductShowInfo(new ProductShowInfo { Title = title, ClassID = classId, OrderID = 2, Price = 12.5, Photo = "p.jpg", RecommendType = RecommendType.Recommend,
                GoodType = GoodType.Good, NewType = NewType.New, Description = "d", ClickSum = 7, ProductContent = "c", AddTime = new DateTime(2021, 3, 4, 5, 6, 7) });
            ProductShowInfo item = p.GetProductShowInfoByID(p.GetProductShowInfosByClassID(classId).Single().ID);
            // 12.5 is exactly representable as a double, so exact equality holds after the round
            // trip.
            Assert.Equal(new object[] { title, 2, 12.5, "p.jpg", RecommendType.Recommend, GoodType.Good, NewType.New, "d", 7, "c", new DateTime(2021, 3, 4, 5, 6, 7), className },
                new object[] { item.Title, item.OrderID, item.Price, item.Photo, item.RecommendType, item.GoodType, item.NewType, item.Description, item.ClickSum, item.ProductContent, item.AddTime, item.ClassName });
            Assert.NotNull(p.GetProductShowInfoByTop());

            // One id string is reused for four bulk updates. Each returns 1 because the "x" entry
            // is ignored.
            string ids = item.ID + ",x";
            Assert.Equal(1, p.UpdateProductShowInfoClassID(otherClass, ids));
            Assert.Equal(1, p.UpdateProductShowInfoGoodType(GoodType.Normal, ids));
            Assert.Equal(1, p.UpdateProductShowInfoRecommendType(RecommendType.Normal, ids));
            Assert.Equal(1, p.UpdateProductShowInfoNewType(NewType.Normal, ids));
            item = p.GetProductShowInfoByID(item.ID);
            Assert.Equal(new object[] { otherClass, GoodType.Normal, RecommendType.Normal, NewType.Normal },
                new object[] { item.ClassID, item.GoodType, item.RecommendType, item.NewType });

            // Deletion takes the comma-list form even for a single id.
            p.DelProductShowInfoByIds(item.ID.ToString());
            Assert.Null(p.GetProductShowInfoByID(item.ID));
        }
    }
}
