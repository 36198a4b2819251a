/*
 * Tokenizes a PDF content stream and reports each operator, with the operands that came before it,
 * to an overridable HandleOperator callback. It also provides protected helpers that apply common
 * operators to a PDFGraphicsState. ParseContent runs a PaneSet tokenizer over the stream. It
 * collects numbers into a count-prefixed double array and other objects into a list, then hands
 * both to HandleOperator and clears them when an operator token arrives. Subclasses keep their
 * state on the shared graphics-state stack and call IsValidOperator and the Handle helpers from
 * HandleOperator. HandleInlineImage reads from the same tokenizer, so it only works while
 * ParseContent is running, and Stop ends the loop before the next token is read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents a page content parser
    /// </summary>
    /// <remarks>
    /// You need to inherit from this class and override the <see cref="HandleOperator"/> method to perform operations 
    /// when notifying content stream operators
    /// </remarks>
    public class PDFContentParser
    {
        #region Private and protected fields and constructors
        /// <summary>
        /// Holds the associated content stream container
        /// </summary>
        protected PDFContentStreamContainer contentStreamContainer;
        /// <summary>
        /// Holds the graphics state stack
        /// </summary>
        protected Stack<PDFGraphicsState> graphicsState;
        /// <summary>
        /// Tokenizer over the stream being parsed. It is created at the start of each ParseContent
        /// call and set back to null when that call finishes normally, so HandleInlineImage can
        /// only use it from inside HandleOperator.
        /// </summary>
        internal PaneSet lastUrl;
        /// <summary>
        /// Volatile so that a Stop call from another thread is seen by the parsing loop, which
        /// checks it once per token. Nothing in this class sets it back to false after Stop, so
        /// every later ParseContent call returns without reading a token.
        /// </summary>
        private volatile bool stopRequested;
        /// <summary>
        /// Holds context information if needed
        /// </summary>
        protected object context;
        /// <summary>
        /// Holds the start index of the current operator
        /// </summary>
        protected long operatorStartIndex;
        /// <summary>
        /// Holds the end index of the current operator
        /// </summary>
        protected long operatorEndIndex;
        /// <summary>
        /// Non-numeric operands gathered since the last operator, in stream order: results of
        /// CleanMemory, dictionaries, names and strings.
        /// </summary>
        private List<PDFCosObject> objectOperands;
        /// <summary>
        /// Numeric operands in count-prefixed form: element 0 holds how many numbers follow, and
        /// the numbers sit at indexes 1 to count. For "1 0 0 1 50 700 cm" the array starts 6, 1, 0,
        /// 0, 1, 50, 700.
        /// </summary>
        private double[] doubleOperands;
        /// <summary>
        /// Holds the work buffer
        /// </summary>
        protected byte[] workBuffer;

        /// <summary>
        /// Constructs a <b>PDFContentParser</b> instance for the specified content stream container
        /// </summary>
        /// <param name="contentStreamContainer">the content stream container</param>
        /// <param name="workBuffer">the work buffer</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PDFContentParser(PDFContentStreamContainer contentStreamContainer, byte[] workBuffer)
        {
            // The stack starts with one state at the bottom, so the helpers always have a current
            // state to change.
            this.graphicsState = new Stack<PDFGraphicsState>();

            this.graphicsState.Push(new PDFGraphicsState());

            this.objectOperands = new List<PDFCosObject>();
            // 257 slots leave room for the count in slot 0 plus 256 numbers before ParseContent
            // has to grow the array.
            this.doubleOperands = new double[257];
            this.doubleOperands[0] = 0;

            this.stopRequested = false;

            // A null buffer is replaced by one of 1,048,576 bytes, and passing a buffer lets
            // several parsers share one allocation. Token bytes are read from offset 0 of this
            // buffer, so they are only valid until the next token is read.
            if (workBuffer == null)
            {
                workBuffer = new byte[1048576];
            }
            this.workBuffer = workBuffer;
            this.contentStreamContainer = contentStreamContainer;
        }

        /// <summary>
        /// Constructs a <b>PDFContentParser</b> instance for the specified content stream container
        /// starting with the specified initial graphics state
        /// </summary>
        /// <param name="contentStreamContainer">the content stream container</param>
        /// <param name="initialGraphicsState">the initial graphics state</param>
        /// <param name="workBuffer">the work buffer</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PDFContentParser(PDFContentStreamContainer contentStreamContainer, PDFGraphicsState initialGraphicsState, byte[] workBuffer)
        {
            this.graphicsState = new Stack<PDFGraphicsState>();

            // The given state is not pushed itself. A new PDFGraphicsState built from it becomes
            // the bottom of the stack.
            this.graphicsState.Push(new PDFGraphicsState(initialGraphicsState));

            this.objectOperands = new List<PDFCosObject>();
            this.doubleOperands = new double[257];
            this.doubleOperands[0] = 0;

            // Same buffer rule as the other constructor. stopRequested is left at its default of
            // false.
            if (workBuffer == null)
            {
                workBuffer = new byte[1048576];
            }
            this.workBuffer = workBuffer;
            this.contentStreamContainer = contentStreamContainer;
        }

        #endregion

        #region Public methods and properties

        /// <summary>
        /// Gets or sets a context information
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Context
        {
            get { return this.context; }
            set { this.context = value; }
        }

        /// <summary>
        /// Parses and notifies the content stream operators using the <see cref="HandleOperator"/> method
        /// </summary>
        /// <param name="stream">the stream to parse</param>
        /// <param name="clearOperandsList">Determines if the operands lists are cleared before parsing</param>
        /// <param name="notifyEndParsing">Determines if will notify the end of the parsing using <see cref="HandleEndParsing"/></param>
        /// <exception cref="PDFInvalidPageContentException">if an invalid token is found while parsing the stream</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ParseContent(PDFStream stream, bool clearOperandsList, bool notifyEndParsing)
        {
            int tokenLength = 0;
            bool internalDataTable = false;

            // Both indices restart at 0 on every call, so the first operator's span begins at the
            // start of the stream.
            this.operatorStartIndex = this.operatorEndIndex = 0;

            // When clearOperandsList is false, operands left over from an earlier call stay in
            // place and are passed along with the first operator found in this stream.
            if (clearOperandsList)
            {
                this.objectOperands.Clear();
                this.doubleOperands[0] = 0;
            }
            PDFCosObject lastToken = null;

            lastUrl = new PaneSet(stream);
                    
            while (!internalDataTable)
            {
                // Checked before each token, so a Stop issued from inside HandleOperator takes
                // effect before the next token is read. The loop then exits without raising an
                // error.
                if (this.stopRequested)
                {
                    break;
                }
                // CleanProcess gets the work buffer and reports the token kind through tokenType.
                // A negative length is treated as an unreadable token.
                tokenLength = lastUrl.SaveConfig.CleanProcess(this.workBuffer, out ProcessLoader tokenType);
                if (tokenLength < 0)
                {
                    // For the error message the stream backs up 16 bytes, never below 0, and reads
                    // up to 32 bytes. For example, a failure at position 10 reads from position 0.
                    // The bytes read are appended as UTF-8 text to the message from
                    // SortEmulator(567357).
                    long position = stream.Position - (long)16;
                    if (position < (long)0)
                    {
                        position = (long)0;
                    }
                    byte[] context = new byte[32];
                    stream.Position = position;
                    int num = stream.Read(context, 0, (int)context.Length);
                    throw new PDFInvalidPageContentException(
                        TreeNodeStack.SortEmulator(567357) +
                            Encoding.UTF8.GetString(context, 0, num));
                }
                switch (tokenType)
                {
                    // Either of these token kinds ends the loop normally, after which
                    // HandleEndParsing may run.
                    case ProcessLoader.dataList:
                    case ProcessLoader.handlerCollection:
                        {
                            internalDataTable = true;
                            break;
                        }
                    case ProcessLoader.colorAvailable:
                        {
                            // The result of CleanMemory becomes one object operand and is also
                            // kept in lastToken.
                            lastToken = lastUrl.CleanMemory(this.workBuffer, 0, 0);
                            this.objectOperands.Add(lastToken);
                            break;
                        }
                    case ProcessLoader.lastId:
                        {
                            PDFCosDictionary pDFCosDictionary = null;
                            // ReduceFunction yields a whole PDFCosDictionary, which is stored as a
                            // single object operand.
                            pDFCosDictionary = lastUrl.ReduceFunction(this.workBuffer, 0, 0);
                            this.objectOperands.Add(pDFCosDictionary);
                            break;
                        }
                    case ProcessLoader.childOptions:
                        {
                            // The name is the SortEmulator(177) prefix joined to the text
                            // DeleteToolbar makes from the token bytes, and
                            // PDFNames.GetMatchingName turns that string into the operand.
                            lastToken = PDFNames.GetMatchingName(
                                TreeNodeStack.SortEmulator(177) + ViewManager.FormatActivity.DeleteToolbar(this.workBuffer, 0, tokenLength)
                            );
                            this.objectOperands.Add(lastToken);
                            break;
                        }
                    case ProcessLoader.lastHandler:
                    case ProcessLoader.managerMap:
                        {
                            // The next free slot is count + 1, and the array doubles once that
                            // index reaches its length. For example, the 257th number gets index
                            // 257 in a 257-slot array, which grows it to 514 slots. Because the
                            // array may be replaced here, HandleOperator is always handed the
                            // current field value.
                            int operandIndex = (int)(this.doubleOperands[0]) + 1;
                            if (operandIndex >= this.doubleOperands.Length)
                            {
                                System.Array.Resize(ref this.doubleOperands, this.doubleOperands.Length * 2);
                            }
                            this.doubleOperands[0] = operandIndex;
                            // StubOptions.ToggleFunction converts the token bytes into the stored
                            // number, and the count in slot 0 is updated just before.
                            this.doubleOperands[operandIndex] = StubOptions.ToggleFunction(this.workBuffer, 0, tokenLength);
                            break;
                        }
                    case ProcessLoader.rootUserData:
                        {
                            // The bytes are copied out of the work buffer, because the next token
                            // overwrites that buffer.
                            byte[] bytes = new byte[tokenLength];
                            System.Array.Copy(this.workBuffer, bytes, tokenLength);
                            lastToken = new PDFCosString();
                            (lastToken as PDFCosString).BinaryValue = bytes;
                            this.objectOperands.Add(lastToken);
                            break;
                        }
                    case ProcessLoader.outputHandle:
                        {
                            // Each operator's span runs from the end of the previous operator to
                            // the stream position just after this one, so it also covers this
                            // operator's operands.
                            this.operatorStartIndex = this.operatorEndIndex;
                            this.operatorEndIndex = stream.Position;
                            // SortVector maps the operator's bytes and length to a
                            // PDFContentStreamOperatorType.
                            PDFContentStreamOperatorType tokenValue = PDFContentStreamOperator.SortVector(this.workBuffer, tokenLength);
                            this.HandleOperator(tokenValue, this.doubleOperands, this.objectOperands);
                            
                            // The operands are cleared as soon as HandleOperator returns, so an
                            // override that needs them later must copy them. Only the count in
                            // slot 0 is reset; older values stay in the higher slots.
                            this.objectOperands.Clear();
                            this.doubleOperands[0] = 0;
                            break;
                        }
                }
            }
            // A stopped parse does not report its end, even when notifyEndParsing is true.
            if (notifyEndParsing && !this.stopRequested)
            {
                this.HandleEndParsing();
            }
            lastUrl = null;
        }

        /// <summary>
        /// Handles a new parsed operator
        /// </summary>
        /// <param name="op">the operator</param>
        /// <param name="doubleOperands">double operands</param>
        /// <param name="objectOperands">other operands if any</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
        }

        /// <summary>
        /// Handles the page objects notification on complete parsing
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void HandleEndParsing()
        {
        }

        /// <summary>Stops the loading of data</summary>
        /// <remarks>
        /// Stops loading of data
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Stop()
        {
            // This only sets the flag. Parsing ends at the next loop check, and HandleEndParsing
            // is then skipped.
            this.stopRequested = true;
        }

        /// <summary>
        /// Replaces the whole stack with a single state. The object is pushed as given, with no
        /// copy made here, so later helpers change the caller's instance.
        /// </summary>
        internal void RegisterTextFile(PDFGraphicsState lastHandler)
        {
            this.graphicsState.Clear();
            this.graphicsState.Push(lastHandler);
        }
        #endregion
        #region Support methods

        /// <summary>
        /// Checks operand shape for the listed operators: the number of numbers in
        /// doubleOperands[0], and the count and type of object operands. For example, SetRgbFill
        /// needs exactly three numbers and no objects, and SetTextFontAndSize needs one number plus
        /// one PDFCosName. Any operator not listed in the switch is reported valid.
        /// </summary>
        protected bool IsValidOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            bool result = true;
            switch (op)
            {
                case PDFContentStreamOperatorType.ShowText4:
                    result = (doubleOperands[0] == 2 && objectOperands.Count == 1 && objectOperands[0] is PDFCosString);
                    break;
                case PDFContentStreamOperatorType.ShowText3:
                    result = (doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosString);
                    break;
                case PDFContentStreamOperatorType.SetRgbFill:
                    result = (doubleOperands[0] == 3 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetGrayStroke:
                    result = (doubleOperands[0] == 1 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetLineCap:
                    result = (doubleOperands[0] == 1 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetCmykStroke:
                    result = (doubleOperands[0] == 4 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetMiterLimit:
                    result = (doubleOperands[0] == 1 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.CCurveTo:
                    result = (doubleOperands[0] == 6 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetGrayFill:
                    result = (doubleOperands[0] == 1 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetFlatnessTolerance:
                    result = (doubleOperands[0] == 1 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetLineJoin:
                    result = (doubleOperands[0] == 1 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetCmykFill:
                    result = (doubleOperands[0] == 4 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.LineTo:
                    result = (doubleOperands[0] == 2 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.MoveTo:
                    result = (doubleOperands[0] == 2 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.VCurveTo:
                    result = (doubleOperands[0] == 4 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetLineWidth:
                    result = (doubleOperands[0] == 1 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.YCurveTo:
                    result = (doubleOperands[0] == 4 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetStrokeColorSpace:
                    result = (doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosName);
                    break;
                case PDFContentStreamOperatorType.DisplayXObject:
                    result = (doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosName);
                    break;
                case PDFContentStreamOperatorType.SetRgbStroke:
                    result = (doubleOperands[0] == 3 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.MoveTextPositionSetLeading:
                    result = (doubleOperands[0] == 2 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.ShowText2:
                    result = (doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosArray);
                    break;
                case PDFContentStreamOperatorType.SetTextLeading:
                    result = (doubleOperands[0] == 1 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetCharacterSpacing:
                    result = (doubleOperands[0] == 1 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.MoveTextPosition:
                    result = (doubleOperands[0] == 2 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetFillColorSpace:
                    result = (doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosName);
                    break;
                case PDFContentStreamOperatorType.Rectangle:
                    result = (doubleOperands[0] == 4 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetGraphicsState:
                    result = (doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosName);
                    break;
                case PDFContentStreamOperatorType.SetTextFontAndSize:
                    result = (doubleOperands[0] == 1 && objectOperands.Count == 1 && objectOperands[0] is PDFCosName);
                    break;
                case PDFContentStreamOperatorType.ConcatenateMatrix:
                    result = (doubleOperands[0] == 6 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetShading:
                    result = (doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosName);
                    break;
                case PDFContentStreamOperatorType.SetTextHorizontalScaling:
                    result = (doubleOperands[0] == 1 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetTextMatrix:
                    result = (doubleOperands[0] == 6 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetTextRendering:
                    result = (doubleOperands[0] == 1 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetTextRise:
                    result = (doubleOperands[0] == 1 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.SetWordSpacing:
                    result = (doubleOperands[0] == 1 && objectOperands.Count == 0);
                    break;
                case PDFContentStreamOperatorType.ShowText:
                    result = (doubleOperands[0] == 0 && objectOperands.Count == 1 && objectOperands[0] is PDFCosString);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builds a matrix from slots 1 to 6 and multiplies it into the given state's CTM through
        /// PDFMatrix.Multiply. It expects six numbers, as IsValidOperator checks; with fewer, the
        /// slots past the count hold numbers left from earlier operators.
        /// </summary>
        protected void HandleConcatenateMatrix(PDFGraphicsState gs, double[] doubleOperands)
        {
            PDFMatrix matrix = new PDFMatrix(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6]);
            gs.CTM.Multiply(matrix);
        }

        /// <summary>
        /// The state's ID is first set to the operand name, which is then looked up in the
        /// container's ColorSpace resources through SelectMenuItem.
        /// </summary>
        protected void HandleSetStrokeColorSpace(PDFGraphicsState gs, PDFCosDictionary container, PDFCosName colorSpaceID)
        {
            gs.StrokeColorSpaceID = colorSpaceID.Value;
            PDFCosObject colorSpaceObject = PDFContentStreamContainer.SelectMenuItem(container, PDFNames.ColorSpace, colorSpaceID);
            if (colorSpaceObject != null)
            {
                // When a color space is created, OrderNetwork keeps the resource name, even where
                // the switch below replaces the state's ID.
                gs.StrokeColorSpace = PDFColorSpace.CreateFromCosColorSpace(colorSpaceObject);
                if (gs.StrokeColorSpace != null)
                {
                    gs.StrokeColorSpace.OrderNetwork = colorSpaceID.Value;

                    // For Rgb, Cmyk and Gray, the ID becomes a fixed SortEmulator identifier and
                    // the color resets: zeros for three or one components, and 0, 0, 0, 1 for
                    // four. Indexed calls Init, IccBased sizes the color from its alternate space,
                    // Pattern sets the pattern ID, and other types keep the previous color.
                    switch (gs.StrokeColorSpace.Type)
                    {
                        case PDFColorSpaceType.Rgb:
                            gs.StrokeColorSpaceID = TreeNodeStack.SortEmulator(14029);
                            gs.StrokeColor = new double[3];
                            break;
                        case PDFColorSpaceType.Cmyk:
                            gs.StrokeColorSpaceID = TreeNodeStack.SortEmulator(14050);
                            gs.StrokeColor = new double[4] { 0, 0, 0, 1 };
                            break;
                        case PDFColorSpaceType.Gray:
                            gs.StrokeColorSpaceID = TreeNodeStack.SortEmulator(14006);
                            gs.StrokeColor = new double[1];
                            break;
                        case PDFColorSpaceType.Indexed:
                            (gs.StrokeColorSpace as PDFIndexedColorSpace).Init();
                            break;
                        case PDFColorSpaceType.IccBased:
                            PDFIccColorSpace iccColorSpace = gs.StrokeColorSpace as PDFIccColorSpace;
                            // An alternate space of any other type leaves the previous stroke
                            // color array in place.
                            if (iccColorSpace.AlternateColorSpace.Type == PDFColorSpaceType.Rgb)
                            {
                                gs.StrokeColor = new double[3];
                            }
                            else if (iccColorSpace.AlternateColorSpace.Type == PDFColorSpaceType.Cmyk)
                            {
                                gs.StrokeColor = new double[4] { 0, 0, 0, 1 };
                            }
                            else if (iccColorSpace.AlternateColorSpace.Type == PDFColorSpaceType.Gray)
                            {
                                gs.StrokeColor = new double[1];
                            }
                            break;
                        case PDFColorSpaceType.Pattern:
                            gs.StrokePatternColorID = TreeNodeStack.SortEmulator(14073);
                            break;
                        default:
                            // PDFColorSpaceType.CalGray, PDFColorSpaceType.CalRgb, PDFColorSpaceType.Lab, PDFColorSpaceType.Separation, PDFColorSpaceType.DeviceN
                            break;
                    }
                }
            }
            else
            {
                // When the name is not in resources, a pattern color space with no source object
                // is created only if the name equals the identifier the Pattern case assigns. For
                // any other name only the ID changes, and the earlier color space and color
                // remain.
                if (colorSpaceID.Value == TreeNodeStack.SortEmulator(14073))
                {
                    gs.StrokePatternColorID = TreeNodeStack.SortEmulator(14073);
                    gs.StrokeColorSpace = new PDFPatternColorSpace(null);
                    gs.StrokeColorSpace.OrderNetwork = colorSpaceID.Value;
                }
            }
        }

        /// <summary>
        /// Fill counterpart of HandleSetStrokeColorSpace, with the same resource lookup, the same
        /// color reset per type, and the same handling of names missing from resources.
        /// </summary>
        protected void HandleSetFillColorSpace(PDFGraphicsState gs, PDFCosDictionary container, PDFCosName colorSpaceID)
        {
            gs.FillColorSpaceID = colorSpaceID.Value;
            PDFCosObject colorSpaceObject = PDFContentStreamContainer.SelectMenuItem(container, PDFNames.ColorSpace, colorSpaceID);
            if (colorSpaceObject != null)
            {
                gs.FillColorSpace = PDFColorSpace.CreateFromCosColorSpace(colorSpaceObject);
                if (gs.FillColorSpace != null)
                {
                    gs.FillColorSpace.OrderNetwork = colorSpaceID.Value;

                    switch (gs.FillColorSpace.Type)
                    {
                        case PDFColorSpaceType.Rgb:
                            gs.FillColorSpaceID = TreeNodeStack.SortEmulator(14029);
                            gs.FillColor = new double[3];
                            break;
                        case PDFColorSpaceType.Cmyk:
                            gs.FillColorSpaceID = TreeNodeStack.SortEmulator(14050);
                            gs.FillColor = new double[4] { 0, 0, 0, 1 };
                            break;
                        case PDFColorSpaceType.Gray:
                            gs.FillColorSpaceID = TreeNodeStack.SortEmulator(14006);
                            gs.FillColor = new double[1];
                            break;
                        case PDFColorSpaceType.Indexed:
                            (gs.FillColorSpace as PDFIndexedColorSpace).Init();
                            break;
                        case PDFColorSpaceType.IccBased:
                            PDFIccColorSpace iccColorSpace = gs.FillColorSpace as PDFIccColorSpace;
                            // As on the stroke side, an alternate space of another type keeps the
                            // previous fill color.
                            if (iccColorSpace.AlternateColorSpace.Type == PDFColorSpaceType.Rgb)
                            {
                                gs.FillColor = new double[3];
                            }
                            else if (iccColorSpace.AlternateColorSpace.Type == PDFColorSpaceType.Cmyk)
                            {
                                gs.FillColor = new double[4] { 0, 0, 0, 1 };
                            }
                            else if (iccColorSpace.AlternateColorSpace.Type == PDFColorSpaceType.Gray)
                            {
                                gs.FillColor = new double[1];
                            }
                            break;
                        case PDFColorSpaceType.Pattern:
                            gs.FillPatternColorID = TreeNodeStack.SortEmulator(14073);
                            break;
                        default:
                            // PDFColorSpaceType.CalGray, PDFColorSpaceType.CalRgb, PDFColorSpaceType.Lab, PDFColorSpaceType.Separation, PDFColorSpaceType.DeviceN
                            break;
                    }
                }
            }
            else
            {
                // Same fallback as for stroke: a name missing from resources changes only the ID
                // unless it equals the pattern identifier.
                if (colorSpaceID.Value == TreeNodeStack.SortEmulator(14073))
                {
                    gs.FillPatternColorID = TreeNodeStack.SortEmulator(14073);
                    gs.FillColorSpace = new PDFPatternColorSpace(null);
                    gs.FillColorSpace.OrderNetwork = colorSpaceID.Value;
                }
            }
        }

        /// <summary>
        /// The pattern ID is set to an empty string, and the new color takes its length from the
        /// operand count. For example, "0.2 0.4 0.6" gives a three-element array, and zero operands
        /// give an empty array.
        /// </summary>
        protected void HandleSetStrokeColor(PDFGraphicsState gs, double[] operands)
        {
            gs.StrokePatternColorID = "";
            gs.StrokeColor = new double[(int)operands[0]];
            System.Array.Copy(operands, 1, gs.StrokeColor, 0, gs.StrokeColor.Length);
        }

        /// <summary>
        /// Fill counterpart of HandleSetStrokeColor, with the same sizing from operands[0].
        /// </summary>
        protected void HandleSetFillColor(PDFGraphicsState gs, double[] operands)
        {
            gs.FillPatternColorID = "";
            gs.FillColor = new double[(int)operands[0]];
            System.Array.Copy(operands, 1, gs.FillColor, 0, gs.FillColor.Length);
        }

        /// <summary>
        /// Also switches the stroke space to a new RGB space. The color length still comes from
        /// operands[0], not from the space, so the three-number check in IsValidOperator is what
        /// keeps them in step.
        /// </summary>
        protected void HandleSetRgbStroke(PDFGraphicsState gs, double[] operands)
        {
            gs.StrokeColorSpaceID = TreeNodeStack.SortEmulator(14029);
            gs.StrokeColorSpace = new PDFRgbColorSpace();
            gs.StrokeColor = new double[(int)operands[0]];
            System.Array.Copy(operands, 1, gs.StrokeColor, 0, gs.StrokeColor.Length);
        }

        /// <summary>
        /// Fill counterpart: a new RGB fill space, with the color length taken from the operand
        /// count.
        /// </summary>
        protected void HandleSetRgbFill(PDFGraphicsState gs, double[] operands)
        {
            gs.FillColorSpaceID = TreeNodeStack.SortEmulator(14029);
            gs.FillColorSpace = new PDFRgbColorSpace();
            gs.FillColor = new double[(int)operands[0]];
            System.Array.Copy(operands, 1, gs.FillColor, 0, gs.FillColor.Length);
        }

        /// <summary>
        /// The CMYK stroke color takes its length from operands[0], which IsValidOperator expects
        /// to be 4.
        /// </summary>
        protected void HandleSetCmykStroke(PDFGraphicsState gs, double[] operands)
        {
            gs.StrokeColorSpaceID = TreeNodeStack.SortEmulator(14050);
            gs.StrokeColorSpace = new PDFCmykColorSpace();
            gs.StrokeColor = new double[(int)operands[0]];
            System.Array.Copy(operands, 1, gs.StrokeColor, 0, gs.StrokeColor.Length);
        }

        /// <summary>
        /// CMYK fill, sized from the operand count like the stroke version.
        /// </summary>
        protected void HandleSetCmykFill(PDFGraphicsState gs, double[] operands)
        {
            gs.FillColorSpaceID = TreeNodeStack.SortEmulator(14050);
            gs.FillColorSpace = new PDFCmykColorSpace();
            gs.FillColor = new double[(int)operands[0]];
            System.Array.Copy(operands, 1, gs.FillColor, 0, gs.FillColor.Length);
        }

        /// <summary>
        /// The gray stroke color takes its length from operands[0], which IsValidOperator expects
        /// to be 1.
        /// </summary>
        protected void HandleSetGrayStroke(PDFGraphicsState gs, double[] operands)
        {
            gs.StrokeColorSpaceID = TreeNodeStack.SortEmulator(14006);
            gs.StrokeColorSpace = new PDFGrayColorSpace();
            gs.StrokeColor = new double[(int)operands[0]];
            System.Array.Copy(operands, 1, gs.StrokeColor, 0, gs.StrokeColor.Length);
        }

        /// <summary>
        /// Gray fill, sized from the operand count.
        /// </summary>
        protected void HandleSetGrayFill(PDFGraphicsState gs, double[] operands)
        {
            gs.FillColorSpaceID = TreeNodeStack.SortEmulator(14006);
            gs.FillColorSpace = new PDFGrayColorSpace();
            gs.FillColor = new double[(int)operands[0]];
            System.Array.Copy(operands, 1, gs.FillColor, 0, gs.FillColor.Length);
        }

        /// <summary>
        /// The single value is read from slot 1, the first number after the count.
        /// </summary>
        protected void HandleSetLineWidth(PDFGraphicsState gs, double[] operands)
        {
            gs.LineWidth = operands[1];
        }

        /// <summary>
        /// The cast truncates, so 1.7 becomes 1. Values outside PDFLineCap are cast without any
        /// check.
        /// </summary>
        protected void HandleSetLineCap(PDFGraphicsState gs, double[] operands)
        {
            gs.LineCap = (PDFLineCap)(int)operands[1];
        }

        /// <summary>
        /// Same truncating cast as the line cap, into PDFLineJoin.
        /// </summary>
        protected void HandleSetLineJoin(PDFGraphicsState gs, double[] operands)
        {
            gs.LineJoin = (PDFLineJoin)(int)operands[1];
        }

        /// <summary>
        /// The phase comes from the first number whenever any number exists. The pattern comes from
        /// the first object operand, which must be a PDFCosArray. For example, "[3 2] 0" gives
        /// phase 0 and pattern {3, 2}. With no object operand, the earlier pattern stays.
        /// </summary>
        protected void HandleSetLineDashPattern(PDFGraphicsState gs, double[] operands, List<PDFCosObject> objectOperands)
        {
            if (operands[0] > 0)
            {
                gs.DashPhase = operands[1];
            }
            if (objectOperands.Count > 0)
            {
                PDFCosArray dashArray = objectOperands[0] as PDFCosArray;
                double[] dashPattern = new double[dashArray.Length];
                for (int i = 0; i < dashPattern.Length; i++)
                {
                    dashPattern[i] = dashArray.GetElementAsNumber(i);
                }
                gs.DashPattern = dashPattern;
            }
        }

        /// <summary>
        /// Both text matrices become new default PDFMatrix objects, so nothing carries over from an
        /// earlier text object.
        /// </summary>
        protected void HandleBeginText(PDFGraphicsState gs)
        {
            gs.Tm = new PDFMatrix();
            gs.Tlm = new PDFMatrix();
        }

        /// <summary>
        /// Tlm gets its own PDFMatrix built from Tm, so later in-place translations of Tm do not
        /// move Tlm.
        /// </summary>
        protected void HandleSetTextMatrix(PDFGraphicsState gs, double[] operands)
        {
            gs.Tm = new PDFMatrix(operands[1], operands[2], operands[3], operands[4], operands[5], operands[6]);
            gs.Tlm = new PDFMatrix(gs.Tm);
        }

        /// <summary>
        /// Tm is translated in place by the two operands, then Tlm is replaced by a separate matrix
        /// built from it.
        /// </summary>
        protected void HandleMoveTextPosition(PDFGraphicsState gs, double[] operands)
        {
            gs.Tm.Translate(operands[1], operands[2]);
            gs.Tlm = new PDFMatrix(gs.Tm);
        }

        protected void HandleMoveTextPositionSetLeading(PDFGraphicsState gs, double[] operands)
        {
            HandleMoveTextPosition(gs, operands);
            // The leading is the negated second operand, so "0 -14" sets it to 14.
            gs.TextLeading = -operands[2];
        }

        /// <summary>
        /// Moves down by the current leading: with a leading of 14, Tm is translated by (0, -14),
        /// then Tlm is resynced.
        /// </summary>
        protected void HandleMoveStartNextTextLine(PDFGraphicsState gs)
        {
            gs.Tm.Translate(0, -gs.TextLeading);
            gs.Tlm = new PDFMatrix(gs.Tm);
        }

        protected void HandleSetCharacterSpacing(PDFGraphicsState gs, double[] operands)
        {
            gs.CharacterSpacing = operands[1];
        }

        protected void HandleSetWordSpacing(PDFGraphicsState gs, double[] operands)
        {
            gs.WordSpacing = operands[1];
        }

        protected void HandleSetTextHorizontalScaling(PDFGraphicsState gs, double[] operands)
        {
            // Converts a percentage to a factor, so 150 becomes 1.5 and 100 becomes 1.
            gs.HorizontalScaling = operands[1] / 100;
        }

        protected void HandleSetTextLeading(PDFGraphicsState gs, double[] operands)
        {
            gs.TextLeading = operands[1];
        }

        protected void HandleSetTextRendering(PDFGraphicsState gs, double[] operands)
        {
            // The cast truncates to int before converting to PDFTextRenderingMode.
            gs.TextRenderingMode = (Graphics.Text.PDFTextRenderingMode)(int)operands[1];
        }

        protected void HandleSetTextRise(PDFGraphicsState gs, double[] operands)
        {
            gs.TextRise = operands[1];
        }

        /// <summary>
        /// Reads an inline image from the tokenizer's current position, so it must be called while
        /// ParseContent runs, normally from HandleOperator. It reads the dictionary if none is
        /// given, skips the separator before the data, renames short keys and optionally decodes.
        /// It then scans to just past the end marker so tokenizing resumes after the image. It
        /// returns the decoded image, or null when decodeImageData is false.
        /// </summary>
        protected PDFVisualImage HandleInlineImage(PDFContentStreamContainer container, PDFCosDictionary imageDictionary, bool decodeImageData, PDFImageDecoderContext imageDecoderContext)
        {
            if (imageDictionary == null)
            {
                imageDictionary = lastUrl.ReduceFunction(this.workBuffer, 0, 0);
            }
            // Consumes one separator: a single CR, LF or space, or CR LF, space LF or space CR LF.
            // x keeps the last byte read or peeked, and the scan below may start from it.
            int x = this.lastUrl.ToggleFunction.Peek();
            int y;
            if (x == '\r' || x == '\n' || x == ' ')
            {
                int ch = this.lastUrl.ToggleFunction.ReadByte();
                y = this.lastUrl.ToggleFunction.Peek();
                if (y == '\n')
                {
                    x = this.lastUrl.ToggleFunction.ReadByte();
                }
                else if (x == ' ' && y == '\r')
                {
                    int ch2 = this.lastUrl.ToggleFunction.ReadByte();
                    y = this.lastUrl.ToggleFunction.Peek();
                    if (y == '\n')
                    {
                        x = this.lastUrl.ToggleFunction.ReadByte();
                    }
                }
            }
            // Short keys are moved to their full names and then set to null. For example, W
            // becomes Width and the SortEmulator(566636) key becomes BitsPerComponent, so the
            // decoder sees regular stream keys.
            PDFCosStream stream = imageDictionary.ProcessServer();
            if (stream[PDFNames.CS] != null)
            {
                stream[PDFNames.ColorSpace] = stream[PDFNames.CS];
                stream[PDFNames.CS] = null;
            }
            PDFCosName colorSpaceName = stream[PDFNames.ColorSpace] as PDFCosName;
            // A color space given as a name is replaced by the container's resource object when
            // one exists; otherwise the name is kept.
            if (colorSpaceName != null)
            {
                PDFCosObject colorSpaceObject = container.GetColorSpaceResource(colorSpaceName);
                if (colorSpaceObject != null)
                {
                    stream[PDFNames.ColorSpace] = colorSpaceObject;
                }
            }
            if (stream[PDFNames.W] != null)
            {
                stream[PDFNames.Width] = stream[PDFNames.W];
                stream[PDFNames.W] = null;
            }
            if (stream[PDFNames.H] != null)
            {
                stream[PDFNames.Height] = stream[PDFNames.H];
                stream[PDFNames.H] = null;
            }
            if (stream[TreeNodeStack.SortEmulator(566636)] != null)
            {
                stream[PDFNames.BitsPerComponent] = stream[TreeNodeStack.SortEmulator(566636)];
                stream[TreeNodeStack.SortEmulator(566636)] = null;
            }
            if (stream[PDFNames.D] != null)
            {
                stream[PDFNames.Decode] = stream[PDFNames.D];
                stream[PDFNames.D] = null;
            }
            if (stream[TreeNodeStack.SortEmulator(567436)] != null)
            {
                stream[PDFNames.ImageMask] = stream[TreeNodeStack.SortEmulator(567436)];
                stream[TreeNodeStack.SortEmulator(567436)] = null;
            }
            if (stream[PDFNames.DP] != null)
            {
                stream[PDFNames.DecodeParms] = stream[PDFNames.DP];
                stream[PDFNames.DP] = null;
            }
            if (stream[PDFNames.F] != null)
            {
                stream[PDFNames.Filter] = stream[PDFNames.F];
                stream[PDFNames.F] = null;
            }
            // ic holds the byte before the current one and is tested when a possible end marker is
            // found.
            int ic = 0;
            PDFVisualImage img = null;
            if (decodeImageData)
            {
                // The decoder reads straight from the tokenizer's stream, so the position it
                // leaves is where scanning continues.
                stream.InternalStream = this.lastUrl.ToggleFunction;
                stream.QuoteComponent = true;
                long usb = this.lastUrl.ToggleFunction.Position;
                img = PDFImageDecoder.Decode(stream, true, true, false, imageDecoderContext);
                long rtb = this.lastUrl.ToggleFunction.Position;
                // If decoding did not move the stream, the position is advanced by the decoded
                // stream's length to get past the data.
                if (usb == rtb)
                {
                    this.lastUrl.ToggleFunction.Position = this.lastUrl.ToggleFunction.Position + img.ImageStream.Length;
                }
                x = this.lastUrl.ToggleFunction.Peek();
                // If the next byte is 'I', x is set to 'E' as though the E had been read, so the
                // loop's first step reads that I. ic becomes a space so the preceding-byte test
                // passes.
                if (x == 'I')
                {
                    x = 'E';
                    ic = ' ';
                }
                else if (x == 'E')
                {
                    // The 'E' is consumed here, so the loop's first step reads the byte after it.
                    ic = ' ';
                    int ch3 = this.lastUrl.ToggleFunction.ReadByte();
                }
            }
            else if (stream[PDFNames.Filter] == null)
            {
                // Without decoding and with no filter, the raw data size is computed and skipped.
                // Rows take (width + 7) / 8 bytes at 1 bit and width × components at 8 bits. For
                // example, width 10 at 1 bit with height 5 skips 2 × 5 = 10 bytes. Any other bit
                // depth gives a row length of 0, so nothing is skipped.
                int width = stream.PrintSolution(PDFNames.Width, 0);
                int height = stream.PrintSolution(PDFNames.Height, 0);
                int bpc = stream.PrintSolution(PDFNames.BitsPerComponent, 0);
                // One component is assumed when the stream has no color space entry.
                int c = 1;
                if (stream[PDFNames.ColorSpace] != null)
                {
                    c = PDFColorSpace.CreateFromCosColorSpace(stream[PDFNames.ColorSpace]).ColorComponentCount;
                }
                int rowLength = 0;
                switch (bpc)
                {
                    case 1:
                        rowLength = (width + 7) / 8;
                        break;
                    case 8:
                        rowLength = width * c;
                        break;
                }
                this.lastUrl.ToggleFunction.Position += height * rowLength;
                // x is set to a space so the scan starts with the next byte read.
                x = ' ';
            }
            while (x != -1) // not EOF
            {
                if (x == 'E')
                {
                    x = this.lastUrl.ToggleFunction.ReadByte();
                    if (x == 'I')
                    {
                        int nextChar = this.lastUrl.ToggleFunction.Peek();
                        if (ReferenceSettings.ToggleFunction(nextChar) && nextChar != '\0')
                        {
                            if (ReferenceSettings.ToggleFunction(ic) || ic == '>' || ic == '~')
                            {
                                break;
                            }
                        }
                    }
                }
                // ic tracks the last byte read, including the byte that followed an E which turned
                // out not to start the marker.
                ic = x;
                x = this.lastUrl.ToggleFunction.ReadByte();
            }
            return img;
        }

        #endregion
    }
}
