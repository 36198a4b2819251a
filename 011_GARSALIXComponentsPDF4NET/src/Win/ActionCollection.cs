/*
 * Walks a PDF content stream in one of two modes chosen by PublishPage. With PublishPage false,
 * AddRegistry collects the names found in marked-content property lists of one fixed type,
 * recursing into matching XObjects. With PublishPage true, BatchBuildEmulator copies the raw bytes
 * of each operator into DisposePath and drops every operator inside a marked-content sequence
 * whose property list has that type. Both paths rely on the base parser having set
 * operatorStartIndex and operatorEndIndex for the current operator.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ActionCollection : PDFContentParser
    {
        #region Members

        /// <summary>
        /// Selects the mode used by HandleOperator, so set it before parsing starts.
        /// </summary>
        private bool removeOptionalContent;
        private byte[] copyBuffer;
        private PDFBlockStream outputStream;
        /// <summary>
        /// Nesting level of marked content inside a dropped sequence; zero means operators are
        /// being copied.
        /// </summary>
        private int optionalContentDepth;
        /// <summary>
        /// Stream offset of the operator that opened the current dropped sequence, or -1 when none
        /// is pending.
        /// </summary>
        private long optionalContentStartIndex;
        /// <summary>
        /// Receives names in the order they are found, including names from nested XObjects;
        /// duplicates are kept.
        /// </summary>
        private List<string> optionalContentNames;
        #endregion

        #region Constructor
        internal ActionCollection(PDFContentStreamContainer container, byte[] buffer)
            : base(container, buffer)
        {
            optionalContentNames = new List<string>();
            outputStream = new PDFBlockStream();
            // Holds each chunk of operator bytes on its way to outputStream.
            copyBuffer = new byte[16384];
            optionalContentDepth = 0;
            optionalContentStartIndex = -1;
        }
        #endregion

        #region Public
        internal bool PublishPage
        {
            get { return removeOptionalContent; }
            set { removeOptionalContent = value; }
        }
        internal PDFBlockStream DisposePath
        {
            get { return outputStream; }
            set { outputStream = value; }
        }
        /// <summary>
        /// Only a getter is exposed, so callers read or change the same list this parser fills.
        /// </summary>
        internal List<string> InsertRegistry
        {
            get { return optionalContentNames; }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Unlike BatchBuildEmulator, AddRegistry does not pass operators on to the base handler.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            if (removeOptionalContent)
                BatchBuildEmulator(op, doubleOperands, objectOperands);
            else
                AddRegistry(op, doubleOperands, objectOperands);

        }
        #endregion

        #region Methods
        internal void AddRegistry(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                PDFCosName name = objectOperands[0] as PDFCosName;
                // Looks the operand name up under the XObject entry of the current context; a
                // missing or non-stream entry is skipped.
                PDFCosStream xObject = PDFContentStreamContainer.SelectMenuItem(context as PDFCosDictionary, PDFNames.XObject, name) as PDFCosStream;
                if (xObject != null)
                {
                    string subType = xObject.UpdateDevice(TreeNodeStack.SortEmulator(484), "");
                    if (subType == TreeNodeStack.SortEmulator(13969))
                    {
                        // The nested parser shares the container and work buffer and takes over
                        // the current mode.
                        ActionCollection acp = new ActionCollection(contentStreamContainer, workBuffer);
                        // Parent points at the current context only while the nested stream is
                        // parsed and is cleared right after.
                        xObject[PDFNames.Parent] = context as PDFCosDictionary;
                        acp.Context = xObject;
                        acp.PublishPage = removeOptionalContent;
                        acp.ParseContent(xObject.DecodedStream, false, true);
                        xObject[PDFNames.Parent] = null;
                        for (int i = 0; i < acp.InsertRegistry.Count; i++)
                            optionalContentNames.Add(acp.InsertRegistry[i]);
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // Skips the inline image data so its bytes are not parsed as operators. The end is
                // an 'E' then 'I' where the next byte passes ReferenceSettings.ToggleFunction and
                // the byte before 'E' passes it or is '>' or '~'.
                int previous = 0;
                PDFCosDictionary props = lastUrl.ReduceFunction(workBuffer, 0, 0);
                int currentByte = lastUrl.ToggleFunction.ReadByte();
                // A CR LF pair right after the image header is consumed as a single separator.
                if (currentByte == '\r')//0x0D  13
                {
                    if (lastUrl.ToggleFunction.Peek() == '\n')//0x0A  10
                        currentByte = lastUrl.ToggleFunction.ReadByte();
                }
                while (currentByte != -1)
                {
                    if (currentByte == (int)'E')//0x45  69
                    {
                        currentByte = lastUrl.ToggleFunction.ReadByte();
                        if (currentByte == (int)'I' && (ReferenceSettings.ToggleFunction(lastUrl.ToggleFunction.Peek()) && (ReferenceSettings.ToggleFunction(previous) || previous == (int)'>' || previous == (int)'~')))
                            break;
                    }
                    previous = currentByte;
                    currentByte = lastUrl.ToggleFunction.ReadByte();
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                // A property list is only read when there is a second operand.
                if (objectOperands.Count > 1)
                {
                    PDFCosDictionary props = objectOperands[1] as PDFCosDictionary;
                    if (props != null)
                    {
                        string type = props.UpdateDevice(TreeNodeStack.SortEmulator(484), "");
                        if (type == TreeNodeStack.SortEmulator(410665))
                        {
                            // Entries with an empty name are not recorded.
                            string name = props.UpdateDevice(TreeNodeStack.SortEmulator(408229), "");
                            if (name != "")
                            {
                                optionalContentNames.Add(name);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Decides per operator whether its bytes reach outputStream. Example: for BDC (matching)
        /// BDC EMC EMC, depth goes 1, 2, 1, 0, so all four are dropped, and the last EMC resets the
        /// start index instead of being copied.
        /// </summary>
        internal void BatchBuildEmulator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            // Length of the current operator's source text, copied verbatim when it is kept.
            long bytesToCopy = (operatorEndIndex - operatorStartIndex);
            if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                // Inside a dropped sequence every nested BDC only deepens the nesting, whatever
                // its type.
                if (optionalContentDepth > 0)
                {
                    optionalContentDepth++;
                }
                else
                {
                    // At depth zero a BDC starts a dropped sequence only when its second operand
                    // is a property list of the fixed type.
                    if (objectOperands.Count > 1)
                    {
                        PDFCosDictionary props = objectOperands[1] as PDFCosDictionary;
                        if (props != null)
                        {
                            string type = props.UpdateDevice(TreeNodeStack.SortEmulator(484), "");
                            if (type == TreeNodeStack.SortEmulator(410665))
                            {
                                optionalContentDepth++;
                                optionalContentStartIndex = operatorStartIndex;
                            }
                        }
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginMarkedContent)
            {
                if (optionalContentDepth > 0)
                {
                    optionalContentDepth++;
                }
            }
            else if (op == PDFContentStreamOperatorType.EndMarkedContent)
            {
                if (optionalContentDepth > 0)
                {
                    optionalContentDepth--;
                }
            }

            if (optionalContentDepth == 0)
            {
                // An EMC at depth zero is copied only when it does not close a dropped sequence.
                if ((op != PDFContentStreamOperatorType.EndMarkedContent) ||
                    (op == PDFContentStreamOperatorType.EndMarkedContent && optionalContentStartIndex < 0))
                {
                    base.HandleOperator(op, doubleOperands, objectOperands);
                    // Rewinds to the operator start so the copy reproduces the original bytes,
                    // leaving the position at the operator end once all bytes are read.
                    lastUrl.ToggleFunction.Position = operatorStartIndex;
                    while (bytesToCopy > 0)
                    {
                        // Copies in chunks no larger than copyBuffer.
                        int toread = (int)Math.Min(bytesToCopy, copyBuffer.Length);
                        toread = lastUrl.ToggleFunction.Read(copyBuffer, 0, toread);
                        outputStream.Write(copyBuffer, 0, toread);
                        bytesToCopy -= toread;
                    }
                }
                // Clears the pending start so later EMC operators at depth zero are copied again.
                if (op == PDFContentStreamOperatorType.EndMarkedContent && optionalContentStartIndex >= 0)
                {
                    optionalContentStartIndex = -1;
                }
            }
        }
        #endregion
    }
}
