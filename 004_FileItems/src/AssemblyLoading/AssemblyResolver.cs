using System;
using System.Collections;
using System.Resources;
using System.Runtime.CompilerServices;

namespace AssemblyLoading
{
    partial class AssemblyResolver
    {
        private static Hashtable loadedAssemblies = new Hashtable();
        private static bool registered = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Register() {
            // This flag keeps the handler from being attached more than once per AppDomain.
            if (!registered) {
                registered = true;

                AppDomain fa0 = AppDomain.CurrentDomain;
                fa0.AssemblyResolve += new ResolveEventHandler(eLpbFPjjUT);
            }
        }

        /// <summary>
        /// Keeps the text before the first comma, so " Foo, Version=1.0 " gives "Foo". Input
        /// without a comma is returned whole, only trimmed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetShortAssemblyName(string s) {
            string nz0 = s.Trim();
            int nz1 = nz0.IndexOf(',');
            if (nz1 >= 0) {
                nz0 = nz0.Substring(0, nz1);
            }
            return nz0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyResolver() {
        }
    }
}
