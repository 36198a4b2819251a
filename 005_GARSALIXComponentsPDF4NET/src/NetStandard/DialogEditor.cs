/*
 * Holds a glyph metrics block with a single set of values: height, width, bearing X and Y, and
 * advance, read in that order. It matches ContextType without the vertical group, and, as there,
 * only Read sets the fields.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class DialogEditor : OtfTable
    {
        private byte height;
        private byte width;
        private sbyte bearingX;
        private sbyte bearingY;
        private byte advance;

        internal DialogEditor()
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

        internal sbyte AttachOptions
        {
            get
            {
                return bearingX;
            }
        }

        internal sbyte AllocatePlugin
        {
            get
            {
                return bearingY;
            }
        }

        internal byte ExitDomain
        {
            get
            {
                return advance;
            }
        }

        /// <summary>
        /// Reads five single values from the current position; a nonzero length only sets IsValid
        /// from whether start + length fits in the stream.
        /// </summary>
        internal static DialogEditor Read(
            Stream stream,
            uint length
        )
        {
            var start = stream.Position;
            var metrics = new DialogEditor();
            if (length > 0)
            {
                metrics.IsValid = start + length <=
                                  stream.Length;
            }

            metrics.height =
                DisableSymbol(stream, ref metrics.isValid);
            metrics.width =
                DisableSymbol(stream, ref metrics.isValid);
            // The bearings are cast to sbyte, so 0xFF reads as -1, while height, width and advance
            // stay unsigned.
            metrics.bearingX =
                (sbyte) DisableSymbol(stream, ref metrics.isValid);
            metrics.bearingY =
                (sbyte) DisableSymbol(stream, ref metrics.isValid);
            metrics.advance =
                DisableSymbol(stream, ref metrics.isValid);

            return metrics;
        }
    }
}
