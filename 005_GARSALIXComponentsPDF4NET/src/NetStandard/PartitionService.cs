using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.NetStandard
{



    #region PartitionService class

    /// <summary>
    /// PartitionService class.
    /// </summary>
    /// <remarks>
    /// This partition either collects the Bates numbers found in a content stream
    /// or copies the content stream without the Bates number marked content.
    /// </remarks>
    internal class PartitionService : PDFContentParser
    {
        #region Private Members

        /// <summary>
        /// When true, HandleOperator copies the content without Bates marked content; when false,
        /// it only collects Bates numbers.
        /// </summary>
        private bool removeBatesNumbers;
        private byte[] copyBuffer;
        private PDFBlockStream outputStream;
        /// <summary>
        /// Depth of marked content inside a Bates block. Zero means the current operator is outside
        /// any Bates block; each begin inside a block adds one and each end takes one away.
        /// </summary>
        private int batesNestingLevel;
        /// <summary>
        /// Start offset of the open Bates block, or -1 when none is open. It tells the closing EMC
        /// of a Bates block apart from an EMC that ends ordinary marked content.
        /// </summary>
        private long batesStartIndex;
        private List<string> batesNumbers;
        // Forms currently being parsed along the nesting chain, shared with nested parsers.
        private HashSet<PDFCosStream> activeForms = new HashSet<PDFCosStream>();

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PartitionService"/> class.
        /// </summary>
        internal PartitionService()
            : base()
        {
            batesNumbers = new List<string>();
            outputStream = new PDFBlockStream();
            // Operator blocks are copied through this buffer in chunks of at most 16 KB, so large
            // operators need no buffer of their own size.
            this.copyBuffer = new byte[16 * 1024];
            this.batesNestingLevel = 0;
            this.batesStartIndex = -1;
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets/Sets UnregisterControl.
        /// </summary>
        internal bool UnregisterControl
        {
            get { return removeBatesNumbers; }
            set { removeBatesNumbers = value; }
        }

        /// <summary>
        /// Gets/Sets ExtractAddin.
        /// </summary>
        internal PDFBlockStream ExtractAddin
        {
            get { return outputStream; }
            set { outputStream = value; }
        }

        /// <summary>
        /// Gets JoinOptions.
        /// </summary>
        internal List<string> JoinOptions
        {
            get { return batesNumbers; }
        }

        #endregion

        #region Overriden methods

        /// <summary>
        /// Handles PDF operator.
        /// </summary>
        /// <param name="op">Content stream operator.</param>
        /// <param name="doubleOperands">Double operands stack.</param>
        /// <param name="objectOperands">Object operands stack.</param>
        public override void HandleOperator(PDFContentStreamOperatorType op,
           double[] doubleOperands, List<PDFCosObject> objectOperands)
        {

            // Only one mode runs per instance. A form XObject parser copies this flag, so nested
            // forms run in the same mode.
            if (!removeBatesNumbers)
            {
                EnableActivity(op, doubleOperands, objectOperands);
            }
            else
            {
                DeleteCondition(op, doubleOperands, objectOperands);
            }
        }
        #endregion

        #region Private utility methods

        /// <summary>
        /// Collects the Bates numbers found in the passed operator.
        /// </summary>
        /// <param name="op">Content stream operator.</param>
        /// <param name="doubleOperands">Double operands stack.</param>
        /// <param name="objectOperands">Object operands stack.</param>
        internal void EnableActivity(PDFContentStreamOperatorType op,
         double[] doubleOperands, List<PDFCosObject> objectOperands)
        {

            if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                PDFCosName xobjectName = objectOperands[0] as PDFCosName;
                // The XObject name is looked up in the XObject resources of the current context
                // dictionary. A null result means the name is not found or is not a stream, and
                // the operator is ignored.
                PDFCosStream xobject = PDFContentStreamContainer.UpdateTemplate(context as PDFCosDictionary,
                   PDFNames.XObject, xobjectName) as PDFCosStream;
                if (xobject != null)
                {
                    if (xobject.QuoteContext("/Subtype", "") == "/Form")
                    {
                        if (!activeForms.Add(xobject))
                        {
                            return;
                        }
                        PartitionService formParser =
                                new PartitionService();
                        formParser.activeForms = activeForms;

                        // Parent is set only while the form is parsed, so that resources missing
                        // from the form can be looked up through the enclosing context. It is
                        // reset to null afterwards so the form dictionary keeps no link to this
                        // context.
                        xobject[PDFNames.Parent] = context as PDFCosDictionary;
                        formParser.Context = xobject;
                        formParser.UnregisterControl = this.removeBatesNumbers;
                        // Nested forms are handled by recursion through new instances. A form that
                        // draws itself, directly or through others, is skipped.
                        formParser.ParseContent(xobject.DecodedStream, false, true);
                        xobject[PDFNames.Parent] = null;
                        activeForms.Remove(xobject);

                        // Add these tokens to ours.
                        for (int i = 0; i < formParser.JoinOptions.Count; i++)
                        {
                            // Numbers found inside the form are appended after the ones already
                            // collected, in the order they were found.
                            batesNumbers.Add(formParser.JoinOptions[i]);
                        }
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // Skip over inline image data.
                messageHandle.UncheckForm(workBuffer, 0, 0);

                // One CR, or one CR LF pair, after ID ends the ID operator and does not belong to
                // the image data. Without this skip, a data byte could be taken for part of the
                // delimiter.
                int b = messageHandle.ResolvePartition.ReadByte();
                if (b == 0x0D) // CR
                {
                    // If we have an LF mext, Read it as well.
                    if (messageHandle.ResolvePartition.Peek() == 0x0A)
                        b = messageHandle.ResolvePartition.ReadByte();
                }
                int bp = 0x00;
                // A stream that runs out before EI ends the loop at -1 without error.
                while (b != -1)
                {
                    // Search for EI
                    if (b == 0x45) // E
                    {
                        b = messageHandle.ResolvePartition.ReadByte();
                        if (b == 0x49 &&//I
                             DirectoryLoader.ResolvePartition(messageHandle.ResolvePartition.Peek()) &&
                             (DirectoryLoader.ResolvePartition(bp) || bp == 0x3E || bp == 0x7E)
                        )
                        {
                            // End of inline Image
                            break;
                        }
                    }
                    // When E is not followed by a valid EI, b already holds the byte after E. That
                    // byte is checked on the next pass, so an "EEI" sequence is still found.
                    bp = b;
                    b = messageHandle.ResolvePartition.ReadByte();
                }

            }
            else if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                // BDC takes a tag and a property list. Only an inline dictionary at index 1 is
                // checked; a property list given by name is not resolved here.
                if (objectOperands.Count > 1)
                {
                    PDFCosDictionary dict = objectOperands[1] as PDFCosDictionary;
                    if (dict != null && dict.QuoteContext("/Subtype", "") == "/BatesN")
                    {
                        string x = dict.QuoteContext("/Contents", "");
                        // A Bates block with empty or missing /Contents adds nothing to the list.
                        if (x != "")
                        {
                            batesNumbers.Add(x);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the passed operator block to the output stream unless it belongs
        /// to a Bates number marked content.
        /// </summary>
        /// <param name="op">Content stream operator.</param>
        /// <param name="doubleOperands">Double operands stack.</param>
        /// <param name="objectOperands">Object operands stack.</param>
        internal void DeleteCondition(PDFContentStreamOperatorType op,
         double[] doubleOperands, List<PDFCosObject> objectOperands)
        {

            // Length of this operator and its operands in the source stream. It is taken before
            // any seek, because the copy below moves the stream position.
            long op_size = operatorEndIndex - operatorStartIndex;
            if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // Inline image data is skipped up to EI; the operator then ends after EI, so the
                // copy covers the data once and the next operator starts after it.
                EnableActivity(op, doubleOperands, objectOperands);
                operatorEndIndex = messageHandle.ResolvePartition.Position;
                op_size = operatorEndIndex - operatorStartIndex;
            }

            if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                // Inside a Bates block, any BDC only deepens the nesting. A nested /BatesN
                // therefore does not restart batesStartIndex.
                if (batesNestingLevel > 0)
                {
                    batesNestingLevel++;
                }
                else if (objectOperands.Count > 1)
                {
                    PDFCosDictionary properties = objectOperands[1] as PDFCosDictionary;
                    if (properties != null)
                    {
                        if (properties.QuoteContext("/Subtype", "") == "/BatesN")
                        {
                            batesNestingLevel++;
                            this.batesStartIndex = this.operatorStartIndex;
                        }
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginMarkedContent)
            {
                // BMC has no property list, so it can never start a Bates block. It only counts as
                // nesting inside one.
                if (batesNestingLevel > 0)
                {
                    batesNestingLevel++;
                }
            }
            else if (op == PDFContentStreamOperatorType.EndMarkedContent)
            {
                // An EMC with no open Bates block leaves the level at 0 and is copied below as
                // ordinary content.
                if (batesNestingLevel > 0)
                {
                    batesNestingLevel--;
                }
            }

            // For example, with BDC /BatesN, then BT...ET, then EMC: the levels go 1, 1, 0. The
            // BDC and the text are dropped. At EMC the level is 0 again, but batesStartIndex is
            // still set, so that EMC is dropped as well.
            if (batesNestingLevel == 0)
            {
                if (
                  (
                    op != PDFContentStreamOperatorType.EndMarkedContent
                  ) ||
                  (
                    op == PDFContentStreamOperatorType.EndMarkedContent &&
                     batesStartIndex < 0
                  )
                 )
                {
                    // Serialize operator and operands
                    base.HandleOperator(op, doubleOperands, objectOperands);

                    // Copy operator block unchanged
                    messageHandle.ResolvePartition.Position = this.operatorStartIndex;
                    // The source bytes are copied verbatim rather than re-serialized, so spacing
                    // and number formatting stay unchanged. The loop stops once op_size bytes have
                    // been written.
                    while (op_size > 0)
                    {
                        int bytesToRead = (int)Math.Min(op_size, copyBuffer.Length);
                        // Read may return fewer bytes than asked for. Only the bytes actually read
                        // are written and subtracted.
                        bytesToRead = messageHandle.ResolvePartition.Read(this.copyBuffer, 0, bytesToRead);
                        this.outputStream.Write(this.copyBuffer, 0, bytesToRead);
                        op_size -= bytesToRead;
                    }
                }
                // The reset happens only after the skip test above. Resetting earlier would let
                // the closing EMC of the Bates block be copied.
                if (op == PDFContentStreamOperatorType.EndMarkedContent && batesStartIndex >= 0)
                {
                    this.batesStartIndex = -1;
                }
            }
        }

        #endregion
    }
    #endregion
}
