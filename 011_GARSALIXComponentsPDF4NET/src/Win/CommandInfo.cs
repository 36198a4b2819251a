/*
 * Parses a kern table into its subtables. For each subtable whose coverage high byte is zero, it
 * also builds a map from glyph pairs to adjustment values, scaled by 1000 over a caller-supplied
 * divisor. CommandInfo reads a version and a subtable count, then has StubScope parse each
 * subtable in turn, handing the same divisor urlDisposed to every one. There is no seek between
 * subtables, so each one starts wherever the previous StubScope parse left the stream.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class CommandInfo : OtfTable
    {
        #region constructors
        internal CommandInfo()
            : base()
        {
            tag = OtfTableTag.Kern;
        }
        #endregion

        #region properties
        ushort addressCount;
        StubScope[] rootAddress;

        internal StubScope[] AddGroup
        {
            get { return rootAddress; }
        }
        #endregion

        #region methods
        /// <summary>
        /// The array is sized from the subtable count, so a count of zero gives an empty AddGroup
        /// and no StubScope is parsed.
        /// </summary>
        internal static CommandInfo ClearBookmark(Stream currentSession, uint valuesDisposed, ushort urlDisposed)
        {
            long offset = currentSession.Position;
            CommandInfo loc = new CommandInfo();

            if (valuesDisposed > 0)
                loc.IsValid = offset + valuesDisposed <= currentSession.Length;
            loc.addressCount = OtfTable.ListMethod(currentSession, ref loc.isValid);     //version
            ushort subtableCount = OtfTable.ListMethod(currentSession, ref loc.isValid); //nTables	
            loc.rootAddress = new StubScope[subtableCount];      //subtables
            for (int i = 0; i < subtableCount; i++)
            {
                loc.rootAddress[i] = StubScope.ClearBookmark(currentSession, 0, urlDisposed);
            }
            return loc;
        }
        #endregion
    }
    /// <summary>
    /// One subtable: its version, its length, four flags from the low bits of coverage, and the
    /// coverage high byte. For the zero high byte only, it also holds the pair map in CheckCommand.
    /// </summary>
    internal class StubScope : OtfTable
    {
        #region constructors
        internal StubScope()
            : base()
        {
            parentUri = new System.Collections.Generic.Dictionary<uint, short>();
        }
        #endregion

        #region properties
        ushort addressCount;
        ushort lastTimer;
        bool activeValues, parentValues, parentCaption, wrapperEnabled;
        byte containerID;
        System.Collections.Generic.Dictionary<uint, short> parentUri;

        internal System.Collections.Generic.Dictionary<uint, short> CheckCommand
        {
            get { return parentUri; }
            set { parentUri = value; }
        }
        #endregion

        #region methods
        internal static StubScope ClearBookmark(Stream currentSession, uint valuesDisposed, ushort urlDisposed)
        {
            long offset = currentSession.Position;
            StubScope loc = new StubScope();

            if (valuesDisposed > 0)
                loc.IsValid = offset + valuesDisposed <= currentSession.Length;
            loc.addressCount = OtfTable.ListMethod(currentSession, ref loc.isValid);             //version
            loc.lastTimer = OtfTable.ListMethod(currentSession, ref loc.isValid);             //length
            ushort coverage = OtfTable.ListMethod(currentSession, ref loc.isValid);             //coverage
            // The low four bits become separate flags and the high byte becomes containerID. For
            // example, coverage 0x0001 sets only activeValues and leaves containerID at 0.
            loc.activeValues = (coverage & 1) == 1;
            loc.parentValues = (coverage & 2) == 2;
            loc.parentCaption = (coverage & 4) == 4;
            loc.wrapperEnabled = (coverage & 8) == 8;
            loc.containerID = (byte)(coverage >> 8);

            // Only a zero containerID has pairs read; for any other value the map stays empty and
            // nothing past coverage is read.
            if (loc.containerID == 0)
            {
                // Caps the pair count by the subtable length, allowing 14 header bytes plus 6
                // bytes per pair. A length of 62 allows (62 - 14) / 6 = 8 pairs, so a declared
                // nPairs of 20 is cut to 8.
                ushort size = (ushort)((loc.lastTimer - 14) / 6);
                ushort nPairs = OtfTable.ListMethod(currentSession, ref loc.isValid);      //nPairs
                if (nPairs > size)
                    nPairs = size;
                // Skips six bytes after nPairs so that the next read lands on the first pair.
                long positionPairs = currentSession.Seek(6, SeekOrigin.Current);
                for (int i = 0; i < nPairs; i++)
                {
                    ushort index1 = OtfTable.ListMethod(currentSession, ref loc.isValid);
                    ushort index2 = OtfTable.ListMethod(currentSession, ref loc.isValid);
                    short value = OtfTable.FindDirectory(currentSession, ref loc.isValid);
                    // Scales and rounds by adding 0.5 before the cast truncates toward zero. With
                    // urlDisposed 2048, 205 gives 100.098 + 0.5, cast to 100. A value of -100
                    // gives -48.828 + 0.5 = -48.328, cast to -48.
                    value = (short)(value * 1000.0 / urlDisposed + 0.5);
                    // The key packs the first index into the high 16 bits and the second into the
                    // low 16, so pair (3, 7) becomes 0x00030007. A repeated pair overwrites the
                    // earlier value.
                    loc.CheckCommand[((uint)index1 << 16) + index2] = value;
                }
            }
            return loc;
        }
        #endregion
    }
}
