/*
 * Checks that the two site config stores round trip through their XML files on disk. Each test
 * keeps the file's text, loads the cached config object, saves a change and checks that it reached
 * the file. It then edits the file directly and moves its write time forward before ResetConfig,
 * so the next read has to come from disk. The finally blocks put the original text back and reset
 * the cache, so later tests in the shared "site" collection see the seeded values.
 */
using System;
using System.IO;
using Oblelor.Common;
using Oblelor.Common.Config;
using Xunit;

namespace Oblelor.Tests
{
    /// <summary>
    /// xUnit runs tests that share the "site" collection one after another, which matters because
    /// these tests rewrite files and static caches that other tests read.
    /// </summary>
    [Collection("site")]
    public class ConfigTests
    {
        static string BasePath { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OblelorConstant.SITECONFIGPATH); } }

        [Fact]
        public void BaseConfigIsLoadedSavedAndReloadedAfterTheFileChanges()
        {
            // Read before any change so that the finally block can restore the exact seeded text
            // even when an assertion fails partway through.
            string original = File.ReadAllText(BasePath);
            try
            {
                SiteBaseConfigInfo info = SiteBaseConfigs.GetBaseConfig();
                Assert.Equal("Oblelor", info.SiteName);
                Assert.Equal(800, info.BigPhotoWidth);

                info.Title = "Saved title";
                Assert.True(SiteBaseConfigs.SaveConfig(info));
                Assert.Contains("<Title>Saved title</Title>", File.ReadAllText(BasePath));

                File.WriteAllText(BasePath, File.ReadAllText(BasePath).Replace("<SiteName>Oblelor</SiteName>", "<SiteName>Changed</SiteName>"));
                // Setting the write time a minute ahead makes the edited file look newer than the
                // one the cached config was loaded from.
                File.SetLastWriteTime(BasePath, DateTime.Now.AddMinutes(1));
                SiteBaseConfigs.ResetConfig();
                Assert.Equal("Changed", SiteBaseConfigs.GetBaseConfig().SiteName);
                // Title still holds the saved value because the earlier save wrote it into this
                // same file and the text replacement changed only SiteName.
                Assert.Equal("Saved title", SiteBaseConfigs.GetBaseConfig().Title);
            }
            finally
            {
                File.WriteAllText(BasePath, original);
                // Reset after the restore so that no cached copy of the edited config outlives the
                // test.
                SiteBaseConfigs.ResetConfig();
            }
        }

        [Fact]
        public void DataConfigIsLoadedSavedAndReloadedAfterTheFileChanges()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "SiteData.config");
            string original = File.ReadAllText(path);
            try
            {
                Assert.Equal("Access", SiteDataConfigs.GetDbType);

                SiteDataInfo info = SiteDataConfigs.GetDataConfig();
                info.TablePrefix = "T_";
                Assert.True(SiteDataConfigs.SaveConfig(info));
                Assert.Contains("<TablePrefix>T_</TablePrefix>", File.ReadAllText(path));

                // The replacement matches only the element that the save just wrote, so the reload
                // can read X_ only if that save really wrote T_ to this file.
                File.WriteAllText(path, File.ReadAllText(path).Replace("<TablePrefix>T_</TablePrefix>", "<TablePrefix>X_</TablePrefix>"));
                File.SetLastWriteTime(path, DateTime.Now.AddMinutes(1));
                SiteDataConfigs.ResetConfig();
                Assert.Equal("X_", SiteDataConfigs.GetTablePrefix);
            }
            finally
            {
                File.WriteAllText(path, original);
                SiteDataConfigs.ResetConfig();
            }
        }
    }
}
