using System;
using System.IO;
using Oblelor.AccessDataProviders;

namespace Oblelor.Tests
{
    /// <summary>
    /// The site's data provider on a fresh database made from the schema (once per test run).
    /// </summary>
    public static class TestDatabase
    {
        static readonly object sync = new object();
        static bool fresh;

        public static DataProvider Provider
        {
            get
            {
                lock (sync)
                {
                    if (!fresh)
                    {
                        // Outside ASP.NET the stand-in's config entry must be put over Mono's own OleDb entry.
                        JetEngine.JetProviderFactory.Register();
                        string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "test.db");
                        // Once a test has made an HttpContext, System.Web serves the config and the appSettings
                        // are out of reach, so the stand-in gets its files here as well.
                        JetEngine.JetProviderFactory.DatabaseFile = file;
                        JetEngine.JetProviderFactory.SchemaFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "schema.sql");
                        if (File.Exists(file)) File.Delete(file);
                        fresh = true;
                    }
                }
                return DatabaseProvider.GetInstance();
            }
        }
    }
}
