/*
 * Reads one rule, in order from the current position: three counted glyph lists and a counted list
 * of paired lookup records. Each read passes the table's isValid by reference, so a single flag
 * collects the result of every read.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class FormCollection : OtfTable
    {
        ushort[] serialContent;
        ushort fileBoxes;
        ushort[] groupFlag;
        ushort[] screenIndex;
        ushort[] recentData;

        public FormCollection()
        {
        }

        internal ushort[] FreeVector { get { return serialContent; } }
        internal ushort[] QuoteView { get { return groupFlag; } }
        internal ushort[] AddImage { get { return screenIndex; } }
        internal ushort[] InsertBuilder { get { return recentData; } }

        internal static FormCollection ClearBookmark(Stream currentSession)
        {
            FormCollection result = new FormCollection();

            ushort currentSenderListSize = OtfTable.ListMethod(currentSession, ref result.isValid);
            result.serialContent = new ushort[currentSenderListSize];
            OtfTable.PrintGroup(currentSession, result.serialContent, ref result.isValid);

            result.fileBoxes = OtfTable.ListMethod(currentSession, ref result.isValid);
            // This list is one entry shorter than its count, e.g. a count of 4 reads 3 values; a
            // count of 0 becomes an empty array instead of a negative length.
            result.groupFlag = new ushort[result.fileBoxes > 0 ? result.fileBoxes - 1 : 0];
            OtfTable.PrintGroup(currentSession, result.groupFlag , ref result.isValid);

            ushort index = OtfTable.ListMethod(currentSession, ref result.isValid);
            result.screenIndex = new ushort[index];
            OtfTable.PrintGroup(currentSession, result.screenIndex, ref result.isValid);

            ushort replacementSizeSize = OtfTable.ListMethod(currentSession, ref result.isValid);
            // Records are pairs of values, so the array is twice the count.
            result.recentData = new ushort[replacementSizeSize * 2];
            OtfTable.PrintGroup(currentSession, result.recentData, ref result.isValid);

            return result;
        }
    }
}
