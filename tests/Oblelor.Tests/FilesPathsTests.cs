/*
 * Tests that run admin pages and site handlers inside the hosted site and check what they leave on
 * disk, in the database or in their output: the upload pickers' extension filters, deleting an
 * uploaded file, the URL of an item's photo, template files, and the port kept by a redirect. Code
 * that needs the site's provider, pages or settings runs through Site.Run; inputs go in as its
 * single argument (several values joined with "|"), and results come back as strings or ints that
 * the test splits and checks. The last test starts the site as a separate process through start.sh
 * on free ports and always stops it again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;
using System.Web.UI;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;
using Oblelor.Controls;
using Xunit;

namespace Oblelor.Tests
{
    [Collection("site")]
    public class FilesPathsTests
    {
        static SiteHost Site { get { return SiteHost.Site; } }
        [Fact]
        public void UploadPickersFilterByTheAllowedExtensions()
        {
            // Both page methods run for their effect on the FlashUpload controls; their results
            // lead the string, so the StartsWith check holds only if they add nothing, leaving the
            // two FileTypes lists split by "|".
            string types = (string)Site.Run(() =>
            {
                Page files = AdminPageTests.Open("/admin/DialogFiles.aspx"), photos = AdminPageTests.Open("/admin/DialogPhotos.aspx");
                return AdminPageTests.Call(files, "SetFlashUpload") + AdminPageTests.Call(photos, "SetExts") + "|"
                    + ((FlashUpload)files.FindControl("fuUpload")).FileTypes + "|" + ((FlashUpload)photos.FindControl("fuUpload")).FileTypes;
            });
            Assert.StartsWith("|*.rar,*.zip,", types);
            Assert.Contains("|*.jpg,*.jpeg,", types);
        }

        [Fact]
        public void AFileUploadedAtTheRootIsDeletedFromAnAdminPage()
        {
            string name = "del" + Guid.NewGuid().ToString("N");
            // A hand-built multipart body with boundary b0 and a single "Filedata" part, the field
            // the upload handler reads.
            string body = "--b0\r\nContent-Disposition: form-data; name=\"Filedata\"; filename=\"" + name + ".txt\"\r\nContent-Type: text/plain\r\n\r\nx\r\n--b0--\r\n";
            // uploadType=sys.file selects system file storage, which writes both a row and a file
            // under UploadFiles/Files.
            Site.Request("/FlashFileUpload.aspx", "uploadType=sys.file", "POST", "multipart/form-data; boundary=b0", Encoding.UTF8.GetBytes(body));
            // Returns "id|realname" for the row with the uploaded name; Single fails if the upload
            // stored no row or more than one.
            string[] row = ((string)Site.Run(n => DatabaseProvider.GetInstance().GetFilesInfos(".txt").Where(f => f.FileName == (string)n).Select(f => f.FileID + "|" + f.RealName).Single(), name)).Split('|');
            // The stored file is named by RealName, not by the uploaded name.
            string file = Path.Combine(SiteHost.Root, "UploadFiles", "Files", row[1]);
            Assert.True(File.Exists(file));
            // FileList's delete, in a request to the admin page.
            Site.Run(id => { AdminPageTests.Open("/admin/FileList.aspx"); DatabaseProvider.GetInstance().DelFilesInfoByIds((string)id); return null; }, row[0]);
            // Deleting the row by id also removed the file from disk.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void AnEditedItemsPhotoUrlOpensOnTheSite()
        {
            string photo = "ph" + Guid.NewGuid().ToString("N") + ".jpg";
            SiteHost site = Site;
            // The file goes straight into the Small photos folder, where the edit page's image URL
            // points.
            File.WriteAllText(Path.Combine(SiteHost.Root, "UploadFiles", "Photos", "Small", photo), "small photo");
            string url = (string)site.Run(n =>
            {
                DataProvider p = DatabaseProvider.GetInstance();
                p.AddProductShowInfo(new ProductShowInfo { Title = "t", Photo = (string)n, Description = "", ProductContent = "", AddTime = DateTime.Now });
                // GetProductShowInfoByTop must give the item just added, whose id then opens the
                // edit page.
                Page page = AdminPageTests.Open("/admin/product_showedit.aspx", "id=" + p.GetProductShowInfoByTop().ID);
                return AdminPageTests.Call(page, "BindShowInfo") + ((System.Web.UI.WebControls.Image)page.FindControl("imgPhoto")).ImageUrl;
            }, photo);
            // The URL is absolute with host "localhost", the Host header that every hosted request
            // sends.
            Assert.Equal("http://localhost/UploadFiles/Photos/Small/" + photo, url);
            // Requesting that URL's path returns the file's own text.
            Assert.Equal("small photo", Site.Request(new Uri(url).AbsolutePath).Text);
            // The photo dialog shows the same small image for a stored photo of that file.
            string ext = "e" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Extension and file name are joined with "|" because Run passes a single argument
            // into the site's domain.
            int id = (int)site.Run(n =>
            {
                string[] extAndFile = ((string)n).Split('|');
                DataProvider p = DatabaseProvider.GetInstance();
                p.AddPhotoInfo(new PhotoInfo { PhotoName = "name", RealName = extAndFile[1], FileExt = "." + extAndFile[0], AddTime = DateTime.Now });
                return p.GetPhotoInfos(extAndFile[0]).Single().PhotoID;
            }, ext + "|" + photo);
            // The photo dialog filters by the JPID extension and renders the stored photo's small
            // image, with id "Photo" + its id and its name as alt text.
            Assert.Contains("<img src=\"" + new Uri(url).AbsolutePath + "\" id=\"Photo" + id + "\" alt=\"name\"",
                Site.Request("/JDialogPhotos.aspx", "", "POST", "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes("PLinkURL=mywebactive2.v2.temp&JPID=" + ext)).Text);
        }

        [Fact]
        public void EachTemplateIsReadEmptyThenSavedAndReadBack()
        {
            string saved = (string)Site.Run(() =>
            {
                AdminPageTests.Open("/admin/JTemplates.aspx");
                // Template types 1 to 8 are each read, written with "<p>t</p>" and read again,
                // giving "before,result,after" per type.
                return string.Join("|", Enumerable.Range(1, 8).Select(t => Apps.GetTemplateFileByType((TemplateType)t) + ","
                    + Apps.UpdateTemplateFileByType((TemplateType)t, "<p>" + t + "</p>") + "," + Apps.GetTemplateFileByType((TemplateType)t)));
            });
            // Each template starts empty, the update returns True, and the read-back equals what
            // was written.
            Assert.Equal(string.Join("|", Enumerable.Range(1, 8).Select(t => ",True,<p>" + t + "</p>")), saved);
        }

        [Fact]
        public void TheStartedSitesRedirectKeepsItsPort()
        {
            // Binding to port 0 lets the system choose a free port, which is released again for
            // start.sh to use.
            Func<int> freePort = () => { var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); int p = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop(); return p; };
            int port = freePort(), fcgi = freePort();
            // start.sh is found five folders above the test output folder.
            string start = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "start.sh"));
            string dir = Path.Combine(Path.GetTempPath(), "oblelor-start-" + port);
            // The run folder and both ports reach the script as environment variables; WaitForExit
            // makes start and stop finish before the test goes on.
            Action<string> run = arg => Process.Start(new ProcessStartInfo("bash", start + " " + arg) { UseShellExecute = false,
                Environment = { ["OBLELOR_RUN"] = dir, ["OBLELOR_PORT"] = port.ToString(), ["OBLELOR_FCGI_PORT"] = fcgi.ToString() } }).WaitForExit();
            run("start");
            try
            {
                // CheckUser answers a login on the demo host with a redirect to the site's address.
                for (int i = 0; ; i++)
                {
                    var post = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/CheckUser.aspx");
                    // AllowAutoRedirect is off so the Location header can be read, and the Host
                    // header is the demo host the redirect must keep.
                    post.Method = "POST"; post.AllowAutoRedirect = false; post.ContentType = "application/x-www-form-urlencoded"; post.Host = "demo.example.invalid";
                    try
                    {
                        using (var w = new StreamWriter(post.GetRequestStream())) w.Write("UserName=a&Password=b");
                        // The first answer ends the test, passing or failing on the port in
                        // Location.
                        using (var a = (HttpWebResponse)post.GetResponse()) { Assert.StartsWith("http://demo.example.invalid:" + port + "/Default.aspx", a.Headers["Location"]); return; }
                    }
                    catch (WebException) when (i < 60) { System.Threading.Thread.Sleep(1000); }
                }
            }
            finally { run("stop"); Directory.Delete(dir, true); }
        }
    }
}
