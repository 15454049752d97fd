/*
 * Holds one ModuleHandle for the first module of the assembly that declares ModuleTokens. It turns
 * metadata tokens into runtime type and field handles against that module. The static constructor
 * fills Module before any member runs, going through the helpers TypeFromHandle, ModulesOf and
 * HandleOf. Every method here is marked NoInlining, so the JIT keeps each one as a separate call.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;

namespace RuntimeHandles
{
    partial class ModuleTokens
    {
        static ModuleTokens()
        {
            // ModulesOf returns a Module array typed as object, hence the cast. Index 0 is the
            // first module, so every token resolved later must belong to that module.
            Module = HandleOf(((object[])ModulesOf(TypeFromHandle(typeof(ModuleTokens).TypeHandle).Assembly))[0]);
        }
        internal static System.ModuleHandle Module;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle GetTypeHandle(int token) { return Module.GetRuntimeTypeHandleFromMetadataToken(token); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeFieldHandle GetFieldHandle(int token) { return Module.GetRuntimeFieldHandleFromMetadataToken(token); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ModuleTokens()
        {
            RZhmQuHBwSghYmwseKL(this);
        }

        // Constructor hook: there is nothing to set up before the fields are used.
        private static void RZhmQuHBwSghYmwseKL(object instance) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() { return true; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() { return false; }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type TypeFromHandle(System.RuntimeTypeHandle a) { return System.Type.GetTypeFromHandle(a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ModulesOf(object a) { return ((System.Reflection.Assembly)a).GetModules(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.ModuleHandle HandleOf(object a) { return ((System.Reflection.Module)a).ModuleHandle; }
    }
}
