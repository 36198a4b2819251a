/*
 * Walks a PDF page content stream operator by operator, keeping a stack of graphics states, and
 * turns text-showing operators into PDFTextRun objects whose glyphs carry four corner points and
 * whose Text holds the decoded characters. Selecting a font fills per-font renderer and metrics
 * caches in a GlyphExtractionContext that every parser of the page shares. Text operators then ask
 * the cached Server for glyphs, and when metrics exist ComputeGlyphPositions places them, advances
 * the text line matrix, can filter them by a rectangle and inserts synthetic spaces at wide gaps.
 * Form XObjects are parsed by a nested PDFGlyphColorExtractor that starts from a copy of the
 * current state, and its runs are appended here. PDFGlyphColorExtractor adds color and line-style
 * tracking and sets each run's brush and pen.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using System;
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Helper class used to scan the content stream.
    /// It parses operators and text elements, computing glyph positions and sizes.
    /// </summary>
    internal class PDFGlyphExtractor : PDFContentParser
    {
        /// <summary>
        /// Runs collected from this stream in drawing order, including runs appended from nested
        /// forms at the point where the form is invoked.
        /// </summary>
        protected List<PDFTextRun> textRuns;
        private PDFContentStreamOperatorType lastOperator;

        public PDFGlyphExtractor():base()
        {
            textRuns = new List<PDFTextRun>();
            lastOperator = PDFContentStreamOperatorType.Stroke;
        }
        /// <summary>
        /// Used for form XObjects, so the nested parse starts from the caller's CTM, font and text
        /// settings rather than from a fresh state.
        /// </summary>
        internal PDFGlyphExtractor(PDFGraphicsState state):base(state)
        {
            textRuns = new List<PDFTextRun>();
            lastOperator = PDFContentStreamOperatorType.Stroke;
        }
      
        internal List<GARSALIX.Components.PDF4NET.Content.PDFTextRun> TextRuns
        {
            get
            {
                return textRuns;
            }
        }
        /// <summary>
        /// Handles an operator. 
        /// The operator is delivered together with operands (arguments)
        /// </summary>
        /// <param name="op">the operator to be processed</param>
        /// <param name="doubleOperands">array of double operands</param>
        /// <param name="objectOperands">array of operands containing PDFCosObjects</param>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            // Operators rejected by IsValidOperator are dropped without touching any state or
            // lastOperator.
            if (!IsValidOperator(op, doubleOperands, objectOperands))
                return;
            GlyphExtractionContext extractionContext = (context as GlyphExtractionContext);
            // The top of the stack is read before any push or pop, and each handler below edits
            // this object in place, so a change lasts until the matching restore pops the state.
            PDFGraphicsState GraphicsState = graphicsState.Peek();

            // Save pushes a copy, so later edits go to the copy and restore brings back the
            // earlier object unchanged.
            if (op == PDFContentStreamOperatorType.SaveGraphicsState)
                graphicsState.Push(new PDFGraphicsState(GraphicsState));
            else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
                graphicsState.Pop();

            else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
                HandleConcatenateMatrix(GraphicsState, doubleOperands);


            else if (op == PDFContentStreamOperatorType.BeginText)
                HandleBeginText(GraphicsState);
            else if (op == PDFContentStreamOperatorType.SetTextMatrix)
                HandleSetTextMatrix(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.MoveTextPosition)
                HandleMoveTextPosition(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
                HandleMoveTextPositionSetLeading(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.MoveStartNextTextLine)
                HandleMoveStartNextTextLine(GraphicsState);
            else if (op == PDFContentStreamOperatorType.SetCharacterSpacing)
                HandleSetCharacterSpacing(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetWordSpacing)
                HandleSetWordSpacing(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetTextHorizontalScaling)
                HandleSetTextHorizontalScaling(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetTextLeading)
                HandleSetTextLeading(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetTextRendering)
                HandleSetTextRendering(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetTextRise)
                HandleSetTextRise(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // Inline image data is read through HandleInlineImage against the current
                // resources; this class produces only text runs.
                PDFVisualImage image = HandleInlineImage(new PDFContentStreamContainer(extractionContext.Resources as PDFCosDictionaryContainer), null, false);
            }
            else if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                extractionContext = (context as GlyphExtractionContext);
                PDFCosDictionary resources = extractionContext.Resources;
                PDFCosName name = objectOperands[0] as PDFCosName;
                // The name is looked up in the current resources, and a missing XObject is
                // skipped.
                PDFCosStream xObject = FindXObjectInResources(resources, name);
                if (xObject != null)
                {
                    // Only Form XObjects are descended into, and only when the form is not already
                    // on the Parent chain of the resources being parsed, which keeps a form that
                    // draws itself, directly or through another form, from recursing without end.
                    if (xObject.DetachIcon(StubEventArgs.EnableReference(484), "") == "Form" && !IsFormInUse(resources, xObject))
                    {
                        PDFCosArray matrix = xObject[PDFNames.Matrix] as PDFCosArray;
                        if (matrix != null)
                        {
                            // A copy of the state takes the form Matrix, so the state on the stack
                            // keeps its own CTM once the form has been parsed.
                            PDFMatrix MatFormMatrix = new PDFMatrix(matrix.ClearDevice());

                            GraphicsState = new PDFGraphicsState(GraphicsState);
                            GraphicsState.CTM.Multiply(MatFormMatrix);
                        }

                        PDFGlyphColorExtractor helper;
                        helper = new PDFGlyphColorExtractor(GraphicsState);
                        // Linking the form to the current resources gives IsFormInUse a chain to
                        // walk from any nested form call, and the link is removed as soon as the
                        // form has been parsed.
                        xObject[PDFNames.Parent] = resources;

                        // While the form is parsed, font, XObject and color space lookups go
                        // through the form stream itself. The original resources are restored
                        // afterwards so later operators in this stream resolve against them.
                        extractionContext.Resources = xObject;
                        helper.Context = extractionContext;
                        helper.ParseContent(xObject.DecodedStream, true, true);
                        xObject[PDFNames.Parent] = null;

                        extractionContext.Resources = resources;
                        // Runs from the form are appended after the runs collected so far, so
                        // drawing order is kept.
                        for (int i = 0; i < helper.TextRuns.Count; i++)
                            textRuns.Add(helper.TextRuns[i]);
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.SetTextFontAndSize)
            {
                extractionContext = (context as GlyphExtractionContext);
                // The font name is the first operand and the size the second; the size is stored
                // even if the font cannot be found.
                GraphicsState.FontSize = doubleOperands[1];
                PDFCosName fontName = objectOperands[0] as PDFCosName;
                // A name operand that is not a PDFCosName gives an empty font ID.
                GraphicsState.FontDictionaryID = (fontName != null ? fontName.Value : "");
                GraphicsState.FontDictionary = FindFontInResources(extractionContext.Resources, fontName);
                if (GraphicsState.FontDictionary != null)
                {
                    // Renderers and metrics are cached per font dictionary in the shared context,
                    // so a font used again, here or in a nested form, reuses them. A null result
                    // from BuildMenu is not stored, so it is tried again on the next font
                    // selection. Text in that font gets glyphs but no positions and no Text.
                    if (!extractionContext.FontRenderers.ContainsKey(GraphicsState.FontDictionary))
                        extractionContext.FontRenderers[GraphicsState.FontDictionary] = new Server(GraphicsState.FontDictionary, extractionContext.Encodings);
                    if (!extractionContext.FontMetrics.ContainsKey(GraphicsState.FontDictionary))
                    {
                        PDFFontMetrics metrics = PDFFontMetrics.BuildMenu(GraphicsState.FontDictionary, extractionContext.FontRenderers[GraphicsState.FontDictionary].EnableReference);
                        if (metrics != null)
                            extractionContext.FontMetrics[GraphicsState.FontDictionary] = metrics;
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.ShowText)
            {
                // A single string gives one run.
                PDFCosString cosString = objectOperands[0] as PDFCosString;
                AddTextRun(GraphicsState, context as GlyphExtractionContext, cosString, op);
            }
            else if (op == PDFContentStreamOperatorType.ShowText3)
            {
                // Moves to the start of the next line before showing the string.
                HandleMoveStartNextTextLine(GraphicsState);
                PDFCosString cosString = objectOperands[0] as PDFCosString;
                AddTextRun(GraphicsState, context as GlyphExtractionContext, cosString, op);
            }
            else if (op == PDFContentStreamOperatorType.ShowText4)
            {
                // Word and character spacing are set before the move, so the new spacing already
                // applies to this string.
                GraphicsState.WordSpacing = doubleOperands[1];
                GraphicsState.CharacterSpacing = doubleOperands[2];
                HandleMoveStartNextTextLine(GraphicsState);
                PDFCosString cosString = objectOperands[0] as PDFCosString;
                AddTextRun(GraphicsState, context as GlyphExtractionContext, cosString, op);
            }
            else if (op == PDFContentStreamOperatorType.ShowText2)
            {
                // The whole array becomes one run. Numbers between strings shift the glyphs that
                // follow them, and the array is skipped when no font or renderer is known.
                PDFCosArray cosArray = objectOperands[0] as PDFCosArray;
                extractionContext = (context as GlyphExtractionContext);
                if (GraphicsState.FontDictionary != null)
                {
                    if (extractionContext.FontRenderers.ContainsKey(GraphicsState.FontDictionary))
                    {
                        List<PDFTextGlyph> cacheList = new List<PDFTextGlyph>();
                        Server renderer = extractionContext.FontRenderers[GraphicsState.FontDictionary];
                        // counter is the running total of every number seen so far, and it is
                        // written into each glyph's first corner X as a temporary offset that
                        // ComputeGlyphPositions subtracts from the advance. offsetSum keeps only
                        // the numbers after the latest string. For [(A) -250 (B) 100], A gets
                        // offset 0 and B gets -250, while counter ends at -150 and offsetSum at
                        // 100.
                        double counter = 0;
                        double offsetSum = 0;
                        for (int i = 0; i < cosArray.Length; i++)
                        {
                            PDFCosString cosString = cosArray[i] as PDFCosString;
                            if (cosString != null)
                            {
                                List<PDFTextGlyph> localGlyphs = renderer.UpdateLine(cosString.BinaryValue);
                                for (int j = 0; j < localGlyphs.Count; j++)
                                    localGlyphs[j].GlyphCorners[0].X = counter;
                                offsetSum = 0;
                                cacheList.AddRange(localGlyphs);
                            }
                            else
                            {
                                PDFCosNumber cosNumber = cosArray[i] as PDFCosNumber;
                                if (cosNumber != null)
                                {
                                    counter += cosNumber.Value;
                                    offsetSum += cosNumber.Value;
                                }

                            }
                        }

                        // Same run construction as in AddTextRun, built over the glyphs of all
                        // strings in the array.
                        PDFMatrix tempMatrix = new PDFMatrix(GraphicsState.CTM);
                        tempMatrix.Multiply(GraphicsState.Tm);
                        PDFPoint scaleFactors = tempMatrix.BuildImage();
                        PDFTextRun write = new PDFTextRun();
                        write.FontSize = GraphicsState.FontSize;
                        write.TransformedFontSize = GraphicsState.FontSize * scaleFactors.Y;
                        write.PostScriptFontName = GraphicsState.LoadLine();
                        write.HideMenu = GraphicsState.FontDictionary;
                        write.Glyphs = new PDFTextGlyphCollection(cacheList);
                        // The run is kept even when no metrics exist for the font; it then has no
                        // computed positions or Text.
                        textRuns.Add(write);
                        ApplyTextStyle(write, GraphicsState);
                        if (extractionContext.FontMetrics.ContainsKey(GraphicsState.FontDictionary))
                        {
                            PDFFontMetrics selectedFont = extractionContext.FontMetrics[GraphicsState.FontDictionary];
                            ComputeGlyphPositions(write, GraphicsState, selectedFont, extractionContext.ExtractionOptions);
                        }
                        // ComputeGlyphPositions only advances the line matrix to the end of the
                        // last glyph, so numbers after the last string are applied here. For
                        // example, a trailing -200 at font size 10 translates it by 2.
                        if (offsetSum != 0)
                            GraphicsState.Tlm.Translate(-offsetSum * GraphicsState.FontSize / 1000, 0);
                    }
                }
            }
            this.lastOperator = op;
        }
        /// <summary>
        /// Adds to the result (extracted text) the glyphs of the text read
        /// </summary>
        /// <param name="state">the current graphics state</param>
        /// <param name="extractionContext">the context holding the resources dictionary for current content stream</param>
        /// <param name="cosString">the text string</param>
        /// <param name="op">the operator that shows the text</param>
        protected internal virtual void AddTextRun(PDFGraphicsState state, GlyphExtractionContext extractionContext, PDFCosString cosString, PDFContentStreamOperatorType op)
        {
            // Produces a run only when a font was selected and has a cached renderer; otherwise
            // the string is dropped and the text position does not move.
            byte[] text;
            // Add the glyphs of the text String to the result
            text = cosString.BinaryValue;
            if (state.FontDictionary != null)
            {
                if (extractionContext.FontRenderers.ContainsKey(state.FontDictionary))
                {
                    // The cached renderer turns the raw string bytes into glyphs; their positions
                    // are filled in later by ComputeGlyphPositions.
                    List<PDFTextGlyph> localGlyphs = extractionContext.FontRenderers[state.FontDictionary].UpdateLine(text);
                    // TransformedFontSize scales the nominal size by the Y value that BuildImage
                    // returns for the CTM combined with the text matrix.
                    PDFMatrix tempMatrix = new PDFMatrix(state.CTM);
                    tempMatrix.Multiply(state.Tm);
                    PDFPoint scaleFactors = tempMatrix.BuildImage();
                    PDFTextRun write = new PDFTextRun();
                    write.FontSize = state.FontSize;
                    write.TransformedFontSize = state.FontSize * scaleFactors.Y;
                    write.PostScriptFontName = state.LoadLine();
                    write.HideMenu = state.FontDictionary;
                    write.Glyphs = new PDFTextGlyphCollection(localGlyphs);
                    textRuns.Add(write);
                    // Style is applied before positions so it is set even when metrics are
                    // missing.
                    ApplyTextStyle(write, state);
                    if (extractionContext.FontMetrics.ContainsKey(state.FontDictionary))
                    {
                        PDFFontMetrics selectedFont = extractionContext.FontMetrics[state.FontDictionary];
                        ComputeGlyphPositions(write, state, selectedFont, extractionContext.ExtractionOptions);
                    }
                }
            }
        }
        /// <summary>
        /// Hook called for every new run. It does nothing here; PDFGlyphColorExtractor overrides it
        /// to set the run's brush and pen.
        /// </summary>
        protected virtual void ApplyTextStyle(PDFTextRun textRun, PDFGraphicsState state)
        {
        }
        /// <summary>
        /// Follows Parent links from resources and returns true when xObject is on the chain; the
        /// visited set ends the walk if the chain loops. When form F is parsed its resources are F
        /// itself, so a call to F from inside F matches on the first step.
        /// </summary>
        private static bool IsFormInUse(PDFCosDictionary resources, PDFCosStream xObject)
        {
            HashSet<PDFCosDictionary> visited = new HashSet<PDFCosDictionary>();
            PDFCosDictionary current = resources;
            while (current != null && visited.Add(current))
            {
                if (object.ReferenceEquals(current, xObject))
                    return true;
                current = current[PDFNames.Parent] as PDFCosDictionary;
            }
            return false;
        }
        /// <summary>
        /// Works in glyph units (thousandths of the font size). widths holds a start and width pair
        /// per glyph, which is used to advance the line matrix, filter glyphs and detect gaps,
        /// while each glyph's corners are rewritten in place into the rendering matrix's space.
        /// </summary>
        protected void ComputeGlyphPositions(PDFTextRun textRun, PDFGraphicsState state, PDFFontMetrics fontMetrics, PDFTextExtractionOptions options)
        {
            PDFTextGlyphCollection glyphs = textRun.Glyphs;
            double offsetSum = 0;
            double width = 0;
            // Metrics whose ascent is 1 or less are replaced by 750 glyph units, so every glyph
            // box still has a height.
            double ascent = fontMetrics.Ascent > 1 ? fontMetrics.Ascent : 750.0;
            // Converts glyph units to text space; font size 12 gives 0.012.
            double scale = state.FontSize / 1000;
            double[] widths = new double[glyphs.Count * 2];
            // Built from the CTM, the line matrix and the text rise, so glyph positions are
            // relative to the line matrix, which is advanced once the whole run has been placed.
            PDFMatrix textRenderingMatrix = new PDFMatrix(state.CTM);
            textRenderingMatrix.Multiply(state.Tlm);
            textRenderingMatrix.Translate(0, state.TextRise);
            PDFPoint[] glyphCorners = null;
            for (int i = 0; i < glyphs.Count; i++)
            {
                glyphCorners = glyphs[i].GlyphCorners;
                width = fontMetrics.DetachMenuItem(glyphs[i].PrintDatabase);
                // word spacing nu se intinde pana la delimitatorii de cuvinte, 
                // ci numai dupa spatii unitare (cod 32)
                if (glyphs[i].PrintDatabase == 32)
                {
                    if (glyphs[i].Text == " ")
                        width += state.WordSpacing * 1000 / state.FontSize;
                }

                // The start is the advance so far minus the offset stored in the first corner.
                // With widths 500 for A and an offset of -250 on B, B starts at 750.
                widths[2 * i] = offsetSum - glyphCorners[0].X;
                widths[2 * i + 1] = width;

                // The corners are, in order, bottom-left, bottom-right, top-right and top-left.
                // The box runs from the baseline to the ascent, in text space before the
                // transform.
                glyphCorners[0].X = (offsetSum - glyphCorners[0].X) * scale * state.HorizontalScaling;
                glyphCorners[0].Y = 0;

                glyphCorners[1].X = glyphCorners[0].X + width * scale * state.HorizontalScaling;
                glyphCorners[1].Y = 0;

                glyphCorners[2].X = glyphCorners[1].X;
                glyphCorners[2].Y = ascent * scale;

                glyphCorners[3].X = glyphCorners[0].X;
                glyphCorners[3].Y = ascent * scale;

                // Character spacing is converted to glyph units and added after every glyph,
                // spaces included; a spacing of 0.5 at size 10 adds 50.
                offsetSum = offsetSum + width + state.CharacterSpacing * 1000 / state.FontSize;

                // Transforms the glyph's own corner array in place.
                textRenderingMatrix.TransformPoints(glyphCorners);
            }

            // The line matrix moves to the end of the last glyph, its start plus its width. For
            // A(500) then B(600) offset -250 at size 10, B ends at 1350, so the translation is
            // 13.5 times HorizontalScaling.
            double wTlTranslation = 0.0;
            if (glyphs.Count > 0)
                wTlTranslation = widths[widths.Length - 2] + widths[widths.Length - 1];
            state.Tlm.Translate(wTlTranslation * scale * state.HorizontalScaling, 0);

            //update "widths": first element must be 0 and all others need subtract the first element
            if (options != null && options.RegisterPath != null)
                widths = FilterGlyphs(glyphs, options.RegisterPath, options.IncludePartialMatches, widths);

            StringBuilder buf = new StringBuilder();
            //to find "bookmarked" widths
            List<int> bookmarkedWidths = new List<int>();

            // When a glyph starts more than 170 glyph units past the end of the previous one, a
            // space goes into Text unless either neighbour already is a space. In the example
            // above the gap is 750 - 500 = 250, which gives "A B".
            for (int i = 0; i < widths.Length; i += 2)
            {
                //if space is bigger than 1.70 (char space needs remain to be added) - add a space
                if (i != 0 && ((widths[i] - (widths[i - 2] + widths[i - 1])) > 170.0))
                    if (glyphs[i / 2].Text != " " && glyphs[(i - 2) / 2].Text != " ")
                    {
                        buf.Append(" ");
                        bookmarkedWidths.Add(i / 2);
                    }

                buf.Append(glyphs[i / 2].Text);
            }
            //insert space glyphs at the bookmarked positions
            for (int i = 0; i < bookmarkedWidths.Count; i++)
                InsertSpaceGlyph(glyphs, bookmarkedWidths[i] + i);
            textRun.Text = buf.ToString();
        }
        /// <summary>
        /// The space glyph's box fills the gap between its neighbours, using their already
        /// transformed corners: its left side comes from the previous glyph's right corners and its
        /// right side from the next glyph's left corners.
        /// </summary>
        private void InsertSpaceGlyph(PDFTextGlyphCollection glyphs, int index)
        {
            PDFTextGlyph glyph = new PDFTextGlyph();
            glyph.Text = " ";
            glyph.PrintDatabase = 0;
            glyph.SortIcon = 1;
            glyph.GlyphCorners = new
                 PDFPoint[] { new PDFPoint(), new PDFPoint(), new PDFPoint(), new PDFPoint() };

            // At the start of the run the box spans from x 0 to the first glyph's left edge, at
            // that glyph's heights.
            if (index == 0)
            {
                glyph.GlyphCorners[0].X = 0; glyph.GlyphCorners[0].Y = glyphs[0].GlyphCorners[0].Y;
                glyph.GlyphCorners[1].X = glyphs[0].GlyphCorners[0].X; glyph.GlyphCorners[1].Y = glyphs[0].GlyphCorners[0].Y;
                glyph.GlyphCorners[2].X = glyphs[0].GlyphCorners[3].X; glyph.GlyphCorners[2].Y = glyphs[0].GlyphCorners[3].Y;
                glyph.GlyphCorners[3].X = 0; glyph.GlyphCorners[3].Y = glyphs[0].GlyphCorners[3].Y;
            }
            else
            {
                glyph.GlyphCorners[0].X = glyphs[index - 1].GlyphCorners[1].X;
                glyph.GlyphCorners[0].Y = glyphs[index - 1].GlyphCorners[1].Y;
                glyph.GlyphCorners[1].X = glyphs[index].GlyphCorners[0].X;
                glyph.GlyphCorners[1].Y = glyphs[index].GlyphCorners[0].Y;
                glyph.GlyphCorners[2].X = glyphs[index].GlyphCorners[3].X;
                glyph.GlyphCorners[2].Y = glyphs[index].GlyphCorners[3].Y;
                glyph.GlyphCorners[3].X = glyphs[index - 1].GlyphCorners[2].X;
                glyph.GlyphCorners[3].Y = glyphs[index - 1].GlyphCorners[2].Y;
            }

            glyphs.IncreaseForm(index, glyph);
        }
        /// <summary>
        /// Works from the last glyph back to the first. Insert at 0 and 1 puts each kept pair in
        /// front of those already taken, so the pairs keep their original order.
        /// </summary>
        private double[] FilterGlyphs(PDFTextGlyphCollection glyphs, GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle rectangle, bool includePartialMatches, double[] widths)
        {
            int i, j;
            int matched = 0;
            List<double> newWidths = new List<double>(widths.Length);
            for (i = glyphs.Count - 1; i >= 0; i--)
            {
                matched = 0;
                // In partial mode the first corner found inside is enough, so the loop stops
                // there; otherwise every corner is counted.
                for (j = 0; j < glyphs[i].GlyphCorners.Length; j++)
                {
                    if (rectangle.IsPointInRectangle(glyphs[i].GlyphCorners[j]))
                    {
                        matched++;
                        if (includePartialMatches)
                            break;
                    }
                }
                // Full mode keeps a glyph only when all four corners lie inside; partial mode
                // keeps it when any corner does. A glyph with two corners inside is kept only in
                // partial mode.
                if (matched == 4 || ((matched > 0) & includePartialMatches))
                {
                    newWidths.Insert(0, widths[2 * i]);
                    newWidths.Insert(1, widths[2 * i + 1]);
                }
                else
                    glyphs.EnableReference(i);
            }
            widths = newWidths.ToArray();
            // Starts are rebased on the first kept start, and widths are left as they are: starts
            // 750 and 1400 become 0 and 650.
            if (widths.Length != 0)
            {
                double firstOld = widths[0];
                for (i = 0; i < widths.Length; i += 2)
                    widths[i] = widths[i] - firstOld;
            }
            return widths;
        }


    }
    /// <summary>
    /// Supplementary parser that also tracks colors and line styles of the extracted text
    /// </summary>
    internal class PDFGlyphColorExtractor : PDFGlyphExtractor
    {
        public PDFGlyphColorExtractor():base()
        {
        }


        internal PDFGlyphColorExtractor(PDFGraphicsState state):base(state)
        {
        }

        /// <summary>
        /// Handles an operator. 
        /// The operator is delivered together with operands (arguments)
        /// </summary>
        /// <param name="op">
        /// the operator to be processed
        /// </param>
        /// <param name="doubleOperands">
        /// array of double operands
        /// </param>
        /// <param name="objectOperands">
        /// array of operands containing PDFCosObjects
        /// </param>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, System.Collections.Generic.List<PDFCosObject> objectOperands)
        {
            if (!IsValidOperator(op, doubleOperands, objectOperands))
                return;
            GlyphExtractionContext extractionContext = (context as GlyphExtractionContext);

            PDFGraphicsState GraphicsState = graphicsState.Peek();
            if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
                HandleSetStrokeColorSpace(GraphicsState, extractionContext.Resources, objectOperands[0] as PDFCosName);
            else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
                HandleSetFillColorSpace(GraphicsState, extractionContext.Resources, objectOperands[0] as PDFCosName);
            else if (op == PDFContentStreamOperatorType.SetStrokeColor || op == PDFContentStreamOperatorType.SetStrokeColorN)
                HandleSetStrokeColor(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetFillColor || op == PDFContentStreamOperatorType.SetFillColorN)
                HandleSetFillColor(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetRgbStroke)
                HandleSetRgbStroke(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetRgbFill)
                HandleSetRgbFill(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetCmykStroke)
                HandleSetCmykStroke(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetCmykFill)
                HandleSetCmykFill(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetGrayStroke)
                HandleSetGrayStroke(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetGrayFill)
                HandleSetGrayFill(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
                HandleConcatenateMatrix(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetLineWidth)
                HandleSetLineWidth(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetLineCap)
                HandleSetLineCap(GraphicsState, doubleOperands);
            else if (op == PDFContentStreamOperatorType.SetLineJoin)
                HandleSetLineJoin(GraphicsState, doubleOperands);

            else
                base.HandleOperator(op, doubleOperands, objectOperands);
        }
        /// <summary>
        /// Fill modes set the run's Brush and stroke modes set its Pen, and fill-and-stroke modes
        /// set both. Any other rendering mode leaves both untouched, as does a missing color space
        /// or color. Pattern color spaces get a pattern brush or pen from the NavigateLine result
        /// cast to PDFPatternColor.
        /// </summary>
        protected override void ApplyTextStyle(PDFTextRun textRun, PDFGraphicsState state)
        {
            if (state.TextRenderingMode == PDFTextRenderingMode.FillText ||
                state.TextRenderingMode == PDFTextRenderingMode.FillAndClipText ||
                                       state.TextRenderingMode == PDFTextRenderingMode.FillStrokeText ||
                                       state.TextRenderingMode == PDFTextRenderingMode.FillStrokeAndClipText)
            {
                if (state.FillColorSpace != null)
                {
                    if (state.FillColor != null)
                    {
                        if (state.FillColorSpace.Type == GARSALIX.Components.PDF4NET.Graphics.PDFColorSpaceType.Pattern)
                        {
                            PDFPatternColor patternColor = state.FillColorSpace.NavigateLine(state.FillColor) as PDFPatternColor;
                            textRun.Brush = new PDFPatternBrush(patternColor);
                        }
                        else
                            textRun.Brush = new PDFBrush(state.FillColorSpace.NavigateLine(state.FillColor));
                    }
                }
            }
            if (state.TextRenderingMode == PDFTextRenderingMode.StrokeText ||
                                       state.TextRenderingMode == PDFTextRenderingMode.StrokeAndClipText ||
                                      state.TextRenderingMode == PDFTextRenderingMode.FillStrokeText ||
                                       state.TextRenderingMode == PDFTextRenderingMode.FillStrokeAndClipText)
            {
                if (state.StrokeColorSpace != null)
                {
                    if (state.StrokeColor != null)
                    {
                        if (state.StrokeColorSpace.Type == GARSALIX.Components.PDF4NET.Graphics.PDFColorSpaceType.Pattern)
                        {
                            PDFPatternColor patternColor = state.StrokeColorSpace.NavigateLine(state.StrokeColor) as PDFPatternColor;

                            textRun.Pen = new PDFPatternPen(patternColor, state.LineWidth);
                        }
                        else
                            textRun.Pen = new PDFPen(state.StrokeColorSpace.NavigateLine(state.StrokeColor), state.LineWidth);
                        // Cap and join are copied for pattern and plain pens alike.
                        textRun.Pen.LineCap = state.LineCap;
                        textRun.Pen.LineJoin = state.LineJoin;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Context shared by the parsers while extracting glyphs from a page
    /// </summary>
    /// 
    internal class GlyphExtractionContext
    {
        private PDFCosDictionary resources;
        /// <summary>
        /// Both caches are keyed by the font dictionary object used in the state's FontDictionary.
        /// </summary>
        private Dictionary<PDFCosDictionary, Server> fontRenderers;
        private Dictionary<PDFCosDictionary, GARSALIX.Components.PDF4NET.Graphics.PDFFontMetrics> fontMetrics;
        private PDFEncodingCollection encodings;
        private PDFTextExtractionOptions extractionOptions;
        internal GlyphExtractionContext(PDFCosDictionary resources)
        {
            this.resources = resources;
            fontRenderers = new Dictionary<PDFCosDictionary, Server>();
            fontMetrics = new Dictionary<PDFCosDictionary, PDFFontMetrics>();
        }
        internal PDFCosDictionary Resources
        {
            get
            {
                return resources;
            }
            set
            {
                resources = value;
            }
        }
        internal Dictionary<PDFCosDictionary, Server> FontRenderers
        {
            get
            {
                return fontRenderers;
            }
        }
        internal Dictionary<PDFCosDictionary, PDFFontMetrics> FontMetrics
        {
            get
            {
                return fontMetrics;
            }
        }
        internal PDFEncodingCollection Encodings
        {
            get
            {
                return encodings;
            }
            set
            {
                encodings = value;
            }
        }
        internal PDFTextExtractionOptions ExtractionOptions
        {
            get
            {
                return extractionOptions;
            }
            set
            {
                extractionOptions = value;
            }
        }
    }
    internal enum ContentConversionStep
    {
        First = 0,
        Second = 1,
        Third = 2,
        Fourth = 3,
        Fifth = 4,
        Sixth = 5,
    }
}
