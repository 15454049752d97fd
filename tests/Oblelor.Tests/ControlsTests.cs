/*
 * Renders the PageLead paging control without a hosted site. The test builds an HttpContext for
 * page 2 of a list URL, attaches it to a bare Page by reflection, runs the control's load step
 * through a subclass and checks the HTML it writes. HttpContext.Current is process-wide, so it is
 * cleared in finally.
 */
using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI;
using Oblelor.Controls;
using Xunit;

namespace Oblelor.Tests
{
    [Collection("site")]
    public class ControlsTests
    {
        /// <summary>
        /// OnLoad is protected, so this subclass exposes it and lets the test run the load step
        /// without a page lifecycle.
        /// </summary>
        class LoadedPageLead : PageLead
        {
            public void Load() { OnLoad(EventArgs.Empty); }
        }

        [Fact]
        public void PageLeadRendersPagingLinksForTheRequestedPage()
        {
            Page page = new Page();
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/admin/NewsShowList.aspx", "page=2&x=1"), new HttpResponse(new StringWriter()));
            try
            {
                // What Mono's Page.ProcessRequest does first; the whole request would also read web.config, which needs a hosted site.
                typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
                LoadedPageLead lead = new LoadedPageLead { PageIndexName = "page", RecordCount = 45, PageSize = 10 };
                page.Controls.Add(lead);
                lead.Load();
                // The index comes from the query value named by PageIndexName, so "page=2" gives
                // 2.
                Assert.Equal(2, lead.CurrentPageIndex);

                StringWriter html = new StringWriter();
                lead.RenderControl(new HtmlTextWriter(html));
                string s = html.ToString();
                // 45 records at 10 per page need 5 pages (4.5 rounded up), so the summary shows
                // page 2 of 5.
                Assert.Contains("共45记录&nbsp;当前2/5页&nbsp;", s);
                // Each link keeps the other query value, x=1, and changes only the page number.
                // The ampersand is written HTML-encoded.
                Assert.Contains("<a href='/admin/NewsShowList.aspx?page=1&amp;x=1' title=''><font face=\"webdings\">9</font></a>&nbsp;", s);
                // The current page is shown bold with no link, while the pages on either side get
                // links.
                Assert.Contains("<a href='/admin/NewsShowList.aspx?page=1&amp;x=1' title=''>1</a>&nbsp;<strong>2&nbsp;</strong><a href='/admin/NewsShowList.aspx?page=3&amp;x=1' title=''>3</a>", s);
                Assert.Contains("<a href='/admin/NewsShowList.aspx?page=5&amp;x=1' title=''><font face=\"webdings\">:</font></a>", s);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
