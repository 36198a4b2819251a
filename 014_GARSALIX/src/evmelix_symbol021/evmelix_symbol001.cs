/*
 * Walks a PDF page content stream token by token, keeps a stack of graphic states, and turns every
 * text-showing operator into a text operation that carries the decoded text, font name, size,
 * matrix and glyph rectangles. dgy drives the loop: operands pile up on an argument stack until an
 * operator token arrives, ProcessOperator sends it to a handler that pops its operands, and the
 * stack is then cleared. Handlers read and write only the state on top of the graphic state stack,
 * which q and Q push and pop. Do on a form XObject runs a nested instance over the form's stream;
 * that instance shares the font cache and the set of forms in progress, and its operations are
 * appended to the caller's list. Dispose prunes the shared font cache and drops references, so it
 * belongs after dgy.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace evmelix_symbol021
{
    /// <summary>
    /// Represents a page graphic rendering service. <hr/>
    /// </summary>
    internal class evmelix_symbol001 : IDisposable
    {
        /// <summary>
        /// History of the page graphic states.
        /// </summary>
        private Stack _pageGraphicStateHistory;

        /// <summary>
        /// Whether the service is disposed.
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// The page content stream.
        /// </summary>
        private byte[] _contentStream;

        /// <summary>
        /// The page resources.
        /// </summary>
        private global::evmelix_symbol05.aj _pageResources;

        /// <summary>
        /// The fonts cache shared between pages.
        /// </summary>
        private Hashtable _globalCache;

        /// <summary>
        /// The local cache.
        /// </summary>
        private Hashtable _localCache;

        /// <summary>
        /// The operands of the current operator.
        /// </summary>
        private Stack _arguments;

        /// <summary>
        /// Object identifiers of the form XObjects currently being processed.
        /// </summary>
        private HashSet<string> _activeForms;

        /// <summary>
        /// Initializes a new instance of the evmelix_symbol001 class.
        /// </summary>
        /// <param name="contentStream">Page content.</param>
        /// <param name="resources">Page resources.</param>
        /// <param name="globalCache">Fonts cache.</param>
        public evmelix_symbol001(byte[] contentStream, global::evmelix_symbol05.aj resources, Hashtable globalCache)
        {
            // The graphic state stack starts with one default state that Q is not allowed to pop,
            // so ActiveGraphicState always has a top to peek at. Operands are kept as raw token
            // bytes and are parsed only when an operator consumes them.
            _pageResources = resources;
            _contentStream = contentStream;
            _globalCache = globalCache;
            _arguments = new Stack(8);
            _activeForms = new HashSet<string>();
            _localCache = new Hashtable();
            _pageGraphicStateHistory = new Stack();
            global::evmelix_symbol081.evmelix_symbol071 gs = new global::evmelix_symbol081.evmelix_symbol071();
            _pageGraphicStateHistory.Push(gs);
        }

        /// <summary>
        /// Gets the active (current) pdf graphic state object.
        /// </summary>
        public global::evmelix_symbol081.evmelix_symbol071 ActiveGraphicState
        {
            get
            {
                // Returns the top of the stack without removing it. Handlers change this object in
                // place, so changes last until the next Q pops it.
                return (global::evmelix_symbol081.evmelix_symbol071)_pageGraphicStateHistory.Peek();
            }
        }

        /// <summary>
        /// Parses the page content and collects its text operations.
        /// </summary>
        internal List<global::evmelix_symbol04.evmelix_symbol07> dgy()
        {
            // Operations are collected in stream order, and nested form operations are spliced in
            // where their Do appears.
            List<global::evmelix_symbol04.evmelix_symbol07> textOperations = new List<global::evmelix_symbol04.evmelix_symbol07>();
            try
            {
                // The two-argument tokenizer call only reports the type of the next token at pos.
                // The four-argument call then reads that token and returns the position after it
                // through pos. Parsing ends when the type is None.
                int pos = 0;
                global::evmelix_symbol09.evmelix_symbol051 tokenType = evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(_contentStream, pos);

                while (tokenType != global::evmelix_symbol09.evmelix_symbol051.None)
                {
                    byte[] token = evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(tokenType, _contentStream, pos, out pos);
                    // A Literal token is treated as an operator name. Any token that is neither an
                    // operator nor a comment is an operand.
                    if (tokenType == global::evmelix_symbol09.evmelix_symbol051.Literal)
                    {
                        global::evmelix_symbol051.evmelix_symbol001 operatorType = global::evmelix_symbol051.evmelix_symbol061.evmelix_symbol00(token);
                        this.ProcessOperator(operatorType, textOperations);

                        // After ID, the bytes up to EI are raw image data, which would otherwise
                        // be split into spurious tokens and operators.
                        if (operatorType == global::evmelix_symbol051.evmelix_symbol001.ID)
                        {
                            // move position to the EI operator
                            this.SkipInlineImageData(_contentStream, ref pos);
                        }
                    }
                    else if (tokenType != global::evmelix_symbol09.evmelix_symbol051.Comment)
                    {
                        // Operands are pushed in stream order, so the last operand written is on
                        // top and every handler pops in reverse; for "1 0 0 1 50 700 cm" the first
                        // pop yields 700.
                        _arguments.Push(token);
                    }

                    tokenType = evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(_contentStream, pos);
                }
            }
            catch
            {
            }

            // The empty catch swallows any exception in tokenizing or handling, including the one
            // thrown for an unbalanced Q. The caller then gets the operations gathered before the
            // failure instead of an error.
            return textOperations;
        }

        /// <summary>
        /// Move after output inline image data block.
        /// </summary>
        /// <param name="contentStream">
        /// Content stream.
        /// </param>
        /// <param name="pos">
        /// Current position in the stream.
        /// </param>
        private void SkipInlineImageData(byte[] contentStream, ref int pos)
        {
            // search for the operator 'EI' preceded by white space
            pos++;
            // The scan starts one byte past the ID position and stops at the first "EI" whose
            // preceding byte is a line feed, a carriage return, or a space that follows '>'. pos
            // is left on the 'E', so the next token the caller reads is the EI operator itself. If
            // no match exists, pos ends at the last byte of the stream.
            while (pos < contentStream.Length - 1)
            {
                if (contentStream[pos] == 'E' && contentStream[pos + 1] == 'I')
                {
                    // An "EI" without one of these preceding bytes is taken as part of the image
                    // data, and the scan goes on.
                    if (contentStream[pos - 1] == '\n'
                        || contentStream[pos - 1] == '\r'
                        || contentStream[pos - 1] == ' ' && contentStream[pos - 2] == '>')
                    {
                        return;
                    }
                }

                pos++;
            }
        }

        /// <summary>
        /// Dividing the data stream into tokens. <br/> The identifier of each command will be
        /// analyzed and suitable actions undertake. Some actions result in drawing on the screen.
        /// </summary>
        /// <param name="operatorType"> Operator type. </param>
        /// <param name="textOperations"> Output parameter with graphic state for text operations.
        /// </param>
        private void ProcessOperator(global::evmelix_symbol051.evmelix_symbol001 operatorType, List<global::evmelix_symbol04.evmelix_symbol07> textOperations)
        {
            // Each handler pops exactly the operands it needs from _arguments. Pop on an empty
            // Stack throws, so an operator with too few operands ends up in the catch in dgy.
            switch (operatorType)
            {
                case global::evmelix_symbol051.evmelix_symbol001.q:
                    this.SaveGraphicState();
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.Q:
                    this.RestoreGraphicState();
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.cm:
                    this.ConcatenateMatrix();
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.Do:
                    this.ProcessXObject(textOperations);
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.BT:
                    this.BeginText();
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.ET:
                    this.EndText();
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.Tm:
                    this.SetTextMatrix();
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.Tc:
                    this.SetCharSpacing();
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.Tw:
                    this.SetWordSpacing();
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.Tz:
                    this.SetTextScaling();
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.TL:
                    this.SetTextLeading();
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.Tf:
                    this.SetFont();
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.Td:
                    this.MoveTextPosition();
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.TD:
                    this.MoveTextPositionAndSetLeading();
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.TStar:
                    this.MoveToNextLine();
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.TJ:
                case global::evmelix_symbol051.evmelix_symbol001.Tj:
                    this.ShowText(textOperations);
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.Tnl:
                    this.MoveToNextLineAndShowText(textOperations);
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.Tnls:
                    this.SetSpacingMoveToNextLineAndShowText(textOperations);
                    break;
                // The inline image, path painting, clipping, rendering mode and rise operators are
                // recognized but do nothing here. Their operands are simply discarded by the Clear
                // below.
                case global::evmelix_symbol051.evmelix_symbol001.BI:
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.ID:
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.EI:
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.S:
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.s:
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.f:
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.fStar:
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.B:
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.b:
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.BStar:
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.bStar:
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.W:
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.WStar:
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.Tr:
                    break;
                case global::evmelix_symbol051.evmelix_symbol001.Ts:
                    break;
            }

            // Clearing after every operator keeps stray or unused operands from being consumed by
            // the next operator.
            _arguments.Clear();
        }

        /// <summary>
        /// Handle Do instruction. <hr/>
        /// </summary>
        private void ProcessXObject(List<global::evmelix_symbol04.evmelix_symbol07> textOperations)
        {
            // The operand is the resource name token, decoded as ASCII and used as the key into
            // the /XObject subdictionary of the current resources.
            string xobjectKey = Encoding.ASCII.GetString((byte[])_arguments.Pop());
            if (_pageResources != null)
            {
                global::evmelix_symbol05.aj xobjedcts = (global::evmelix_symbol05.aj)_pageResources.evmelix_symbol01(
                    "/XObject", (global::evmelix_symbol05.aj)null);
                if (xobjedcts != null)
                {
                    evmelix_symbol02.ai xobject = xobjedcts[xobjectKey] as evmelix_symbol02.ai;
                    if (xobject != null)
                    {
                        string xobjectSubtype = xobject.Dictionary.evmelix_symbol01("/Subtype", "");
                        // Only form XObjects are descended into. Image XObjects and any other
                        // subtype add no text and are skipped.
                        if (xobjectSubtype == "/Form")
                        {
                            string formObjId = xobject.SourceObjectId.ToString(CultureInfo.InvariantCulture);
                            // _activeForms holds the object ids of the forms currently being run
                            // and is shared by reference with every nested renderer. A form that
                            // draws itself, directly or through another form, is found already in
                            // the set and skipped, which ends the recursion. Removal in the
                            // finally block lets the same form be drawn again later on the page.
                            if (!_activeForms.Add(formObjId))
                            {
                                return;
                            }

                            try
                            {
                                // The form stream and its /Filter value go through a static call,
                                // and the resulting bytes become the content of a nested renderer.
                                // That renderer uses the form's own /Resources instead of the
                                // page's and shares the font cache.
                                byte[] formContentStream = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(xobject.Stream,
                                    xobject.Dictionary.evmelix_symbol01("/Filter", ""));
                                evmelix_symbol001 formRenderer = new evmelix_symbol001(formContentStream, 
                                    xobject.Dictionary.evmelix_symbol01("/Resources", (global::evmelix_symbol05.aj)null), _globalCache);
                                formRenderer._activeForms = _activeForms;
                                // The nested renderer starts from a clone of the caller's current
                                // transformation matrix, so form content lands where the Do was
                                // issued. Because it is a clone, changes inside the form leave the
                                // caller's matrix untouched.
                                formRenderer.ActiveGraphicState.GdiMatrix = ActiveGraphicState.GdiMatrix.Clone();
                                global::evmelix_symbol011.ah xobjectMatrix = xobject.Dictionary["/Matrix"] as global::evmelix_symbol011.ah;
                                if (xobjectMatrix != null)
                                {
                                    double[] cm = xobjectMatrix.cya();
                                    Matrix formMatrix = new Matrix((float)cm[0], (float)cm[1], (float)cm[2], (float)cm[3], (float)cm[4], (float)cm[5]);
                                    // The form /Matrix is prepended, so it maps form space into
                                    // the caller's space before the current matrix applies, the
                                    // same way a cm at the start of the form would.
                                    formRenderer.ActiveGraphicState.GdiMatrix.Multiply(formMatrix, MatrixOrder.Prepend);
                                }

                                List<global::evmelix_symbol04.evmelix_symbol07> xobjectTextOperations = formRenderer.dgy();
                                textOperations.AddRange(xobjectTextOperations);
                                // Disposing the nested renderer also removes cache entries without
                                // a Rasterizer from the shared font cache. Later Tf operators in
                                // this renderer then load such fonts again.
                                formRenderer.Dispose();
                            }
                            finally
                            {
                                _activeForms.Remove(formObjId);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saving the current graphic state.
        /// </summary>
        private void SaveGraphicState()
        {
            // The pushed state is built from the active one. Later operators change only this new
            // top until Q pops it.
            global::evmelix_symbol081.evmelix_symbol071 gs = new global::evmelix_symbol081.evmelix_symbol071(ActiveGraphicState);
            _pageGraphicStateHistory.Push(gs);
        }

        /// <summary>
        /// Restoring the current graphic state.
        /// </summary>
        private void RestoreGraphicState()
        {
            // The base state pushed by the constructor must stay. A Q with no matching q throws
            // here, and the catch in dgy then ends parsing of this stream.
            if (_pageGraphicStateHistory.Count == 1)
            {
                throw new global::evmelix_symbol08.evmelix_symbol06("Invalid graphic state restore operation.");
            }

            global::evmelix_symbol081.evmelix_symbol071 gs = (global::evmelix_symbol081.evmelix_symbol071)_pageGraphicStateHistory.Pop();
            // The popped state is disposed, and the state below it becomes active again.
            gs.Dispose();
        }

        /// <summary>
        /// Changes the current transformation matrix to specified <see
        /// cref="evmelix_symbol081.evmelix_symbol071.GdiMatrix"/>.
        /// </summary>
        private void ConcatenateMatrix()
        {
            double[] values = new double[6];
            // The six operands a b c d e f come off the stack in reverse, so values is filled from
            // index 5 down to 0 and ends up in stream order.
            values[5] = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            values[4] = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            values[3] = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            values[2] = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            values[1] = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            values[0] = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            Matrix theMatrix = new Matrix((float)values[0], (float)values[1], (float)values[2], (float)values[3], (float)values[4], (float)values[5]);
            // Prepending gives new = M × CTM, so M acts in the current user space. For example, "2
            // 0 0 2 0 0 cm" after a translation by (50, 700) maps (1, 0) to (52, 700): sizes
            // double around the translated origin, but the translation itself is not doubled.
            ActiveGraphicState.GdiMatrix.Multiply(theMatrix, MatrixOrder.Prepend);

            // The text matrix is reset to the new CTM, so any text positioning set before this cm
            // is discarded.
            ActiveGraphicState.TextMatrix = ActiveGraphicState.GdiMatrix.Clone();
        }

        /// <summary>
        /// Begin text object.
        /// </summary>
        private void BeginText()
        {
            // Both text matrices start at the current transformation matrix, which here stands for
            // an identity text matrix combined with the CTM.
            ActiveGraphicState.TextMatrix = ActiveGraphicState.GdiMatrix.Clone();
            ActiveGraphicState.TextDrawMatrix = ActiveGraphicState.GdiMatrix.Clone();
        }

        /// <summary>
        /// End text object.
        /// </summary>
        private void EndText()
        {
            // Leaving a text object resets both text matrices in the same way as BT.
            ActiveGraphicState.TextMatrix = ActiveGraphicState.GdiMatrix.Clone();
            ActiveGraphicState.TextDrawMatrix = ActiveGraphicState.GdiMatrix.Clone();
        }

        /// <summary>
        /// Changes the current transformation matrix to specified 
        /// <see cref="evmelix_symbol081.evmelix_symbol071.TextMatrix"/>.
        /// </summary>
        private void SetTextMatrix()
        {
            // TextMatrix is kept already combined with the CTM: it is rebuilt from the CTM and the
            // Tm operands are prepended, so a Tm replaces any earlier Tm instead of adding to it.
            // TextDrawMatrix is the copy that ShowText advances run by run, and it is resynced
            // here.
            double[] values = new double[6];
            values[5] = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            values[4] = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            values[3] = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            values[2] = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            values[1] = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            values[0] = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            ActiveGraphicState.TextMatrix = ActiveGraphicState.GdiMatrix.Clone();
            Matrix theMatrix = new Matrix((float)values[0], (float)values[1], (float)values[2], (float)values[3], (float)values[4], (float)values[5]);

            ActiveGraphicState.TextMatrix.Multiply(theMatrix, MatrixOrder.Prepend);
            ActiveGraphicState.TextDrawMatrix = ActiveGraphicState.TextMatrix.Clone();
        }

        /// <summary>
        /// Sets the character spacing by taking the operand Tc and storing it as the character 
        /// spacing parameter in the graphic state. <see cref="evmelix_symbol081.evmelix_symbol071.CharSpacing"/>
        /// </summary>
        private void SetCharSpacing()
        {
            // Tc stores one number in the active state. CalculateGlyphBounds reads it later and
            // adds it to every glyph width.
            double charSpacing = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            ActiveGraphicState.CharSpacing = charSpacing;
        }

        /// <summary>
        /// Sets the word spacing by taking the operand Tw and storing it as the word spacing 
        /// parameter in the graphic state. <see cref="evmelix_symbol081.evmelix_symbol071.WordSpacing"/>
        /// </summary>
        private void SetWordSpacing()
        {
            // Tw stores one number. CalculateGlyphBounds adds it only to simple-font glyphs whose
            // code byte is a space.
            double wordSpacing = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            ActiveGraphicState.WordSpacing = wordSpacing;
        }

        /// <summary>
        /// Sets the horizontal spacing parameter by taking the operand Tz and storing it as the 
        /// horizontal scaling parameter in the graphic state.
        /// </summary>
        /// <remarks>
        /// <see cref="evmelix_symbol081.evmelix_symbol071.TextScaling"/>
        /// </remarks>
        private void SetTextScaling()
        {
            // TextScaling is a percentage. In CalculateGlyphBounds, 100 leaves widths unchanged
            // and 50 halves them, while heights stay the same.
            double textScale = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            ActiveGraphicState.TextScaling = textScale;
        }

        /// <summary>
        /// Sets the leading by taking the operand TL and storing it as the leading parameter in 
        /// the graphic state. <see cref="evmelix_symbol081.evmelix_symbol071.TextLeading"/>
        /// </summary>
        private void SetTextLeading()
        {
            // TextLeading is the distance that T*, ' and " move down. TD also overwrites it.
            double leading = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            ActiveGraphicState.TextLeading = leading;
        }

        /// <summary>
        /// Sets the font and the font size.
        /// </summary>
        private void SetFont()
        {
            // get the font size from the stack
            double fontSize = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));

            // get the font label from the page resources dictionary
            string fontLabel = Encoding.ASCII.GetString((byte[])_arguments.Pop());

            // fetch the actual font from the page resources
            // find a cached font with the same label first...
            // load it if it is not found
            evmelix_symbol05 fontContent = null;

            // With no page resources or no /Font entry, FontData stays null, so later ShowText
            // calls skip text decoding and CalculateGlyphBounds returns a zero rectangle.
            global::evmelix_symbol05.aj fonts = null;
            if (_pageResources != null)
            {
                fonts = ((global::evmelix_symbol05.aj)_pageResources.evmelix_symbol01("/Font",
                    (global::evmelix_symbol05.aj)null));
            }

            if (fonts != null)
            {
                evmelix_symbol02.ai font = fonts[fontLabel] as evmelix_symbol02.ai;
                if (font != null)
                {
                    // Fonts are cached under their source object id as text, so the same font
                    // object used under different labels or on different pages is built once. The
                    // cache is the Hashtable passed in, shared with nested form renderers.
                    string fontObjId = font.SourceObjectId.ToString(CultureInfo.InvariantCulture);

                    if (_globalCache[fontObjId] != null)
                    {
                        fontContent = _globalCache[fontObjId] as evmelix_symbol05;
                    }
                    else
                    {
                        // On a cache miss, the font is built from its dictionary and stored before
                        // use.
                        fontContent = evmelix_symbol05.evmelix_symbol01(font.Dictionary, false);
                        _globalCache[fontObjId] = fontContent;
                    }
                }
            }

            // Size and label are stored even when no font object was found.
            ActiveGraphicState.FontData = fontContent;
            ActiveGraphicState.FontSize = fontSize;
            ActiveGraphicState.FontLabel = fontLabel;
        }

        /// <summary>
        /// Move text position.
        /// </summary>
        private void MoveTextPosition()
        {
            // The operands tx ty come off in reverse, y first.
            double y = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            double x = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));

            // Translating with Prepend moves in text space, so the current text matrix scales the
            // offset. TextDrawMatrix is reset to the new line start, dropping any advance from
            // earlier ShowText calls.
            ActiveGraphicState.TextMatrix.Translate((float)x, (float)y, MatrixOrder.Prepend);
            ActiveGraphicState.TextDrawMatrix = ActiveGraphicState.TextMatrix.Clone();
        }

        /// <summary>
        /// Move to next line.
        /// </summary>
        private void MoveToNextLine()
        {
            // T* moves down by the leading; with TL 14, the translation is (0, -14) in text space.
            ActiveGraphicState.TextMatrix.Translate(0, (float)(-ActiveGraphicState.TextLeading), MatrixOrder.Prepend);
            ActiveGraphicState.TextDrawMatrix = ActiveGraphicState.TextMatrix.Clone();
        }

        /// <summary>
        /// Move text position and set leading.
        /// </summary>
        private void MoveTextPositionAndSetLeading()
        {
            // TD pops y and then x, the same way as Td.
            double y = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            double x = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            ActiveGraphicState.TextMatrix.Translate((float)x, (float)y, MatrixOrder.Prepend);
            // The leading is set to the negated y offset. "0 -14 TD" therefore gives a leading of
            // 14, and a following T* moves down by 14 again.
            ActiveGraphicState.TextLeading = -y;
            ActiveGraphicState.TextDrawMatrix = ActiveGraphicState.TextMatrix.Clone();
        }

        /// <summary>
        /// Move to next line and show text.
        /// </summary>
        private void MoveToNextLineAndShowText(List<global::evmelix_symbol04.evmelix_symbol07> textOperations)
        {
            // This behaves as T* followed by Tj. The string operand is still on the stack for
            // ShowText to pop.
            this.MoveToNextLine();
            this.ShowText(textOperations);
        }

        /// <summary>
        /// Set word and character spacing, move to next line and show text.
        /// </summary>
        /// <param name="textOperations">
        /// Output parameter with graphic state for text operation.
        /// </param>
        private void SetSpacingMoveToNextLineAndShowText(List<global::evmelix_symbol04.evmelix_symbol07> textOperations)
        {
            // The operands are word spacing, character spacing and the string, in stream order, so
            // they pop in reverse. The string is pushed back so that ShowText finds it on top
            // after the spacing values are applied.
            byte[] text = ((byte[])_arguments.Pop());
            double character = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            double word = global::evmelix_symbol031.evmelix_symbol061.dat(((byte[])_arguments.Pop()));
            ActiveGraphicState.WordSpacing = word;
            ActiveGraphicState.CharSpacing = character;

            _arguments.Push(text);
            this.MoveToNextLine();
            this.ShowText(textOperations);
        }

        /// <summary>
        /// Append text operaion.
        /// </summary>
        /// <param name="textOperations"> Output parameter with graphic state 
        /// for text operation. </param>
        private void ShowText(List<global::evmelix_symbol04.evmelix_symbol07> textOperations)
        {
            // Tj passes a string token and TJ an array token. Both reach the font decoder and
            // CalculateGlyphBounds as raw bytes.
            byte[] textToShow = (byte[])_arguments.Pop();
            global::evmelix_symbol04.evmelix_symbol07 state = new global::evmelix_symbol04.evmelix_symbol07();
            // Decoding needs a font. Without one, no text is decoded here.
            if (ActiveGraphicState.FontData != null)
            {
                state.Text = ActiveGraphicState.FontData.dbl(textToShow);
            }

            // Only text that decodes to a non-empty string produces an operation. Otherwise
            // nothing in the state changes, so TextDrawMatrix does not advance.
            if (!string.IsNullOrEmpty(state.Text))
            {
                state.FontName = ActiveGraphicState.FontData.BaseFont;
                state.FontSize = (float)ActiveGraphicState.FontSize;
                // The matrix is cloned before the advance below, so the operation keeps the
                // position where its text starts.
                state.TextMatrix = ActiveGraphicState.TextDrawMatrix.Clone();
                List<global::evmelix_symbol03.evmelix_symbol081> glyphRectangles = this.CalculateGlyphBounds(textToShow);
                // Element 0 of the list is the rectangle for the whole run. The remaining
                // elements, one per glyph, become GlyphBounds.
                state.Bounds = glyphRectangles[0];
                glyphRectangles.RemoveAt(0);
                // TextDrawMatrix is advanced by the run's Width with Prepend, so a following Tj on
                // the same line starts after this text. Td, TD, T*, Tm, BT and ET reset it.
                ActiveGraphicState.TextDrawMatrix.Translate((float)state.Bounds.Width, 0, MatrixOrder.Prepend);
                state.GlyphBounds = glyphRectangles.ToArray();
                state.dha();
                textOperations.Add(state);
            }
        }

        /// <summary>
        /// Calculates text writing proportions for each glyphs.
        /// </summary>
        /// <param name="textToShow">
        /// Text to show.
        /// </param>
        /// <remarks>
        /// Common info on calculation the glyph's rectangle, see at
        /// http://itextpdf.com/sandbox/examples.php?filepath=ch15/Chapter15Example185.java
        /// </remarks>
        private List<global::evmelix_symbol03.evmelix_symbol081> CalculateGlyphBounds(byte[] textToShow)
        {
            // Returns one rectangle for the whole run first, followed by one rectangle per glyph
            // in drawing order. Without a font, it returns only a single zero rectangle, which
            // ShowText takes as the run bounds.
            List<global::evmelix_symbol03.evmelix_symbol081> toReturn = new List<global::evmelix_symbol03.evmelix_symbol081>();

            global::evmelix_symbol081.evmelix_symbol071 gs = ActiveGraphicState;
            evmelix_symbol05 font = gs.FontData;
            if (font == null)
            {
                toReturn.Add(new global::evmelix_symbol03.evmelix_symbol081(0, 0, 0, 0));
                return toReturn;
            }

            // Glyph widths are in thousandths of a text space unit, as in PDF font width tables,
            // so they are divided by this factor before being scaled by the font size.
            double bytesSymbolWidthDivision = 1000.0;
            ArrayList bytesToShowWithSeparators = null;
            // A token starting with '[' is a TJ array and is split into its string and number
            // elements. Any other token is treated as a single string.
            if (textToShow[0] == '[')
            {
                bytesToShowWithSeparators = evmelix_symbol091.evmelix_symbol07.czi(textToShow);
            }
            else
            {
                bytesToShowWithSeparators = new ArrayList();
                bytesToShowWithSeparators.Add(textToShow);
            }

            // ptextToShow accumulates the run advance in glyph width units. Each glyph rectangle
            // spans from the advance before that glyph to the advance after it.
            double ptextToShow = 0;
            double width = 0;

            // scaleFraction converts glyph units to text space. For FontSize 12 and TextScaling
            // 100 it is 0.012, so a width of 500 spans 6 units.
            double scaleFraction = (gs.FontSize / bytesSymbolWidthDivision) * (gs.TextScaling / 100.0);
            double effectiveFontHeight = Math.Abs(gs.FontSize / bytesSymbolWidthDivision);
            // Glyph height comes from the font's Ascent, then from CapHeight, then from the
            // constant 750 when neither is positive. For Ascent 700 at size 12, the height is 700
            // × 0.012 = 8.4.
            double height = font.Ascent;
            if (height <= 0)
            {
                height = font.CapHeight;
                if (height <= 0)
                {
                    height = 750;
                }
            }

            for (int i = 0; i < bytesToShowWithSeparators.Count; i++)
            {
                textToShow = (byte[])bytesToShowWithSeparators[i];

                // if type is number then.
                if (evmelix_symbol091.evmelix_symbol07.czl(textToShow) == global::evmelix_symbol09.evmelix_symbol051.Number)
                {
                    // A number in a TJ array shifts the position by the negative of its value and
                    // creates no rectangle. For example, -100 moves the next glyph right by 100
                    // units, which is 1.2 at size 12.
                    double value = evmelix_symbol091.evmelix_symbol07.czn(textToShow);
                    ptextToShow -= value;
                    continue;
                }

                // Composite fonts use two-byte codes; simple fonts use one byte per code.
                if (font.IsComposite)
                {
                    int currentCode = 0;
                    // k bounds j. For an even length, k is one less, so with the type byte at
                    // index 0 the pairs start at index 1 and a trailing odd byte is ignored. A
                    // length of 5 gives codes from bytes 1–2 and 3–4, and a length of 6 gives the
                    // same two codes.
                    for (int k = (textToShow.Length % 2 == 0) ? textToShow.Length - 1 : textToShow.Length, j = 1; j < k; j += 2)
                    {
                        width = 0;
                        // Codes are read big-endian, so bytes 0x01 0x02 give 258.
                        currentCode = textToShow[j] * 256 + textToShow[j + 1];
                        // The width is looked up in the CidWidths table under "CID:" plus the
                        // decimal code, then asked of the Rasterizer, then taken from
                        // DefaultWidth. A width of 0 at any step falls through to the next.
                        if (font.CidWidths != null)
                        {
                            string key = "CID:" + currentCode.ToString(CultureInfo.InvariantCulture);
                            if (font.CidWidths[key] != null)
                            {
                                width = (double)font.CidWidths[key];
                            }
                        }

                        if (width == 0 && font.Rasterizer != null)
                        {
                            width = font.Rasterizer.evmelix_symbol04(currentCode);
                        }

                        if (width == 0)
                        {
                            width = font.DefaultWidth;
                        }

                        // Character spacing is in text space units and is converted to glyph units
                        // by × 1000 / FontSize; Tc 0.6 at size 12 adds 50. A zero font size sets
                        // the width to 0 instead. Word spacing is not applied in this branch.
                        if (gs.FontSize != 0)
                        {
                            width += (gs.CharSpacing * bytesSymbolWidthDivision / gs.FontSize);
                        }
                        else
                        {
                            width = 0;
                        }

                        ptextToShow += width;
                        global::evmelix_symbol03.evmelix_symbol081 glyphRectangle = new global::evmelix_symbol03.evmelix_symbol081(0, 0, 0, 0);

                        // Glyph offsets are added to the draw matrix's translation. At OffsetX 100
                        // with scale 0.012, a first glyph of width 500 gets LLX 100 and URX 106,
                        // and a second glyph of width 250 spans 106 to 109. All glyphs share the
                        // same LLY, the draw matrix's OffsetY.
                        glyphRectangle.LLX = gs.TextDrawMatrix.OffsetX + Math.Abs((ptextToShow - width) * scaleFraction);
                        glyphRectangle.LLY = gs.TextDrawMatrix.OffsetY;
                        glyphRectangle.URX = gs.TextDrawMatrix.OffsetX + Math.Abs(ptextToShow * scaleFraction);
                        glyphRectangle.URY = glyphRectangle.LLY + (height * effectiveFontHeight);

                        toReturn.Add(glyphRectangle);
                    }
                }
                else
                {
                    // j starts at 1 to skip the leading type byte; the token holds no closing
                    // delimiter, so every later byte is a character.
                    for (int j = 1; j < textToShow.Length; j++)
                    {
                        if (gs.FontSize != 0)
                        {
                            // Widths is indexed by the raw byte value.
                            width = font.Widths[textToShow[j]] + (gs.CharSpacing * bytesSymbolWidthDivision / gs.FontSize);
                        }
                        else
                        {
                            width = 0;
                        }

                        // Word spacing is added only for the byte value 32, the space character,
                        // and is converted to glyph units the same way as character spacing.
                        if (textToShow[j] == ' ' && gs.FontSize != 0)
                        {
                            width += (gs.WordSpacing * bytesSymbolWidthDivision / gs.FontSize);
                        }

                        ptextToShow += width;
                        global::evmelix_symbol03.evmelix_symbol081 glyphRectangle = new global::evmelix_symbol03.evmelix_symbol081(0, 0, 0, 0);

                        glyphRectangle.LLX = gs.TextDrawMatrix.OffsetX + Math.Abs((ptextToShow - width) * scaleFraction);
                        glyphRectangle.LLY = gs.TextDrawMatrix.OffsetY;
                        glyphRectangle.URX = gs.TextDrawMatrix.OffsetX + Math.Abs(ptextToShow * scaleFraction);
                        glyphRectangle.URY = glyphRectangle.LLY + (height * effectiveFontHeight);

                        toReturn.Add(glyphRectangle);
                    }
                }
            }

            // The run rectangle starts at the draw matrix translation and spans the total advance,
            // including TJ adjustments, so negative adjustments widen it. Math.Abs keeps URX at or
            // to the right of LLX even when the scale or the total is negative.
            global::evmelix_symbol03.evmelix_symbol081 baseLineRectangle = new global::evmelix_symbol03.evmelix_symbol081(0, 0, 0, 0);

            baseLineRectangle.LLX = gs.TextDrawMatrix.OffsetX;
            baseLineRectangle.LLY = gs.TextDrawMatrix.OffsetY;
            baseLineRectangle.URX = baseLineRectangle.LLX + Math.Abs(ptextToShow * scaleFraction);
            baseLineRectangle.URY = baseLineRectangle.LLY + (height * effectiveFontHeight);
            // Inserting at index 0 gives the order ShowText relies on: the run first, then the
            // glyphs.
            toReturn.Insert(0, baseLineRectangle);

            return toReturn;
        }

        /// <summary>
        /// Dispose page rendering service and release resources.
        /// </summary>
        public void Dispose()
        {
            // The body runs only on the first call; any later call does nothing.
            if (!_isDisposed)
            {
                _localCache.Clear();
                _localCache = null;
                List<string> toRemove = new List<string>();
                // Entries whose Rasterizer is null are removed from the shared cache, while
                // entries with a Rasterizer stay for other renderers. Keys are collected first
                // because a Hashtable cannot be changed while it is being enumerated.
                foreach (DictionaryEntry cached in _globalCache)
                {
                    evmelix_symbol05 entry = cached.Value as evmelix_symbol05;
                    if (entry != null && entry.Rasterizer == null)
                    {
                        toRemove.Add(cached.Key.ToString());
                    }
                }

                for (int i = 0; i < toRemove.Count; i++)
                {
                    _globalCache.Remove(toRemove[i]);
                }

                // Setting these fields to null drops only this instance's references. The shared
                // Hashtable and _activeForms themselves are not cleared.
                _globalCache = null;
                _contentStream = null;
                _pageResources = null;
                _arguments.Clear();
                _arguments = null;
                _isDisposed = true;
            }
        }
    }
}
