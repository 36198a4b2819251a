using System.Globalization;
using System.Text;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Core
{
    /// <summary>
    /// Raw text and number writers of content streams that PDFContentStream and PDFPageCanvas call
    /// (written from their calls; the operators themselves are SelectionLoader's).
    /// </summary>
    internal static class PDFStreamWriter
    {
        internal static string Num(double value)
        {
            string s = value.ToString("0.######", CultureInfo.InvariantCulture);
            return s == "-0" ? "0" : s;
        }

        internal static void WriteString(this PDFStream stream, string text)
        {
            byte[] bytes = Encoding.GetEncoding(28591).GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        internal static void WriteLatin1Text(this PDFStream stream, string text)
        {
            WriteString(stream, text);
        }

        internal static void WriteDoubles(this PDFStream stream, double[] values)
        {
            StringBuilder sb = new StringBuilder();
            foreach (double v in values) sb.Append(Num(v)).Append(' ');
            WriteString(stream, sb.ToString());
        }

        internal static void WriteInteger(this PDFStream stream, long[] values)
        {
            StringBuilder sb = new StringBuilder();
            foreach (long v in values) sb.Append(v.ToString(CultureInfo.InvariantCulture)).Append(' ');
            WriteString(stream, sb.ToString());
        }

        /// <summary>Begins optional content: /OC /name BDC.</summary>
        internal static void WriteOCG(this PDFStream stream, string name)
        {
            WriteString(stream, "/OC " + (name.StartsWith("/") ? name : "/" + name) + " BDC\n");
        }

        /// <summary>EMC</summary>
        internal static void WriteEMC(this PDFStream stream)
        {
            WriteString(stream, "EMC\n");
        }

        /// <summary>Clips to the crop box, then sets the top-left, y-down space of a page with the given /Rotate.</summary>
        internal static void WriteClipTransform(this PDFStream stream, double llx, double lly, double urx, double ury, int rotation)
        {
            WriteString(stream, Num(llx) + " " + Num(lly) + " " + Num(urx - llx) + " " + Num(ury - lly) + " re W n\n");
            stream.ChangeMemory(llx, lly, urx, ury, rotation);
        }
    }
}
