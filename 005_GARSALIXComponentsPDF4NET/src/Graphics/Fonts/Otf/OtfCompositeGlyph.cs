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
    /// NodeHelper). When a subset is asked for (FindTreeNode true) and the font has glyf outlines, the
    /// glyphs the text does not use are emptied, glyph indices staying as they are; otherwise
    /// (FindTreeNode false on return) the whole font is written. A subset also gives its CIDSet
    /// (IncreaseDirectory; CID = glyph index, as the fonts map CIDs to glyphs by Identity).
    /// </summary>
    internal class CommandContext
    {
        private readonly OtfFont font;
        private readonly System.Collections.Generic.Dictionary<int, char> usedGlyphs;

        internal CommandContext(OtfFont font, System.Collections.Generic.Dictionary<int, char> usedGlyphs)
        {
            this.font = font;
            this.usedGlyphs = usedGlyphs;
        }

        internal bool FindTreeNode { get; set; }

        internal PDFBlockStream IncreaseDirectory { get; private set; }

        internal PDFBlockStream DeployAction()
        {
            var data = new System.Collections.Generic.Dictionary<int, byte[]>();
            foreach (var t in font.Tables)
            {
                if (t.Value != null && t.Value.TableData != null) data[t.Key] = t.Value.TableData;
            }
            FindTreeNode = FindTreeNode && Subset(data);
            var tags = new System.Collections.Generic.List<int>(data.Keys);
            tags.Sort((a, b) => ((uint)a).CompareTo((uint)b));
            int n = tags.Count, pow = 1, log = 0;
            while (pow * 2 <= n) { pow *= 2; log++; }
            var o = new PDFBlockStream();
            WriteUInt(o, tags.Contains(OtfTableTag.Cff) ? 0x4F54544Fu : 0x00010000u);
            WriteUShort(o, n); WriteUShort(o, pow * 16); WriteUShort(o, log); WriteUShort(o, n * 16 - pow * 16);
            uint offset = (uint)(12 + 16 * n);
            foreach (int tag in tags)
            {
                byte[] d = data[tag];
                WriteUInt(o, (uint)tag); WriteUInt(o, CheckSum(d)); WriteUInt(o, offset); WriteUInt(o, (uint)d.Length);
                offset += (uint)((d.Length + 3) & ~3);
            }
            foreach (int tag in tags)
            {
                byte[] d = data[tag];
                o.Write(d, 0, d.Length);
                o.Write(new byte[3], 0, (4 - d.Length % 4) % 4);
            }
            o.Position = 0;
            return o;
        }

        /// <summary>
        /// Replaces glyf and loca by their subset: the used glyphs, .notdef and the components of used
        /// composite glyphs keep their outlines, every other glyph becomes empty. False when the font has
        /// no glyf outlines (CFF), so it is written whole.
        /// </summary>
        private bool Subset(System.Collections.Generic.Dictionary<int, byte[]> data)
        {
            OtfLocaTable locaTable = font.GetFontTable(OtfTableTag.Loca) as OtfLocaTable;
            byte[] glyf, head;
            if (locaTable == null || locaTable.Offsets == null || !data.TryGetValue(OtfTableTag.Glyf, out glyf) || !data.TryGetValue(OtfTableTag.Head, out head))
                return false;
            uint[] loca = locaTable.Offsets;
            int count = loca.Length - 1;
            bool[] keep = new bool[count];
            var todo = new System.Collections.Generic.Stack<int>(usedGlyphs.Keys);
            todo.Push(0);
            while (todo.Count > 0)
            {
                int g = todo.Pop();
                if (g < 0 || g >= count || keep[g]) continue;
                keep[g] = true;
                int p = (int)loca[g];
                // A negative contour count marks a composite glyph: after the 10-byte header each
                // component holds flags, glyph index, two arguments (words or bytes) and an optional scale.
                if (loca[g + 1] - loca[g] <= 10 || (short)(glyf[p] << 8 | glyf[p + 1]) >= 0) continue;
                int flags;
                for (p += 10; ; p += 4 + ((flags & 1) != 0 ? 4 : 2) + ((flags & 8) != 0 ? 2 : (flags & 0x40) != 0 ? 4 : (flags & 0x80) != 0 ? 8 : 0))
                {
                    flags = glyf[p] << 8 | glyf[p + 1];
                    todo.Push(glyf[p + 2] << 8 | glyf[p + 3]);
                    if ((flags & 0x20) == 0) break;
                }
            }
            // CIDSet: one bit per glyph kept, high-order bit first.
            byte[] cidSet = new byte[(count + 7) / 8];
            for (int g = 0; g < count; g++)
                if (keep[g]) cidSet[g >> 3] |= (byte)(0x80 >> (g & 7));
            IncreaseDirectory = new PDFBlockStream();
            IncreaseDirectory.Write(cidSet, 0, cidSet.Length);
            // indexToLocFormat (head offset 50): 0 stores offsets / 2 in 16 bits, 1 stores 32-bit offsets.
            bool longOffsets = head[51] != 0;
            var newGlyf = new System.IO.MemoryStream();
            var newLoca = new System.IO.MemoryStream();
            for (int g = 0; g <= count; g++)
            {
                if (longOffsets) WriteUInt(newLoca, (uint)newGlyf.Length); else WriteUShort(newLoca, (int)(newGlyf.Length / 2));
                if (g == count || !keep[g]) continue;
                newGlyf.Write(glyf, (int)loca[g], (int)(loca[g + 1] - loca[g]));
                if (newGlyf.Length % 2 != 0) newGlyf.WriteByte(0);
            }
            data[OtfTableTag.Glyf] = newGlyf.ToArray();
            data[OtfTableTag.Loca] = newLoca.ToArray();
            return true;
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
