/*
 * Holds a glyph metrics block with both horizontal and vertical values: eight single values read
 * in the order height, width, horizontal bearing X and Y, horizontal advance, vertical bearing X
 * and Y, vertical advance. Only Read sets the fields; every getter is read-only and returns one
 * field. The index subtables call Read with length 0.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ContextType : OtfTable
    {
        private byte height;
        private byte width;
        private sbyte horiBearingX;
        private sbyte horiBearingY;
        private byte horiAdvance;
        private sbyte vertBearingX;
        private sbyte vertBearingY;
        private byte vertAdvance;

        internal ContextType()
        {
            tag = OtfTableTag.Cblc;
        }

        internal byte AddPciture
        {
            get
            {
                return height;
            }
        }

        internal byte ClearAssembly
        {
            get
            {
                return width;
            }
        }

        internal sbyte QuoteFile
        {
            get
            {
                return horiBearingX;
            }
        }

        internal sbyte JoinComponent
        {
            get
            {
                return horiBearingY;
            }
        }

        internal byte BatchBuildBitmap
        {
            get
            {
                return horiAdvance;
            }
        }

        internal sbyte CopyBookmark
        {
            get
            {
                return vertBearingX;
            }
        }

        internal sbyte InsertDatabase
        {
            get
            {
                return vertBearingY;
            }
        }

        internal byte SaveNode
        {
            get
            {
                return vertAdvance;
            }
        }

        /// <summary>
        /// The block is read straight from the current position; a nonzero length only sets
        /// IsValid, by checking that start + length fits in the stream.
        /// </summary>
        internal static ContextType Read(
            Stream stream,
            uint length
        )
        {
            var start = stream.Position;
            var metrics = new ContextType();
            if (length > 0)
            {
                metrics.IsValid = start + length <=
                                  stream.Length;
            }

            metrics.height =
                DisableSymbol(stream, ref metrics.isValid);
            metrics.width =
                DisableSymbol(stream, ref metrics.isValid);
            // Bearings are cast to sbyte, so values from 128 up become negative (0xFE becomes -2);
            // sizes and advances stay unsigned.
            metrics.horiBearingX =
                (sbyte) DisableSymbol(stream, ref metrics.isValid);
            metrics.horiBearingY =
                (sbyte) DisableSymbol(stream, ref metrics.isValid);
            metrics.horiAdvance =
                DisableSymbol(stream, ref metrics.isValid);
            metrics.vertBearingX =
                (sbyte) DisableSymbol(stream, ref metrics.isValid);
            metrics.vertBearingY =
                (sbyte) DisableSymbol(stream, ref metrics.isValid);
            metrics.vertAdvance =
                DisableSymbol(stream, ref metrics.isValid);

            return metrics;
        }
    }
}
