using System;
using Xunit;

namespace Oblelor.Tests
{
    [Collection("site")]
    public class SiteTests
    {
        [Fact]
        public void DefaultRedirectsToTheStartPagesFriendlyUrl()
        {
            Answer a = SiteHost.Site.Request("/Default.aspx");
            Assert.Equal(302, a.Status);
            Assert.Equal("/page-1.html", a.Headers["Location"]);
        }
    }
}
