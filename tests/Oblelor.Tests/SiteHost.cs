/*
 * Hosts a copy of the web folder in its own ASP.NET application domain, so tests can send requests
 * and run code against the site with no web server. On first use, Site copies the web folder and
 * the test assemblies into a temp folder and creates the host there. Request hands a Request
 * worker to HttpRuntime and waits until EndOfRequest fills its Answer. Run executes a delegate in
 * the site's domain inside a request context. Answer is serializable, so status, headers and body
 * come back across the domain boundary by value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;

namespace Oblelor.Tests
{
    /// <summary>
    /// The site run in-process: a copy of the web root (views, web.config, settings, bin/) hosted by
    /// ApplicationHost, each request going through HttpRuntime.ProcessRequest, on a fresh database.
    /// </summary>
    public class SiteHost : MarshalByRefObject
    {
        /// <summary>
        /// The proxy to the hosted instance, built once per test domain and shared by every test.
        /// </summary>
        static SiteHost site;
        public static string Root { get; private set; }

        public static SiteHost Site
        {
            get
            {
                if (site == null)
                {
                    string tests = AppDomain.CurrentDomain.BaseDirectory;
                    // The web folder is five levels above the test output folder.
                    string web = Path.GetFullPath(Path.Combine(tests, "..", "..", "..", "..", "..", "005_Web"));
                    // A new temp root on each first use, so runs never share files.
                    Root = Path.Combine(Path.GetTempPath(), "oblelor-site-" + Guid.NewGuid().ToString("N"));
                    Copy(web, Root);
                    // The test assemblies, this one included, are copied into bin so the hosted
                    // domain can load SiteHost and the tests' types; existing copies are
                    // overwritten.
                    foreach (string file in Directory.GetFiles(tests, "*.dll"))
                        File.Copy(file, Path.Combine(Root, "bin", Path.GetFileName(file)), true);
                    site = (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/", Root);
                    // Removes the copy when the test domain unloads; an IOException, such as a
                    // file still in use, is ignored.
                    AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { Directory.Delete(Root, true); } catch (IOException) { } };
                }
                return site;
            }
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                if (!file.EndsWith(".db")) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                if (Path.GetFileName(dir) != "src" && Path.GetFileName(dir) != "obj") Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        /// <summary>
        /// A null lease keeps the remoting proxy alive for the life of the domain, so it does not
        /// expire between tests.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }

        /// <summary>One request; the answer as status, headers and body.</summary>
        public Answer Request(string path, string query = "", string method = "GET", string contentType = null, byte[] body = null, string cookies = null)
        {
            var request = new Request(path, query, method, contentType, body, cookies);
            HttpRuntime.ProcessRequest(request);
            // Waits at most 60 seconds; after a timeout the Answer is returned as it stands, its
            // Body still empty.
            request.Done.WaitOne(TimeSpan.FromSeconds(60));
            return request.Answer;
        }

        static bool started;

        /// <summary>Runs code inside the site's domain (to reach its data provider and settings): in a started
        /// application (a first request runs its start-up) and in the context of a request to the site root.</summary>
        public object Run(Func<object> code)
        {
            // The first Run sends one request so the application's start-up has run; this static
            // lives in the hosted domain, where Run executes.
            if (!started) { Request("/favicon.ico"); started = true; }
            // A request for the site root gives the code a current HttpContext; it is cleared in
            // finally, so later code never sees a stale one.
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", new StringWriter()));
            try { return code(); }
            finally { HttpContext.Current = null; }
        }

        /// <summary>The same, with an argument for the code.</summary>
        public object Run(Func<object, object> code, object arg) { return Run(() => code(arg)); }
    }

    [Serializable]
    public class Answer
    {
        public int Status;
        /// <summary>
        /// Header names are compared ignoring case, so "Content-Type" and "content-type" find the
        /// same entry.
        /// </summary>
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];
        public string Text { get { return Encoding.UTF8.GetString(Body); } }
    }

    class Request : SimpleWorkerRequest
    {
        readonly string path, method, contentType, cookies;
        readonly byte[] body;
        readonly MemoryStream output = new MemoryStream();
        public readonly Answer Answer = new Answer();
        public readonly System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);

        public Request(string path, string query, string method, string contentType, byte[] body, string cookies)
            : base(path.TrimStart('/'), query, new StringWriter())
        {
            // Keeps the path with exactly one leading slash, whatever the caller passed.
            this.path = "/" + path.TrimStart('/'); this.method = method; this.contentType = contentType; this.body = body; this.cookies = cookies;
        }

        // SimpleWorkerRequest takes a page's first folder for the page and the rest for path info; a page in a folder
        // (admin/...) keeps its whole path here.
        public override string GetUriPath() { return path; }
        public override string GetFilePath() { return path; }
        public override string GetPathInfo() { return ""; }
        /// <summary>
        /// Maps the path to the file under the application's physical folder, using the system's
        /// separator.
        /// </summary>
        public override string GetFilePathTranslated() { return Path.Combine(GetAppPathTranslated(), path.Substring(1).Replace('/', Path.DirectorySeparatorChar)); }

        public override string GetHttpVerbName() { return method; }
        public override string GetKnownRequestHeader(int index)
        {
            if (index == HeaderContentType) return contentType;
            // The content length comes from the body; with no body the header is missing.
            if (index == HeaderContentLength) return body == null ? null : body.Length.ToString();
            if (index == HeaderCookie) return cookies;
            // Every request claims host "localhost", which is where absolute URLs built by the
            // site take their host from.
            if (index == HeaderHost) return "localhost";
            return base.GetKnownRequestHeader(index);
        }
        public override byte[] GetPreloadedEntityBody() { return body; }
        /// <summary>
        /// The whole body is preloaded, so ASP.NET never asks the worker to read more.
        /// </summary>
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override string GetServerName() { return "localhost"; }
        public override void SendStatus(int statusCode, string statusDescription) { Answer.Status = statusCode; }
        /// <summary>
        /// A later header with the same name replaces the earlier one.
        /// </summary>
        public override void SendKnownResponseHeader(int index, string value) { Answer.Headers[GetKnownResponseHeaderName(index)] = value; }
        public override void SendUnknownResponseHeader(string name, string value) { Answer.Headers[name] = value; }
        public override void SendResponseFromMemory(byte[] data, int length) { output.Write(data, 0, length); }
        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            // Copies the requested byte range of a static file into the buffered output.
            using (var f = File.OpenRead(filename)) { f.Seek(offset, SeekOrigin.Begin); var b = new byte[length]; f.Read(b, 0, b.Length); output.Write(b, 0, b.Length); }
        }
        /// <summary>
        /// Publishes the buffered body and releases the waiting Request call.
        /// </summary>
        public override void EndOfRequest() { Answer.Body = output.ToArray(); Done.Set(); }
    }
}
