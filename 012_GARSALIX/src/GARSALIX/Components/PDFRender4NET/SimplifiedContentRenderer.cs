/*
 * Interprets a PDF page content stream and paints it onto a caller-supplied GDI+ Graphics. Render
 * walks the byte stream token by token, pushes operand tokens onto m_operands and, for each
 * recognised operator, calls ExecuteOperator, which dispatches to a handler; most handlers pop
 * their operands in reverse of source order. Paths accumulate in m_path from the current point
 * until a painting, clipping or n operator uses them, and graphics state lives on a stack of state
 * objects paired with Graphics.Save/Restore tokens. Form XObjects go to a nested renderer, images
 * and reassembled inline images (BI/ID/EI) are drawn into the unit square, and text is shown as a
 * filled box sized from font widths rather than as glyphs. Failures are reported through
 * PageRenderingError, whose handler can cancel the rest of the run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

using System.Text;
using System.Drawing.Text;
using System.Globalization;

using GARSALIX.Components.PDFRender4NET.Exceptions;
using System.Diagnostics;
using System.IO;


namespace GARSALIX.Components.PDFRender4NET
{
    /// <summary>
    /// Dispose clears the operand stack and local cache and drops its references to the content
    /// stream, resources and global cache; it does not dispose the Graphics, the current path or
    /// any state object still on the stack.
    /// </summary>
    class SimplifiedContentRenderer : IDisposable
    {
        /// <summary>
        /// Decides which optional-content usage DrawForm honours: /PrintState when true, /ViewState
        /// when false. It is also passed on to nested form renderers.
        /// </summary>
        bool m_isPrinting = false;

        //graphic states
        Stack m_graphicsStates = null;
        /// <summary>
        /// Transform at the start of the current text line. cm, BT and Tm rebuild it from the
        /// surface transform, and Td, TD and T* reset the surface to it before translating by the
        /// line offset, so moves are measured from the line start and not from where the last text
        /// ended.
        /// </summary>
        pdfrender4net_symbol02.pdfrender4net_symbol03 m_textLineMatrix = null;
        /// <summary>
        /// The surface transform acts as the current transformation matrix, so cm, Tm, Td and the
        /// text display code change it directly instead of keeping a separate matrix.
        /// </summary>
        Graphics m_graphics = null;

        /// <summary>
        /// Current point in user space, updated by m, l, c, v, y and re; l and the curve operators
        /// start their segment from it.
        /// </summary>
        double m_currentX, m_currentY;
        /// <summary>
        /// Every painting operator and n replace this with a new empty path after use, so segments
        /// never leak into the next path; W and W* leave it in place for the painting operator that
        /// follows.
        /// </summary>
        GraphicsPath m_path = null;
        /// <summary>
        /// Makes Dispose run its clean-up only once.
        /// </summary>
        bool m_disposed;

        //resources
        byte[] m_contentStream = null;
        /// <summary>
        /// Searched by name for /ExtGState, /ColorSpace, /XObject and /Font entries, and combined
        /// with a form's own /Resources when a form is drawn.
        /// </summary>
        global::pdfrender4net_symbol041.ag m_resources;
        /// <summary>
        /// Handed unchanged to every nested form renderer created in DrawForm.
        /// </summary>
        Hashtable m_globalCache = null;
        Hashtable m_localCache = null;

        /// <summary>
        /// Operands for the next operator, holding raw token bytes except after ID, where the
        /// parsed inline-image dictionary and its data bytes are on it. ExecuteOperator clears it
        /// after every operator except ID.
        /// </summary>
        Stack m_operands = null;
        /// <summary>
        /// Set from the Cancel flag of an error event; the Render loop stops reading tokens and
        /// DrawImageXObject skips drawing once it is true.
        /// </summary>
        bool m_cancelled;
        EventHandler<PageRenderingErrorEventArgs> m_pageRenderingError;

        Dictionary<string, string> m_properties;

        /// <summary>
        /// The state stack starts with one default state whose two transparency setters both
        /// receive the transparency argument. RestoreGraphicsState refuses to pop that last entry,
        /// so CurrentState always has a value.
        /// </summary>
        public SimplifiedContentRenderer(byte[] contentStream, global::pdfrender4net_symbol041.ag resources,
            Hashtable globalCache, Graphics g, double transparency, double strokeAdjustment, bool isPrinting)
        {
            m_resources = resources;
            m_contentStream = contentStream;
            m_globalCache = globalCache;

            m_isPrinting = isPrinting;

            m_operands = new Stack(8);
            m_localCache = new Hashtable();

            m_currentX = m_currentY = 0;

            m_path = new GraphicsPath();
            m_graphics = g;

            m_graphicsStates = new Stack();

            // Bottom of the state stack. q copies the top state, so every later state descends
            // from this one.
            pdfrender4net_symbol001 defaultState = new pdfrender4net_symbol001();
            defaultState.pdfrender4net_symbol04(transparency);
            defaultState.pdfrender4net_symbol03(transparency);

            m_graphicsStates.Push(defaultState);

            m_cancelled = false;
        }

        /// <summary>
        /// Handlers change the returned state in place, so a setting lasts until the Q that pops
        /// this state.
        /// </summary>
        public pdfrender4net_symbol001 CurrentState
        {
            get
            {
                return (pdfrender4net_symbol001)m_graphicsStates.Peek();
            }
        }

        /// <summary>
        /// The add and remove accessors are Synchronized, so each one locks on the instance while
        /// it changes the handler list.
        /// </summary>
        internal event EventHandler<PageRenderingErrorEventArgs> PageRenderingError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_pageRenderingError += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_pageRenderingError -= value; }
        }

        internal Dictionary<string, string> Properties
        {
            get { return m_properties; }
            set { m_properties = value; }
        }

        /// <summary>
        /// Reports the error with page index -1 and an empty message, then copies the handler's
        /// Cancel choice into m_cancelled. With no handler attached nothing happens and rendering
        /// continues.
        /// </summary>
        internal void RaiseRenderingError(PDFPageRenderingError pdfPageRenderingError)
        {
            if (m_pageRenderingError != null)
            {
                PageRenderingErrorEventArgs ex = new PageRenderingErrorEventArgs(-1, pdfPageRenderingError, "");
                m_pageRenderingError(this, ex);
                m_cancelled = ex.Cancel;
            }
        }

        /// <summary>
        /// Reads tokens from index 0 until the tokenizer reports None or a handler cancels. A
        /// literal that maps to a known operator runs it. Unknown literals, and every other token
        /// kind except an opening dictionary marker, are pushed as operands, so the key and value
        /// tokens of an inline image dictionary build up one by one between BI and ID.
        /// </summary>
        internal void Render()
        {
            try
            {
                int index = 0;
                // The two-argument call reports the kind of the token at index without consuming
                // it. The four-argument call below returns that token's bytes and moves index past
                // it through its out parameter.
                global::pdfrender4net_symbol06.pdfrender4net_symbol05 result = global::pdfrender4net_symbol08.pdfrender4net_symbol061.pdfrender4net_symbol00(m_contentStream, index);
                while (result != global::pdfrender4net_symbol06.pdfrender4net_symbol05.None && !m_cancelled)
                {
                    byte[] data = global::pdfrender4net_symbol08.pdfrender4net_symbol061.pdfrender4net_symbol00(result, m_contentStream, index, out index);
                    if (result == global::pdfrender4net_symbol06.pdfrender4net_symbol05.Literal)
                    {
                        pdfrender4net_symbol08 op = pdfrender4net_symbol09.pdfrender4net_symbol00(data);
                        if (op != pdfrender4net_symbol08.UnknownOp)
                        {
                            ExecuteOperator(op);
                            // The bytes after ID are raw image data, not tokens, so they are
                            // copied out here using the dictionary that BeginInlineImageData left
                            // on top. ReadInlineImageData leaves index on the E of EI, so the next
                            // token read is EI, which then finds dictionary and data on the stack.
                            if (op == pdfrender4net_symbol08.ID)
                            {
                                global::pdfrender4net_symbol041.ag dict = (global::pdfrender4net_symbol041.ag)m_operands.Peek();
                                ReadInlineImageData(dict, m_contentStream, ref index);
                            }
                        }
                        else
                            m_operands.Push(data);
                    }
                    else if (result != global::pdfrender4net_symbol06.pdfrender4net_symbol05.OpenDictionary)
                    {
                        m_operands.Push(data);
                    }

                    result = global::pdfrender4net_symbol08.pdfrender4net_symbol061.pdfrender4net_symbol00(m_contentStream, index);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole page, for example an unmatched Q or an operand of
                // the wrong type. With a handler attached it is reported as ContentStreamError
                // with the message and stack trace; without one it is silently dropped and the
                // page stays partly drawn.
                if (m_pageRenderingError != null)
                {
                    PageRenderingErrorEventArgs e = new PageRenderingErrorEventArgs(-1, PDFPageRenderingError.ContentStreamError, ex.Message + "\r\n" + ex.StackTrace);
                    m_pageRenderingError(this, e);
                    m_cancelled = e.Cancel;
                }
            }
        }

        /// <summary>
        /// Enum values without a case do nothing, but still clear the operand stack, so stray
        /// operands never reach the next operator.
        /// </summary>
        void ExecuteOperator(pdfrender4net_symbol08 op)
        {
            switch (op)
            {
                case pdfrender4net_symbol08.q:
                    SaveGraphicsState();
                    break;
                case pdfrender4net_symbol08.Q:
                    RestoreGraphicsState();
                    break;
                case pdfrender4net_symbol08.cm:
                    ConcatMatrix();
                    break;
                case pdfrender4net_symbol08.gs:
                    SetExtGState();
                    break;
                case pdfrender4net_symbol08.w:
                    SetLineWidth();
                    break;
                case pdfrender4net_symbol08.M:
                    SetMiterLimit();
                    break;
                case pdfrender4net_symbol08.J:
                    SetLineCap();
                    break;
                case pdfrender4net_symbol08.j:
                    SetLineJoin();
                    break;
                case pdfrender4net_symbol08.d:
                    SetDashPattern();
                    break;
                case pdfrender4net_symbol08.CS:
                    SetStrokeColorSpace();
                    break;
                case pdfrender4net_symbol08.cs:
                    SetFillColorSpace();
                    break;
                // The shorthand colour operators push a device colour-space name on top of the
                // numbers. The colour-space setter pops that name, and the colour setter then sees
                // only the components; for example 1 0 0 RG leaves 1, 0, 0 and passes the
                // components {1, 0, 0} in DeviceRGB.
                case pdfrender4net_symbol08.RG:
                    {
                        m_operands.Push(Encoding.ASCII.GetBytes("/DeviceRGB"));
                        SetStrokeColorSpace();              //set color space

                        SetStrokeColor();
                        break;
                    }
                case pdfrender4net_symbol08.K:
                    {
                        m_operands.Push(Encoding.ASCII.GetBytes("/DeviceCMYK"));
                        SetStrokeColorSpace();              //set color space

                        SetStrokeColor();
                        break;
                    }
                case pdfrender4net_symbol08.G:
                    {
                        m_operands.Push(Encoding.ASCII.GetBytes("/DeviceGray"));
                        SetStrokeColorSpace();              //set color space

                        SetStrokeColor();
                        break;
                    }
                case pdfrender4net_symbol08.rg:
                    {
                        m_operands.Push(Encoding.ASCII.GetBytes("/DeviceRGB"));
                        SetFillColorSpace();              //set color space

                        SetFillColor();
                        break;
                    }
                case pdfrender4net_symbol08.k:
                    {
                        m_operands.Push(Encoding.ASCII.GetBytes("/DeviceCMYK"));
                        SetFillColorSpace();              //set color space

                        SetFillColor();
                        break;
                    }
                case pdfrender4net_symbol08.g:
                    {
                        m_operands.Push(Encoding.ASCII.GetBytes("/DeviceGray"));
                        SetFillColorSpace();              //set color space

                        SetFillColor();
                        break;
                    }
                case pdfrender4net_symbol08.SC:
                    SetStrokeColor();
                    break;
                case pdfrender4net_symbol08.SCN:
                    SetStrokeColorN();
                    break;
                case pdfrender4net_symbol08.sc:
                    SetFillColor();
                    break;
                case pdfrender4net_symbol08.scn:
                    SetFillColorN();
                    break;

                case pdfrender4net_symbol08.n:
                    EndPath();
                    break;
                case pdfrender4net_symbol08.S:
                    Stroke();
                    break;
                case pdfrender4net_symbol08.s:
                    CloseAndStroke();
                    break;
                case pdfrender4net_symbol08.f:
                    Fill();
                    break;
                case pdfrender4net_symbol08.fStar:
                    FillEvenOdd();
                    break;
                case pdfrender4net_symbol08.B:
                    FillAndStroke();
                    break;
                case pdfrender4net_symbol08.BStar:
                    FillAndStrokeEvenOdd();
                    break;
                case pdfrender4net_symbol08.b:
                    CloseFillAndStroke();
                    break;
                case pdfrender4net_symbol08.bStar:
                    CloseFillAndStrokeEvenOdd();
                    break;

                case pdfrender4net_symbol08.W:
                    ClipNonZero();
                    break;
                case pdfrender4net_symbol08.WStar:
                    ClipEvenOdd();
                    break;

                case pdfrender4net_symbol08.m:
                    MoveTo();
                    break;
                case pdfrender4net_symbol08.l:
                    LineTo();
                    break;
                case pdfrender4net_symbol08.c:
                    CurveTo();
                    break;
                case pdfrender4net_symbol08.v:
                    CurveToV();
                    break;
                case pdfrender4net_symbol08.y:
                    CurveToY();
                    break;
                case pdfrender4net_symbol08.re:
                    AppendRectangle();
                    break;
                case pdfrender4net_symbol08.h:
                    ClosePath();
                    break;
                case pdfrender4net_symbol08.Do:
                    PaintXObject();
                    break;
                case pdfrender4net_symbol08.BI:
                    BeginInlineImage();
                    break;
                case pdfrender4net_symbol08.ID:
                    BeginInlineImageData();
                    break;
                case pdfrender4net_symbol08.EI:
                    EndInlineImage();
                    break;

                case pdfrender4net_symbol08.BT:
                    BeginText();
                    break;
                case pdfrender4net_symbol08.ET:
                    EndText();
                    break;
                case pdfrender4net_symbol08.Tm:
                    SetTextMatrix();
                    break;
                case pdfrender4net_symbol08.Tc:
                    SetCharSpacing();
                    break;
                case pdfrender4net_symbol08.Tw:
                    SetWordSpacing();
                    break;
                case pdfrender4net_symbol08.Tz:
                    SetHorizontalScaling();
                    break;
                case pdfrender4net_symbol08.TL:
                    SetTextLeading();
                    break;
                case pdfrender4net_symbol08.Ts:
                    SetTextRise();
                    break;
                case pdfrender4net_symbol08.Tr:
                    SetTextRenderingMode();
                    break;
                case pdfrender4net_symbol08.Tf:
                    SetFont();
                    break;
                case pdfrender4net_symbol08.Td:
                    MoveTextPosition();
                    break;
                case pdfrender4net_symbol08.TD:
                    MoveTextPositionSetLeading();
                    break;
                case pdfrender4net_symbol08.TStar:
                    MoveToNextLine();
                    break;
                case pdfrender4net_symbol08.Tj:
                    ShowText();
                    break;
                case pdfrender4net_symbol08.TJ:
                    ShowTextArray();
                    break;
                case pdfrender4net_symbol08.Tnl:
                    NextLineShowText();
                    break;
                case pdfrender4net_symbol08.Tnls:
                    NextLineShowTextSpacing();
                    break;
            }

            if (op != pdfrender4net_symbol08.ID)      //operands of ID are still needed for the inline image data
                m_operands.Clear();
        }

        /// <summary>
        /// The GDI+ save token is stored on the outgoing state before a copy is pushed. Q pops the
        /// copy and restores the surface transform and clip from the token kept on the state
        /// underneath.
        /// </summary>
        void SaveGraphicsState()
        {
            CurrentState.pdfrender4net_symbol00(m_graphics.Save());

            pdfrender4net_symbol001 state = new pdfrender4net_symbol001(CurrentState);
            m_graphicsStates.Push(state);
        }

        void RestoreGraphicsState()
        {
            // An unbalanced Q throws, and Render's catch turns that into a ContentStreamError that
            // stops the page.
            if (m_graphicsStates.Count == 1)
                throw new PageRenderingException("Invalid graphic state restore operation.");

            pdfrender4net_symbol001 state = (pdfrender4net_symbol001)m_graphicsStates.Pop();
            // The popped copy is disposed here because nothing else refers to it once it leaves
            // the stack.
            state.Dispose();

            // The token being restored belongs to the state that is now on top, which
            // SaveGraphicsState stored when this level was opened.
            m_graphics.Restore(CurrentState.pdfrender4net_symbol00());
        }

        /// <summary>
        /// The operands a b c d e f arrive in that order, so the array is filled from the end while
        /// popping. Prepending makes the new matrix apply before the existing transform: 2 0 0 2 10
        /// 10 cm maps a later point (1, 1) to (12, 12) in the previous space.
        /// </summary>
        void ConcatMatrix()
        {
            double[] mt = new double[6];
            mt[5] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            mt[4] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            mt[3] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            mt[2] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            mt[1] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            mt[0] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());


            Matrix m1 = new Matrix((float)mt[0], (float)mt[1], (float)mt[2], (float)mt[3], (float)mt[4], (float)mt[5]);
            m_graphics.MultiplyTransform(m1, MatrixOrder.Prepend);
            m1.Dispose();

            //update text line matrix
            m1 = m_graphics.Transform;
            // Re-seeding the line matrix from the new transform makes a later Td start from the
            // concatenated matrix and not from an older one.
            m_textLineMatrix = new pdfrender4net_symbol02.pdfrender4net_symbol03(m1);
            m1.Dispose();
        }

        /// <summary>
        /// Looks up the named entry under /ExtGState and copies only the keys that are present onto
        /// the current state. /CA and /ca go to the same two setters the constructor seeds with
        /// transparency, defaulting to 1, and /BM goes to the state as a string that defaults to
        /// /Normal. A missing resource dictionary, /ExtGState entry or named entry changes nothing.
        /// </summary>
        void SetExtGState()
        {
            string dictName = Encoding.ASCII.GetString((byte[])m_operands.Pop());
            if (m_resources != null)
            {
                global::pdfrender4net_symbol041.ag egsDict = m_resources.pdfrender4net_symbol01("/ExtGState", (global::pdfrender4net_symbol041.ag)null);

                if (egsDict != null)
                {
                    global::pdfrender4net_symbol041.ag tmDict = egsDict.pdfrender4net_symbol01(dictName, (global::pdfrender4net_symbol041.ag)null);
                    if (tmDict != null)
                    {
                        pdfrender4net_symbol001 state = CurrentState;
                        if (tmDict.pdfrender4net_symbol01("/CA") != null)
                            state.pdfrender4net_symbol03(tmDict.pdfrender4net_symbol06("/CA", 1d));
                        if (tmDict.pdfrender4net_symbol01("/ca") != null)
                            state.pdfrender4net_symbol04(tmDict.pdfrender4net_symbol06("/ca", 1d));
                        if (tmDict.pdfrender4net_symbol01("/BM") != null)
                            state.pdfrender4net_symbol01(tmDict.pdfrender4net_symbol01("/BM", "/Normal"));
                        if (tmDict.pdfrender4net_symbol01("/TR") != null)
                        {
                            // /TR may be one function object or an array of them. Each entry that
                            // converts to a non-null function is appended to the collection
                            // returned by the state, and entries that do not convert are skipped.
                            var fa = tmDict.pdfrender4net_symbol01("/TR") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                            if (fa != null)
                            {
                                for (int i = 0; i < fa.pdfrender4net_symbol01(); i++)
                                {
                                    var function = global::pdfrender4net_symbol041.pdfrender4net_symbol03.pdfrender4net_symbol01(fa.pdfrender4net_symbol01(i));
                                    if (function != null)
                                    {
                                        state.pdfrender4net_symbol00().Add(function);
                                    }
                                }
                            }
                            else
                            {
                                var function = global::pdfrender4net_symbol041.pdfrender4net_symbol03.pdfrender4net_symbol01(tmDict.pdfrender4net_symbol01("/TR"));
                                if (function != null)
                                {
                                    state.pdfrender4net_symbol00().Add(function);
                                }
                            }

                            //Reload brushes
                            double[] comps = state.ceg(state.pdfrender4net_symbol00());
                            // The colour components of both sides are recomputed through ceg and
                            // rebuilt, so the added functions affect the colours already set.
                            state.pdfrender4net_symbol00(state.pdfrender4net_symbol00().pdfrender4net_symbol02(comps));

                            comps = state.ceg(state.pdfrender4net_symbol01());
                            state.pdfrender4net_symbol01(state.pdfrender4net_symbol01().pdfrender4net_symbol02(comps));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The three device names get a built-in colour-space object plus a matching object on the
        /// state. Any other name is looked up under /ColorSpace in the resources. An unknown name,
        /// a missing /ColorSpace dictionary or null resources leaves cs null, and null is still
        /// stored, which replaces the previous stroke colour space.
        /// </summary>
        void SetStrokeColorSpace()
        {
            string name = Encoding.ASCII.GetString((byte[])m_operands.Pop());

            pdfrender4net_symbol001 state = CurrentState;
            al cs = null;

            if (name == "/DeviceRGB" || name == "/DeviceCMYK" || name == "/DeviceGray")
            {
                cs = new pdfrender4net_symbol05(name);
                if (name == "/DeviceRGB")
                    state.pdfrender4net_symbol00((pdfrender4net_symbol03)new pdfrender4net_symbol002());
                if (name == "/DeviceCMYK")
                    state.pdfrender4net_symbol00((pdfrender4net_symbol03)new pdfrender4net_symbol04());
                if (name == "/DeviceGray")
                    state.pdfrender4net_symbol00((pdfrender4net_symbol03)new pdfrender4net_symbol011());
            }
            else if (m_resources != null)
            {
                global::pdfrender4net_symbol041.ag csDict = m_resources.pdfrender4net_symbol01("/ColorSpace", (global::pdfrender4net_symbol041.ag)null);
                if (csDict != null)
                {
                    pdfrender4net_symbol00.pdfrender4net_symbol051 tobj = csDict.pdfrender4net_symbol01(name);
                    if (tobj != null)
                    {
                        cs = al.pdfrender4net_symbol03("", tobj);
                    }
                    else
                    {
                        cs = null;
                    }
                }
                else
                {
                    cs = null;
                }
            }

            state.pdfrender4net_symbol00(cs);
        }

        /// <summary>
        /// Works like SetStrokeColorSpace with one more case: the name /Pattern builds the array
        /// [/Pattern /DeviceRGB] and wraps it, so a pattern fill is set up with DeviceRGB as its
        /// underlying space.
        /// </summary>
        void SetFillColorSpace()
        {
            string csName = Encoding.ASCII.GetString((byte[])m_operands.Pop());

            pdfrender4net_symbol001 state = CurrentState;
            al cs = null;

            if (csName == "/DeviceRGB" || csName == "/DeviceCMYK" || csName == "/DeviceGray")
            {
                cs = new pdfrender4net_symbol05(csName);

                if (csName == "/DeviceRGB")
                    state.pdfrender4net_symbol01((pdfrender4net_symbol03)new pdfrender4net_symbol002());
                if (csName == "/DeviceCMYK")
                    state.pdfrender4net_symbol01((pdfrender4net_symbol03)new pdfrender4net_symbol04());
                if (csName == "/DeviceGray")
                    state.pdfrender4net_symbol01((pdfrender4net_symbol03)new pdfrender4net_symbol011());
            }
            else if (csName == "/Pattern")
            {
                global::pdfrender4net_symbol031.pdfrender4net_symbol021 par = new global::pdfrender4net_symbol031.pdfrender4net_symbol021();
                par.pdfrender4net_symbol01((pdfrender4net_symbol00.pdfrender4net_symbol051)new global::pdfrender4net_symbol041.ah("/Pattern"));
                par.pdfrender4net_symbol01((pdfrender4net_symbol00.pdfrender4net_symbol051)new global::pdfrender4net_symbol041.ah("/DeviceRGB"));

                cs = new pdfrender4net_symbol091("", (pdfrender4net_symbol00.pdfrender4net_symbol051)par);
            }
            else if (m_resources != null)
            {
                global::pdfrender4net_symbol041.ag csDict = m_resources.pdfrender4net_symbol01("/ColorSpace", (global::pdfrender4net_symbol041.ag)null);
                if (csDict != null)
                {
                    pdfrender4net_symbol00.pdfrender4net_symbol051 tobj = csDict.pdfrender4net_symbol01(csName);
                    if (tobj != null)
                    {
                        cs = al.pdfrender4net_symbol03("", tobj);
                    }
                    else
                    {
                        cs = null;
                    }
                }
                else
                {
                    cs = null;
                }
            }

            state.pdfrender4net_symbol01(cs);
        }

        /// <summary>
        /// Takes every operand left on the stack. Inserting each popped value at the front restores
        /// source order: a stack of 0.2 0.4 0.6 with 0.6 on top becomes {0.2, 0.4, 0.6}. The
        /// components are stored on the state, transformed through ceg, and the transformed array
        /// is turned into the value set back on the state.
        /// </summary>
        void SetStrokeColor()
        {
            ArrayList lstStack = new ArrayList();

            while (true)
            {
                if (m_operands.Count == 0)
                    break;
                bool isFinished = false;
                double val = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Peek());
                if (isFinished)
                    break;

                m_operands.Pop();
                lstStack.Insert(0, val);
            }

            double[] comp = (double[])lstStack.ToArray(typeof(double));
            CurrentState.pdfrender4net_symbol00(comp);
            comp = CurrentState.ceg(comp);
            CurrentState.pdfrender4net_symbol00(CurrentState.pdfrender4net_symbol00().pdfrender4net_symbol02(comp));
        }

        /// <summary>
        /// Walks down the stack: each number is collected in source order, the first non-number
        /// becomes the pattern name, and a second non-number stops the walk. For 0.5 /P1 SCN, /P1
        /// is taken as the pattern and {0.5} is collected, but because a pattern name was found the
        /// colour is left unchanged; only all-numeric SCN operands change it.
        /// </summary>
        void SetStrokeColorN()
        {
            ArrayList lstStack = new ArrayList();

            string pattern = null;
            while (true)
            {
                if (m_operands.Count == 0)
                    break;
                string v = Encoding.ASCII.GetString((byte[])m_operands.Peek());
                double val;
                // Uses the invariant culture with the Float style, so "0.5" and "5e-1" parse the
                // same way on any locale, while a name such as /P1 fails and is treated as a
                // pattern.
                if (double.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out val))
                {
                    m_operands.Pop();
                    lstStack.Insert(0, val);
                }
                else
                {
                    if (pattern != null)
                    {
                        break;
                    }
                    else
                    {
                        m_operands.Pop();
                        pattern = v;
                    }
                }
            }

            double[] comp = (double[])lstStack.ToArray(typeof(double));
            if (pattern == null)
            {
                CurrentState.pdfrender4net_symbol00(comp);
                comp = CurrentState.ceg(comp);
                CurrentState.pdfrender4net_symbol00(CurrentState.pdfrender4net_symbol00().pdfrender4net_symbol02(comp));
            }
        }


        /// <summary>
        /// Fill-side counterpart of SetStrokeColor: it takes every remaining operand in source
        /// order and stores, transforms through ceg and rebuilds the fill colour in the same
        /// sequence.
        /// </summary>
        void SetFillColor()
        {
            ArrayList lstStack = new ArrayList();

            while (true)
            {
                if (m_operands.Count == 0)
                    break;
                bool isFinished = false;
                double val = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Peek());
                if (isFinished)
                    break;

                m_operands.Pop();
                lstStack.Insert(0, val);
            }

            double[] comp = (double[])lstStack.ToArray(typeof(double));
            CurrentState.pdfrender4net_symbol01(comp);
            comp = CurrentState.ceg(comp);
            CurrentState.pdfrender4net_symbol01(CurrentState.pdfrender4net_symbol01().pdfrender4net_symbol02(comp));
        }

        /// <summary>
        /// Fill-side counterpart of SetStrokeColorN: a pattern name in the operands leaves the fill
        /// colour unchanged, and only all-numeric operands change it.
        /// </summary>
        void SetFillColorN()
        {
            ArrayList lstStack = new ArrayList();

            string pattern = null;
            while (true)
            {
                if (m_operands.Count == 0)
                    break;
                string v = Encoding.ASCII.GetString((byte[])m_operands.Peek());
                double val;
                if (double.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out val))
                {
                    m_operands.Pop();
                    lstStack.Insert(0, val);
                }
                else
                {
                    if (pattern != null)
                    {
                        break;
                    }
                    else
                    {
                        m_operands.Pop();
                        pattern = v;
                    }
                }
            }

            double[] comp = (double[])lstStack.ToArray(typeof(double));
            if (pattern == null)
            {
                CurrentState.pdfrender4net_symbol01(comp);
                comp = CurrentState.ceg(comp);
                CurrentState.pdfrender4net_symbol01(CurrentState.pdfrender4net_symbol01().pdfrender4net_symbol02(comp));
            }
        }


        /// <summary>
        /// The width is stored in user-space units. The pen built from the state at stroke time is
        /// scaled by the surface transform like any other GDI+ pen.
        /// </summary>
        void SetLineWidth()
        {
            CurrentState.pdfrender4net_symbol06(global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop()));
        }

        void SetMiterLimit()
        {
            global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());       //miter limit is not used
        }

        /// <summary>
        /// The operand is truncated to int, so 1.7 selects Round. Values other than 0, 1 or 2 leave
        /// the previous cap unchanged.
        /// </summary>
        void SetLineCap()
        {
            int cap = (int)global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            switch (cap)
            {
                case 0:
                    CurrentState.pdfrender4net_symbol00(LineCap.Flat);
                    break;
                case 1:
                    CurrentState.pdfrender4net_symbol00(LineCap.Round);
                    break;
                case 2:
                    CurrentState.pdfrender4net_symbol00(LineCap.Square);
                    break;
            }
        }

        /// <summary>
        /// Same truncation as SetLineCap. Values outside 0 to 2 keep the previous join.
        /// </summary>
        void SetLineJoin()
        {
            int join = (int)global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            switch (join)
            {
                case 0:
                    CurrentState.pdfrender4net_symbol00(LineJoin.Miter);
                    break;
                case 1:
                    CurrentState.pdfrender4net_symbol00(LineJoin.Round);
                    break;
                case 2:
                    CurrentState.pdfrender4net_symbol00(LineJoin.Bevel);
                    break;
            }
        }

        /// <summary>
        /// The operands are an array followed by a phase, so the phase is popped first. A
        /// one-element array such as [3] becomes {3, 3}, equal dash and gap lengths; other lengths,
        /// including an empty array, are stored as cbn returned them.
        /// </summary>
        void SetDashPattern()
        {
            double startPhrase = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            byte[] pattern = (byte[])m_operands.Pop();

            double[] ptn = global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbn(pattern);
            if (ptn.Length == 1)
                ptn = new double[] { ptn[0], ptn[0] };

            CurrentState.pdfrender4net_symbol07(startPhrase);            //set dash offset
            CurrentState.pdfrender4net_symbol02(ptn);                  //set dash pattern
        }

        /// <summary>
        /// Strokes with the state's pen and no width adjustment.
        /// </summary>
        void StrokePath(pdfrender4net_symbol001 s, Graphics g, GraphicsPath path)
        {
            StrokePath(s, g, path, false);
        }

        /// <summary>
        /// The pen is built from the state on each call and disposed after drawing. With
        /// adjustStroke the width is rescaled by the absolute x scale of the current transform:
        /// scale 4 turns width 2 into 0.5, scale 0.5 turns width 2 into 1, and a zero scale leaves
        /// it unchanged.
        /// </summary>
        void StrokePath(pdfrender4net_symbol001 s, Graphics g, GraphicsPath path, bool adjustStroke)
        {
            Pen pen = s.pdfrender4net_symbol00();
            if (adjustStroke)
            {
                float[] mt = g.Transform.Elements; 

                double scale = Math.Abs(mt[0]);
                if (scale > 0)
                {
                    if (scale > 1)
                        pen.Width = (float)(pen.Width / scale);
                    else
                        pen.Width = (float)(pen.Width * scale);
                }
            }
            g.DrawPath(pen, path);
            pen.Dispose();
        }

        /// <summary>
        /// When the state's fill colour space is a pdfrender4net_symbol081 that carries bytes, the
        /// bytes are decoded as a Bitmap and tiled over the path; one carrying no bytes paints
        /// nothing. The stream, bitmap and brush are disposed right after the fill.
        /// </summary>
        void FillPath(pdfrender4net_symbol001 s, Graphics g, GraphicsPath path)
        {
            pdfrender4net_symbol081 cs = s.pdfrender4net_symbol01() as pdfrender4net_symbol081;
            if (cs != null)
            {
                if (cs.pdfrender4net_symbol00() != null)
                {
                    MemoryStream memStrem = new MemoryStream(cs.pdfrender4net_symbol00());
                    Bitmap image = new Bitmap(memStrem);

                    TextureBrush brush = new TextureBrush(image, WrapMode.Tile);
                    g.FillPath(brush, path);

                    brush.Dispose();
                    image.Dispose();
                    memStrem.Dispose();
                }
            }
            else
            {
                // A path of one moveto and one lineto has only two points and encloses no area, so
                // it is drawn with a zero-width pen made from the fill brush. GDI+ draws a
                // zero-width pen one device pixel wide, so such a fill still shows as a hairline.
                if (path.PointCount > 2)
                {
                    Brush brush = s.pdfrender4net_symbol00();
                    g.FillPath(brush, path);
                }
                else
                {
                    Brush pen = s.pdfrender4net_symbol00();
                    Pen p = new Pen(pen, 0);

                    g.DrawPath(p, path);
                    p.Dispose();
                }
            }
        }

        /// <summary>
        /// Drops the path without painting it. After W or W* this is what ends the clipping path.
        /// </summary>
        void EndPath()
        {
            m_path = new GraphicsPath();
        }

        /// <summary>
        /// Strokes the path as built, leaving any open figure open.
        /// </summary>
        void Stroke()
        {
            this.StrokePath(this.CurrentState, m_graphics, m_path);
            m_path = new GraphicsPath();
        }

        /// <summary>
        /// Closing first joins the last point back to the figure's start, so the outline includes
        /// the closing edge.
        /// </summary>
        void CloseAndStroke()
        {
            m_path.CloseFigure();
            this.StrokePath(this.CurrentState, m_graphics, m_path);
            m_path = new GraphicsPath();
        }

        /// <summary>
        /// The Winding fill mode gives the nonzero rule.
        /// </summary>
        void Fill()
        {
            m_path.FillMode = FillMode.Winding;
            this.FillPath(this.CurrentState, m_graphics, m_path);
            m_path = new GraphicsPath();
        }

        /// <summary>
        /// The Alternate fill mode gives the even-odd rule.
        /// </summary>
        void FillEvenOdd()
        {
            m_path.FillMode = FillMode.Alternate;
            this.FillPath(this.CurrentState, m_graphics, m_path);
            m_path = new GraphicsPath();
        }

        /// <summary>
        /// The fill is painted before the stroke so the outline lies on top of the interior.
        /// </summary>
        void FillAndStroke()
        {
            m_path.FillMode = FillMode.Winding;
            this.FillPath(this.CurrentState, m_graphics, m_path);
            this.StrokePath(this.CurrentState, m_graphics, m_path);
            m_path = new GraphicsPath();
        }

        /// <summary>
        /// Even-odd counterpart of FillAndStroke.
        /// </summary>
        void FillAndStrokeEvenOdd()
        {
            m_path.FillMode = FillMode.Alternate;
            this.FillPath(this.CurrentState, m_graphics, m_path);
            this.StrokePath(this.CurrentState, m_graphics, m_path);
            m_path = new GraphicsPath();
        }

        /// <summary>
        /// Closes the figure before both passes, so the fill and the outline both include the
        /// closing edge.
        /// </summary>
        void CloseFillAndStroke()
        {
            m_path.CloseFigure();
            m_path.FillMode = FillMode.Winding;
            this.FillPath(this.CurrentState, m_graphics, m_path);
            this.StrokePath(this.CurrentState, m_graphics, m_path);
            m_path = new GraphicsPath();
        }

        /// <summary>
        /// Even-odd counterpart of CloseFillAndStroke.
        /// </summary>
        void CloseFillAndStrokeEvenOdd()
        {
            m_path.CloseFigure();
            m_path.FillMode = FillMode.Alternate;

            this.FillPath(this.CurrentState, m_graphics, m_path);
            this.StrokePath(this.CurrentState, m_graphics, m_path);
            m_path = new GraphicsPath();
        }

        /// <summary>
        /// Intersects the clip with the current path right away, using the nonzero rule. If the
        /// result has zero width or height, the surface is rolled back to the token saved just
        /// before, so a degenerate path such as a zero-area rectangle leaves the clip as it was.
        /// Otherwise the clip lasts until a Q or ET restores an earlier save.
        /// </summary>
        void ClipNonZero()
        {
            m_path.FillMode = FillMode.Winding;
            System.Drawing.Drawing2D.GraphicsState gState = m_graphics.Save();

            m_graphics.SetClip(m_path, CombineMode.Intersect);
            if (m_graphics.ClipBounds.Width == 0 || m_graphics.ClipBounds.Height == 0)
            {
                m_graphics.Restore(gState);
            }
        }

        /// <summary>
        /// Intersects the clip with the path under the even-odd rule; the path stays in m_path for
        /// the painting operator that follows.
        /// </summary>
        void ClipEvenOdd()
        {
            m_path.FillMode = FillMode.Alternate;
            m_graphics.SetClip(m_path, CombineMode.Intersect);
        }

        /// <summary>
        /// Pops y and then x. Starting a new figure keeps the next segment from joining the
        /// previous subpath.
        /// </summary>
        void MoveTo()
        {
            m_currentY = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            m_currentX = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            m_path.StartFigure();
        }

        /// <summary>
        /// When both coordinates differ by less than 0.001 from the current point, x is nudged by
        /// 0.01, so 5 5 m 5 5 l still adds a segment of nonzero length. smallScaleY holds the x
        /// distance and smallScaleX the y distance.
        /// </summary>
        void LineTo()
        {
            double vy = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double vx = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double smallScaleY = Math.Abs(vx - m_currentX);
            double smallScaleX = Math.Abs(vy - m_currentY);
            if (smallScaleY < 0.001 && smallScaleX < 0.001)
            {
                vx += 0.01f;
            }
            m_path.AddLine((float)m_currentX, (float)m_currentY, (float)vx, (float)vy);
            m_currentX = vx;
            m_currentY = vy;
        }

        /// <summary>
        /// The six operands are two control points and an end point. The Bézier starts at the
        /// current point, and the end point (v4, v5) becomes the new current point.
        /// </summary>
        void CurveTo()
        {
            double v5 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double v4 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double v3 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double v2 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double v1 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double v0 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            m_path.AddBezier((float)m_currentX, (float)m_currentY, (float)v0, (float)v1, (float)v2, (float)v3, (float)v4, (float)v5);
            m_currentX = v4;
            m_currentY = v5;
        }

        /// <summary>
        /// v takes the current point as its first control point, so the current point is passed
        /// twice.
        /// </summary>
        void CurveToV()
        {
            double v3 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double v2 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double v1 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double v0 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            m_path.AddBezier((float)m_currentX, (float)m_currentY, (float)m_currentX, (float)m_currentY, (float)v0, (float)v1, (float)v2, (float)v3);
            m_currentX = v2;
            m_currentY = v3;
        }

        /// <summary>
        /// y takes the end point as its second control point, so v2, v3 are passed both as the
        /// second control point and as the end point.
        /// </summary>
        void CurveToY()
        {
            double v3 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double v2 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double v1 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double v0 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            m_path.AddBezier((float)m_currentX, (float)m_currentY, (float)v0, (float)v1, (float)v2, (float)v3, (float)v2, (float)v3);
            m_currentX = v2;
            m_currentY = v3;
        }

        void ClosePath()
        {
            m_path.CloseFigure();

        }

        /// <summary>
        /// Pops height into i and width into h, then y and x. Three sides are added and CloseFigure
        /// adds the fourth: 10 20 30 40 re gives corners (10,20), (40,20), (40,60), (10,60), and
        /// the current point is left at (10, 60).
        /// </summary>
        void AppendRectangle()
        {
            double i = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double h = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double y = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double x = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());

            m_path.StartFigure();
            m_path.AddLine((float)x, (float)y, (float)(x + h), (float)y);
            m_path.AddLine((float)(x + h), (float)y, (float)(x + h), (float)(y + i));
            m_path.AddLine((float)(x + h), (float)(y + i), (float)x, (float)(y + i));
            m_path.CloseFigure();

            m_currentX = x;
            m_currentY = y + i;
        }

        /// <summary>
        /// Resolves the name under /XObject. A /Form subtype goes to DrawForm, and anything else,
        /// including a missing /Subtype, is drawn as an image. Names that are not found, or entries
        /// that are not the stream object type, are ignored.
        /// </summary>
        void PaintXObject()
        {
            string name = Encoding.ASCII.GetString((byte[])m_operands.Pop());
            if (m_resources != null)
            {
                global::pdfrender4net_symbol041.ag objectsDict = m_resources.pdfrender4net_symbol01("/XObject", (global::pdfrender4net_symbol041.ag)null);
                if (objectsDict != null)
                {
                    pdfrender4net_symbol02.pdfrender4net_symbol021 obj = objectsDict.pdfrender4net_symbol01(name) as pdfrender4net_symbol02.pdfrender4net_symbol021;
                    if (obj != null)
                    {
                        string subType = obj.pdfrender4net_symbol06().pdfrender4net_symbol01("/Subtype", "");

                        if (subType == "/Form")
                            this.DrawForm(obj);
                        else
                            this.DrawImageXObject(obj);
                    }
                }
            }
        }

        /// <summary>
        /// Checks optional content first. For an /OCG the group itself, and for an /OCMD the first
        /// entry of its /OCGs array or /OCGs as a dictionary, supplies /Usage. The form is skipped
        /// when /Print /PrintState is /Off while printing, or /View /ViewState is /Off on screen;
        /// the comparisons ignore case.
        /// </summary>
        void DrawForm(pdfrender4net_symbol02.pdfrender4net_symbol021 obj)
        {
            global::pdfrender4net_symbol041.ag dict = obj.pdfrender4net_symbol06();

            global::pdfrender4net_symbol041.ag oc = dict.pdfrender4net_symbol01("/OC", (global::pdfrender4net_symbol041.ag)null);
            if (oc != null)
            {
                string ocType = oc.pdfrender4net_symbol01("/Type", "");

                global::pdfrender4net_symbol041.ag resDict = null;
                if (ocType == "/OCG")
                {
                    resDict = oc;
                }
                else if (ocType == "/OCMD")
                {
                    var ocgs = oc.pdfrender4net_symbol01("/OCGs") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                    if (ocgs != null && ocgs.pdfrender4net_symbol01() > 0)
                    {
                        resDict = (ocgs.pdfrender4net_symbol01(0) as pdfrender4net_symbol02.pdfrender4net_symbol021).pdfrender4net_symbol06();
                    }
                    else
                    {
                        resDict = oc.pdfrender4net_symbol01("/OCGs", (global::pdfrender4net_symbol041.ag)null);
                    }
                }

                if (resDict != null)
                {
                    global::pdfrender4net_symbol041.ag usage = resDict.pdfrender4net_symbol01("/Usage", (global::pdfrender4net_symbol041.ag)null);
                    if (usage != null)
                    {
                        global::pdfrender4net_symbol041.ag dictPrint = usage.pdfrender4net_symbol01("/Print", (global::pdfrender4net_symbol041.ag)null);
                        if (dictPrint != null)
                        {
                            string printState = dictPrint.pdfrender4net_symbol01("/PrintState", "");
                            if (printState.ToLower() == "/off" && m_isPrinting)
                            {
                                return;
                            }
                        }

                        global::pdfrender4net_symbol041.ag dictView = usage.pdfrender4net_symbol01("/View", (global::pdfrender4net_symbol041.ag)null);
                        if (dictView != null)
                        {
                            string viewState = dictView.pdfrender4net_symbol01("/ViewState", "");
                            if (viewState.ToLower() == "/off" && !m_isPrinting)
                            {
                                return;
                            }
                        }
                    }
                }
            }

            // The clip rectangle is built from /BBox as x1 y1 x2 y2: [0 0 100 50] becomes a 100 by
            // 50 rectangle at the origin in the form's space after /Matrix is applied.
            double[] v = (dict.pdfrender4net_symbol01("/BBox") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).cae();
            // Identity matrix, used when the form has no /Matrix array.
            double[] m = new double[6] { 1, 0, 0, 1, 0, 0 };
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 ma = dict.pdfrender4net_symbol01("/Matrix") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
            if (ma != null)
                m = ma.cae();

            byte[] data = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(dict, dict.pdfrender4net_symbol01("/Filter", ""));
            // The nested renderer gets resources built from the form's own /Resources together
            // with this renderer's resources.
            global::pdfrender4net_symbol041.ag resources = pdfrender4net_symbol013.pdfrender4net_symbol00(dict.pdfrender4net_symbol01("/Resources", (global::pdfrender4net_symbol041.ag)null), m_resources);

            // Saved before the form matrix and clip are applied, so the Restore at the end undoes
            // both.
            GraphicsState gState = m_graphics.Save();

            Matrix mat = new Matrix((float)m[0], (float)m[1], (float)m[2], (float)m[3], (float)m[4], (float)m[5]);
            m_graphics.MultiplyTransform(mat, MatrixOrder.Prepend);

            RectangleF rc = new RectangleF((float)v[0], (float)v[1], (float)(v[2] - v[0]), (float)(v[3] - v[1]));

            m_graphics.SetClip(rc, CombineMode.Intersect);

            // A /Multiply value on the current state passes transparency 0.5 to the nested
            // renderer; any other value passes 1.
            double transparency = 1;
            if (this.CurrentState.pdfrender4net_symbol01() == "/Multiply")
                transparency = 0.5;
            pdfrender4net_symbol032 screen = new pdfrender4net_symbol032(data, resources, m_globalCache, m_graphics, transparency, this.CurrentState.pdfrender4net_symbol00(), true, m_isPrinting);
            screen.cij();

            // ResetClip followed by Restore leaves the surface with the clip and transform that
            // were saved before the form.
            m_graphics.ResetClip();
            m_graphics.Restore(gState);
        }

        /// <summary>
        /// Decodes the image, recolours masks, picks an interpolation mode from the drawn
        /// resolution, shrinks very large over-resolved images, and draws the result into the unit
        /// square of user space. The decoder object is disposed at the end whether or not an image
        /// came back.
        /// </summary>
        void DrawImageXObject(pdfrender4net_symbol02.pdfrender4net_symbol021 xObject)
        {
            int width = xObject.pdfrender4net_symbol06().pdfrender4net_symbol01("/Width", 1);
            int height = xObject.pdfrender4net_symbol06().pdfrender4net_symbol01("/Height", 1);

            bool isMask = false;
            global::pdfrender4net_symbol041.pdfrender4net_symbol04 t = new global::pdfrender4net_symbol041.pdfrender4net_symbol04(xObject);
            int nCacheFileIndex = -1;
            Bitmap image = t.pdfrender4net_symbol00(out isMask, true, out nCacheFileIndex);

            // A positive index from the decoder is reported as that error value, and a handler
            // that cancels stops the image from being drawn.
            if (nCacheFileIndex > 0)
            {
                this.RaiseRenderingError((PDFPageRenderingError)nCacheFileIndex);
            }

            xObject.pdfrender4net_symbol06().pdfrender4net_symbol01("/BitsPerComponent", isMask ? 1 : 8);

            if (image != null && !m_cancelled)
            {
                string interpolate = xObject.pdfrender4net_symbol06().pdfrender4net_symbol01("/Interpolate", "");

                int width2 = image.Width;
                int height2 = image.Height;

                // Mapping (0,0) and (1,1) through the current transform gives the device size of
                // the unit square that the image fills.
                PointF[] pt = new PointF[] { new PointF(0, 0), new PointF(1, 1) };
                m_graphics.Transform.TransformPoints(pt);

                double p = Math.Abs(pt[1].X - pt[0].X);
                double q = Math.Abs(pt[1].Y - pt[0].Y);

                // vRes uses /Width and hRes uses /Height: a 600-pixel-wide image drawn 150 device
                // pixels wide gives 72 * 600 / 150 = 288. Both values are compared below with 96
                // and with twice the surface DPI.
                double vRes = Math.Abs(72 * width / p);
                double hRes = Math.Abs(72 * height / q);

                #region Procesing 1 bit image color replacement

                if (isMask == true)
                {
                    // For indexed masks, palette entries 0 and 1 whose red component is 0 are
                    // replaced with the colour read from the current state. The palette is set
                    // back on the image, because Palette returns a copy.
                    if (image.PixelFormat == PixelFormat.Format1bppIndexed ||
                        image.PixelFormat == PixelFormat.Format4bppIndexed ||
                        image.PixelFormat == PixelFormat.Format8bppIndexed)
                    {
                        ColorPalette pal = image.Palette;
                        if (pal.Entries.Length > 1)
                        {
                            if (pal.Entries[0].R == 0)
                                pal.Entries[0] = this.CurrentState.pdfrender4net_symbol01().pdfrender4net_symbol00();
                            if (pal.Entries[1].R == 0)
                                pal.Entries[1] = this.CurrentState.pdfrender4net_symbol01().pdfrender4net_symbol00();
                        }
                        image.Palette = pal;
                    }

                    // For 32-bit masks, the bytes are B, G, R, A in memory. Pixels whose blue byte
                    // is 0 become the state colour, fully opaque, and every other pixel becomes
                    // fully transparent, so only those pixels paint.
                    if (image.PixelFormat == PixelFormat.Format32bppArgb)
                    {
                        Rectangle rc1 = new Rectangle(0, 0, width2, height2);

                        BitmapData iData = image.LockBits(rc1, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                        // The buffer spans Stride bytes per row, so the row padding is copied out
                        // and back unchanged.
                        byte[] dt = new byte[iData.Stride * height2];
                        System.Runtime.InteropServices.Marshal.Copy(iData.Scan0, dt, 0, dt.Length);

                        Color crStroke = this.CurrentState.pdfrender4net_symbol01().pdfrender4net_symbol00();
                        for (int i = 0; i < height2; i++)
                        {
                            for (int j = 0; j < width2; j++)
                            {
                                if (dt[i * iData.Stride + 4 * j] == 0)
                                {
                                    dt[i * iData.Stride + 4 * j] = crStroke.B;
                                    dt[i * iData.Stride + 4 * j + 1] = crStroke.G;
                                    dt[i * iData.Stride + 4 * j + 2] = crStroke.R;
                                    dt[i * iData.Stride + 4 * j + 3] = 255;
                                }
                                else
                                {
                                    dt[i * iData.Stride + 4 * j + 3] = 0;
                                }
                            }
                        }

                        System.Runtime.InteropServices.Marshal.Copy(dt, 0, iData.Scan0, dt.Length);
                        image.UnlockBits(iData);
                    }
                }
                #endregion

                // The mode is HighQualityBicubic by default and Bilinear when /Interpolate reads
                // "false". NearestNeighbor is used when both resolutions are below 96, so enlarged
                // low-resolution images keep hard pixel edges. The original mode is put back after
                // drawing.
                InterpolationMode mode = m_graphics.InterpolationMode;
                m_graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                if (interpolate == "false")
                    m_graphics.InterpolationMode = InterpolationMode.Bilinear;

                if (vRes < 96 && hRes < 96)
                {
                    m_graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                }

                // Only images over 2000 pixels in a declared dimension, drawn at more than twice
                // the surface DPI, are shrunk first, to twice the size needed at the surface DPI.
                // With width2 4000, DpiX 96 and vRes 960, the new width is (int)(4000 * 96 / 960 +
                // 0.5) * 2 = 800.
                if (vRes > m_graphics.DpiX * 2 || hRes > m_graphics.DpiY * 2)
                {
                    if (width > 2000 || height > 2000)
                    {
                        int width1 = (int)(width2 * m_graphics.DpiX / vRes + 0.5) * 2;
                        // Clamped to at least 1 because a Bitmap cannot have a zero dimension.
                        if (width1 < 1)
                            width1 = 1;
                        int height1 = (int)(height2 * m_graphics.DpiY / hRes + 0.5) * 2;
                        if (height1 < 1)
                            height1 = 1;
                        Bitmap output = new Bitmap(width1, height1, PixelFormat.Format32bppArgb);
                        Graphics graph = Graphics.FromImage(output);
                        graph.InterpolationMode = InterpolationMode.Bicubic;
                        graph.DrawImage(image, 0, 0, width1, height1);
                        graph.Dispose();
                        image.Dispose();
                        image = output;
                        width2 = width1;
                        height2 = height1;
                    }
                }

                RectangleF rcSrc = new RectangleF(0, 0, width2, height2);
                // A destination height of -1 flips the image vertically, so its first row lands at
                // y = 1, the top of the unit square in PDF's upward y axis.
                RectangleF rect = new RectangleF(0, 1, 1, -1);

                if (height == 1 || width == 1)
                {
                    // The three points are the upper-left, upper-right and lower-left corners of
                    // the destination, giving the same vertical flip as rect. TileFlipXY makes
                    // samples past the edge of a one-pixel-thick bitmap repeat its own pixels.
                    PointF v1 = new PointF(0, 1);
                    PointF v2 = new PointF(1, 1);
                    PointF v3 = new PointF(0, 0);
                    PointF[] points = new PointF[] { v1, v2, v3 };

                    //fix for rendering 1xn images
                    ImageAttributes imgAttr = new ImageAttributes();
                    imgAttr.SetWrapMode(WrapMode.TileFlipXY);
                    m_graphics.DrawImage(image, points, rcSrc, GraphicsUnit.Pixel, imgAttr);
                    imgAttr.Dispose();
                }
                else
                {
                    m_graphics.DrawImage(image, rect, rcSrc, GraphicsUnit.Pixel);
                }

                m_graphics.InterpolationMode = mode;

                image.Dispose();
            }

            t.Dispose();


        }

        /// <summary>
        /// Nothing to do here; ExecuteOperator clears the stack after BI, so only the dictionary
        /// tokens between BI and ID are on it when ID runs.
        /// </summary>
        void BeginInlineImage()
        {

        }

        /// <summary>
        /// Rebuilds the inline dictionary as text and parses it. Stack.ToArray lists the top first,
        /// so walking backwards restores source order. The buffer holds 4 bracket bytes plus each
        /// token and a trailing space: /W 4 /H 2 gives 6 token bytes, 4 spaces and 4 brackets, 14
        /// bytes in all, "&lt;&lt;/W 4 /H 2 &gt;&gt;".
        /// </summary>
        void BeginInlineImageData()
        {
            object[] parameters = m_operands.ToArray();
            int n = 4;

            for (int i = parameters.Length - 1; i >= 0; i--)
            {
                byte[] b = (byte[])parameters[i];
                n += b.Length + 1;
            }
            byte[] inline = new byte[n];

            inline[0] = (byte)'<';
            inline[1] = (byte)'<';

            int a = 2;
            for (int i = parameters.Length - 1; i >= 0; i--)
            {
                byte[] b = (byte[])parameters[i];
                Array.Copy(b, 0, inline, a, b.Length);
                a += b.Length;
                inline[a] = (byte)' ';
                a++;
            }

            inline[a] = (byte)'>';
            inline[a + 1] = (byte)'>';

            global::pdfrender4net_symbol001.pdfrender4net_symbol031 parser = new global::pdfrender4net_symbol001.pdfrender4net_symbol031();
            global::pdfrender4net_symbol041.ag stream = (global::pdfrender4net_symbol041.ag)(object)parser.pdfrender4net_symbol01(inline, 0L, 0L, true);

            // The parsed dictionary replaces the raw tokens, and it stays on the stack because
            // ExecuteOperator does not clear after ID.
            m_operands.Clear();
            m_operands.Push(stream);
        }

        /// <summary>
        /// Skips the single whitespace byte after ID and scans for EI preceded by CR LF, LF or CR,
        /// leaving that line ending out of the data. A space before EI ends the data only for
        /// ASCII85 input, /ASCII85Decode or /A85 compared in lower case. If no EI is found, the
        /// data is empty and index stops at the last byte.
        /// </summary>
        void ReadInlineImageData(global::pdfrender4net_symbol041.ag dict, byte[] data, ref int index)
        {
            string filterName = dict.pdfrender4net_symbol01("/Filter", "").ToLower();
            if (filterName.Length == 0)
                filterName = dict.pdfrender4net_symbol01("/F", "").ToLower();

            bool isASCII = (filterName == "/ascii85decode" || filterName == "/a85");

            index++;
            int index1 = index;

            int index2 = index;
            while (index < data.Length - 1)
            {
                if (data[index] == 'E' && data[index + 1] == 'I')       //is 'EI'
                {
                    // For bytes ... 0D 0A 'E' 'I', index2 lands on the CR, so both line-ending
                    // bytes are excluded from the copy.
                    if (data[index - 1] == 0x0A)
                    {
                        if (data[index - 2] == 0x0D)
                        {
                            index2 = index - 2;
                            break;
                        }
                        else
                        {
                            index2 = index - 1;
                            break;
                        }
                    }
                    else if (data[index - 1] == 0x0D)
                    {
                        index2 = index - 1;
                        break;
                    }
                    else if (data[index - 1] == 0x20)
                    {
                        //WhiteSpace = 0x20 
                        if (isASCII && data[index - 2] == '>')      //ASCII85 data finishes with '>', other data can also reach this state, hence the distinction
                        {
                            index2 = index - 1;
                            break;
                        }
                    }
                }

                index++;
            }
            // The data runs from the byte after the ID separator up to, but not including, the
            // line ending or space found before EI.
            byte[] imageData = new byte[index2 - index1];
            Array.Copy(data, index1, imageData, 0, imageData.Length);

            m_operands.Push(imageData);             //store inline image data in stack
        }

        /// <summary>
        /// Expects the data bytes on top and the parsed dictionary beneath them, the layout that ID
        /// and ReadInlineImageData leave.
        /// </summary>
        void EndInlineImage()
        {
            byte[] data = (byte[])m_operands.Pop();
            global::pdfrender4net_symbol041.ag dict = (global::pdfrender4net_symbol041.ag)m_operands.Pop();

            pdfrender4net_symbol02.pdfrender4net_symbol021 obj = this.CreateInlineImageObject(dict, data);

            this.DrawImageXObject(obj);
        }

        /// <summary>
        /// Builds an image XObject from the inline dictionary. Each full key is read only when its
        /// abbreviation (/BPC, /CS, /D, /DP, /F, /H, /IM, /W) is absent or defaulted, and only keys
        /// that are found are written. The inline data becomes the stream content, and the object
        /// gets a random long value from 1,000,000 to 100,999,999.
        /// </summary>
        pdfrender4net_symbol02.pdfrender4net_symbol021 CreateInlineImageObject(global::pdfrender4net_symbol041.ag dict, byte[] data)
        {
            global::pdfrender4net_symbol041.ag resourceDict = new global::pdfrender4net_symbol041.ag();

            int bpc = dict.pdfrender4net_symbol01("/BPC", -1);
            if (bpc == -1)
                bpc = dict.pdfrender4net_symbol01("/BitsPerComponent", -1);
            if (bpc != -1)
                resourceDict.cat("/BitsPerComponent", bpc);

            string cs = dict.pdfrender4net_symbol01("/CS", "");
            if (cs == "")
                cs = dict.pdfrender4net_symbol01("/ColorSpace", "");

            bool found = false;
            if (cs != "")
            {
                found = false;
                // Only /G, /RGB and /CMYK expand to device names. Any other name is looked up
                // under the page's /ColorSpace resources and is left out when not found.
                if (cs == "/G")
                {
                    cs = "/DeviceGray";
                    found = true;
                }
                if (cs == "/RGB")
                {
                    cs = "/DeviceRGB";
                    found = true;
                }
                if (cs == "/CMYK")
                {
                    cs = "/DeviceCMYK";
                    found = true;
                }

                if (found)
                {
                    resourceDict.cav("/ColorSpace", cs);
                }
                else
                {
                    global::pdfrender4net_symbol041.ag csDict = m_resources.pdfrender4net_symbol01("/ColorSpace", (global::pdfrender4net_symbol041.ag)null);

                    if (csDict != null)
                    {
                        pdfrender4net_symbol00.pdfrender4net_symbol051 obj = csDict.pdfrender4net_symbol01(cs);
                        if (obj != null)
                        {
                            resourceDict.pdfrender4net_symbol01("/ColorSpace", obj);
                        }
                    }
                }
            }


            global::pdfrender4net_symbol031.pdfrender4net_symbol021 decode = dict.pdfrender4net_symbol01("/D") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
            if (decode == null)
                decode = dict.pdfrender4net_symbol01("/Decode") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
            if (decode != null)
                resourceDict.pdfrender4net_symbol01("/Decode", (pdfrender4net_symbol00.pdfrender4net_symbol051)decode);


            global::pdfrender4net_symbol041.ag decodeParams = dict.pdfrender4net_symbol01("/DP") as global::pdfrender4net_symbol041.ag;
            if (decodeParams == null)
                decodeParams = dict.pdfrender4net_symbol01("/DecodeParms") as global::pdfrender4net_symbol041.ag;
            if (decodeParams != null)
                resourceDict.pdfrender4net_symbol01("/DecodeParms", (pdfrender4net_symbol00.pdfrender4net_symbol051)decodeParams);




            pdfrender4net_symbol00.pdfrender4net_symbol051 filter = dict.pdfrender4net_symbol01("/F");
            if (filter == null)
                filter = dict.pdfrender4net_symbol01("/Filter");

            if (filter != null)
            {
                // A single filter name is expanded and written under /Filter only when
                // ExpandFilterName recognises it. For an array, each element is renamed in place
                // and the array itself is stored.
                global::pdfrender4net_symbol041.ah af = filter as global::pdfrender4net_symbol041.ah;
                if (af != null)
                {
                    string abbrevName = this.ExpandFilterName(af.pdfrender4net_symbol01());
                    if (abbrevName != null)
                        resourceDict.pdfrender4net_symbol01("/Filter", (pdfrender4net_symbol00.pdfrender4net_symbol051)new global::pdfrender4net_symbol041.ah(abbrevName));
                }
                else
                {
                    var fa = filter as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                    if (fa != null)
                    {
                        for (int i = 0; i < fa.pdfrender4net_symbol01(); i++)
                        {
                            af = (fa.pdfrender4net_symbol01(i) as global::pdfrender4net_symbol041.ah);
                            af.pdfrender4net_symbol01(this.ExpandFilterName(af.pdfrender4net_symbol01()));
                        }
                        resourceDict.pdfrender4net_symbol01("/Filter", (pdfrender4net_symbol00.pdfrender4net_symbol051)fa);
                    }
                }
            }


            int h = dict.pdfrender4net_symbol01("/H", -1);
            if (h == -1)
                h = dict.pdfrender4net_symbol01("/Height", -1);
            if (h != -1)
                resourceDict.cat("/Height", h);

            // /ImageMask is written only when true, so a false value and a missing key look the
            // same to the decoder.
            bool im = dict.pdfrender4net_symbol01("/IM", false);
            if (im == false)
                im = dict.pdfrender4net_symbol01("/ImageMask", false);
            if (im)
                resourceDict.cax("/ImageMask", im);


            int w = dict.pdfrender4net_symbol01("/W", -1);
            if (w == -1)
                w = dict.pdfrender4net_symbol01("/Width", -1);
            if (w != -1)
                resourceDict.cat("/Width", w);

            pdfrender4net_symbol02.pdfrender4net_symbol021 xObject = new pdfrender4net_symbol02.pdfrender4net_symbol021(resourceDict);
            xObject.pdfrender4net_symbol06(data);

            xObject.pdfrender4net_symbol06((long)(1000000 + new Random().Next(100000000)));
            return xObject;
        }

        /// <summary>
        /// Accepts full and abbreviated names and returns the full name. The matching is exact and
        /// case-sensitive, so any other spelling or an unlisted filter returns null.
        /// </summary>
        string ExpandFilterName(string filter)
        {
            string filterName = null;

            if (filter == "/ASCIIHexDecode" || filter == "/AHx")
                filterName = "/ASCIIHexDecode";

            if (filter == "/ASCII85Decode" || filter == "/A85")
                filterName = "/ASCII85Decode";

            if (filter == "/LZWDecode" || filter == "/LZW")
                filterName = "/LZWDecode";

            if (filter == "/FlateDecode" || filter == "/Fl")
                filterName = "/FlateDecode";

            if (filter == "/RunLengthDecode" || filter == "/RL")
                filterName = "/RunLengthDecode";

            if (filter == "/CCITTFaxDecode" || filter == "/CCF")
                filterName = "/CCITTFaxDecode";


            if (filter == "/DCTDecode" || filter == "/DCT")
                filterName = "/DCTDecode";

            return filterName;
        }

        /// <summary>
        /// Saves the surface and stores both the save token and a copy of the current transform on
        /// the state, then seeds the line matrix from the same transform. Text operators can then
        /// move the surface transform freely, and ET puts it back.
        /// </summary>
        void BeginText()
        {
            CurrentState.pdfrender4net_symbol00(m_graphics.Save());
            Matrix mt = m_graphics.Transform;

            CurrentState.pdfrender4net_symbol00(new pdfrender4net_symbol02.pdfrender4net_symbol03(mt));
            m_textLineMatrix = new pdfrender4net_symbol02.pdfrender4net_symbol03(mt);

            mt.Dispose();
        }

        /// <summary>
        /// Restores the surface from the BT token, reapplies the transform stored at BT explicitly,
        /// and clears the token slot so a later restore cannot reuse it.
        /// </summary>
        void EndText()
        {
            m_graphics.Restore(CurrentState.pdfrender4net_symbol00());
            Matrix mt = CurrentState.pdfrender4net_symbol00().cjg();
            m_graphics.Transform = mt;

            mt.Dispose();
            CurrentState.pdfrender4net_symbol00((System.Drawing.Drawing2D.GraphicsState)null);
        }

        /// <summary>
        /// Tm replaces the text matrix and does not concatenate it. The surface is reset to the
        /// transform stored at BT and the new matrix is prepended, so 1 0 0 1 72 700 Tm places text
        /// at (72, 700) in the space that was current at BT, whatever Td moves came before.
        /// </summary>
        void SetTextMatrix()
        {
            double[] mt = new double[6];
            mt[5] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            mt[4] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            mt[3] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            mt[2] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            mt[1] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            mt[0] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());

            CurrentState.pdfrender4net_symbol03(new pdfrender4net_symbol02.pdfrender4net_symbol03(mt[0], mt[1], mt[2], mt[3], mt[4], mt[5]));

            Matrix m1 = CurrentState.pdfrender4net_symbol00().cjg();
            m_graphics.Transform = m1;
            m1.Dispose();

            m1 = CurrentState.pdfrender4net_symbol03().cjg();
            m_graphics.MultiplyTransform(m1, MatrixOrder.Prepend);
            m1.Dispose();

            //update text line matrix
            m1 = m_graphics.Transform;
            m_textLineMatrix = new pdfrender4net_symbol02.pdfrender4net_symbol03(m1);
            m1.Dispose();
        }


        /// <summary>
        /// Character spacing in unscaled text-space units; DrawText divides it by the font size to
        /// turn it into thousandths of an em.
        /// </summary>
        void SetCharSpacing()
        {
            double cs = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            CurrentState.pdfrender4net_symbol08(cs);
        }

        /// <summary>
        /// Word spacing, applied by DrawText only after byte 0x20 in single-byte strings.
        /// </summary>
        void SetWordSpacing()
        {
            double cs = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            CurrentState.pdfrender4net_symbol09(cs);
        }

        /// <summary>
        /// Stored as a percentage; DrawText divides it by 100, so 100 leaves widths unscaled and 50
        /// halves them.
        /// </summary>
        void SetHorizontalScaling()
        {
            double th = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            CurrentState.pdfrender4net_symbol031(th);
        }

        /// <summary>
        /// Leading used by T*, and by ' and " through MoveToNextLine.
        /// </summary>
        void SetTextLeading()
        {
            double cs = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            CurrentState.pdfrender4net_symbol011(cs);
        }

        /// <summary>
        /// The operand is truncated to int before the cast, so 2.9 selects mode 2.
        /// </summary>
        void SetTextRenderingMode()
        {
            double mode = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            CurrentState.pdfrender4net_symbol00((pdfrender4net_symbol023)(int)mode);
        }

        void SetTextRise()
        {
            double rise = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            CurrentState.ye(rise);
        }

        /// <summary>
        /// Pops the size and then the name. A name missing from /Font leaves the font null, which
        /// makes DrawText skip all text until the next Tf; the size and name are stored even then.
        /// </summary>
        void SetFont()
        {
            double size = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            string name = Encoding.ASCII.GetString((byte[])m_operands.Pop());

            global::pdfrender4net_symbol021.pdfrender4net_symbol051 font = null;
            global::pdfrender4net_symbol041.ag fonts = m_resources.pdfrender4net_symbol01("/Font", (global::pdfrender4net_symbol041.ag)null);
            if (fonts != null)
            {
                global::pdfrender4net_symbol041.ag t = fonts.pdfrender4net_symbol01(name, (global::pdfrender4net_symbol041.ag)null);
                if (t != null)
                    font = global::pdfrender4net_symbol021.pdfrender4net_symbol051.pdfrender4net_symbol01(t, false);
            }

            CurrentState.pdfrender4net_symbol00(font);
            CurrentState.pdfrender4net_symbol021(size);
            CurrentState.pdfrender4net_symbol00(name);
        }

        /// <summary>
        /// Resets the surface to the line start, then translates the surface, the line matrix and
        /// the state's text matrix by the same (tx, ty) in text space. The offset is therefore
        /// measured from the start of the current line.
        /// </summary>
        void MoveTextPosition()
        {
            double ty = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double tx = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());

            Matrix mt = m_textLineMatrix.cjg();
            m_graphics.Transform = mt;
            mt.Dispose();

            CurrentState.pdfrender4net_symbol03().pdfrender4net_symbol00(tx, ty);

            m_graphics.TranslateTransform((float)tx, (float)ty, MatrixOrder.Prepend);
            m_textLineMatrix.pdfrender4net_symbol00(tx, ty);
        }

        /// <summary>
        /// Same as 0 -TL Td: with a leading of 14 the next line starts 14 text-space units below
        /// the current line start.
        /// </summary>
        void MoveToNextLine()
        {
            Matrix mt = m_textLineMatrix.cjg();
            m_graphics.Transform = mt;
            mt.Dispose();

            CurrentState.pdfrender4net_symbol03().pdfrender4net_symbol00(0d, -CurrentState.pdfrender4net_symbol011());

            m_graphics.TranslateTransform(0, (float)-CurrentState.pdfrender4net_symbol011(), MatrixOrder.Prepend);
            m_textLineMatrix.pdfrender4net_symbol00(0d, -CurrentState.pdfrender4net_symbol011());
        }

        /// <summary>
        /// Same move as Td, plus leading set to -ty: 0 -12 TD leaves a leading of 12, so later T*
        /// lines move down another 12 units.
        /// </summary>
        void MoveTextPositionSetLeading()
        {
            double ty = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double tx = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());

            Matrix mt = m_textLineMatrix.cjg();
            m_graphics.Transform = mt;
            mt.Dispose();

            CurrentState.pdfrender4net_symbol03().pdfrender4net_symbol00(tx, ty);

            m_graphics.TranslateTransform((float)tx, (float)ty, MatrixOrder.Prepend);

            CurrentState.pdfrender4net_symbol011(-ty);


            m_textLineMatrix.pdfrender4net_symbol00(tx, ty);
        }

        /// <summary>
        /// The ' operator: one string operand, shown after moving to the next line.
        /// </summary>
        void NextLineShowText()
        {
            byte[] charString = (byte[])m_operands.Pop();

            MoveToNextLine();
            this.DrawText(charString);
        }

        /// <summary>
        /// The " operator: the operands are word spacing, character spacing and string, popped in
        /// reverse. Both spacings are stored on the state before the line move and the drawing.
        /// </summary>
        void NextLineShowTextSpacing()
        {
            byte[] charString = (byte[])m_operands.Pop();
            double ac = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());
            double aw = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])m_operands.Pop());

            CurrentState.pdfrender4net_symbol09(aw);
            CurrentState.pdfrender4net_symbol08(ac);

            MoveToNextLine();
            this.DrawText(charString);
        }

        /// <summary>
        /// With a single operand the string is used as is. With several, they are joined in source
        /// order: the first is written followed by ')' and each later one is preceded by a space.
        /// An empty stack draws nothing.
        /// </summary>
        void ShowText()
        {
            if (m_operands.Count > 0)
            {
                byte[] charString = null;
                if (m_operands.Count == 1)
                {
                    charString = (byte[])m_operands.Pop();
                }
                else
                {
                    MemoryStream ms = new MemoryStream();
                    object[] str = m_operands.ToArray();

                    for (int i = str.Length - 1; i >= 0; i--)
                    {
                        charString = (byte[])str[i];
                        if (i == str.Length - 1)
                        {
                            ms.Write(charString, 0, charString.Length);
                            ms.WriteByte(0x29);
                        }
                        else
                        {
                            ms.WriteByte(0x20);
                            ms.Write(charString, 0, charString.Length);
                        }
                    }

                    charString = ms.ToArray();
                    ms.Dispose();
                }
                this.DrawText(charString);
            }
        }

        /// <summary>
        /// The whole TJ array is one operand token; DrawText recognises it by its leading '['.
        /// </summary>
        void ShowTextArray()
        {
            byte[] charString = (byte[])m_operands.Pop();

            this.DrawText(charString);
        }

        /// <summary>
        /// Draws no glyphs. It measures the string in thousandths of text space, fills a rectangle
        /// that wide and 0.4 em tall with the state's brush at the text origin, then moves the
        /// surface transform by that width so the next string starts after the box. Nothing is
        /// drawn when there is no font or the size is zero.
        /// </summary>
        void DrawText(byte[] charString)
        {
            //get text state
            pdfrender4net_symbol001 state = CurrentState;
            global::pdfrender4net_symbol021.pdfrender4net_symbol051 font = state.pdfrender4net_symbol00();
            if (font == null || state.pdfrender4net_symbol021() == 0)
                return;

            double scale = 1000d;
            // When the font reports IdentityVEncoding, glyph advances go to vOffset instead of
            // width. width starts at -500, and the surface transform is not advanced at the end.
            bool flag = font.pdfrender4net_symbol01() == global::pdfrender4net_symbol05.pdfrender4net_symbol02.IdentityVEncoding;
            ArrayList lst = null;

            // A TJ array is split by cbm into strings and numbers. A plain string is wrapped in a
            // one-item list so both cases share the loop below.
            if (charString[0] == '[')     //TJ operand
                lst = global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbm(charString);
            else
            {
                lst = new ArrayList();
                lst.Add(charString);
            }

            double width = 0, vOffset = 0;
            double vAdvant = -1000d;
            if (flag)
            {
                width = -scale * 0.5;
                vOffset = -scale * 0.88;
            }

            double advance = 0;

            for (int z = 0; z < lst.Count; z++)
            {
                charString = (byte[])lst[z];

                //numeric number
                if (global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbp(charString) == global::pdfrender4net_symbol06.pdfrender4net_symbol05.Number)
                {
                    // A TJ number moves the next string back by that many thousandths: -200
                    // between strings widens the box by 200 units.
                    double n = global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbr(charString);

                    width -= n;
                }
                else if (font.pdfrender4net_symbol01())
                {
                    // Two-byte codes are read big-endian from the second byte onward, in pairs
                    // that need both bytes. A string of 6 bytes gives codes from bytes 1-2 and
                    // 3-4, and byte 5 is not read. A width missing from the CID-keyed table counts
                    // as 1000.
                    int index = 0;
                    for (int i = (charString.Length % 2 == 0) ? charString.Length - 1 : charString.Length, j = 1; j < i; j += 2)
                    {
                        index = charString[j] * 256 + charString[j + 1];

                        if (font.pdfrender4net_symbol01() != null)
                        {
                            string propKey = "CID:" + index.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            if (font.pdfrender4net_symbol01()[propKey] != null)
                                advance = (double)(font.pdfrender4net_symbol01()[propKey]);
                            else
                                advance = scale;
                        }
                        else
                            advance = scale;

                        // Character spacing is converted to thousandths of an em: Tc 0.5 at size
                        // 10 adds 0.5 * 1000 / 10 = 50 per code.
                        advance = advance + state.pdfrender4net_symbol08() * scale / state.pdfrender4net_symbol021();

                        if (flag)
                            vOffset += vAdvant;
                        else
                            width += advance;
                    }
                }
                else
                {
                    // Single-byte codes start at the second byte and index the font's width table
                    // directly. A space byte also receives word spacing, converted like character
                    // spacing.
                    for (int j = 1; j < charString.Length; j++)
                    {
                        advance = font.pdfrender4net_symbol01()[charString[j]];

                        advance = advance + state.pdfrender4net_symbol08() * scale / state.pdfrender4net_symbol021();

                        if (charString[j] == 0x20)
                            advance = advance + state.pdfrender4net_symbol09() * scale / state.pdfrender4net_symbol021();

                        if (flag)
                            vOffset += vAdvant;
                        else
                            width += advance;
                    }
                }
            }

            // Converts back to text space: three codes 500 wide at size 12 and Tz 100 give 1500 *
            // 12 / 1000 = 18 units wide and 400 * 12 / 1000 = 4.8 units tall.
            RectangleF tSize = new RectangleF(0, 0, (float)(width * (state.pdfrender4net_symbol021() / scale) * (state.pdfrender4net_symbol031() / 100)), (float)(400 * (state.pdfrender4net_symbol021() / scale)));
            m_graphics.FillRectangle(state.pdfrender4net_symbol00(), tSize);

            if (!flag)
                m_graphics.TranslateTransform((float)(width * (state.pdfrender4net_symbol021() / scale) * (state.pdfrender4net_symbol031() / 100)), 0, MatrixOrder.Prepend);
        }

        #region IDisposable Members

        /// <summary>
        /// Only references and the two collections owned here are released. The Graphics and caches
        /// belong to the caller and are left untouched, and a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_disposed == false)
            {
                m_localCache.Clear(); m_localCache = null;
                m_globalCache = null;
                m_contentStream = null;
                m_resources = null;
                m_operands.Clear(); m_operands = null;
                m_disposed = true;
            }
        }

        #endregion
    }
}
