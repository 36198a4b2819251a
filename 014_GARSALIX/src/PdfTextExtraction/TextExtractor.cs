/*
 * Walks a content stream token by token and turns its text-showing operators into TextRun objects
 * that carry per-glyph bounding boxes. The extractor keeps a stack of graphics states and a stack
 * of pending operands. ExtractTextRuns pushes every non-operator token as raw bytes. When an
 * operator arrives, ProcessOperator dispatches it to a handler that pops the operands it needs and
 * then updates the current GraphicsState2 or emits a run; the operands left over are cleared
 * afterwards. Form XObjects are walked by a child extractor that shares the font cache and the set
 * of forms being walked, and whose CTM starts from the parent's.
 */
using System;
using App.Pdf.PageMerging;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using PdfCore;
using AnnotationAppearance;
using PdfUtilities;
using PdfFonts;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.PDFRender4NET.Exceptions;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.PDFRender4NET;


namespace PdfTextExtraction
{
    /// <summary>
    /// One instance serves one content stream. State set by one operator (font, spacing, matrices)
    /// is read by later ones, so operators must be fed in stream order.
    /// </summary>
    internal class TextExtractor : IDisposable
    {
        /// <summary>
        /// Never empty: the constructor pushes an initial state and RestoreGraphicsState refuses to
        /// pop the last one, so CurrentGraphicsState always has a state to peek at.
        /// </summary>
        private Stack graphicsStates;
        private bool disposed;
        private byte[] content;
        private PDFDictionary resources;
        /// <summary>
        /// Supplied by the caller and shared with child extractors for forms. Keys are the font
        /// object's source id, written as an invariant-culture string.
        /// </summary>
        private Hashtable fontCache;
        private Hashtable localCache;
        /// <summary>
        /// Raw token bytes that wait for the next operator, with the last operand on top, so
        /// handlers pop operands in reverse order of their appearance.
        /// </summary>
        private Stack operands;
        /// <summary>
        /// Ids of the form XObjects whose content is being walked right now. Child extractors share
        /// this set by reference, so a form that invokes itself, directly or through other forms,
        /// is not entered again.
        /// </summary>
        private HashSet<string> activeForms;
        /// <summary>
        /// Set by the ID handler and read straight afterwards by SkipInlineImage, for the same
        /// inline image.
        /// </summary>
        private bool inlineImageAscii85;

        public TextExtractor(byte[] content, PDFDictionary resources, Hashtable fontCache)
        {
            this.resources = resources;
            this.content = content;
            this.fontCache = fontCache;
            this.operands = new Stack(8);
            this.localCache = new Hashtable();
            this.activeForms = new HashSet<string>();
            this.graphicsStates = new Stack();
            GraphicsState2 initialState = new GraphicsState2();
            this.graphicsStates.Push(initialState);
        }

        /// <summary>
        /// Peeks without popping; the handlers change the returned state object through its setters
        /// and matrices.
        /// </summary>
        public GraphicsState2 CurrentGraphicsState() =>
            (this.graphicsStates.Peek() as GraphicsState2);

        /// <summary>
        /// Runs come out in the order their show-text operators appear, and the runs from a form
        /// are placed at the point where that form is invoked.
        /// </summary>
        internal List<TextRun> ExtractTextRuns()
        {
            List<TextRun> result = new List<TextRun>();
            try
            {
                int position = 0;
                // The first peek starts at offset 0. After each token, position has been moved
                // past it by ParseTypedToken, or past inline image data by SkipInlineImage, and
                // the next peek starts there.
                App.Rendering.PdfObjectKind tokenKind = App.Rendering.PdfLexer.PeekTokenType(this.content, 0);
                while (tokenKind != App.Rendering.PdfObjectKind.EndOfData)
                {
                    byte[] contentByte = App.Rendering.PdfLexer.ParseTypedToken(tokenKind, this.content, position, out position);
                    if (tokenKind == App.Rendering.PdfObjectKind.Operator)
                    {
                        PdfGraphicOperator val =
                            Compression.Modes.OperatorParser.ParseOperator(contentByte);
                        this.ProcessOperator(val, result);
                        // The handler for this operator only notes whether the image is ASCII85,
                        // so the binary image data that follows must be stepped over here.
                        // Otherwise its bytes would be read as tokens and could look like operators.
                        if (val == PdfGraphicOperator.ID)
                        {
                            this.SkipInlineImage(this.content, ref position);
                        }
                    }
                    else if (tokenKind != default(App.Rendering.PdfObjectKind))
                    {
                        // Reached for each non-operator token whose kind is not the enum's
                        // default; tokens of the default kind are dropped. Tokens are kept as raw
                        // bytes, so a number or name is parsed only by the handler that pops it.
                        this.operands.Push(contentByte);
                    }
                    tokenKind = App.Rendering.PdfLexer.PeekTokenType(this.content, position);
                }
                return result;
            }
            catch
            {
            }
            // Reached when any handler throws, such as a pop from an empty operand stack on
            // malformed content or a Q with no matching q. The runs gathered before the failure
            // are returned, and no exception escapes.
            return result;
        }

        /// <summary>
        /// Handlers pop only the operands they need. Operators with an empty case, and any operator
        /// not listed, are accepted but change nothing.
        /// </summary>
        private void ProcessOperator(PdfGraphicOperator graphicOperator, List<TextRun> textRuns)
        {
            PdfGraphicOperator op = graphicOperator;
            switch (op)
            {
                case PdfGraphicOperator.Do:
                    {
                        this.ProcessXObject(textRuns);
                        break;
                    }
                case PdfGraphicOperator.BT:
                    {
                        this.BeginText();
                        break;
                    }
                case PdfGraphicOperator.ET:
                    {
                        this.EndText();
                        break;
                    }
                case PdfGraphicOperator.Tm:
                    {
                        this.SetTextMatrix();
                        break;
                    }
                case PdfGraphicOperator.Tc:
                    {
                        this.SetCharacterSpacing();
                        break;
                    }
                case PdfGraphicOperator.Tw:
                    {
                        this.SetWordSpacing();
                        break;
                    }
                case PdfGraphicOperator.Tz:
                    {
                        this.SetHorizontalScaling();
                        break;
                    }
                case PdfGraphicOperator.TL:
                    {
                        this.SetLeading();
                        break;
                    }
                case PdfGraphicOperator.Tf:
                    {
                        this.SetFont();
                        break;
                    }
                case PdfGraphicOperator.Td:
                    {
                        this.MoveText();
                        break;
                    }
                case PdfGraphicOperator.TD:
                    {
                        this.MoveTextSetLeading();
                        break;
                    }
                case PdfGraphicOperator.TStar:
                    {
                        this.NextLine();
                        break;
                    }
                case PdfGraphicOperator.Tj:
                case PdfGraphicOperator.TJ:
                    {
                        this.ShowText(textRuns);
                        break;
                    }
                case PdfGraphicOperator.Tnl:
                    {
                        this.NextLineShowText(textRuns);
                        break;
                    }
                case PdfGraphicOperator.Tnls:
                    {
                        this.NextLineShowTextWithSpacing(textRuns);
                        break;
                    }
                case PdfGraphicOperator.q:
                    {
                        this.SaveGraphicsState();
                        break;
                    }
                case PdfGraphicOperator.Q:
                    {
                        this.RestoreGraphicsState();
                        break;
                    }
                case PdfGraphicOperator.cm:
                    {
                        this.ConcatMatrix();
                        break;
                    }
                // Nothing to do here: the inline image dictionary entries that follow are pushed
                // as operands until the ID operator arrives.
                case PdfGraphicOperator.BI:
                    {
                        break;
                    }
                case PdfGraphicOperator.ID:
                    {
                        // The inline image dictionary is still on the stack; SkipInlineImage needs
                        // to know whether its filter is ASCII85.
                        this.inlineImageAscii85 = false;
                        // Example: a dictionary token /A85 lowers to /a85 and sets the flag. The
                        // flag is OR-ed, so one matching operand is enough, and tokens that match
                        // neither substring leave it false.
                        foreach (byte[] operand in this.operands)
                        {
                            string text = Encoding.ASCII.GetString(operand).ToLower();
                            this.inlineImageAscii85 |= text.IndexOf("/ascii85decode") != -1 || text.IndexOf("/a85") != -1;
                        }
                        break;
                    }
                case PdfGraphicOperator.EI:
                    {
                        break;
                    }
                // Path painting and clipping operators produce no text, so they only reach the
                // operand clear below. Tr and Ts are also ignored, so glyph boxes are computed
                // without them.
                case PdfGraphicOperator.S:
                    {
                        break;
                    }
                case PdfGraphicOperator.s:
                    {
                        break;
                    }
                case PdfGraphicOperator.f:
                    {
                        break;
                    }
                case PdfGraphicOperator.fStar:
                    {
                        break;
                    }
                case PdfGraphicOperator.B:
                    {
                        break;
                    }
                case PdfGraphicOperator.b:
                    {
                        break;
                    }
                case PdfGraphicOperator.BStar:
                    {
                        break;
                    }
                case PdfGraphicOperator.bStar:
                    {
                        break;
                    }
                case PdfGraphicOperator.W:
                    {
                        break;
                    }
                case PdfGraphicOperator.WStar:
                    {
                        break;
                    }
                case PdfGraphicOperator.Tr:
                    {
                        break;
                    }
                case PdfGraphicOperator.Ts:
                    {
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            // Runs after every operator, including ID; that is why the ID handler inspects the
            // dictionary operands before this clear.
            this.operands.Clear();
        }

        /// <summary>
        /// Moves position to the start of the two-byte end marker that closes the inline image. The
        /// marker counts when it follows a line break or a space; with the ASCII85 filter the space
        /// must itself follow the '>' of its end marker, checked at position - 2. That avoids
        /// stopping at the same pair of bytes when they occur inside ASCII85 data.
        /// </summary>
        private void SkipInlineImage(byte[] data, ref int position)
        {
            // Steps over the single byte that follows the ID token before scanning begins. Because
            // position was already past the ID token, the reads at position - 1 and position - 2
            // stay inside the array.
            position = position + 1;
            // Stops one byte short of the end, so position + 1 is always a valid index. If no
            // marker is found, position ends at the last index or beyond, and ExtractTextRuns
            // resumes reading from there.
            while (position < (data.Length - 1))
            {
                if ((data[position] == 69) && (data[position + 1] == 73))
                {
                    if ((data[position - 1] == 10) || (data[position - 1] == 13))
                    {
                        return;
                    }
                    // Example: with the ASCII85 flag set, the pair preceded by a space counts only
                    // when the byte before that space is 62. Without the flag, any preceding space
                    // is enough.
                    if ((data[position - 1] == 32) && (!this.inlineImageAscii85 || data[position - 2] == 62))
                    {
                        return;
                    }
                }
                position++;
            }
        }

        /// <summary>
        /// Pushes a new state built from the current one. Later changes go to the new top, and Q
        /// pops back to the earlier object.
        /// </summary>
        private void SaveGraphicsState()
        {
            GraphicsState2 state = new GraphicsState2(this.CurrentGraphicsState());
            this.graphicsStates.Push(state);
        }

        /// <summary>
        /// The bottom state from the constructor can never be popped. An unbalanced Q throws, and
        /// the catch in ExtractTextRuns ends extraction for this stream.
        /// </summary>
        private void RestoreGraphicsState()
        {
            if (this.graphicsStates.Count == 1)
            {
                throw new PageRenderingException("Invalid graphic state restore operation.");
            }
            GraphicsState2 state = (GraphicsState2)this.graphicsStates.Pop();
            state.Dispose();
        }

        private void ConcatMatrix()
        {
            // Operands are popped last first, so the six numbers land in values[0] to values[5] in
            // stream order. Example: operands 1 0 0 1 50 100 give values[4] = 50 and values[5] =
            // 100.
            double[] values = new double[6];
            values[5] = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            values[4] = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            values[3] = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            values[2] = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            values[1] = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            values[0] = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            PDFMatrix matrix = new PDFMatrix(values[0], values[1], values[2], values[3], values[4], values[5]);
            // After the operand matrix is multiplied onto the CTM, the text matrix is reset to a
            // new matrix built from the CTM, so text placed after cm starts from the updated
            // transform.
            this.CurrentGraphicsState().GetCtm().Multiply(matrix);
            this.CurrentGraphicsState().SetTextMatrix(new PDFMatrix(
                this.CurrentGraphicsState().GetCtm()));
        }

        /// <summary>
        /// The name is popped even when there are no resources, so the operand is consumed either
        /// way. Only the /Form subtype is walked; every other XObject adds no runs.
        /// </summary>
        private void ProcessXObject(List<TextRun> textRuns)
        {
            string name = Encoding.ASCII.GetString((byte[])this.operands.Pop());
            if (this.resources != null)
            {
                PDFDictionary xobjects = this.resources.GetDictionary("/XObject", null);
                if (xobjects != null)
                {
                    PDFCosObject xobject = xobjects[name] as PDFCosObject;
                    if (xobject != null)
                    {
                        string subtype = xobject.Dictionary.GetText("/Subtype", "");
                        // Forms are identified by source object id, so two resource names that
                        // point to the same object count as one form.
                        string formKey = xobject.SourceObjectId.ToString(CultureInfo.InvariantCulture);
                        if ((subtype == "/Form") && !this.activeForms.Contains(formKey))
                        {
                            byte[] formContent = FilterHelpers.ApplyFilters(xobject.Stream, xobject.Dictionary.GetText("/Filter", ""));
                            // The child shares the font cache, so fonts parsed inside the form are
                            // reused by the parent and the other way round.
                            TextExtractor formExtractor = new TextExtractor(formContent, xobject.Dictionary.GetDictionary("/Resources", null), this.fontCache);
                            formExtractor.activeForms = this.activeForms;
                            // The child starts from the parent's current CTM. The form's /Matrix,
                            // when present, is then multiplied onto it, so glyph boxes inside the
                            // form use the combined transform.
                            formExtractor.CurrentGraphicsState().SetCtm(new PDFMatrix(this.CurrentGraphicsState().GetCtm()));
                            PDFArray matrixArray = xobject.Dictionary["/Matrix"] as PDFArray;
                            if (matrixArray != null)
                            {
                                double[] values = matrixArray.ToFloatArray();
                                PDFMatrix matrix = new PDFMatrix(values[0], values[1], values[2], values[3], values[4], values[5]);
                                formExtractor.CurrentGraphicsState().GetCtm().Multiply(matrix);
                            }
                            List<TextRun> formRuns;
                            // The key is added before the child runs and removed in finally, so
                            // the form is blocked only while it is on the current nesting path. A
                            // later, separate use of the same form is walked again.
                            this.activeForms.Add(formKey);
                            try
                            {
                                formRuns = formExtractor.ExtractTextRuns();
                            }
                            finally
                            {
                                this.activeForms.Remove(formKey);
                            }
                            textRuns.AddRange(formRuns);
                            // Disposing the child also removes, from the shared cache, each cached
                            // font that has no font program.
                            formExtractor.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets both the text matrix and the text draw matrix to new matrices built from the CTM,
        /// so each text object starts from the current transform. EndText repeats the same reset.
        /// </summary>
        private void BeginText()
        {
            this.CurrentGraphicsState().SetTextMatrix(new PDFMatrix(
                this.CurrentGraphicsState().GetCtm()));
            this.CurrentGraphicsState().SetTextDrawMatrix(new PDFMatrix(
                this.CurrentGraphicsState().GetCtm()));
        }

        private void EndText()
        {
            this.CurrentGraphicsState().SetTextMatrix(new PDFMatrix(
                this.CurrentGraphicsState().GetCtm()));
            this.CurrentGraphicsState().SetTextDrawMatrix(new PDFMatrix(
                this.CurrentGraphicsState().GetCtm()));
        }

        /// <summary>
        /// The operand matrix is combined with the CTM: the text matrix is first reset from the CTM
        /// and then multiplied by the operand matrix. The draw matrix then takes a new matrix built
        /// from the result, and later Td and T* moves build on this TextMatrix.
        /// </summary>
        private void SetTextMatrix()
        {
            double[] values = new double[6];
            values[5] = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            values[4] = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            values[3] = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            values[2] = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            values[1] = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            values[0] = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            this.CurrentGraphicsState().SetTextMatrix(new PDFMatrix(
                this.CurrentGraphicsState().GetCtm()));
            PDFMatrix matrix = new PDFMatrix(values[0], values[1], values[2], values[3], values[4], values[5]);
            this.CurrentGraphicsState().TextMatrix.Multiply(matrix);
            this.CurrentGraphicsState().SetTextDrawMatrix(new PDFMatrix(
                this.CurrentGraphicsState().TextMatrix));
        }

        /// <summary>
        /// Stored here and read only by ComputeGlyphBounds, which converts it into glyph units and
        /// adds it to every glyph's width.
        /// </summary>
        private void SetCharacterSpacing()
        {
            double value = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            this.CurrentGraphicsState().SetCharSpacing(value);
        }

        /// <summary>
        /// ComputeGlyphBounds applies word spacing only in its single-byte branch, and there only
        /// to byte 0x20.
        /// </summary>
        private void SetWordSpacing()
        {
            double value = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            this.CurrentGraphicsState().SetWordSpacing(value);
        }

        /// <summary>
        /// Stored as given; ComputeGlyphBounds divides it by 100, so a value of 100 gives a width
        /// factor of 1.
        /// </summary>
        private void SetHorizontalScaling()
        {
            double value = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            this.CurrentGraphicsState().SetHorizontalScaling(value);
        }

        /// <summary>
        /// Read by NextLine, which moves down by this amount; MoveTextSetLeading also sets it.
        /// </summary>
        private void SetLeading()
        {
            double value = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            this.CurrentGraphicsState().SetTextLeading(value);
        }

        /// <summary>
        /// Size is popped before name because the name comes first in the stream. The cache is
        /// checked before any parsing. When CreateOrNull returns null, that null is stored, so the
        /// next lookup for the key finds null and parses again. A name that is not found leaves the
        /// font null, and ShowText then decodes nothing.
        /// </summary>
        private void SetFont()
        {
            double fontSize = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            string fontName = Encoding.ASCII.GetString((byte[])this.operands.Pop());
            PdfFonts.PdfFont font = null;
            PDFDictionary fonts = this.resources.GetDictionary("/Font", null);
            if (fonts != null)
            {
                PDFCosObject fontObject = fonts[fontName] as PDFCosObject;
                if (fontObject != null)
                {
                    string cacheKey = fontObject.SourceObjectId.ToString(CultureInfo.InvariantCulture);
                    if (this.fontCache[cacheKey] != null)
                    {
                        font = this.fontCache[cacheKey] as PdfFonts.PdfFont;
                    }
                    else
                    {
                        font = PdfFonts.PdfFont.CreateOrNull(fontObject.Dictionary, false);
                        this.fontCache[cacheKey] = font;
                    }
                }
            }
            this.CurrentGraphicsState().SetFont(font);
            this.CurrentGraphicsState().SetFontSize(fontSize);
            this.CurrentGraphicsState().SetFontName(fontName);
        }

        /// <summary>
        /// ty is on top of the stack, so it is popped first. The draw matrix is then reset from the
        /// moved text matrix, which drops any advance built up by earlier ShowText calls on the
        /// line.
        /// </summary>
        private void MoveText()
        {
            double ty = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            double tx = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            this.CurrentGraphicsState().TextMatrix.Translate(tx, ty);
            this.CurrentGraphicsState().SetTextDrawMatrix(new PDFMatrix(
                this.CurrentGraphicsState().TextMatrix));
        }

        /// <summary>
        /// Moves by the negative leading. Example: a leading of 12 translates the text matrix by
        /// (0, -12).
        /// </summary>
        private void NextLine()
        {
            this.CurrentGraphicsState().TextMatrix.Translate(0, -this.CurrentGraphicsState().GetTextLeading());
            this.CurrentGraphicsState().SetTextDrawMatrix(new PDFMatrix(
                this.CurrentGraphicsState().TextMatrix));
        }

        /// <summary>
        /// Example: operands 0 -14 translate the text matrix by (0, -14) and set the leading to 14,
        /// so a later T* moves down by the same 14.
        /// </summary>
        private void MoveTextSetLeading()
        {
            double ty = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            double tx = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            this.CurrentGraphicsState().TextMatrix.Translate(tx, ty);
            this.CurrentGraphicsState().SetTextLeading(-ty);
            this.CurrentGraphicsState().SetTextDrawMatrix(new PDFMatrix(
                this.CurrentGraphicsState().TextMatrix));
        }

        private void NextLineShowText(List<TextRun> textRuns)
        {
            this.NextLine();
            this.ShowText(textRuns);
        }

        /// <summary>
        /// The stream order is word spacing, character spacing, then the string. The string is
        /// popped first and pushed back after the two numbers, so ShowText finds it on top.
        /// </summary>
        private void NextLineShowTextWithSpacing(List<TextRun> textRuns)
        {
            byte[] textBytes = (byte[])this.operands.Pop();
            double characterSpacing = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            double wordSpacing = PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
            this.CurrentGraphicsState().SetWordSpacing(wordSpacing);
            this.CurrentGraphicsState().SetCharSpacing(characterSpacing);
            this.operands.Push(textBytes);
            this.NextLine();
            this.ShowText(textRuns);
        }

        /// <summary>
        /// A run is emitted only when a font is set and decoding yields text. After the run, the
        /// draw matrix moves right by the run's width, so a following Tj on the same line starts
        /// after it.
        /// </summary>
        private void ShowText(List<TextRun> textRuns)
        {
            byte[] textBytes = (byte[])this.operands.Pop();
            TextRun run = new TextRun();
            List<int> insertPositions = new List<int>();
            if (this.CurrentGraphicsState().GetFont() != null)
            {
                run.Text = this.CurrentGraphicsState().GetFont().DecodeText(textBytes, insertPositions);
            }
            if (!string.IsNullOrEmpty(run.Text))
            {
                run.SetFontName(this.CurrentGraphicsState().GetFont().BaseFont);
                run.SetFontSize((float)this.CurrentGraphicsState().FontSize);
                run.SetTextMatrix(new PDFMatrix(this.CurrentGraphicsState().GetTextDrawMatrix()));
                List<PdfRectangle> glyphBounds = this.ComputeGlyphBounds(textBytes);
                // Index 0 holds the whole-run box and is removed here, so glyphBounds keeps only
                // the per-glyph boxes.
                run.SetBounds(glyphBounds[0]);
                glyphBounds.RemoveAt(0);
                this.CurrentGraphicsState().GetTextDrawMatrix().Translate(run.Bounds.Width, 0);
                // For each index that DecodeText reported, a zero-size box is inserted at that
                // index when it is within range, which shifts the later boxes right. Indices
                // beyond the current list end are skipped.
                for (int i = 0; i < insertPositions.Count; i++)
                {
                    if (insertPositions[i] <= glyphBounds.Count)
                    {
                        glyphBounds.Insert(insertPositions[i], new PdfRectangle(0, 0, 0, 0));
                    }
                }
                run.SetGlyphBounds(glyphBounds.ToArray());
                run.ComputeScaledFontSize();
                textRuns.Add(run);
            }
        }

        /// <summary>
        /// Returns the whole-run box at index 0, followed by one box per glyph. With no font, it
        /// returns only a single zero box.
        /// </summary>
        private List<PdfRectangle> ComputeGlyphBounds(byte[] textBytes)
        {
            List<PdfRectangle> bounds = new List<PdfRectangle>();
            GraphicsState2 state = this.CurrentGraphicsState();
            PdfFont font = state.GetFont();
            if (font == null)
            {
                bounds.Add(new PdfRectangle(0, 0, 0, 0));
                return bounds;
            }
            // Widths are divided by 1000, except for /Type3 fonts, which use a divisor of 1.
            double unitsDivisor = 1000;
            if (font.Subtype == "/Type3")
            {
                unitsDivisor = 1;
            }
            ArrayList segments = null;
            // A token whose first byte is 91 is split into elements by ParseArrayElements, so
            // numbers and strings are handled one at a time. Any other token is treated as a
            // single string.
            if (textBytes[0] == 91)
            {
                segments = new ArrayList(App.Rendering.PdfLexer.ParseArrayElements(textBytes));
            }
            else
            {
                segments = new ArrayList();
                segments.Add(textBytes);
            }
            double advance = 0;
            double glyphWidth = 0;
            // Example: size 12, scaling 100 and divisor 1000 give a widthScale of 0.012, so a
            // 500-unit glyph spans 6.
            double widthScale = (state.FontSize / unitsDivisor) * (state.GetHorizontalScaling() / 100);
            double heightScale = Math.Abs(state.FontSize / 1000);
            double ascent = font.Ascent;
            // Falls back to the cap height, then to 750, when the font gives no positive value.
            // Boxes are ascent * heightScale tall; for example, size 10 with the 750 fallback
            // gives a height of 7.5.
            if (ascent <= 0)
            {
                ascent = font.CapHeight;
                if (ascent <= 0)
                {
                    ascent = 750;
                }
            }
            for (int segmentIndex = 0; segmentIndex < segments.Count; segmentIndex++)
            {
                textBytes = (byte[])segments[segmentIndex];
                if (App.Rendering.PdfLexer.GetTokenType(textBytes) == App.Rendering.PdfObjectKind.Number)
                {
                    // The number is subtracted from advance, so -200 moves later glyphs 200 units
                    // right and 200 moves them left.
                    double adjustment = App.Rendering.PdfLexer.ParseDouble(textBytes);
                    advance -= adjustment;
                }
                else if (font.IsCidFont)
                {
                    int cid = 0;
                    // Starts at index 1 and reads byte pairs. Ending at Length - 1 for even
                    // lengths keeps i + 1 in range. Example: 6 bytes give the pairs at 1-2 and
                    // 3-4, and index 5 is left unread.
                    int end = (textBytes.Length % 2 == 0) ? textBytes.Length - 1 : textBytes.Length;
                    for (int i = 1; i < end; i += 2)
                    {
                        glyphWidth = 0;
                        // Example: bytes 0x01 and 0x02 give cid 258.
                        cid = (textBytes[i] * 256) + textBytes[i + 1];
                        // Widths are looked up in order: the CidWidths table under "CID:" plus the
                        // number, then the font program, then DefaultWidth. Each later source is
                        // tried only while the width is still 0.
                        if (font.CidWidths != null)
                        {
                            string widthKey = "CID:" + cid.ToString(CultureInfo.InvariantCulture);
                            if (font.CidWidths[widthKey] != null)
                            {
                                glyphWidth = (double)font.CidWidths[widthKey];
                            }
                        }
                        if ((glyphWidth == 0) && (font.FontProgram != null))
                        {
                            glyphWidth = font.FontProgram.GetCidAdvance(cid);
                        }
                        if (glyphWidth == 0)
                        {
                            glyphWidth = font.DefaultWidth;
                        }
                        // Character spacing is turned into glyph units by multiplying by the
                        // divisor and dividing by the font size. A font size of zero sets the
                        // whole width to zero and also avoids the division.
                        if (state.FontSize != 0)
                        {
                            glyphWidth += (state.GetCharSpacing() * unitsDivisor) / state.FontSize;
                        }
                        else
                        {
                            glyphWidth = 0;
                        }
                        advance += glyphWidth;
                        PdfRectangle glyphBox = new PdfRectangle(0, 0, 0, 0);
                        // Each box spans from the advance before this glyph to the advance after
                        // it, scaled and offset from the draw matrix's TX. Only TX and TY of the
                        // draw matrix are used.
                        glyphBox.LLX = state.GetTextDrawMatrix().TX + ((advance - glyphWidth) * widthScale);
                        glyphBox.LLY = state.GetTextDrawMatrix().TY;
                        glyphBox.URX = state.GetTextDrawMatrix().TX + (advance * widthScale);
                        glyphBox.URY = glyphBox.LLY + (ascent * heightScale);
                        bounds.Add(glyphBox);
                    }
                }
                else
                {
                    // Also starts at index 1, and each byte indexes font.Widths directly.
                    for (int i = 1; i < textBytes.Length; i += 1)
                    {
                        if (state.FontSize != 0)
                        {
                            glyphWidth = (font.Widths[textBytes[i]] + ((state.GetCharSpacing() * unitsDivisor) / state.FontSize));
                        }
                        else
                        {
                            glyphWidth = 0;
                        }
                        // Byte 0x20 also gets word spacing, converted into glyph units the same
                        // way as character spacing.
                        if ((textBytes[i] == 0x20) && (state.FontSize != 0))
                        {
                            glyphWidth += (state.GetWordSpacing() * unitsDivisor) / state.FontSize;
                        }
                        advance += glyphWidth;
                        PdfRectangle glyphBox = new PdfRectangle(0, 0, 0, 0);
                        glyphBox.LLX = state.GetTextDrawMatrix().TX + ((advance - glyphWidth) * widthScale);
                        glyphBox.LLY = state.GetTextDrawMatrix().TY;
                        glyphBox.URX = state.GetTextDrawMatrix().TX + (advance * widthScale);
                        glyphBox.URY = glyphBox.LLY + (ascent * heightScale);
                        bounds.Add(glyphBox);
                    }
                }
            }
            // The run box starts at the draw-matrix origin. Its width is the absolute value of the
            // scaled total advance, so a net negative advance still gives a positive width.
            PdfRectangle runBox = new PdfRectangle(0, 0, 0, 0);
            runBox.LLX = state.GetTextDrawMatrix().TX;
            runBox.LLY = state.GetTextDrawMatrix().TY;
            runBox.URX = runBox.LLX + Math.Abs(advance * widthScale);
            runBox.URY = runBox.LLY + (ascent * heightScale);
            bounds.Insert(0, runBox);
            return bounds;
        }

        /// <summary>
        /// Guarded by disposed, so later calls do nothing. Cached fonts that have no font program
        /// are removed from the shared cache, so the next extractor that uses the cache parses them
        /// again; fonts that have one stay. graphicsStates and activeForms are left untouched.
        /// </summary>
        public void Dispose()
        {
            if (!this.disposed)
            {
                this.localCache.Clear();
                this.localCache = null;
                List<string> keysToRemove = new List<string>();
                // Keys are collected first and removed afterwards, because a Hashtable cannot be
                // changed while it is being enumerated.
                foreach (DictionaryEntry entry in this.fontCache)
                {
                    PdfFont font = entry.Value as PdfFonts.PdfFont;
                    if (font != null)
                    {
                        if (font.FontProgram == null)
                        {
                            keysToRemove.Add(entry.Key.ToString());
                        }
                    }
                }
                for (int i = 0; i < keysToRemove.Count; i++)
                {
                    this.fontCache.Remove(keysToRemove[i]);
                }
                this.fontCache = null;
                this.content = null;
                this.resources = null;
                this.operands.Clear();
                this.operands = null;
                this.disposed = true;
            }
        }
    }
}
