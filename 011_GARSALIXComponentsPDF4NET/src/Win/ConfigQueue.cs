/*
 * Scans a content stream, as a PDFContentParser subclass, and records whether it uses RGB, CMYK or
 * gray colour. It does this through two routes: colour-space names set by the stroke and fill
 * colour-space operators, and the direct RGB, CMYK and gray colour operators. XObjects of a
 * matching type are parsed recursively with a fresh instance, and their flags are merged in.
 * Inline image data is skipped byte by byte so that its bytes are not parsed as operators. Each
 * flag starts false and can only become true, so the three read-only properties are meaningful
 * after ParseContent has run.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics;
    using GARSALIX.Components.PDF4NET.Graphics.Operators;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Content;

    internal class ConfigQueue : PDFContentParser
    {
        private bool usesRgb;
        private bool usesCmyk;
        private bool usesGray;

        internal ConfigQueue() : base()
        {
        }

        internal bool DetachStore
        {
            get
            {
                return this.usesRgb;
            }
        }

        internal bool CloseAssistant
        {
            get
            {
                return this.usesCmyk;
            }
        }

        internal bool BuildServer
        {
            get
            {
                return this.usesGray;
            }
        }

        /// <summary>
        /// Called by the base parser for each operator. Operators not listed here leave the flags
        /// unchanged.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, System.Collections.Generic.List<PDFCosObject> objectOperands)
        {
            PDFCosName name;
            if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                name = objectOperands[0] as PDFCosName;
                // Resolves the XObject name against the resources of the current context. A name
                // that does not resolve falls through and changes nothing.
                PDFCosStream xObjectInResources = this.FindXObjectInResources(this.context as PDFCosDictionary, name);
                if (xObjectInResources != null)
                {
                    // Only XObjects whose string entry matches the expected value are descended
                    // into. Other XObjects are ignored, but the method still returns.
                    if (xObjectInResources.TestFile(NetworkStream.PrintReference(494), string.Empty) == NetworkStream.PrintReference(0x35ac))
                    {
                        ConfigQueue processor = new ConfigQueue();
                        // Parent is set on the XObject only for the duration of the nested parse,
                        // and is cleared as soon as it finishes.
                        xObjectInResources[PDFNames.Parent] = this.context as PDFCosDictionary;
                        processor.Context = xObjectInResources;
                        processor.ParseContent(xObjectInResources.DecodedStream, false, true);
                        xObjectInResources[PDFNames.Parent] = null;
                        // The nested results are ORed in, so a colour use found anywhere in the
                        // XObject tree marks the outer stream too.
                        this.usesRgb = this.usesRgb || processor.DetachStore;
                        this.usesCmyk = this.usesCmyk || processor.CloseAssistant;
                        this.usesGray = this.usesGray || processor.BuildServer;
                    }
                    return;
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                this.sessionHeader.QuoteDirectory(this.workBuffer, 0L, 0);
                int current = this.sessionHeader.CloneFile.ReadByte();
                // A CR directly after the image operator is consumed together with a following LF,
                // so a CR LF pair counts as one separator.
                if (current == 13)
                {
                    if (this.sessionHeader.CloneFile.Peek() == 10)
                    {
                        current = this.sessionHeader.CloneFile.ReadByte();
                    }
                }
                int previous = 0;
                while (current != -1)
                {
                    // Looks for the bytes 'E' then 'I'. They are accepted as the end of the data
                    // only if the next byte passes AssistantEditor.DetachIcon and the byte before
                    // 'E' passes the same test or is '>' or '~'. This keeps an "EI" pair inside
                    // binary image data from ending the scan early.
                    if (current == 0x45)
                    {
                        current = this.sessionHeader.CloneFile.ReadByte();
                        if (current == 0x49)
                        {
                            if (this.AssistantEditor.DetachIcon(this.sessionHeader.CloneFile.Peek()))
                            {
                                if (this.AssistantEditor.DetachIcon(previous) || (previous == 0x3e) || (previous == 0x7e))
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // previous always holds the byte read just before the current one, and the
                    // scan stops at end of stream when ReadByte returns -1.
                    previous = current;
                    current = this.sessionHeader.CloneFile.ReadByte();
                }
                return;
            }
            else if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
            {
                name = objectOperands[0] as PDFCosName;
                // The name is compared against three strings from the shared table. A name
                // matching none of them, such as a named colour-space resource, sets no flag.
                this.usesRgb = this.usesRgb || (name.Value == NetworkStream.PrintReference(0x3562));
                this.usesCmyk = this.usesCmyk || (name.Value == NetworkStream.PrintReference(0x3577));
                this.usesGray = this.usesGray || (name.Value == NetworkStream.PrintReference(0x354b));
            }
            else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
            {
                name = objectOperands[0] as PDFCosName;
                this.usesRgb = this.usesRgb || (name.Value == NetworkStream.PrintReference(0x3562));
                this.usesCmyk = this.usesCmyk || (name.Value == NetworkStream.PrintReference(0x3577));
                this.usesGray = this.usesGray || (name.Value == NetworkStream.PrintReference(0x354b));
            }
            else
            {
                if ((op == PDFContentStreamOperatorType.SetRgbStroke) || (op == PDFContentStreamOperatorType.SetRgbFill))
                {
                    this.usesRgb = true;
                    return;
                }
                if ((op == PDFContentStreamOperatorType.SetCmykStroke) || (op == PDFContentStreamOperatorType.SetCmykFill))
                {
                    this.usesCmyk = true;
                    return;
                }
                if ((op == PDFContentStreamOperatorType.SetGrayStroke) || (op == PDFContentStreamOperatorType.SetGrayFill))
                {
                    this.usesGray = true;
                }
            }
        }
    }
}
