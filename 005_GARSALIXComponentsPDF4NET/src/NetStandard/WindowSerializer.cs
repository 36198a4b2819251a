/*
 * Holds one chained rule for the class-based chained format: backtrack, input and lookahead value
 * lists and substitution records, each read after its count.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class WindowSerializer : OtfTable
    {
        private ushort[] timerSet;
        /// <summary>
        /// Input count including the first glyph; parentNames holds one fewer value.
        /// </summary>
        private ushort firstData;
        private ushort[] parentNames;
        private ushort[] previousLog;
        private ushort[] uriInstance;

        public WindowSerializer()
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
        /// Reads in sequence with no seeking, so the stream must already be at the rule. Lists are
        /// read in the order backtrack, input, lookahead and records. The record array is twice the
        /// count because each record is an index pair, and a stored input count of 1 gives an empty
        /// input list.
        /// </summary>
        internal static WindowSerializer Read(System.IO.Stream activeManager)
        {
            WindowSerializer rule = new WindowSerializer();

            ushort backtrackGlyphCount = OtfTable.QuoteComponent(activeManager, ref rule.isValid);
            rule.timerSet = new ushort[backtrackGlyphCount];
            OtfTable.CheckClient(activeManager, rule.timerSet, ref rule.isValid);

            rule.firstData = OtfTable.QuoteComponent(activeManager, ref rule.isValid);
            rule.parentNames = new ushort[rule.firstData > 0 ? rule.firstData - 1 : 0];
            OtfTable.CheckClient(activeManager, rule.parentNames, ref rule.isValid);

            ushort lookaheadGlyphCount = OtfTable.QuoteComponent(activeManager, ref rule.isValid);
            rule.previousLog = new ushort[lookaheadGlyphCount];
            OtfTable.CheckClient(activeManager, rule.previousLog, ref rule.isValid);

            ushort nextLookupCount = OtfTable.QuoteComponent(activeManager, ref rule.isValid);
            rule.uriInstance = new ushort[nextLookupCount * 2];
            OtfTable.CheckClient(activeManager, rule.uriInstance, ref rule.isValid);

            return rule;
        }
    }
}
