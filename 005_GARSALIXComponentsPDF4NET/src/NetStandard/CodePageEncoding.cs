using GARSALIX.Components.PDF4NET.Core.Encodings;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// The plain single-byte encoding the library creates and fills (written from its uses): a
    /// CustomEncoding over a code page, WinAnsi (1252) by default. Shared is the shared instance
    /// used to encode text.
    /// </summary>
    internal class CodePageEncoding : CustomEncoding
    {
        internal static readonly CodePageEncoding Shared = new CodePageEncoding();

        internal CodePageEncoding() : this(1252)
        {
        }

        internal CodePageEncoding(int codePage)
        {
            byte[] codes = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                codes[i] = (byte)i;
            }
            reverseMap = codes;
            characters = System.Text.Encoding.GetEncoding(codePage).GetString(codes);
        }
    }

    /// <summary>MacRomanEncoding.</summary>
    internal class MacRomanEncoding : CodePageEncoding
    {
        internal static new readonly MacRomanEncoding Shared = new MacRomanEncoding();

        internal MacRomanEncoding() : base(10000)
        {
        }
    }

    /// <summary>PDFDocEncoding: Latin-1 with the PDF reference's own characters at 18h-1Fh and 80h-A0h.</summary>
    internal class PdfDocEncoding : CodePageEncoding
    {
        internal static new readonly PdfDocEncoding Shared = new PdfDocEncoding();

        internal PdfDocEncoding() : base(28591)
        {
            char[] table = characters.ToCharArray();
            "\u02D8\u02C7\u02C6\u02D9\u02DD\u02DB\u02DA\u02DC".CopyTo(0, table, 0x18, 8);
            ("\u2022\u2020\u2021\u2026\u2014\u2013\u0192\u2044\u2039\u203A\u2212\u2030\u201E\u201C\u201D\u2018"
                + "\u2019\u201A\u2122\uFB01\uFB02\u0141\u0152\u0160\u0178\u017D\u0131\u0142\u0153\u0161\u017E\u0000\u20AC").CopyTo(0, table, 0x80, 33);
            characters = new string(table);
        }
    }
}
