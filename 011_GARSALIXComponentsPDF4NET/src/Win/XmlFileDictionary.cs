/*
 * Walks a PDF content stream operator by operator, keeps a stack of graphics states, and turns
 * text-showing operators into decoded strings or positioned text runs. A shared FunctionTable, set
 * as Context, holds the current resources dictionary, a decoder cache per font dictionary
 * (OrderNetwork), a metrics cache (SearchAssembly) and the extraction options. Its
 * EnableExtendedInformation flag picks the output: plain mode appends decoded strings to colorSet,
 * while extended mode builds PDFTextRun objects and passes them to BatchBuildDevice.
 * BatchBuildDevice computes glyph boxes, advances the text line matrix, can filter glyphs to an
 * area, and rebuilds the run text with inserted separators. Selected XObjects are parsed by a
 * child parser that shares the same context, and its results are appended here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Util;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.Content;


namespace GARSALIX.Components.PDF4NET.Win
{
    internal class XmlFileDictionary : GARSALIX.Components.PDF4NET.Content.PDFContentParser
    {
        /// <summary>
        /// Runs built in extended mode, in the order they are shown. They are read through
        /// BuildTreeNode, and a parent parser copies them after parsing a nested XObject.
        /// </summary>
        protected List<PDFTextRun> nextOptions;
        /// <summary>
        /// Decoded strings from plain mode. Each text-showing operator adds one entry, including a
        /// whole array operand, and the list is read through ExtractEmulator.
        /// </summary>
        protected List<string> colorSet;
        /// <summary>
        /// Holds the last operator that passed IsValidOperator. It starts as Stroke.
        /// </summary>
        private PDFContentStreamOperatorType lastOperator;
        /// <summary>
        /// Marked-content ID stamped on new runs; -1 means no marked-content section is active.
        /// </summary>
        private int markedContentId;
        /// <summary>
        /// Nesting depth, counted only while markedContentId is set. When an end operator leaves it
        /// at zero, the ID is cleared.
        /// </summary>
        private int markedContentDepth;
        /// <summary>
        /// Builds a parser with no container and no active marked-content ID; the base class
        /// receives a null container.
        /// </summary>
        public XmlFileDictionary(byte[] buffer) : base((PDFContentStreamContainer)null, buffer)
        {
            nextOptions = new List<PDFTextRun>();
            colorSet = new List<string>();
            lastOperator = PDFContentStreamOperatorType.Stroke;
            markedContentId = -1;
            markedContentDepth = 0;
        }

        /// <summary>
        /// Builds a parser that starts from an existing graphics state and an already active
        /// marked-content ID. These are the arguments HandleOperator passes when it parses a nested
        /// XObject. The depth still starts at 0, so the first end operator clears the inherited ID.
        /// </summary>
        internal XmlFileDictionary(PDFContentStreamContainer container, PDFGraphicsState initialState, int initialMarkedContentId, byte[] buffer)
            : base(container, initialState, buffer)
        {
            nextOptions = new List<PDFTextRun>();
            colorSet = new List<string>();
            lastOperator = PDFContentStreamOperatorType.Stroke;
            markedContentId = initialMarkedContentId;
            markedContentDepth = 0;
        }

        internal List<PDFTextRun> BuildTreeNode
        {
            get { return nextOptions; }
        }

        internal List<string> ExtractEmulator
        {
            get { return colorSet; }
        }

        /// <summary>
        /// Sets the active marked-content ID directly without touching the depth. An end operator
        /// reached at depth 0 clears it again.
        /// </summary>
        internal void ListToolbar(int id)
        {
            markedContentId = id;
        }

        /// <summary>
        /// Each PDFTextRun is created with contentStreamContainer, so runs built after this call
        /// point to the new container.
        /// </summary>
        internal void UpdateTreeNode(PDFContentStreamContainer container)
        {
            contentStreamContainer = container;
        }

        /// <summary>
        /// Operators rejected by IsValidOperator are dropped before lastOperator is updated.
        /// Graphics-state, image, XObject, font and text-showing operators are handled in both
        /// modes. Marked-content and text-positioning operators are handled only in extended mode,
        /// since only run geometry and run IDs depend on them.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            if (!IsValidOperator(op, doubleOperands, objectOperands))
            {
                return;
            }
            // Every branch reads the resources, caches or options from this shared context.
            FunctionTable extractionContext = context as FunctionTable;
            // Handlers change the top state in place, so a change lasts until a restore pops the
            // state.
            PDFGraphicsState state = graphicsState.Peek();
            if (op == PDFContentStreamOperatorType.SaveGraphicsState)
            {
                // Pushes a copy, so the matching restore throws away every change made after the
                // save.
                graphicsState.Push(new PDFGraphicsState(state));
            }
            else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                graphicsState.Pop();
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // The inline image gets a container built from the current resources dictionary.
                HandleInlineImage(new PDFContentStreamContainer(extractionContext.DeleteToolbar as PDFCosDictionaryContainer), null, false, null);
            }
            else if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                extractionContext = context as FunctionTable;
                PDFCosDictionary resources = extractionContext.DeleteToolbar;
                PDFCosName xObjectName = objectOperands[0] as PDFCosName;
                // Looks up the named XObject in the current resources. A result that is not a
                // stream is ignored.
                PDFCosStream xObject = PDFContentStreamContainer.SelectMenuItem(resources, PDFNames.XObject, xObjectName) as PDFCosStream;
                if (xObject != null)
                {
                    // Only an XObject whose value under the SortEmulator(484) key equals
                    // SortEmulator(13969) is parsed as nested content. An absent key compares as
                    // the empty string, and any other XObject is skipped.
                    if (xObject.UpdateDevice(TreeNodeStack.SortEmulator(484), "") == TreeNodeStack.SortEmulator(13969))
                    {
                        PDFCosArray matrixArray = xObject[PDFNames.Matrix] as PDFCosArray;
                        PDFMatrix matrix;
                        // With a Matrix entry, the form matrix is multiplied into the CTM of a
                        // copied state, so the outer state stays unchanged. Without one, the child
                        // parser starts from the current state object itself.
                        if (matrixArray != null)
                        {
                            matrix = new PDFMatrix(matrixArray.Search());
                            state = new PDFGraphicsState(state);
                            state.CTM.Multiply(matrix);
                        }
                        // The child parser inherits the current marked-content ID and reuses
                        // workBuffer.
                        RegistryDictionary formParser = new RegistryDictionary(new PDFFormXObject(xObject), state, markedContentId, workBuffer);
                        // While the child parses, the XObject becomes the current resources
                        // dictionary, with the outer resources as its Parent, so lookups inside
                        // the form see both. The two lines after ParseContent undo this, so later
                        // operators here see the outer resources again.
                        xObject[PDFNames.Parent] = resources;
                        extractionContext.DeleteToolbar = xObject;
                        formParser.Context = extractionContext;
                        formParser.ParseContent(xObject.DecodedStream, true, true);
                        xObject[PDFNames.Parent] = null;
                        extractionContext.DeleteToolbar = resources;
                        // The child's output goes into the list for the current mode and follows
                        // everything collected so far.
                        if (extractionContext.FormatActivity.EnableExtendedInformation)
                        {
                            int index = 0;
                            while (index < formParser.BuildTreeNode.Count)
                            {
                                nextOptions.Add(formParser.BuildTreeNode[index]);
                                index++;
                            }
                        }
                        else
                        {
                            colorSet.AddRange(formParser.ExtractEmulator);
                        }
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.SetTextFontAndSize)
            {
                extractionContext = context as FunctionTable;
                // Operands for this operator: the font resource name is objectOperands[0] and the
                // size is doubleOperands[1].
                state.FontSize = doubleOperands[1];
                PDFCosName fontName = objectOperands[0] as PDFCosName;
                state.FontDictionaryID = fontName != null ? fontName.Value : "";
                state.FontDictionary = PDFContentStreamContainer.SelectMenuItem(extractionContext.DeleteToolbar, PDFNames.Font, fontName) as PDFCosDictionary;
                // When the font resource is missing, a Type1 dictionary with WinAnsiEncoding is
                // made instead, with a base font name from SortEmulator(24249).
                if (state.FontDictionary == null)
                {
                    state.FontDictionary = new PDFCosDictionaryContainer();
                    state.FontDictionary[PDFNames.Type] = PDFNames.Font;
                    state.FontDictionary[PDFNames.Subtype] = PDFNames.Type1;
                    state.FontDictionary[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
                    state.FontDictionary[PDFNames.BaseFont] = new PDFCosName(TreeNodeStack.SortEmulator(24249));
                }
                // Decoders are cached per font dictionary in the shared context, so later font
                // selections and nested forms that use the same dictionary reuse the decoder.
                if (!extractionContext.OrderNetwork.ContainsKey(state.FontDictionary))
                {
                    extractionContext.OrderNetwork[state.FontDictionary] = new NodeProvider(state.FontDictionary, extractionContext.BuildForm);
                }
                // Metrics are loaded only in extended mode, since only geometry needs them. If
                // ShowTextFile returns null, nothing is cached, and runs in this font are stored
                // without going through BatchBuildDevice.
                if (extractionContext.FormatActivity.EnableExtendedInformation)
                {
                    if (!extractionContext.SearchAssembly.ContainsKey(state.FontDictionary))
                    {
                        PDFFontMetrics fontMetrics = PDFFontMetrics.ShowTextFile(state.FontDictionary, extractionContext.OrderNetwork[state.FontDictionary].SortEmulator);
                        if (fontMetrics != null)
                        {
                            extractionContext.SearchAssembly[state.FontDictionary] = fontMetrics;
                        }
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.ShowText)
            {	// Show a text string
                PDFCosString text = objectOperands[0] as PDFCosString;
                HideNode(state, context as FunctionTable, text, op, markedContentId);
            }
            else if (op == PDFContentStreamOperatorType.ShowText3)
            {	// Move to the next line and show a text string
                // Moves to the next line first and then shows the string, so the run starts on the
                // new line.
                HandleMoveStartNextTextLine(state);
                PDFCosString text = objectOperands[0] as PDFCosString;
                HideNode(state, context as FunctionTable, text, op, markedContentId);
            }
            else if (op == PDFContentStreamOperatorType.ShowText4)
            {	// Set word and character spacing, move to the next line and show a text string
                // Operands for this operator: word spacing is doubleOperands[1], character spacing
                // is doubleOperands[2] and the string is objectOperands[0]. Both spacings stay in
                // the state for later operators.
                state.WordSpacing = doubleOperands[1];
                state.CharacterSpacing = doubleOperands[2];
                HandleMoveStartNextTextLine(state);
                PDFCosString text = objectOperands[0] as PDFCosString;
                HideNode(state, context as FunctionTable, text, op, markedContentId);
            }
            else if (op == PDFContentStreamOperatorType.ShowText2)
            {	// Show one or more text strings, allowing individual glyph positioning
                PDFCosArray textArray = objectOperands[0] as PDFCosArray;
                extractionContext = context as FunctionTable;
                // Without a current font dictionary or a cached decoder, the whole array is
                // ignored in both modes.
                if (state.FontDictionary != null)
                {
                    if (extractionContext.OrderNetwork.ContainsKey(state.FontDictionary))
                    {
                        NodeProvider decoder = extractionContext.OrderNetwork[state.FontDictionary];
                        if (extractionContext.FormatActivity.EnableExtendedInformation)
                        {
                            List<PDFTextGlyph> glyphs = new List<PDFTextGlyph>();
                            // position is the running sum of the numbers in the array. Each
                            // string's glyphs get GlyphCorners[0].X set to the sum so far. For
                            // [(A) -250 (B)], the glyphs of A get 0 and the glyphs of B get -250.
                            double position = 0;
                            double adjustment = 0;
                            int itemIndex;
                            PDFCosString textItem;
                            List<PDFTextGlyph> itemGlyphs;
                            int glyphIndex;
                            PDFCosNumber number;
                            for (itemIndex = 0; itemIndex < textArray.Length; itemIndex++)
                            {
                                textItem = textArray[itemIndex] as PDFCosString;
                                if (textItem != null)
                                {
                                    itemGlyphs = decoder.FindProject(textItem.BinaryValue);
                                    glyphIndex = 0;
                                    while (glyphIndex < itemGlyphs.Count)
                                    {
                                        itemGlyphs[glyphIndex].GlyphCorners[0].X = position;
                                        glyphIndex++;
                                    }
                                    // adjustment restarts at every string, so it ends up holding
                                    // only the numbers after the last string. For [(AB) -100] it
                                    // is -100.
                                    adjustment = 0;
                                    glyphs.AddRange(itemGlyphs);
                                }
                                else
                                {
                                    number = textArray[itemIndex] as PDFCosNumber;
                                    if (number != null)
                                    {
                                        position = position + number.Value;
                                        adjustment = adjustment + number.Value;
                                    }
                                }
                            }
                            // The whole array becomes one run, built as HideNode builds one. The
                            // scale of CTM×Tm turns the font size into an effective height for
                            // run.SearchAssembly.
                            PDFMatrix textMatrix = new PDFMatrix(state.CTM);
                            textMatrix.Multiply(state.Tm);
                            PDFPoint scale = textMatrix.GetScaleFactor();
                            PDFTextRun run = new PDFTextRun(contentStreamContainer);
                            run.FontSize = state.FontSize;
                            run.PostScriptFontName = state.AttachPage();
                            run.BuildForm = state.FontDictionary;
                            run.Glyphs = new PDFTextGlyphCollection(glyphs);
                            run.MarkedContentIdentifier = markedContentId;
                            nextOptions.Add(run);
                            SaveAction(run, state);
                            if (extractionContext.SearchAssembly.ContainsKey(state.FontDictionary))
                            {
                                PDFFontMetrics metrics = extractionContext.SearchAssembly[state.FontDictionary];
                                double spaceWidth = metrics.SpaceWidth;
                                // A zero space width, or the NoFillNoStrokeText rendering mode,
                                // falls back to 128 for run.SearchAssembly. BatchBuildDevice uses
                                // its own fallback of 140 for gap detection.
                                if (spaceWidth == 0 || state.TextRenderingMode == PDFTextRenderingMode.NoFillNoStrokeText)
                                {
                                    spaceWidth = 128;
                                }
                                run.SearchAssembly(state.FontSize * scale.Y, spaceWidth);
                                BatchBuildDevice(run, state, metrics, extractionContext.FormatActivity);
                            }
                            // The trailing numbers move Tlm after BatchBuildDevice has already
                            // moved it by the glyph advance. For -100 at size 12, Tlm moves by
                            // 1.2. This runs even when no metrics were cached.
                            if (adjustment != 0)
                            {
                                state.Tlm.Translate(-adjustment * state.FontSize / 1000, 0);
                            }
                        }
                        else
                        {
                            // Plain mode concatenates the decoded strings and drops the numbers,
                            // then adds a single entry for the whole array.
                            StringBuilder builder = new StringBuilder();
                            int index = 0;
                            while (index < textArray.Length)
                            {
                                PDFCosString textItem = textArray[index] as PDFCosString;
                                if (textItem != null)
                                {
                                    string decoded = decoder.ToggleFunction(textItem.BinaryValue);
                                    builder.Append(decoded);
                                }
                                index++;
                            }
                            colorSet.Add(builder.ToString());
                        }
                    }
                }
            }
            else if (extractionContext.FormatActivity.EnableExtendedInformation)
            {
                if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
                {
                    // Only a dictionary at operand index 1 is read for an MCID; operands of any
                    // other kind are skipped.
                    if (objectOperands.Count > 1)
                    {
                        PDFCosDictionary properties = objectOperands[1] as PDFCosDictionary;
                        if (properties != null)
                        {
                            int mcid = properties.PrintSolution(PDFNames.MCID, -1);
                            // The outermost MCID wins. For BDC with MCID 3, then BDC with MCID 5,
                            // then EMC, EMC: the ID stays 3 while the depth goes 1, 2, 1, 0, and
                            // it becomes -1 at the end. Runs in the inner section therefore also
                            // get 3.
                            if (mcid != -1 && markedContentId == -1)
                            {
                                markedContentId = mcid;
                            }
                        }
                    }
                    // A section without an MCID, opened while no ID is active, is not counted.
                    if (markedContentId != -1)
                    {
                        markedContentDepth++;
                    }
                }
                else if (op == PDFContentStreamOperatorType.BeginMarkedContent)
                {
                    // A plain begin is counted only inside an active section, so that its matching
                    // end keeps the depth balanced.
                    if (markedContentDepth > 0)
                    {
                        markedContentDepth++;
                    }
                }
                else if (op == PDFContentStreamOperatorType.EndMarkedContent)
                {
                    if (markedContentDepth > 0)
                    {
                        markedContentDepth--;
                    }
                    // Also reached when the depth was already 0, such as for an ID set by
                    // ListToolbar or by the constructor; that ID is cleared here.
                    if (markedContentDepth == 0)
                    {
                        markedContentId = -1;
                    }
                }
                else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
                {	// Append parameters to the matrix as the CTM of the graphic state
                    HandleConcatenateMatrix(state, doubleOperands);
                }
                else if (op == PDFContentStreamOperatorType.BeginText)
                {
                    HandleBeginText(state);
                }
                else if (op == PDFContentStreamOperatorType.SetTextMatrix)
                {	// Set text line matrix and text matrix
                    HandleSetTextMatrix(state, doubleOperands);
                }
                else if (op == PDFContentStreamOperatorType.MoveTextPosition)
                {	// Move to the start of the next line, offset from the start of this line
                    HandleMoveTextPosition(state, doubleOperands);
                }
                else if (op == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
                {	// Move to the start of the next line, offset from the start of this line
                    HandleMoveTextPositionSetLeading(state, doubleOperands);
                }
                else if (op == PDFContentStreamOperatorType.MoveStartNextTextLine)
                {	// Move to the start of the next line
                    HandleMoveStartNextTextLine(state);
                }
                else if (op == PDFContentStreamOperatorType.SetCharacterSpacing)
                {
                    HandleSetCharacterSpacing(state, doubleOperands);
                }
                else if (op == PDFContentStreamOperatorType.SetWordSpacing)
                {
                    HandleSetWordSpacing(state, doubleOperands);
                }
                else if (op == PDFContentStreamOperatorType.SetTextHorizontalScaling)
                {
                    HandleSetTextHorizontalScaling(state, doubleOperands);
                }
                else if (op == PDFContentStreamOperatorType.SetTextLeading)
                {	// Set the text leading, which is used by 'move to the start of the next line'
                    HandleSetTextLeading(state, doubleOperands);
                }
                else if (op == PDFContentStreamOperatorType.SetTextRendering)
                {
                    HandleSetTextRendering(state, doubleOperands);
                }
                else if (op == PDFContentStreamOperatorType.SetTextRise)
                {
                    HandleSetTextRise(state, doubleOperands);
                }
            }
            lastOperator = op;
        }

        /// <summary>
        /// Decodes one string operand with the cached decoder for the current font, and does
        /// nothing when there is no font or decoder. Plain mode appends the decoded text to
        /// colorSet. Extended mode builds a run carrying runMarkedContentId, adds it to
        /// nextOptions, calls SaveAction, and computes geometry only if metrics are cached for the
        /// font. So a run can be stored without the text and boxes that BatchBuildDevice fills in.
        /// </summary>
        protected internal virtual void HideNode(PDFGraphicsState state, FunctionTable extractionContext, PDFCosString text, PDFContentStreamOperatorType op, int runMarkedContentId)
        {
            byte[] bytes = text.BinaryValue;
            if (state.FontDictionary != null)
            {
                if (extractionContext.OrderNetwork.ContainsKey(state.FontDictionary))
                {
                    NodeProvider decoder = extractionContext.OrderNetwork[state.FontDictionary];
                    if (extractionContext.FormatActivity.EnableExtendedInformation)
                    {
                        List<PDFTextGlyph> glyphs = decoder.FindProject(bytes);
                        PDFMatrix textMatrix = new PDFMatrix(state.CTM);
                        textMatrix.Multiply(state.Tm);
                        PDFPoint scale = textMatrix.GetScaleFactor();
                        PDFTextRun run = new PDFTextRun(contentStreamContainer);
                        run.FontSize = state.FontSize;
                        run.PostScriptFontName = state.AttachPage();
                        run.BuildForm = state.FontDictionary;
                        run.Glyphs = new PDFTextGlyphCollection(glyphs);
                        run.MarkedContentIdentifier = runMarkedContentId;
                        nextOptions.Add(run);
                        SaveAction(run, state);
                        if (extractionContext.SearchAssembly.ContainsKey(state.FontDictionary))
                        {
                            PDFFontMetrics metrics = extractionContext.SearchAssembly[state.FontDictionary];
                            double spaceWidth = metrics.SpaceWidth;
                            if (spaceWidth == 0 || state.TextRenderingMode == PDFTextRenderingMode.NoFillNoStrokeText)
                            {
                                spaceWidth = 128;
                            }
                            run.SearchAssembly(state.FontSize * scale.Y, spaceWidth);
                            BatchBuildDevice(run, state, metrics, extractionContext.FormatActivity);
                            return;
                        }
                    }
                    else
                    {
                        string decoded = decoder.ToggleFunction(bytes);
                        colorSet.Add(decoded);
                    }
                }
            }
        }

        /// <summary>
        /// Called after a run has been added to the list and before its geometry is computed, so an
        /// override sees the decoded glyphs but nothing set by BatchBuildDevice. The base version
        /// does nothing.
        /// </summary>
        protected virtual void SaveAction(PDFTextRun run, PDFGraphicsState state)
        {
        }

        /// <summary>
        /// Fills each glyph's box in unscaled glyph units, then scales it by FontSize/1000 and
        /// moves it through CTM×Tlm, raised by the text rise. It then moves Tlm past the run and,
        /// if the options carry an area, filters the glyphs. Last it rebuilds run.Text, inserting
        /// the SortEmulator(17285) string wherever a gap is wider than the space width.
        /// </summary>
        protected void BatchBuildDevice(PDFTextRun run, PDFGraphicsState state, PDFFontMetrics metrics, PDFTextExtractionOptions options)
        {
            run.FontMetrics = metrics;
            PDFTextGlyphCollection glyphs = run.Glyphs;
            double advance = 0;
            double verticalAdvance = 0;
            double width = 0;
            // An ascent of 1 or less becomes 750, and a descent of 0 or more becomes 0, which puts
            // the bottom of the typographic box on the baseline.
            double ascent = metrics.Ascent > 1 ? metrics.Ascent : 750;
            double descent = metrics.Descent < 0 ? metrics.Descent : 0;
            // At font size 12, scale is 0.012, so a glyph width of 500 becomes 6 before horizontal
            // scaling.
            double scale = state.FontSize / 1000;
            // Holds one (start, width) pair per glyph in unscaled units at indices 2i and 2i+1.
            // The pairs drive the Tlm advance and the gap detection below.
            double[] positions = new double[glyphs.Count * 2];
            PDFMatrix matrix = new PDFMatrix(state.CTM);
            matrix.Multiply(state.Tlm);
            matrix.Translate(0, state.TextRise);
            bool isVertical = metrics.FormatActivity;
            run.FormatActivity = isVertical;
            double previousX = 0;
            int index = 0;
            PDFPoint[] corners, typographicCorners;
            double[] verticalMetrics;
            double displacement;
            while (index < glyphs.Count)
            {
                corners = glyphs[index].GlyphCorners;
                typographicCorners = glyphs[index].TypographicGlyphCorners;
                if (!isVertical)
                {
                    width = metrics.SplitWindow(glyphs[index].AddBuilder);
                    // A glyph with code 32 whose text equals the SortEmulator(17285) string also
                    // gets the word spacing, converted to unscaled units. For word spacing 2 at
                    // size 10, that adds 200.
                    if (glyphs[index].AddBuilder == 32)
                    {
                        if (glyphs[index].Text == TreeNodeStack.SortEmulator(17285))
                        {
                            width = width + state.WordSpacing * 1000 / state.FontSize;
                        }
                    }
                    // The start is advance minus the value in corners[0].lastHandler, read before
                    // the next lines overwrite it. With advance 500 and a stored value of -250,
                    // the start is 750.
                    positions[2 * index] = advance - corners[0].lastHandler;
                    positions[2 * index + 1] = width;
                    // lastHandler gets the scaled, horizontally scaled coordinate, and managerMap
                    // gets the one taken from ascent and descent. GlyphCorners span from the
                    // baseline to the ascent, and TypographicGlyphCorners span from the descent to
                    // the ascent. Corners go from 0 to 3 along the bottom edge and then back along
                    // the top.
                    corners[0].lastHandler = (advance - corners[0].lastHandler) * scale * state.HorizontalScaling;
                    corners[0].managerMap = 0;
                    corners[1].lastHandler = corners[0].lastHandler + width * scale * state.HorizontalScaling;
                    corners[1].managerMap = 0;
                    corners[2].lastHandler = corners[1].lastHandler;
                    corners[2].managerMap = ascent * scale;
                    corners[3].lastHandler = corners[0].lastHandler;
                    corners[3].managerMap = ascent * scale;
                    typographicCorners[0].lastHandler = corners[0].lastHandler;
                    typographicCorners[0].managerMap = descent * scale;
                    typographicCorners[1].lastHandler = corners[1].lastHandler;
                    typographicCorners[1].managerMap = descent * scale;
                    typographicCorners[2].lastHandler = typographicCorners[1].lastHandler;
                    typographicCorners[2].managerMap = ascent * scale;
                    typographicCorners[3].lastHandler = typographicCorners[0].lastHandler;
                    typographicCorners[3].managerMap = ascent * scale;
                    // The advance grows by the width plus the character spacing in unscaled units.
                    // For width 500 and character spacing 1 at size 10, it grows by 600.
                    advance = advance + width + state.CharacterSpacing * 1000 / state.FontSize;
                }
                else
                {
                    // PrintAssistant's array is read at indices 0 to 2. Index 1, doubled, is the
                    // box width, placed so that it is centred on zero. Index 2 gives the box
                    // height. Index 0 gives the advance down the column.
                    verticalMetrics = metrics.PrintAssistant(glyphs[index].AddBuilder);
                    width = verticalMetrics[1] * 2;
                    positions[2 * index] = 0;
                    positions[2 * index + 1] = width;
                    // The value stored in corners[0].lastHandler acts as an offset along the
                    // column, subtracted from the running verticalAdvance.
                    previousX = corners[0].lastHandler;
                    corners[0].lastHandler = -verticalMetrics[1] * scale * state.HorizontalScaling;
                    corners[0].managerMap = (-verticalMetrics[2] + verticalAdvance - previousX) * scale;
                    corners[1].lastHandler = corners[0].lastHandler + width * scale * state.HorizontalScaling;
                    corners[1].managerMap = corners[0].managerMap;
                    corners[2].lastHandler = corners[1].lastHandler;
                    corners[2].managerMap = corners[1].managerMap + verticalMetrics[2] * scale;
                    corners[3].lastHandler = corners[0].lastHandler;
                    corners[3].managerMap = corners[0].managerMap + verticalMetrics[2] * scale;
                    typographicCorners[0].lastHandler = corners[0].lastHandler;
                    typographicCorners[0].managerMap = corners[0].managerMap + (verticalMetrics[0] + verticalMetrics[2]) * scale;
                    typographicCorners[1].lastHandler = corners[1].lastHandler;
                    typographicCorners[1].managerMap = corners[0].managerMap + (verticalMetrics[0] + verticalMetrics[2]) * scale;
                    typographicCorners[2].lastHandler = typographicCorners[1].lastHandler;
                    typographicCorners[2].managerMap = corners[2].managerMap;
                    typographicCorners[3].lastHandler = typographicCorners[0].lastHandler;
                    typographicCorners[3].managerMap = corners[3].managerMap;
                    displacement = verticalMetrics[0];
                    // A zero value at index 0 falls back to the negated index 2 value, so each
                    // glyph still moves along the column.
                    if (displacement == 0)
                    {
                        displacement = -verticalMetrics[2];
                    }
                    verticalAdvance = verticalAdvance + displacement + state.CharacterSpacing * 1000 / state.FontSize;
                }
                // Both corner sets are transformed in place after all their values are set;
                // InsertSpaceGlyph later reads these results.
                matrix.TransformPoints(corners);
                matrix.TransformPoints(typographicCorners);
                index++;
            }
            double totalAdvance = 0;
            if (glyphs.Count > 0)
            {
                // The total is taken before filtering, so Tlm moves past the whole run even if
                // glyphs are filtered out. With a last pair of (1100, 500) at size 12, Tlm moves
                // 19.2. In vertical mode every start is 0, so the total is the last width.
                totalAdvance = positions[positions.Length - 2] + positions[positions.Length - 1];
            }
            state.Tlm.Translate(totalAdvance * scale, 0);
            if (options != null && options.SaveConfig != null)
            {
                positions = FilterGlyphsByArea(glyphs, options.SaveConfig, options.IncludePartialMatches, positions);
            }
            StringBuilder builder = new StringBuilder();
            List<int> spaceIndices = new List<int>();
            // The gap threshold is the font's space width, or 140 when that is 0.
            double spaceWidth = metrics.SpaceWidth;
            if (spaceWidth == 0)
            {
                spaceWidth = 140;
            }
            int position;
            for (position = 0; position < positions.Length; position = position + 2)
            {
                // A separator goes before glyph p/2 when its start is past the previous glyph's
                // start plus width by more than the threshold, and neither glyph's text is already
                // the separator. For a previous pair of (0, 500), a start of 700 and a threshold
                // of 140, the gap is 200, so a separator is added.
                if (position != 0 && positions[position] - (positions[position - 2] + positions[position - 1]) > spaceWidth)
                {
                    if (glyphs[position / 2].Text != TreeNodeStack.SortEmulator(17285))
                    {
                        if (glyphs[(position - 2) / 2].Text != TreeNodeStack.SortEmulator(17285))
                        {
                            builder.Append(TreeNodeStack.SortEmulator(17285));
                            spaceIndices.Add(position / 2);
                        }
                    }
                }
                builder.Append(glyphs[position / 2].Text);
            }
            // Each index is raised by the number of separators already added, to account for the
            // glyphs added by earlier calls. Indices 2 and 5 become 2 and 6.
            int inserted = 0;
            while (inserted < spaceIndices.Count)
            {
                InsertSpaceGlyph(glyphs, spaceIndices[inserted] + inserted);
                inserted++;
            }
            run.Text = builder.ToString();
        }

        /// <summary>
        /// Builds a separator glyph with AddBuilder 0 and CleanMemory 1 that fills the gap between
        /// glyph index-1 and glyph index, in both box kinds, using their transformed X and Y. At
        /// index 0 it spans from X 0 to the left edge of the first glyph. Both cases need a glyph
        /// at index, and the result is handed to ShowPane at that index.
        /// </summary>
        private void InsertSpaceGlyph(PDFTextGlyphCollection glyphs, int index)
        {
            PDFTextGlyph space = new PDFTextGlyph();
            space.Text = TreeNodeStack.SortEmulator(17285);
            space.AddBuilder = 0;
            space.CleanMemory = 1;
            space.GlyphCorners = new PDFPoint[] { new PDFPoint(), new PDFPoint(), new PDFPoint(), new PDFPoint() };
            space.TypographicGlyphCorners = new PDFPoint[] { new PDFPoint(), new PDFPoint(), new PDFPoint(), new PDFPoint() };
            if (index == 0)
            {
                space.GlyphCorners[0].X = 0;
                space.GlyphCorners[0].Y = glyphs[0].GlyphCorners[0].Y;
                space.GlyphCorners[1].X = glyphs[0].GlyphCorners[0].X;
                space.GlyphCorners[1].Y = glyphs[0].GlyphCorners[0].Y;
                space.GlyphCorners[2].X = glyphs[0].GlyphCorners[3].X;
                space.GlyphCorners[2].Y = glyphs[0].GlyphCorners[3].Y;
                space.GlyphCorners[3].X = 0;
                space.GlyphCorners[3].Y = glyphs[0].GlyphCorners[3].Y;
                space.TypographicGlyphCorners[0].X = 0;
                space.TypographicGlyphCorners[0].Y = glyphs[0].TypographicGlyphCorners[0].Y;
                space.TypographicGlyphCorners[1].X = glyphs[0].TypographicGlyphCorners[0].X;
                space.TypographicGlyphCorners[1].Y = glyphs[0].TypographicGlyphCorners[0].Y;
                space.TypographicGlyphCorners[2].X = glyphs[0].TypographicGlyphCorners[3].X;
                space.TypographicGlyphCorners[2].Y = glyphs[0].TypographicGlyphCorners[3].Y;
                space.TypographicGlyphCorners[3].X = 0;
                space.TypographicGlyphCorners[3].Y = glyphs[0].TypographicGlyphCorners[3].Y;
            }
            else
            {
                // The left edge of the separator is the right edge of the previous glyph, corners
                // 1 and 2. Its right edge is the left edge of the next glyph, corners 0 and 3.
                space.GlyphCorners[0].X = glyphs[index - 1].GlyphCorners[1].X;
                space.GlyphCorners[0].Y = glyphs[index - 1].GlyphCorners[1].Y;
                space.GlyphCorners[1].X = glyphs[index].GlyphCorners[0].X;
                space.GlyphCorners[1].Y = glyphs[index].GlyphCorners[0].Y;
                space.GlyphCorners[2].X = glyphs[index].GlyphCorners[3].X;
                space.GlyphCorners[2].Y = glyphs[index].GlyphCorners[3].Y;
                space.GlyphCorners[3].X = glyphs[index - 1].GlyphCorners[2].X;
                space.GlyphCorners[3].Y = glyphs[index - 1].GlyphCorners[2].Y;
                space.TypographicGlyphCorners[0].X = glyphs[index - 1].TypographicGlyphCorners[1].X;
                space.TypographicGlyphCorners[0].Y = glyphs[index - 1].TypographicGlyphCorners[1].Y;
                space.TypographicGlyphCorners[1].X = glyphs[index].TypographicGlyphCorners[0].X;
                space.TypographicGlyphCorners[1].Y = glyphs[index].TypographicGlyphCorners[0].Y;
                space.TypographicGlyphCorners[2].X = glyphs[index].TypographicGlyphCorners[3].X;
                space.TypographicGlyphCorners[2].Y = glyphs[index].TypographicGlyphCorners[3].Y;
                space.TypographicGlyphCorners[3].X = glyphs[index - 1].TypographicGlyphCorners[2].X;
                space.TypographicGlyphCorners[3].Y = glyphs[index - 1].TypographicGlyphCorners[2].Y;
            }
            glyphs.ShowPane(index, space);
        }

        /// <summary>
        /// Walks the glyphs from last to first, counting the corners that lie inside the area. A
        /// glyph is kept when all four corners are inside. With includePartial, one corner is
        /// enough, and counting stops at the first hit. A kept glyph's pair goes into the returned
        /// array, and every other glyph index is passed to glyphs.SortEmulator.
        /// </summary>
        private double[] FilterGlyphsByArea(PDFTextGlyphCollection glyphs, PDFStandardRectangle area, bool includePartial, double[] positions)
        {
            int insideCount = 0;
            List<double> kept = new List<double>(positions.Length);
            int index = glyphs.Count - 1;
            for (; index >= 0; index--)
            {
                insideCount = 0;
                int cornerIndex = 0;
                while (cornerIndex < glyphs[index].GlyphCorners.Length)
                {
                    if (area.IsPointInRectangle(glyphs[index].GlyphCorners[cornerIndex]))
                    {
                        insideCount++;
                        if (includePartial)
                        {
                            break;
                        }
                    }
                    cornerIndex++;
                }
                if (insideCount == 4 || (insideCount > 0 & includePartial))
                {
                    // Inserting at positions 0 and 1 keeps each pair's order and the original
                    // glyph order. Keeping glyphs 3 and then 1 gives [s1, w1, s3, w3].
                    kept.Insert(0, positions[2 * index]);
                    kept.Insert(1, positions[2 * index + 1]);
                }
                else
                {
                    glyphs.SortEmulator(index);
                }
            }
            positions = kept.ToArray();
            // Shifts every start so that the first kept glyph starts at 0 and leaves widths
            // unchanged: [300, 500, 900, 400] becomes [0, 500, 600, 400]. When nothing is kept, an
            // empty array is returned.
            if (positions.Length != 0)
            {
                double offset = positions[0];
                index = 0;
                for (; index < positions.Length; index = index + 2)
                {
                    positions[index] = positions[index] - offset;
                }
            }
            return positions;
        }
    }
}
