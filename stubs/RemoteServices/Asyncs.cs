// Stand-in for the remote service that Asyncs.UpdateServerAsync(host, port) reports the site to
// (called by Apps.GetPageContent and Users.CheckAdminLogin before their licence checks). That
// service is not part of the source: this contacts nothing, returns nothing and sets nothing,
// so no check passes because of it.
namespace Oblelor.Business
{
    public class Asyncs
    {
        public void UpdateServerAsync(string host, string port)
        {
        }
    }
}
