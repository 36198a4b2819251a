/*
 * Describes one codespace range of a CMap: its start and end code bytes, their integer values, the
 * code length in bytes, and the CMapEntry objects that CMap.Parse attaches to it. The integer
 * values are set only by ComputeValues, so it must be called after Start and End are assigned or
 * filled.
 */
using System;
using System.Collections;

namespace evmelix_symbol081
{
    internal class CodespaceRange
    {
        ArrayList    entries;
        /// <summary>
        /// Starts at 1 until set; CMap sets it to the byte length of Start.
        /// </summary>
        int          codeLength = 1;
        byte[]       start;
        int          startValue;
        byte[]       end;
        int          endValue;

        internal CodespaceRange()
        {
            

            // Entries start empty and are filled by CMap.Parse in section order, which is also the
            // order in which DecodeString scans them.
            entries = new ArrayList();

        }

        internal int CodeLength
        {
            get
            {
                return codeLength;
            }
            set
            {
                codeLength = value;
            }
        }

        internal byte[] Start
        {
            get
            {
                return start;
            }
            // Assigning Start does not update StartValue; call ComputeValues afterwards.
            set
            {
                start = value;
                
            }
        }

        internal int StartValue
        {
            get
            {
                return startValue;
            }
        }

        internal byte[] End
        {
            get
            {
                return end;
            }
            set
            {
                end = value;
                
            }
        }

        internal int EndValue
        {
            get
            {
                return endValue;
            }
        }

        internal ArrayList Entries
        {
            get
            {
                return this.entries;
            }
        }

        /// <summary>
        /// Reads Start and End big-endian, e.g. {0xFF, 0xFF} gives 65535; a null array leaves its
        /// value at 0.
        /// </summary>
        internal void ComputeValues()
        {
            startValue = 0;
            if (start != null)
            {
                int multiplayer = 1;
                for (int i = start.Length -1; i >= 0; i--)
                {
                    startValue += start[i] * multiplayer;
                    multiplayer *= 256;
                }
            }

            endValue = 0;
            if (end != null)
            {
                int multiplayer = 1;
                for (int i = end.Length - 1; i >= 0; i--)
                {
                    endValue += end[i] * multiplayer;
                    multiplayer *= 256;
                }
            }
        }

        public override string ToString()
        {
            return string.Format("Start: {0}; End: {1}; Code length: {2}; Entries: {3}", startValue, endValue, codeLength, entries.Count);
        }
    }
}
