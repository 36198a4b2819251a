/*
 * Holds three string constants: two are internal, and one is private to this class.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    class FileQueue
    {
        internal const string versionEnabled = "11.0.2";

        private const string cancelCache = "11.0.2";

        internal const string messageLength = "11.0.2.1";
    }
}
