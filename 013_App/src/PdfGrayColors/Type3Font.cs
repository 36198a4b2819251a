/*
 * Holds a PDF Type 3 font's font matrix, a bounding box that defaults to 0 0 1 1, and the decoded
 * content stream of each glyph procedure. The streams are keyed by the glyph's index in the
 * inherited character name table. LoadCharProcStreams fills that map from a char-procs dictionary,
 * and GetCharProcStream reads it back, returning null for indices without a stream. No outlines
 * are produced: CreateGlyph returns null and name lookups return -1.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDFEngine.PDFObjects;
using App.Primitives;
using Compression.Filters;
using Fonts.Parsing;
using PageModel;

namespace PdfGrayColors
{
    internal class Type3Font : FontProgram
    {
        private Dictionary<int, MemoryStream> charProcStreams;
        private App.Primitives.AffineMatrix fontMatrix;
        private double[] bbox;

        private CharMap[] charMaps;

        internal Type3Font()
        {
            this.fontType = FilterKind.Paeth;
            this.fontMatrix = new App.Primitives.AffineMatrix();
            this.bbox = new double[4]
            {
                0.0,
                0.0,
                1.0,
                1.0
            };
            this.charProcStreams = new Dictionary<int, MemoryStream>();
            // One slot, not filled here.
            this.charMaps = new CharMap[1];
        }

        internal App.Primitives.AffineMatrix FontMatrix
        {
            get
            {
                return this.fontMatrix;
            }
            set
            {
                this.fontMatrix = value;
            }
        }

        internal double[] Type3BBox
        {
            get
            {
                return this.bbox;
            }
            set
            {
                this.bbox = value;
            }
        }

        internal override CharMap[] CharMaps
        {
            get
            {
                return this.charMaps;
            }
        }

        internal MemoryStream GetCharProcStream(int glyphId)
        {
            MemoryStream result = null;
            if (charProcStreams.ContainsKey(glyphId))
            {
                result = this.charProcStreams[glyphId];
            }
            return result;
        }

        internal override int LookupCharCode(int charCode)
        {
            // Code 61440 is mapped to 0; every other code passes through unchanged.
            if (charCode == 61440)
            {
                charCode = 0;
            }
            return charCode;
        }

        protected override GlyphOutline CreateGlyph(int glyphId, double size)
        {
            return null;
        }

        internal override int GetGlyphIdByName(string name)
        {
            return -1;
        }

        /// <summary>
        /// Each non-null name is looked up with a leading slash, so name A becomes key /A. Entries
        /// that are missing or not a PDFCosObject are skipped, and each stream is stored under the
        /// name's table index i.
        /// </summary>
        internal void LoadCharProcStreams(PDFDictionary charProcs)
        {
            for (int i = 0; i < this.charNameTable.Length; i++)
            {
                if (this.charNameTable[i] != null)
                {
                    object entry =
                        charProcs["/" + this.charNameTable[i]];
                    if (entry is PDFCosObject)
                    {
                        this.charProcStreams[i] = new MemoryStream(((PDFCosObject)entry).DecodedStream);
                    }
                }
            }
        }
    }
}
