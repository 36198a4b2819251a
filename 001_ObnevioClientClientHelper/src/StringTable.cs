/*
 * Looks up localized text in the assembly's embedded string resources, falling back to the
 * resource id whenever the lookup yields null or an empty string.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Obnevio.Client.ClientHelper
{
    [ExcludeFromCodeCoverage]

    internal class StringTable
    {
        public static string GetString(string resourceId)
        {
            // Each call first sets this thread's UI culture from Program.g_language, so later
            // culture-aware code on the thread sees that language too.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(ClientHelper.Program.g_language);
            var s = StringsResourceManager.GetResourceSet(Thread.CurrentThread.CurrentUICulture, true, true).GetString(resourceId) ?? resourceId;
            return ((s == "") ? resourceId : s);
        }

        private static ResourceManager _StringsResourceManager;

        private static ResourceManager StringsResourceManager
        {
            get
            {
                if (_StringsResourceManager == null)
                {
                    _StringsResourceManager = new ResourceManager("Obnevio.Client.ClientHelper.StringTable", Assembly.GetExecutingAssembly());
                }
                return _StringsResourceManager;
            }
        }
    }

}
