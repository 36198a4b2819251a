using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Transforms;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// The content parser of the page transforms (written from PDFPageTransform and QueueEventArgs):
    /// each operator is handed to the transform. The colour, colour space, XObject and shading
    /// operators come as their operator classes; every other operator, inline images included, is
    /// handed on as its source bytes, which are written back unchanged.
    /// </summary>
    internal class PageCollection : PDFContentParser
    {
        private readonly PDFPageTransform transform;

        internal PageCollection(PDFPageTransform transform)
        {
            this.transform = transform;
        }

        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            double[] d = new double[(int)doubleOperands[0]];
            System.Array.Copy(doubleOperands, 1, d, 0, d.Length);
            PDFCosName name = objectOperands.Count > 0 ? objectOperands[objectOperands.Count - 1] as PDFCosName : null;
            PDFContentStreamOperator result = null;
            switch (op)
            {
                case PDFContentStreamOperatorType.SetGrayFill: if (d.Length == 1) result = new PDFSetGrayFillOperator(d[0]); break;
                case PDFContentStreamOperatorType.SetGrayStroke: if (d.Length == 1) result = new PDFSetGrayStrokeOperator(d[0]); break;
                case PDFContentStreamOperatorType.SetRgbFill: if (d.Length == 3) result = new PDFSetRgbFillOperator(d[0], d[1], d[2]); break;
                case PDFContentStreamOperatorType.SetRgbStroke: if (d.Length == 3) result = new PDFSetRgbStrokeOperator(d[0], d[1], d[2]); break;
                case PDFContentStreamOperatorType.SetCmykFill: if (d.Length == 4) result = new PDFSetCmykFillOperator(d[0], d[1], d[2], d[3]); break;
                case PDFContentStreamOperatorType.SetCmykStroke: if (d.Length == 4) result = new PDFSetCmykStrokeOperator(d[0], d[1], d[2], d[3]); break;
                case PDFContentStreamOperatorType.SetFillColorSpace: if (name != null) result = new PDFSetFillColorSpaceOperator(name); break;
                case PDFContentStreamOperatorType.SetStrokeColorSpace: if (name != null) result = new PDFSetStrokeColorSpaceOperator(name); break;
                case PDFContentStreamOperatorType.SetFillColor: result = new PDFSetFillColorOperator(d); break;
                case PDFContentStreamOperatorType.SetStrokeColor: result = new PDFSetStrokeColorOperator(d); break;
                case PDFContentStreamOperatorType.SetFillColorN: result = new PDFSetFillColorNOperator(d, name); break;
                case PDFContentStreamOperatorType.SetStrokeColorN: result = new PDFSetStrokeColorNOperator(d, name); break;
                case PDFContentStreamOperatorType.SetShading: if (name != null) result = new PDFSetShadingOperator(name); break;
                case PDFContentStreamOperatorType.DisplayXObject:
                    if (name != null)
                    {
                        PDFContentStreamContainer container = context as PDFContentStreamContainer;
                        PDFCosStream xObject = container == null ? null
                            : PDFContentStreamContainer.UpdateTemplate(container.ContentStreamContainer, PDFNames.XObject, name) as PDFCosStream;
                        if (xObject != null && xObject.QuoteContext("/Subtype", "") == "/Form") result = new PDFDisplayFormXObjectOperator(name);
                        else result = new PDFDisplayImageXObjectOperator(name);
                    }
                    break;
                case PDFContentStreamOperatorType.BeginImage:
                    SkipInlineImage();
                    break;
            }
            if (result == null)
            {
                result = new SourceOperator(op, ReadSource());
            }
            transform.TransformContentOperator(result);
        }

        // Moves past the inline image dictionary and data up to and including EI.
        private void SkipInlineImage()
        {
            Stream s = messageHandle.ResolvePartition;
            messageHandle.UncheckForm(workBuffer, 0, 0);
            int b = s.ReadByte(), previous = 0;
            if (b == 0x0D && s.ReadByte() != 0x0A) s.Position--;
            if (b == 0x0D) b = s.ReadByte();
            while (b != -1)
            {
                if (b == 0x45 && previous != -1)
                {
                    b = s.ReadByte();
                    if (b == 0x49 && DirectoryLoader.ResolvePartition(s.ReadByte()) && (DirectoryLoader.ResolvePartition(previous) || previous == 0x3E || previous == 0x7E))
                    {
                        s.Position--;
                        break;
                    }
                    continue;
                }
                previous = b;
                b = s.ReadByte();
            }
            operatorEndIndex = s.Position;
        }

        private byte[] ReadSource()
        {
            Stream s = messageHandle.ResolvePartition;
            long position = s.Position;
            byte[] bytes = new byte[operatorEndIndex - operatorStartIndex];
            s.Position = operatorStartIndex;
            int read = 0, n;
            while (read < bytes.Length && (n = s.Read(bytes, read, bytes.Length - read)) > 0) read += n;
            s.Position = position;
            return bytes;
        }

        /// <summary>An operator written back as its source bytes (operands and operator).</summary>
        private class SourceOperator : PDFContentStreamOperator
        {
            private readonly byte[] source;

            internal SourceOperator(PDFContentStreamOperatorType type, byte[] source) : base(type)
            {
                this.source = source;
            }

            internal override void WriteOperator(Stream outputStream)
            {
                outputStream.Write(source, 0, source.Length);
            }
        }
    }
}
