/*
 * Holds five integer constants in one internal class that has no methods or state.
 */
namespace GARSALIX.Components.PDF4NET.Win {
    internal class DirectoryConverter {
        internal const int pathDisposed = 0x49484452;
        internal const int dataHeader = 0x504C5445;
        internal const int uriHeader = 0x49444154;
        internal const int fontEnabled = 0x49454E44;
        internal const int childWrapper = 0x74524E53;
    }
}
