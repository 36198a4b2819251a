/*
 * Reads a header of a version and a subtable count, then parses that many VectorSet subtables back
 * to back from the same stream, each starting where the previous one stopped. BuildCommand reports
 * whether any parsed subtable has its flag bit with value 4 set.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ImageAttribute : OtfTable
    {
        internal ImageAttribute()
        {
            this.tag = 0x6B65726E;
        }

        private ushort namesInstance;
        private VectorSet[] urlPosition;

        internal VectorSet[] ExtractProcess
        {
            get { return urlPosition; }
        }

        internal bool BuildCommand
        {
            get
            {
                // Returns false for an empty subtable array and stops at the first subtable that
                // has the flag.
                for (int it = 0; it < urlPosition.Length; it++)
                {
                    if (urlPosition[it].FreePciture)
                        return true;
                }

                return false;
            }
        }

        internal static ImageAttribute SortDevice(Stream lastHandler,
            UInt32 managerMap, ushort messageCount)
        {
            long pos = lastHandler.Position;

            ImageAttribute gd = new ImageAttribute();
            if (managerMap > 0)
            {
                gd.IsValid = (pos + managerMap <= lastHandler.Length);
            }

            gd.namesInstance = LoadResource(lastHandler, out gd.isValid);
            ushort classCount = LoadResource(lastHandler, out gd.isValid);
            gd.urlPosition = new VectorSet[classCount];

            for (int it = 0; it < classCount; it++)
            {
                // Each subtable gets 0 as its length, so no per-subtable bounds check runs;
                // messageCount is forwarded for value scaling.
                gd.urlPosition[it] = VectorSet.SortDevice(
                    lastHandler, 0, messageCount);
            }

            return gd;
        }
    }
}
