/*
 * Reads OpenType tables of a System.Drawing.Font through GDI instead of from a font file.
 * CleanMemory opens a device context, selects a GDI handle of the font into it, and calls
 * UncheckAspect from the base parser while both handles exist. IsOtfTableAvailable fetches one
 * table's raw bytes through that context and wraps them in a new MemoryStream, and
 * PrepareOtfTableRead then reports that stream's length as the table size. Both handles are
 * released in a finally block, so table fetches only work while CleanMemory is running.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Security;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OtfGdiParser : OtfParser
    {
        /// <summary>
        /// The font being parsed. A GDI handle for it is only created inside CleanMemory.
        /// </summary>
        private System.Drawing.Font managerWindow;
        /// <summary>
        /// Device context handle that ReduceFunction passes to GetFontData. It is assigned in
        /// CleanMemory and deleted there again.
        /// </summary>
        private IntPtr managerMap;
        private IntPtr hFont;

        /// <summary>
        /// Constructs a font parser.
        /// </summary>
        /// <param name="gdiFont"> Windows Forms <see cref="System.Drawing.Font" /> object to be parsed.</param>
        internal OtfGdiParser(System.Drawing.Font gdiFont)
            : this(gdiFont, OtfParser.managerPosition)
        {}

        /// <summary>
        /// Constructs a font parser.
        /// </summary>
        /// <param name="gdiFont"> Windows Forms <see cref="System.Drawing.Font" /> object to be parsed.</param>
        /// <param name="tableTags"> Tags of the tables to be parsed.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OtfGdiParser(System.Drawing.Font gdiFont, int[] tableTags)
            : base(tableTags)
        {
            managerWindow = gdiFont;
        }

		[SecuritySafeCritical]
        internal override void CleanMemory(PDFTrueTypeFontFeatures lastHandler)
        {
            try
            {
                // The context must exist before the font can be selected into it and before any
                // table bytes are requested.
                managerMap = OtfParser.CreateDC(TreeNodeStack.SortEmulator(86475), null, null, IntPtr.Zero);

                // select font
                hFont = managerWindow.ToHfont();
                // GetFontData returns data for the font currently selected into the context, so
                // this selection has to come before UncheckAspect.
                OtfParser.SelectObject(managerMap, hFont);

                UncheckAspect(lastHandler);
            }
            finally
            {
                // ToHfont creates a new GDI handle that the caller owns, so it is released here
                // even when parsing throws; the device context is deleted after it.
                OtfParser.DeleteObject(hFont);
                OtfParser.DeleteDC(managerMap);
            }
        }

        protected override uint PrepareOtfTableRead(int tableTag)
        {
            // otfStream holds the bytes of a single table, set by IsOtfTableAvailable, so its
            // whole length is taken as the table size.
            return (uint)otfStream.Length;
        }

        protected override bool IsOtfTableAvailable(int tableTag)
        {
            // A null result means GDI gave no data for this tag; otfStream is then left as it was.
            byte[] tableBytes = ReduceFunction(tableTag);
            if (tableBytes == null)
                return false;

            otfStream = new MemoryStream(tableBytes);
            return true;
        }

        [SecuritySafeCritical]
        private byte[] ReduceFunction(int tableTag)
        {
            // The tag arrives with its first character in the most significant byte, while
            // GetFontData takes the table name as a DWORD with the first character in the least
            // significant byte. The four bytes are therefore reversed: for example, 0x11223344
            // becomes 0x44332211.
            int i3 = tableTag & 0xFF;
            uint i2 = (uint)(tableTag >> 8) & 0xFF;
            uint i1 = (uint)(tableTag >> 16) & 0xFF;
            uint i0 = (uint)(tableTag >> 24) & 0xFF;
            uint table = (uint)((i3 << 24) + (i2 << 16) + (i1 << 8) + i0);

            // The first call passes a null buffer and zero size to get the table length. A result
            // of uint.MaxValue is treated as failure and makes the method return null.
            uint lenght = OtfParser.GetFontData(managerMap, table, 0, null, 0);
            if (lenght != uint.MaxValue)
            {
                byte[] tableBytes = new byte[lenght + 1];
                uint l2 = OtfParser.GetFontData(managerMap, table, 0, tableBytes, lenght);
                return tableBytes;
            }

            return null;
        }
    }
}
