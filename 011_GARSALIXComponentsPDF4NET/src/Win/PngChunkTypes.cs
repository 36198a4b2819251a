/*
 * Holds five PNG chunk type codes as 32-bit integer constants, each named after its chunk type.
 */
namespace GARSALIX.Components.PDF4NET.Win
    {
    /// <summary>
    /// PNG chunk type identifiers.
    /// </summary>
    internal class PngChunkTypes
        {
        internal const int IHDR = 0x49484452;
        internal const int PLTE = 0x504C5445;
        internal const int IDAT = 0x49444154;
        internal const int IEND = 0x49454E44;
        internal const int tRNS = 0x74524E53;
        }
    }
