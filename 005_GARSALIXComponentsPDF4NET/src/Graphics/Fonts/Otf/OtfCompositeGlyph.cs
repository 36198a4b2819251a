using GARSALIX.Components.PDF4NET.Core;
namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    /// <summary>One component of a composite TrueType glyph (written from OtfFont.PlotCompositeGlyph).</summary>
    internal class OtfCompositeGlyph
    {
        internal ushort Flags;
        internal ushort GlyphIndex;
        internal int Argument1;
        internal int Argument2;
        internal double XScale;
        internal double YScale;
        internal double Scale01;
        internal double Scale10;
    }

    /// <summary>
    /// Writes the font program of an OtfFont for embedding (written from OtfFont.CloseComponent and
    /// NodeHelper). No part holds the subsetter, so the whole font is written back from its tables:
    /// the result is no subset (FindTreeNode false) and has no CIDSet (IncreaseDirectory null).
    /// </summary>
    internal class CommandContext
    {
        private readonly OtfFont font;

        internal CommandContext(OtfFont font, System.Collections.Generic.Dictionary<int, char> usedGlyphs)
        {
            this.font = font;
        }

        internal bool FindTreeNode { get; set; }

        internal PDFBlockStream IncreaseDirectory { get { return null; } }

        internal PDFBlockStream DeployAction()
        {
            FindTreeNode = false;
            var tags = new System.Collections.Generic.List<int>();
            foreach (var t in font.IncreaseDirectory)
            {
                if (t.Value != null && t.Value.TableData != null) tags.Add(t.Key);
            }
            tags.Sort((a, b) => ((uint)a).CompareTo((uint)b));
            int n = tags.Count, pow = 1, log = 0;
            while (pow * 2 <= n) { pow *= 2; log++; }
            var o = new PDFBlockStream();
            WriteUInt(o, tags.Contains(OtfTableTag.Cff) ? 0x4F54544Fu : 0x00010000u);
            WriteUShort(o, n); WriteUShort(o, pow * 16); WriteUShort(o, log); WriteUShort(o, n * 16 - pow * 16);
            uint offset = (uint)(12 + 16 * n);
            foreach (int tag in tags)
            {
                byte[] d = font.IncreaseDirectory[tag].TableData;
                WriteUInt(o, (uint)tag); WriteUInt(o, CheckSum(d)); WriteUInt(o, offset); WriteUInt(o, (uint)d.Length);
                offset += (uint)((d.Length + 3) & ~3);
            }
            foreach (int tag in tags)
            {
                byte[] d = font.IncreaseDirectory[tag].TableData;
                o.Write(d, 0, d.Length);
                o.Write(new byte[3], 0, (4 - d.Length % 4) % 4);
            }
            o.Position = 0;
            return o;
        }

        private static uint CheckSum(byte[] d)
        {
            uint sum = 0;
            for (int i = 0; i < d.Length; i++) sum += (uint)d[i] << (24 - 8 * (i % 4));
            return sum;
        }

        private static void WriteUInt(System.IO.Stream s, uint v)
        {
            s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v);
        }

        private static void WriteUShort(System.IO.Stream s, int v)
        {
            s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v);
        }
    }
}
