/*
 * Compression levels 0 to 9, where some values carry two names.
 */
namespace Compression.Zlib
{
    internal enum ZlibCompressionLevel : int
    {
        None = 0,
        Level0 = 0,
        BestSpeed = 1,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5,
        /// <summary>
        /// Default and Level6 share 6, so ToString may print either name.
        /// </summary>
        Default = 6,
        Level6 = 6,
        Level7 = 7,
        Level8 = 8,
        BestCompression = 9,
        Level9 = 9
    }
}
