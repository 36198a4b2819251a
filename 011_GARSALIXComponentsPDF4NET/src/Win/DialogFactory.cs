/*
 * Holds three version strings as compile-time constants, two of them internal.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DialogFactory
    {
        internal const string urlDisposed = "11.2.2";

        const string shortVersion = "11.2.2";

        internal const string valuesDisposed = "11.2.2.1";
    }
}
