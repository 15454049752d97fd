/*
 * Supplies three session key strings, each rebuilt on demand from a loaded resource and an integer
 * through PackedStringReader.ReadPackedString, then passed through string.Intern. Each getter runs
 * LoadResourceString, then GetResource, then Intern. The constructor only calls a hook that does
 * nothing.
 */
namespace Oblelor.Common
{
 using Text.Decoding;

 public partial class SessionKeys
 {
  public static string MyUserName
  {
   [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
   get
   {
    // The text is decoded again on every read. Interning means repeated reads of equal text yield
    // one shared string instance.
    string RETURN_VALUE = (string)Intern(GetResource(Oblelor.Support.ProcessMemory.LoadResourceString(11832), 1879213213));
    return RETURN_VALUE;
   }
  }

  public static string BuyCart
  {
   [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
   get
   {
    string RETURN_VALUE = (string)Intern(GetResource(Oblelor.Support.ProcessMemory.LoadResourceString(11916), 355230587));
    return RETURN_VALUE;
   }
  }

  public static string VerifyCode
  {
   [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
   get
   {
    string RETURN_VALUE = (string)Intern(GetResource(Oblelor.Support.ProcessMemory.LoadResourceString(11976), 1848928943));
    return RETURN_VALUE;
   }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public SessionKeys()
  {
   InitializeInstance(this);
  }

  // Constructor hook: there is nothing to set up before the fields are used.
  private static void InitializeInstance(object instance) { }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetResource(object @object, int @int)
  {
   return PackedStringReader.ReadPackedString(@object, @int);
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object Intern(object @object)
  {
   // A null result makes string.Intern throw ArgumentNullException. A result that is not a string
   // fails the cast with InvalidCastException.
   return string.Intern((string)@object);
  }
 }
}
