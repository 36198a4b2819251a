using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    // Writes COS objects inline into a content stream (operands of BDC, DP, Tj, TJ); written from
    // PDFContentStream's calls.

    internal interface IPDFIOManager
    {
        System.IO.Stream Stream { get; }
    }

    internal class PDFSerializationContext
    {
    }

    internal class PDFIOManager : IPDFIOManager
    {
        private readonly PDFStream stream;

        internal PDFIOManager(long offset, PDFStream stream, PDFSerializationContext context, bool encrypt)
        {
            this.stream = stream;
        }

        public System.IO.Stream Stream { get { return stream; } }
    }

    /// <summary>The same inline writer as the operators create it.</summary>
    internal class PDFWriteContext : IPDFIOManager
    {
        private readonly System.IO.Stream stream;

        internal PDFWriteContext(long offset, System.IO.Stream stream, NetworkConverter converter, bool encrypt)
        {
            this.stream = stream;
        }

        public System.IO.Stream Stream { get { return stream; } }
    }

    internal static class PDFSerializer
    {
        /// <summary>Name syntax: the leading slash, and #xx for delimiters, white space and bytes outside '!'..'~'.</summary>
        internal static string FormatName(string name, bool addSlash)
        {
            if (name.StartsWith("/")) name = name.Substring(1);
            StringBuilder sb = new StringBuilder(addSlash ? "/" : "");
            foreach (char c in name)
            {
                if (c < '!' || c > '~' || "()<>[]{}/%#".IndexOf(c) >= 0) sb.Append('#').Append((c & 0xFF).ToString("X2", CultureInfo.InvariantCulture));
                else sb.Append(c);
            }
            return sb.ToString();
        }

        internal static void WriteTo(this PDFCosObject value, IPDFIOManager writer, int level)
        {
            PDFSyntaxWriter.WriteString(writer.Stream, Format(value));
        }

        internal static void Write(this PDFCosObject value, IPDFIOManager writer, long objectNumber)
        {
            PDFSyntaxWriter.WriteString(writer.Stream, Format(value) + " ");
        }

        private static string Format(PDFCosObject value)
        {
            if (value == null || value is PDFCosNull) return "null";
            PDFCosName name = value as PDFCosName;
            if (name != null) return FormatName(name.Value, true);
            PDFCosBoolean boolean = value as PDFCosBoolean;
            if (boolean != null) return boolean.Value ? "true" : "false";
            PDFCosString text = value as PDFCosString;
            if (text != null) return FormatString(text);
            PDFCosArray array = value as PDFCosArray;
            if (array != null)
            {
                StringBuilder sb = new StringBuilder("[");
                for (int i = 0; i < array.Length; i++) sb.Append(i > 0 ? " " : "").Append(Format(array[i]));
                return sb.Append(']').ToString();
            }
            PDFCosDictionary dictionary = value as PDFCosDictionary;
            if (dictionary != null)
            {
                StringBuilder sb = new StringBuilder("<<");
                foreach (KeyValuePair<PDFCosName, PDFCosObject> pair in dictionary.DetachResource)
                    sb.Append(FormatName(pair.Key.Value, true)).Append(' ').Append(Format(pair.Value)).Append(' ');
                return sb.Append(">>").ToString();
            }
            return value.ToString();
        }

        private static string FormatString(PDFCosString text)
        {
            if (text.BinaryValue != null)
            {
                StringBuilder hex = new StringBuilder("<");
                foreach (byte b in text.BinaryValue) hex.Append(b.ToString("X2", CultureInfo.InvariantCulture));
                return hex.Append('>').ToString();
            }
            StringBuilder sb = new StringBuilder("(");
            foreach (char c in text.Value ?? "")
            {
                if (c == '(' || c == ')' || c == '\\') sb.Append('\\');
                sb.Append(c);
            }
            return sb.Append(')').ToString();
        }
    }
}

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>String helpers the portfolio classes call (written from their calls).</summary>
    internal static class PDFStringExtensions
    {
        /// <summary>The text in PDF name syntax, without the leading slash.</summary>
        internal static string ResolvePath(this string text) { return PDFSerializer.FormatName(text, false); }

        /// <summary>Reads a PDF date string (D:YYYYMMDDHHmmSS...).</summary>
        internal static System.DateTime ParsePDFDate(this string text) { return DomainFactory.ClearEditor(text); }
    }
}

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal static class PDFDateExtensions
    {
        /// <summary>The date in PDF syntax (D:YYYYMMDDHHmmSS...).</summary>
        internal static string ToPDFDateString(this System.DateTime date) { return DomainFactory.ResolveDisk(date); }

        /// <summary>The name text with its #xx escapes decoded.</summary>
        internal static string ReplacePath(this string text) { return PDFNameEncoder.Decode(text); }
    }
}

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal static class PDFCosStringWriter
    {
        /// <summary>Writes the string operand of a text operator from its encoded bytes, as a literal string.</summary>
        internal static void Save(this GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString text, System.IO.Stream stream, byte[] bytes)
        {
            stream.WriteByte((byte)'(');
            foreach (byte b in bytes)
            {
                if (b == '(' || b == ')' || b == '\\') stream.WriteByte((byte)'\\');
                stream.WriteByte(b);
            }
            stream.WriteByte((byte)')');
        }
    }
}
