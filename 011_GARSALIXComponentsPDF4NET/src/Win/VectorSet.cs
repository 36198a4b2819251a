/*
 * Parses one subtable, starting with a 6-byte header of version, length and a format word. The low
 * four bits of that word become flags and its high byte is the format. Only format 0 is parsed
 * further: a list of glyph-pair entries whose signed values are scaled by 1000/messageCount and
 * stored in AttachDomain under a key that packs both IDs. Other formats leave the dictionary
 * empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class VectorSet : OtfTable
    {
        private ushort namesInstance;
        private ushort dataPosition;
        private bool currentQuery;
        private bool nodePosition;
        private bool wrapperCollection;
        private bool parentSession;
        private byte lastUrl;

        /// <summary>
        /// The key holds the first ID in the high 16 bits and the second in the low 16; for
        /// example, 3 and 5 give 196613.
        /// </summary>
        private Dictionary<UInt32, Int16> uriID;

        internal VectorSet()
        {
            uriID = new Dictionary<uint, short>();
        }

        internal bool FreePciture { get { return wrapperCollection; } }

        internal Dictionary<UInt32, Int16> AttachDomain
        {
            get { return uriID; }
            set { uriID = value; }
        }

        internal static VectorSet SortDevice(Stream lastHandler,
            UInt32 managerMap, ushort messageCount)
        {
            long pos = lastHandler.Position;

            VectorSet cd = new VectorSet();

            if (managerMap > 0)
            {
                cd.IsValid = (pos + managerMap <= lastHandler.Length);
            }

            cd.namesInstance = LoadResource(lastHandler, out cd.isValid);
            cd.dataPosition = LoadResource(lastHandler, out cd.isValid);
            ushort classFormat = LoadResource(lastHandler, out cd.isValid);

            cd.currentQuery = (classFormat & 1) == 1;
            cd.nodePosition = (classFormat & 2) == 2;
            cd.wrapperCollection = (classFormat & 4) == 4;
            cd.parentSession = (classFormat & 8) == 8;
            cd.lastUrl = (byte)(classFormat >> 8);
            if (cd.lastUrl == 0)
            {
                // Caps the entry count using the declared length: a 6-byte header, 8 bytes of pair
                // header and 6 bytes per entry. A length of 26 allows (26 - 14) / 6 = 2 entries.
                ushort maxClasses = (ushort)((cd.dataPosition - 6 - 8) / 6);
                ushort arrayLen = LoadResource(lastHandler, out cd.isValid);
                if (arrayLen > maxClasses)
                    arrayLen = maxClasses; // special treatment for highly corrupted fonts, like Reperio
                // Skips the remaining 6 bytes of the pair header that follow the count.
                long dataPosition = lastHandler.Seek(6, SeekOrigin.Current);
                for (int it = 0; it < arrayLen; it++)
                {
                    ushort glypID = LoadResource(lastHandler, out cd.isValid);

                    {
                        UInt16 classID = LoadResource(lastHandler, out cd.isValid);

                        Int16 xAdvance = SplitClient(lastHandler, out cd.isValid);
                        // Example: 100 with messageCount 2048 gives 100000 / 2048 + 0.5 = 49.33,
                        // which the cast truncates to 49.
                        xAdvance = (Int16)(xAdvance * 1000.0 / messageCount + 0.5);

                        // Uses indexer assignment, so a repeated pair keeps the last value instead
                        // of throwing.
                        cd.AttachDomain[(((uint)glypID) << 16) + classID] = xAdvance;
                    }
                }
            }

            return cd;
        }
    }
}
