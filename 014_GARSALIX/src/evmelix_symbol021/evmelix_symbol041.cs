using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;

namespace evmelix_symbol021
{
    /// <summary>
    /// Processes page content streams
    /// </summary>
    internal class evmelix_symbol041 : IDisposable
    {
        #region Private fields

        /// <summary>
        /// Content stream
        /// </summary>
        private byte[] streamData;
        /// <summary>
        /// Resources dictionary
        /// </summary>
        private global::evmelix_symbol05.aj resourceDictionary;
        /// <summary>
        /// GlobalCache with font data
        /// </summary>
        private Hashtable globalFontCache;
        /// <summary>
        /// Local cache with font data
        /// </summary>
        private Hashtable localFontCache;
        /// <summary>
        /// Operands stack
        /// </summary>
        private Stack operandStack;
        /// <summary>
        /// Current drawing path
        /// </summary>
        private GraphicsPath path;
        /// <summary>
        /// Last path stop point X - actual end point of last op
        /// </summary>
        private double pathX;
        /// <summary>
        /// Last path stop point Y - actual end point of last op
        /// </summary>
        private double pathY;
        /// <summary>
        /// True once the processor has been disposed
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Form XObjects whose content streams enclose this one
        /// </summary>
        private List<evmelix_symbol02.ai> activeForms = new List<evmelix_symbol02.ai>();

        #endregion

        #region Internal fields

        /// <summary>
        /// Content stream processing cancellation request
        /// </summary>
        internal volatile bool bnc;
        /// <summary>
        /// Content stream processing in progress
        /// </summary>
        internal volatile bool bnd;

        #endregion

        #region Private fields

        /// <summary>
        /// Initial graphics state
        /// </summary>
        private global::evmelix_symbol01.evmelix_symbol01 initialState;
        /// <summary>
        /// Graphics state snapshot shared by path operators
        /// </summary>
        private global::evmelix_symbol01.evmelix_symbol01 sharedState;
        /// <summary>
        /// Graphic states stack
        /// </summary>
        private Stack<global::evmelix_symbol01.evmelix_symbol01> graphicStates;
        /// <summary>
        /// Content stream operators
        /// </summary>
        private List<global::evmelix_symbol001.evmelix_symbol00> operators;
        /// <summary>
        /// Working transformation matrix
        /// </summary>
        private Matrix workingMatrix;
        /// <summary>
        /// Content stream processing aborted
        /// </summary>
        private bool aborted;

        /// <summary>
        /// Content stream processing finished
        /// </summary>
        private EventHandler<EventArgs> processingFinished;
        /// <summary>
        /// Content parsing error notification
        /// </summary>
        private EventHandler<EventArgs> processingError;

        #endregion

        #region Fields related to S2S

        /// <summary>
        /// Font substitution data
        /// </summary>
        private Dictionary<string, string> substituteFonts;
        private int substitutionIndex;

        #endregion

        #region Constructor (1)


        /// <summary>
        /// Creates a content stream processor
        /// </summary>
        /// <param name="contentStream">Content stream</param>
        /// <param name="resources">Resources</param>
        /// <param name="globalCache">Cache with font data</param>
        /// <param name="contentStreamOperators">List of content stream operators to which to add new operators created during processing</param>
        internal evmelix_symbol041(byte[] contentStream, global::evmelix_symbol05.aj resources, Hashtable globalCache, List<global::evmelix_symbol001.evmelix_symbol00> contentStreamOperators)
        {
            resourceDictionary = resources;
            streamData = contentStream;
            globalFontCache = globalCache;
            operandStack = new Stack(8);
            localFontCache = new Hashtable();
            pathX = pathY = 0;
            path = new GraphicsPath();
            graphicStates = new Stack<global::evmelix_symbol01.evmelix_symbol01>();
            initialState = new global::evmelix_symbol01.evmelix_symbol01();
            // The initial state stays at the bottom of the stack for the whole run, and Q refuses
            // to pop it.
            graphicStates.Push(initialState);
            aborted = false;
            // Operators are appended to the caller's list, so the caller sees results as they are
            // produced, including from a background thread.
            operators = contentStreamOperators;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Current graphics state
        /// </summary>
        internal global::evmelix_symbol01.evmelix_symbol01 ActiveGraphicState
        {
            get { return graphicStates.Peek(); }
        }

        #endregion

        #region Events

        /// <summary>
        /// Content stream processing finished
        /// </summary>
        internal event EventHandler<EventArgs> ProcessingFinished
        {
            add { processingFinished += value; }
            remove { processingFinished -= value; }
        }

        /// <summary>
        /// Content parsing error notification
        /// </summary>
        internal event EventHandler<EventArgs> ContentStreamProcessingError
        {
            add { processingError += value; }
            remove { processingError -= value; }
        }

        #endregion

        #region Fields related to S2S

        /// <summary>
        /// Font substitution data
        /// </summary>
        internal Dictionary<string, string> SubstituteFonts
        {
            set { substituteFonts = value; }
            get { return substituteFonts; }
        }

        #endregion

        #region RaiseContentStreamParsingError

        /// <summary>
        /// Raise parsing error event
        /// </summary>
        /// <param name="errorType">Error type</param>
        internal void evmelix_symbol00(global::evmelix_symbol011.evmelix_symbol071 errorType)
        {
            if (processingError != null) processingError(this, new EventArgs());
        }

        #endregion

        #region ProcessContentStream

        /// <summary>
        /// Start content stream parsing in new thread
        /// </summary>
        internal void dgw()
        {
            // bnd is set before the thread starts, so a caller checking it right after this call
            // already sees processing as in progress.
            bnd = true;
            // The worker thread is foreground by default, so a running parse keeps the process
            // alive until it finishes or bnc is set.
            Thread thrd = new Thread(new ThreadStart(evmelix_symbol01));
            thrd.Start();
        }

        /// <summary>
        /// Parse PDF content stream
        /// </summary>
        internal void evmelix_symbol01()
        {
            try
            {
                bnd = true;

                // For collecting values of multiple operands in one operator
                int offset = 0;
                global::evmelix_symbol09.evmelix_symbol051 stackOperandStatus;

                // Processes operands in postfix using stack
                stackOperandStatus = global::evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(streamData, offset);
                // The loop also stops on the volatile cancel flag bnc, so another thread can end a
                // background parse between two tokens.
                while (stackOperandStatus != global::evmelix_symbol09.evmelix_symbol051.None && !aborted && !bnc)
                {
                    byte[] operand = global::evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(stackOperandStatus, streamData, offset, out offset);
                    // Only a literal token can be an operator. A literal that is not a known
                    // operator, such as a name, is kept on the stack as an operand.
                    if (stackOperandStatus == global::evmelix_symbol09.evmelix_symbol051.Literal)
                    {
                        // Operator
                        global::evmelix_symbol051.evmelix_symbol011 contOperator = global::evmelix_symbol001.evmelix_symbol00.bnb(operand);
                        if (contOperator != global::evmelix_symbol051.evmelix_symbol011.UnknownOp)
                        {
                            // Carry out specific operation
                            DoSpecificOperation(contOperator);
                            // For inline image, stream follows the BI operator
                            if (contOperator == global::evmelix_symbol051.evmelix_symbol011.ID)
                            {
                                // The inline image bytes are not tokens, so they must be consumed
                                // directly from the stream before the tokenizer resumes. The
                                // offset is advanced past the data so that the EI keyword is read
                                // next as an operator.
                                global::evmelix_symbol05.aj dictionary = (global::evmelix_symbol05.aj)operandStack.Peek();
                                ReadInlineImageData(dictionary, streamData, ref offset);
                            }
                        }
                        else
                        {
                            // Operand
                            operandStack.Push(operand);
                        }
                    }
                    else if (stackOperandStatus != global::evmelix_symbol09.evmelix_symbol051.None)
                    {
                        // Operand
                        operandStack.Push(operand);
                    }
                    stackOperandStatus = global::evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(streamData, offset);
                }
            }
            catch (Exception)
            {
                // Exception
                evmelix_symbol00(global::evmelix_symbol011.evmelix_symbol071.ContentStreamError);
            }

            // bnd is cleared before the finished event fires, so handlers already see processing
            // as stopped. The event fires after both success and error.
            bnd = false;
            // Notify of content stream processing finish
            if (processingFinished != null) processingFinished(this, new EventArgs());
        }

        #endregion

        #region DoSpecificOperation

        private void DoSpecificOperation(global::evmelix_symbol051.evmelix_symbol011 op)
        {
            switch (op)
            {
                case global::evmelix_symbol051.evmelix_symbol011.q:
                    Process_q();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.Q:
                    Process_Q();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.cm:
                    Process_cm();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.gs:
                    Process_gs();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.w:
                    Process_w();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.M:
                    Process_M();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.J:
                    Process_J();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.j:
                    Process_j();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.d:
                    Process_d();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.CS:
                    Process_CS();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.cs:
                    Process_cs();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.RG:
                    // The shorthand color operators push the device color space name on top of the
                    // color components. CS pops that name first, and SC then reads the remaining
                    // components.
                    operandStack.Push(System.Text.Encoding.ASCII.GetBytes("/DeviceRGB"));
                    Process_CS();
                    Process_SC();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.K:
                    operandStack.Push(System.Text.Encoding.ASCII.GetBytes("/DeviceCMYK"));
                    Process_CS();
                    Process_SC();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.G:
                    operandStack.Push(System.Text.Encoding.ASCII.GetBytes("/DeviceGray"));
                    Process_CS();
                    Process_SC();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.rg:
                    operandStack.Push(System.Text.Encoding.ASCII.GetBytes("/DeviceRGB"));
                    Process_cs();
                    Process_sc();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.k:
                    operandStack.Push(System.Text.Encoding.ASCII.GetBytes("/DeviceCMYK"));
                    Process_cs();
                    Process_sc();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.g:
                    operandStack.Push(System.Text.Encoding.ASCII.GetBytes("/DeviceGray"));
                    Process_cs();
                    Process_sc();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.SC:
                    Process_SC();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.SCN:
                    Process_SCN();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.sc:
                    Process_sc();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.scn:
                    Process_scn();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.sh:
                    Process_sh();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.n:
                    Process_n();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.S:
                    Process_S();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.s:
                    Process_s();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.f:
                    Process_f();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.fStar:
                    Process_fStar();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.B:
                    Process_B();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.BStar:
                    Process_BStar();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.b:
                    Process_b();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.bStar:
                    Process_bStar();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.W:
                    Process_W();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.WStar:
                    Process_WStar();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.m:
                    Process_m();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.l:
                    Process_l();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.c:
                    Process_c();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.v:
                    Process_v();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.y:
                    Process_y();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.re:
                    Process_re();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.h:
                    Process_h();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.Do:
                    Process_Do();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.BI:
                    Process_BI();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.ID:
                    Process_ID();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.EI:
                    Process_EI();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.BT:
                    Process_BT();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.ET:
                    Process_ET();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.Tm:
                    Process_Tm();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.Tc:
                    Process_Tc();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.Tw:
                    Process_Tw();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.Tz:
                    Process_Tz();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.TL:
                    Process_TL();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.Ts:
                    Process_Ts();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.Tr:
                    Process_Tr();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.Tf:
                    Process_Tf();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.Td:
                    Process_Td();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.TD:
                    Process_TD();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.TStar:
                    Process_TStar();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.Tj:
                    Process_Tj();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.TJ:
                    Process_TJ();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.Tnl:
                    Process_Tnl();
                    break;
                case global::evmelix_symbol051.evmelix_symbol011.Tnls:
                    Process_Tnls();
                    break;
            }

            // After content stream executed clear stack
            // Inline images clear stack in ImageData method
            if (op != global::evmelix_symbol051.evmelix_symbol011.ID) operandStack.Clear();
        }

        #endregion

        #region Graphic operators

        /// <summary>
        /// q Save graphics state
        /// </summary>
        private void Process_q()
        {
            // Push new graphics state
            global::evmelix_symbol01.evmelix_symbol01 gs = new global::evmelix_symbol01.evmelix_symbol01(ActiveGraphicState);
            graphicStates.Push(gs);
            // Add op to content stream
            global::evmelix_symbol07.evmelix_symbol011 op = new global::evmelix_symbol07.evmelix_symbol011(global::evmelix_symbol051.evmelix_symbol011.q);
            operators.Add(op);
        }

        /// <summary>
        /// Q Restore graphics state
        /// </summary>
        private void Process_Q()
        {
            // Q cannot pop the initial state. An unbalanced Q throws, which ends processing
            // through the catch in the main loop.
            if (graphicStates.Count == 1) throw new global::evmelix_symbol08.evmelix_symbol06("Invalid graphic state restore operation.");
            global::evmelix_symbol01.evmelix_symbol01 gs = graphicStates.Pop();
            // The popped state is disposed here. Operators must not hold the live state objects,
            // which is why AddPathOperator stores copies.
            gs.Dispose();
            // The restored state differs from the last snapshot, so path operators must take a new one
            ActiveGraphicState.Modified = true;
            // Add op to content stream
            global::evmelix_symbol07.evmelix_symbol011 op = new global::evmelix_symbol07.evmelix_symbol011(global::evmelix_symbol051.evmelix_symbol011.Q);
            operators.Add(op);
        }

        /// <summary>
        /// cm Modify transformation matrix by concatenating the specified matrix
        /// </summary>
        private void Process_cm()
        {
            // The operands are popped in reverse order. The last operand pushed, f, is popped
            // first into index 5.
            double[] operands = new double[6];
            operands[5] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            operands[4] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            operands[3] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            operands[2] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            operands[1] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            operands[0] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            global::evmelix_symbol06.evmelix_symbol051 tm = new global::evmelix_symbol06.evmelix_symbol051(operands);
            ActiveGraphicState.CurrentTransformationMatrix.evmelix_symbol00(tm);
            // Only the CTM change raises Modified here. The path operators then snapshot a new
            // state instead of reusing sharedState.
            ActiveGraphicState.Modified = true;
        }

        /// <summary>
        /// gs Set parameters from graphics state parameter dictionary
        /// </summary>
        private void Process_gs()
        {
            string dictName = Encoding.ASCII.GetString((byte[])operandStack.Pop());
            if (resourceDictionary != null)
            {
                // Get actual dictionary
                global::evmelix_symbol05.aj extGState = resourceDictionary.evmelix_symbol01("/ExtGState", (global::evmelix_symbol05.aj)null);
                if (extGState != null)
                {
                    global::evmelix_symbol05.aj curDict = extGState.evmelix_symbol01(dictName, (global::evmelix_symbol05.aj)null);
                    if (curDict != null)
                    {
                        global::evmelix_symbol01.evmelix_symbol01 curState = ActiveGraphicState;
                        // Path opacity: 0: transparent, 1: opaque
                        if (curDict["/CA"] != null)
                        {
                            curState.StrokeAlpha = curDict.evmelix_symbol06("/CA", 1d);
                        }
                        // Areas opacity: 0: transparent, 1: opaque
                        if (curDict["/ca"] != null)
                        {
                            curState.FillAlpha = curDict.evmelix_symbol06("/ca", 1d);
                        }
                        // Blend mode: blend source color with backdrop
                        if (curDict["/BM"] != null)
                        {
                            curState.BlendMode = curDict.evmelix_symbol01("/BM", "/Normal");
                        }
                        // Transfer functions
                        if (curDict["/TR"] != null)
                        {
                            // Array
                            global::evmelix_symbol011.ah trArray = curDict["/TR"] as global::evmelix_symbol011.ah;
                            if (trArray != null)
                            {
                                // Array
                                for (int i = 0; i < trArray.Length; i++)
                                {
                                    global::evmelix_symbol05.evmelix_symbol04 tdo = global::evmelix_symbol05.evmelix_symbol04.evmelix_symbol01(trArray[i]);
                                    if (tdo != null)
                                    {
                                        // Transfer functions are appended, so successive gs
                                        // operators build up the list in the active state.
                                        curState.TransferFunctions.Add(tdo);
                                    }
                                }
                            }
                            else
                            {
                                // Dictionary
                                global::evmelix_symbol05.evmelix_symbol04 tdo = global::evmelix_symbol05.evmelix_symbol04.evmelix_symbol01(curDict["/TR"]);
                                if (tdo != null)
                                {
                                    curState.TransferFunctions.Add(tdo);
                                }
                            }
                            // Reload stroke color and fill color to reflect active transfer functions
                            double[] comp = curState.dgv(curState.StrokeColorComponents);
                            curState.StrokeColor = curState.StrokeColorSpace.evmelix_symbol02(comp);
                            comp = curState.dgv(curState.FillColorComponents);
                            curState.FillColor = curState.FillColorSpace.evmelix_symbol02(comp);
                        }
                    }
                }
            }
        }

        #endregion

        #region Color operators

        /// <summary>
        /// CS Set color space for stroking operations
        /// </summary>
        private void Process_CS()
        {
            string cs = Encoding.ASCII.GetString((byte[])operandStack.Pop());
            global::evmelix_symbol01.evmelix_symbol01 activeState = ActiveGraphicState;
            global::evmelix_symbol081.evmelix_symbol011 colorSpace = null;
            // A device space also resets the stroke color to that space's default. Named spaces
            // keep the old color until SC or SCN sets it.
            if (cs == "/DeviceRGB" || cs == "/DeviceCMYK" || cs == "/DeviceGray")
            {
                colorSpace = new global::evmelix_symbol011.evmelix_symbol081(cs);
                if (cs == "/DeviceRGB") activeState.StrokeColor = new global::evmelix_symbol071.ao();
                if (cs == "/DeviceCMYK") activeState.StrokeColor = new global::evmelix_symbol04.evmelix_symbol06();
                if (cs == "/DeviceGray") activeState.StrokeColor = new global::evmelix_symbol06.evmelix_symbol011();
            }
            else
            {
                if (resourceDictionary != null)
                {
                    // Get color space dictionary
                    global::evmelix_symbol05.aj dictColorSpace = resourceDictionary.evmelix_symbol01("/ColorSpace", (global::evmelix_symbol05.aj)null);
                    if (dictColorSpace != null)
                    {
                        evmelix_symbol002.evmelix_symbol08 arrPdf = dictColorSpace[cs];
                        if (arrPdf != null)
                        {
                            colorSpace = global::evmelix_symbol081.evmelix_symbol011.evmelix_symbol03("", arrPdf);
                        }
                    }
                }
            }
            // An unknown color space name leaves a null space here. A later SC on it throws, and
            // that ends the stream.
            activeState.StrokeColorSpace = colorSpace;
        }

        /// <summary>
        /// cs Set color space for nonstroking operations
        /// </summary>
        private void Process_cs()
        {
            string cs = Encoding.ASCII.GetString((byte[])operandStack.Pop());
            global::evmelix_symbol01.evmelix_symbol01 activeState = ActiveGraphicState;
            global::evmelix_symbol081.evmelix_symbol011 colorSpace = null;
            if (cs == "/DeviceRGB" || cs == "/DeviceCMYK" || cs == "/DeviceGray")
            {
                colorSpace = new global::evmelix_symbol011.evmelix_symbol081(cs);
                if (cs == "/DeviceRGB") activeState.FillColor = new global::evmelix_symbol071.ao();
                if (cs == "/DeviceCMYK") activeState.FillColor = new global::evmelix_symbol04.evmelix_symbol06();
                if (cs == "/DeviceGray") activeState.FillColor = new global::evmelix_symbol06.evmelix_symbol011();
            }
            else if (cs == "/Pattern")
            {
                // A bare /Pattern color space is given DeviceRGB as its underlying space.
                global::evmelix_symbol011.ah underlying = new global::evmelix_symbol011.ah();
                underlying.evmelix_symbol01(new global::evmelix_symbol03.evmelix_symbol09("/Pattern"));
                underlying.evmelix_symbol01(new global::evmelix_symbol03.evmelix_symbol09("/DeviceRGB"));
                colorSpace = new global::evmelix_symbol041.an("", underlying);
            }
            else
            {
                if (resourceDictionary != null)
                {
                    // Get color space dictionary
                    global::evmelix_symbol05.aj dictColorSpace = resourceDictionary.evmelix_symbol01("/ColorSpace", (global::evmelix_symbol05.aj)null);
                    if (dictColorSpace != null)
                    {
                        evmelix_symbol002.evmelix_symbol08 arrPdf = dictColorSpace[cs];
                        if (arrPdf != null)
                        {
                            colorSpace = global::evmelix_symbol081.evmelix_symbol011.evmelix_symbol03("", arrPdf);
                        }
                    }
                }
            }
            activeState.FillColorSpace = colorSpace;
        }

        /// <summary>
        /// SC Set color for stroking operations
        /// </summary>
        private void Process_SC()
        {
            ArrayList operands = new ArrayList();
            // All remaining operands are taken as components, in their original order. For
            // example, "0.1 0.2 0.3 SC" gives {0.1, 0.2, 0.3}.
            while (operandStack.Count > 0)
            {
                double operand = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Peek());
                operandStack.Pop();
                operands.Insert(0, operand);
            }
            double[] comp = (double[])operands.ToArray(typeof(double));
            ActiveGraphicState.StrokeColorComponents = comp;
            comp = ActiveGraphicState.dgv(comp);
            ActiveGraphicState.StrokeColor = ActiveGraphicState.StrokeColorSpace.evmelix_symbol02(comp);
        }

        /// <summary>
        /// SCN Set color for stroking operations (ICC based and special color spaces)
        /// </summary>
        /// <remarks>In the case of a pattern color space, this operator specifies an underlying color space in addition to the pattern name. In all other cases, names are not allowed.</remarks>
        private void Process_SCN()
        {
            ArrayList operands = new ArrayList();
            string name = null;
            // Numbers are gathered until a second name is met, so only the topmost name counts as
            // the pattern name. Anything below that name stays on the stack.
            while (operandStack.Count > 0)
            {
                // Operands should be at front, and optional argument at the end of stack
                string single = Encoding.ASCII.GetString((byte[])operandStack.Peek());
                double comp;
                if (double.TryParse(single, NumberStyles.Float, CultureInfo.InvariantCulture, out comp))
                {
                    // Component (numeric)
                    operandStack.Pop();
                    operands.Insert(0, comp);
                }
                else
                {
                    // Name
                    if (name != null) break;
                    operandStack.Pop();
                    name = single;
                }
            }
            double[] compNum = (double[])operands.ToArray(typeof(double));
            // With a pattern name present, the stroke color is left unchanged. Only scn records
            // stroke patterns.
            if (name == null)
            {
                ActiveGraphicState.StrokeColorComponents = compNum;
                compNum = ActiveGraphicState.dgv(compNum);
                ActiveGraphicState.StrokeColor = ActiveGraphicState.StrokeColorSpace.evmelix_symbol02(compNum);
            }
        }

        /// <summary>
        /// sc Set color for nonstroking operations
        /// </summary>
        private void Process_sc()
        {
            ArrayList operands = new ArrayList();
            while (operandStack.Count > 0)
            {
                double operand = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Peek());
                operandStack.Pop();
                // Negative fill components are turned positive, so -0.5 is used as 0.5. Stroke
                // components in SC are not changed this way.
                if (operand < 0)
                {
                    // File might be malformed, use absolute value
                    operand = -operand;
                }
                operands.Insert(0, operand);
            }
            double[] comp = (double[])operands.ToArray(typeof(double));
            ActiveGraphicState.FillColorComponents = comp;
            // A plain fill color cancels any earlier fill pattern.
            ActiveGraphicState.PatternName = "";
            comp = ActiveGraphicState.dgv(comp);
            ActiveGraphicState.FillColor = ActiveGraphicState.FillColorSpace.evmelix_symbol02(comp);
        }

        /// <summary>
        /// scn Set color for nonstroking operations (ICC based and special color spaces)
        /// </summary>
        /// <remarks>In the case of a pattern color space, this operator specifies an underlying color space in addition to the pattern name. In all other cases, names are not allowed.</remarks>
        private void Process_scn()
        {
            ArrayList operands = 
                new ArrayList();
            string name = null;
            while (operandStack.Count > 0)
            {
                // Operands should be at front, and optional argument at the end of stack
                string single = Encoding.ASCII.GetString((byte[])operandStack.Peek());
                double comp;
                if (double.TryParse(single, NumberStyles.Float, CultureInfo.InvariantCulture, out comp))
                {
                    // Component (numeric)
                    operandStack.Pop();
                    operands.Insert(0, comp);
                }
                else
                {
                    // Name
                    if (name != null) break;
                    operandStack.Pop();
                    name = single;
                }
            }
            double[] compNum = (double[])operands.ToArray(typeof(double));
            if (name == null)
            {
                ActiveGraphicState.FillColorComponents = compNum;
                compNum = ActiveGraphicState.dgv(compNum);
                ActiveGraphicState.FillColor = ActiveGraphicState.FillColorSpace.evmelix_symbol02(compNum);
                ActiveGraphicState.PatternName = "";
            }
            else
            {
                // The pattern name is stored even when the pattern resource cannot be found.
                ActiveGraphicState.PatternName = name;
                // Find actual pattern
                if (resourceDictionary != null)
                {
                    // Get pattern directory
                    global::evmelix_symbol05.aj dictPattern = resourceDictionary.evmelix_symbol01("/Pattern", (global::evmelix_symbol05.aj)null);
                    if (dictPattern != null)
                    {
                        evmelix_symbol02.ai shadingPattern = dictPattern[name] as evmelix_symbol02.ai;
                        // Pattern without shading
                        if (shadingPattern != null && shadingPattern.Dictionary["/Shading"] == null)
                        {
                            // The identity matrix is used when the pattern gives no /Matrix.
                            double[] matrix = new double[] { 1, 0, 0, 1, 0, 0 };
                            // Pattern matrix - relative to default coordinate system (CTM at time pattern was specified)
                            if (shadingPattern.Dictionary["/Matrix"] != null)
                            {
                                matrix = (shadingPattern.Dictionary["/Matrix"] as global::evmelix_symbol011.ah).cya();
                            }
                            ActiveGraphicState.PatternMatrix = new global::evmelix_symbol06.evmelix_symbol051(matrix);
                        }
                    }
                }
            }
        }

        #endregion

        #region Shading pattern operator

        /// <summary>
        /// sh Paint area defined by shading pattern
        /// </summary>
        private void Process_sh()
        {
            string pattern = Encoding.ASCII.GetString((byte[])operandStack.Pop());
            if (resourceDictionary != null)
            {
                // Get shading pattern dictionary from resources
                global::evmelix_symbol05.aj shadingDictionary = resourceDictionary.evmelix_symbol01("/Shading", (global::evmelix_symbol05.aj)null);
                if (shadingDictionary != null)
                {
                    evmelix_symbol02.ai shadingPattern = shadingDictionary[pattern] as evmelix_symbol02.ai;
                }
            }
        }

        #endregion

        #region General graphics state

        /// <summary>
        /// w Set line width
        /// </summary>
        private void Process_w()
        {
            double lineWidth = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            ActiveGraphicState.LineWidth = lineWidth;
        }

        /// <summary>
        /// M Set miter limit
        /// </summary>
        private void Process_M()
        {
            double miterLimit = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            ActiveGraphicState.MitterLimit = miterLimit;
        }

        /// <summary>
        /// J Set line cap style
        /// </summary>
        private void Process_J()
        {
            // The value is truncated toward zero before matching. A value outside 0..2 leaves the
            // cap unchanged.
            int cap = (int)global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            switch (cap)
            {
                case 0:
                    ActiveGraphicState.LineCap = LineCap.Flat;
                    break;
                case 1:
                    ActiveGraphicState.LineCap = LineCap.Round;
                    break;
                case 2:
                    ActiveGraphicState.LineCap = LineCap.Square;
                    break;
            }
        }

        /// <summary>
        /// j Set line join style
        /// </summary>
        private void Process_j()
        {
            // A value outside 0..2 leaves the join unchanged.
            int join = (int)global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            switch (join)
            {
                case 0:
                    ActiveGraphicState.LineJoin = LineJoin.Miter;
                    break;
                case 1:
                    ActiveGraphicState.LineJoin = LineJoin.Round;
                    break;
                case 2:
                    ActiveGraphicState.LineJoin = LineJoin.Bevel;
                    break;
            }
        }

        /// <summary>
        /// d Set line dash pattern
        /// </summary>
        private void Process_d()
        {
            double offset = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            // Pattern array can be either empty, use comma or not use them at all
            byte[] pattern = (byte[])operandStack.Pop();
            double[] patternNum = global::evmelix_symbol091.evmelix_symbol07.czj(pattern);
            // A dash array with one element is doubled, so [3] becomes dash 3, gap 3.
            if (patternNum.Length == 1)
            {
                // Must have at least 2 elements
                patternNum = new double[] { patternNum[0], patternNum[0] };
            }
            ActiveGraphicState.DashOffset = offset;
            ActiveGraphicState.DashPattern = patternNum;
        }

        #endregion

        #region Path construction

        /// <summary>
        /// n Clear current path
        /// </summary>
        private void Process_n()
        {
            path = new GraphicsPath();
        }

        /// <summary>
        /// S Stroke path
        /// </summary>
        private void Process_S()
        {
            AddPathOperator(global::evmelix_symbol051.evmelix_symbol011.S, path);
            // A new path is created instead of resetting the old one, because the old path object
            // is now owned by the operator just added.
            path = new GraphicsPath();
        }

        /// <summary>
        /// s Close and stroke path - S command + h command
        /// </summary>
        private void Process_s()
        {
            path.CloseFigure();
            AddPathOperator(global::evmelix_symbol051.evmelix_symbol011.s, path);
            path = new GraphicsPath();
        }

        /// <summary>
        /// f Fill path using nonzero winding number rule
        /// </summary>
        private void Process_f()
        {
            path.FillMode = FillMode.Winding;
            AddPathOperator(global::evmelix_symbol051.evmelix_symbol011.f, path);
            path = new GraphicsPath();
        }

        /// <summary>
        /// f* Fill path using even-odd rule
        /// </summary>
        private void Process_fStar()
        {
            path.FillMode = FillMode.Alternate;
            AddPathOperator(global::evmelix_symbol051.evmelix_symbol011.fStar, path);
            path = new GraphicsPath();
        }

        /// <summary>
        /// B Fill and then stroke path
        /// </summary>
        private void Process_B()
        {
            path.FillMode = FillMode.Winding;
            AddPathOperator(global::evmelix_symbol051.evmelix_symbol011.B, path);
            path = new GraphicsPath();
        }

        /// <summary>
        /// B* Fill and then stroke path using even-odd rule
        /// </summary>
        private void Process_BStar()
        {
            path.FillMode = FillMode.Alternate;
            AddPathOperator(global::evmelix_symbol051.evmelix_symbol011.BStar, path);
            path = new GraphicsPath();
        }

        /// <summary>
        /// b Close, fill, and then stroke path - s command + B command
        /// </summary>
        private void Process_b()
        {
            path.CloseFigure();
            path.FillMode = FillMode.Winding;
            AddPathOperator(global::evmelix_symbol051.evmelix_symbol011.b, path);
            path = new GraphicsPath();
        }

        /// <summary>
        /// b* Close, fill, and then stroke path using even-odd rule - s command + B* command
        /// </summary>
        private void Process_bStar()
        {
            path.CloseFigure();
            path.FillMode = FillMode.Alternate;
            AddPathOperator(global::evmelix_symbol051.evmelix_symbol011.bStar, path);
            path = new GraphicsPath();
        }

        /// <summary>
        /// W Set clipping path using nonzero winding number rule
        /// </summary>
        private void Process_W()
        {
            // Clipping op always followed by n (End path without filling or stroking)
            AddPathOperator(global::evmelix_symbol051.evmelix_symbol011.W, path);
        }

        /// <summary>
        /// W* Set clipping path using even-odd rule
        /// </summary>
        private void Process_WStar()
        {
            // Clipping op always followed by n (End path without filling or stroking)
            path.FillMode = FillMode.Alternate;
            AddPathOperator(global::evmelix_symbol051.evmelix_symbol011.WStar, path);
        }

        /// <summary>
        /// Add op of content stream
        /// </summary>
        /// <param name="mode">Operator</param>
        /// <param name="path">GraphicsPath for operator</param>
        private void AddPathOperator(global::evmelix_symbol051.evmelix_symbol011 mode, GraphicsPath path)
        {
            // Use zero copy transformation state - equal as long as no transformation ops executed
            global::evmelix_symbol01.evmelix_symbol01 currentState = ActiveGraphicState;
            // Path operators share one state snapshot until something marks the active state
            // Modified. Consecutive fills and strokes under an unchanged state then reference the
            // same copy instead of cloning per operator.
            if (currentState.Modified)
            {
                // The copy freezes the state at the time the operator is added. Later q, Q or
                // attribute changes do not alter an operator already in the list.
                currentState = new global::evmelix_symbol01.evmelix_symbol01(ActiveGraphicState);
                // The flag is cleared on the live state, so the next path operator reuses
                // sharedState. Any setter that changes drawing attributes without raising Modified
                // will be missed by later path operators.
                ActiveGraphicState.Modified = false;
                sharedState = currentState;
            }
            else
                currentState = sharedState;
            // Add op to content stream
            evmelix_symbol091.evmelix_symbol02 op = new evmelix_symbol091.evmelix_symbol02(mode, path, currentState);
            operators.Add(op);
        }

        /// <summary>
        /// m Begin new subpath - start new subpath by moving current point
        /// </summary>
        private void Process_m()
        {
            pathY = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            pathX = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            // StartFigure only opens a new subpath. No point is added until the next segment uses
            // pathX and pathY.
            path.StartFigure();
        }

        /// <summary>
        /// l Append straight line segment to path
        /// </summary>
        private void Process_l()
        {
            double y = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double x = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double dx = Math.Abs(x - pathX);
            double dy = Math.Abs((double)y - pathY);
            // Avoid zero-length line segments
            if (dx < 0.001 && dy < 0.001)
            {
                x += 0.01f;
            }
            // pathX and pathY hold the end point of the last segment. Each l, c, v and y starts
            // from there, because the figure has no explicit current point.
            path.AddLine((float)pathX, (float)pathY, (float)x, (float)y);
            pathX = x;
            pathY = y;
        }

        /// <summary>
        /// c Add cubic Bezier curve to path
        /// </summary>
        private void Process_c()
        {
            double y3 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double x3 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double y2 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double x2 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double y1 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double x1 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            path.AddBezier((float)pathX, (float)pathY, (float)x1, (float)y1, (float)x2, (float)y2, (float)x3, (float)y3);
            pathX = x3;
            pathY = y3;
        }

        /// <summary>
        /// v Add cubic Bezier curve to path, with initial point replicated
        /// </summary>
        private void Process_v()
        {
            double y3 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double x3 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double y2 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double x2 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            // For v, the first control point equals the current point.
            path.AddBezier((float)pathX, (float)pathY, (float)pathX, (float)pathY, (float)x2, (float)y2, (float)x3, (float)y3);
            pathX = x3;
            pathY = y3;
        }

        /// <summary>
        /// y Add cubic Bezier curve to path, with final point replicated
        /// </summary>
        private void Process_y()
        {
            double y3 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double x3 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double y1 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double x1 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            // For y, the second control point equals the end point.
            path.AddBezier((float)pathX, (float)pathY, (float)x1, (float)y1, (float)x3, (float)y3, (float)x3, (float)y3);
            pathX = x3;
            pathY = y3;
        }

        /// <summary>
        /// h Close current subpath
        /// </summary>
        private void Process_h()
        {
            // pathX and pathY are left as they are, so a following l starts from the last
            // segment's end rather than from the subpath start.
            path.CloseFigure();
            // End point remains unchanged
        }

        /// <summary>
        /// re Append rectangle to path
        /// Bottom-left x Bottom-left y Width Height
        /// </summary>
        private void Process_re()
        {
            double height = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double width = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double y = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double x = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            path.StartFigure();
            // Order of paths critical for clipping
            path.AddLine((float)x, (float)y, (float)(x + width), (float)y);
            path.AddLine((float)(x + width), (float)y, (float)(x + width), (float)(y + height));
            path.AddLine((float)(x + width), (float)(y + height), (float)x, (float)(y + height));
            path.CloseFigure();
            // The stored current point is the top-left corner, not the starting corner.
            pathX = x;
            pathY = y + height;
        }

        #endregion

        #region External object operator

        /// <summary>
        /// Do Paint the specified XObject
        /// </summary>
        private void Process_Do()
        {
            string obj = Encoding.ASCII.GetString((byte[])operandStack.Pop());
            if (resourceDictionary != null)
            {
                // Get XObject directory
                global::evmelix_symbol05.aj xobjects = resourceDictionary.evmelix_symbol01("/XObject", (global::evmelix_symbol05.aj)null);
                if (xobjects != null)
                {
                    // Get external object
                    evmelix_symbol02.ai xobject = xobjects[obj] as evmelix_symbol02.ai;
                    // Error - Return without painting
                    if (xobject != null)
                    {
                        string subtype = xobject.Dictionary.evmelix_symbol01("/Subtype", "");
                        // Form (Vector Graphics)
                        if (subtype == "/Form")
                        {
                            ProcessForm(xobject);
                        }
                        // Image
                        else
                        {
                            ProcessImage(obj, xobject);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Process form XObject content stream
        /// </summary>
        private void ProcessForm(evmelix_symbol02.ai xobject)
        {
            // Form already being processed further up - return without painting
            if (IsActiveForm(xobject))
                return;

            // Decode stream
            byte[] decodedStream = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(xobject.Stream, xobject.Dictionary.evmelix_symbol01("/Filter", ""));

            // Find resources
            global::evmelix_symbol05.aj resources = global::evmelix_symbol06.evmelix_symbol071.evmelix_symbol00(xobject.Dictionary.evmelix_symbol01("/Resources", (global::evmelix_symbol05.aj)null), resourceDictionary);

            List<global::evmelix_symbol001.evmelix_symbol00> csOperators = new List<global::evmelix_symbol001.evmelix_symbol00>();
            evmelix_symbol041 contentStream = new evmelix_symbol041(decodedStream, resources, globalFontCache, csOperators);
            // The child gets a copy of the enclosing-form chain, not a shared list. Sibling Do
            // calls on the same form in one stream therefore still paint, and only true recursion
            // is cut off.
            contentStream.activeForms = new List<evmelix_symbol02.ai>(activeForms);
            contentStream.activeForms.Add(xobject);
            // This runs synchronously on the current thread, and the child's operators land in
            // csOperators only. The form operator is then added to this stream's list after the
            // whole nested stream has been processed.
            contentStream.evmelix_symbol01();
            global::evmelix_symbol061.evmelix_symbol06 form = new global::evmelix_symbol061.evmelix_symbol06(xobject.Dictionary, csOperators);
            operators.Add(form);

            // The child processor is disposed only after its operators have been captured in the
            // form operator. The shared global font cache is only detached from it, not cleared.
            contentStream.Dispose();
        }

        /// <summary>
        /// Checks whether the form XObject encloses the current content stream
        /// </summary>
        private bool IsActiveForm(evmelix_symbol02.ai xobject)
        {
            foreach (evmelix_symbol02.ai form in activeForms)
            {
                // A form counts as already open when it is the same object, or when both carry the
                // same nonzero source object id. Two distinct wrappers of one stored form still
                // match, while forms with id zero only match by reference.
                if (ReferenceEquals(form, xobject) || (xobject.SourceObjectId != 0 && form.SourceObjectId == xobject.SourceObjectId))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Process encapsulated image as image
        /// </summary>
        private void ProcessImage(string name, evmelix_symbol02.ai xobject)
        {
            byte[] decodedStream = null;
            new global::evmelix_symbol001.evmelix_symbol09(xobject.Dictionary, decodedStream);
        }

        #endregion

        #region Inline image operators

        /// <summary>
        /// BI Begin inline image object
        /// </summary>
        private void Process_BI()
        {
            // Ignore received operands
        }

        /// <summary>
        /// ID Begin inline image data
        /// </summary>
        /// <remarks>This operator is always used with the BI operator</remarks>
        private void Process_ID()
        {
            // Extract dictionary and pass as operand to stack to be used by EI
            // Prepend "<<" and append ">>" to the inline image entries
            object[] objects = operandStack.ToArray();
            // The buffer holds two bytes of opening brackets, two of closing brackets, and one
            // separator after each token. For example, tokens "/W" and "8" need 4 + 3 + 2 = 9
            // bytes.
            int length = 4;
            // Stack.ToArray returns the top of the stack first, so walking backwards restores the
            // original token order.
            for (int i = objects.Length - 1; i >= 0; i--)
            {
                byte[] value = (byte[])objects[i];
                length += value.Length + 1;
            }
            byte[] buffer = new byte[length];
            buffer[0] = 60;
            buffer[1] = 60;
            int offset = 2;
            for (int i = objects.Length - 1; i >= 0; i--)
            {
                byte[] value = (byte[])objects[i];
                Array.Copy(value, 0, buffer, offset, value.Length);
                offset += value.Length;
                buffer[offset] = 32;
                offset++;
            }
            buffer[offset] = 62;
            buffer[offset + 1] = 62;
            // Create dictionary
            global::evmelix_symbol051.evmelix_symbol04 parser = new global::evmelix_symbol051.evmelix_symbol04();
            // The rebuilt bytes are parsed as an ordinary dictionary, so shortcut keys such as /W
            // or /CS survive unchanged. They are expanded later in CreateInlineImageXObject.
            global::evmelix_symbol05.aj dictionary = (global::evmelix_symbol05.aj)parser.evmelix_symbol01(buffer, 0L, 0L, true);
            // All the key/value tokens gathered since BI are replaced by the single parsed
            // dictionary. This is what EI later pops beneath the image bytes.
            operandStack.Clear();
            operandStack.Push(dictionary);
        }

        /// <summary>
        /// Extract inline image data from content stream
        /// </summary>
        /// <param name="dictionary">Image dictionary</param>
        /// <param name="contentStream">Decoded content stream</param>
        /// <param name="offset">Current buffer offset</param>
        /// <remarks>
        /// After end of ID operator, only last EI can be used as end stream indicator.
        /// However in PDF file there can be two EI operators one preceded with LF character and one preceded with CR character, but with no standard definition.
        /// Therefore we accept EI operator preceded with both of these characters.
        /// </remarks>
        private void ReadInlineImageData(global::evmelix_symbol05.aj dictionary, byte[] contentStream, ref int offset)
        {
            // May have multiple filters
            string filter = dictionary.evmelix_symbol01("/Filter", "").ToLower();
            // Image dictionary is not an Xobject dictionary
            if (filter.Length == 0)
                filter = dictionary.evmelix_symbol01("/F", "").ToLower();

            // ASCII85 decoder will adjust its ending
            bool adjustOffset = filter.IndexOf("/asciidecode85") != -1 || filter.IndexOf("/a85") != -1;

            // Ignore first character after ID
            offset++;
            // If followed immediately by carriage return (CR) and line feed (LF), ignore LF
            if (contentStream[offset] == 10 && contentStream[offset - 1] == 13)
                offset++;
            int start = offset;
            int end = offset;
            // The scan stops one byte before the end, because each test reads offset + 1. If no
            // terminator is found, end stays at start and the image is empty.
            while (offset < contentStream.Length - 1)
            {
                // Ending of inline image is two characters EI followed by space, CR or LF characters
                if (contentStream[offset] == 69 && contentStream[offset + 1] == 73 && offset + 2 < contentStream.Length && (contentStream[offset + 2] == 32 || contentStream[offset + 2] == 13 || contentStream[offset + 2] == 10))
                {
                    // Ignore first character before EI
                    if (contentStream[offset - 1] == 10)
                    {
                        // If preceded immediately by CR and LF, ignore CR
                        if (contentStream[offset - 2] == 13)
                            end = offset - 2;
                        else
                            // Ignore LF
                            end = offset - 1;
                        break;
                    }
                    else
                    {
                        // Ignore CR
                        if (contentStream[offset - 1] == 13)
                        {
                            end = offset - 1;
                            break;
                        }
                        else if (contentStream[offset - 1] == 32)
                        {
                            // ASCII85 filter completed with '~>' followed immediately by EI operator
                            if (adjustOffset)
                            {
                                if (contentStream[offset - 2] == 62)
                                {
                                    end = offset - 1;
                                    break;
                                }
                            }
                            else
                            {
                                end = offset - 1;
                                break;
                            }
                        }
                    }
                }
                offset++;
            }
            // The slice is a new array. The image keeps its bytes after streamData is released in
            // Dispose.
            byte[] inlineImage = new byte[end - start];
            Array.Copy(contentStream, start, inlineImage, 0, inlineImage.Length);
            operandStack.Push(inlineImage);
        }

        /// <summary>
        /// EI End inline image object
        /// </summary>
        private void Process_EI()
        {
            // Prepare operands
            byte[] inlineImage = (byte[])operandStack.Pop();
            // The stack order is dictionary then image bytes, because ID pushed the dictionary and
            // ReadInlineImageData pushed the bytes on top of it.
            global::evmelix_symbol05.aj dictionary = (global::evmelix_symbol05.aj)operandStack.Pop();
            // The dictionary is read here with default 0 before the image XObject is built from
            // it.
            dictionary.evmelix_symbol01("/W", 0);
            // Get image
            evmelix_symbol02.ai img = CreateInlineImageXObject(dictionary, inlineImage);
            // Add inline image
            ProcessImage("EmbeddedImage", img);
        }

        /// <summary>
        /// Extracts inline image from PDF file to XObject image
        /// </summary>
        /// <param name="dictionary">BI operand dictionary</param>
        /// <param name="inlineImage">ID to EI inline image data</param>
        /// <returns>Image XObject</returns>
        private evmelix_symbol02.ai CreateInlineImageXObject(global::evmelix_symbol05.aj dictionary, byte[] inlineImage)
        {
            global::evmelix_symbol05.aj xObject = new global::evmelix_symbol05.aj();
            // Shortcuts
            int bpc = dictionary.evmelix_symbol01("/BPC", -1);
            // Long version
            if (bpc == -1)
                bpc = dictionary.evmelix_symbol01("/BitsPerComponent", -1);
            // -1 is the "not present" marker for both the short and long key, so only keys that
            // are actually present are copied into the new dictionary.
            if (bpc != -1)
                xObject.cyp("/BitsPerComponent", bpc);

            // Shortcuts
            string cs = dictionary.evmelix_symbol01("/CS", "");
            // Expanded version
            if (cs == "")
                cs = dictionary.evmelix_symbol01("/ColorSpace", "");
            if (cs != "")
            {
                bool match = false;
                // Shortcuts
                if (cs == "/G")
                {
                    cs = "/DeviceGray";
                    match = true;
                }
                if (cs == "/RGB")
                {
                    cs = "/DeviceRGB";
                    match = true;
                }
                if (cs == "/CMYK")
                {
                    cs = "/DeviceCMYK";
                    match = true;
                }
                // Only the three device-space abbreviations are expanded to full names. Any other
                // name is looked up in the page's /ColorSpace resources.
                if (match)
                    xObject.cyr("/ColorSpace", cs);
                else
                {
                    // Get color space directory
                    global::evmelix_symbol05.aj csDict = resourceDictionary.evmelix_symbol01("/ColorSpace", (global::evmelix_symbol05.aj)null);
                    if (csDict != null)
                    {
                        evmelix_symbol002.evmelix_symbol08 name = csDict[cs];
                        if (name != null)
                        {
                            xObject["/ColorSpace"] = name;
                        }
                    }
                    else
                    {
                        // When the resources have no /ColorSpace dictionary, the raw entry from
                        // the inline dictionary is copied as is, preferring the short key.
                        xObject["/ColorSpace"] = dictionary["/CS"] != null ? dictionary["/CS"] : dictionary["/ColorSpace"];
                    }
                }
            }

            // Shortcuts
            global::evmelix_symbol011.ah decodeArray = dictionary["/D"] as global::evmelix_symbol011.ah;
            if (decodeArray == null)
                decodeArray = dictionary["/Decode"] as global::evmelix_symbol011.ah;
            if (decodeArray != null)
                xObject["/Decode"] = decodeArray;

            // Shortcuts
            global::evmelix_symbol05.aj decodeParams = dictionary["/DP"] as global::evmelix_symbol05.aj;
            if (decodeParams == null)
                decodeParams = dictionary["/DecodeParms"] as global::evmelix_symbol05.aj;
            if (decodeParams != null)
                xObject["/DecodeParms"] = decodeParams;

            // Shortcuts
            evmelix_symbol002.evmelix_symbol08 filter = dictionary["/F"];
            if (filter == null)
                filter = dictionary["/Filter"];
            if (filter != null)
            {
                // Name
                global::evmelix_symbol03.evmelix_symbol09 name = filter as global::evmelix_symbol03.evmelix_symbol09;
                if (name != null)
                {
                    // A name outside the known filter list yields null, and /Filter is then left
                    // out of the new dictionary.
                    string newName = GetFullFilterName(name.Value);
                    if (newName != null)
                        xObject["/Filter"] = new global::evmelix_symbol03.evmelix_symbol09(newName);
                }
                else
                {
                    // Array
                    global::evmelix_symbol011.ah arrayName = filter as global::evmelix_symbol011.ah;
                    // Convert name from shortcut to long version
                    if (arrayName != null)
                    {
                        for (int i = 0; i < arrayName.Length; i++)
                        {
                            name = arrayName[i] as global::evmelix_symbol03.evmelix_symbol09;
                            // Each array element is expanded in place, so the inline dictionary's
                            // array is itself modified and then reused as the /Filter value.
                            name.Value = GetFullFilterName(name.Value);
                        }
                        xObject["/Filter"] = arrayName;
                    }
                }
            }

            // Shortcuts
            int height = dictionary.evmelix_symbol01("/H", -1);
            // Long version
            if (height == -1)
                height = dictionary.evmelix_symbol01("/Height", -1);
            if (height != -1)
                xObject.cyp("/Height", height);

            // Shortcuts
            bool imageMask = dictionary.evmelix_symbol01("/IM", false);
            // Long version
            if (!imageMask)
                imageMask = dictionary.evmelix_symbol01("/ImageMask", false);
            if (imageMask)
                xObject.cyt("/ImageMask", imageMask);

            // Shortcuts
            int width = dictionary.evmelix_symbol01("/W", -1);
            // Long version
            if (width == -1)
                width = dictionary.evmelix_symbol01("/Width", -1);
            if (width != -1)
                xObject.cyp("/Width", width);

            // Create XObject
            evmelix_symbol02.ai xobject = new evmelix_symbol02.ai(xObject);
            xobject.Stream = inlineImage;
            // Inline images have no stored object id, so a random id of at least 1000000 stands
            // in. This keeps them from sharing the zero id of other objects, though two images can
            // still draw the same number.
            xobject.SourceObjectId = 1000000 + (new Random()).Next(100000000);
            return xobject;
        }

        /// <summary>
        /// Returns full name for inline image filter
        /// </summary>
        /// <param name="shortName">Short name</param>
        /// <returns>Long name</returns>
        private string GetFullFilterName(string shortName)
        {
            string filter = null;
            // Both the full filter name and its inline abbreviation map to the full name. Any
            // other input returns null.
            if (shortName == "/ASCIIHexDecode" || shortName == "/AHx")
                filter = "/ASCIIHexDecode";
            if (shortName == "/ASCII85Decode" || shortName == "/A85")
                filter = "/ASCII85Decode";
            if (shortName == "/LZWDecode" || shortName == "/LZW")
                filter = "/LZWDecode";
            if (shortName == "/FlateDecode" || shortName == "/Fl")
                filter = "/FlateDecode";
            if (shortName == "/RunLengthDecode" || shortName == "/RL")
                filter = "/RunLengthDecode";
            if (shortName == "/CCITTFaxDecode" || shortName == "/CCF")
                filter = "/CCITTFaxDecode";
            if (shortName == "/DCTDecode" || shortName == "/DCT")
                filter = "/DCTDecode";
            return filter;
        }

        #endregion

        #region Text showing operators

        /// <summary>
        /// BT Begin text object
        /// </summary>
        private void Process_BT()
        {
            new global::evmelix_symbol001.evmelix_symbol00(global::evmelix_symbol051.evmelix_symbol011.BT);
        }

        /// <summary>
        /// ET End text object
        /// </summary>
        private void Process_ET()
        {
            new global::evmelix_symbol001.evmelix_symbol00(global::evmelix_symbol051.evmelix_symbol011.ET);
        }

        /// <summary>
        /// Tm Set text matrix
        /// </summary>
        private void Process_Tm()
        {
            double[] operands = new double[6];
            operands[5] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            operands[4] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            operands[3] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            operands[2] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            operands[1] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            operands[0] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            // Zero scale entries are replaced by a tiny value, so the text matrix stays
            // invertible.
            if (operands[0] == 0) operands[0] = 0.00001f;
            if (operands[3] == 0) operands[3] = 0.00001f;
            global::evmelix_symbol06.evmelix_symbol051 operationalMatrix = new global::evmelix_symbol06.evmelix_symbol051(operands);
            // The text matrix is stored already combined with the CTM in force when Tm runs. A
            // later cm does not change it.
            global::evmelix_symbol06.evmelix_symbol051 tm = new global::evmelix_symbol06.evmelix_symbol051(ActiveGraphicState.CurrentTransformationMatrix);
            tm.evmelix_symbol00(operationalMatrix);
            ActiveGraphicState.TextMatrix = tm;
        }

        /// <summary>
        /// Tc Set character spacing
        /// </summary>
        private void Process_Tc()
        {
            double charSpacing = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            ActiveGraphicState.CharSpacing = charSpacing;
        }

        /// <summary>
        /// Tw Set word spacing
        /// </summary>
        private void Process_Tw()
        {
            double wordSpacing = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            ActiveGraphicState.WordSpacing = wordSpacing;
        }

        /// <summary>
        /// Tz Set horizontal scaling
        /// </summary>
        private void Process_Tz()
        {
            double txtScaling = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            ActiveGraphicState.TextScaling = txtScaling;
        }

        /// <summary>
        /// TL Set text leading
        /// </summary>
        private void Process_TL()
        {
            double txtLeading = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            ActiveGraphicState.TextLeading = txtLeading;
        }

        /// <summary>
        /// Tr Set text rendering mode
        /// </summary>
        private void Process_Tr()
        {
            double renderMode = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            ActiveGraphicState.TextRenderingMode = (evmelix_symbol091.evmelix_symbol061)((int)renderMode);
        }

        /// <summary>
        /// Ts Set text rise
        /// </summary>
        private void Process_Ts()
        {
            double txtRise = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            ActiveGraphicState.TextRise = txtRise;
        }

        /// <summary>
        /// Tf Set text font
        /// 1. dictionary key 2. number
        /// Retrieves the font object for the Font resources.
        /// </summary>
        private void Process_Tf()
        {
            double fontSize = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            string fontLabel = Encoding.ASCII.GetString((byte[])operandStack.Pop());   // Font id

            evmelix_symbol05 pdfFontFile = null;
            // The lookup is local first, then global. The key prefix keeps font labels apart from
            // other entries in the local table.
            if (localFontCache["F:" + fontLabel] != null)
            {
                pdfFontFile = localFontCache["F:" + fontLabel] as evmelix_symbol05;
            }
            else
            {
                // Get font directory
                global::evmelix_symbol05.aj fonts = resourceDictionary.evmelix_symbol01("/Font", (global::evmelix_symbol05.aj)null);
                if (fonts != null)
                {
                    // Add font objects to cache
                    evmelix_symbol02.ai fontResource = fonts[fontLabel] as evmelix_symbol02.ai;
                    if (fontResource != null)
                    {
                        string fileLocationId = fontResource.SourceObjectId.ToString(CultureInfo.InvariantCulture);
                        // Already used, use same object
                        if (globalFontCache[fileLocationId] != null && fileLocationId != "0")
                        {
                            pdfFontFile = globalFontCache[fileLocationId] as evmelix_symbol05;
                        }
                        else
                        {
                            // Font found and parsed, add to cache (True - throw exception on unsupported font)
                            pdfFontFile = global::evmelix_symbol021.evmelix_symbol05.evmelix_symbol01(fontResource.Dictionary, true, substituteFonts);
                            // A font found in the global cache is not added to the local cache, so
                            // each later Tf with that label looks it up in the global cache again.
                            localFontCache["F:" + fontLabel] = pdfFontFile;
                            globalFontCache[fileLocationId] = pdfFontFile;
                        }
                    }
                    else
                    {
                        // Font found and parsed, add to cache
                        global::evmelix_symbol05.aj pdfDictFontFile = fonts[fontLabel] as global::evmelix_symbol05.aj;
                        if (pdfDictFontFile != null)
                        {
                            // Direct font dictionaries have no object id, so they are cached
                            // locally only.
                            pdfFontFile = global::evmelix_symbol021.evmelix_symbol05.evmelix_symbol01(pdfDictFontFile);
                            localFontCache["F:" + fontLabel] = pdfFontFile;
                        }
                    }
                }
            }
            // Store current font with graphic states
            ActiveGraphicState.FontData = pdfFontFile;
            ActiveGraphicState.FontSize = fontSize;
            ActiveGraphicState.FontLabel = fontLabel;
        }

        /// <summary>
        /// Td Move to start of next line
        /// </summary>
        private void Process_Td()
        {
            double tY = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double tX = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            // Translate the text matrix
            global::evmelix_symbol06.evmelix_symbol051 tm = new global::evmelix_symbol06.evmelix_symbol051(ActiveGraphicState.TextMatrix);
            tm.evmelix_symbol00(tX, tY);
            ActiveGraphicState.TextMatrix = tm;
        }

        /// <summary>
        /// T* Move to start of next text line
        /// </summary>
        private void Process_TStar()
        {

            global::evmelix_symbol06.evmelix_symbol051 tm = new global::evmelix_symbol06.evmelix_symbol051(ActiveGraphicState.TextMatrix);
            // T* moves down by the current leading. For example, leading 12 translates by (0,
            // -12).
            tm.evmelix_symbol00(0d, -ActiveGraphicState.TextLeading);
            ActiveGraphicState.TextMatrix = tm;
        }

        /// <summary>
        /// TD Move to start of next line, and sets leading
        /// </summary>
        private void Process_TD()
        {
            double tY = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double tX = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            global::evmelix_symbol06.evmelix_symbol051 tm = new global::evmelix_symbol06.evmelix_symbol051(ActiveGraphicState.TextMatrix);
            tm.evmelix_symbol00(tX, tY);
            ActiveGraphicState.TextMatrix = tm;
            // TD sets the leading to minus ty, so "0 -14 TD" gives a leading of 14.
            ActiveGraphicState.TextLeading = -tY;
        }

        /// <summary>
        /// ' Move to next line and show text
        /// </summary>
        private void Process_Tnl()
        {
            byte[] operand = (byte[])operandStack.Pop();
            Process_TStar();
            ShowText(operand);
        }

        /// <summary>
        /// " Set word and character spacing, move to next line and show text
        /// </summary>
        private void Process_Tnls()
        {
            byte[] operand = (byte[])operandStack.Pop();
            // The operands are word spacing, character spacing, then the string, so they are
            // popped in reverse.
            double charSpacing = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            double wordSpacing = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operandStack.Pop());
            ActiveGraphicState.WordSpacing = wordSpacing;
            ActiveGraphicState.CharSpacing = charSpacing;
            Process_TStar();
            ShowText(operand);
        }

        /// <summary>
        /// Tj Show text
        /// </summary>
        private void Process_Tj()
        {
            // This operator or Tj array operator must be preceded by Tf operator
            if (operandStack.Count > 0)
            {
                byte[] operand = null;
                // One operand
                if (operandStack.Count == 1)
                    operand = (byte[])operandStack.Pop();
                else
                {
                    // Multiple operands - Recreate string
                    MemoryStream ms = new MemoryStream();
                    object[] parameters = operandStack.ToArray();
                    // Reverse loop
                    for (int i = parameters.Length - 1; i >= 0; i--)
                    {
                        operand = (byte[])parameters[i];
                        // First item
                        if (i == parameters.Length - 1)
                        {
                            ms.Write(operand, 0, operand.Length);
                            ms.WriteByte(41); // Put ')' back in the string
                        }
                        else
                        {
                            ms.WriteByte(32);   // Put ' ' back into the string
                            ms.Write(operand, 0, operand.Length);
                        }

                    }
                    operand = ms.ToArray();
                    ms.Dispose();
                }
                ShowText(operand);
            }
        }

        /// <summary>
        /// TJ Show text with individual glyph positioning
        /// </summary>
        private void Process_TJ()
        {
            // Operand is string or array of strings and numbers
            byte[] operand = (byte[])operandStack.Pop();
            ShowText(operand);
        }

        /// <summary>
        /// Show text string with options for individual glyph positioning
        /// </summary>
        /// <param name="operand">Individual glyphs</param>
        /// <remarks>
        /// The operand is either a single string or an array of strings and numeric
        /// displacements; numbers move the position of the next glyph.
        /// </remarks>
        private void ShowText(byte[] operand)
        {
            global::evmelix_symbol01.evmelix_symbol01 activeState = ActiveGraphicState;
            // State not ready
            evmelix_symbol05 fd = activeState.FontData;
            // With no font, or a font size of zero, nothing is drawn. This also prevents the
            // divisions by FontSize below.
            if (fd == null || activeState.FontSize == 0)
                return;
            // Font unit size
            double unitSize = 1000;
            bool vertical = fd.FontEncoding == global::evmelix_symbol061.evmelix_symbol001.IdentityVEncoding;

            // Check number of operands
            ArrayList operands = null;
            // An operand starting with '[' is a TJ array and is split into strings and numbers.
            // Any other operand is a single string.
            if (operand[0] == '[')
                operands = global::evmelix_symbol091.evmelix_symbol07.czi(operand);
            else
            {
                operands = new ArrayList();
                operands.Add(operand);
            }

            // Move stream for specified horizontal displacement
            double dX = 0;
            double dY = 0;
            double dYchar = -1000;
            // Vertical glyphs start half a glyph to the left and 880 units down, and then advance
            // 1000 units downward per glyph.
            if (vertical)
            {
                dX = -500;  // Mid vertical glyph
                dY = -880;  // Topmost vertical glyph
            }

            double offset = 0;
            GraphicsPath fontpath = new GraphicsPath();
            for(int i = 0; i < operands.Count; i++)
            {
                byte[] op = (byte[])operands[i];
                // Single number
                if (global::evmelix_symbol091.evmelix_symbol07.czl(op) == global::evmelix_symbol09.evmelix_symbol051.Number)
                {
                    try
                    {
                        double num = global::evmelix_symbol091.evmelix_symbol07.czn(op);
                        if (vertical)
                            dY -= num;
                        else
                            dX -= num;
                        // A valid number draws nothing and moves on to the next array item.
                        continue;
                    }
                    catch
                    {
                        // Does not represent valid number, treat as string
                        byte[] fixop = new byte[op.Length + 2];
                        fixop[0] = 35;
                        fixop[1] = 41;
                        Array.Copy((Array)op, 0, (Array)fixop, 2, op.Length);
                        op = fixop;
                    }
                }
                global::evmelix_symbol061.evmelix_symbol001 encoding = fd.FontEncoding;
                // composite font need special treatment
                if (fd.IsComposite)
                {
                    if (encoding == global::evmelix_symbol061.evmelix_symbol001._90MsRksjHEncoding)
                    {
                        // Cmap to unicode is not handled, decode using code page 932, then use UniJISUCS2 to encode
                        Encoding sjis = Encoding.GetEncoding(932);
                        // Byte 0 of the operand is skipped, so the text is decoded from index 1
                        // onward.
                        string unicodeString = sjis.GetString(op, 1, op.Length - 1);
                        // The re-encoded string is two bytes per char plus the leading byte, so it
                        // can be walked by the two-byte loop below.
                        op = new byte[unicodeString.Length * 2 + 1];
                        op[0] = 35;
                        Encoding.BigEndianUnicode.GetBytes(unicodeString, 0, unicodeString.Length, op, 1);
                        encoding = global::evmelix_symbol061.evmelix_symbol001.UniJISUCS2HEncoding;
                    }
                    
                    int gid = 0;
                    string w = "";
                    // Codes are read as big-endian byte pairs starting at index 1. With an odd
                    // trailing byte the last lone byte is skipped, so 5 bytes give pairs at 1..2
                    // and 3..4.
                    for (int last = op.Length % 2 == 0 ? op.Length - 1 : op.Length, j = 1; j < last; j += 2)
                    {
                       
                        gid = op[j] * 256 + op[j + 1];
                        if (fd.CidToGidMap == null ||
                        fd.CidToGidMap.Length == 0)
                        {
                            w = "GID:" + gid.ToString(CultureInfo.InvariantCulture);
                        }
                        else if (gid * 2 < fd.CidToGidMap.Length)
                        {
                            int cid = fd.CidToGidMap[(int)gid * 2] * 256 +
                            fd.CidToGidMap[(int)gid * 2 + 1];
                            w = "CID2GID:" +
                            cid.ToString(CultureInfo.InvariantCulture);
                        }

                        if (fd.CidWidths != null)
                        {
                            string bi = "CID:" + gid.ToString(CultureInfo.InvariantCulture);
                            if (fd.CidWidths[bi] != null)
                            {
                                offset =
                                    (int)fd.CidWidths[bi];
                            }
                            else
                            {
                                offset = fd.Rasterizer.evmelix_symbol04(gid);
                            }
                        }
                        else
                        {
                            offset = fd.Rasterizer.evmelix_symbol04(gid);
                        }
                        // A zero width falls back to the font default, so glyphs without width
                        // data still advance.
                        if (offset == 0) offset = fd.DefaultWidth;

                        global::evmelix_symbol04.evmelix_symbol031 gp = null;

                        if (encoding != global::evmelix_symbol061.evmelix_symbol001.UniJISUCS2HEncoding)
                        {
                            gp = fd.Rasterizer.evmelix_symbol02(w);
                        }
                        else
                        {
                            // With UniJISUCS2 the code is used as a character, and both the
                            // advance and the outline come from that character rather than from
                            // the glyph name.
                            offset = fd.Rasterizer.evmelix_symbol05((char)gid) /
                            fd.Rasterizer.FontMatrixScaling;
                            gp = fd.Rasterizer.evmelix_symbol07((char)gid);
                        }

                        // Character spacing is given in text space, so it is scaled to
                        // thousandths. For example, Tc 0.5 at size 10 adds 50.
                        offset += (activeState.CharSpacing * unitSize /
                        activeState.FontSize);

                        if (gp != null)
                        {
                            // Glyph offsets are divided by the rasterizer scale, because the final
                            // transform multiplies by it again.
                            AddGlyphPath(fontpath, gp,
                            dX / fd.Rasterizer.ScaleFactor,
                            activeState.TextRise * unitSize / activeState.FontSize / fd.Rasterizer.ScaleFactor + dY / fd.Rasterizer.ScaleFactor);
                        }

                         if (vertical)
                            dY += dYchar;
                        else
                            dX += offset;
                    }

                }
                // Single byte encoded font
                else
                {
                    for (int j = 1; j < op.Length; j++)
                    {
                        

                        // Single-byte widths are divided by the font matrix scaling to bring them
                        // to thousandths.
                        offset =
                            fd.Widths[op[j]] /
                            fd.Rasterizer.FontMatrixScaling;
                        offset +=
                            (activeState.CharSpacing *
                            unitSize /
                            activeState.FontSize);
                        // Word spacing applies only to byte 32, so multi-byte codes never receive
                        // it.
                        if (op[j] == 32)
                            offset +=
                                (activeState.WordSpacing *
                                unitSize /
                                activeState.FontSize);

                        global::evmelix_symbol04.evmelix_symbol031 gp2 = fd.Rasterizer.evmelix_symbol02(fd.Encoding[op[j]]);

                        if (gp2 != null)
                        {
                            AddGlyphPath(fontpath, gp2,
                            dX / fd.Rasterizer.ScaleFactor,
                            activeState.TextRise * unitSize /
                            activeState.FontSize / fd.Rasterizer.ScaleFactor + dY / fd.Rasterizer.ScaleFactor);
                        }

                        if (vertical)
                            dY += dYchar;
                        else
                            dX += offset;
                    }
                }
            }

            // Concat path transformation
            Matrix transform =
                new Matrix(
                (float)
                (activeState.FontSize / unitSize *
                (activeState.TextScaling / 100) *
                fd.Rasterizer.ScaleFactor), 0, 0,
                (float)(activeState.FontSize / unitSize *
                fd.Rasterizer.ScaleFactor), 0, 0);
            fontpath.Transform(transform);
            // Dispose
            transform.Dispose();

            // Construct text mode (clipping, add to graphics path, fill and stroke)
            fontpath.FillMode = FillMode.Winding;
            AddPathOperator(global::evmelix_symbol051.evmelix_symbol011.Tj, fontpath);
        }

        /// <summary>
        /// Add specified glyph path to provided list
        /// </summary>
        /// <param name="showtextPath">Target path</param>
        /// <param name="gp">Glyph path</param>
        /// <param name="dX">X shift amount</param>
        /// <param name="dY">Y shift amount</param>
        private void AddGlyphPath(GraphicsPath showtextPath, global::evmelix_symbol04.evmelix_symbol031 gp, double dX, double dY)
        {
            if (gp != null)
            {
                // The glyph path returned here is transformed in place, so it is disposed after
                // being appended, whether or not it had points.
                GraphicsPath sResult = gp.dce();
                if (sResult.PointCount != 0)
                {
                    Matrix transform = new Matrix(1, 0, 0, 1, (float)dX, (float)dY);
                    sResult.Transform(transform);
                    transform.Dispose();
                    // The glyph is added without connecting it to the previous figure, so separate
                    // glyphs do not get joined by lines.
                    showtextPath.AddPath(sResult, false);
                }
                sResult.Dispose();
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// IDisposable
        /// </summary>
        public void Dispose()
        {
            // Repeated calls do nothing. After Dispose the instance cannot process again, because
            // its stack and data are gone.
            if (!disposed)
            {
                // Clean up cache
                localFontCache.Clear();
                localFontCache = null;
                // The global cache belongs to the caller and is only detached here, never cleared.
                globalFontCache = null;
                streamData = null;
                resourceDictionary = null;
                operandStack.Clear();
                operandStack = null;
                disposed = true;
            }
        }

        #endregion
    }
}
