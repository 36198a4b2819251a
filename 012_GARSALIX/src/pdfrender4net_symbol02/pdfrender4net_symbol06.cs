/*
 * Turns a PDF page or form content stream into an ordered list of drawing operators for a later
 * painting stage. Execute tokenizes the bytes and pushes each operand token onto operandStack.
 * Each recognized operator goes through ExecuteOperator to a handler, which pops its own operands
 * and updates the graphics state on top of stateStack. Path, text and image handlers append
 * operator objects that carry a GraphicsPath or Bitmap plus a snapshot of the state, while q and Q
 * append save and restore markers. Form XObjects and the glyphs drawn by DrawType3Text run in
 * nested instances that share the same operators list, global cache and active-form list. Only the
 * root instance appends the final end-of-stream operator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GARSALIX.Components.PDFRender4NET.Exceptions;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Threading;

namespace pdfrender4net_symbol02
{
    /// <summary>
    /// Holds the interpreter state for one content stream: operand stack, graphics state stack,
    /// current path and current point. Dispose drops references to buffers and caches but leaves
    /// the shared operators list to its owner.
    /// </summary>
    internal class pdfrender4net_symbol06 : IDisposable
    {
        #region Fields
        /// <summary>
        /// When true, Execute appends an EndOfStream operator after its loop. DrawForm creates
        /// nested renderers with false, so only the outermost stream marks the end of the shared
        /// operators list.
        /// </summary>
        private bool isRootContentStream;
        /// <summary>
        /// Polled once per token in Execute's loop, so setting it from another thread stops
        /// interpretation after the current operator, and the operators gathered so far stay in the
        /// list. volatile makes the write visible to the worker thread without a lock.
        /// </summary>
        internal volatile bool cancelRequested;
        /// <summary>
        /// Set before the worker thread starts in StartInBackground and cleared just before
        /// Completed fires, including after an exception has been reported.
        /// </summary>
        internal volatile bool isRunning;
        /// <summary>
        /// The state supplied by the caller. It is the bottom entry of stateStack, which
        /// RestoreGraphicState refuses to pop.
        /// </summary>
        private global::pdfrender4net_symbol061.pdfrender4net_symbol06 initialState;
        /// <summary>
        /// Snapshot of the state given to the most recent path or image operator. While the state's
        /// changed flag stays clear, later draws reuse this same object instead of copying the
        /// state again.
        /// </summary>
        private global::pdfrender4net_symbol061.pdfrender4net_symbol06 lastPathState;
        /// <summary>
        /// q pushes a copy of the top entry and Q pops and disposes it. The stack holds at least
        /// the initial entry at all times, so CurrentState can always Peek.
        /// </summary>
        private Stack<global::pdfrender4net_symbol061.pdfrender4net_symbol06> stateStack;
        /// <summary>
        /// Output list owned by the caller. It is passed by reference to nested form renderers, so
        /// their operators land in order between this stream's own.
        /// </summary>
        private List<global::pdfrender4net_symbol011.pdfrender4net_symbol04> operators;
        private Matrix transformMatrix;
        /// <summary>
        /// Current point of the path under construction, in the coordinates of the operands before
        /// any matrix is applied. m, l, c, v, y and re update it.
        /// </summary>
        private double currentX;
        private double currentY;
        /// <summary>
        /// Path built by m, l, c, v, y, re and h. Painting operators hand the object itself to an
        /// operator and then start a new empty path. W and W* hand it over but keep building on it.
        /// </summary>
        private GraphicsPath currentPath;
        private bool disposed;
        private byte[] contentStream;
        private global::pdfrender4net_symbol041.ag resources;
        /// <summary>
        /// Shared across renderers and keyed by an object number string. SetFont stores the fonts
        /// it builds here, and the same table is passed to nested form and pattern renderers.
        /// </summary>
        private Hashtable globalCache;
        private Hashtable localFontCache;
        /// <summary>
        /// Holds raw token bytes until an operator consumes them, popped last-first.
        /// ExecuteOperator clears it after every operator except ID. Between ID and EI it holds the
        /// inline-image dictionary object and then the image data.
        /// </summary>
        private Stack operandStack;
        private bool stopped;
        /// <summary>
        /// Keys of the forms being executed further up the call chain. DrawForm gives this same
        /// list instance to child renderers, so a form that invokes itself, directly or through
        /// other forms, is skipped instead of recursing without end.
        /// </summary>
        private List<string> activeForms = new List<string>();

        /// <summary>
        /// Passed to font construction in SetFont when a font is built from an indirect font
        /// object. It stays null unless the FontMappings property is set.
        /// </summary>
        private Dictionary<string, string> fontMappings;
        #endregion
        /// <summary>
        /// Seeds stateStack with the supplied state so CurrentState is valid before any operator
        /// runs. The path starts empty, the current point starts at (0,0), and the operand stack
        /// starts with capacity 8. The content bytes, resources, cache and operators list are held
        /// by reference.
        /// </summary>
        internal pdfrender4net_symbol06(byte[] contentStream, bool isRootContentStream, global::pdfrender4net_symbol041.ag resources, Hashtable globalCache, global::pdfrender4net_symbol061.pdfrender4net_symbol06 graphicState, List<global::pdfrender4net_symbol011.pdfrender4net_symbol04> contentStreamOperators)
        {
            this.isRootContentStream = isRootContentStream;
            this.resources = resources;
            this.contentStream = contentStream;
            this.globalCache = globalCache;
            this.operandStack = new Stack(8);
            this.localFontCache = new Hashtable();

            this.currentX = this.currentY = 0;
            this.currentPath = new GraphicsPath();

            this.stateStack = new Stack<global::pdfrender4net_symbol061.pdfrender4net_symbol06>();
            this.initialState = graphicState;
            this.stateStack.Push(this.initialState);

            this.stopped = false;

            this.operators = contentStreamOperators;
        }
        /// <summary>
        /// Every handler reads and writes the graphics state through this property, so a change
        /// made after q applies to the pushed copy and is undone by the matching Q.
        /// </summary>
        internal global::pdfrender4net_symbol061.pdfrender4net_symbol06 CurrentState
        {
            get
            {
                return this.stateStack.Peek();
            }
        }
        /// <summary>
        /// Raised at the end of Execute whether the stream finished, was cancelled, or stopped on
        /// an exception. When the renderer is started through StartInBackground, handlers run on
        /// the worker thread.
        /// </summary>
        internal event EventHandler<EventArgs> Completed;

        internal event EventHandler<EventArgs> RenderingFailed;

        internal Dictionary<string, string> FontMappings
        {
            get { return fontMappings; }
            set { fontMappings = value; }
        }

        /// <summary>
        /// Handlers receive an empty EventArgs, so the error value passed in here does not reach
        /// them. Execute's catch block calls this.
        /// </summary>
        internal void OnRenderingError(PDFPageRenderingError error)
        {
            if (RenderingFailed != null) RenderingFailed(this, new EventArgs());
        }

        #region thread
        /// <summary>
        /// isRunning is set before the thread starts, so a caller that checks it right after this
        /// call already sees true. The caller learns that the work has ended through Completed or
        /// by polling isRunning.
        /// </summary>
        internal void StartInBackground()
        {
            this.isRunning = true;
            Thread thread = new Thread(Execute);
            thread.Start();
        }

        internal void Execute()
        {
            try
            {
                this.isRunning = true;
                // pos advances through the tokenizer's out parameter. The token-type call at the
                // end of each pass looks at the token at pos without consuming it.
                int pos = 0;
                global::pdfrender4net_symbol06.pdfrender4net_symbol05 tokenType = global::pdfrender4net_symbol08.pdfrender4net_symbol061.pdfrender4net_symbol00(this.contentStream, pos);

                // The loop ends at the end of the stream (token type None), when stopped is set,
                // or when cancelRequested is set from another thread.
                while ((tokenType != global::pdfrender4net_symbol06.pdfrender4net_symbol05.None) && (stopped == false && !cancelRequested))
                {
                    byte[] tokenData = global::pdfrender4net_symbol08.pdfrender4net_symbol061.pdfrender4net_symbol00(tokenType, this.contentStream, pos, out pos);

                    // Only Literal tokens can be operators. A literal that maps to UnknownOp is
                    // kept on the operand stack like any other operand.
                    if ((tokenType == global::pdfrender4net_symbol06.pdfrender4net_symbol05.Literal))
                    {
                        global::pdfrender4net_symbol03.pdfrender4net_symbol031 opCode = global::pdfrender4net_symbol011.pdfrender4net_symbol04.pdfrender4net_symbol01(tokenData);
                        if (opCode != global::pdfrender4net_symbol03.pdfrender4net_symbol031.UnknownOp)
                        {
                            ExecuteOperator(opCode);
                            // After ID the stack top is the object built by BeginImageData. The
                            // raw image bytes that follow are not tokens, so ReadInlineImageData
                            // consumes them directly and leaves pos on the EI keyword, which the
                            // next pass reads as the EI operator.
                            if (opCode == global::pdfrender4net_symbol03.pdfrender4net_symbol031.ID)
                            {
                                global::pdfrender4net_symbol041.ag g = ((global::pdfrender4net_symbol041.ag)operandStack.Peek());
                                ReadInlineImageData(g, contentStream, ref pos);
                            }
                        }
                        else
                        {
                            operandStack.Push(tokenData);
                        }
                    }
                    else if (tokenType != global::pdfrender4net_symbol06.pdfrender4net_symbol05.None)
                    {
                        // Every other token type is pushed as raw bytes and left for the next
                        // operator to convert.
                        operandStack.Push(tokenData);
                    }
                    tokenType = global::pdfrender4net_symbol08.pdfrender4net_symbol061.pdfrender4net_symbol00(this.contentStream, pos);
                }
            }
            catch (Exception)
            {
                // Any exception from a handler, such as popping an empty operand stack or a failed
                // cast, ends the loop here. The error is reported and the code below still runs,
                // so the end marker and Completed still follow.
                OnRenderingError(PDFPageRenderingError.ContentStreamError);
            }
            // Appended even after an error or cancellation, so the consumer of the root operator
            // list always finds the end marker.
            if (isRootContentStream)
            {
                global::pdfrender4net_symbol011.pdfrender4net_symbol04 op = new global::pdfrender4net_symbol011.pdfrender4net_symbol04(global::pdfrender4net_symbol03.pdfrender4net_symbol031.EndOfStream);
                operators.Add(op);
            }

            // isRunning is cleared before Completed is raised, so handlers see the finished state.
            this.isRunning = false;
            if (Completed != null) Completed(this, new EventArgs());
        }
        #endregion

        #region op

        #region #### Operator execution engine ####
        /// <summary>
        /// Handlers pop their operands in reverse of the content-stream order, because the last
        /// operand is on top. An operator code without a case does nothing here, but its operands
        /// are still discarded by the clear at the end.
        /// </summary>
        void ExecuteOperator(global::pdfrender4net_symbol03.pdfrender4net_symbol031 opCode)
        {
            switch (opCode)
            {
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.q:  // Save graphic state
                    SaveGraphicState();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.Q: // Restore graphic state
                    RestoreGraphicState();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.cm: // Concatenate matrix
                    ConcatenateMatrix();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.gs: // Set parameters from graphic state resource
                    SetExtGState();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.w: // Set line width
                    SetLineWidth();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.M: // Set miter limit
                    SetMiterLimit();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.J: // Set line cap
                    SetLineCap();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.j: // Set line join
                    SetLineJoin();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.d: // Set dash
                    SetDashPattern();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.CS: // Set color space
                    SetStrokingColorSpace();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.cs:
                    SetNonStrokingColorSpace();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.RG: // Set stroking color space to Device RGB
                    // RG, K and G reuse the general handlers. Pushing the space name on top lets
                    // SetStrokingColorSpace pop it, which leaves only the components for
                    // SetStrokingColor. For 1 0 0 RG the stack becomes 1 0 0 /DeviceRGB, the name
                    // is popped, and the components are [1, 0, 0] in DeviceRGB.
                    this.operandStack.Push(System.Text.Encoding.ASCII.GetBytes("/DeviceRGB"));
                    SetStrokingColorSpace();
                    SetStrokingColor();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.K:
                    this.operandStack.Push(System.Text.Encoding.ASCII.GetBytes("/DeviceCMYK"));
                    SetStrokingColorSpace();
                    SetStrokingColor();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.G:
                    this.operandStack.Push(System.Text.Encoding.ASCII.GetBytes("/DeviceGray"));
                    SetStrokingColorSpace();
                    SetStrokingColor();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.rg: // Set nonstroking color space to Device RGB
                    // Same pattern for the nonstroking color. For 0.5 g the pushed /DeviceGray is
                    // popped first and 0.5 is left as the single gray component.
                    this.operandStack.Push(System.Text.Encoding.ASCII.GetBytes("/DeviceRGB"));
                    SetNonStrokingColorSpace();
                    SetNonStrokingColor();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.k:
                    this.operandStack.Push(System.Text.Encoding.ASCII.GetBytes("/DeviceCMYK"));
                    SetNonStrokingColorSpace();
                    SetNonStrokingColor();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.g:
                    this.operandStack.Push(System.Text.Encoding.ASCII.GetBytes("/DeviceGray"));
                    SetNonStrokingColorSpace();
                    SetNonStrokingColor();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.SC: // Set colors for stroking operations
                    SetStrokingColor();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.SCN: // Set colors for stroking operations - using Pattern Color Space
                    SetStrokingColorN();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.sc: // Set colors for nonstroking operations
                    SetNonStrokingColor();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.scn: // Set colors for nonstroking operations
                    SetNonStrokingColorN();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.sh: // Shading pattern
                    PaintShading();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.n:
                    EndPath();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.S:
                    StrokePath();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.s:
                    CloseAndStrokePath();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.f:
                    FillPath();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.fStar:
                    FillPathEvenOdd();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.B:
                    FillAndStrokePath();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.BStar:
                    FillAndStrokePathEvenOdd();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.b:
                    CloseFillAndStrokePath();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.bStar:
                    CloseFillAndStrokePathEvenOdd();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.W:
                    SetClippingPath();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.WStar:
                    SetClippingPathEvenOdd();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.m:
                    MoveTo();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.l:
                    LineTo();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.c:
                    CurveTo();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.v:
                    CurveToInitialReplicated();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.y:
                    CurveToFinalReplicated();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.re:
                    AppendRectangle();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.h:
                    ClosePath();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.Do:
                    InvokeXObject();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.BI: // Inline image
                    BeginImage();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.ID: // Inline image
                    BeginImageData();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.EI:
                    EndImage();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.BT:  // Begins a text block.
                    BeginText();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.ET:  // Ends a text block. 
                    EndText();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.Tm:
                    SetTextMatrix();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.Tc:  // Character Spacing
                    SetCharacterSpacing();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.Tw:  // Word Spacing
                    SetWordSpacing();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.Tz:   // Horizontal Scaling
                    SetHorizontalScaling();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.TL:   // Leading
                    SetTextLeading();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.Ts:   // Super/Subscripting
                    SetTextRise();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.Tr:   // Text Rendering
                    SetTextRenderingMode();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.Tf:   // Set font and size
                    SetFont();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.Td:   // Move text position
                    MoveTextPosition();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.TD:   // Move text position and set leading
                    MoveTextPositionAndSetLeading();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.TStar:  // Move text to the start of the next line
                    MoveToNextLine();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.Tj:
                    ShowText();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.TJ:
                    ShowTextArray();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.Tnl:   // Move to the next line and show text
                    MoveToNextLineAndShowText();
                    break;
                case global::pdfrender4net_symbol03.pdfrender4net_symbol031.Tnls:   // Move to the next line and show text; set word and char spacing
                    SetSpacingMoveToNextLineAndShowText();
                    break;
            }
            // ID is excluded because BeginImageData leaves the inline-image object on the stack
            // for ReadInlineImageData and EndImage. For every other operator, leftover operands
            // are discarded here, so surplus operands never reach the next operator.
            if (opCode != global::pdfrender4net_symbol03.pdfrender4net_symbol031.ID) operandStack.Clear();
        }
        #endregion

        #region # Operators implementation #
        // Graphics state operators
        // q
        void SaveGraphicState()	// Save graphic state
        {
            // Pushes a copy built from the current state, so later changes affect only the copy.
            // The q marker in operators lets the painting stage mirror the save in step with the
            // drawing operators.
            global::pdfrender4net_symbol061.pdfrender4net_symbol06 newState = new global::pdfrender4net_symbol061.pdfrender4net_symbol06(CurrentState);
            stateStack.Push(newState);

            global::pdfrender4net_symbol03.pdfrender4net_symbol00 opQ = new global::pdfrender4net_symbol03.pdfrender4net_symbol00(global::pdfrender4net_symbol03.pdfrender4net_symbol031.q);
            operators.Add(opQ);
        }

        // Q
        void RestoreGraphicState()	// Restore graphic state
        {
            // The bottom state is never popped. An unbalanced Q throws, and Execute's catch then
            // ends this stream and raises RenderingFailed.
            if (stateStack.Count == 1) throw new PageRenderingException("Invalid graphic state restore operation.");

            global::pdfrender4net_symbol061.pdfrender4net_symbol06 bbc = stateStack.Pop();
            // The popped stack entry is disposed here. The snapshots handed to operators are
            // separate objects made with the copy constructor in AddPathOperator and DrawImage.
            bbc.Dispose();

            // Setting the flag on the restored state makes the next draw take a new snapshot
            // instead of reusing lastPathState, which may have been taken from the state just
            // popped.
            CurrentState.pdfrender4net_symbol00(true);	// マトリクスが変更されたことを以降のページ要素に伝える

            global::pdfrender4net_symbol03.pdfrender4net_symbol00 opQ = new global::pdfrender4net_symbol03.pdfrender4net_symbol00(global::pdfrender4net_symbol03.pdfrender4net_symbol031.Q);
            operators.Add(opQ);
        }
        // cm
        void ConcatenateMatrix()	// Concatenate matrix
        {
            // Operands a b c d e f are popped last-first, so f fills matrix[5] and a fills
            // matrix[0]. For 1 0 0 1 50 100 cm the new matrix translates by (50, 100) and is
            // combined into the matrix returned by pdfrender4net_symbol02().
            double[] matrix = new double[6];
            matrix[5] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            matrix[4] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            matrix[3] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            matrix[2] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            matrix[1] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            matrix[0] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            pdfrender4net_symbol03 m = new pdfrender4net_symbol03(matrix);
            CurrentState.pdfrender4net_symbol02().pdfrender4net_symbol00(m);
            this.CurrentState.pdfrender4net_symbol00(true);	// マトリクスが変更されたことを以降のページ要素に伝える
        }
        // gs
        void SetExtGState()	// Set parameters from graphic state resource
        {
            // The operand keeps its slash, as in /GS1, which is the key form used in the
            // /ExtGState resource dictionary. A missing resource dictionary, /ExtGState entry or
            // named entry leaves the state unchanged.
            string gsDictName = System.Text.Encoding.ASCII.GetString((byte[])operandStack.Pop());

            if (resources != null)
            {
                global::pdfrender4net_symbol041.ag extGStates = resources.pdfrender4net_symbol01("/ExtGState", (global::pdfrender4net_symbol041.ag)null);
                if (extGStates != null)
                {
                    global::pdfrender4net_symbol041.ag extGStateDict = extGStates.pdfrender4net_symbol01(gsDictName, (global::pdfrender4net_symbol041.ag)null);
                    if (extGStateDict != null)
                    {
                        global::pdfrender4net_symbol061.pdfrender4net_symbol06 gColor = this.CurrentState;

                        // /CA and /ca are the stroking and nonstroking constant alpha entries of
                        // the PDF format. Each is applied only when its key is present, so the 1.0
                        // default never overwrites an alpha set earlier.
                        if (extGStateDict.pdfrender4net_symbol01("/CA") != null)
                        {
                            gColor.pdfrender4net_symbol03(extGStateDict.pdfrender4net_symbol06("/CA", 1.0));
                        }

                        if (extGStateDict.pdfrender4net_symbol01("/ca") != null)
                        {
                            gColor.pdfrender4net_symbol04(extGStateDict.pdfrender4net_symbol06("/ca", 1.0));
                        }

                        if (extGStateDict.pdfrender4net_symbol01("/BM") != null)
                        {
                            //The name of a standard or separable blend mode (shall be the name of a standard or separable blend mode) or an array of such names
                            //When the operand is an array of names, as in the example above, a conforming reader shall use in the graphic state the first entry that it recognizes from the array
                            gColor.pdfrender4net_symbol01(extGStateDict.pdfrender4net_symbol01("/BM", "/Normal"));
                        }

                        // /TR may hold one function or an array of functions. Each entry is turned
                        // into a function object and appended to the state's list, and an entry
                        // that yields null is skipped.
                        if (extGStateDict.pdfrender4net_symbol01("/TR") != null)
                        {
                            if (extGStateDict.pdfrender4net_symbol01("/TR") as global::pdfrender4net_symbol031.pdfrender4net_symbol021 != null)
                            {
                                global::pdfrender4net_symbol031.pdfrender4net_symbol021 transferArray = extGStateDict.pdfrender4net_symbol01("/TR") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;

                                for (int i = 0;i<transferArray.pdfrender4net_symbol01();i++)
                                {
                                    global::pdfrender4net_symbol041.pdfrender4net_symbol03 function = global::pdfrender4net_symbol041.pdfrender4net_symbol03.pdfrender4net_symbol01(transferArray.pdfrender4net_symbol01(i));
                                    if (function != null)
                                    {
                                        gColor.pdfrender4net_symbol00().Add(function);
                                    }
                                }
                            }
                            else
                            {
                                global::pdfrender4net_symbol041.pdfrender4net_symbol03 function = global::pdfrender4net_symbol041.pdfrender4net_symbol03.pdfrender4net_symbol01(extGStateDict.pdfrender4net_symbol01("/TR"));
                                if (function != null)
                                {
                                    gColor.pdfrender4net_symbol00().Add(function);
                                }
                            }

                            // Both colors are recomputed from their stored components through ciy
                            // and the color space conversion. This way the new transfer functions
                            // also act on colors already in force, not only on colors set later.
                            double[] inputs = gColor.ciy(gColor.pdfrender4net_symbol00());
                            gColor.pdfrender4net_symbol00(gColor.pdfrender4net_symbol00().pdfrender4net_symbol02(inputs));

                            inputs = gColor.ciy(gColor.pdfrender4net_symbol01());
                            gColor.pdfrender4net_symbol01(gColor.pdfrender4net_symbol01().pdfrender4net_symbol02(inputs));
                        }
                    }
                }
            }
        }

        //
        // Color operators
        //
        // CS
        void SetStrokingColorSpace()	// Set color space
        {
            // The three device names are built directly, and each also stores a new space-specific
            // object in the state through pdfrender4net_symbol00. Any other name is looked up
            // under /ColorSpace in resources.
            string csName = System.Text.Encoding.ASCII.GetString((byte[])operandStack.Pop());
            global::pdfrender4net_symbol061.pdfrender4net_symbol06 g = this.CurrentState;

            GARSALIX.Components.PDFRender4NET.al c = null;

            if (csName == "/DeviceRGB" || csName == "/DeviceCMYK" || csName == "/DeviceGray")
            {
                c = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol05(csName);
                if(csName == "/DeviceRGB") g.pdfrender4net_symbol00( new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol002() );
                if (csName == "/DeviceCMYK") g.pdfrender4net_symbol00(new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04());
                if (csName == "/DeviceGray") g.pdfrender4net_symbol00(new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol011() );
            }
            else if (resources != null)// if not, check the resources for color space.
            {
                global::pdfrender4net_symbol041.ag colorSpaces = resources.pdfrender4net_symbol01("/ColorSpace", (global::pdfrender4net_symbol041.ag)null);
                if (colorSpaces != null)
                {
                    global::pdfrender4net_symbol00.pdfrender4net_symbol051 colorSpace = colorSpaces.pdfrender4net_symbol01(csName);
                    if (colorSpace != null)
                    {
                        c = GARSALIX.Components.PDFRender4NET.al.pdfrender4net_symbol03("", colorSpace);
                    }
                }
            }
            // Assigned in every case. An unknown name or missing resources therefore store null
            // and replace any earlier stroking color space.
            g.pdfrender4net_symbol00(c);
        }
        // cs
        void SetNonStrokingColorSpace()	// Set nonstroking color space
        {
            // Same lookup as the stroking variant, plus a /Pattern case that needs no resource
            // entry.
            string csName = System.Text.Encoding.ASCII.GetString((byte[])operandStack.Pop());

            global::pdfrender4net_symbol061.pdfrender4net_symbol06 gColor = this.CurrentState;

            GARSALIX.Components.PDFRender4NET.al c = null;

            if (csName == "/DeviceRGB" || csName == "/DeviceCMYK" || csName == "/DeviceGray")
            {
                c = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol05(csName);
                if (csName == "/DeviceRGB") gColor.pdfrender4net_symbol01(new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol002());
                if (csName == "/DeviceCMYK") gColor.pdfrender4net_symbol01(new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04());
                if (csName == "/DeviceGray") gColor.pdfrender4net_symbol01(new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol011());
            }
            else if (csName == "/Pattern")
            {
                // A bare /Pattern space is given the built-in array [/Pattern /DeviceRGB], so its
                // underlying space is treated as DeviceRGB.
                global::pdfrender4net_symbol031.pdfrender4net_symbol021 acsArray = new global::pdfrender4net_symbol031.pdfrender4net_symbol021();
                acsArray.pdfrender4net_symbol01(new global::pdfrender4net_symbol041.ah("/Pattern"));
                acsArray.pdfrender4net_symbol01(new global::pdfrender4net_symbol041.ah("/DeviceRGB"));
                c = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol091("", acsArray);
            }
            else if (resources != null) // if not, check the resources for color space.
            {
                global::pdfrender4net_symbol041.ag colorSpaces = resources.pdfrender4net_symbol01("/ColorSpace", (global::pdfrender4net_symbol041.ag)null);
                if (colorSpaces != null)
                {
                    global::pdfrender4net_symbol00.pdfrender4net_symbol051 colorSpace = colorSpaces.pdfrender4net_symbol01(csName);
                    if (colorSpace != null)
                    {
                        c = GARSALIX.Components.PDFRender4NET.al.pdfrender4net_symbol03("", colorSpace);
                    }
                }
            }
            // As with the stroking space, a failed lookup stores null here.
            gColor.pdfrender4net_symbol01(c);
        }
        // SC, SCN
        void SetStrokingColor()	// Set colors for stroking operations
        {
            // Collects every remaining operand, top first, and inserts each at index 0 so the
            // array keeps content-stream order. For 0.1 0.2 0.3 SC the result is [0.1, 0.2, 0.3].
            // isParsed stays false, so the loop runs until the stack is empty, and ccx converts
            // each token.
            System.Collections.ArrayList values = new System.Collections.ArrayList();
            while (true)
            {
                if (operandStack.Count == 0) break;

                bool isParsed = false;
                double v = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Peek());
                if (isParsed) break;
                else
                {
                    operandStack.Pop();
                    values.Insert(0, v);
                } 
            }

            double[] vv = (double[])values.ToArray(typeof(double));
            // The raw components are stored first. They are then passed through ciy and the
            // stroking color space's pdfrender4net_symbol02 to produce the converted color.
            // SetExtGState repeats the same two steps when transfer functions change.
            this.CurrentState.pdfrender4net_symbol00(vv);

            vv = this.CurrentState.ciy(vv);
            this.CurrentState.pdfrender4net_symbol00(this.CurrentState.pdfrender4net_symbol00().pdfrender4net_symbol02(vv));
        }
        /// <summary>
        /// Accepts numeric operands plus at most one name. Each operand that parses as an
        /// invariant-culture float is collected. The first operand that does not parse becomes the
        /// pattern name, and a second one ends the scan and is left for ExecuteOperator to clear.
        /// For 0.2 0.4 /P1 SCN, /P1 is popped first and the components are [0.2, 0.4]. When a name
        /// is present the stroking color is left unchanged.
        /// </summary>
        void SetStrokingColorN()
        {
            System.Collections.ArrayList values = new System.Collections.ArrayList();
            string patternName = null;

            while (true)
            {
                if (operandStack.Count == 0) break;

                string v = System.Text.Encoding.ASCII.GetString((byte[])operandStack.Peek());

                double vd;
                if (double.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out vd))
                {
                    operandStack.Pop();
                    values.Insert(0, vd);
                }
                else
                {
                    if (patternName != null)
                        break;
                    else
                    {
                        operandStack.Pop();
                        patternName = v;
                    }
                }
            }

            double[] vv = (double[])values.ToArray(typeof(double));
            if (patternName == null)
            {
                this.CurrentState.pdfrender4net_symbol00(vv);

                vv = this.CurrentState.ciy(vv);
                this.CurrentState.pdfrender4net_symbol00(this.CurrentState.pdfrender4net_symbol00().pdfrender4net_symbol02(vv));
            }
        }

        // sc, scn
        void SetNonStrokingColor()	// Set colors for nonstroking operations
        {
            // Works like SetStrokingColor, except that negative components are made positive, so
            // -0.5 is stored as 0.5.
            System.Collections.ArrayList values = new System.Collections.ArrayList();
            while (true)
            {
                if (operandStack.Count == 0) break;

                bool isParsed = false;
                double v = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Peek());
                if (isParsed) break;
                else
                {
                    operandStack.Pop();

                    if (v < 0) v = -v;
                    values.Insert(0, v);
                }
            }

            double[] vv = (double[])values.ToArray(typeof(double));
            this.CurrentState.pdfrender4net_symbol01(vv);

            // An empty pattern name replaces any name recorded by an earlier scn that carried a
            // name.
            this.CurrentState.pdfrender4net_symbol02("");

            vv = this.CurrentState.ciy(vv);
            this.CurrentState.pdfrender4net_symbol01(this.CurrentState.pdfrender4net_symbol01().pdfrender4net_symbol02(vv));
        }

        /// <summary>
        /// Parses operands the same way as SetStrokingColorN. Without a name, it sets the
        /// nonstroking components and clears the pattern name. With a name, it records the name. If
        /// the pattern is found under /Pattern in resources and has no /Shading entry, it renders
        /// the pattern's own content into a bitmap and stores the PNG bytes as the nonstroking
        /// color.
        /// </summary>
        void SetNonStrokingColorN()	// Set colors for nonstroking operations
        {
            System.Collections.ArrayList values = new System.Collections.ArrayList();
            string patternName = null;

            while (true)
            {
                if (operandStack.Count == 0) break;

                string v = System.Text.Encoding.ASCII.GetString((byte[])operandStack.Peek());

                double vd;
                if (double.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out vd))
                {
                    operandStack.Pop();
                    values.Insert(0, vd);
                }
                else
                {
                    if (patternName != null)
                        break;
                    else
                    {
                        operandStack.Pop();
                        patternName = v;
                    }
                }
            }

            double[] patternColors = (double[])values.ToArray(typeof(double));
            if (patternName == null)
            {
                this.CurrentState.pdfrender4net_symbol01(patternColors);

                patternColors = this.CurrentState.ciy(patternColors);
                this.CurrentState.pdfrender4net_symbol01(this.CurrentState.pdfrender4net_symbol01().pdfrender4net_symbol02(patternColors));
                this.CurrentState.pdfrender4net_symbol02("");
            }
            else
            {
                this.CurrentState.pdfrender4net_symbol02(patternName);
                
                if (resources != null)
                {
                    global::pdfrender4net_symbol041.ag colorSpaces = resources.pdfrender4net_symbol01("/Pattern", (global::pdfrender4net_symbol041.ag)null);
                    if (colorSpaces != null)
                    {
                        // An entry of another type, or a pattern that has a /Shading entry, leaves
                        // only the recorded name.
                        pdfrender4net_symbol021 pattern = colorSpaces.pdfrender4net_symbol01(patternName) as pdfrender4net_symbol021;
                        if (pattern != null)
                        {
                            if (pattern.pdfrender4net_symbol06().pdfrender4net_symbol01("/Shading") == null)
                            {
                                // Identity by default. A /Matrix array in the pattern dictionary
                                // replaces it, and the result is stored in the state through
                                // pdfrender4net_symbol05.
                                double[] matrix = new double[6] { 1, 0, 0, 1, 0, 0 };
                                if (pattern.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix") != null)
                                {
                                    matrix = (pattern.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).cae();
                                }
                                this.CurrentState.pdfrender4net_symbol05(new pdfrender4net_symbol03(matrix));

                                // The bitmap has the size of /BBox, so [0 0 20 10] gives 20 by 10
                                // pixels. Fractions are truncated, and Math.Abs accepts the
                                // corners in either order. A missing /BBox, or a box narrower than
                                // one unit in either direction, throws, and Execute's catch then
                                // ends the stream.
                                double[] bbox = (pattern.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).cae();
                                int pw = (int)Math.Abs(bbox[2] - bbox[0]);
                                int ph = (int)Math.Abs(bbox[3] - bbox[1]);
                                Bitmap image = new Bitmap(pw, ph);
                                // At 72 dpi with PageUnit set to Point, one point is one pixel, so
                                // pattern coordinates map directly onto the bitmap. The white
                                // clear gives the tile an opaque background.
                                image.SetResolution(72, 72);

                                Graphics graph = Graphics.FromImage(image);
                                graph.Clear(Color.White);

                                graph.PageUnit = GraphicsUnit.Point;

                                // The pattern stream is decoded with its /Filter and handed,
                                // together with its own /Resources, the shared cache and graph, to
                                // a pdfrender4net_symbol032 instance. Its cij call runs before the
                                // bitmap is saved.
                                byte[] bytes = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(pattern.pdfrender4net_symbol06(), pattern.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", ""));
                                global::pdfrender4net_symbol041.ag res = pattern.pdfrender4net_symbol06().pdfrender4net_symbol01("/Resources", (global::pdfrender4net_symbol041.ag)null);

                                var renderer = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol032(bytes, res, globalCache, graph, 1, 0, true, false);
                                renderer.cij();

                                // Once the PNG bytes are taken, the bitmap, graphics and stream
                                // are disposed, so only the byte array ends up in the state.
                                MemoryStream ms = new MemoryStream();
                                image.Save(ms, ImageFormat.Png);

                                image.Dispose();
                                image = null;
                                graph.Dispose();
                                graph = null;

                                byte[] imgdata = ms.ToArray();
                                ms.Dispose();
                                bytes = null;

                                this.CurrentState.pdfrender4net_symbol01(new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol081(imgdata));
                            }
                        }
                    }
                }
            }
        }

        // sh
        void PaintShading()	// Shading pattern
        {
            // Consumes the shading name from the stack. A missing resource dictionary or /Shading
            // entry is skipped.
            string shadingName = System.Text.Encoding.ASCII.GetString((byte[])operandStack.Pop());

            if (resources != null)
            {
                global::pdfrender4net_symbol041.ag patterns = resources.pdfrender4net_symbol01("/Shading", (global::pdfrender4net_symbol041.ag)null);
                if (patterns != null)
                {
                    pdfrender4net_symbol021 shading = patterns.pdfrender4net_symbol01(shadingName) as pdfrender4net_symbol021;
                }
            }
        }

        //
        // Stroking commands
        //
        // w
        void SetLineWidth()		// Set line width
        {
            this.CurrentState.bmn(global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop()));
        }
        // M
        void SetMiterLimit()		// Set miter lLimit
        {
            double miterLimit = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            this.CurrentState.pdfrender4net_symbol05(miterLimit);
        }
        // J
        void SetLineCap()		// Set line cap
        {
            // Line cap and line join are truncated to int before the enum cast, so 1.7 becomes 1.
            int lineCap = (int)global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            this.CurrentState.pdfrender4net_symbol00((global::pdfrender4net_symbol06.pdfrender4net_symbol02)lineCap);
        }
        // j
        void SetLineJoin()		// Set line join
        {
            int lineJoin = (int)global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            this.CurrentState.pdfrender4net_symbol00((global::pdfrender4net_symbol00.pdfrender4net_symbol041)lineJoin);
        }

        // d
        void SetDashPattern()		// Set line dash pattern
        {
            // The phase is on top and is popped first, then the array token, which cbn turns into
            // numbers. A one-element array such as [3] becomes [3 3], and an empty array stays
            // empty.
            double phase = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            byte[] dash = (byte[])operandStack.Pop();

            double[] dashArray = global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbn(dash);
            if (dashArray.Length == 1)	// a single value is used for both dash and gap
            {
                dashArray = new double[2] { dashArray[0], dashArray[0] };
            }
            this.CurrentState.pdfrender4net_symbol07(phase);
            this.CurrentState.pdfrender4net_symbol02(dashArray);
        }

        // n
        void EndPath()			// End path without fill or stroke
        {
            // n emits no operator. A clip set just before by W or W* has already been recorded in
            // operators with this path object.
            currentPath = new GraphicsPath();					// とりあえず捨てます
        }

        // S
        void StrokePath()			// Stroke path
        {
            // The path object itself goes into the operator, so a new GraphicsPath replaces it
            // here. Clearing the old path would also empty the path held by the operator.
            AddPathOperator(global::pdfrender4net_symbol03.pdfrender4net_symbol031.S, currentPath);
            currentPath = new GraphicsPath();
        }
        // s
        void CloseAndStrokePath()			// Close and stroke path
        {
            // CloseFigure adds the closing segment back to the subpath start before the path is
            // handed over.
            currentPath.CloseFigure();
            AddPathOperator(global::pdfrender4net_symbol03.pdfrender4net_symbol031.s, currentPath);
            currentPath = new GraphicsPath();
        }

        //
        //
        // f
        void FillPath()		// Fill path using nonzero winding number rule 
        {
            // FillMode.Winding corresponds to the nonzero rule and Alternate to the even-odd rule.
            // The mode is set on the path object, so it travels with the operator.
            currentPath.FillMode = FillMode.Winding;
            AddPathOperator(global::pdfrender4net_symbol03.pdfrender4net_symbol031.f, currentPath);
            currentPath = new GraphicsPath();
        }

        // f*
        void FillPathEvenOdd()		// Fill path using even-odd rule
        {
            currentPath.FillMode = FillMode.Alternate;
            AddPathOperator(global::pdfrender4net_symbol03.pdfrender4net_symbol031.fStar, currentPath);
            currentPath = new GraphicsPath();
        }
        // B
        void FillAndStrokePath()		// Fill and stroke path using nonzero winding number rule
        {
            currentPath.FillMode = FillMode.Winding;
            AddPathOperator(global::pdfrender4net_symbol03.pdfrender4net_symbol031.B, currentPath);
            currentPath = new GraphicsPath();
        }
        // B*
        void FillAndStrokePathEvenOdd()		// Fill and stroke path using even-odd rule
        {
            currentPath.FillMode = FillMode.Alternate;
            AddPathOperator(global::pdfrender4net_symbol03.pdfrender4net_symbol031.BStar, currentPath);
            currentPath = new GraphicsPath();
        }
        //
        // b
        void CloseFillAndStrokePath()		// Close, fill, and stroke path using nonzero
        {
            currentPath.CloseFigure();
            currentPath.FillMode = FillMode.Winding;
            AddPathOperator(global::pdfrender4net_symbol03.pdfrender4net_symbol031.b, currentPath);
            currentPath = new GraphicsPath();
        }
        // b*
        void CloseFillAndStrokePathEvenOdd()		// Close, fill, and stroke path using even-odd rule
        {
            currentPath.CloseFigure();
            currentPath.FillMode = FillMode.Alternate;
            AddPathOperator(global::pdfrender4net_symbol03.pdfrender4net_symbol031.bStar, currentPath);
            currentPath = new GraphicsPath();
        }
        //

        // W
        void SetClippingPath()			// Set clipping path using nonzero winding number rule
        {
            // W and W* hand the current path over as a clip without replacing it, so the painting
            // operator that follows, often n, still works on the same path. W leaves FillMode as
            // it is, while W* sets Alternate.
            AddPathOperator(global::pdfrender4net_symbol03.pdfrender4net_symbol031.W, currentPath);
        }
        // W*
        void SetClippingPathEvenOdd()		// Set clipping path using even-odd rule
        {
            currentPath.FillMode = FillMode.Alternate;
            AddPathOperator(global::pdfrender4net_symbol03.pdfrender4net_symbol031.WStar, currentPath);
        }

        /// <summary>
        /// An empty path adds no operator. When the state's changed flag is set, a copy of the
        /// state becomes the new snapshot and the flag is cleared. Otherwise the previous snapshot
        /// is reused, so all paths emitted while the flag stays clear share one copy. Handlers that
        /// change the matrix set the flag again.
        /// </summary>
        void AddPathOperator(global::pdfrender4net_symbol03.pdfrender4net_symbol031 opCode, GraphicsPath path)
        {
            if (path.PointCount > 0)
            {
                global::pdfrender4net_symbol061.pdfrender4net_symbol06 gColor = this.CurrentState;
                if (gColor.pdfrender4net_symbol00() == true)
                {	// If matrix has changed since last path op, it should have been not direct draw but clip optimized draw.
                    gColor = new global::pdfrender4net_symbol061.pdfrender4net_symbol06(this.CurrentState);
                    this.CurrentState.pdfrender4net_symbol00(false);
                    lastPathState = gColor;
                }
                else
                {	// If the same state is continuos, simply use the first state.
                    gColor = lastPathState;
                }
                global::pdfrender4net_symbol04.pdfrender4net_symbol09 op = new global::pdfrender4net_symbol04.pdfrender4net_symbol09(opCode, path, gColor);
                operators.Add(op);
            }
        }

        //
        // Path construction commands
        //
        // m
        void MoveTo()		// Begin new subpath
        {
            // y is on top and is popped first. StartFigure makes the next segment begin a new
            // subpath instead of joining the previous one. The move adds no point, so the path
            // gets points only when a segment follows.
            currentY = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            currentX = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            currentPath.StartFigure();
        }
        // l
        void LineTo()		// Append straight line to path
        {
            double y = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double x = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());

            double distanceX = Math.Abs(x - currentX);
            double distanceY = Math.Abs(y - currentY);
            // A segment whose end equals its start to within 0.001 is lengthened by 0.01 in x.
            // From (5,5), the operator 5 5 l draws to (5.01,5), so the segment keeps a nonzero
            // length.
            if (distanceX < 0.001 && distanceY < 0.001)
            {
                x = x + 0.01f;
            }
            // Coordinates are narrowed to float for GDI+, while the current point keeps the double
            // values.
            currentPath.AddLine(new PointF((float)currentX, (float)currentY), new PointF((float)x, (float)y));

            currentX = x;
            currentY = y;
        }

        // c
        void CurveTo()		// Append curved segment to path (three control points)
        {
            // Operands x1 y1 x2 y2 x3 y3 are popped last-first. The Bezier starts at the current
            // point, which then moves to (x3, y3).
            double y3 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double x3 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double y2 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double x2 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double y1 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double x1 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());

            currentPath.AddBezier(new PointF((float)currentX, (float)currentY),
                new PointF((float)x1, (float)y1),
                new PointF((float)x2, (float)y2),
                new PointF((float)x3, (float)y3));

            currentX = x3;
            currentY = y3;
        }

        // v
        void CurveToInitialReplicated()		// Append curved segment to path (initial point replicated)
        {
            // For v the first control point is the current point itself, so only the second
            // control point and the end point come from operands.
            double y3 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double x3 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double y2 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double x2 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());

            currentPath.AddBezier(new PointF((float)currentX, (float)currentY),
                new PointF((float)currentX, (float)currentY),
                new PointF((float)x2, (float)y2),
                new PointF((float)x3, (float)y3));

            currentX = x3;
            currentY = y3;
        }

        // y
        void CurveToFinalReplicated()		// Append curved segment to path (final point replicated)
        {
            // For y the second control point is the end point, so the curve has only one free
            // control point.
            double y3 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double x3 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double y1 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double x1 = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());

            currentPath.AddBezier(new PointF((float)currentX, (float)currentY),
                new PointF((float)x1, (float)y1),
                new PointF((float)x3, (float)y3),
                new PointF((float)x3, (float)y3));

            currentX = x3;
            currentY = y3;
        }

        // h
        void ClosePath()		// Close subpath
        {
            currentPath.CloseFigure();
        }

        // re
        void AppendRectangle()		// Append rectangle to path
        {
            // Draws three sides and closes the figure for the fourth. For 10 20 30 40 re the
            // corners run (10,20), (40,20), (40,60), (10,60), and the current point ends at
            // (10,60), the last corner drawn. A negative width or height reverses the direction of
            // the sides.
            double height = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double width = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double y = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double x = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());

            currentPath.StartFigure();
            currentPath.AddLine((float)x, (float)y, (float)(x + width), (float)y);
            currentPath.AddLine((float)(x + width), (float)y, (float)(x + width), (float)(y + height));
            currentPath.AddLine((float)(x + width), (float)(y + height), (float)x, (float)(y + height));
            currentPath.CloseFigure();

            currentX = x;
            currentY = y + height;
        }

        // Do
        void InvokeXObject()		// Invoke named XObject
        {
            // Looks the name up under /XObject. /Form entries run as nested content, and any other
            // subtype, including a missing one, goes to DrawImage. Missing resources or unknown
            // names are skipped.
            string xObjNameRef = System.Text.Encoding.ASCII.GetString((byte[])operandStack.Pop());
            if (resources != null)
            {
                global::pdfrender4net_symbol041.ag xObjs = resources.pdfrender4net_symbol01("/XObject", (global::pdfrender4net_symbol041.ag)null);
                if (xObjs != null)
                {
                    pdfrender4net_symbol021 imgDict = xObjs.pdfrender4net_symbol01(xObjNameRef) as pdfrender4net_symbol021;
                    if (imgDict != null)
                    {
                        string xObjType = imgDict.pdfrender4net_symbol06().pdfrender4net_symbol01("/Subtype", "");
                        if (xObjType == "/Form")
                        {
                            DrawForm(imgDict);
                        }
                        else
                        {
                            DrawImage(xObjNameRef, imgDict);
                        }
                    }
                }
            }
        }
        void DrawForm(pdfrender4net_symbol021 xObjWrapper)
        {
            // a form that is already being drawn further up cannot be drawn inside itself
            string formKey = xObjWrapper.pdfrender4net_symbol06().ToString(CultureInfo.InvariantCulture);
            // The key comes from the number returned by pdfrender4net_symbol06(). A key of "0" is
            // not tracked, so such objects are never blocked by the recursion check.
            bool trackForm = formKey != "0";
            if (trackForm && activeForms.Contains(formKey)) return;

            // The form's stream bytes are decoded with its own /Filter before they are handed to
            // the nested renderer.
            byte[] xObject = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(xObjWrapper.pdfrender4net_symbol06(), xObjWrapper.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", ""));

            // draw image/shape objects using the union of the Xobject's Resources along with inherited ones
            global::pdfrender4net_symbol041.ag resourcesForImage =
        GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00(xObjWrapper.pdfrender4net_symbol06().pdfrender4net_symbol01("/Resources", (global::pdfrender4net_symbol041.ag)null), resources);

            // save the current matrix
            pdfrender4net_symbol03 m = new pdfrender4net_symbol03(this.CurrentState.pdfrender4net_symbol02());

            // A form without /Matrix uses identity and draws in the current coordinates. The form
            // matrix is combined into the state's matrix, the text matrix is reset to a copy of
            // the result, and the flag forces a new snapshot for the form's first draw.
            double[] originalMatrix = new double[6] { 1, 0, 0, 1, 0, 0 };

            var matrixArray = xObjWrapper.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", (global::pdfrender4net_symbol031.pdfrender4net_symbol021)null);
            if (matrixArray != null)
            {
                originalMatrix = matrixArray.pdfrender4net_symbol06();
            }

            pdfrender4net_symbol03 matrix = new pdfrender4net_symbol03(originalMatrix);
            this.CurrentState.pdfrender4net_symbol02().pdfrender4net_symbol00(matrix);

            this.CurrentState.pdfrender4net_symbol04(new pdfrender4net_symbol03(this.CurrentState.pdfrender4net_symbol02()));
            this.CurrentState.pdfrender4net_symbol00(true);

            // The nested renderer gets a state built from the current one, the merged resources,
            // the shared cache and the shared operators list. Passing false keeps it from adding
            // its own end marker. Execute runs on this thread, so all of the form's operators are
            // in the list before this stream continues. The child has no event handlers attached,
            // so an exception inside the form only stops the form.
            global::pdfrender4net_symbol061.pdfrender4net_symbol06 newTextState = new global::pdfrender4net_symbol061.pdfrender4net_symbol06(this.CurrentState);
            pdfrender4net_symbol06 formRenderer = new pdfrender4net_symbol06(xObject, false, resourcesForImage,
              globalCache, newTextState, operators);
            // Sharing one list instance lets every nested level see all forms above it. The key is
            // added only for the duration of the child's Execute.
            formRenderer.activeForms = this.activeForms;
            if (trackForm) activeForms.Add(formKey);
            formRenderer.Execute();
            if (trackForm) activeForms.Remove(formKey);
            formRenderer.Dispose();

            // The saved matrix m is put back and flagged, so the form's /Matrix does not carry
            // into later operators of this stream.
            this.CurrentState.pdfrender4net_symbol02(m);
            this.CurrentState.pdfrender4net_symbol00(true);
        }
        /// <summary>
        /// Decodes the image through pdfrender4net_symbol04. A null result adds no operator. An
        /// image whose reported soft-mask object number is positive also adds no operator, and its
        /// bitmap is disposed.
        /// </summary>
        void DrawImage(string imageName, pdfrender4net_symbol021 xobj)
        {
            bool isMask = false;
            global::pdfrender4net_symbol041.pdfrender4net_symbol04 imageParameters = new global::pdfrender4net_symbol041.pdfrender4net_symbol04(xobj);
            int smaskObjNumber = -1;
            Bitmap img = imageParameters.pdfrender4net_symbol00(out isMask, true, out smaskObjNumber);
            if (img != null && smaskObjNumber <= 0)
            {
                global::pdfrender4net_symbol061.pdfrender4net_symbol06 gColor = this.CurrentState;
                // Same snapshot rule as AddPathOperator: copy the state when the changed flag is
                // set, otherwise reuse lastPathState.
                if (gColor.pdfrender4net_symbol00() == true)
                {	// If matrix has changed since last path op, it should have been not direct draw but clip optimized draw.
                    gColor = new global::pdfrender4net_symbol061.pdfrender4net_symbol06(this.CurrentState);
                    this.CurrentState.pdfrender4net_symbol00(false);
                    lastPathState = gColor;
                }
                else
                {	// If the same state is continuos, simply use the first state.
                    gColor = lastPathState;
                }
                // The operator carries the bitmap, the mask flag reported by the decoder, and the
                // snapshot.
                global::pdfrender4net_symbol031.pdfrender4net_symbol04 op = new global::pdfrender4net_symbol031.pdfrender4net_symbol04(xobj.pdfrender4net_symbol06(), img, isMask, gColor);
                operators.Add(op);
            }
            else
            {
                if (img != null) img.Dispose();
            }
        }
        #endregion

        #region # Inline Images #
        // BI
        void BeginImage()		// Begin image
        {
        }

        // ID
        void BeginImageData()		// Inline image
        {
            // Stack.ToArray lists the top first, so walking from the end restores the order of the
            // key and value tokens that followed BI. Each token is followed by a space, and the
            // whole is framed by 0x3C 0x3C and 0x3E 0x3E (ASCII << and >>). So /W 4 becomes <</W 4
            // >>, and len is 4 framing bytes plus 3 and 2 for the tokens with their spaces, which
            // gives 9.
            object[] v = operandStack.ToArray();
            int len = 4;
            for (int i = v.Length - 1; i >= 0; i--)
            {
                byte[] se = (byte[])v[i];
                len += se.Length + 1;
            }
            byte[] operands = new byte[len];
            operands[0] = 0x3C;
            operands[1] = 0x3C;
            int pos = 2;
            for (int i = v.Length - 1; i >= 0; i--)
            {
                byte[] se = (byte[])v[i];
                Array.Copy(se, 0, operands, pos, se.Length);
                pos += se.Length;
                operands[pos] = 0x20;
                pos++;
            }
            operands[pos] = 0x3E;
            operands[pos + 1] = 0x3E;

            // The rebuilt bytes are parsed into an ag object that replaces all the operands. ID
            // skips the clear in ExecuteOperator, so the object is still on the stack when Execute
            // peeks it for ReadInlineImageData.
            global::pdfrender4net_symbol001.pdfrender4net_symbol031 cos = new global::pdfrender4net_symbol001.pdfrender4net_symbol031();
            global::pdfrender4net_symbol041.ag dict = (global::pdfrender4net_symbol041.ag)cos.pdfrender4net_symbol01(operands, 0, 0, true);

            operandStack.Clear();
            operandStack.Push(dict);
        }

        // [V][M]
        void ReadInlineImageData(global::pdfrender4net_symbol041.ag d, byte[] bytes, ref int pos)
        {
            // The filter list comes from /Filter, or from the abbreviated /F when /Filter is
            // absent. It is lowercased so that both /ASCII85Decode and /A85 are recognized.
            string filterList = d.pdfrender4net_symbol01("/Filter", "").ToLower();
            if (filterList.Length == 0)
            {
                filterList = d.pdfrender4net_symbol01("/F", "").ToLower();
            }

            bool ascii85decode = filterList.IndexOf("/ascii85decode") != -1 || filterList.IndexOf("/a85") != -1;
            // pos points just after ID, at its whitespace byte, and one step passes that byte. If
            // that byte was CR followed by LF, the LF is skipped as well.
            pos++;
            if ((bytes[pos] == 0x0A) && (bytes[pos - 1] == 0x0D))
            {
                pos = pos + 1;
            }
            int start = pos;
            int start2 = pos;
            int start3 = pos;
            // Scans for the bytes 0x45 0x49 (ASCII EI) followed by a space, CR or LF. The byte
            // before EI decides where the data ends: a LF, a CR LF pair, a CR or a space before it
            // is left out of the data.
            while (pos < bytes.Length - 1)
            {
                if ((bytes[pos] == 0x45) && (bytes[pos + 1] == 0x49))
                {
                    if ((pos + 2) < bytes.Length)
                    {
                        if ((bytes[pos + 2] == 0x20) || (bytes[pos + 2] == 0x0D) || (bytes[pos + 2] == 0x0A))
                        {
                            if (bytes[pos - 1] == 0x0A)
                            {
                                if (bytes[pos - 2] == 0x0D)
                                {
                                    start2 = pos - 2;
                                    break;
                                }
                                else
                                {
                                    start2 = pos - 1;
                                    break;
                                }
                            }
                            else if (bytes[pos - 1] == 0x0D)
                            {
                                start2 = pos - 1;
                                break;
                            }
                            else if (bytes[pos - 1] == 0x20)
                            {
                                // For ASCII85 data, a space before EI counts only if the last byte
                                // before it that pdfrender4net_symbol01 does not skip is 0x3E or
                                // 0x7E. Otherwise the scan goes on past this EI.
                                if (ascii85decode)
                                {
                                    int back = pos - 2;
                                    while (global::pdfrender4net_symbol08.pdfrender4net_symbol061.pdfrender4net_symbol01(bytes[back]))
                                        back--;

                                    if (bytes[back] == 0x3E || bytes[back] == 0x7E)
                                    {
                                        start2 = pos - 1;
                                        break;
                                    }
                                }
                                else
                                {
                                    start2 = pos - 1;
                                    break;
                                }
                            }
                            else
                            {
                                // An EI that directly follows a non-whitespace byte is recorded in
                                // start3 and also ends the scan.
                                start3 = pos - 1;
                                break;
                            }
                        }
                    }
                }
                pos++;
            }
            // If no EI preceded by whitespace was found, start2 still equals start and the start3
            // candidate is used. If neither was found, the data is empty. Example: ID, a space,
            // then abc, LF, EI, space: start points at a and start2 at the LF, so length is 3. pos
            // stays on the E of EI.
            int length = start2 - start;
            if (length == 0)
            {
                length = start3 - start;
            }
            byte[] data = new byte[length];
            Array.Copy(bytes, start, data, 0, data.Length);
            // The data goes above the ag object, which gives EndImage the order in which it pops.
            operandStack.Push(data);
        }

        // EI
        void EndImage()		// End image
        {
            // Wrap up all the data into a wrapper imgWrapper of XObject object.
            byte[] data = (byte[])operandStack.Pop();
            // The data is on top and the ag object below it, as ReadInlineImageData and
            // BeginImageData pushed them. The image is then drawn through the same path as a named
            // XObject.
            global::pdfrender4net_symbol041.ag imgDict = (global::pdfrender4net_symbol041.ag)operandStack.Pop();
            imgDict.pdfrender4net_symbol01("/W", 0);
            pdfrender4net_symbol021 imgWrapper = CreateInlineImageXObject(imgDict, data);
            DrawImage("EmbeddedImage", imgWrapper);
        }

        /// <summary>
        /// Builds a new XObject dictionary from the inline-image keys. It accepts abbreviated and
        /// full key names and checks the abbreviation first. -1, empty string and false act as the
        /// markers for a missing key, so a key that holds one of those values is treated as absent.
        /// </summary>
        pdfrender4net_symbol021 CreateInlineImageXObject(global::pdfrender4net_symbol041.ag eid, byte[] bytes)
        {
            global::pdfrender4net_symbol041.ag xdict = new global::pdfrender4net_symbol041.ag();

            int bpc = eid.pdfrender4net_symbol01("/BPC", -1);
            if (bpc == -1) bpc = eid.pdfrender4net_symbol01("/BitsPerComponent", -1);

            if (bpc != -1)
            {
                xdict.cat("/BitsPerComponent", bpc);
            }

            string cs = eid.pdfrender4net_symbol01("/CS", "");
            if (cs == "") cs = eid.pdfrender4net_symbol01("/ColorSpace", "");
            if (cs != "")
            {
                bool isNameObject = false;
                // /G, /RGB and /CMYK are expanded to device names and stored as names. Any other
                // value is looked up under /ColorSpace in resources. If that dictionary exists but
                // lacks the name, no color space is set. If it does not exist, the inline value is
                // stored as it is.
                if (cs == "/G")
                {
                    cs = "/DeviceGray";
                    isNameObject = true;
                }
                if (cs == "/RGB")
                {
                    cs = "/DeviceRGB";
                    isNameObject = true;
                }
                if (cs == "/CMYK")
                {
                    cs = "/DeviceCMYK";
                    isNameObject = true;
                }

                if (isNameObject)
                {
                    xdict.cav("/ColorSpace", cs);
                }
                else
                {
                    global::pdfrender4net_symbol041.ag css = resources.pdfrender4net_symbol01("/ColorSpace", (global::pdfrender4net_symbol041.ag)null);
                    if (css != null)
                    {
                        global::pdfrender4net_symbol00.pdfrender4net_symbol051 csd = css.pdfrender4net_symbol01(cs);
                        if (csd != null)
                        {
                            xdict.pdfrender4net_symbol01("/ColorSpace", csd);
                        }
                    }
                    else
                    {
                        xdict.pdfrender4net_symbol01("/ColorSpace", eid.pdfrender4net_symbol01("/CS") != null ? eid.pdfrender4net_symbol01("/CS") : eid.pdfrender4net_symbol01("/ColorSpace"));
                    }
                }
            }

            // /D and /DP, or their full forms, are stored under the full key names /Decode and
            // /DecodeParms.
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 d = eid.pdfrender4net_symbol01("/D") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
            if (d == null) d = eid.pdfrender4net_symbol01("/Decode") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
            if (d != null)
            {
                xdict.pdfrender4net_symbol01("/Decode", d);
            }

            global::pdfrender4net_symbol041.ag dp = eid.pdfrender4net_symbol01("/DP") as global::pdfrender4net_symbol041.ag;
            if (dp == null) dp = eid.pdfrender4net_symbol01("/DecodeParms") as global::pdfrender4net_symbol041.ag;
            if (dp != null)
            {
                xdict.pdfrender4net_symbol01("/DecodeParms", dp);
            }

            // A single filter name is expanded through ExpandFilterName and left out if it is not
            // recognized. In a filter array, each name object is rewritten in place before the
            // array is stored.
            global::pdfrender4net_symbol00.pdfrender4net_symbol051 f = eid.pdfrender4net_symbol01("/F");
            if (f == null) f = eid.pdfrender4net_symbol01("/Filter");
            if (f != null)
            {
                global::pdfrender4net_symbol041.ah n = f as global::pdfrender4net_symbol041.ah;
                if (n != null)
                {
                    string name = ExpandFilterName(n.pdfrender4net_symbol01());
                    if (name != null)
                    {
                        xdict.pdfrender4net_symbol01("/Filter", new global::pdfrender4net_symbol041.ah(name));
                    }
                }
                else
                {
                    global::pdfrender4net_symbol031.pdfrender4net_symbol021 a = f as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                    if (a != null)
                    {
                        for (int i = 0; i < a.pdfrender4net_symbol01(); i++)
                        {
                            n = a.pdfrender4net_symbol01(i) as global::pdfrender4net_symbol041.ah;
                            n.pdfrender4net_symbol01(ExpandFilterName(n.pdfrender4net_symbol01()));
                        }
                        xdict.pdfrender4net_symbol01("/Filter", a);
                    }
                }
            }

            int height = eid.pdfrender4net_symbol01("/H", -1);
            if (height == -1) height = eid.pdfrender4net_symbol01("/Height", -1);
            if (height != -1)
            {
                xdict.cat("/Height", height);
            }

            // The entry is written only when /IM or /ImageMask is true.
            bool imageMask = eid.pdfrender4net_symbol01("/IM", false);
            if (!imageMask) imageMask = eid.pdfrender4net_symbol01("/ImageMask", false);
            if (imageMask)
            {
                xdict.cax("/ImageMask", imageMask);
            }

            int width = eid.pdfrender4net_symbol01("/W", -1);
            if (width == -1) width = eid.pdfrender4net_symbol01("/Width", -1);
            if (width != -1)
            {
                xdict.cat("/Width", width);
            }

            // The image data becomes the stream content. The object number is random in the range
            // 1000000 to 100999999, because Random.Next(100000000) yields 0 to 99999999, which
            // also keeps it clear of DrawForm's untracked key "0".
            pdfrender4net_symbol021 xObj = new pdfrender4net_symbol021(xdict);
            xObj.pdfrender4net_symbol06(bytes);
            xObj.pdfrender4net_symbol06((long)(1000000 + new Random().Next(100000000)));

            return xObj;
        }

        /// <summary>
        /// Maps abbreviated and full filter names to the full name, so /Fl and /FlateDecode both
        /// give /FlateDecode. Any other name returns null.
        /// </summary>
        string ExpandFilterName(string s)
        {
            string result = null;
            if (s == "/ASCIIHexDecode" || s == "/AHx")
            {
                result = "/ASCIIHexDecode";
            }

            if (s == "/ASCII85Decode" || s == "/A85")
            {
                result = "/ASCII85Decode";
            }

            if (s == "/LZWDecode" || s == "/LZW")
            {
                result = "/LZWDecode";
            }

            if (s == "/FlateDecode" || s == "/Fl")
            {
                result = "/FlateDecode";
            }

            if (s == "/RunLengthDecode" || s == "/RL")
            {
                result = "/RunLengthDecode";
            }

            if (s == "/CCITTFaxDecode" || s == "/CCF")
            {
                result = "/CCITTFaxDecode";
            }

            if (s == "/DCTDecode" || s == "/DCT")
            {
                result = "/DCTDecode";
            }
            return result;
        }
        #endregion

        #region # Text operators #
        // Text Objects

        // BT
        void BeginText()	// Begin text - begin a block of text.
        {
            global::pdfrender4net_symbol011.pdfrender4net_symbol04 opBT = new global::pdfrender4net_symbol011.pdfrender4net_symbol04(global::pdfrender4net_symbol03.pdfrender4net_symbol031.BT);
            // At the start of each BT block the text matrix becomes a copy of the matrix returned
            // by pdfrender4net_symbol02().
            CurrentState.pdfrender4net_symbol04(new pdfrender4net_symbol03(CurrentState.pdfrender4net_symbol02()));
        }
        // ET
        void EndText()	// End text.
        {
            global::pdfrender4net_symbol011.pdfrender4net_symbol04 opET = new global::pdfrender4net_symbol011.pdfrender4net_symbol04(global::pdfrender4net_symbol03.pdfrender4net_symbol031.ET);
        }
        // Tm
        void SetTextMatrix()	// Set text matrix Tm and text line matrix
        {
            // Operands a b c d e f are popped last-first. A zero a or d is replaced by 0.00001 so
            // that neither term is exactly zero. The text matrix becomes the given matrix combined
            // with a copy of the current matrix, which itself is left unchanged.
            double[] matrix = new double[6];
            matrix[5] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            matrix[4] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            matrix[3] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            matrix[2] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            matrix[1] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            matrix[0] = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());

            if (matrix[0] == 0) matrix[0] = 0.00001f;
            if (matrix[3] == 0) matrix[3] = 0.00001f;

            pdfrender4net_symbol03 m = new pdfrender4net_symbol03(matrix);
            pdfrender4net_symbol03 mr = new pdfrender4net_symbol03(this.CurrentState.pdfrender4net_symbol02());
            mr.pdfrender4net_symbol00(m);

            this.CurrentState.pdfrender4net_symbol04(mr);
        }

        // Tc
        void SetCharacterSpacing()	// Set character spacing
        {
            // Tc, Tw, Tz, TL and Ts each store their single number as given. DrawOutlineText later
            // scales spacing and rise by 1000 divided by the font size, and applies Tz as a
            // percentage.
            double cs = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            this.CurrentState.pdfrender4net_symbol08(cs);
        }
        // Tw
        void SetWordSpacing()	// Set word spacing
        {
            double ws = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            this.CurrentState.pdfrender4net_symbol09(ws);
        }
        // Tz
        void SetHorizontalScaling()	// Set horizontal scaling
        {
            double hs = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            this.CurrentState.pdfrender4net_symbol031(hs);
        }
        // TL
        void SetTextLeading()	// Set text leading
        {
            double tl = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            this.CurrentState.pdfrender4net_symbol011(tl);
        }
        // Tr
        void SetTextRenderingMode()	// Set text rendering mode
        {
            double m = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            // The rendering mode is truncated to int before the enum cast.
            this.CurrentState.pdfrender4net_symbol00((GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol023)(int)m);
        }

        // Ts
        void SetTextRise()	// Set text rise
        {
            double r = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            this.CurrentState.pdfrender4net_symbol001(r);
        }

        // Tf
        void SetFont()	// Set text font
        {
            // The size is on top, then the font resource name. The local cache is checked first,
            // then the /Font resource. An indirect font object is cached in globalCache under its
            // object number string, while a directly embedded dictionary is built again on every
            // Tf. The font, size and name are stored even when the lookup fails, and a null font
            // makes DrawText skip text.
            double fSize = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            string fName = System.Text.Encoding.ASCII.GetString((byte[])operandStack.Pop());

            global::pdfrender4net_symbol021.pdfrender4net_symbol051 fObj = null;
            // Check the local font cache
            if (this.localFontCache[("F:" + fName)] != null)
            {
                fObj = this.localFontCache[("F:" + fName)] as global::pdfrender4net_symbol021.pdfrender4net_symbol051;
            }
            else
            {
                global::pdfrender4net_symbol041.ag fonts = resources.pdfrender4net_symbol01("/Font", (global::pdfrender4net_symbol041.ag)null);
                if (fonts != null)
                {
                    pdfrender4net_symbol021 fontWrapper = fonts.pdfrender4net_symbol01(fName) as pdfrender4net_symbol021;
                    if (fontWrapper != null)
                    {
                        string objNum = fontWrapper.pdfrender4net_symbol06().ToString(CultureInfo.InvariantCulture);
                        // Objects numbered "0" are not read from globalCache, so they are rebuilt
                        // on each Tf.
                        if (this.globalCache[objNum] != null && objNum != "0")
                        {
                            fObj = this.globalCache[objNum] as global::pdfrender4net_symbol021.pdfrender4net_symbol051;
                        }
                        else
                        {
                            fObj = global::pdfrender4net_symbol021.pdfrender4net_symbol051.pdfrender4net_symbol01(fontWrapper.pdfrender4net_symbol06(), true, fontMappings);
                            this.globalCache[objNum] = fObj;
                        }
                    }
                    else
                    {
                        global::pdfrender4net_symbol041.ag fontDict = fonts.pdfrender4net_symbol01(fName) as global::pdfrender4net_symbol041.ag;
                        if (fontDict != null)
                        {
                            fObj = global::pdfrender4net_symbol021.pdfrender4net_symbol051.pdfrender4net_symbol01(fontDict);
                        }
                    }
                }
            }
            this.CurrentState.pdfrender4net_symbol00(fObj);

            this.CurrentState.pdfrender4net_symbol021(fSize);
            this.CurrentState.pdfrender4net_symbol00(fName);
        }

        // Td
        void MoveTextPosition()	// Move text position
        {
            // Translates a copy of the text matrix by (tx, ty) and stores it. For 0 -14 Td the
            // line moves down 14 units.
            double ty = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double tx = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());

            pdfrender4net_symbol03 tm = new pdfrender4net_symbol03(this.CurrentState.pdfrender4net_symbol04());
            tm.pdfrender4net_symbol00(tx, ty);

            this.CurrentState.pdfrender4net_symbol04(tm);
        }

        // T*
        void MoveToNextLine()	// Move text to the start of the next line 
        {
            // Moves by (0, -leading), so with a leading of 14 this has the same effect as 0 -14
            // Td.
            pdfrender4net_symbol03 tm = new pdfrender4net_symbol03(this.CurrentState.pdfrender4net_symbol04());
            tm.pdfrender4net_symbol00(0, -this.CurrentState.pdfrender4net_symbol011());
            this.CurrentState.pdfrender4net_symbol04(tm);
        }

        // TD
        void MoveTextPositionAndSetLeading()	// Move text position and set leading 
        {
            double ty = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double tx = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());

            pdfrender4net_symbol03 tm = new pdfrender4net_symbol03(this.CurrentState.pdfrender4net_symbol04());
            tm.pdfrender4net_symbol00(tx, ty);
            this.CurrentState.pdfrender4net_symbol04(tm);

            // The leading becomes -ty, so 0 -14 TD sets it to 14 and a later T* moves down another
            // 14.
            this.CurrentState.pdfrender4net_symbol011(-ty);
        }

        // Tnl
        void MoveToNextLineAndShowText()
        {
            // The string is popped before MoveToNextLine, which takes no operands, and the move
            // happens before drawing.
            byte[] text = (byte[])operandStack.Pop();
            MoveToNextLine();

            DrawText(text);
        }

        // Tnls
        void SetSpacingMoveToNextLineAndShowText()
        {
            // The operands are word spacing, character spacing and the string, so they pop in
            // reverse: string, character spacing, word spacing. Both spacings are set before the
            // line moves and the text is drawn.
            byte[] text = (byte[])operandStack.Pop();
            double charSpacing = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());
            double wordSpacing = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccx((byte[])operandStack.Pop());

            this.CurrentState.pdfrender4net_symbol09(wordSpacing);
            this.CurrentState.pdfrender4net_symbol08(charSpacing);
            MoveToNextLine();

            DrawText(text);
        }

        // Tj
        void ShowText()	// Show text
        {
            // An empty stack draws nothing. With several operands left, the tokens are rejoined in
            // content-stream order: the first is followed by 0x29 and each later one is preceded
            // by a space, giving one byte array for DrawText.
            if (operandStack.Count <= 0) return;

            byte[] text = null;
            if (operandStack.Count == 1)
            {
                text = (byte[])operandStack.Pop();
            }
            else
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                object[] undone = operandStack.ToArray();
                for (int i = undone.Length - 1; i >= 0; i--)
                {
                    text = (byte[])undone[i];
                    if (i == (undone.Length - 1))
                    {
                        ms.Write(text, 0, text.Length);
                        ms.WriteByte((byte)0x29);
                    }
                    else
                    {
                        ms.WriteByte((byte)0x20);
                        ms.Write(text, 0, text.Length);
                    }

                }
                text = ms.ToArray();
                ms.Dispose();
            }

            DrawText(text);
        }

        // TJ
        void ShowTextArray()	// Show text allowing individual glyph positioning
        {
            // The whole array token is passed on unchanged. DrawText sees its first byte 0x5B
            // (ASCII [) and splits it into elements.
            byte[] text = (byte[])operandStack.Pop();

            DrawText(text);
        }

        /// <summary>
        /// Returns when there is no font or the size is 0. When the font's pdfrender4net_symbol01()
        /// returns a pdfrender4net_symbol041, the text goes to DrawType3Text, which runs one form
        /// per glyph. All other fonts are drawn as outline paths.
        /// </summary>
        void DrawText(byte[] text)
        {
            global::pdfrender4net_symbol061.pdfrender4net_symbol06 gs = this.CurrentState;
            global::pdfrender4net_symbol021.pdfrender4net_symbol051 font = gs.pdfrender4net_symbol00();
            if (font == null || gs.pdfrender4net_symbol021() == 0) return;

            if (font.pdfrender4net_symbol01() is global::pdfrender4net_symbol051.pdfrender4net_symbol041)
            {
                DrawType3Text(font, text);
            }
            else
            {
                DrawOutlineText(font, text);
            }
        }

        /// <summary>
        /// Lays glyph outlines out in a space where the font size is 1000, so widths and TJ numbers
        /// need no per-glyph scaling. The whole path is then scaled once by the real size and the
        /// horizontal scaling.
        /// </summary>
        void DrawOutlineText(global::pdfrender4net_symbol021.pdfrender4net_symbol051 font, byte[] text)
        {
            global::pdfrender4net_symbol061.pdfrender4net_symbol06 gs = this.CurrentState;

            double fSize = 1000;

            // With IdentityV encoding the glyphs stack vertically. Layout starts at (-500, -880),
            // each glyph moves y by -1000, and TJ numbers shift y instead of x. The text matrix is
            // not advanced afterward.
            bool isIdentVEncoding = (font.pdfrender4net_symbol01() == global::pdfrender4net_symbol05.pdfrender4net_symbol02.IdentityVEncoding);

            System.Collections.ArrayList tDArray = null;
            // A text whose first byte is 0x5B is split by cbm into string and number elements. An
            // empty text throws on text[0], and Execute's catch then ends the stream.
            if (text[0] == 0x5B)
            {
                tDArray = global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbm(text);
            }
            else
            {
                tDArray = new ArrayList();
                tDArray.Add(text);
            }

            double xpos = 0, ypos = 0;

            double offsetWMODE1 = -1000;
            if (isIdentVEncoding)
            {
                xpos = -500;
                ypos = -880;
            }

            GraphicsPath textPath = new GraphicsPath();

            for (int tdi = 0; tdi < tDArray.Count; tdi++)
            {
                text = (byte[])tDArray[tdi];

                // Number elements are TJ adjustments in this 1000-unit space, and xpos -= ws means
                // -260 moves the next glyph 260 units right. If cbr cannot parse the element, it
                // is drawn as a string behind the two prefix bytes 0x23 0x29.
                if (global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbp(text) == global::pdfrender4net_symbol06.pdfrender4net_symbol05.Number)
                {
                    bool isNumber = true;
                    try
                    {
                        // number: ex) "-260"
                        double ws = global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbr(text);
                        if (isIdentVEncoding)
                        {
                            ypos -= ws;
                        }
                        else
                        {
                            xpos -= ws;
                        }
                    }
                    catch
                    {
                        byte[] newarray = new byte[text.Length + 2];
                        newarray[0] = 0x23;
                        newarray[1] = 0x29;

                        Array.Copy(text, 0, newarray, 2, text.Length);
                        text = newarray;
                        isNumber = false;
                    }
                    if (isNumber) continue;
                }

                global::pdfrender4net_symbol05.pdfrender4net_symbol02 encoding = font.pdfrender4net_symbol01();
                // Fonts for which pdfrender4net_symbol01() returns true take the two-byte path
                // below, and all others the single-byte path.
                if (font.pdfrender4net_symbol01())
                {
                    // 90ms-RKSJ-H text is decoded from byte 1 with code page 932, re-encoded as
                    // big-endian UTF-16 behind a 0x23 lead byte, and then handled as
                    // UniJIS-UCS2-H, so each byte pair is one UTF-16 code unit.
                    if (encoding == global::pdfrender4net_symbol05.pdfrender4net_symbol02._90MsRksjHEncoding)
                    {
                        Encoding enc = Encoding.GetEncoding(932);
                        string tt = enc.GetString(text, 1, text.Length - 1);
                        text = new byte[tt.Length * 2 + 1];
                        text[0] = 0x23;
                        Encoding.BigEndianUnicode.GetBytes(tt, 0, tt.Length, text, 1);
                        encoding = global::pdfrender4net_symbol05.pdfrender4net_symbol02.UniJISUCS2HEncoding;
                    }

                    // CID font
                    int c = 0;
                    double deltaX = 0;
                    string cid = "";
                    // Byte 0 is a lead byte, and codes are read big-endian from pairs starting at
                    // index 1. An even length drops the unpaired last byte. For bytes [lead, 0x00,
                    // 0x41, 0x01, 0x02] the codes are 65 and 258.
                    for (int i = 1; i < ((text.Length % 2 == 0) ? text.Length - 1 : text.Length); i += 2)
                    {
                        c = text[i] * 256 + text[i + 1];
                        // Without a CID-to-GID table the code itself is the glyph id. With a
                        // table, the two bytes at 2*c give the glyph id, so c=3 reads entries 6
                        // and 7. A code beyond the table keeps the cid string of the previous
                        // code.
                        if (font.pdfrender4net_symbol01() == null || font.pdfrender4net_symbol01().Length == 0)
                        {
                            cid = "GID:" + (c).ToString(CultureInfo.InvariantCulture);
                        }
                        else
                            if (c * 2 < font.pdfrender4net_symbol01().Length)
                            {
                                int cid2gid = font.pdfrender4net_symbol01()[c * 2] * 256 + font.pdfrender4net_symbol01()[c * 2 + 1];
                                cid = "CID2GID:" + (cid2gid).ToString(CultureInfo.InvariantCulture);
                            }

                        // -1 marks a width not found yet. The font's table keyed "CID:c" comes
                        // first, then pdfrender4net_symbol04(c), where 0 also counts as not found,
                        // and finally the default width from pdfrender4net_symbol03().
                        deltaX = -1;

                        if (font.pdfrender4net_symbol01() != null)
                        {
                            string width = "CID:" + c.ToString(CultureInfo.InvariantCulture);
                            if (font.pdfrender4net_symbol01()[width] != null)
                            {
                                deltaX = (double)font.pdfrender4net_symbol01()[width];
                            }
                            else
                            {
                                deltaX = font.pdfrender4net_symbol01().pdfrender4net_symbol04(c);
                                if (deltaX == 0) deltaX = -1;
                            }
                        }
                        else deltaX = font.pdfrender4net_symbol01().pdfrender4net_symbol04(c);


                        if (deltaX == -1) deltaX = font.pdfrender4net_symbol03();

                        GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol071 g = null;
                        // UniJIS text uses the character-based width and glyph lookup instead,
                        // dividing the width by pdfrender4net_symbol001() as the single-byte path
                        // does.
                        if (encoding != global::pdfrender4net_symbol05.pdfrender4net_symbol02.UniJISUCS2HEncoding)
                            g = font.pdfrender4net_symbol01().pdfrender4net_symbol02(cid);
                        else
                        {
                            deltaX = font.pdfrender4net_symbol01().pdfrender4net_symbol05((char)c) / font.pdfrender4net_symbol01().pdfrender4net_symbol001();
                            g = font.pdfrender4net_symbol01().pdfrender4net_symbol07((char)c);
                        }

                        // Character spacing is converted to layout units: Tc 0.5 at size 10 adds
                        // 0.5 * 1000 / 10 = 50.
                        deltaX += gs.pdfrender4net_symbol08() * fSize / gs.pdfrender4net_symbol021();
                        if (g != null)
                        {
                            // Offsets are divided by the font's pdfrender4net_symbol08(), and the
                            // final matrix multiplies by it again, so glyph outlines keep their
                            // own units while offsets land in layout units. The y offset includes
                            // the text rise, scaled like spacing.
                            AddGlyph(textPath, g, xpos / font.pdfrender4net_symbol01().pdfrender4net_symbol08(),
                                gs.pdfrender4net_symbol001() * fSize / gs.pdfrender4net_symbol021() / font.pdfrender4net_symbol01().pdfrender4net_symbol08() + ypos / font.pdfrender4net_symbol01().pdfrender4net_symbol08());
                        }

                        if (isIdentVEncoding)
                        {
                            ypos += offsetWMODE1;
                        }
                        else
                            xpos += deltaX;
                    }
                }
                else
                {
                    // Each byte from index 1 is one code. The width comes from the font's table
                    // divided by pdfrender4net_symbol001(), and only byte 32 also gets word
                    // spacing, so Tw affects single-byte spaces alone. The glyph name comes from
                    // the mapping returned by pdfrender4net_symbol02().
                    for (int i = 1; i < text.Length; i++)
                    {
                        double deltaX = font.pdfrender4net_symbol01()[(int)text[i]] / font.pdfrender4net_symbol01().pdfrender4net_symbol001();
                        deltaX += gs.pdfrender4net_symbol08() * fSize / gs.pdfrender4net_symbol021();
                        if (text[i] == 32)
                        {
                            // this glyph is space.
                            deltaX += gs.pdfrender4net_symbol09() * fSize / gs.pdfrender4net_symbol021();
                        }

                        GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol071 gli = font.pdfrender4net_symbol01().pdfrender4net_symbol02(font.pdfrender4net_symbol02()[(int)text[i]]);

                        AddGlyph(textPath, gli, xpos / font.pdfrender4net_symbol01().pdfrender4net_symbol08(),
                            gs.pdfrender4net_symbol001() * fSize / gs.pdfrender4net_symbol021() / font.pdfrender4net_symbol01().pdfrender4net_symbol08() + ypos / font.pdfrender4net_symbol01().pdfrender4net_symbol08());

                        if (isIdentVEncoding)
                        {
                            ypos += offsetWMODE1;
                        }
                        else
                            xpos += deltaX;
                    }
                }
            }

            // Scales the path from layout units: x by size/1000 * Tz/100 * k and y by size/1000 *
            // k, where k is the font's pdfrender4net_symbol08(). At size 12, Tz 100 and k 1 both
            // factors are 0.012. The matrix has no translation part.
            Matrix tmatrix = new Matrix((float)(gs.pdfrender4net_symbol021() / fSize * (gs.pdfrender4net_symbol031() / 100) * font.pdfrender4net_symbol01().pdfrender4net_symbol08()),
                                           (float)0,
                                           (float)0,
                                           (float)(gs.pdfrender4net_symbol021() / fSize * font.pdfrender4net_symbol01().pdfrender4net_symbol08()),
                                           (float)0,
                                           (float)0);
            textPath.Transform(tmatrix);
            tmatrix.Dispose();

            textPath.FillMode = FillMode.Winding;
            // Text goes through AddPathOperator under the Tj code with nonzero fill, so a run
            // whose glyphs have no outline points adds no operator.
            AddPathOperator(global::pdfrender4net_symbol03.pdfrender4net_symbol031.Tj, textPath);

            // Update text matrix
            if (isIdentVEncoding == false)
            {
                // Advances the matrix returned by pdfrender4net_symbol03() by the laid-out width:
                // xpos 2500 at size 10 and Tz 100 moves 25 units. The flag forces a new snapshot
                // for the next draw.
                gs.pdfrender4net_symbol03().pdfrender4net_symbol00(xpos * (gs.pdfrender4net_symbol021() / fSize) * (gs.pdfrender4net_symbol031() / 100), 0);
                gs.pdfrender4net_symbol00(true);
            }
        }

        /// <summary>
        /// A null glyph adds nothing. Otherwise the outline from cej() is translated to the offset
        /// and appended as separate figures, because connect is false. The outline is disposed
        /// whether or not it had points.
        /// </summary>
        void AddGlyph(GraphicsPath path, GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol071 g, double xpos, double ypos)
        {
            if (g != null)
            {
                GraphicsPath gliImagePath = g.cej();
                if (gliImagePath.PointCount != 0)
                {
                    Matrix tm = new Matrix(1, 0, 0, 1, (float)xpos, (float)ypos);
                    gliImagePath.Transform(tm);
                    tm.Dispose();
                    path.AddPath(gliImagePath, false);
                }
                gliImagePath.Dispose();
            }
        }

        /// <summary>
        /// Runs the glyph object returned by cee for each code through DrawForm. The matrix is
        /// built from the text matrix and the font matrix scaled by the size, and everything
        /// happens inside a q/Q pair, so the matrix changes end with this call.
        /// </summary>
        void DrawType3Text(global::pdfrender4net_symbol021.pdfrender4net_symbol051 fontWrapper, byte[] text)
        {
            global::pdfrender4net_symbol061.pdfrender4net_symbol06 gs = this.CurrentState;
            global::pdfrender4net_symbol051.pdfrender4net_symbol041 font = fontWrapper.pdfrender4net_symbol01() as global::pdfrender4net_symbol051.pdfrender4net_symbol041;

            double fSize = 1000;
            // Adjust numbers
            // from something like [(Sample text) -98 (of code)] TJ
            System.Collections.ArrayList tDArray = null;
            if (text[0] == 0x5B)
            {
                tDArray = global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbm(text);
            }
            else
            {
                tDArray = new ArrayList();
                tDArray.Add(text);
            }

            double xpos = 0;

            // SaveGraphicState also emits q, and RestoreGraphicState at the end emits Q. gs still
            // refers to the state below the pushed copy, so widths and spacing come from the
            // values in force before the save.
            this.SaveGraphicState();

            // The font matrix is scaled by the font size in both directions. The current matrix
            // becomes a copy of the text matrix combined with that font matrix, so each glyph form
            // draws at the text position and size.
            pdfrender4net_symbol03 fm = new pdfrender4net_symbol03(font.pdfrender4net_symbol03());
            fm.pdfrender4net_symbol01(gs.pdfrender4net_symbol021(), gs.pdfrender4net_symbol021());
            this.CurrentState.pdfrender4net_symbol02(new pdfrender4net_symbol03(this.CurrentState.pdfrender4net_symbol04()));
            this.CurrentState.pdfrender4net_symbol02().pdfrender4net_symbol00(fm);

            this.CurrentState.pdfrender4net_symbol00(true);

            for (int tdi = 0; tdi < tDArray.Count; tdi++)
            {
                text = (byte[])tDArray[tdi];

                if (global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbp(text) == global::pdfrender4net_symbol06.pdfrender4net_symbol05.Number)
                {
                    bool isNumber = true;
                    try
                    {
                        // number: ex) "-260"
                        double ws = global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbr(text);
                        xpos -= ws;
                        // A TJ number shifts the matrix by -ws * 0.001 divided by the font
                        // matrix's first entry. With that entry 0.001 and ws -250, the shift is
                        // 250 units in x.
                        this.CurrentState.pdfrender4net_symbol02().pdfrender4net_symbol00(-ws * 0.001 * 1 / font.pdfrender4net_symbol03()[0], 0);
                        this.CurrentState.pdfrender4net_symbol00(true);
                    }
                    catch
                    {
                        byte[] newarray = new byte[text.Length + 2];
                        newarray[0] = 0x23;
                        newarray[1] = 0x29;

                        Array.Copy(text, 0, newarray, 2, text.Length);
                        text = newarray;
                        isNumber = false;
                    }
                    if (isNumber) continue;
                }

                fontWrapper.pdfrender4net_symbol01();

                for (int i = 1; i < text.Length; i++)
                {
                    double deltaX = fontWrapper.pdfrender4net_symbol01()[(int)text[i]] / fontWrapper.pdfrender4net_symbol01().pdfrender4net_symbol001();
                    deltaX += gs.pdfrender4net_symbol08() * fSize / gs.pdfrender4net_symbol021();
                    if (text[i] == 32)
                    {
                        // this glyph is space.
                        deltaX += gs.pdfrender4net_symbol09() * fSize / gs.pdfrender4net_symbol021();
                    }

                    pdfrender4net_symbol021 g = font.cee(fontWrapper.pdfrender4net_symbol02()[(int)text[i]]);

                    // DrawForm applies the recursion guard and restores the matrix after each
                    // glyph. The translation that follows advances by deltaX times the font
                    // matrix's first entry, so a width of 500 with 0.001 gives 0.5.
                    this.DrawForm(g);

                    this.CurrentState.pdfrender4net_symbol02().pdfrender4net_symbol00(deltaX * font.pdfrender4net_symbol03()[0], 0);
                    this.CurrentState.pdfrender4net_symbol00(true);

                    xpos += deltaX;
                }
            }
            // Pops the copy pushed at the start, discarding the glyph-positioning matrix changes
            // and emitting Q.
            this.RestoreGraphicState();
        }

        #endregion
        /// <summary>
        /// Drops references to the caches, content bytes and resources and empties the operand
        /// stack. Calls after the first do nothing. globalCache is only dereferenced, not cleared,
        /// so nested renderers disposed by DrawForm leave the shared cache and operators list
        /// intact for the parent.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                if (localFontCache != null)
                {
                    localFontCache.Clear();
                    localFontCache = null;
                }
                globalCache = null;
                contentStream = null;
                resources = null;
                if(operandStack != null)
                {
                    operandStack.Clear();
                    operandStack = null;
                }

                disposed = true;

            }
        }
        #endregion
    }
}
