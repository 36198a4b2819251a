/*
 * Holds PNG chunk type codes. Each packs four ASCII characters into an int with the first
 * character highest, to match chunk types read as big-endian 32-bit values.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class DialogInvoker
    {
        #region Chunk type constants

        internal const int IhdrChunk = 'I' << 24 | 'H' << 16 | 'D' << 8 | 'R';

        internal const int PlteChunk = 'P' << 24 | 'L' << 16 | 'T' << 8 | 'E';

        internal const int IdatChunk = 'I' << 24 | 'D' << 16 | 'A' << 8 | 'T';

        internal const int IendChunk = 'I' << 24 | 'E' << 16 | 'N' << 8 | 'D';

        internal const int TrnsChunk = 't' << 24 | 'R' << 16 | 'N' << 8 | 'S';

        #endregion
    }
}
