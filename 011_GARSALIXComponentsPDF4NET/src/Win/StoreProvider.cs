/*
 * Decodes byte strings in a mixed one- and two-byte code. Bytes below 128 are themselves. Lead
 * bytes 129–132, 135–159 and 224–234 start a two-byte code looked up in a shared static table.
 * Bytes 161–223 map through a per-instance array. InsertDisk returns glyphs carrying code and
 * text; SearchAssembly returns only the text. Both drop codes with no mapping.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDF4NET.Content;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal partial class StoreProvider : EditorLoader
    {
        /// <summary>
        /// Indexed by byte minus 161, so byte 161 is entry 0. A shorter array leaves the higher
        /// bytes unmapped.
        /// </summary>
        private int[] urlDisposed;

        /// <summary>
        /// Static, so it is shared by all instances. Keyed by lead*256+trail. While it is null, no
        /// two-byte code decodes.
        /// </summary>
        private static Dictionary<int, int> propStoreDisposed;

        internal override List<PDFTextGlyph> InsertDisk(byte[] buffer)
        {
            List<PDFTextGlyph> list = new List<PDFTextGlyph>();
            for (int i = 0; i < buffer.Length; i++)
            {
                PDFTextGlyph glyph = null;
                // Code and text are both the byte value itself.
                if (buffer[i] < 128)
                {
                    glyph = new PDFTextGlyph();
                    glyph.AddBuilder = (int)buffer[i];
                    glyph.Text = ((char)buffer[i]).ToString();
                }
                else
                {
                    // These ranges mark the first byte of a two-byte code.
                    if ((buffer[i] >= 129 && buffer[i] <= 132) || (buffer[i] >= 135 && buffer[i] <= 159) || (buffer[i] >= 224 && buffer[i] <= 234))
                    {
                        // A lead byte in the last position has no partner and yields nothing.
                        if (i + 1 < buffer.Length)
                        {
                            // For example, bytes 136 and 159 give 136*256+159 = 34975.
                            int code = (int)(buffer[i] * 256 + buffer[i + 1]);
                            int unicode;
                            if (StoreProvider.propStoreDisposed != null && StoreProvider.propStoreDisposed.TryGetValue(code, out unicode))
                            {
                                glyph = new PDFTextGlyph();
                                glyph.AddBuilder = code;
                                // Two-byte glyphs get CleanMemory 2; single-byte glyphs keep the
                                // default.
                                glyph.CleanMemory = 2;
                                glyph.Text = ((char)unicode).ToString();
                            }
                        }
                        // The trail byte is skipped even when no mapping was found, so an unmapped
                        // pair drops both bytes and decoding stays aligned.
                        i++;
                    }
                    else
                    {
                        // Bytes 128, 133, 134, 160 and 235–255 match no branch and produce
                        // nothing.
                        if (buffer[i] >= 161 && buffer[i] <= 223)
                        {
                            int index = (int)(buffer[i] - 161);
                            if (this.urlDisposed != null && index < this.urlDisposed.Length)
                            {
                                glyph = new PDFTextGlyph();
                                // The glyph keeps the raw byte as its code, not the array index.
                                glyph.AddBuilder = (int)buffer[i];
                                glyph.Text = ((char)this.urlDisposed[index]).ToString();
                            }
                        }
                    }
                }
                // Only mapped codes are added, so the list can be shorter than the buffer.
                if (glyph != null)
                {
                    list.Add(glyph);
                }
            }
            return list;
        }

        /// <summary>
        /// Applies the same byte rules as InsertDisk but collects only the characters.
        /// </summary>
        internal override string SearchAssembly(byte[] buffer)
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < buffer.Length; i++)
            {
                if (buffer[i] < 128)
                {
                    stringBuilder.Append((char)buffer[i]);
                }
                else
                {
                    if ((buffer[i] >= 129 && buffer[i] <= 132) || (buffer[i] >= 135 && buffer[i] <= 159) || (buffer[i] >= 224 && buffer[i] <= 234))
                    {
                        if (i + 1 < buffer.Length)
                        {
                            int unicode;
                            if (StoreProvider.propStoreDisposed != null && StoreProvider.propStoreDisposed.TryGetValue((int)(buffer[i] * 256 + buffer[i + 1]), out unicode))
                                stringBuilder.Append((char)unicode);
                        }
                        // As in InsertDisk, both bytes of a pair are consumed whether or not the
                        // lookup succeeds.
                        i++;
                    }
                    else
                    {
                        if (buffer[i] >= 161 && buffer[i] <= 223)
                        {
                            int index = (int)(buffer[i] - 161);
                            if (this.urlDisposed != null && index < this.urlDisposed.Length)
                                stringBuilder.Append((char)this.urlDisposed[index]);
                        }
                    }
                }
            }
            return stringBuilder.ToString();
        }
    }
}
