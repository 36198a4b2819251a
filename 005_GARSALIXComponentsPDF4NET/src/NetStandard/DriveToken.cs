/*
 * Holds one chained rule read in sequence from the stream: backtrack values, the input values
 * after the first glyph, lookahead values and substitution records, each list preceded by its
 * count.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class DriveToken : OtfTable
    {
        /// <summary>
        /// Backtrack values, exposed as ResolveOptions.
        /// </summary>
        private ushort[] timerSet;
        /// <summary>
        /// Stored input count including the first glyph; parentNames holds one fewer value.
        /// </summary>
        private ushort firstData;
        private ushort[] parentNames;
        private ushort[] previousLog;
        private ushort[] uriInstance;

        public DriveToken()
        {
        }

        internal ushort[] ResolveOptions
        {
            get { return timerSet; }
        }

        internal ushort[] ExitProject
        {
            get { return parentNames; }
        }

        internal ushort[] CopyServer
        {
            get { return previousLog; }
        }

        internal ushort[] DeleteWindow
        {
            get { return uriInstance; }
        }

        /// <summary>
        /// Reads from the current position with no seeking, so the caller must first place the
        /// stream at the rule. A stored input count of 3 gives a two-value array, and 0 gives an
        /// empty one instead of a negative length. The record array is twice the record count
        /// because each record is a pair.
        /// </summary>
        internal static DriveToken Read(System.IO.Stream activeManager)
        {
            DriveToken chainItem = new DriveToken();

            ushort backtrackGlyphCount = OtfTable.QuoteComponent(activeManager, ref chainItem.isValid);
            chainItem.timerSet = new ushort[backtrackGlyphCount];
            OtfTable.CheckClient(activeManager, chainItem.timerSet, ref chainItem.isValid);

            chainItem.firstData = OtfTable.QuoteComponent(activeManager, ref chainItem.isValid);
            chainItem.parentNames = new ushort[chainItem.firstData > 0 ? chainItem.firstData - 1 : 0];
            OtfTable.CheckClient(activeManager, chainItem.parentNames, ref chainItem.isValid);

            ushort lookaheadGlyphCount = OtfTable.QuoteComponent(activeManager, ref chainItem.isValid);
            chainItem.previousLog = new ushort[lookaheadGlyphCount];
            OtfTable.CheckClient(activeManager, chainItem.previousLog, ref chainItem.isValid);

            ushort nextLookupCount = OtfTable.QuoteComponent(activeManager, ref chainItem.isValid);
            chainItem.uriInstance = new ushort[nextLookupCount * 2];
            OtfTable.CheckClient(activeManager, chainItem.uriInstance, ref chainItem.isValid);

            return chainItem;
        }
    }
}
