/*
 * Drives the hosted site through SiteHost, sending requests and running code inside the site's
 * domain. It checks the start redirect, URL rewriting, file download and listing, uploads, and
 * that every view compiles. StoreFile runs inside the site to add a file row through the site's
 * own provider and write the file under the configured FilePath, so the pages read the same row
 * and file. Guid-based names keep rows left by other tests or runs from matching.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Oblelor.Common.Config;
using Xunit;

namespace Oblelor.Tests
{
    [Collection("site")]
    public class SiteTests
    {
        static SiteHost Site { get { return SiteHost.Site; } }

        // In the site's domain: a file row added through the site's provider and its file put where the site's FilePath
        // names it; the row's id.
        static object StoreFile(object name)
        {
            DataProvider provider = DatabaseProvider.GetInstance();
            // FileSize 9 is the length of "file body" written below.
            provider.AddFilesInfo(new FilesInfo { FileName = "doc", RealName = (string)name, FileExt = Path.GetExtension((string)name), FileSize = 9, AddTime = DateTime.Now });
            File.WriteAllText(SiteHelper.MapPath(SiteBaseConfigs.GetBaseConfig().FilePath + name), "file body");
            // The row is found by its RealName; Single throws if the name occurs twice, which the
            // Guid in each name prevents.
            return provider.GetFilesInfos("").Single(f => f.RealName == (string)name).FileID;
        }

        [Fact]
        public void DefaultRedirectsToTheStartPagesFriendlyUrl()
        {
            Answer a = Site.Request("/Default.aspx");
            // The start page answers with a redirect to the friendly URL instead of content.
            Assert.Equal(302, a.Status);
            Assert.Equal("/page-1.html", a.Headers["Location"]);
        }

        [Fact]
        public void AFriendlyUrlIsRewrittenToItsPage()
        {
            // No file answers to page-1.html: only the module's rewrite to ShowPage.aspx?id=1 makes it ShowPage's answer.
            Answer page = Site.Request("/ShowPage.aspx", "id=1"), friendly = Site.Request("/page-1.html");
            Assert.Equal(200, friendly.Status);
            Assert.Equal(page.Headers["Content-Type"], friendly.Headers["Content-Type"]);
            Assert.Equal(page.Text, friendly.Text);
            // "x" is not a number, so no rewrite applies and the request ends in not found.
            Assert.Equal(404, Site.Request("/page-x.html").Status);
        }

        [Fact]
        public void DownFileStreamsAStoredFileAndAnswersNotFoundForAnUnknownId()
        {
            string name = "down-" + Guid.NewGuid().ToString("N") + ".txt";
            // The row and file must be made inside the site's domain, so the download reads the
            // same database and folder.
            int id = (int)Site.Run(StoreFile, name);
            Answer a = Site.Request("/DownFile.aspx", "cid=" + id);
            Assert.Equal(200, a.Status);
            Assert.StartsWith("application/OCTET-STREAM", a.Headers["Content-Type"]);
            Assert.Equal("attachment; filename=" + name, a.Headers["Content-Disposition"]);
            Assert.Equal("file body", a.Text);
            // One download raises DownCount from 0 to 1.
            Assert.Equal(1, Site.Run(i => DatabaseProvider.GetInstance().GetFilesInfoByID((int)i).DownCount, id));
            // An id with no row answers with the not-found text instead of a file.
            Assert.Equal("文件未找到。", Site.Request("/DownFile.aspx", "cid=999999").Text);
        }

        [Fact]
        public void JDialogFilesListsTheFilesOfAKind()
        {
            string gif = "pick-" + Guid.NewGuid().ToString("N") + ".gif", doc = "pick-" + Guid.NewGuid().ToString("N") + ".doc";
            int gifId = (int)Site.Run(StoreFile, gif);
            Site.Run(StoreFile, doc);
            // folder=.gif restricts the list to that extension; an empty folder lists every kind.
            string list = Site.Request("/jdialogfiles.aspx", "", "POST", "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes("name=&folder=.gif")).Text;
            Assert.StartsWith("new Array(", list);
            Assert.Contains("{ id:" + gifId + ", name:'" + gif + "', url:'doc', img:'/UploadFiles/Files/" + gif + "'}", list);
            Assert.DoesNotContain(doc, list);
            Assert.Contains(doc, Site.Request("/jdialogfiles.aspx", "", "POST", "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes("name=&folder=")).Text);
        }

        [Fact]
        public void AnUploadOfASystemFileStoresTheFileAndItsRow()
        {
            string name = "up" + Guid.NewGuid().ToString("N");
            string body = "--b0\r\nContent-Disposition: form-data; name=\"Filedata\"; filename=\"" + name + ".txt\"\r\nContent-Type: text/plain\r\n\r\nuploaded text\r\n--b0--\r\n";
            // The multipart body uses the boundary b0 declared in the content type.
            Site.Request("/FlashFileUpload.aspx", "uploadType=sys.file", "POST", "multipart/form-data; boundary=b0", Encoding.UTF8.GetBytes(body));
            string stored = (string)Site.Run(n =>
            {
                FilesInfo f = DatabaseProvider.GetInstance().GetFilesInfos(".txt").Single(r => r.FileName == (string)n);
                return f.FileExt + "|" + f.FileSize + "|" + f.DownCount + "|" + File.ReadAllText(SiteHelper.MapPath(SiteBaseConfigs.GetBaseConfig().FilePath + f.RealName));
            }, name);
            // 13 is the length of "uploaded text", and a fresh upload has no downloads yet.
            Assert.Equal(".txt|13|0|uploaded text", stored);
            // A file whose extension is not one of the allowed ones, such as none at all, is not stored.
            Site.Request("/FlashFileUpload.aspx", "uploadType=sys.file", "POST", "multipart/form-data; boundary=b0", Encoding.UTF8.GetBytes(body.Replace(name + ".txt", "no" + name)));
            Assert.Equal(0, (int)Site.Run(n => DatabaseProvider.GetInstance().GetFilesInfos("").Count(r => r.FileName == (string)n), "no" + name));
        }

        [Fact]
        public void EveryViewCompiles()
        {
            SiteHost site = Site;
            string root = SiteHost.Root;
            // "*.as?x" matches every view such as .aspx, .ascx or .asmx in any folder, each turned
            // into a site path.
            var bad = Directory.GetFiles(root, "*.as?x", SearchOption.AllDirectories)
                .Select(f => "/" + f.Substring(root.Length).TrimStart('/'))
                .Select(v => new { v, a = site.Request(v) })
                .Where(x => x.a.Status == 404 || Regex.IsMatch(x.a.Text, @"Compilation Error|Parser Error|CompilationException|ParseException|\b(CS0|BC3)\d{3}\b"))
                .Select(x => x.v + " " + x.a.Status + " " + Regex.Match(x.a.Text, @"exceptionMessage"">([^<]*)").Groups[1].Value)
                .ToList();
            // A view fails on a 404 or when its answer shows a compiler or parser error; each
            // failure is listed with its status and message.
            Assert.Empty(bad);
        }
    }
}
