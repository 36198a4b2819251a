/*
 * Scans a content stream, and recursively the form XObjects it draws, to record which of three
 * color families it uses. RGB color operators raise containerSet, CMYK ones raise reasonInstance,
 * and gray ones raise messageToken. Each flag can also be raised by a color-space operator whose
 * name matches a fixed value. Flags only ever go from false to true and are read through
 * DetachControl, RegisterAssembly and ReplaceFunction after ParseContent. Nested forms are parsed
 * by new instances that share formStack, and inline image data is skipped by scanning bytes up to
 * its end marker.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class StoreOptions : PDFContentParser
    {
        private bool containerSet;
        private bool reasonInstance;
        private bool messageToken;
        /// <summary>
        /// Forms being parsed right now, outermost first. Nested instances share this list by
        /// reference, so each push and pop is seen by all of them.
        /// </summary>
        private List<PDFCosStream> formStack = new List<PDFCosStream>();

        internal StoreOptions()
        {
        }

        /// <summary>
        /// Compares by reference, so two distinct stream objects with equal content count as
        /// different forms.
        /// </summary>
        private bool IsFormInProgress(PDFCosStream stream)
        {
            foreach (PDFCosStream form in this.formStack)
            {
                if (object.ReferenceEquals(form, stream))
                {
                    return true;
                }
            }
            return false;
        }

        internal bool DetachControl
        {
            get
            {
                return this.containerSet;
            }
        }

        internal bool RegisterAssembly
        {
            get
            {
                return this.reasonInstance;
            }
        }

        internal bool ReplaceFunction
        {
            get
            {
                return this.messageToken;
            }
        }

        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                PDFCosName name = objectOperands[0] as PDFCosName;
                // The current context serves as the resource dictionary. Missing XObjects are
                // skipped, and so are forms already on formStack, which stops a form that draws
                // itself, directly or through others, from recursing without end.
                PDFCosStream pdfCosStream = FindXObjectInResources(this.context as PDFCosDictionary, name);
                if (pdfCosStream != null && !this.IsFormInProgress(pdfCosStream))
                {
                    // Only streams whose DetachIcon value for a fixed key equals a fixed value are
                    // parsed as nested content.
                    if (pdfCosStream.DetachIcon(StubEventArgs.EnableReference(484), "") == StubEventArgs.EnableReference(13839))
                    {
                        StoreOptions pDFOperationRecognizer = new StoreOptions();
                        pDFOperationRecognizer.formStack = this.formStack;
                        // The form's Parent entry points at the current context only while the
                        // nested parse runs, and is set to null afterwards.
                        pdfCosStream[PDFNames.Parent] = this.context as PDFCosDictionary;
                        pDFOperationRecognizer.Context = pdfCosStream;
                        this.formStack.Add(pdfCosStream);
                        try
                        {
                            pDFOperationRecognizer.ParseContent(pdfCosStream.DecodedStream, false, true);
                        }
                        finally
                        {
                            // The pop sits in finally, so an exception in the nested parse does
                            // not leave the form marked as in progress.
                            this.formStack.RemoveAt(this.formStack.Count - 1);
                        }
                        pdfCosStream[PDFNames.Parent] = null;
                        // The nested flags are merged with OR, so a color family used only inside
                        // a form still counts for the caller.
                        this.containerSet |= pDFOperationRecognizer.DetachControl;
                        this.reasonInstance |= pDFOperationRecognizer.RegisterAssembly;
                        this.messageToken |= pDFOperationRecognizer.ReplaceFunction;
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // The dictionary is read only to move past it; its result is discarded.
                this.optionsEnabled.ReduceWindow(this.workBuffer, 0L, 0);
                int num = this.optionsEnabled.RegisterPath.ReadByte();
                // A CR directly followed by LF is consumed as a single line break before the data.
                if (num == 13 && this.optionsEnabled.RegisterPath.Peek() == 10)
                {
                    num = this.optionsEnabled.RegisterPath.ReadByte();
                }
                int num2 = 0;
                int num3;
                for (; num != -1; num = num3)
                {
                    // 69 and 73 are ASCII 'E' and 'I'. The scan stops at an "EI" whose next byte
                    // passes MethodProvider.UpdateLine and whose preceding byte, kept in num2,
                    // passes it too or is '>' (62) or '~' (126). The loop also ends at end of
                    // stream (-1).
                    if (num == 69)
                    {
                        num = this.optionsEnabled.RegisterPath.ReadByte();
                        if (num == 73 && MethodProvider.UpdateLine(this.optionsEnabled.RegisterPath.Peek()) && (MethodProvider.UpdateLine(num2) || num2 == 62 || num2 == 126))
                        {
                            break;
                        }
                    }
                    num2 = num;
                    num3 = this.optionsEnabled.RegisterPath.ReadByte();
                }
            }
            else if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
            {
                PDFCosName pdfCosName = objectOperands[0] as PDFCosName;
                // The name's Value is compared with one fixed value per flag. A flag that is
                // already set stays set.
                this.containerSet = this.containerSet || (pdfCosName.Value == StubEventArgs.EnableReference(13765));
                this.reasonInstance = this.reasonInstance || (pdfCosName.Value == StubEventArgs.EnableReference(13786));
                this.messageToken = this.messageToken || (pdfCosName.Value == StubEventArgs.EnableReference(13742));
            }
            else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
            {
                // Same test as the stroke color-space branch.
                PDFCosName pdfCosName = objectOperands[0] as PDFCosName;
                this.containerSet = this.containerSet || (pdfCosName.Value == StubEventArgs.EnableReference(13765));
                this.reasonInstance = this.reasonInstance || (pdfCosName.Value == StubEventArgs.EnableReference(13786));
                this.messageToken = this.messageToken || (pdfCosName.Value == StubEventArgs.EnableReference(13742));
            }
            else if (op == PDFContentStreamOperatorType.SetRgbStroke || op == PDFContentStreamOperatorType.SetRgbFill)
            {
                // An RGB color operator, for either fill or stroke, sets this flag directly. The
                // CMYK and gray branches below do the same for their own flags.
                this.containerSet = true;
            }
            else if (op == PDFContentStreamOperatorType.SetCmykStroke || op == PDFContentStreamOperatorType.SetCmykFill)
            {
                this.reasonInstance = true;
            }
            else if (op == PDFContentStreamOperatorType.SetGrayStroke || op == PDFContentStreamOperatorType.SetGrayFill)
            {
                this.messageToken = true;
            }
        }
    }
}
