/*
 * Fills a type's public static delegate fields with delegates bound to methods resolved from
 * tokens. The static constructor caches the manifest module that InitializeDelegates resolves
 * every token against.
 */
using System;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace DelegateProxies
{
    class DelegateInitializer
    {
        internal delegate void ObjectCallback(object o);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDelegates(int typemdt) {
            // 0x02000000 marks the TypeDef table, so typemdt 5 gives token 0x02000005.
            Type t0 = module.ResolveType(0x02000000 + typemdt);
            foreach (var f0 in t0.GetFields()) {
                // Field token 0x04000003 plus 0x06000000 gives 0x0A000003.
                var m0 = (MethodInfo)module.ResolveMethod(f0.MetadataToken + 0x06000000);
                f0.SetValue(null, Delegate.CreateDelegate(t0, m0));
            }
        }

        internal static Module module;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateInitializer() {
            Startup.ModuleInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateInitializer() {
            Startup.ModuleInitializer.Initialize();

            module = typeof(DelegateInitializer).Assembly.ManifestModule;
        }
    }
}
