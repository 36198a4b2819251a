/*
 * Reads, from the current stream position, two ushort values and then an array of ushorts whose
 * length is the second value.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class OptionsAttribute : OtfTable
    {
        ushort uriInitialized;
        ushort lastWrapper;
        ushort[] colorPosition;

        internal OptionsAttribute()
        {
        }

        internal ushort FormatWindow
        {
            get { return uriInitialized; }
            set { uriInitialized = value; }
        }

        internal ushort TestOptions
        {
            get { return lastWrapper; }
            set { lastWrapper = value; }
        }

        internal ushort[] SaveSymbol
        {
            get { return colorPosition; }
            set { colorPosition = value; }
        }
        #region Factory Methods

        internal static OptionsAttribute SortDevice(System.IO.Stream lastHandler, int managerMap)
        {
            long streamPosition = lastHandler.Position;
            OptionsAttribute framesTable = new OptionsAttribute();
            // A positive managerMap is taken as the table length, and validity is set only if
            // start plus that length stays within the stream. ResourceSettings passes 0, which
            // skips the check and keeps the current flag.
            if (managerMap > 0)
                framesTable.IsValid = streamPosition + managerMap <= lastHandler.Length;
            framesTable.uriInitialized = OtfTable.LoadResource(lastHandler, ref framesTable.isValid);
            framesTable.lastWrapper = OtfTable.LoadResource(lastHandler, ref framesTable.isValid);
            // A count of zero gives an empty array rather than null.
            framesTable.colorPosition = new ushort[framesTable.lastWrapper];
            OtfTable.PrintComponent(lastHandler, framesTable.colorPosition, ref framesTable.isValid);
            return framesTable;
        }

        #endregion
    }
}
