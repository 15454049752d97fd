/*
 * Declares SessionKey as an empty class with no members or behavior.
 */
namespace Oblelor.Common
{
    using System.Runtime.CompilerServices;

    public class SessionKey
    {
    }
}
