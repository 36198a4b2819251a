/*
 * Extracts positioned text from a PDF content stream. cja tokenizes the bytes and pushes operand
 * tokens onto _mplOperators. At each operator token it runs ExceOperator, which pops that
 * operator's operands, updates the graphics state on top of _mplGraphicsState and clears the
 * operand stack. Text-showing operators decode the string with the current font into an item that
 * holds the decoded string, font size, starting matrix, one rectangle for the run and one per
 * glyph; the rectangles are computed in GetTextBlocks from glyph widths, spacing and scaling. A Do
 * on a form XObject runs a child processor over the form's decoded content, starting from the
 * parent's current matrix, and appends its items. The font cache Hashtable is passed in and shared
 * with those children, and Dispose removes some of its entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDFRender4NET.Exceptions;
using pdfrender4net_symbol02;
using pdfrender4net_symbol07;
using pdfrender4net_symbol021;
using pdfrender4net_symbol08;
using pdfrender4net_symbol06;
using System.Globalization;
using GraphicsState = GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol001;
using OperatorType = GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol08;

namespace pdfrender4net_symbol01
{
    /// <summary>
    /// content stream processor, execute the content stream string one by one.
    /// </summary>
    internal class pdfrender4net_symbol01 : IDisposable
    {
        /// <summary>
        /// content stream parse routine, try parse it into series of indivadual operations.
        /// </summary>
        /// <param name="contentStream">the given content stream</param>
        /// <param name="resources"> a dictionay contains both gloabal and local resources</param>
        /// <param name="globalCache">global object cache store the given</param>
        public pdfrender4net_symbol01(byte[] contentStream, pdfrender4net_symbol041.ag resources, Hashtable globalCache)
        {
            // The resources dictionary may be null; Do and Tf then find nothing, and text shown
            // afterwards has no font.
            _resouces = resources;
            _stream = contentStream;
            // The cache Hashtable is shared, not owned: Opxobject hands the same instance to child
            // processors, and Dispose removes entries from it, which affects every processor
            // holding it.
            _mplFontCache = globalCache;

            // Operands collect here between operators and are popped in reverse of the order they
            // were written.
            _mplOperators = new Stack(8);
            _mplGraphicsStateStrackRefPool = new Hashtable();

            _mplGraphicsState = new Stack();

            GraphicsState mplInitValue = new GraphicsState();

            // This initial state stays at the bottom for the whole run; Oprestore refuses to pop
            // it, so pdfrender4net_symbol00 always has a state to peek.
            _mplGraphicsState.Push(mplInitValue);
        }


        #region graphics state
        /// <summary>
        /// get current graphics state
        /// </summary>
        public GraphicsState pdfrender4net_symbol00()
        {
            // Every operator handler reads and writes through this top entry, so changes made
            // after q land on the pushed entry and a later Q discards them.
            return (GraphicsState)_mplGraphicsState.Peek();
        }
        #endregion

        #region interface methods
        /// <summary>
        /// Runs the whole stream and returns the text items in the order their show-text operators
        /// occur, with items from nested form XObjects placed where their Do occurs.
        /// </summary>
        internal List<pdfrender4net_symbol07.pdfrender4net_symbol06> cja()
        {
            List<pdfrender4net_symbol07.pdfrender4net_symbol06> mplHolder = new List<pdfrender4net_symbol07.pdfrender4net_symbol06>();
            
            // Any exception thrown while tokenizing or executing, including the one from an
            // unbalanced Q, ends the loop silently, and the items collected so far are still
            // returned.
            try
            {
                int i = 0;
                // This call only classifies the token at offset i; the overload inside the loop
                // returns its bytes and moves i past it, so each iteration consumes exactly one
                // token.
                pdfrender4net_symbol06.pdfrender4net_symbol05 result = pdfrender4net_symbol08.pdfrender4net_symbol061.pdfrender4net_symbol00(_stream, i);
                while (result != pdfrender4net_symbol06.pdfrender4net_symbol05.None)
                {
                    //parse opreator mplOperand pairs, save then into a stack until a operator is found            
                    byte[] temp = pdfrender4net_symbol08.pdfrender4net_symbol061.pdfrender4net_symbol00(result, _stream, i, out i);
                    // Literal tokens are treated as operators; every other non-None kind is kept
                    // as an operand for the next operator.
                    if (result == pdfrender4net_symbol06.pdfrender4net_symbol05.Literal)
                    {
                        OperatorType mplType = GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol09.pdfrender4net_symbol00(temp);

                        //execute operator
                        ExceOperator(mplType, mplHolder);

                        // Inline image data after ID is raw bytes that would not tokenize as
                        // operators, so it is skipped up to the closing EI; that EI is then read
                        // as an ordinary operator and ignored.
                        if (mplType == OperatorType.ID)
                        {
                            //read to EI
                            ReadToEI(_stream, ref i);
                        }
                    }
                    else if (result != pdfrender4net_symbol06.pdfrender4net_symbol05.None)  //operand
                    {
                        _mplOperators.Push(temp);
                    }

                    // When the tokenizer reports None, the stream is exhausted and the loop ends.
                    result = pdfrender4net_symbol08.pdfrender4net_symbol061.pdfrender4net_symbol00(_stream, i);
                }
            }
            catch
            {
            }
            return mplHolder;
        }
        #endregion

        #region private method

        /// <summary>
        /// execute individual operator
        /// </summary>
        /// <param name="mplType"></param>
        private void ExceOperator(OperatorType mplType, List<pdfrender4net_symbol07.pdfrender4net_symbol06> mplCacheHolder)
        {
            // Operators with no case here, and those with an empty case, leave the state
            // untouched; their operands are still discarded by the Clear after the switch.
            switch (mplType)
            {
                case OperatorType.q:
                    OpSave();
                    break;
                case OperatorType.Q:
                    Oprestore();
                    break;
                case OperatorType.cm:
                    OpConcatMatrix();
                    break;
                case OperatorType.Do:
                    // Do is the only operator that can start a nested processor; its items go into
                    // the same list as this stream's items.
                    Opxobject(mplCacheHolder);
                    break;
                case OperatorType.BT:
                    OpBeginText();
                    break;
                case OperatorType.ET:
                    OpEndText();
                    break;
                case OperatorType.Tm:
                    OpSetTextMatrix();
                    break;
                case OperatorType.Tc:
                    OpSetCharSpacing();
                    break;
                case OperatorType.Tw:
                    OpSetWordSpacing();
                    break;
                case OperatorType.Tz:
                    OpSetHorizontalScaling();
                    break;
                case OperatorType.TL:
                    OpSetLeading();
                    break;
                case OperatorType.Tf:
                    OpSetFont();
                    break;
                case OperatorType.Td:
                    OpMoveText();
                    break;
                case OperatorType.TD:
                    OpMoveTextSetLeading();
                    break;
                case OperatorType.TStar:
                    OpNextLine();
                    break;
                // Tj and TJ share a handler; GetTextBlocks tells them apart by a leading '[' in
                // the operand bytes.
                case OperatorType.Tj:
                    OpShowText(mplCacheHolder);
                    break;
                case OperatorType.TJ:
                    OpShowText(mplCacheHolder);
                    break;
                // Tnl and Tnls go to the methods marked ' and ", which move to the next line
                // before showing text.
                case OperatorType.Tnl:
                    Optextwithnl(mplCacheHolder);
                    break;
                case OperatorType.Tnls:
                    OpSetSpacingShowText(mplCacheHolder);
                    break;
                // Inline image markers, path painting, clipping, Tr and Ts change nothing here;
                // only their operands are dropped.
                case OperatorType.BI:
                    break;
                case OperatorType.ID:
                    break;
                case OperatorType.EI:
                    break;
                case OperatorType.S:
                    break;
                case OperatorType.s:
                    break;
                case OperatorType.f:
                    break;
                case OperatorType.fStar:
                    break;
                case OperatorType.B:
                    break;
                case OperatorType.b:
                    break;
                case OperatorType.BStar:
                    break;
                case OperatorType.bStar:
                    break;
                case OperatorType.W:
                    break;
                case OperatorType.WStar:
                    break;
                case OperatorType.Tr:
                    break;
                case OperatorType.Ts:
                    break;
            }
            //clear  operator queue to adapt to  next call.
            _mplOperators.Clear();
        }

        /// <summary>
        /// Moves i from the ID operator to the 'E' of the EI that ends the inline data. An EI
        /// counts only when it follows a lone LF, CR LF, a lone CR, or a space that itself follows
        /// '&gt;'. Any other EI, such as one after a space with no '&gt;' before it, is treated as
        /// image data and scanning goes on. If none is found, i stops at the last byte and
        /// tokenizing resumes there.
        /// </summary>
        private void ReadToEI(byte[] stream, ref int i)
        {
            // Skips the single byte right after ID before scanning starts.
            i++;
            while (i < stream.Length - 1)
            {
                // Reading i + 1 stays inside the array because the loop stops one byte before the
                // end.
                if (stream[i] == 'E' && stream[i + 1] == 'I')
                {
                    if (stream[i - 1] == 0x0A)
                    {
                        if (stream[i - 2] == 0x0D)
                        {
                            // Breaking out of the loop and returning leave i in the same place, on
                            // the 'E'.
                            break;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (stream[i - 1] == 0x0D)
                    {
                        return;
                    }
                    else if (stream[i - 1] == ' ' && stream[i - 2] == '>')
                    {
                        return;
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// q: the new top is built from the current state, so later operators change the new entry
        /// while the saved one waits below it for Q.
        /// </summary>
        private void OpSave()
        {
            GraphicsState gs = new GraphicsState(pdfrender4net_symbol00());
            _mplGraphicsState.Push(gs);
        }

        private void Oprestore()
        {
            // A Q with no matching q would pop the initial state, so it throws instead; cja
            // catches the exception, and extraction stops at that point.
            if (_mplGraphicsState.Count == 1)
            {
                throw new PageRenderingException("Invalid graphic state restore operation.");
            }
            GraphicsState cache = (GraphicsState)_mplGraphicsState.Pop();
            // The popped state is disposed, and the one below becomes current again.
            cache.Dispose();
        }

        /// <summary>
        /// cm: the operands a b c d e f were pushed in order, so the first popped is f; filling the
        /// array from index 5 down restores the written order. Example: "1 0 0 1 50 100 cm" puts
        /// 100 into [5] and 50 into [4].
        /// </summary>
        private void OpConcatMatrix()
        {
            double[] mplEnumerator = new double[6];
            mplEnumerator[5] = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            mplEnumerator[4] = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            mplEnumerator[3] = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            mplEnumerator[2] = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            mplEnumerator[1] = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            mplEnumerator[0] = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());

            // The new matrix is passed to the current state's pdfrender4net_symbol00 matrix. The
            // state's pdfrender4net_symbol03 matrix is then rebuilt from the result, so later line
            // moves start from the updated transform.
            pdfrender4net_symbol02.pdfrender4net_symbol03 mat = new pdfrender4net_symbol02.pdfrender4net_symbol03(mplEnumerator[0], mplEnumerator[1], mplEnumerator[2], mplEnumerator[3], mplEnumerator[4], mplEnumerator[5]);

            //for Form XObject, Matrix will be multiple with CTM (pdf spec 1.4. pp: 186) 
            pdfrender4net_symbol00().pdfrender4net_symbol00().pdfrender4net_symbol00(mat);

            //for text line mplMatrix and text mplMatrix, assign the same mplMatrix (pdf spec 1.4. pp:207)
            pdfrender4net_symbol00().pdfrender4net_symbol03(new pdfrender4net_symbol02.pdfrender4net_symbol03(pdfrender4net_symbol00().pdfrender4net_symbol00()));
        }

        /// <summary>
        /// Do: pops the XObject name. For a /Form entry in the /XObject resources, it extracts the
        /// form's text with a child processor and appends it. Image XObjects, unknown names and
        /// missing resources add nothing.
        /// </summary>
        private void Opxobject(List<pdfrender4net_symbol07.pdfrender4net_symbol06> mplCacheHolder)
        {
            // The name bytes are used as the dictionary key exactly as the tokenizer returned
            // them.
            string name = Encoding.ASCII.GetString((byte[])_mplOperators.Pop());
            
            //after this. no push or pull of the operators stack
            if (_resouces != null)
            {
                pdfrender4net_symbol041.ag res = _resouces.pdfrender4net_symbol01("/XObject", (pdfrender4net_symbol041.ag)null);
                if (res != null)
                {
                    pdfrender4net_symbol02.pdfrender4net_symbol021 xobject = res.pdfrender4net_symbol01(name) as pdfrender4net_symbol02.pdfrender4net_symbol021;
                    if (xobject != null)
                    {
                        string mplType = xobject.pdfrender4net_symbol06().pdfrender4net_symbol01("/Subtype", "") as string;
                        // The form dictionary's invariant string serves as its identity for the
                        // recursion check below and is computed only for forms.
                        string formKey = mplType == "/Form" ? xobject.pdfrender4net_symbol06().ToString(CultureInfo.InvariantCulture) : null;
                        //a form that is already being drawn further up is not entered again
                        if (mplType == "/Form" && !_mplFormKeys.Contains(formKey))
                        {
                            //apply filter and get the content stream. 
                            byte[] content = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(xobject.pdfrender4net_symbol06(), xobject.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", "") as string);
                            //create a new PdfContentStreamProcessor for this xobject
                            pdfrender4net_symbol01 mplTempProcessor = new pdfrender4net_symbol01(content, xobject.pdfrender4net_symbol06().pdfrender4net_symbol01("/Resources", (pdfrender4net_symbol041.ag)null) as pdfrender4net_symbol041.ag, _mplFontCache);
                            // The child gets its own copy of the enclosing keys plus this form. A
                            // form drawn twice side by side is processed both times, but a form
                            // reached again through its own nested Do operators is not entered
                            // inside itself.
                            mplTempProcessor._mplFormKeys = new List<string>(_mplFormKeys);
                            mplTempProcessor._mplFormKeys.Add(formKey);
                            //for form xobject, initial its Graphics state using the parent Graphics state
                            mplTempProcessor.pdfrender4net_symbol00().pdfrender4net_symbol00(new pdfrender4net_symbol02.pdfrender4net_symbol03(this.pdfrender4net_symbol00().pdfrender4net_symbol00()));
                            //check if exist Matrix entry
                            pdfrender4net_symbol031.pdfrender4net_symbol021 par = xobject.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix") as pdfrender4net_symbol031.pdfrender4net_symbol021;
                            
                            // /Matrix is passed to the child's matrix the same way cm passes its
                            // operands, after the parent's matrix has been set, so it acts on top
                            // of the parent's transform.
                            if (par != null)
                            {
                                double[] t = par.cae();
                                pdfrender4net_symbol02.pdfrender4net_symbol03 mat = new pdfrender4net_symbol02.pdfrender4net_symbol03(t[0], t[1], t[2], t[3], t[4], t[5]);
                                mplTempProcessor.pdfrender4net_symbol00().pdfrender4net_symbol00().pdfrender4net_symbol00(mat);
                            }
                            //go deep into the xobject,extract all the text
                            List<pdfrender4net_symbol07.pdfrender4net_symbol06> strCache = mplTempProcessor.cja();
                            // The child's items come after what the parent has collected so far
                            // and before the parent's later items, which keeps drawing order.
                            mplCacheHolder.AddRange(strCache);
                            // Disposing the child also prunes the shared font cache, as done in
                            // Dispose.
                            mplTempProcessor.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// BT: both the pdfrender4net_symbol03 and pdfrender4net_symbol02 matrices restart from the
        /// state's pdfrender4net_symbol00 matrix, so text positions already include any cm in
        /// effect.
        /// </summary>
        private void OpBeginText()
        {
            //each a text object is seen as a new line the beginning
            pdfrender4net_symbol00().pdfrender4net_symbol03(new pdfrender4net_symbol02.pdfrender4net_symbol03(pdfrender4net_symbol00().pdfrender4net_symbol00()));
            pdfrender4net_symbol00().pdfrender4net_symbol02(new pdfrender4net_symbol02.pdfrender4net_symbol03(pdfrender4net_symbol00().pdfrender4net_symbol00()));
        }

        /// <summary>
        /// ET repeats the BT reset, so no text position carries over past the end of the text
        /// object.
        /// </summary>
        private void OpEndText()
        {
            pdfrender4net_symbol00().pdfrender4net_symbol03(new pdfrender4net_symbol02.pdfrender4net_symbol03(pdfrender4net_symbol00().pdfrender4net_symbol00()));
            pdfrender4net_symbol00().pdfrender4net_symbol02(new pdfrender4net_symbol02.pdfrender4net_symbol03(pdfrender4net_symbol00().pdfrender4net_symbol00()));
        }

        /// <summary>
        /// Tm: the operands are popped in reverse as in OpConcatMatrix. The pdfrender4net_symbol03
        /// matrix is rebuilt from the pdfrender4net_symbol00 matrix before the operand matrix is
        /// applied, so a Tm never builds on an earlier Tm; pdfrender4net_symbol02 then starts from
        /// the same result.
        /// </summary>
        private void OpSetTextMatrix()
        {
            double[] mplEnumerator = new double[6];
            mplEnumerator[5] = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            mplEnumerator[4] = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            mplEnumerator[3] = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            mplEnumerator[2] = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            mplEnumerator[1] = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            mplEnumerator[0] = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());

            //applying NTM as TLM
            pdfrender4net_symbol00().pdfrender4net_symbol03(new pdfrender4net_symbol02.pdfrender4net_symbol03(pdfrender4net_symbol00().pdfrender4net_symbol00()));
            pdfrender4net_symbol02.pdfrender4net_symbol03 Line_mat = new pdfrender4net_symbol02.pdfrender4net_symbol03(mplEnumerator[0], mplEnumerator[1], mplEnumerator[2], mplEnumerator[3], mplEnumerator[4], mplEnumerator[5]);
            pdfrender4net_symbol00().pdfrender4net_symbol03().pdfrender4net_symbol00(Line_mat);
            pdfrender4net_symbol00().pdfrender4net_symbol02(new pdfrender4net_symbol02.pdfrender4net_symbol03(pdfrender4net_symbol00().pdfrender4net_symbol03()));
        }

        /// <summary>
        /// Tc: GetTextBlocks adds this value to every glyph's advance, scaled by 1000 / size.
        /// </summary>
        private void OpSetCharSpacing()
        {
            double Tc = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            pdfrender4net_symbol00().pdfrender4net_symbol08(Tc);
        }

        /// <summary>
        /// Tw: GetTextBlocks adds this value only after single-byte code 32.
        /// </summary>
        private void OpSetWordSpacing()
        {
            double Tw = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            pdfrender4net_symbol00().pdfrender4net_symbol09(Tw);
        }

        /// <summary>
        /// Tz: GetTextBlocks divides it by 100, so 100 leaves horizontal offsets unchanged and 50
        /// halves them.
        /// </summary>
        private void OpSetHorizontalScaling()
        {
            double Th = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            pdfrender4net_symbol00().pdfrender4net_symbol031(Th);
        }

        /// <summary>
        /// TL: T*, ' and " move down by this value, and TD overwrites it.
        /// </summary>
        private void OpSetLeading()
        {
            double Tl = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            pdfrender4net_symbol00().pdfrender4net_symbol011(Tl);
        }

        /// <summary>
        /// Tf: the operands are written name then size, so size is popped first.
        /// </summary>
        private void OpSetFont()
        {
            //set font
            double size = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            string fontName = Encoding.ASCII.GetString((byte[])_mplOperators.Pop());
            pdfrender4net_symbol021.pdfrender4net_symbol051 font = null;
            pdfrender4net_symbol041.ag fonts = null;
            if (_resouces != null)
            {
                fonts = _resouces.pdfrender4net_symbol01("/Font", (pdfrender4net_symbol041.ag)null);
            }
            // With no /Font dictionary or no entry of that name, font stays null but is still
            // stored; text shown afterwards produces no items until a later Tf finds a font.
            if (fonts != null)
            {
                pdfrender4net_symbol02.pdfrender4net_symbol021 res = fonts.pdfrender4net_symbol01(fontName) as pdfrender4net_symbol02.pdfrender4net_symbol021;
                if (res != null)
                {
                    // Fonts are cached by their dictionary's invariant string, so the same font
                    // reached from the page and from nested forms is built once.
                    string key = res.pdfrender4net_symbol06().ToString(CultureInfo.InvariantCulture);
                    // The Hashtable indexer returns null for a missing key, so a missing key and a
                    // stored null both lead to building the font.
                    if (_mplFontCache[key] != null)
                    {
                        //using cached font
                        font = _mplFontCache[key] as pdfrender4net_symbol021.pdfrender4net_symbol051;
                    }
                    else
                    {
                        font = pdfrender4net_symbol021.pdfrender4net_symbol051.pdfrender4net_symbol01(res.pdfrender4net_symbol06(), false);
                        _mplFontCache[key] = font;
                    }
                }
            }
            // The name and size are stored even when the font could not be resolved.
            pdfrender4net_symbol00().pdfrender4net_symbol00(font);
            pdfrender4net_symbol00().pdfrender4net_symbol021(size);
            pdfrender4net_symbol00().pdfrender4net_symbol00(fontName);
        }

        /// <summary>
        /// Td: pops ty then tx. The pdfrender4net_symbol03 matrix is moved by them, and
        /// pdfrender4net_symbol02 is rebuilt from it, which drops any advance from text shown since
        /// the last line move.
        /// </summary>
        private void OpMoveText()
        {
            double TL_Ty = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            double TL_Tx = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            pdfrender4net_symbol00().pdfrender4net_symbol03().pdfrender4net_symbol00(TL_Tx, TL_Ty);
            pdfrender4net_symbol00().pdfrender4net_symbol02(new pdfrender4net_symbol02.pdfrender4net_symbol03(pdfrender4net_symbol00().pdfrender4net_symbol03()));
        }

        /// <summary>
        /// T*: moves down by the current leading; with TL 14, the pdfrender4net_symbol03 matrix is
        /// moved by (0, -14).
        /// </summary>
        private void OpNextLine()
        {
            pdfrender4net_symbol00().pdfrender4net_symbol03().pdfrender4net_symbol00(0, -this.pdfrender4net_symbol00().pdfrender4net_symbol011());
            pdfrender4net_symbol00().pdfrender4net_symbol02(new pdfrender4net_symbol02.pdfrender4net_symbol03(pdfrender4net_symbol00().pdfrender4net_symbol03()));
        }

        /// <summary>
        /// TD: the same move as Td, and the leading becomes -ty, so "0 -12 TD" sets a leading of 12
        /// for later T* lines.
        /// </summary>
        private void OpMoveTextSetLeading()
        {
            double TL_Ty = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            double TL_Tx = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            pdfrender4net_symbol00().pdfrender4net_symbol03().pdfrender4net_symbol00(TL_Tx, TL_Ty);
            pdfrender4net_symbol00().pdfrender4net_symbol011(-TL_Ty);
            pdfrender4net_symbol00().pdfrender4net_symbol02(new pdfrender4net_symbol02.pdfrender4net_symbol03(pdfrender4net_symbol00().pdfrender4net_symbol03()));
        }

        //'
        private void Optextwithnl(List<pdfrender4net_symbol07.pdfrender4net_symbol06> mplCacheHolder)
        {
            // The string operand stays on the stack because OpNextLine pops nothing, so OpShowText
            // pops it next.
            OpNextLine();
            OpShowText(mplCacheHolder);
        }

        //"
        private void OpSetSpacingShowText(List<pdfrender4net_symbol07.pdfrender4net_symbol06> mplCacheHolder)
        {
            // The operands are aw ac string, so the string comes off first, then character
            // spacing, then word spacing. The string is pushed back so OpShowText finds it on top
            // after the line move.
            byte[] mplMatrixData = (byte[])_mplOperators.Pop();
            double Tc = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            double Tw = pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])_mplOperators.Pop());
            pdfrender4net_symbol00().pdfrender4net_symbol09(Tw);
            pdfrender4net_symbol00().pdfrender4net_symbol08(Tc);
            _mplOperators.Push(mplMatrixData);
            OpNextLine();
            OpShowText(mplCacheHolder);
        }

        //Tj or TJ
        private void OpShowText(List<pdfrender4net_symbol07.pdfrender4net_symbol06> mplCacheHolder)
        {
            // The popped bytes are the raw operand: a string for Tj, ' and ", or a bracketed array
            // for TJ.
            byte[] mplMatrixHex = (byte[])_mplOperators.Pop();
            pdfrender4net_symbol07.pdfrender4net_symbol06 Mp = new pdfrender4net_symbol07.pdfrender4net_symbol06();
            // With no font, nothing is decoded, the check below fails, and no item is added for
            // this run.
            if (pdfrender4net_symbol00().pdfrender4net_symbol00() != null)
            {
                Mp.pdfrender4net_symbol01(pdfrender4net_symbol00().pdfrender4net_symbol00().cdo(mplMatrixHex));
            }
            // A run that decodes to an empty string also leaves the matrices unmoved.
            if (!string.IsNullOrEmpty(Mp.pdfrender4net_symbol01()))
            {
                Mp.pdfrender4net_symbol00(pdfrender4net_symbol00().pdfrender4net_symbol00().pdfrender4net_symbol01());
                Mp.pdfrender4net_symbol00((float)pdfrender4net_symbol00().pdfrender4net_symbol021());

                //copy the text matrix, this works for no rotation page
                Mp.pdfrender4net_symbol00(new pdfrender4net_symbol02.pdfrender4net_symbol03(pdfrender4net_symbol00().pdfrender4net_symbol02()));

                // GetTextBlocks returns the whole-run rectangle at index 0 followed by one
                // rectangle per glyph. The first is stored on the item and removed, so only glyph
                // rectangles remain for the item's list.
                List<pdfrender4net_symbol041.pdfrender4net_symbol08> blocks = GetTextBlocks(mplMatrixHex);

                Mp.pdfrender4net_symbol00(blocks[0]);

                blocks.RemoveAt(0);

                // The pdfrender4net_symbol02 matrix is moved along x by the stored run rectangle's
                // pdfrender4net_symbol04 value. This happens after the item built its own matrix,
                // so the item keeps the run's start while the next run is placed after this
                // advance.
                pdfrender4net_symbol00().pdfrender4net_symbol02().pdfrender4net_symbol00(Mp.pdfrender4net_symbol00().pdfrender4net_symbol04(), 0);

                Mp.pdfrender4net_symbol00(blocks.ToArray());

                Mp.cjc();
                
                mplCacheHolder.Add(Mp);
            }
        }

        /// <summary>
        /// Measures a run in thousandths of text space and places rectangles from the
        /// pdfrender4net_symbol04 and pdfrender4net_symbol05 values of the pdfrender4net_symbol02
        /// matrix. temp holds the advance so far and p the current glyph's advance, so each glyph
        /// spans from |(temp - p) * cee| to |temp * cee| past the origin. Example: size 10, Tz 100,
        /// Tc 0 and widths 500 and 600 give cee 0.01, so the glyphs span 0 to 5 and 5 to 11, and
        /// the run spans 0 to 11.
        /// </summary>
        private List<pdfrender4net_symbol041.pdfrender4net_symbol08> GetTextBlocks(byte[] data)
        {
            List<pdfrender4net_symbol041.pdfrender4net_symbol08> blcok = new List<pdfrender4net_symbol041.pdfrender4net_symbol08>();
            
            GraphicsState gs = pdfrender4net_symbol00();

            pdfrender4net_symbol021.pdfrender4net_symbol051 font = gs.pdfrender4net_symbol00();

            // Without a font, only one empty rectangle is returned; the caller takes it as the run
            // rectangle, leaving no glyph rectangles.
            if (font == null)
            {
                blcok.Add(new pdfrender4net_symbol041.pdfrender4net_symbol08(0, 0, 0, 0));
                return blcok;
            }
            //the width of glyph is the glyph space * 1000
            double textSpaceUnit = 1000;

            ArrayList mplMatrixes = null;

            // A leading '[' marks a TJ array, which cbm splits into its string and number
            // elements; anything else is a single string element.
            if (data[0] == '[')
            {
                mplMatrixes = pdfrender4net_symbol08.pdfrender4net_symbol061.cbm(data);
            }
            else
            {
                mplMatrixes = new ArrayList();
                mplMatrixes.Add(data);
            }
            //use full for calc the space between 2 characters.
            double temp = 0;
            double p = 0;

            //get the unchanged font space, applying font size and horizontal scaling.
            double cee = gs.pdfrender4net_symbol021() / textSpaceUnit * (gs.pdfrender4net_symbol031() / 100);
            // cee converts thousandths to text space including horizontal scaling, and cef does so
            // without scaling for heights. With size 12 and Tz 50, cee is 0.006 and cef is 0.012.
            double cef = Math.Abs(gs.pdfrender4net_symbol021() / textSpaceUnit);

            //get the font Hight constrain
            double Hight = font.pdfrender4net_symbol04();
            // The height falls back from font.pdfrender4net_symbol04() to a second font value and
            // finally to 750, so Hight ends up positive. At size 12, 750 gives rectangles 9 units
            // tall.
            if (Hight <= 0)
            {
                Hight = font.pdfrender4net_symbol01();
                if (Hight <= 0)
                {
                    Hight = 750;
                }
            }
            for (int i = 0; i < mplMatrixes.Count; i++)
            {
                data = (byte[])mplMatrixes[i];
                // Number elements are TJ adjustments and are subtracted. At size 10, -250 widens
                // the gap by 250 thousandths (2.5 units), while a positive value pulls the next
                // glyph back.
                if (pdfrender4net_symbol08.pdfrender4net_symbol061.cbp(data) == pdfrender4net_symbol06.pdfrender4net_symbol05.Number)
                {
                    double adjusValue = pdfrender4net_symbol08.pdfrender4net_symbol061.cbr(data);
                    temp -= adjusValue;
                }
                else
                {
                    if (font.pdfrender4net_symbol01())
                    {
                        //multiple bytes character data.

                        int chr = 0;
                        // Byte 0 is skipped, and codes are read as big-endian pairs from byte 1.
                        // The bound makes 5-byte and 6-byte elements both yield the pairs (1,2)
                        // and (3,4) and never read past the end.
                        for (int j = data.Length % 2 == 0 ? data.Length - 1 : data.Length, mplSymbolIndexType = 1; mplSymbolIndexType < j; mplSymbolIndexType += 2)
                        {
                            p = 0;
                            // Example: bytes 0x01 0x02 give code 258.
                            chr = data[mplSymbolIndexType] * 256 + data[mplSymbolIndexType + 1];
                            // Widths are looked up in order: the table keyed "CID:" plus the code,
                            // then the second table's pdfrender4net_symbol04 for the code, then
                            // the font's pdfrender4net_symbol03 default. A width of 0 at any step
                            // moves on to the next.
                            if (font.pdfrender4net_symbol01() != null)
                            {
                                string key = "CID:" + chr.ToString(CultureInfo.InvariantCulture);
                                if (font.pdfrender4net_symbol01()[key] != null)
                                {
                                    p = (double)font.pdfrender4net_symbol01()[key];
                                }
                            }
                            if (p == 0 && font.pdfrender4net_symbol01() != null)
                            {
                                p = font.pdfrender4net_symbol01().pdfrender4net_symbol04((int)chr);
                            }
                            if (p == 0)
                            {
                                p = font.pdfrender4net_symbol03();
                            }
                            // Character spacing becomes thousandths through * 1000 / size. A size
                            // of 0 would divide by zero, so the glyph gets no advance instead.
                            // Word spacing is not added for two-byte codes.
                            if (gs.pdfrender4net_symbol021() != 0)
                            {
                                //add the character spacing in glyph space
                                p += gs.pdfrender4net_symbol08() * textSpaceUnit / gs.pdfrender4net_symbol021();
                            }
                            else
                            {
                                p = 0;
                            }
                            temp += p;
                            pdfrender4net_symbol041.pdfrender4net_symbol08 rect = new pdfrender4net_symbol041.pdfrender4net_symbol08(0, 0, 0, 0);
                            // Math.Abs keeps both edges at or to the right of the origin even when
                            // adjustments make temp negative.
                            rect.pdfrender4net_symbol00(gs.pdfrender4net_symbol02().pdfrender4net_symbol04() + Math.Abs((temp - p) * cee));
                            rect.pdfrender4net_symbol01(gs.pdfrender4net_symbol02().pdfrender4net_symbol05());
                            rect.pdfrender4net_symbol02(gs.pdfrender4net_symbol02().pdfrender4net_symbol04() + Math.Abs(temp * cee));
                            rect.pdfrender4net_symbol03(rect.pdfrender4net_symbol01() + Hight * cef);
                            blcok.Add(rect);
                        }
                    }
                    else
                    {
                        //one byte character datas.
                        for (int i1 = 1; i1 < data.Length; i1++)
                        {
                            // The one-byte loop runs from byte 1 to the last byte, taking widths
                            // by indexing the font's table with the byte value; a size of 0 again
                            // gives no advance.
                            if (gs.pdfrender4net_symbol021() != 0)
                            {
                                p = font.pdfrender4net_symbol01()[data[i1]] + gs.pdfrender4net_symbol08() * textSpaceUnit / gs.pdfrender4net_symbol021();
                            }
                            else
                            {
                                p = 0;
                            }
                            // Word spacing applies only to byte 32; Tw 2 at size 10 adds 200
                            // thousandths, which is 2 units.
                            if (data[i1] == 32 && gs.pdfrender4net_symbol021() != 0)
                            {
                                p += gs.pdfrender4net_symbol09() * textSpaceUnit / gs.pdfrender4net_symbol021();
                            }
                            temp += p;
                            pdfrender4net_symbol041.pdfrender4net_symbol08 rect = new pdfrender4net_symbol041.pdfrender4net_symbol08(0, 0, 0, 0);
                            rect.pdfrender4net_symbol00(gs.pdfrender4net_symbol02().pdfrender4net_symbol04() + Math.Abs((temp - p) * cee));
                            rect.pdfrender4net_symbol01(gs.pdfrender4net_symbol02().pdfrender4net_symbol05());
                            rect.pdfrender4net_symbol02(gs.pdfrender4net_symbol02().pdfrender4net_symbol04() + Math.Abs(temp * cee));
                            rect.pdfrender4net_symbol03(rect.pdfrender4net_symbol01() + Hight * cef);
                            blcok.Add(rect);

                        }
                    }
                }
            }
            // The run rectangle spans the full advance from the origin and is inserted at index 0,
            // where OpShowText reads it.
            pdfrender4net_symbol041.pdfrender4net_symbol08 frect = new pdfrender4net_symbol041.pdfrender4net_symbol08(0, 0, 0, 0);
            frect.pdfrender4net_symbol00(gs.pdfrender4net_symbol02().pdfrender4net_symbol04());
            frect.pdfrender4net_symbol01(gs.pdfrender4net_symbol02().pdfrender4net_symbol05());
            frect.pdfrender4net_symbol02(frect.pdfrender4net_symbol00() + Math.Abs(temp * cee));
            frect.pdfrender4net_symbol03(frect.pdfrender4net_symbol01() + Hight * cef);
            blcok.Insert(0, frect);
            return blcok;
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// The _disposed flag makes the body run once; later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                _mplGraphicsStateStrackRefPool.Clear();
                _mplGraphicsStateStrackRefPool = null;
                List<string> mplGraphicsStateKeys = new List<string>();
                // Keys are gathered first and removed in a second loop because a Hashtable cannot
                // be changed while it is being enumerated.
                foreach (DictionaryEntry entry in _mplFontCache)
                {
                    pdfrender4net_symbol021.pdfrender4net_symbol051 f = entry.Value as pdfrender4net_symbol021.pdfrender4net_symbol051;
                    // Only fonts whose pdfrender4net_symbol01() is null are dropped; other cached
                    // fonts stay for the next processor that uses this Hashtable.
                    if (f != null && f.pdfrender4net_symbol01() == null)
                    {
                        mplGraphicsStateKeys.Add(entry.Key.ToString());
                    }
                }

                for (int i = 0; i < mplGraphicsStateKeys.Count; i++)
                {
                    _mplFontCache.Remove(mplGraphicsStateKeys[i]);
                }

                // Only this processor's reference is cleared; the Hashtable stays alive with
                // whoever passed it in.
                _mplFontCache = null;
                _stream = null;
                _resouces = null;
                _mplOperators.Clear();
                _mplOperators = null;

                _disposed = true;
            }
        }

        #endregion

        #region private field
        /// <summary>
        /// graphic states stack containing all graphic states
        /// </summary>
        private Stack _mplGraphicsState;
        /// <summary>
        /// Set at the end of Dispose so its body runs once.
        /// </summary>
        bool _disposed = false;
        byte[] _stream;
        /// <summary>
        /// The dictionary searched by Do and Tf; for a child processor it is the form's /Resources.
        /// </summary>
        pdfrender4net_symbol041.ag _resouces;
        Hashtable _mplFontCache;
        private Hashtable _mplGraphicsStateStrackRefPool;
        /// <summary>
        /// keys of the form xobjects that enclose this content stream
        /// </summary>
        private List<string> _mplFormKeys = new List<string>();
        /// <summary>
        /// operand stack containing the operands of the pending operator
        /// </summary>
        private Stack _mplOperators;

        #endregion
    }
}
