/*
 * Walks a content stream one operator at a time, in one of two modes chosen by UncheckFile. In
 * collecting mode it adds the Contents string of each artifact property list to PrintGroup and
 * skips over inline image data. It also parses each form XObject with a nested instance and merges
 * that instance's texts into its own list. In removing mode it tracks how deep the parser is
 * inside an artifact marked-content sequence and copies the raw bytes of every operator outside
 * such sequences into FindCommand. HandleOperator checks the flag on every call, so the mode is
 * set before parsing starts.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;
using GARSALIX.Components.PDF4NET.Graphics.Color;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.Graphics.Shades;
using GARSALIX.Components.PDF4NET.Graphics.Pattern;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.Filters;
using GARSALIX.Components.PDF4NET.Graphics.Images;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// content parser that either collects the text stored in artifact marked content (also inside form XObjects), or
    /// copies the content stream to a separate stream while leaving out the artifact marked content sequences.
    /// </summary>
    internal class RegistryTable : PDFContentParser
    {
        /// <summary>
        /// Mode flag: true copies content without artifacts (ViewConfig), false collects artifact
        /// texts (ExitImage).
        /// </summary>
        private bool captionPosition = false;
        /// <summary>
        /// Copy buffer of 16384 bytes, so one operator's bytes may be copied in several chunks.
        /// </summary>
        private byte[] logCache = new byte[1024 * 16];
        private PDFBlockStream categoryCache = new PDFBlockStream();
        /// <summary>
        /// Nesting depth of marked content counted from the opening artifact BDC; 0 means outside
        /// any artifact, and only then are operators copied.
        /// </summary>
        private int windowHeader = 0;
        /// <summary>
        /// Start offset of the artifact BDC that opened the current sequence, or -1 when none is
        /// open; it tells the closing EMC apart from an ordinary one.
        /// </summary>
        private long lastWrapper = -1;
        private List<string> currentUserData = new List<string>();

        /// <summary>
        /// creates a new instance.
        /// </summary>
        internal RegistryTable()
            : base()
        {
        
        }

        /// <summary>
        /// gets or sets whether artifacts are removed instead of their text being collected.
        /// </summary>
        internal bool UncheckFile 
        {
            get
            {
                return captionPosition;
            }
            set
            {
                captionPosition = value;
            }
        }

        /// <summary>
        /// gets or sets the stream receiving the content without artifacts.
        /// </summary>
        internal PDFBlockStream FindCommand 
        {
            get
            {
                return categoryCache;
            }
            set
            {
                categoryCache = value;
            }
        }

        /// <summary>
        /// gets the collected artifact texts.
        /// </summary>
        internal List<string> PrintGroup 
        {
            get
            {
                return currentUserData;
            }
        }

        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, 
            List<PDFCosObject> objectOperands)
        {
            // The flag is read on every operator rather than fixed at construction, so it decides
            // the path for the whole parse only if it is not changed midway.
            if (captionPosition)
            {
                ViewConfig(op, doubleOperands, objectOperands);
            }
            else
            {
                ExitImage(op, doubleOperands, objectOperands);
            }
        }

        /// <summary>
        /// collects the artifact texts.
        /// </summary>
        internal void ExitImage(PDFContentStreamOperatorType op, double[] doubleOperands,
            List<PDFCosObject> objectOperands)
        {
            if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                PDFCosName xobjectName = objectOperands[0] as PDFCosName;
                PDFCosStream xObject = FindXObjectInResources(context as PDFCosDictionary, xobjectName);
                if (xObject != null)
                {
                    string subtype = xObject.UpdateServer(PDFNames.Subtype,"");
                    if (subtype == PDFNames.Form)
                    {
                        // A fresh instance parses the form, so the form's depth counters and text
                        // list do not mix with this one's; its texts are appended below in their
                        // original order.
                        RegistryTable engine = new RegistryTable();
                        xObject[PDFNames.Parent] = context as PDFCosDictionary;
                        engine.Context = xObject as PDFCosObject;
                        // This path runs only when the flag is false, so the nested parser also
                        // collects texts.
                        engine.UncheckFile = captionPosition;
                        engine.ParseContent(xObject.DecodedStream, false, true);
                        xObject[PDFNames.Parent] = null;

                        for (int i = 0; i < engine.PrintGroup.Count; i++)
                        {
                            currentUserData.Add(engine.PrintGroup[i]);
                        }
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // Inline image data is not made of operators, so it is read and discarded here up
                // to the EI marker; otherwise the bytes of the image would be parsed as content.
                dataList.ExtractPciture(workBuffer, 0, 0);
                int c = dataList.ReduceGroup.ReadByte();
                // treat a CR LF pair as a single end of line
                if (c == '\r' && dataList.ReduceGroup.Peek() == '\n')
                {
                    c = dataList.ReduceGroup.ReadByte();
                }
                // p holds the byte read just before the current one and starts at 0, so an EI at
                // the very start cannot be preceded by a delimiter.
                int p = 0;
                while (c != -1)
                {
                    if (c == 'E')
                    {
                        c = dataList.ReduceGroup.ReadByte();
                        // EI ends the data only when the byte after it passes
                        // BuilderEditor.UnregisterSolution and the byte before the E passes it or
                        // is '>' or '~'. The reader is left just after the I, so a match like
                        // "xEIx" inside the image bytes does not end the scan.
                        if (c == 'I' 
                            && BuilderEditor.UnregisterSolution(dataList.ReduceGroup.Peek())
                            && (BuilderEditor.UnregisterSolution(p) || p == '>' || p == '~'))
                        {
                            break;
                        }
                    }
                    p = c;
                    c = dataList.ReduceGroup.ReadByte();
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                if (objectOperands.Count > 1)
                {
                    PDFCosDictionary propertyListDictionary = objectOperands[1] as PDFCosDictionary;

                    // Only property lists of the artifact type count, and an empty or missing
                    // Contents adds nothing because UpdateServer falls back to "".
                    if (propertyListDictionary != null && propertyListDictionary.UpdateServer(PDFNames.Type,"") == PDFNames.ArtifactText)
                    {
                        string contents = propertyListDictionary.UpdateServer(PDFNames.Contents,"");
                        if (contents != "")
                        {
                            currentUserData.Add(contents);
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// copies the content to <see cref="FindCommand"/>, leaving out the artifacts.
        /// </summary>
        internal void ViewConfig(PDFContentStreamOperatorType op, double[] doubleOperands,
            List<PDFCosObject> objectOperands)
        {
            // Byte span of the current operator with its operands in the decoded stream, used
            // below to copy it verbatim.
            long length = operatorEndIndex - operatorStartIndex;
            if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                if (windowHeader > 0)
                {
                    // Any BDC inside an artifact just deepens the nesting, whatever its type, so
                    // its matching EMC keeps the count balanced.
                    windowHeader++;
                }
                else
                {
                    if (objectOperands.Count > 1)
                    {
                        PDFCosDictionary propertyListDictionary = objectOperands[1] as PDFCosDictionary;
                        if (propertyListDictionary != null)
                        {
                            if (propertyListDictionary.UpdateServer(PDFNames.Type,"") == PDFNames.ArtifactText)
                            {
                                windowHeader++;
                                // Depth goes from 0 to 1 here, so the opening BDC itself fails the
                                // depth test below and is left out.
                                lastWrapper = operatorStartIndex;
                            }
                        }
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginMarkedContent)
            {
                if (windowHeader > 0)
                {
                    windowHeader++;
                }
            }
            else if (op == PDFContentStreamOperatorType.EndMarkedContent)
            {
                if (windowHeader > 0)
                {
                    windowHeader--;
                }
            }
            if (windowHeader == 0)
            {
                // At depth 0 an operator is copied unless it is the EMC that closed an artifact.
                // For example, in "BDC(artifact) BT ... ET EMC q", the BDC sets the depth to 1,
                // BT..ET are skipped, the EMC drops it to 0 but lastWrapper is set so it is
                // skipped too, and q is copied.
                if (op != PDFContentStreamOperatorType.EndMarkedContent 
                    || (op == PDFContentStreamOperatorType.EndMarkedContent && lastWrapper < 0))
                {
                    // Only copied operators reach the base handler, so the base class sees no
                    // operator from inside an artifact.
                    base.HandleOperator(op, doubleOperands, objectOperands);
                    // The stream is rewound to the operator's start because parsing has already
                    // read past it; the bytes are then copied in buffer-sized chunks until the
                    // span is exhausted.
                    dataList.ReduceGroup.Position = operatorStartIndex;
                    while (length > 0)
                    {
                        int chunk = (int)Math.Min(length, logCache.Length);
                        chunk = dataList.ReduceGroup.Read(logCache, 0, chunk);
                        categoryCache.Write(logCache, 0, chunk);
                        length -= chunk;
                    }
                }
                if (op == PDFContentStreamOperatorType.EndMarkedContent && lastWrapper >= 0)
                {
                    // After the closing EMC is dropped, the marker is cleared so that later EMCs
                    // at depth 0 are copied again.
                    lastWrapper = -1;
                }
            }
        }
    }
}
