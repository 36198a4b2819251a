/*
 * Two parsers with the same code, each reading four count-prefixed ushort arrays from a stream in
 * one sequential pass with no seeks, and exposing the arrays through read-only properties. Each
 * count is read with LoadResource and its array is then filled by PrintComponent. Both calls share
 * the isValid flag inherited from OtfTable, so a failed read at any step is recorded on the one
 * object. The second array holds one fewer entry than its count, and the fourth holds twice its
 * count, as pairs.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Graphics.LineStyles;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class BookmarkStream : OtfTable
    {
        private ushort[] managerCache;

        /// <summary>
        /// Raw second count, kept as read; nameHeader is sized from it.
        /// </summary>
        private ushort session;

        private ushort[] nameHeader;

        private ushort[] timerID;

        private ushort[] activeLock;

        public BookmarkStream()
        { 
        
        }

        internal ushort[] ChangePackage
        {
            get { return managerCache; }
        }

        internal ushort[] ToggleDrive
        {
            get { return nameHeader; }
        }

        internal ushort[] ExitMenu
        {
            get { return timerID; }
        }

        internal ushort[] IncreaseAction
        {
            get { return activeLock; }
        }

        /// <summary>
        /// Reads from the stream's current position. Example: stored counts 2, 3, 1 and 1 give
        /// arrays of 2, 2, 1 and 2 entries.
        /// </summary>
        internal static BookmarkStream SortDevice(Stream lastHandler)
        {
            BookmarkStream OIFont = new BookmarkStream();

            ushort symbolCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            OIFont.managerCache = new ushort[symbolCount];
            OtfTable.PrintComponent(lastHandler, OIFont.managerCache, ref OIFont.isValid);

            OIFont.session = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            // A count of 0 gives an empty array instead of a negative size; otherwise count minus
            // one entries are read.
            OIFont.nameHeader = new ushort[OIFont.session > 0 ? OIFont.session - 1 : 0];
            OtfTable.PrintComponent(lastHandler, OIFont.nameHeader, ref OIFont.isValid);

            ushort selectorCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            OIFont.timerID = new ushort[selectorCount];
            OtfTable.PrintComponent(lastHandler, OIFont.timerID, ref OIFont.isValid);

            ushort scriptCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            // Entries come as pairs, so a scriptCount of 3 reads six ushorts.
            OIFont.activeLock = new ushort[scriptCount * 2];
            OtfTable.PrintComponent(lastHandler, OIFont.activeLock, ref OIFont.isValid);

            return OIFont;
        }
    }

    internal class ControlResolver : OtfTable
    {
        private ushort[] managerCache;

        private ushort session;

        private ushort[] nameHeader;

        private ushort[] timerID;

        private ushort[] activeLock;

        public ControlResolver()
        {

        }

        internal ushort[] ChangePackage
        {
            get { return managerCache; }
        }

        internal ushort[] ToggleDrive
        {
            get { return nameHeader; }
        }

        internal ushort[] ExitMenu
        {
            get { return timerID; }
        }

        internal ushort[] IncreaseAction
        {
            get { return activeLock; }
        }

        /// <summary>
        /// Mirrors BookmarkStream.SortDevice line for line, with the same field layout and the same
        /// read order.
        /// </summary>
        internal static ControlResolver SortDevice(Stream lastHandler)
        {
            ControlResolver OIFont = new ControlResolver();
            ushort symbolCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            OIFont.managerCache = new ushort[symbolCount];
            OtfTable.PrintComponent(lastHandler, OIFont.managerCache, ref OIFont.isValid);

            OIFont.session = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            OIFont.nameHeader = new ushort[OIFont.session > 0 ? OIFont.session - 1 : 0];
            OtfTable.PrintComponent(lastHandler, OIFont.nameHeader, ref OIFont.isValid);

            ushort selectorCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            OIFont.timerID = new ushort[selectorCount];
            OtfTable.PrintComponent(lastHandler, OIFont.timerID, ref OIFont.isValid);

            ushort scriptCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            OIFont.activeLock = new ushort[scriptCount * 2];
            OtfTable.PrintComponent(lastHandler, OIFont.activeLock, ref OIFont.isValid);

            return OIFont;
        }
    }
}
