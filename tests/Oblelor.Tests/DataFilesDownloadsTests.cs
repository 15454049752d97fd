/*
 * Exercises the Access data provider's file and download tables against the shared test database.
 * File records are added, read, updated, filtered by extension lists and deleted. Download classes
 * are numbered and updated. Download items, inserted with raw SQL, are read, moved between
 * classes, recommended and deleted. Random names, extensions and class ids keep each test's rows
 * apart from rows left by other runs, so exact counts can be asserted. ReadClass and AddShow skip
 * the provider and call DbHelper directly with positional ? parameters.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Xunit;

namespace Oblelor.Tests
{
    [Collection("site")]
    public class DataFilesDownloadsTests
    {
        /// <summary>
        /// Ten hex characters of a new GUID, used as a name or extension that no other row is
        /// expected to share.
        /// </summary>
        static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 10); }

        static FilesInfo AddFile(DataProvider p, string ext)
        {
            p.AddFilesInfo(new FilesInfo { FileName = "f" + ext, RealName = "r" + ext, FileExt = ext, FileSize = 12, AddTime = new DateTime(2020, 1, 2, 3, 4, 5) });
            // Assert.Single returns the one matching row and fails if the unique extension matched
            // no row or several.
            return Assert.Single(p.GetFilesInfos(ext));
        }

        [Fact]
        public void FilesAreAddedReadUpdatedFilteredByEndingsAndDeleted()
        {
            DataProvider p = TestDatabase.Provider;
            // Two distinct extensions, so the pipe-joined filter below can be checked to match
            // both.
            string a = "." + Unique(), b = "." + Unique();
            FilesInfo fa = AddFile(p, a), fb = AddFile(p, b);
            Assert.Equal("r" + a, fa.RealName);
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), fa.AddTime);

            fa.DownCount++;
            fa.FileName = "renamed";
            p.UpdateFilesInfo(fa);
            FilesInfo back = p.GetFilesInfoByID(fa.FileID);
            // AddFile never sets DownCount, so it was read back as 0, and one increment gives 1.
            Assert.Equal(1, back.DownCount);
            Assert.Equal("renamed", back.FileName);
            // FileSize was not part of the change and must survive the update.
            Assert.Equal(12, back.FileSize);

            // Extensions joined by | work as alternatives, which gives exactly the two rows added
            // here.
            Assert.Equal(2, p.GetFilesInfos(a + "|" + b).Count);
            // Uses >= because rows from other tests may also match the single-space filter.
            Assert.True(p.GetFilesInfos(" ").Count >= 2);

            p.DelFilesInfoByIds(fa.FileID + "," + fb.FileID);
            Assert.Null(p.GetFilesInfoByID(fa.FileID));
            Assert.Empty(p.GetFilesInfos(b));
        }

        static DownClassInfo ReadClass(int id)
        {
            // OLE DB binds parameters by position, so the ? takes this value and the "@ClassID"
            // name does not affect binding.
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, "select * from DownClass where ClassID=?", DbHelper.MakeInParam("@ClassID", (DbType)OleDbType.Integer, id)))
                return dr.Read() ? SetDataReader.SetDownClassInfo(dr) : null;
        }

        [Fact]
        public void TopLevelDownClassesAreNumberedInOrderAndUpdated()
        {
            DataProvider p = TestDatabase.Provider;
            string name = Unique();
            // Neither class sets ParentID, so both are top level and take the next order numbers
            // in turn.
            int first = p.AddDownClassInfo(new DownClassInfo { ClassName = name });
            int second = p.AddDownClassInfo(new DownClassInfo { ClassName = name + "2", SubCount = 3 });
            DownClassInfo c1 = ReadClass(first), c2 = ReadClass(second);
            Assert.Equal(name, c1.ClassName);
            Assert.Equal(0, c1.ParentID);
            Assert.Equal(c1.OrderID + 1, c2.OrderID);
            Assert.Equal(3, c2.SubCount);

            c1.ClassName = name + "x";
            c1.OrderID = 99;
            p.UpdateDownClassInfo(c1);
            DownClassInfo back = ReadClass(first);
            Assert.Equal(name + "x", back.ClassName);
            Assert.Equal(99, back.OrderID);
            // Updating one class must leave its sibling's name unchanged.
            Assert.Equal(name + "2", ReadClass(second).ClassName);
        }

        static int AddShow(string title, int classId)
        {
            int id;
            // Count is in brackets because it is a reserved word in Access SQL. The out parameter
            // receives the id of the new row.
            DbHelper.ExecuteNonQuery(out id, CommandType.Text, "insert into DownShowInfo (Title,ClassID,OrderID,Photo,RealName,RecommendType,[Count],Description,Content,UploadDate) values (?,?,?,?,?,?,?,?,?,?)",
                DbHelper.MakeInParam("@Title", (DbType)OleDbType.VarWChar, title), DbHelper.MakeInParam("@ClassID", (DbType)OleDbType.Integer, classId),
                DbHelper.MakeInParam("@OrderID", (DbType)OleDbType.Integer, 1), DbHelper.MakeInParam("@Photo", (DbType)OleDbType.VarWChar, "p.png"),
                DbHelper.MakeInParam("@RealName", (DbType)OleDbType.VarWChar, "r.zip"), DbHelper.MakeInParam("@RecommendType", (DbType)OleDbType.Integer, 0),
                DbHelper.MakeInParam("@Count", (DbType)OleDbType.Integer, 0), DbHelper.MakeInParam("@Description", (DbType)OleDbType.VarWChar, "d"),
                DbHelper.MakeInParam("@Content", (DbType)OleDbType.VarWChar, "c"), DbHelper.MakeInParam("@UploadDate", (DbType)OleDbType.DBTimeStamp, "2021-05-06 07:08:09"));
            return id;
        }

        [Fact]
        public void DownItemsAreReadUpdatedMovedRecommendedListedAndDeleted()
        {
            DataProvider p = TestDatabase.Provider;
            string title = Unique();
            // A random class id between 100000 and 199999 is unlikely to hold any items already,
            // so the class lists below see only these two rows.
            int oldClass = new Random().Next(100000, 200000), newClass = oldClass + 1;
            int id1 = AddShow(title, oldClass), id2 = AddShow(title + "2", oldClass);

            DownShowInfo info = p.GetDownShowInfoByID(id1);
            Assert.Equal(title, info.Title);
            Assert.Equal(new DateTime(2021, 5, 6, 7, 8, 9), info.UploadDate);
            // id2 was inserted last, and that is the row GetDownShowInfoByTop is expected to
            // return.
            Assert.Equal(id2, p.GetDownShowInfoByTop().ID);

            info.DownCount = 5;
            info.DownContent = "content";
            p.UpdateDownShowInfo(info);
            info = p.GetDownShowInfoByID(id1);
            Assert.Equal(5, info.DownCount);
            Assert.Equal("content", info.DownContent);
            // RealName was not changed and keeps its inserted value after the update.
            Assert.Equal("r.zip", info.RealName);

            // The non-numeric " x" entry is skipped, so the returned count of changed rows is 2.
            Assert.Equal(2, p.UpdateDownShowInfoClassID(newClass, id1 + ", x," + id2));
            Assert.Empty(p.GetDownShowInfosByClassID(oldClass));
            // Both items have OrderID 1, and the list returns id2 before id1, so at equal order
            // the later insert comes first.
            Assert.Equal(new[] { id2, id1 }, p.GetDownShowInfosByClassID(newClass).ConvertAll(s => s.ID).ToArray());

            Assert.Equal(1, p.UpdateDownShowInfoRecommendType(RecommendType.Recommend, id2.ToString()));
            Assert.Equal(RecommendType.Recommend, p.GetDownShowInfoByID(id2).RecommendType);
            // Only the listed id changes type; id1 keeps Normal.
            Assert.Equal(RecommendType.Normal, p.GetDownShowInfoByID(id1).RecommendType);

            p.DelDownShowInfoByIds(id1 + "," + id2);
            Assert.Null(p.GetDownShowInfoByID(id1));
            Assert.Empty(p.GetDownShowInfosByClassID(newClass));
        }
    }
}
