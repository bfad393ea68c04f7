/*
 * Holds the Initialize method that both DelegateInitializer constructors call.
 */
using System.Runtime.CompilerServices;

namespace Startup
{
    class ModuleInitializer
    {
        static bool initialized = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleInitializer() {
        }
    }
}
