/*
 * Reads only the glyph count of this table. SortDevice skips a leading uint value, then reads
 * NumGlyphs as a ushort and widens it to uint.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OtfMaxpTable : OtfTable
    {
        private uint currentClient;
        internal OtfMaxpTable()
        {
            this.tag = (int)OtfTable.ValidityGroup;
        }

        internal uint NumGlyphs { get { return currentClient; } set { currentClient = value; } }

        internal static OtfMaxpTable SortDevice(System.IO.Stream lastHandler, uint managerMap)
        {
            long startPos = lastHandler.Position;
            OtfMaxpTable outputSnapshot = new OtfMaxpTable();

            if (managerMap > 0)
            {
                outputSnapshot.IsValid = (startPos + managerMap <= lastHandler.Length);
            }

            // The version value is read only to move the stream forward to the glyph count.
            OtfTable.DeployPackage(lastHandler, ref outputSnapshot.isValid);      //Version
            outputSnapshot.currentClient = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);//numGlyphs

            return outputSnapshot;
        }
    }
}
