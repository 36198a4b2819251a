using System.Globalization;
using System.Text;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    // Text and name helpers the content operators, colour spaces and signatures call (written
    // from their calls).

    /// <summary>Bytes of a text operand when no raw bytes are given: one byte per character.</summary>
    internal static class PDFTextEncoding
    {
        internal static byte[] GetBytes(string text)
        {
            return Encoding.GetEncoding(28591).GetBytes(text ?? "");
        }
    }

    /// <summary>Decodes #xx escapes in a PDF name (without its slash).</summary>
    internal static class PDFNameEncoder
    {
        internal static string Encode(string name) { return PDFSerializer.FormatName(name, false); }

        internal static string Decode(string name)
        {
            if (name == null || name.IndexOf('#') < 0) return name;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                int code;
                if (name[i] == '#' && i + 2 < name.Length
                    && int.TryParse(name.Substring(i + 1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
                {
                    sb.Append((char)code);
                    i += 2;
                }
                else sb.Append(name[i]);
            }
            return sb.ToString();
        }
    }

    internal static class NameEncoder
    {
        internal static string Decode(string name) { return PDFNameEncoder.Decode(name); }
    }

    internal static class PDFName
    {
        internal static string DecodeName(string name) { return PDFNameEncoder.Decode(name); }
    }

    /// <summary>Reads PDF date strings.</summary>
    internal static class PDFDateConverter
    {
        internal static System.DateTime GetDateTime(string pdfDate) { return DomainFactory.ClearEditor(pdfDate); }
        internal static string GetString(System.DateTime date) { return DomainFactory.ResolveDisk(date); }
    }
}
