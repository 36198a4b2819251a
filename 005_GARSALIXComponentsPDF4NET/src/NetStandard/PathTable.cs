/*
 * Holds one context rule: a stored input glyph count, the input values after the first glyph and
 * the substitution records.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class PathTable : OtfTable
    {
        private ushort firstData;
        private ushort[] parentNames;
        private ushort[] uriInstance;

        public PathTable()
        {
        }

        internal ushort[] ExitProject
        {
            get { return parentNames; }
        }

        internal ushort[] DeleteWindow
        {
            get { return uriInstance; }
        }

        /// <summary>
        /// Reads at the current position. The record count comes right after the glyph count and
        /// before the glyph values; a glyph count of 2 gives one value and 0 gives none. The record
        /// array holds two values per record.
        /// </summary>
        internal static PathTable Read(System.IO.Stream activeManager)
        {
            PathTable chainItem = new PathTable();

            chainItem.firstData = OtfTable.QuoteComponent(activeManager, ref chainItem.isValid);
            ushort backtrackGlyphCount = OtfTable.QuoteComponent(activeManager, ref chainItem.isValid);
            chainItem.parentNames = new ushort[chainItem.firstData > 0 ? chainItem.firstData - 1 : 0];
            OtfTable.CheckClient(activeManager, chainItem.parentNames, ref chainItem.isValid);

            chainItem.uriInstance = new ushort[backtrackGlyphCount * 2];
            OtfTable.CheckClient(activeManager, chainItem.uriInstance, ref chainItem.isValid);

            return chainItem;
        }
    }
}
