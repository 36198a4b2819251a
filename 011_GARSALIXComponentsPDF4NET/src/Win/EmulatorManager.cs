/*
 * Content stream parser with two modes, chosen by DisconnectSymbol. In the first mode, it collects
 * the Name of every OCG property list given inline to a marked-content operator. It also parses
 * Form XObjects with a nested parser and adds their names to the list, and it skips over inline
 * image data. In the second mode, it copies the raw bytes of each parsed operator into
 * OpenCondition. Operators inside a section opened by an OCG-tagged BDC, up to and including its
 * matching EMC, are not copied. That mode's state is a marked-content depth counter and the start
 * position of the open section, which the removal method updates on each operator in turn.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class EmulatorManager : PDFContentParser
    {
        /// <summary>
        /// When true, HandleOperator copies the stream while dropping OCG sections. When false, it
        /// only collects names.
        /// </summary>
        private bool removeOptionalContent;
        /// <summary>
        /// Reused chunk buffer of 16384 bytes for copying operator bytes to the output.
        /// </summary>
        private byte[] copyBuffer;
        private PDFBlockStream outputStream;
        /// <summary>
        /// Nesting depth since an OCG section opened. Zero means no section is open, and every
        /// marked-content begin or end inside the section moves it by one.
        /// </summary>
        private int optionalContentDepth;
        /// <summary>
        /// Stream position of the BDC that opened the current OCG section, or -1 when none is open.
        /// </summary>
        private long optionalContentStart;
        private List<string> optionalContentNames;
        internal EmulatorManager()
        {
            optionalContentNames = new List<string>();
            outputStream = new PDFBlockStream();
            copyBuffer = new byte[0x4000];
            optionalContentDepth = 0;
            optionalContentStart = -1L;
        }
        internal bool DisconnectSymbol
        {
            get
            {
                return removeOptionalContent;
            }
            set
            {
                removeOptionalContent = value;
            }
        }

        internal PDFBlockStream OpenCondition
        {
            get
            {
                return outputStream;
            }
            set
            {
                outputStream = value;
            }
        }
        internal List<string> UnregisterAspect
        {
            get
            {
                return optionalContentNames;
            }
        }

        /// <summary>
        /// Called once for each parsed operator. The mode flag decides whether the bytes are
        /// filtered and copied or only inspected.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            if (removeOptionalContent)
            {
                ListWindow(op, doubleOperands, objectOperands);
            }
            else
            {
                PublishCondition(op, doubleOperands, objectOperands);
            }
        }

        internal void PublishCondition(PDFContentStreamOperatorType operatorType, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            if (operatorType == PDFContentStreamOperatorType.DisplayXObject)
            {
                PDFCosName xObjectName = objectOperands[0] as PDFCosName;
                // Looks up the named XObject in the XObject resources of the current context. A
                // name that does not resolve to a stream is ignored.
                PDFCosStream xObject = PDFContentStreamContainer.AllocateMethod(context as PDFCosDictionary, PDFNames.XObject, xObjectName) as PDFCosStream;
                if (xObject != null)
                {
                    // Only Form XObjects are parsed further. Images and other XObjects add
                    // nothing.
                    if (xObject.CheckDrive("Type", "") == "Form")
                    {
                        EmulatorManager formParser = new EmulatorManager();
                        // The form is given a Parent entry pointing at the current context for the
                        // length of the nested parse, and the entry is removed afterwards.
                        xObject[PDFNames.Parent] = (context as PDFCosDictionary);
                        formParser.Context = xObject;
                        formParser.DisconnectSymbol = removeOptionalContent;
                        formParser.ParseContent(xObject.DecodedStream, false, true);
                        xObject[PDFNames.Parent] = null;
                        // The nested parser's names are appended after those already found in this
                        // stream, in the order the nested parser found them.
                        for (int i = 0; i < formParser.UnregisterAspect.Count; i++)
                        {
                            optionalContentNames.Add(formParser.UnregisterAspect[i]);
                        }
                    }
                }
            }
            else if (operatorType == PDFContentStreamOperatorType.BeginImage)
            {
                optionsDisposed.PrintQueue(workBuffer, 0, 0);
                // A CR directly followed by LF after the image start is consumed as one
                // end-of-line before the data scan.
                int current = optionsDisposed.FindConnection.ReadByte();
                if (current == '\r')
                {
                    if (optionsDisposed.FindConnection.Peek() == '\n')
                    {
                        current = optionsDisposed.FindConnection.ReadByte();
                    }
                }
                int previous = 0;
                while (current != -1)
                {
                    if (current == 'E')
                    {
                        current = optionsDisposed.FindConnection.ReadByte();
                        if (current == 'I' && MemoryOptions.FindConnection(optionsDisposed.FindConnection.Peek()))
                        {
                            if (MemoryOptions.FindConnection(previous) || previous == '>' || previous == '~')
                            {
                                break;
                            }
                        }
                    }
                    previous = current;
                    current = optionsDisposed.FindConnection.ReadByte();
                }
            }
            else if (operatorType == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                // The property list is the second operand, and only an inline dictionary with Type
                // OCG is used. Names are added even if they repeat, and an empty Name is skipped.
                if (objectOperands.Count > 1)
                {
                    PDFCosDictionary properties = objectOperands[1] as PDFCosDictionary;
                    if (properties != null && properties.CheckDrive("Type", "") == "OCG")
                    {
                        string name = properties.CheckDrive("Name", "");
                        if (name != "")
                        {
                            optionalContentNames.Add(name);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removal mode. Depth is updated first, and the operator is then copied only if no OCG
        /// section is open.
        /// </summary>
        internal void ListWindow(PDFContentStreamOperatorType operatorType, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            // Byte length of the whole operator, operands included, in the source stream.
            long remaining = operatorEndIndex - operatorStartIndex;
            if (operatorType == PDFContentStreamOperatorType.BeginImage)
            {
                // Inline image data is skipped up to EI; the operator then ends after EI, so the
                // copy covers the data once and the next operator starts after it.
                PublishCondition(operatorType, doubleOperands, objectOperands);
                operatorEndIndex = optionsDisposed.FindConnection.Position;
                remaining = operatorEndIndex - operatorStartIndex;
            }
            // A BDC opens a section only when none is open. Inside a section, any BDC or BMC only
            // raises the depth, so the EMC that closes the section can be found. For example,
            // BDC(OCG) gives depth 1, BMC gives 2, EMC gives 1, and the next EMC gives 0.
            if (operatorType == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                if (optionalContentDepth > 0)
                {
                    optionalContentDepth++;
                }
                else if (objectOperands.Count > 1)
                {
                    PDFCosDictionary properties = objectOperands[1] as PDFCosDictionary;
                    if (properties != null)
                    {
                        if (properties.CheckDrive("Type", "") == "OCG")
                        {
                            optionalContentDepth++;
                            optionalContentStart = operatorStartIndex;
                        }
                    }
                }
            }
            else if (operatorType == PDFContentStreamOperatorType.BeginMarkedContent)
            {
                if (optionalContentDepth > 0)
                {
                    optionalContentDepth++;
                }
            }
            else if (operatorType == PDFContentStreamOperatorType.EndMarkedContent)
            {
                if (optionalContentDepth > 0)
                {
                    optionalContentDepth--;
                }
            }
            // The opening BDC has already raised the depth to 1 at this point, so it is not
            // copied. At the closing EMC the depth is back to 0.
            if (optionalContentDepth == 0)
            {
                // Everything at depth 0 is copied except the EMC that closes an OCG section, which
                // is the only EMC at depth 0 while optionalContentStart is set. The section
                // therefore disappears from the output together with its opening and closing
                // markers.
                if (operatorType != PDFContentStreamOperatorType.EndMarkedContent || operatorType == PDFContentStreamOperatorType.EndMarkedContent && optionalContentStart < 0L)
                {
                    base.HandleOperator(operatorType, doubleOperands, objectOperands);
                    // Parsing has moved the position past the operator, so the stream is rewound
                    // to re-read its raw bytes. After the copy the position is back at
                    // operatorEndIndex.
                    optionsDisposed.FindConnection.Position = operatorStartIndex;
                    while (remaining > 0L)
                    {
                        // Copies at most one buffer per pass. For example, a 40000-byte operator
                        // is copied as 16384, 16384 and 7232 bytes, and the loop subtracts the
                        // count actually read.
                        int count = (int)Math.Min(remaining, copyBuffer.Length);
                        count = optionsDisposed.FindConnection.Read(copyBuffer, 0, count);
                        outputStream.Write(copyBuffer, 0, count);
                        remaining -= count;
                    }
                }
                // Closing the section resets the start marker, so later EMC operators at depth 0
                // are copied again.
                if (operatorType == PDFContentStreamOperatorType.EndMarkedContent && optionalContentStart >= 0L)
                {
                    optionalContentStart = -1L;
                }
            }
        }
    }
}
