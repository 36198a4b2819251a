using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Parses and applies a single glyph substitution subtable in one of two formats: format 1
    /// shifts each covered glyph by a fixed delta, and format 2 replaces it with the entry at its
    /// coverage index in a substitute array. ExtractToolbox reads the format-specific fields and
    /// then the coverage table. RebuildNetwork maps one glyph, and IncreaseSymbol maps an array by
    /// calling it for each element.
    /// </summary>
    internal class DeploymentStack : SymbolLoader
    {
        private ushort format;
        private ushort coverageOffset;

        private ControlQueue coverage;
        private short deltaGlyphId;
        private ushort glyphCount;

        private ushort[] substitutes;
        public DeploymentStack()
        {
        }

        internal ushort SortTextFile
        {
            get
            {
                return format;
            }
            set
            {
                format = value;
            }
        }

        internal ushort BuildStream
        {
            get
            {
                return coverageOffset;
            }
            set
            {
                coverageOffset = value;
            }
        }

        internal ControlQueue RebuildMemory
        {
            get
            {
                return coverage;
            }
            set
            {
                coverage = value;
            }
        }

        internal short UncheckEmulator
        {
            get
            {
                return deltaGlyphId;
            }
            set
            {
                deltaGlyphId = value;
            }
        }

        internal ushort FreeSelection
        {
            get
            {
                return glyphCount;
            }
            set
            {
                glyphCount = value;
            }
        }

        internal ushort[] DisposeProject
        {
            get
            {
                return substitutes;
            }
            set
            {
                substitutes = value;
            }
        }

        internal static DeploymentStack ExtractToolbox(Stream stream)
        {
            long startPosition;

            startPosition = stream.Position;
            DeploymentStack table = new DeploymentStack();
            table.format = OtfTable.ExtractView(stream, ref table.isValid);
            table.coverageOffset = OtfTable.ExtractView(stream, ref table.isValid);

            // Only formats 1 and 2 are understood; any other format marks the table invalid but
            // still lets the coverage table be read below.
            switch (table.format)
            {
                case 1:
                    table.deltaGlyphId = OtfTable.CheckActivity(stream, ref table.isValid);
                    break;

                case 2:
                    table.glyphCount = OtfTable.ExtractView(stream, ref table.isValid);
                    // The substitutes array has glyphCount entries, and RebuildNetwork ignores any
                    // coverage index at or beyond that length.
                    table.substitutes = new ushort[table.glyphCount];
                    OtfTable.DeployDomain(stream, table.substitutes, ref table.isValid);
                    break;

                default:
                    table.isValid = false;
                    break;
            }

            // Coverage is read after the format fields by seeking from the subtable start, so the
            // stream is left after the coverage table rather than after the header.
            if (table.coverageOffset > 0)
            {
                stream.Seek(startPosition + table.coverageOffset, SeekOrigin.Begin);
                table.coverage = ControlQueue.ExtractToolbox(stream);
            }

            return table;
        }

        /// <summary>
        /// Format 1 adds the delta to each glyph found in the coverage table; for example, covered
        /// glyph 100 with delta -3 gives 97.
        /// </summary>
        internal override int RebuildNetwork(int indexValue)
        {
            // The input is returned unchanged when coverage is null, when the glyph is not
            // covered, or when the format is neither 1 nor 2.
            int idResult = indexValue;
            switch (format)
            {
                case 1:
                    if (coverage != null && coverage.DetachCondition(indexValue) >= 0)
                    {
                        idResult = indexValue + deltaGlyphId;
                    }
                    break;

                case 2:
                    if (coverage != null)
                    {
                        int covIndex;
                        covIndex = coverage.DetachCondition(indexValue);
                        // Format 2 example: with substitutes [40, 41], a glyph at coverage index 1
                        // becomes 41; a negative or too large index keeps the glyph.
                        if (covIndex >= 0 && covIndex < substitutes.Length)
                        {
                            idResult = substitutes[covIndex];
                        }
                    }
                    break;
            }
            return idResult;
        }

        internal override ushort[] IncreaseSymbol(params ushort[] indexArray)
        {
            // The array is changed in place and the same instance is returned, so a caller's array
            // is overwritten; each result is cast back to ushort.
            for (int i = 0; i < indexArray.Length; i++)
            {
                indexArray[i] = (ushort)RebuildNetwork(indexArray[i]);
            }

            return indexArray;
        }

        public override string ToString()
        {
            return FileAttribute.DisablePackage(91128);
        }
    }
}
