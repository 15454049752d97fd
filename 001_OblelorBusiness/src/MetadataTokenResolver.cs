using System;using System.Reflection;using System.Runtime.CompilerServices;namespace MetadataHandles
{
  internal partial class MetadataTokenResolver
  {
    internal static ModuleHandle HostModuleHandle;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeTypeHandle ResolveTypeHandle(int token)
    {
      // The token must come from the host module's metadata. A token from any other module
      // resolves to the wrong entry or throws.
      return HostModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeFieldHandle ResolveFieldHandle(int token)
    {
      return HostModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MetadataTokenResolver()
    {
      AYUDpj9dCyE73u0P5ci(this);
    }
    // Constructor hook: there is nothing to set up before the fields are used.
    private static void AYUDpj9dCyE73u0P5ci(object instance) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static MetadataTokenResolver()
    {
      // Tokens resolve only against the first module of this class's own assembly. Every assembly
      // has at least one module, so index 0 always exists.
      HostModuleHandle = GetModuleHandle(((object[])GetAssemblyModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AlwaysTrue()
    {
      return true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AlwaysFalse()
    {
      return false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Type GetTypeFromHandle(RuntimeTypeHandle e)
    {
      return Type.GetTypeFromHandle(e);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetAssemblyModules(object e)
    {
      return ((Assembly)e).GetModules();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static ModuleHandle GetModuleHandle(object e)
    {
      return ((Module)e).ModuleHandle;
    }
  }
}
