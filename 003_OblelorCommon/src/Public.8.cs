using System.Security;
using System.Runtime.CompilerServices;
using System.Web;

namespace Oblelor.Common
{
    public sealed partial class Public
    {
    }
}
