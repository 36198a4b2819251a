/*
 * Reads one rule from the current stream position: three glyph lists, each after its count, then a
 * counted list of paired lookup records. Every read passes the table's isValid by reference, so
 * one flag gathers the outcome of all of them.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class BuilderQueue : OtfTable
    {
        ushort[] serialContent;
        ushort fileBoxes;
        ushort[] groupFlag;
        ushort[] screenIndex;
        ushort[] recentData;

        public BuilderQueue()
        {
        }

        internal ushort[] FreeVector { get { return serialContent; } }
        internal ushort[] QuoteView { get { return groupFlag; } }
        internal ushort[] AddImage { get { return screenIndex; } }
        internal ushort[] InsertBuilder { get { return recentData; } }

        internal static BuilderQueue ClearBookmark(Stream currentSession)
        {
            BuilderQueue result = new BuilderQueue();

            ushort currentSenderListSize = OtfTable.ListMethod(currentSession, ref result.isValid);
            result.serialContent = new ushort[currentSenderListSize];
            OtfTable.PrintGroup(currentSession, result.serialContent, ref result.isValid);

            result.fileBoxes = OtfTable.ListMethod(currentSession, ref result.isValid);
            // This list holds one entry fewer than its count, so a count of 3 reads 2 values; a
            // count of 0 is clamped to an empty array so no negative size is requested.
            result.groupFlag = new ushort[result.fileBoxes > 0 ? result.fileBoxes - 1 : 0];
            OtfTable.PrintGroup(currentSession, result.groupFlag , ref result.isValid);

            ushort index = OtfTable.ListMethod(currentSession, ref result.isValid);
            result.screenIndex = new ushort[index];
            OtfTable.PrintGroup(currentSession, result.screenIndex, ref result.isValid);

            ushort replacementSizeSize = OtfTable.ListMethod(currentSession, ref result.isValid);
            // Each record is two values, so a count of 2 reads 4 entries.
            result.recentData = new ushort[replacementSizeSize * 2];
            OtfTable.PrintGroup(currentSession, result.recentData, ref result.isValid);

            return result;
        }
    }
}
