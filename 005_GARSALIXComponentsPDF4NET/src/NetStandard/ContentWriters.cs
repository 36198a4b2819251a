using System.IO;
using System.Text;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    // The small content stream writers that the annotation, field and operator classes call under
    // several names (written from their calls; no part holds them). They hand on to PDFStreamWriter.

    internal static class PDFSyntaxWriter
    {
        internal static void WriteString(Stream stream, string text)
        {
            byte[] bytes = Encoding.GetEncoding(28591).GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        internal static void WriteNumber(Stream stream, double[] values)
        {
            StringBuilder sb = new StringBuilder();
            foreach (double v in values) sb.Append(PDFStreamWriter.Num(v)).Append(' ');
            WriteString(stream, sb.ToString());
        }
    }

    internal static class PDFSyntax
    {
        internal static void SaveReal(Stream stream, double[] values) { PDFSyntaxWriter.WriteNumber(stream, values); }

        internal static void SaveInteger(Stream stream, long[] values)
        {
            StringBuilder sb = new StringBuilder();
            foreach (long v in values) sb.Append(v.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append(' ');
            PDFSyntaxWriter.WriteString(stream, sb.ToString());
        }

        internal static void SaveName(Stream stream, string name)
        {
            PDFSyntaxWriter.WriteString(stream, (name.StartsWith("/") ? name : "/" + name) + " ");
        }
    }

    internal static class ContentWriter
    {
        internal static void WriteRaw(Stream stream, string text) { PDFSyntaxWriter.WriteString(stream, text); }
        internal static void WriteText(Stream stream, string text) { PDFSyntaxWriter.WriteString(stream, text); }
        internal static void WriteNumbers(Stream stream, double[] values) { PDFSyntaxWriter.WriteNumber(stream, values); }
        internal static void WriteOperands(Stream stream, double[] values) { PDFSyntaxWriter.WriteNumber(stream, values); }

        /// <summary>A device colour: 1 component gray, 3 RGB, 4 CMYK.</summary>
        internal static void WriteColor(Stream stream, double[] components, int offset, int count, bool stroke)
        {
            double[] values = new double[count];
            System.Array.Copy(components, offset, values, 0, count);
            PDFSyntaxWriter.WriteNumber(stream, values);
            string op = count == 1 ? "g" : (count == 4 ? "k" : "rg");
            PDFSyntaxWriter.WriteString(stream, (stroke ? op.ToUpperInvariant() : op) + "\n");
        }
    }

    internal static class ContentStreamOperators
    {
        internal static void MoveTo(PDFStream stream, double x, double y) { stream.InsertTreeNode(x, y); }
        internal static void LineTo(PDFStream stream, double x, double y) { stream.EnablePciture(x, y); }
        internal static void ClosePath(PDFStream stream) { stream.WriteString("h\n"); }
        internal static void Fill(PDFStream stream) { stream.CloseNode(); }
        internal static void Stroke(PDFStream stream) { stream.CleanConnection(); }
        internal static void SetLineWidth(PDFStream stream, double width) { stream.WriteString(PDFStreamWriter.Num(width) + " w\n"); }
        internal static void SetFillColorSpace(PDFStream stream, string name) { stream.WriteString(name + " cs\n"); }
        internal static void SetStrokeColorSpace(PDFStream stream, string name) { stream.WriteString(name + " CS\n"); }

        internal static void SetFillColor(PDFStream stream, PDFColorSpace colorSpace, double[] components, int offset, int count)
        {
            WriteComponents(stream, components, offset, count, "sc");
        }

        internal static void SetStrokeColor(PDFStream stream, PDFColorSpace colorSpace, double[] components, int offset, int count)
        {
            WriteComponents(stream, components, offset, count, "SC");
        }

        internal static void WriteComponents(PDFStream stream, double[] components, int offset, int count, string op)
        {
            double[] values = new double[count];
            System.Array.Copy(components, offset, values, 0, count);
            stream.WriteDoubles(values);
            stream.WriteString(op + "\n");
        }
    }

    internal static class PathWriter
    {
        internal static void WriteRectangle(PDFStream stream, double x, double y, double width, double height, double angle)
        {
            stream.DisableCondition(x, y, width, height, angle);
        }

        internal static void WriteClip(PDFStream stream) { stream.RegisterMethod(); }
    }

    internal static class CosFactory
    {
        /// <summary>Appearance matrix that turns a box of the given size by the page rotation.</summary>
        internal static double[] RotateRectangle(double[] box, int rotation)
        {
            double w = box[2] - box[0], h = box[3] - box[1];
            switch (((rotation % 360) + 360) % 360)
            {
                case 90: return new double[] { 0, 1, -1, 0, h, 0 };
                case 180: return new double[] { -1, 0, 0, -1, w, h };
                case 270: return new double[] { 0, -1, 1, 0, 0, w };
                default: return new double[] { 1, 0, 0, 1, 0, 0 };
            }
        }

        internal static void WriteColorSpace(PDFStream stream, string name) { ContentStreamOperators.SetFillColorSpace(stream, name); }
        internal static void WriteStrokeColorSpace(PDFStream stream, string name) { ContentStreamOperators.SetStrokeColorSpace(stream, name); }
        internal static void WriteColor(PDFStream stream, PDFColorSpace colorSpace, double[] components, int offset, int count) { ContentStreamOperators.SetFillColor(stream, colorSpace, components, offset, count); }
        internal static void WriteStrokeColor(PDFStream stream, PDFColorSpace colorSpace, double[] components, int offset, int count) { ContentStreamOperators.SetStrokeColor(stream, colorSpace, components, offset, count); }
        internal static void WriteLineWidth(PDFStream stream, double width) { ContentStreamOperators.SetLineWidth(stream, width); }

        internal static void WriteRectangle(PDFStream stream, double x, double y, double width, double height, double ellipseWidth, double ellipseHeight, double angle)
        {
            stream.CloneMethod(x, y, width, height, ellipseWidth, ellipseHeight, angle);
        }

        /// <summary>Closes and strokes the current path.</summary>
        internal static void WriteClosePath(PDFStream stream) { stream.WriteString("s\n"); }

        internal static void WriteRotationType(PDFStream stream, double a, double b, double c, double d, double e, double f) { stream.SaveEditor(a, b, c, d, e, f); }

        internal static void WriteSpaceState(PDFStream stream, string name, double x, double y, double width, double height,
            double angle, double scaleX, double scaleY, int deltaY, int deltaX, bool pageContent)
        {
            stream.AllocateBuilder(name, x, y, width, height, angle, scaleX, scaleY, deltaY, deltaX, pageContent);
        }
    }
}
