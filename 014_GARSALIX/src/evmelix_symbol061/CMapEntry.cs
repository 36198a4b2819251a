/*
 * Holds one CMap mapping: a code range given by start and end byte arrays, and the values it maps
 * to. Setting StartCode or EndCode also recomputes that array's big-endian integer value, which
 * CMap.DecodeString uses to find an incoming code's offset in the range.
 */
using System;

namespace evmelix_symbol061
{
    /// <summary>
    /// http://www.adobe.com/devnet/opentype/archives/cid.html#5_2
    /// </summary>
    internal class CMapEntry
    {
        byte[] startCode;
        int startCodeValue;
        byte[] endCode;
        int endCodeValue;
        /// <summary>
        /// A single value means consecutive codes map to consecutive values starting from it;
        /// several values are indexed by offset, or, for a one-code entry, all emitted together.
        /// </summary>
        int[] cid;

        internal CMapEntry()
        {
        }

        internal byte[] StartCode
        {
            get
            {
                return startCode;
            }
            // Bytes are weighted by powers of 256 from the right, e.g. {0x12, 0x34} gives 4660;
            // null gives 0.
            set
            {
                startCode = value;
                startCodeValue = 0;
                if (startCode != null)
                {
                    int multiplayer = 1;
                    for (int i = startCode.Length - 1; i >= 0; i--)
                    {
                        startCodeValue += startCode[i] * multiplayer;
                        multiplayer *= 256;
                    }
                }
            }
        }

        internal int StartCodeValue
        {
            get
            {
                return startCodeValue;
            }
        }


        internal byte[] EndCode
        {
            get
            {
                return endCode;
            }
            set
            {
                endCode = value;
                endCodeValue = 0;
                if (endCode != null)
                {
                    int multiplayer = 1;
                    for (int i = endCode.Length - 1; i >= 0; i--)
                    {
                        endCodeValue += endCode[i] * multiplayer;
                        multiplayer *= 256;
                    }
                }
            }
        }

        internal int EndCodeValue
        {
            get
            {
                return endCodeValue;
            }
        }

        internal int[] Cid
        {
            get
            {
                return cid;
            }
            set
            {
                cid = value;
            }
        }

        /// <summary>
        /// Recomputes both values from the current array contents. CreateEntry assigns zero-filled
        /// arrays and fills them afterwards, so without this call both values would stay 0.
        /// </summary>
        internal void ComputeValues()
        {
            startCodeValue = 0;
            if (startCode != null)
            {
                int multiplayer = 1;
                for (int i = startCode.Length - 1; i >= 0; i--)
                {
                    startCodeValue += startCode[i] * multiplayer;
                    multiplayer *= 256;
                }
            }

            endCodeValue = 0;
            if (endCode != null)
            {
                int multiplayer = 1;
                for (int i = endCode.Length - 1; i >= 0; i--)
                {
                    endCodeValue += endCode[i] * multiplayer;
                    multiplayer *= 256;
                }
            }
        }

        public override string ToString()
        {
            // Needs a non-empty Cid, since it reads cid[0].
            return string.Format("Start: {0}; End: {1}; Code: {2}; Char: {3}", startCodeValue, endCodeValue, cid[0], (char)cid[0]);
        }
    }
}
