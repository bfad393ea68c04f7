/*
 * Registers a handler for the current AppDomain's AssemblyResolve event that answers a failed load
 * with an already loaded assembly of the same short name. Hits are cached in a static table that
 * all calls share. Register must run before any resolve can be served. The registered flag stops
 * later calls from adding the handler a second time.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace AssemblyLoading
{
    partial class AssemblyResolver
    {
        /// <summary>
        /// Keyed by short name and holding Assembly values; the handler locks it so concurrent
        /// resolves read and fill one table.
        /// </summary>
        private static Hashtable loadedAssemblies = new Hashtable();
        private static bool registered = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Register() {
            if (!registered) {
                // The flag is set before subscribing, so later calls skip the subscription.
                registered = true;

                AppDomain fa0 = AppDomain.CurrentDomain;
                fa0.AssemblyResolve += new ResolveEventHandler(eLpbFPjjUT);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetShortAssemblyName(string s) {
            string nz0 = s.Trim();
            int nz1 = nz0.IndexOf(',');
            if (nz1 >= 0) {
                nz0 = nz0.Substring(0, nz1);
            }
            return nz0;
        }

        /// <summary>
        /// Answers a failed load with an assembly of the same short name that this AppDomain
        /// already holds, and remembers it in loadedAssemblies; null when there is none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Assembly eLpbFPjjUT(object sender, ResolveEventArgs args) {
            string nz0 = GetShortAssemblyName(args.Name);
            lock (loadedAssemblies) {
                if (loadedAssemblies.ContainsKey(nz0)) {
                    return (Assembly)loadedAssemblies[nz0];
                }
                // Only reached on a cache miss; the first loaded assembly whose short name matches
                // wins.
                foreach (Assembly fa0 in AppDomain.CurrentDomain.GetAssemblies()) {
                    if (GetShortAssemblyName(fa0.FullName) == nz0) {
                        loadedAssemblies[nz0] = fa0;
                        return fa0;
                    }
                }
            }
            // Null tells the runtime that this handler found nothing.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyResolver() {
        }
    }
}
