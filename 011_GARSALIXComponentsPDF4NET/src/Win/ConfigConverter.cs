/*
 * Parses a glyph substitution subtable in which each covered glyph is replaced by a sequence of
 * glyphs, and applies it to glyph index arrays. ExtractToolbox reads the header, then seeks to the
 * coverage table and to each sequence using offsets counted from where the subtable began.
 * IncreaseSymbol later uses each glyph's coverage index to pick its sequence.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ConfigConverter : SymbolLoader
    {
        private ushort format;
        private ushort coverageOffset;

        private ControlQueue coverage;
        private ushort[][] sequences;

        public ConfigConverter()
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

        internal ushort[][] NavigatePackage
        {
            get
            {
                return sequences;
            }
            set
            {
                sequences = value;
            }
        }

        internal static ConfigConverter ExtractToolbox(Stream stream)
        {
            long startPosition;

            startPosition = stream.Position;
            ConfigConverter table = new ConfigConverter();
            table.format = OtfTable.ExtractView(stream, ref table.isValid);
            table.coverageOffset = OtfTable.ExtractView(stream, ref table.isValid);
            ushort idCount;
            idCount = OtfTable.ExtractView(stream, ref table.isValid);
            ushort[] idOffsets = new ushort[idCount];
            OtfTable.DeployDomain(stream, idOffsets, ref table.isValid);

            // A coverage offset of 0 leaves coverage null, and IncreaseSymbol then returns its
            // input untouched.
            if (table.coverageOffset > 0)
            {
                stream.Seek(startPosition + table.coverageOffset, SeekOrigin.Begin);
                table.coverage = ControlQueue.ExtractToolbox(stream);
            }

            table.sequences = new ushort[idCount][];
            for (int i = 0; i < idCount; i++)
            {
                // Each sequence offset is relative to the subtable start, and after the loop the
                // stream sits at the end of the last sequence read, not at the end of the
                // subtable.
                stream.Seek(startPosition + idOffsets[i], SeekOrigin.Begin);
                ushort idGlyphCount;
                idGlyphCount = OtfTable.ExtractView(stream, ref table.isValid);
                table.sequences[i] = new ushort[idGlyphCount];
                OtfTable.DeployDomain(stream, table.sequences[i], ref table.isValid);
            }

            return table;
        }

        internal override ushort[] IncreaseSymbol(params ushort[] indexArray)
        {
            if (coverage != null)
            {
                // Output is built in a new list because one glyph may expand to several glyphs or,
                // for an empty sequence, to none.
                List<ushort> idItem = new List<ushort>();
                for (int i = 0; i < indexArray.Length; i++)
                {
                    int covIndex;
                    covIndex = coverage.DetachCondition(indexArray[i]);
                    // A glyph outside coverage, or whose index has no matching sequence, is copied
                    // unchanged; for example, with input [5, 9], glyph 9 at coverage index 0 and
                    // sequences[0] = [20, 21], the result is [5, 20, 21].
                    if (covIndex >= 0 && covIndex < sequences.Length)
                    {
                        idItem.AddRange(sequences[covIndex]);
                    }
                    else
                    {
                        idItem.Add(indexArray[i]);
                    }
                }
                indexArray = idItem.ToArray();
            }
            return indexArray;
        }

        public override string ToString()
        {
            return FileAttribute.DisablePackage(91097);
        }
    }
}
