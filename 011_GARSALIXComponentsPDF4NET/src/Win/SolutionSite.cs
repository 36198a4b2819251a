/*
 * Reads a count followed by pairs of 16-bit values into a key-to-value map. DisconnectTextFile, a
 * ConfigType override, returns the value stored for a key.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class SolutionSite : ConfigType
    {
        #region properties
        private Dictionary<ushort, ushort> firstColor;
        #endregion

        #region constructors
        internal SolutionSite()
            : base()
        { }
        #endregion

        #region methods
        internal static SolutionSite ClearBookmark(Stream currentSession)
        {
            SolutionSite loc = new SolutionSite();
            uint count = OtfTable.JoinAction(currentSession, ref loc.isValid);
            long remaining = currentSession.Length - currentSession.Position;
            ushort[] entries;
            // Each pair is four bytes, and one more pair is read than the count states. Count 3
            // therefore reads 8 ushorts and needs 16 bytes left; with fewer, the result is invalid
            // and the map is empty.
            if (((long)count + 1) * 4 > remaining)
            {
                loc.isValid = false;
                entries = new ushort[0];
            }
            else
            {
                entries = new ushort[count * 2 + 2];
            }
            OtfTable.PrintGroup(currentSession, entries, ref loc.isValid);
            loc.firstColor = new Dictionary<ushort, ushort>();
            for (int i = 0; i < entries.Length; i += 2)
            {
                // Indexer assignment lets a later pair with the same key overwrite an earlier one.
                loc.firstColor[entries[i]] = entries[i + 1];
            }
            return loc;
        }

        /// <summary>
        /// A missing key gives 0, which cannot be told apart from a key stored with the value 0.
        /// </summary>
        internal override uint DisconnectTextFile(ushort currentSession, ushort valuesDisposed)
        {
            if (!firstColor.ContainsKey(currentSession))
                return 0;
            return firstColor[currentSession];
        }
        #endregion
    }
}
