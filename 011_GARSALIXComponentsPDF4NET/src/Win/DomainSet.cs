/*
 * Re-reads a content stream, tracking the graphics state stack, and copies out only the operators
 * inside the marked-content section whose property list entry equals ResolveOutline.
 * variableLength holds the nesting depth inside that section. While it is above zero, each
 * operator and its operands are written again into rootPath through rootVariable. Every named
 * resource they use is recorded in one of the sub-dictionaries of lastUserData. When the section
 * opens, the saved states and the current state are written first, so the copied operators draw as
 * they did in the source; when it closes, matching closing tokens are written.
 */
using System;
using System.Collections.Generic;
using System.IO;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Uses the inherited members graphicsState, context, uriLength and workBuffer; HandleOperator
    /// is the only entry point for parsed operators in this class.
    /// </summary>
    internal class DomainSet : PDFContentParser
    {
        #region Private Members

        /// <summary>
        /// The value that selects which section is copied, compared by plain string equality
        /// against the property list entry of each matching marker; set it through ResolveOutline
        /// before parsing.
        /// </summary>
        private string outputCollection;

        /// <summary>
        /// Depth inside the matched section: 0 means outside, 1 means directly inside it, and each
        /// nested marker inside it adds one. Every in-scope test in HandleOperator is
        /// variableLength &gt; 0.
        /// </summary>
        private int variableLength;
        /// <summary>
        /// True between BeginText and EndText, so a scope that opens or closes inside a text object
        /// can reopen or close the text object in the copied output.
        /// </summary>
        private bool lastGenerator;

        /// <summary>
        /// Serialises COS objects (operands and the inline image dictionary) into the stream it was
        /// built with, so it must be rebuilt whenever rootPath changes.
        /// </summary>
        private NodeEditor rootVariable;

        /// <summary>
        /// Output content stream that receives the copied operators, operands and inline image
        /// bytes.
        /// </summary>
        private PDFBlockStream rootPath;


        /// <summary>
        /// Resources dictionary for the copied content, linked by the constructor to the seven
        /// sub-dictionaries below. Replacing it through SortSelection does not rewire them; they
        /// keep filling but are linked only under the dictionary built in the constructor.
        /// </summary>
        private PDFCosDictionary lastUserData;

        /// <summary>
        /// XObject resources drawn inside the scope, keyed by resource name.
        /// </summary>
        private PDFCosDictionary firstWindow;
        /// <summary>
        /// Font resources, keyed by the name given to SetTextFontAndSize.
        /// </summary>
        private PDFCosDictionary previousColor;
        /// <summary>
        /// Colour space resources from either colour space operator.
        /// </summary>
        private PDFCosDictionary lockHandle;
        /// <summary>
        /// ExtGState resources named by SetGraphicsState.
        /// </summary>
        private PDFCosDictionary colorID;
        /// <summary>
        /// Shading resources painted inside the scope.
        /// </summary>
        private PDFCosDictionary filterCollection;
        /// <summary>
        /// Pattern resources named by the colour-N operators.
        /// </summary>
        private PDFCosDictionary propStoreEnabled;
        /// <summary>
        /// Property list resources named by marked-content markers inside the scope.
        /// </summary>
        private PDFCosDictionary currentFont;

        #endregion

        #region Constructors

        /// <summary>
        /// Starts from a new default PDFGraphicsState.
        /// </summary>
        internal DomainSet() : this(new PDFGraphicsState())
        {

        }

        /// <summary>
        /// Hands the starting state to the base parser and prepares an empty output stream and
        /// empty resource dictionaries.
        /// </summary>
        internal DomainSet(PDFGraphicsState systemTypeName) : base(systemTypeName)
        {
            rootPath = new PDFBlockStream();
            // rootVariable writes into rootPath; replacing FindContext rebuilds it, so the inline
            // image dictionary and the operand objects follow the new stream.
            rootVariable = new NodeEditor(0, rootPath, new MenuItemContext(), false);

            // Starts outside any matched section and outside any text object.
            variableLength = 0;
            lastGenerator = false;

            firstWindow = new PDFCosDictionary();
            previousColor = new PDFCosDictionary();
            lockHandle = new PDFCosDictionary();
            colorID = new PDFCosDictionary();
            filterCollection = new PDFCosDictionary();
            propStoreEnabled = new PDFCosDictionary();

            currentFont = new PDFCosDictionary();

            // Links each sub-dictionary under its resource category name, so the copied content
            // gets a resources dictionary shaped like a page's.
            lastUserData = new PDFCosDictionary();
            lastUserData[PDFNames.XObject] = firstWindow;
            lastUserData[PDFNames.Font] = previousColor;
            lastUserData[PDFNames.ColorSpace] = lockHandle;
            lastUserData[PDFNames.ExtGState] = colorID;
            lastUserData[PDFNames.Shading] = filterCollection;
            lastUserData[PDFNames.Pattern] = propStoreEnabled;
            lastUserData[PDFNames.Properties] = currentFont;
        }

        #endregion


        #region Internal Properties

        /// <summary>
        /// Gets or sets outputCollection, the property value that picks the section to copy.
        /// </summary>
        internal string ResolveOutline
        {
            get
            {
                return outputCollection;
            }
            set
            {
                outputCollection = value;
            }
        }

        /// <summary>
        /// Replacing the stream mid-parse splits the output: bytes already written stay in the old
        /// stream, and later operators go to the new one.
        /// </summary>
        internal PDFBlockStream FindContext
        {
            get
            {
                return rootPath;
            }
            set
            {
                rootPath = value;
                rootVariable = new NodeEditor(0, rootPath, new MenuItemContext(), false);
            }
        }

        /// <summary>
        /// Gets or sets the resources dictionary; see lastUserData for what replacing it does.
        /// </summary>
        internal PDFCosDictionary SortSelection
        {
            get
            {
                return lastUserData;
            }
            set
            {
                lastUserData = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Updates the graphics state for op and records any named resource it uses. Then, if still
        /// in scope, it writes the operands and the operator to rootPath. The depth changes before
        /// that final write, so a matching BeginMarkedContentPropertyList is itself written, and
        /// the EndMarkedContent that brings the depth back to 0 is not. doubleOperands[0] is used
        /// as the count of numeric operands, whose values start at index 1.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            // Taken before any push or pop; every state change in this call is made on this
            // object.
            PDFGraphicsState currentGS = graphicsState.Peek();         

            if (op == PDFContentStreamOperatorType.SaveGraphicsState)
            {
                //push a copy of the current state onto the front of the stack, so that a future change to the top
                //of the stack doesn't change the copy as well.
                graphicsState.Push(new PDFGraphicsState(currentGS));
            }
            else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                graphicsState.Pop(); //remove the top element in the stack. If the stack is empty an exception will be thrown.
            }
            else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
            {
                HandleConcatenateMatrix(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineWidth)
            {
                HandleSetLineWidth(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineCap)
            {
                HandleSetLineCap(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineJoin)
            {
                HandleSetLineJoin(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                // Outside the scope nothing is recorded for XObjects, so only those drawn in the
                // copied section reach the resources.
                if (variableLength > 0)
                {
                    PDFCosName name = objectOperands[0] as PDFCosName;

                    //retrieve the appropriate object from the resources
                    PDFCosStream xobject = FindXObjectInResources(context as PDFCosDictionary, name);
                    if (xobject != null)
                    {
                        firstWindow[name] = xobject;
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginText)
            {
                // Records an open text object, so a scope that starts here can reopen text and a
                // scope that ends here can close it.
                lastGenerator = true;

                // The text matrix and text line matrix restart from identity here, so the Tm written
                // out at scope start is relative to the CTM.
                HandleBeginText(currentGS);
            }
            else if (op == PDFContentStreamOperatorType.EndText)
            {
                lastGenerator = false;
            }
            else if (op == PDFContentStreamOperatorType.SetTextRendering)
            {
                HandleSetTextRendering(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetTextMatrix)
            {
                HandleSetTextMatrix(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.MoveStartNextTextLine)
            {
                HandleMoveStartNextTextLine(currentGS);
            }
            else if (op == PDFContentStreamOperatorType.MoveTextPosition)
            {
                HandleMoveTextPosition(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
            {
                HandleMoveTextPositionSetLeading(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetTextFontAndSize)
            {
                // Fonts are recorded whether or not in scope. The state written at scope start
                // names the font by FontDictionaryID, so a font set before the scope must also be
                // in the copied resources.
                PDFCosName name = objectOperands[0] as PDFCosName;

                //retrieve the appropriate object from the resources
                PDFCosDictionary font = FindFontInResources(context as PDFCosDictionary, name);

                if (font != null)
                {
                    previousColor[name] = font;
                }

                // With index 0 holding the count, index 1 is the size: "/F1 12 Tf" gives
                // doubleOperands {1, 12} and FontSize 12.
                currentGS.FontSize = doubleOperands[1];
                currentGS.FontDictionaryID = name.Value;
            }
            else if (op == PDFContentStreamOperatorType.SetGraphicsState)
            {
                // ExtGState resources are recorded regardless of scope; the state itself is not
                // changed in this branch.
                PDFCosName name = objectOperands[0] as PDFCosName;
                PDFCosDictionary extObj = FindExtGStateInResources(context as PDFCosDictionary, name);
                if (extObj != null)
                {
                    colorID[name] = extObj;
                }
            }
            else if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
            {
                // The base handler sets the colour space on currentGS. The name is also kept as
                // StrokeColorSpaceID, so CleanSymbol can write it back at a later scope start.
                HandleSetStrokeColorSpace(currentGS, context as PDFCosDictionary, objectOperands[0] as PDFCosName);

                PDFCosName csName = objectOperands[0] as PDFCosName;

                currentGS.StrokeColorSpaceID = csName.Value;

                // Three fixed names skip the resource lookup; any other name is looked up and
                // recorded if found, even outside the scope.
                if (csName.Value != BookmarkSet.UnregisterPartition(13774) && csName.Value != BookmarkSet.UnregisterPartition(13795) && csName.Value != BookmarkSet.UnregisterPartition(13751))
                {
                    PDFCosObject colSpaceObj = FindColorSpaceInResources(context as PDFCosDictionary, csName);

                    if (colSpaceObj != null)
                    {
                        lockHandle[csName] = colSpaceObj;
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
            {
                // Same steps as the stroke branch, applied to the fill side.
                HandleSetFillColorSpace(currentGS, context as PDFCosDictionary, objectOperands[0] as PDFCosName);

                PDFCosName csName = objectOperands[0] as PDFCosName;

                currentGS.FillColorSpaceID = csName.Value;

                if (csName.Value != BookmarkSet.UnregisterPartition(13774) && csName.Value != BookmarkSet.UnregisterPartition(13795) && csName.Value != BookmarkSet.UnregisterPartition(13751))
                {
                    PDFCosObject colSpaceObj = FindColorSpaceInResources(context as PDFCosDictionary, csName);

                    if (colSpaceObj != null)
                    {
                        lockHandle[csName] = colSpaceObj;
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.SetShading)
            {
                // Shadings are recorded only when painted inside the scope.
                if (variableLength > 0)
                {
                    PDFCosName name = objectOperands[0] as PDFCosName;

                    PDFCosDictionary shadingDict = FindShadingInResources(context as PDFCosDictionary, name);

                    if (shadingDict != null)
                    {
                        filterCollection[name] = shadingDict;
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // Reads the inline image dictionary from the input. When in scope, it is written
                // between two fixed tokens. The image data that follows is consumed whether or not
                // in scope, so parsing resumes after the end marker.
                PDFCosDictionary imageDict = uriLength.TestTreeNode(workBuffer, 0, 0);

                if (variableLength > 0)
                {
                    StreamSet.UnregisterPartition(rootPath, BookmarkSet.UnregisterPartition(562728));

                    imageDict.CheckXmlFile(rootVariable, 0);

                    StreamSet.UnregisterPartition(rootPath, BookmarkSet.UnregisterPartition(562737));
                }

                //skip over single space after the 'ID' character
                int b = uriLength.ExtractDevice.ReadByte();
                // Every byte read in this branch is mirrored to rootPath while in scope, keeping
                // the copied image byte-identical.
                if (variableLength > 0)
                    rootPath.WriteByte((byte)b);

                //skip over new line character if exists
                if (b == 13)
                {
                    // CR followed by LF counts as one line end, so both bytes are consumed before
                    // the data.
                    if (uriLength.ExtractDevice.Peek() == 10)
                    {
                        b = uriLength.ExtractDevice.ReadByte();
                        if (variableLength > 0)
                            rootPath.WriteByte((byte)b);
                    }
                }

                // Expected raw data size. It stays 0 for any combination not handled below, and
                // then the end marker is found by scanning alone.
                long imageBytesLength = 0;
                int width = imageDict.DisconnectView(PDFNames.W, 0);
                int height = imageDict.DisconnectView(PDFNames.H, 0);
                int bitsPerComponent = imageDict.DisconnectView(BookmarkSet.UnregisterPartition(562744), 0);
                string filter = imageDict.EditNetwork(BookmarkSet.UnregisterPartition(409766), BookmarkSet.UnregisterPartition(412029));
                // The size is computed only for positive width and height and non-zero bits per
                // component.
                if (width > 0 && height > 0 && bitsPerComponent != 0)
                {
                    // At 8 bits, the byte count is width × height × components, chosen by
                    // comparing the filter value with three fixed names: 10 × 20 with three
                    // components gives 600 bytes. The long cast keeps the product from overflowing
                    // int.
                    if (bitsPerComponent == 8)
                    {
                        if (filter == BookmarkSet.UnregisterPartition(33694))
                        {
                            imageBytesLength = (long)width * height * 3; //3 color components per pixel (rgb)
                        }
                        else if (filter == BookmarkSet.UnregisterPartition(33703))
                        {
                            imageBytesLength = (long)width * height * 4; //4 color components per pixel (cmyk)
                        }
                        else if (filter == BookmarkSet.UnregisterPartition(562753))
                        {
                            imageBytesLength = (long)width * height; //1 color components per pixel (gray)
                        }
                    }
                    else if (bitsPerComponent == 1) //image masks bit per component = 1
                    {
                        if (filter == BookmarkSet.UnregisterPartition(562753) || filter == BookmarkSet.UnregisterPartition(412029))
                        {
                            // Each row is padded to a whole byte: width 10 and height 4 give (10 +
                            // 7) / 8 = 2 bytes per row, 8 bytes in all.
                            imageBytesLength = (((long)width + 7) / 8) * height;
                        }
                    }
                }

                if (imageBytesLength > 0)
                {
                    // The buffer holds at most 4096 bytes. The loop reads the known length in
                    // chunks and stops early if a read returns no bytes.
                    byte[] imgBytes = new byte[(int)Math.Min(imageBytesLength, 4096L)];

                    long remainingBytes = imageBytesLength;
                    while (remainingBytes > 0)
                    {
                        int count = uriLength.ExtractDevice.Read(imgBytes, 0, (int)Math.Min(remainingBytes, (long)imgBytes.Length));
                        if (count <= 0)
                            break;

                        if (variableLength > 0)
                        {
                            rootPath.Write(imgBytes, 0, count);
                        }

                        remainingBytes -= count;
                    }
                }
                else
                {
                    // Without a known length, one more byte is read, so the scan starts on the
                    // first data byte.
                    b = uriLength.ExtractDevice.ReadByte();
                    if (variableLength > 0)
                        rootPath.WriteByte((byte)b);
                }

                int prevB = 0;
                while (b != -1)
                {
                    //if exists EI

                    if (b == 'E')
                    {
                        b = uriLength.ExtractDevice.ReadByte();
                        if (variableLength > 0)
                            rootPath.WriteByte((byte)b);

                        if (b == 'I')
                        {
                            //next char should be a space
                            if (AssemblyInvoker.CleanServer(uriLength.ExtractDevice.Peek()))
                            {
                                if (AssemblyInvoker.CleanServer(prevB) || prevB == '>' || prevB == '~')
                                {
                                    //found ending EI

                                    if (variableLength > 0)
                                        rootPath.WriteByte((byte)'\n');    //additional EOL ensures valid content stream

                                    break;
                                }
                            }
                        }
                    }

                    // prevB keeps the byte before the current one for the delimiter test before E.
                    prevB = b;
                    b = uriLength.ExtractDevice.ReadByte();

                    if (variableLength > 0)
                        rootPath.WriteByte((byte)b);
                }
            }
            else if (op == PDFContentStreamOperatorType.SetStrokeColor)
            {
                HandleSetStrokeColor(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetStrokeColorN)
            {
                HandleSetStrokeColor(currentGS, doubleOperands);

                //may include pattern color
                if (objectOperands.Count > 0)
                {
                    PDFCosName name = objectOperands[0] as PDFCosName;

                    //retrieve the appropriate object from the resources
                    PDFCosDictionary pattern = FindPatternInResources(context as PDFCosDictionary, name);

                    if (pattern != null)
                    {
                        propStoreEnabled[name] = pattern;
                    }

                    currentGS.StrokePatternColorID = name.Value;
                }
            }
            else if (op == PDFContentStreamOperatorType.SetFillColor)
            {
                HandleSetFillColor(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetFillColorN)
            {
                HandleSetFillColor(currentGS, doubleOperands);

                //may include pattern color
                if (objectOperands.Count > 0)
                {
                    PDFCosName name = objectOperands[0] as PDFCosName;

                    //retrieve the appropriate object from the resources
                    PDFCosDictionary pattern = FindPatternInResources(context as PDFCosDictionary, name);

                    if (pattern != null)
                    {
                        propStoreEnabled[name] = pattern;
                    }

                    currentGS.FillPatternColorID = name.Value;
                }
            }
            else if (op == PDFContentStreamOperatorType.SetRgbStroke)
            {
                HandleSetRgbStroke(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetRgbFill)
            {
                HandleSetRgbFill(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetCmykStroke)
            {
                HandleSetCmykStroke(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetCmykFill)
            {
                HandleSetCmykFill(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetGrayStroke)
            {
                HandleSetGrayStroke(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetGrayFill)
            {
                HandleSetGrayFill(currentGS, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                // A property-list marker inside an open scope also deepens it, so inScope starts
                // true whenever the depth is already above zero.
                bool inScope = variableLength > 0;

                PDFCosDictionary propsDict = null;

                PDFCosName markerName = objectOperands[0] as PDFCosName;
                PDFCosName propertyName = objectOperands[1] as PDFCosName;
                if (propertyName != null)
                {
                    //retrieve the appropriate object from the resources
                    propsDict = FindPropertyInResources(context as PDFCosDictionary, propertyName);
                }


                // A scope opens only for a marker whose name equals a fixed value and whose
                // property list has an entry equal to outputCollection.
                if (markerName.Value == BookmarkSet.UnregisterPartition(412461))
                {
                    if (propsDict != null)
                    {
                        string mcidEntry = propsDict.EditNetwork(BookmarkSet.UnregisterPartition(22699), "");
                        if (mcidEntry == outputCollection)
                        {
                            inScope = true;

                            // Only the first match writes the prefix; a matching marker nested
                            // inside an open scope just deepens it.
                            if (variableLength == 0)
                            {
                                //beginning of new scope

                                StreamSet.UnregisterPartition(rootPath, BookmarkSet.UnregisterPartition(22726));

                                // Keeps the depth before the stack is emptied below.
                                int graphicsStackCnt = graphicsState.Count;

                                //reverse graphics state stack to apply state at beginning of scope

                                List<PDFGraphicsState> statesReversed = new List<PDFGraphicsState>();

                                // Popping everything and inserting at index 0 orders
                                // statesReversed bottom first: a stack A (bottom), B, C (top)
                                // becomes [A, B, C].
                                while (graphicsState.Count > 0)
                                {
                                    statesReversed.Insert(0, graphicsState.Pop());
                                }

                                // Every state except the top is written, each followed by a fixed
                                // token. For [A, B, C], A and B are written here, and C, the
                                // current state, after the stack is rebuilt. The scope-end loop
                                // writes graphicsState.Count - 1 closing tokens to match.
                                for (int i = 0; i < graphicsStackCnt - 1; i++)
                                {
                                    CleanSymbol(rootPath, statesReversed[i]);

                                    StreamSet.UnregisterPartition(rootPath, BookmarkSet.UnregisterPartition(24608));
                                }

                                //restore state stack
                                for (int i = 0; i < statesReversed.Count; i++)
                                {
                                    graphicsState.Push(statesReversed[i]);
                                }

                                //apply state of current scope

                                CleanSymbol(rootPath, currentGS);

                                if (lastGenerator) //text is currently open so restore
                                {
                                    StreamSet.UnregisterPartition(rootPath, BookmarkSet.UnregisterPartition(24760));

                                    // The font is written only if one has been set; otherwise the
                                    // text state starts without it.
                                    if (!String.IsNullOrEmpty(currentGS.FontDictionaryID))
                                    {
                                        StreamSet.UnregisterPartition(rootPath, currentGS.FontDictionaryID + BookmarkSet.UnregisterPartition(17041));
                                        StreamSet.ExtractDevice((Stream)rootPath, new double[] { currentGS.FontSize });
                                        StreamSet.UnregisterPartition(rootPath, BookmarkSet.UnregisterPartition(24815));
                                    }

                                    // Text state is written in the order rendering mode, then text
                                    // matrix, after the optional font.
                                    StreamSet.ShowPage(rootPath, new long[] { (int)currentGS.TextRenderingMode });
                                    StreamSet.UnregisterPartition(rootPath, BookmarkSet.UnregisterPartition(24783));

                                    StreamSet.ExtractDevice((Stream)rootPath, new double[] { currentGS.Tm.M11, currentGS.Tm.M12, currentGS.Tm.M21, currentGS.Tm.M22, currentGS.Tm.TX, currentGS.Tm.TY });
                                    StreamSet.UnregisterPartition(rootPath, BookmarkSet.UnregisterPartition(24767));
                                }
                            }
                        }
                    }
                }

                // Depth grows for a new match or for any property-list marker inside the scope. An
                // unmatched marker outside leaves it at 0.
                if (inScope)
                {
                    variableLength++;
                }

                // Property lists are recorded only while in scope, including the one that opened
                // it.
                if (variableLength > 0 && propsDict != null)
                {
                    currentFont[propertyName] = propsDict;
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginMarkedContent)
            {
                // Markers without properties count only inside the scope, so their
                // EndMarkedContent pairs with them; outside, both leave the depth at 0.
                if (variableLength > 0)
                {
                    variableLength++;
                }
            }
            else if (op == PDFContentStreamOperatorType.EndMarkedContent)
            {
                // Depth 1 means this closes the matched section. An open text object is closed
                // first, then a fixed token and one token per saved state level are written, to
                // unwind what the scope start wrote.
                if (variableLength == 1)
                {
                    //end of scope

                    if (lastGenerator) //text is currently open so close
                    {
                        StreamSet.UnregisterPartition(rootPath, BookmarkSet.UnregisterPartition(24822));
                    }

                    StreamSet.UnregisterPartition(rootPath, BookmarkSet.UnregisterPartition(562764));

                    for (int i = 0; i < graphicsState.Count - 1; i++)
                    {
                        //restore graphics state stack

                        StreamSet.UnregisterPartition(rootPath, BookmarkSet.UnregisterPartition(24613));
                    }
                }

                // Outside any scope the depth stays at 0, so end markers there are ignored.
                if (variableLength > 0)
                {
                    variableLength--;
                }
            }



            // Writes the current operator while in scope. Inline images are excluded because their
            // dictionary and data were already written in their own branch.
            if (variableLength > 0) //in scope
            {
                if (op != PDFContentStreamOperatorType.BeginImage)
                {
                    // For the colour-N operators the numbers come before the name, as in "0.5 0.2
                    // 0.1 /P1 scn". For every other operator the object operands go first, as in
                    // "/F1 12 Tf".
                    if (op == PDFContentStreamOperatorType.SetStrokeColorN || op == PDFContentStreamOperatorType.SetFillColorN)
                    {
                        if (doubleOperands[0] > 0)
                        {
                            // Writes doubleOperands[0] values starting at index 1.
                            StreamSet.ExtractDevice((Stream)rootPath, doubleOperands, 1, (int)doubleOperands[0]);
                        }

                        for (int i = 0; i < objectOperands.Count; i++)
                        {
                            // Each object operand is followed by a space as a separator.
                            objectOperands[i].ResolvePane(rootVariable, 0);
                            rootPath.WriteByte((byte)' ');
                        }
                    }
                    else
                    {
                        for (int i = 0; i < objectOperands.Count; i++)
                        {
                            objectOperands[i].ResolvePane(rootVariable, 0);
                            rootPath.WriteByte((byte)' ');
                        }

                        if (doubleOperands[0] > 0)
                        {
                            StreamSet.ExtractDevice((Stream)rootPath, doubleOperands, 1, (int)doubleOperands[0]);
                        }
                    }

                    // The operator keyword is followed by a fixed token.
                    String opString = PDFContentStreamOperator.CheckBitmap(op);
                    StreamSet.UnregisterPartition(rootPath, opString + BookmarkSet.UnregisterPartition(22726));
                }
            }


        }

        /// <summary>
        /// Writes a whole graphics state to the stream. This covers CTM, line cap, join, width,
        /// miter limit, stroke and fill colour space and colour, and dash pattern. It then writes
        /// font, rendering mode and text matrix between the same two fixed tokens that
        /// HandleOperator uses when a text object is open or closed. Used for each saved level and
        /// for the current state when a scope opens.
        /// </summary>
        private void CleanSymbol(Stream pageLength, PDFGraphicsState removeItems)
        {
            TreeNodeSettings.SortAssistant(pageLength, removeItems.CTM.M11, removeItems.CTM.M12, removeItems.CTM.M21, removeItems.CTM.M22, removeItems.CTM.TX, removeItems.CTM.TY);
            TreeNodeSettings.DisconnectNode(pageLength, (int)removeItems.LineCap);
            TreeNodeSettings.SortMethod(pageLength, (int)removeItems.LineJoin);
            TreeNodeSettings.OpenDirectory(pageLength, removeItems.LineWidth);
            TreeNodeSettings.ChangeForm(pageLength, removeItems.MiterLimit);

            TreeNodeSettings.SaveOutline(pageLength, removeItems.StrokeColorSpaceID);

            // Pattern colour is used when the ID equals a fixed name or the colour space type is
            // Pattern; then the pattern name is written with the components, otherwise only the
            // components.
            if (removeItems.StrokeColorSpaceID == BookmarkSet.UnregisterPartition(13818) || (removeItems.StrokeColorSpace != null &&
                removeItems.StrokeColorSpace.Type == PDFColorSpaceType.Pattern))
            {
                TreeNodeSettings.TestCommand(pageLength, removeItems.StrokeColorSpace, removeItems.StrokePatternColorID, removeItems.StrokeColor, 0, removeItems.StrokeColor.Length);
            }
            else
            {
                TreeNodeSettings.FormatConfig(pageLength, removeItems.StrokeColorSpace, removeItems.StrokeColor, 0, removeItems.StrokeColor.Length);
            }

            // Fill side follows the same choice as the stroke side above.
            TreeNodeSettings.OpenTemplate(pageLength, removeItems.FillColorSpaceID);
            if (removeItems.FillColorSpaceID == BookmarkSet.UnregisterPartition(13818) || (removeItems.FillColorSpace != null &&
                removeItems.FillColorSpace.Type == PDFColorSpaceType.Pattern))
            {
                TreeNodeSettings.ConnectDomain(pageLength, removeItems.FillColorSpace, removeItems.FillPatternColorID, removeItems.FillColor, 0, removeItems.FillColor.Length);
            }
            else
            {
                TreeNodeSettings.HideAssistant(pageLength, removeItems.FillColorSpace, removeItems.FillColor, 0, removeItems.FillColor.Length);
            }

            TreeNodeSettings.GenerateDatabase(pageLength, removeItems.DashPattern, removeItems.DashPhase);

            StreamSet.UnregisterPartition(pageLength, BookmarkSet.UnregisterPartition(24760));

            // The font is skipped when no FontDictionaryID has been set.
            if (!String.IsNullOrEmpty(removeItems.FontDictionaryID))
            {
                StreamSet.UnregisterPartition(pageLength, removeItems.FontDictionaryID + BookmarkSet.UnregisterPartition(17041));
                StreamSet.ExtractDevice(pageLength, new double[] { removeItems.FontSize });
                StreamSet.UnregisterPartition(pageLength, BookmarkSet.UnregisterPartition(24815));
            }

            StreamSet.ShowPage(pageLength, new long[] { (int)removeItems.TextRenderingMode });
            StreamSet.UnregisterPartition(pageLength, BookmarkSet.UnregisterPartition(24783));

            StreamSet.ExtractDevice(pageLength, new double[] { removeItems.Tm.M11, removeItems.Tm.M12, removeItems.Tm.M21, removeItems.Tm.M22, removeItems.Tm.TX, removeItems.Tm.TY });
            StreamSet.UnregisterPartition(pageLength, BookmarkSet.UnregisterPartition(24767));

            StreamSet.UnregisterPartition(pageLength, BookmarkSet.UnregisterPartition(24822));
        }

        #endregion

    }
}
