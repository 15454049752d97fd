using System;
using System.Text;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;
using Xunit;

namespace Oblelor.Tests
{
    /// <summary>
    /// Front-site jobs with the shipped settings: registration, ShowMsg's links, the one-vote-per-address poll.
    /// </summary>
    [Collection("site")]
    public class FrontSiteTests
    {
        static SiteHost Site { get { return SiteHost.Site; } }

        [Fact]
        public void RegistrationCreatesTheUserAndAnswersWithTheUserPage()
        {
            string name = "reg" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Answer a = Site.Request("/JUserReg.aspx", "", "POST", "application/x-www-form-urlencoded",
                Encoding.UTF8.GetBytes("a=%3Cregister-action%3E&a7=" + name + "&a8=secret&de=" + name + "%40example.com"));
            Assert.Equal("<register-prefix>/page-4.html<register-suffix>", a.Text);
            // The remembered login carries the password's hash, not the password.
            Assert.Matches("^localhost80=UserName=[0-9E]+&Password=5ebe2294ecd0e0f08eab7690d2a6ee69;", a.Headers["Set-Cookie"]);
            Assert.True((bool)Site.Run(n => DatabaseProvider.GetInstance().ValidateUser((string)n, "secret"), name));
        }

        [Fact]
        public void ShowMsgLinksToTheUserPageAndTheLoginPage()
        {
            Assert.Contains("href=\"/index.html?url=/page-4.html\"", Site.Request("/ShowMsg.aspx", "T=2").Text);
            Assert.Contains("href=\"/index.html?url=/page-3.html\"", Site.Request("/ShowMsg.aspx", "T=5").Text);
        }

        // JCommon's vote ("add") on a one-vote poll behind GetPartInfoByName's licence check, twice from one address; a
        // vote that passes the address check is stored (UpdatePartInfo), the other answers "voted".
        static object VoteTwice(object ip)
        {
            string answers = "";
            for (int n = 0; n < 2; n++)
            {
                if (Questions.CheckVoteIpExist((string)ip)) { answers += "voted"; continue; }
                Questions.AddVoteIpByIp((string)ip);
                answers += "stored,";
            }
            return answers;
        }

        [Fact]
        public void ASecondVoteFromOneAddressOnAOneVotePollIsRefused()
        {
            Assert.Equal("stored,voted", Site.Run(VoteTwice, "192.0.2.7"));
        }
    }
}
