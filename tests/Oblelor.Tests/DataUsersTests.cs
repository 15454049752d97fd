/*
 * Integration tests that drive the data provider against the shared test database, one entity at a
 * time: each test creates rows under unique names, reads them back through the provider's getters,
 * then changes, locks or deletes them and reads again. Every test uses the same
 * TestDatabase.Provider and sits in the "site" collection, so xUnit never runs these tests
 * alongside the other site tests. Rows from other tests and earlier runs stay in the tables, so
 * each test looks up only what it made itself, by a unique name, extension or returned id.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Xunit;

namespace Oblelor.Tests
{
    [Collection("site")]
    public class DataUsersTests
    {
        /// <summary>
        /// Appends the first 8 hex digits of a new Guid, e.g. "style" + "3f9a0c1e", so names do not
        /// clash with rows other tests or runs left behind.
        /// </summary>
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        [Fact]
        public void TextStyleIsReadListedAndDeleted()
        {
            DataProvider dp = TestDatabase.Provider;
            string name = Unique("style");
            // Adding a style goes through a hidden string, so the row is written directly.
            int id;
            // The "?" placeholders of OleDb are bound by position, so the parameters must stay in
            // column order; the out value is the new row's id, used by every later lookup.
            DbHelper.ExecuteNonQuery(out id, CommandType.Text, "INSERT INTO [TextStyle] ([StyleName],[NormalWeight],[NormalColor],[LevelNumber]) VALUES (?,?,?,?)",
                DbHelper.MakeInParam("@StyleName", (DbType)OleDbType.VarWChar, name), DbHelper.MakeInParam("@NormalWeight", (DbType)OleDbType.Boolean, true),
                DbHelper.MakeInParam("@NormalColor", (DbType)OleDbType.VarWChar, "#ff0000"), DbHelper.MakeInParam("@LevelNumber", (DbType)OleDbType.Integer, 1));

            TextStyleInfo info = dp.GetTextStyleInfoByID(id);
            Assert.Equal(name, info.StyleName);
            Assert.True(info.NormalWeight);
            // LinkWeight is not written by the insert, so the provider must read it back as false.
            Assert.False(info.LinkWeight);
            Assert.Equal("#ff0000", info.NormalColor);
            Assert.Contains(dp.GetTextStyleInfos(), s => s.StyleID == id);

            dp.DelTextStyleInfoByID(id);
            // After deletion the getter returns null for the id rather than throwing.
            Assert.Null(dp.GetTextStyleInfoByID(id));
        }

        [Fact]
        public void PhotoIsAddedFoundByExtensionReadAndUpdated()
        {
            DataProvider dp = TestDatabase.Provider;
            // Two different extensions let the filter be checked both for exactly one match and
            // for a match on either.
            string ext = Unique("x"), other = Unique("y");
            DateTime added = new DateTime(2020, 5, 6, 21, 5, 7);
            // FileExt is stored with its leading dot, while GetPhotoInfos is given the bare
            // extension.
            dp.AddPhotoInfo(new PhotoInfo { PhotoName = "sea", RealName = ext + ".img", FileExt = "." + ext, PhotoWidth = 640, PhotoHeight = 480, PhotoSize = 12345, AddTime = added });
            dp.AddPhotoInfo(new PhotoInfo { PhotoName = "hill", RealName = other + ".img", FileExt = "." + other, AddTime = added });

            PhotoInfo found = dp.GetPhotoInfos(ext).Single();
            // A "|"-separated filter matches any listed extension: one row for each, so two.
            Assert.Equal(2, dp.GetPhotoInfos(ext + "|" + other).Count);
            // An empty filter applies no extension limit and returns every photo, at least the two
            // added here.
            Assert.True(dp.GetPhotoInfos(string.Empty).Count >= 2);

            PhotoInfo info = dp.GetPhotoInfoByID(found.PhotoID);
            Assert.Equal("sea", info.PhotoName);
            Assert.Equal(640, info.PhotoWidth);
            Assert.Equal(12345L, info.PhotoSize);
            Assert.Equal(added, info.AddTime);

            info.PhotoName = "lake";
            info.PhotoHeight = 360;
            // Only the name and height change, so the width check after re-reading shows that the
            // update keeps the fields it was not asked to change.
            dp.UpdatePhotoInfo(info);
            info = dp.GetPhotoInfoByID(found.PhotoID);
            Assert.Equal("lake", info.PhotoName);
            Assert.Equal(360, info.PhotoHeight);
            Assert.Equal(640, info.PhotoWidth);
        }

        [Fact]
        public void SeededAdministratorLogsInWithTheRightPasswordOnly()
        {
            DataProvider dp = TestDatabase.Provider;
            // Relies on the database being seeded with an "admin" account whose password is
            // "admin".
            Assert.True(dp.ValidateUser("admin", "admin"));
            Assert.False(dp.ValidateUser("admin", "wrong"));
            Assert.False(dp.ValidateUser("nobody", "admin"));
            Assert.Equal(GroupType.Administrator, dp.GetUserInfoByUserName("admin").GroupType);
        }

        [Fact]
        public void UserIsAddedReadUpdatedRegroupedAndLocked()
        {
            DataProvider dp = TestDatabase.Provider;
            string name = Unique("user");
            // GroupID comes from the default Register group, which is why the read-back GroupType
            // is Register.
            UserInfo user = new UserInfo { UserName = name, Password = "secret", Email = name + "@example.com", PasswordQuestion = "q", PasswordAnswer = "a", CompanyName = "co", SiteUrl = "", QQ = "1", Msn = "m", Gender = GenderType.Male, Province = "p", City = "c", LoginDate = DateTime.Today, CreateDate = DateTime.Today, LogIP = "127.0.0.1", RegIP = "127.0.0.1", Description = "", GroupID = dp.GetUserGroupInfoDefault(GroupType.Register).GroupID };
            int id = dp.AddUser(user);

            Assert.True(dp.GetUserIsExist(name));
            Assert.False(dp.GetUserIsExist(Unique("none")));
            UserInfo read = dp.GetUserInfoByUserName(name);
            Assert.Equal(id, read.UserID);
            Assert.Equal(name + "@example.com", read.Email);
            Assert.Equal("a", read.PasswordAnswer);
            Assert.Equal(GroupType.Register, read.GroupType);
            Assert.Equal(GenderType.Male, read.Gender);
            Assert.Equal(DateTime.Today, read.CreateDate);
            Assert.False(read.IsLock);

            read.City = "town";
            dp.UpdateUserInfo(read);
            Assert.Equal("town", dp.GetUserInfoByUserName(name).City);
            // The user list is a comma-separated string; with the extra non-number "x" it still
            // reports one changed row, and the next check shows group 1 is an Administrator group.
            Assert.Equal(1, dp.UpdateUserGroupID(1, id + ",x"));
            Assert.Equal(GroupType.Administrator, dp.GetUserInfoByUserName(name).GroupType);

            Assert.True(dp.ValidateUser(name, "secret"));
            // The two-argument form checks the stored password answer: "a" matches, "b" does not.
            Assert.True(dp.GetUserIsExist(name, "a"));
            Assert.False(dp.GetUserIsExist(name, "b"));
            // Once locked, the user can neither log in nor pass the answer check, although the row
            // still exists.
            Assert.Equal(1, dp.UpdateUserLock(true, id.ToString()));
            Assert.False(dp.ValidateUser(name, "secret"));
            Assert.False(dp.GetUserIsExist(name, "a"));
            Assert.True(dp.GetUserInfoByUserName(name).IsLock);
            // Unlocking restores the login, so the lock flag is the only thing that blocked it.
            dp.UpdateUserLock(false, id.ToString());
            Assert.True(dp.ValidateUser(name, "secret"));
        }

        [Fact]
        public void UserGroupIsAddedReadUpdatedAndDeleted()
        {
            DataProvider dp = TestDatabase.Provider;
            string name = Unique("group");
            // AddUserGroupInfo returns no id, so the new group is found again by its unique name.
            dp.AddUserGroupInfo(new UserGroupInfo { GroupName = name, GroupPoint = 3, GroupType = GroupType.Register, Description = "d" });
            UserGroupInfo info = dp.GetUserGroupInfoByAll().Single(g => g.GroupName == name);
            Assert.Equal(3, info.GroupPoint);
            Assert.Equal(GroupType.Register, info.GroupType);

            info.GroupType = GroupType.Administrator;
            info.Description = "e";
            dp.UpdateUserGroupInfo(info);
            info = dp.GetUserGroupInfoByID(info.GroupID);
            Assert.Equal(GroupType.Administrator, info.GroupType);
            Assert.Equal("e", info.Description);
            // GroupPoint was not changed, so it must survive the update unchanged.
            Assert.Equal(3, info.GroupPoint);

            dp.DelUserGroupInfoByID(info.GroupID);
            Assert.Null(dp.GetUserGroupInfoByID(info.GroupID));
        }
    }
}
