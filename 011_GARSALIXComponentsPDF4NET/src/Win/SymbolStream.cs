/*
 * Reads one rule record: a glyph count and a pair count, then count minus one ushorts exposed as
 * ToggleDrive, then twice the pair count exposed as IncreaseAction.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Graphics.LineStyles;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class SymbolStream : OtfTable
    {
        private ushort session;

        private ushort[] nameHeader;

        private ushort[] activeLock;

        public SymbolStream()
        { 
        
        }

        internal ushort[] ToggleDrive
        {
            get { return nameHeader; }
        }

        internal ushort[] IncreaseAction
        {
            get { return activeLock; }
        }


        internal static SymbolStream SortDevice(Stream lastHandler)
        {
            SymbolStream OIFont = new SymbolStream();

            // Both counts come before either array, unlike BookmarkStream. Example: counts 3 and 2
            // read two ushorts, then four.
            OIFont.session = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            ushort symbolCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);

            OIFont.nameHeader = new ushort[OIFont.session > 0 ? OIFont.session - 1 : 0];
            OtfTable.PrintComponent(lastHandler, OIFont.nameHeader, ref OIFont.isValid);

            OIFont.activeLock = new ushort[symbolCount * 2];
            OtfTable.PrintComponent(lastHandler, OIFont.activeLock, ref OIFont.isValid);

            return OIFont;
        }
    }
}
