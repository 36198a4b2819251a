/*
 * Splits a byte string into text glyphs using a mix of one- and two-byte codes. Bytes below 0x80
 * map to the character with the same value. Bytes 0x81–0x84, 0x87–0x9F and 0xE0–0xEA start a
 * two-byte code looked up in a static table, and bytes 0xA1–0xDF map through a per-instance array.
 * Bytes that match no rule, and codes with no entry, produce no glyph, so the result can hold
 * fewer glyphs than input bytes.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary> PDF文本编码(CMap)
    /// </summary>
    internal partial class DockingPaneProvider : PackageTable
    {
        /// <summary>
        /// Characters for bytes from 0xA1 up, indexed by byte - 0xA1; when this is null or too
        /// short, those bytes yield no glyph.
        /// </summary>
        private int[] currentHandler;

        /// <summary>
        /// Static, so every instance shares one two-byte-code-to-Unicode table; while it is null no
        /// two-byte code produces a glyph.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, int> variableInstance;

        /// <summary>
        /// 将字符码映射成字符
        /// </summary>
        /// <param name="activeManager">原始字符码字节.</param>
        internal override System.Collections.Generic.List<GARSALIX.Components.PDF4NET.Content.PDFTextGlyph> UnregisterDisk(byte[] activeManager)
        {
            System.Collections.Generic.List<GARSALIX.Components.PDF4NET.Content.PDFTextGlyph> hideProfiler = new System.Collections.Generic.List<GARSALIX.Components.PDF4NET.Content.PDFTextGlyph>();

            for (int i = 0; i < activeManager.Length; i++)
            {
                GARSALIX.Components.PDF4NET.Content.PDFTextGlyph textGlyph = null;
                if (activeManager[i] < 0x80)
                {
                    // Represents single byte character codes
                    textGlyph = new GARSALIX.Components.PDF4NET.Content.PDFTextGlyph();
                    textGlyph.ResolveDisk = activeManager[i];
                    textGlyph.Text = ((char)activeManager[i]).ToString();
                }
                else if ((activeManager[i] >= 0x81 && activeManager[i] <= 0x84)
                        || (activeManager[i] >= 0x87 && activeManager[i] <= 0x9f)
                        || (activeManager[i] >= 0xe0 && activeManager[i] <= 0xea))
                {
                    // Double byte encodings
                    if (i + 1 < activeManager.Length)
                    {
                        // The code is big-endian: bytes 0x82 0xA0 give 0x82*256+0xA0 = 33440.
                        int code = activeManager[i] * 256 + activeManager[i + 1];
                        int unicode;
                        if (DockingPaneProvider.variableInstance != null
                            && DockingPaneProvider.variableInstance.TryGetValue(code, out unicode))
                        {
                            textGlyph = new GARSALIX.Components.PDF4NET.Content.PDFTextGlyph();
                            textGlyph.ResolveDisk = code;
                            // Set to 2 only on two-byte glyphs; the other branches leave the
                            // glyph's default.
                            textGlyph.ClearEditor = 2;
                            textGlyph.Text = ((char)unicode).ToString();
                        }
                    }
                    // The trail byte is skipped whether or not a glyph was made; a lead byte at
                    // the end of the input also ends the loop with no glyph.
                    i++;
                }
                else if (activeManager[i] >= 0xa1 && activeManager[i] <= 0xdf
                        && currentHandler != null && activeManager[i] - 0xa1 < currentHandler.Length)
                {
                    // Single byte which are extended
                    textGlyph = new GARSALIX.Components.PDF4NET.Content.PDFTextGlyph();
                    textGlyph.ResolveDisk = activeManager[i];
                    // For example, byte 0xB1 reads currentHandler[0x10], the 17th entry.
                    textGlyph.Text = ((char)currentHandler[activeManager[i] - 0xa1]).ToString();
                }

                if (textGlyph != null)
                {
                    hideProfiler.Add(textGlyph);
                }
            }

            return hideProfiler;
        }
    }
}
