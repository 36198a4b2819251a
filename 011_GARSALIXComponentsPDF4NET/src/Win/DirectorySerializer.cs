/*
 * Parses a CPAL table into two arrays: one start index per palette and a flat array of 32-bit
 * color records. TestView finds a palette's color by adding an entry number to that palette's
 * start index. ClearBookmark fills both arrays before TestView can be used.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DirectorySerializer : OtfTable
    {
        #region constructors
        internal DirectorySerializer()
            : base()
        {
            tag = OtfTableTag.Cpal;
        }
        #endregion

        #region Properties
        ushort addressCount;
        ushort wrapperActivity;
        uint[] windowHandle;
        ushort[] managerList;

        internal uint[] JoinDeployment
        {
            get { return windowHandle; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Reads the counts first because they size both arrays; a count of zero gives an empty
        /// array. The palette start indices follow the header directly. The color records sit at an
        /// offset from the table start, hence the seek before reading them.
        /// </summary>
        internal static DirectorySerializer ClearBookmark(Stream currentSession, uint valuesDisposed)
        {
            long offset = currentSession.Position;
            DirectorySerializer loc = new DirectorySerializer();

            if (valuesDisposed > 0)
                loc.IsValid = offset + valuesDisposed <= currentSession.Length;
            loc.addressCount = OtfTable.ListMethod(currentSession, ref loc.isValid);      //    version
            loc.wrapperActivity = OtfTable.ListMethod(currentSession, ref loc.isValid);      //    numPaletteEntries
            ushort numPalettes = OtfTable.ListMethod(currentSession, ref loc.isValid);  //    numPalettes
            loc.managerList = new ushort[numPalettes];                                           //    colorRecordIndices
            ushort numColorRecords = OtfTable.ListMethod(currentSession, ref loc.isValid);      //    numColorRecords
            loc.windowHandle = new uint[numColorRecords];                                         //    colorRecordIndices
            uint colorRecordsArrayOffset = OtfTable.JoinAction(currentSession, ref loc.isValid);                      //    colorRecordsArrayOffset                     
            OtfTable.PrintGroup(currentSession, loc.managerList, ref loc.isValid);
            long positionColorRecords = currentSession.Seek(offset + colorRecordsArrayOffset, SeekOrigin.Begin);
            OtfTable.FindTextFile(currentSession, loc.windowHandle, ref loc.isValid);
            return loc;
        }

        /// <summary>
        /// Picks the color at the palette's start plus the entry number. For example, managerList
        /// {0, 4} with palette 1 and entry 2 returns windowHandle[6]. An index past either array
        /// throws IndexOutOfRangeException.
        /// </summary>
        internal uint TestView(int currentSession, int valuesDisposed)
        {
            int location = managerList[currentSession] + valuesDisposed;
            return windowHandle[location];
        }
        #endregion
    }
}
