/*
 * Reads one Kern subtable: a version, its byte length, and a coverage word whose low four bits
 * become flags and whose high byte is the format. Only format 0 is parsed, filling ProcessAssembly
 * with scaled values keyed by a packed pair of 16-bit IDs. Any other format returns with the
 * dictionary empty.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// ReferenceInfo table
    /// </summary>
    internal class ReferenceInfo : OtfTable
    {
        private ushort colorLength;
        private ushort uriHeader;
        private bool dataLength;
        private bool nodeDisposed;
        private bool currentUri;
        private bool queryAvailable;
        private byte valuesInitialized;
        /// <summary>
        /// The key holds the left ID in the high 16 bits and the right ID in the low 16, so left 3
        /// and right 5 give 0x00030005.
        /// </summary>
        private Dictionary<uint, short> reasonInstance;

        /// <summary>
        /// ReferenceInfo constructor
        /// </summary>
        internal ReferenceInfo()
        {
            reasonInstance = new Dictionary<uint, short>();
        }

        /// <summary>
        /// Kerning values by glyph pair
        /// </summary>
        internal Dictionary<uint, short> ProcessAssembly
        {
            get { return reasonInstance; }
            set { reasonInstance = value; }
        }

        /// <summary>
        /// Read ReferenceInfo table from stream
        /// </summary>
        internal static ReferenceInfo ExtractToolbox(Stream lastTimer, uint reasonCount, ushort sessionList)
        {
            long offset = lastTimer.Position;
            ReferenceInfo thisInstance = new ReferenceInfo();
            if (reasonCount > 0)
            {
                thisInstance.IsValid = offset + reasonCount <= lastTimer.Length;
            }

            thisInstance.colorLength = ExtractView(lastTimer, ref thisInstance.isValid);
            thisInstance.uriHeader = ExtractView(lastTimer, ref thisInstance.isValid);
            ushort flags = ExtractView(lastTimer, ref thisInstance.isValid);
            thisInstance.dataLength = (flags & 0x0001) == 0x0001;
            thisInstance.nodeDisposed = (flags & 0x0002) == 0x0002;
            thisInstance.currentUri = (flags & 0x0004) == 0x0004;
            thisInstance.queryAvailable = (flags & 0x0008) == 0x0008;
            // The format comes from the high byte, so coverage 0x0001 gives format 0 and 0x0201
            // gives format 2.
            thisInstance.valuesInitialized = (byte)(flags >> 8);
            if (thisInstance.valuesInitialized == 0)
            {
                // This is the most pairs the declared length can hold: 6 header bytes, 8 more
                // before the pairs, and 6 bytes per pair, so a length of 614 allows (614-14)/6 =
                // 100.
                ushort nPairs = (ushort)((thisInstance.uriHeader - 6 - 8) / 6);

                //The number of k/v pairs
                ushort nPairInFormat = ExtractView(lastTimer, ref thisInstance.isValid);
                // Capping the stored count at that bound keeps the loop from reading past the
                // subtable's declared length.
                if (nPairInFormat > nPairs)
                {
                    nPairInFormat = nPairs;
                }

                //Read all kerning value
                long position = lastTimer.Seek(6, SeekOrigin.Current);
                // The 6 bytes skipped just before this loop follow the pair count and are not
                // needed for a linear read of the pairs.
                for (int i = 0; i < nPairInFormat; i++)
                {
                    ushort left = ExtractView(lastTimer, ref thisInstance.isValid);
                    ushort right = ExtractView(lastTimer, ref thisInstance.isValid);
                    short value = CheckActivity(lastTimer, ref thisInstance.isValid);
                    //Normalize the kerning value
                    value = (short)(((double)value) * 1000/sessionList + 0.5);
                    // Values are rescaled to 1000 units per sessionList and rounded by adding 0.5
                    // and truncating, so a raw -100 with sessionList 2048 gives -48.83 + 0.5 =
                    // -48.33, stored as -48. A repeated pair overwrites the earlier value.
                    thisInstance.ProcessAssembly[(((uint)left << 16) + right)] = value;
                }
            }
            return thisInstance;
        }
    }
}
