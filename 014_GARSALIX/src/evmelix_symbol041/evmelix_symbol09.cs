/*
 * Interprets a PDF page content stream and paints it onto a GDI+ Graphics surface. dgh tokenizes
 * the byte array and pushes each operand token onto a stack until a recognized operator appears.
 * ExecuteOperator then runs the matching handler, which pops its operands right to left, and
 * clears the stack afterwards. Graphics state is a stack of GraphicState objects tied to GDI+
 * saved states by q and Q, and path operators build one shared GraphicsPath that the painting
 * operators fill or stroke and then replace. Text, XObject and inline-image operators resolve
 * names through the resources dictionary, and failures are reported through
 * ContentStreamRenderingError, whose Cancel flag stops the loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace evmelix_symbol041
{
    using ContentStreamErrorEventArgs = global::evmelix_symbol03.evmelix_symbol041;
    using RenderingStatus = global::evmelix_symbol011.evmelix_symbol071;
    using GraphicState = global::evmelix_symbol081.evmelix_symbol071;
    using PdfDictionary = global::evmelix_symbol05.aj;
    using PdfArray = global::evmelix_symbol011.ah;
    using PdfName = global::evmelix_symbol03.evmelix_symbol09;
    using PdfObject = evmelix_symbol002.evmelix_symbol08;
    using StreamFilter = evmelix_symbol02.ai;
    using TokenType = global::evmelix_symbol09.evmelix_symbol051;
    using Tokenizer = global::evmelix_symbol091.evmelix_symbol07;
    using OperationType = global::evmelix_symbol051.evmelix_symbol001;
    using OperationParser = global::evmelix_symbol051.evmelix_symbol061;
    using NumberParser = global::evmelix_symbol031.evmelix_symbol061;
    using ContentStreamException = global::evmelix_symbol08.evmelix_symbol06;
    using TransferFunction = global::evmelix_symbol05.evmelix_symbol04;
    using ColorSpace = global::evmelix_symbol081.evmelix_symbol011;
    using DeviceColorSpace = global::evmelix_symbol011.evmelix_symbol081;
    using PatternColorSpace = an;
    using PdfColor = global::evmelix_symbol05.evmelix_symbol081;
    using RgbColor = global::evmelix_symbol071.ao;
    using CmykColor = global::evmelix_symbol04.evmelix_symbol06;
    using GrayColor = evmelix_symbol06.evmelix_symbol011;
    using PatternColor = global::evmelix_symbol051.evmelix_symbol081;
    using FontData = global::evmelix_symbol021.evmelix_symbol05;
    using FontEncoding = global::evmelix_symbol061.evmelix_symbol001;
    using TextRenderingMode = evmelix_symbol091.evmelix_symbol061;
    using StreamDecoder = global::evmelix_symbol051.evmelix_symbol01;
    using ResourceMerger = global::evmelix_symbol06.evmelix_symbol071;
    using ContentStreamRenderer = evmelix_symbol06.evmelix_symbol031;
    using ImageDecoder = global::evmelix_symbol05.evmelix_symbol031;
    using PdfParser = global::evmelix_symbol051.evmelix_symbol04;

    /// <summary>
    /// The content stream is a sequence of instructions (operations) that describes the graphics to be painted on a page. 
    /// An instruction is defined by one or more operands followed by an operator. The operators indicate what action is to be performed. 
    /// Most operators take operands; the operand or operands always precede the operator.
    /// </summary>
    internal class evmelix_symbol09 : IDisposable
    {
        /// <summary>
        /// Set at the end of Dispose so that a second call returns at once instead of calling Clear
        /// on the nulled collections.
        /// </summary>
        bool isDisposed;
        /// <summary>
        /// Disposes all objects used to process this stream
        /// </summary>
        public void Dispose()
        {
            if (isDisposed)
            {
                return;
            }
            // Only the per-instance cache is cleared. The global cache was handed in by the
            // constructor's caller, so only this object's reference to it is dropped.
            cache.Clear();
            cache = null;
            globalCache = null;


            contentStream = null;
            resources = null;
            operands.Clear();
            operands = null;
            isDisposed = true;
        }
    
        /// <summary>
        /// Target surface. Transforms, clips and saved states are applied directly to it, so every
        /// operator's effect on position and clipping is carried by this object's state.
        /// </summary>
        private Graphics graphics;
        /// <summary>
        /// Current point of the path in user space. Path construction operators set it, and l, c, v
        /// and y read it as the start of their next segment.
        /// </summary>
        private double xpos;
        private double ypos;

        /// <summary>
        /// Stack of GraphicState objects. The bottom entry is created in the constructor, and Q
        /// refuses to pop it, so ActiveGraphicState always has an element to return.
        /// </summary>
        private Stack graphicsStates;

        internal Dictionary<string, string> SubstituteFonts
        {
            get { return substituteFonts; }
            set { substituteFonts = value; }
        }

        private Dictionary<string, string> substituteFonts;
        /// <summary>
        /// Path under construction. Every painting operator and n replace it with a new empty path
        /// after use, so subpaths never carry over from one painted object to the next.
        /// </summary>
        GraphicsPath gp;

        /// <summary>
        /// Raw content bytes. dgh tokenizes them, and ReadInlineImageData scans them byte by byte
        /// to take binary image data that the tokenizer cannot read.
        /// </summary>
        private byte[] contentStream;
        /// <summary>
        /// Resource dictionary used for ExtGState, ColorSpace, Font and XObject lookups. Most
        /// handlers skip the lookup and keep their defaults when it is null.
        /// </summary>
        private PdfDictionary resources;
        /// <summary>
        /// Passed unchanged to the nested renderer created for form XObjects.
        /// </summary>
        Hashtable globalCache;
        Hashtable cache;
        /// <summary>
        /// Selects which optional-content state (Print or View) hides a form XObject, and is
        /// forwarded to nested renderers.
        /// </summary>
        bool isPrinting;
        /// <summary>
        /// Set from the Cancel flag of the error event. dgh tests it before each token, and
        /// DrawImageXObject tests it before drawing.
        /// </summary>
        bool abortRendering;
        /// <summary>
        /// Holds operand tokens as byte arrays in stream order, so the last operand of an
        /// instruction is on top. Between ID and EI it instead holds the parsed inline-image
        /// dictionary and then the image bytes.
        /// </summary>
        Stack operands;
        /// <summary>
        /// Transform snapshot taken after cm, BT, Tm, Td, TD and T*. Each line-positioning operator
        /// first resets graphics.Transform to it, which discards the horizontal advance ShowText
        /// added since the last positioning.
        /// </summary>
        Matrix baseTransform;

        /// <summary>
        /// Creates the bottom graphic state with both fill and stroke alpha set to transparency, an
        /// empty operand stack with room for eight entries, an empty path and a current point at
        /// the origin.
        /// </summary>
        public evmelix_symbol09(byte[] contentStream, PdfDictionary resources, Hashtable globalCache, Graphics g, double transparency, double strokeAdjustment, bool isPrinting)
        {
            this.resources = resources;
            this.contentStream = contentStream;
            this.globalCache = globalCache;
            this.isPrinting = isPrinting;
            operands = new Stack(8);
            cache = new Hashtable();
            xpos = ypos = 0;
            gp = new GraphicsPath();
            graphics = g;
            graphicsStates = new Stack();
            GraphicState state = new GraphicState();
            state.FillAlpha = transparency;
            state.StrokeAlpha = transparency;
            graphicsStates.Push(state);
            abortRendering = false;
        }

        /// <summary>
        /// Top of the state stack. Handlers change it in place, so settings changed after a q are
        /// thrown away by the matching Q.
        /// </summary>
        public GraphicState ActiveGraphicState
        {
            get { return (GraphicState)graphicsStates.Peek(); }
        }

        /// <summary>
        /// Raised when processing throws and from evmelix_symbol00. The handler's Cancel value is
        /// copied into abortRendering.
        /// </summary>
        internal event EventHandler<ContentStreamErrorEventArgs> ContentStreamRenderingError;

        /// <summary>
        /// Raises the error event with index -1, the given status and an empty message. With no
        /// subscriber nothing happens and abortRendering keeps its value.
        /// </summary>
        internal void evmelix_symbol00(RenderingStatus status)
        {
            if (ContentStreamRenderingError != null)
            {
                ContentStreamErrorEventArgs e = new ContentStreamErrorEventArgs(-1, status, "");
                ContentStreamRenderingError(this, e);
                abortRendering = e.Cancel;
            }
        }

        /// <summary>
        /// This core method of this class. This method processes Content Stream given in constructor 
        /// and renderes it content on Graphics surface given in constructor
        /// </summary>
        internal void dgh()
        {
            // The first Tokenizer call gives the type of the token at index, and the second
            // returns that token's bytes and moves index past it. Literal tokens that
            // OperationParser recognizes are executed, other literals and every other known token
            // type go onto the operand stack, and UnknownToken tokens are dropped.
            try
            {
                int index = 0;
                TokenType ttype = Tokenizer.evmelix_symbol00(contentStream, index);
                while (ttype != TokenType.None && abortRendering == false)
                {
                    byte[] token = Tokenizer.evmelix_symbol00(ttype, contentStream, index, out index);
                    if (ttype == TokenType.Literal)
                    {
                        OperationType ot = OperationParser.evmelix_symbol00(token);
                        if (ot != OperationType.UnknownOp)
                        {
                            ExecuteOperator(ot);
                            // ExecuteOperator leaves the ID dictionary on the stack. The binary
                            // image data that follows cannot be tokenized, so ReadInlineImageData
                            // copies it raw and stops index at the "EI" bytes, and the next loop
                            // pass then reads and runs EI.
                            if (ot == OperationType.ID)
                            {
                                //read the inline image data that follows the ID operator
                                PdfDictionary dic = (PdfDictionary)operands.Peek();
                                ReadInlineImageData(dic, contentStream, ref index);
                            }
                        }
                        else
                        {
                            operands.Push(token);
                        }
                    }
                    else if (ttype != TokenType.UnknownToken)
                    {
                        operands.Push(token);
                    }
                    ttype = Tokenizer.evmelix_symbol00(contentStream, index);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole loop, so operators after the failing one are never
                // processed. The message and stack trace go to the event with ContentStreamError
                // status, and without a subscriber the exception is swallowed.
                if (ContentStreamRenderingError != null)
                {
                    ContentStreamErrorEventArgs e = new ContentStreamErrorEventArgs(-1, RenderingStatus.ContentStreamError, ex.Message + "\r\n" + ex.StackTrace);
                    ContentStreamRenderingError(this, e);
                    abortRendering = e.Cancel;
                }
            }
        }

        private void ExecuteOperator(OperationType operatorType)
        {
            // Operator types with no case here do nothing, but the operand stack is still cleared
            // below, so their operands never leak into the next instruction.
            switch (operatorType)
            {
                case OperationType.q:
                    q();
                    break;
                case OperationType.Q:
                    Q();
                    break;
                case OperationType.cm:
                    cm();
                    break;
                case OperationType.gs:
                    gs();
                    break;
                case OperationType.w:
                    w();
                    break;
                case OperationType.M:
                    setMiterLimit();
                    break;
                case OperationType.J:
                    J();
                    break;
                case OperationType.j:
                    j();
                    break;
                case OperationType.d:
                    d();
                    break;
                case OperationType.CS:
                    CS();
                    break;
                case OperationType.cs:
                    cs();
                    break;
                case OperationType.RG: //set RGB color space and color
                    // The shorthand color operators push the device space name on top of the
                    // numeric components, so CS pops the name first and SC then takes the rest.
                    // Example: "1 0 0 RG" leaves [1 0 0 /DeviceRGB], CS sets the RGB space and
                    // default color, and SC rebuilds the components [1, 0, 0].
                    operands.Push(Encoding.ASCII.GetBytes("/DeviceRGB"));
                    CS();
                    SC();
                    break;
                case OperationType.K:
                    operands.Push(Encoding.ASCII.GetBytes("/DeviceCMYK"));
                    CS();
                    SC();
                    break;
                case OperationType.G:
                    operands.Push(Encoding.ASCII.GetBytes("/DeviceGray"));
                    CS();
                    SC();
                    break;
                case OperationType.rg:
                    operands.Push(Encoding.ASCII.GetBytes("/DeviceRGB"));
                    cs();
                    sc();
                    break;
                case OperationType.k:
                    operands.Push(Encoding.ASCII.GetBytes("/DeviceCMYK"));
                    cs();
                    sc();
                    break;
                case OperationType.g:
                    operands.Push(Encoding.ASCII.GetBytes("/DeviceGray"));
                    cs();
                    sc();
                    break;
                case OperationType.SC:
                    SC();
                    break;
                case OperationType.SCN:
                    SCN();
                    break;
                case OperationType.sc:
                    sc();
                    break;
                case OperationType.scn:
                    scn();
                    break;
                case OperationType.n:
                    n();
                    break;
                case OperationType.S:
                    S();
                    break;
                case OperationType.s:
                    s();
                    break;
                case OperationType.f:
                    f();
                    break;
                case OperationType.fStar:
                    fStar();
                    break;
                case OperationType.B:
                    B();
                    break;
                case OperationType.BStar:
                    BStar();
                    break;
                case OperationType.b:
                    b();
                    break;
                case OperationType.bStar:
                    bStar();
                    break;
                case OperationType.W:
                    W();
                    break;
                case OperationType.WStar:
                    WStar();
                    break;
                case OperationType.m:
                    m();
                    break;
                case OperationType.l:
                    l();
                    break;
                case OperationType.c:
                    c();
                    break;
                case OperationType.v:
                    v();
                    break;
                case OperationType.y:
                    y();
                    break;
                case OperationType.re:
                    re();
                    break;
                case OperationType.h:
                    h();
                    break;
                case OperationType.Do:
                    Do();
                    break;
                case OperationType.BI:
                    BI();
                    break;
                case OperationType.ID:
                    ID();
                    break;
                case OperationType.EI:
                    EI();
                    break;
                case OperationType.BT:
                    BT();
                    break;
                case OperationType.ET:
                    ET();
                    break;
                case OperationType.Tm:
                    Tm();
                    break;
                case OperationType.Tc:
                    Tc();
                    break;
                case OperationType.Tw:
                    Tw();
                    break;
                case OperationType.Tz:
                    Tz();
                    break;
                case OperationType.TL:
                    TL();
                    break;
                case OperationType.Ts:
                    Ts();
                    break;
                case OperationType.Tr:
                    Tr();
                    break;
                case OperationType.Tf:
                    Tf();
                    break;
                case OperationType.Td:
                    Td();
                    break;
                case OperationType.TD:
                    TD();
                    break;
                case OperationType.TStar:
                    TStar();
                    break;
                case OperationType.Tj:
                    Tj();
                    break;
                case OperationType.TJ:
                    TJ();
                    break;
                case OperationType.Tnl:          // ' operator
                    Tnl();
                    break;
                case OperationType.Tnls:         // " operator
                    Tnls();
                    break;
            }
            //if current operands is not inline image key-value dictionary, clear it.
            if (operatorType != OperationType.ID)
            {
                // ID is skipped because its parsed dictionary must stay on the stack for
                // ReadInlineImageData and EI.
                operands.Clear();
            }
        }

        //Special graphics state operators

        // q operator - Save current graphics state
        private void q()
        {
            // The GDI+ state is saved into the current GraphicState before a copy of it is pushed.
            // Q later restores from the entry that becomes the top again, which undoes any
            // transform and clip changes made between q and Q.
            ActiveGraphicState.GdiGraphicState = graphics.Save();
            //Clone
            GraphicState newState = new GraphicState(ActiveGraphicState);
            graphicsStates.Push(newState);
        }

        // Q operator - Restore graphics state
        private void Q()
        {
            if (graphicsStates.Count == 1)
            {
                // The bottom state is never popped. An unbalanced Q throws, and dgh's catch then
                // ends rendering and reports the error.
                throw new ContentStreamException("Invalid graphic state restore operation.");
            }
            // The popped copy is disposed, and the GDI+ state that q stored on the now-active
            // entry is restored.
            GraphicState state = (GraphicState)graphicsStates.Pop();
            state.Dispose();
            graphics.Restore(ActiveGraphicState.GdiGraphicState);
        }

        // cm operator - Concatenate matrix to CTM
        private void cm()
        {
            // Operands arrive as "a b c d e f cm", so they are popped from f back to a.
            double[] matrix = new double[6];
            matrix[5] = NumberParser.dat((byte[])operands.Pop());
            matrix[4] = NumberParser.dat((byte[])operands.Pop());
            matrix[3] = NumberParser.dat((byte[])operands.Pop());
            matrix[2] = NumberParser.dat((byte[])operands.Pop());
            matrix[1] = NumberParser.dat((byte[])operands.Pop());
            matrix[0] = NumberParser.dat((byte[])operands.Pop());
            Matrix m = new Matrix((float)matrix[0], (float)matrix[1], (float)matrix[2], (float)matrix[3], (float)matrix[4], (float)matrix[5]);
            // Prepend applies the new matrix before the existing transform, so its values are read
            // in the current user space. Example: "2 0 0 2 10 20 cm" translates by (10, 20) and
            // doubles scale, both measured in the previous space.
            graphics.MultiplyTransform(m, MatrixOrder.Prepend);
            // Later text positioning builds on this snapshot, so a cm inside a text object becomes
            // the new base.
            baseTransform = graphics.Transform;
        }

        // Set the specified graphics state parameters from the specified graphics state parameter dictionary
        private void gs()
        {
            // The operand is the name token including its slash, and it is used directly as the
            // key into /ExtGState.
            string gsParam = Encoding.ASCII.GetString((byte[])operands.Pop());
            //Get Resources-ExtGState dictionary
            if (resources != null)
            {
                PdfDictionary exts = resources.evmelix_symbol01("/ExtGState", (PdfDictionary)null);
                if (exts != null)
                {
                    //Get gsParam dictionary
                    PdfDictionary gs = exts.evmelix_symbol01(gsParam, (PdfDictionary)null);
                    if (gs != null)
                    {
                        // Only /CA, /ca, /BM and /TR are applied, each only when present, and any
                        // other parameter is ignored. A missing /ExtGState or missing entry leaves
                        // the state unchanged.
                        GraphicState state = this.ActiveGraphicState;
                        if (gs["/CA"] != null)
                        {
                            // Stroke alpha comes from /CA and fill alpha from /ca, each read with
                            // a fallback of 1.
                            state.StrokeAlpha = gs.evmelix_symbol06("/CA", 1);
                        }
                        if (gs["/ca"] != null)
                        {
                            state.FillAlpha = gs.evmelix_symbol06("/ca", 1);
                        }
                        if (gs["/BM"] != null)
                        {
                            state.BlendMode = gs.evmelix_symbol01("/BM", "/Normal");
                        }
                        if (gs["/TR"] != null)
                        {
                            // /TR may be one function or an array of them. Every entry that
                            // converts to a non-null TransferFunction is appended to the state's
                            // list, so entries from earlier gs calls remain.
                            if (gs["/TR"] is PdfArray)
                            {
                                //Get array
                                PdfArray arr = gs["/TR"] as PdfArray;
                                for (int i = 0; i < arr.Length; i++)
                                {
                                    TransferFunction td = TransferFunction.evmelix_symbol01(arr[i]);
                                    if (td != null)
                                    {
                                        state.TransferFunctions.Add(td);
                                    }
                                }
                            }
                            else
                            {
                                TransferFunction td = TransferFunction.evmelix_symbol01(gs["/TR"]);
                                if (td != null)
                                {
                                    state.TransferFunctions.Add(td);
                                }
                            }

                            // The stored stroke and fill components are passed through dcb and the
                            // current color spaces again, so colors set before this gs are rebuilt
                            // after the transfer function list has changed.
                            double[] comps = this.ActiveGraphicState.dcb(ActiveGraphicState.StrokeColorComponents);
                            this.ActiveGraphicState.StrokeColor = this.ActiveGraphicState.StrokeColorSpace.evmelix_symbol02(comps);

                            comps = this.ActiveGraphicState.dcb(ActiveGraphicState.FillColorComponents);
                            this.ActiveGraphicState.FillColor = this.ActiveGraphicState.FillColorSpace.evmelix_symbol02(comps);
                        }
                    }
                }
            }
        }

        // Set the color space for stroking operations
        private void CS()
        {
            // Device space names create a DeviceColorSpace and reset the stroke color to a new
            // color object of that family. Any other name is looked up in the resources'
            // /ColorSpace dictionary, and if neither applies null is stored as the stroke color
            // space.
            string colorSpaceName = Encoding.ASCII.GetString((byte[])operands.Pop());
            GraphicState state = this.ActiveGraphicState;

            ColorSpace cs = null;
            if (colorSpaceName == "/DeviceRGB" || colorSpaceName == "/DeviceCMYK" || colorSpaceName == "/DeviceGray")
            {
                cs = new DeviceColorSpace(colorSpaceName);
                if (colorSpaceName == "/DeviceRGB")
                {
                    state.StrokeColor = (PdfColor)new RgbColor();
                }
                if (colorSpaceName == "/DeviceCMYK")
                {
                    state.StrokeColor = (PdfColor)new CmykColor();
                }
                if (colorSpaceName == "/DeviceGray")
                {
                    state.StrokeColor = (PdfColor)new GrayColor();
                }
            }
            else //Get Resources-ColorSpace dictionary
                if (resources != null)
                {
                    PdfDictionary colorSpaces = resources.evmelix_symbol01("/ColorSpace", (PdfDictionary)null);
                    if (colorSpaces != null)
                    {
                        PdfObject co = colorSpaces[colorSpaceName];
                        if (co != null)
                        {
                            cs = ColorSpace.evmelix_symbol03("", co);
                        }
                    }
                }
            state.StrokeColorSpace = cs;
        }

        // Set the color space for non-stroking operations
        private void cs()
        {
            // Same lookup as CS but for filling. It also handles the name /Pattern.
            string colorSpaceName = Encoding.ASCII.GetString((byte[])operands.Pop());
            GraphicState state = this.ActiveGraphicState;

            ColorSpace cs = null;
            if (colorSpaceName == "/DeviceRGB" || colorSpaceName == "/DeviceCMYK" || colorSpaceName == "/DeviceGray")
            {
                cs = new DeviceColorSpace(colorSpaceName);
                if (colorSpaceName == "/DeviceRGB")
                {
                    state.FillColor = (PdfColor)new RgbColor();
                }
                if (colorSpaceName == "/DeviceCMYK")
                {
                    state.FillColor = (PdfColor)new CmykColor();
                }
                if (colorSpaceName == "/DeviceGray")
                {
                    state.FillColor = (PdfColor)new GrayColor();
                }
            }
            else
                if (colorSpaceName == "/Pattern")
                {
                    // A bare /Pattern operand is turned into the array [/Pattern /DeviceRGB] and
                    // wrapped in a PatternColorSpace. The fill color is not reset in this branch.
                    PdfArray colorSpace = new PdfArray();
                    colorSpace.evmelix_symbol01((PdfObject)new PdfName("/Pattern"));
                    colorSpace.evmelix_symbol01((PdfObject)new PdfName("/DeviceRGB"));
                    cs = new PatternColorSpace("", (PdfObject)colorSpace);
                }
                else //Get Resources-ColorSpace dictionary
                    if (resources != null)
                    {
                        PdfDictionary colorSpaces = resources.evmelix_symbol01("/ColorSpace", (PdfDictionary)null);
                        if (colorSpaces != null)
                        {
                            PdfObject co = colorSpaces[colorSpaceName];
                            if (co != null)
                            {
                                cs = ColorSpace.evmelix_symbol03("", co);
                            }
                        }
                    }
            state.FillColorSpace = cs;
        }

        // Set the color to use for stroking operations
        private void SC()
        {
            // Every remaining operand is parsed as a number and popped. Because ExecuteOperator
            // clears the stack after each operator, the stack holds only this instruction's
            // operands. Insert(0, ...) undoes the reversal, so "0.1 0.2 0.3 SC" yields [0.1, 0.2,
            // 0.3].
            ArrayList ar = new ArrayList();
            while (operands.Count > 0)
            {
                double i;
                bool rslt = false;
                i = NumberParser.dat((byte[])operands.Peek());

                if (rslt == true)
                {
                    break;
                }
                else
                {
                    operands.Pop();
                    ar.Insert(0, i);
                }
            }
            double[] comp = (double[])ar.ToArray(typeof(double));
            // The raw components are kept so that gs can rebuild the color later. The color itself
            // is made from the components after they pass through dcb.
            ActiveGraphicState.StrokeColorComponents = comp;
            comp = ActiveGraphicState.dcb(comp);
            ActiveGraphicState.StrokeColor = ActiveGraphicState.StrokeColorSpace.evmelix_symbol02(comp);
        }

        // Same as SC but also supports Pattern, Separation, DeviceN and ICCBased color spaces.
        private void SCN()
        {
            // Tokens that parse as invariant-culture floats are color components. The first
            // non-numeric token, such as a pattern name, is kept in pt, and a second one stops the
            // scan. Example: "0.2 0.4 0.6 /P1 SCN" sets pt to /P1 and components to [0.2, 0.4,
            // 0.6].
            ArrayList ar = new ArrayList();
            string pt = null;
            while (operands.Count > 0)
            {
                string i;
                double d;
                i = Encoding.ASCII.GetString((byte[])operands.Peek());
                if (Double.TryParse(i, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
                {
                    operands.Pop();
                    ar.Insert(0, d);
                }
                else
                {
                    if (pt != null)
                    {
                        break;
                    }
                    else
                    {
                        operands.Pop();
                        pt = i;
                    }
                }
            }
            double[] comp = (double[])ar.ToArray(typeof(double));
            // The stroke color is set only when no name operand was found. With a pattern name,
            // the stroke color and components keep their previous values.
            if (pt == null)
            {
                ActiveGraphicState.StrokeColorComponents = comp;
                comp = ActiveGraphicState.dcb(comp);
                ActiveGraphicState.StrokeColor = ActiveGraphicState.StrokeColorSpace.evmelix_symbol02(comp);
            }

        }

        // Set the color to use for non-stroking operations
        private void sc()
        {
            // Fill counterpart of SC. It pops every remaining operand as a number and keeps the
            // components in stream order.
            ArrayList ar = new ArrayList();
            while (operands.Count > 0)
            {
                double i;
                bool rslt = false;
                i = NumberParser.dat((byte[])operands.Peek());
                if (rslt == true)
                {
                    break;
                }
                else
                {
                    operands.Pop();
                    ar.Insert(0, i);
                }
            }
            double[] comp = (double[])ar.ToArray(typeof(double));
            // The raw components are stored for gs, and the fill color is built from their dcb
            // result in the current fill color space.
            ActiveGraphicState.FillColorComponents = comp;
            comp = ActiveGraphicState.dcb(comp);
            ActiveGraphicState.FillColor = ActiveGraphicState.FillColorSpace.evmelix_symbol02(comp);
        }

        // Same as SCN but for non-stroking operations
        private void scn()
        {
            // Fill counterpart of SCN. Numeric tokens become components and the first name token
            // is kept in pt.
            ArrayList ar = new ArrayList();
            string pt = null;
            while (operands.Count > 0)
            {
                string i;
                double d;
                i = Encoding.ASCII.GetString((byte[])operands.Peek());
                if (Double.TryParse(i, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
                {
                    operands.Pop();
                    ar.Insert(0, d);
                }
                else
                {
                    if (pt != null)
                    {
                        break;
                    }
                    else
                    {
                        operands.Pop();
                        pt = i;
                    }
                }
            }
            double[] comp = (double[])ar.ToArray(typeof(double));
            // A fill color is made only from purely numeric operands, so "/P1 scn" leaves the
            // current fill color as it was.
            if (pt == null)
            {
                ActiveGraphicState.FillColorComponents = comp;
                comp = ActiveGraphicState.dcb(comp);
                ActiveGraphicState.FillColor = ActiveGraphicState.FillColorSpace.evmelix_symbol02(comp);
            }
        }

        // Set line width
        private void w()
        {
            ActiveGraphicState.LineWidth = NumberParser.dat((byte[])operands.Pop());
        }

        // Set the miter limit
        private void setMiterLimit()
        {
            NumberParser.dat((byte[])operands.Pop());
        }

        // Set the line cap style
        private void J()
        {
            // The operand is truncated to an int, so 1.9 selects Round. Values other than 0, 1 and
            // 2 leave the line cap unchanged.
            int lc = (int)NumberParser.dat((byte[])operands.Pop());
            switch (lc)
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
                default:
                    break;
            }
        }

        // Set the line join style
        private void j()
        {
            // PDF join styles 0, 1 and 2 map to Miter, Round and Bevel. Any other value leaves the
            // join unchanged.
            int lj = (int)NumberParser.dat((byte[])operands.Pop());
            switch (lj)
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
                default:
                    break;
            }
        }

        // Set the line dash pattern
        private void d()
        {
            // The phase is on top, and below it is the whole bracketed dash array as one token,
            // which Tokenizer.czj parses into numbers.
            double phase = NumberParser.dat((byte[])operands.Pop());
            byte[] lengths = (byte[])operands.Pop();
            double[] arr = Tokenizer.czj(lengths);
            // A one-element array such as [3] becomes [3 3], so dashes and gaps have equal length.
            // Arrays of any other length, including empty ones, are stored unchanged.
            if (arr.Length == 1)
            {
                arr = new double[] { arr[0], arr[0] };
            }
            ActiveGraphicState.DashOffset = phase;
            ActiveGraphicState.DashPattern = arr;
        }

        //Path painting helpers

        // Stroke the path with the pen of the given graphic state
        private void StrokePath(GraphicState state, Graphics g, GraphicsPath path)
        {
            // Draws with the state's pen at its own width, without scale compensation.
            StrokePath(state, g, path, false);
        }

        // Stroke the path, optionally compensating the pen width for the current scale
        private void StrokePath(GraphicState state, Graphics g, GraphicsPath path, bool compensateScale)
        {
            // With compensation, the horizontal scale is element 0 of the transform. Widths are
            // divided by scales above 1 and multiplied by scales below 1. Example: width 2 at
            // scale 4 gives 0.5, and at scale 0.5 gives 1.
            Pen pen = state.GdiPen;
            if (compensateScale)
            {
                double scale = Math.Abs(g.Transform.Elements[0]);
                if (scale > 0)
                {
                    pen.Width = scale > 1 ? (float)(pen.Width / scale) : (float)(pen.Width * scale);
                }
            }
            g.DrawPath(pen, path);
            pen.Dispose();
        }

        // Fill the path with the non-stroking color or pattern of the given graphic state
        private void FillPath(GraphicState state, Graphics g, GraphicsPath path)
        {
            // For a pattern fill, PatternData is decoded as an image and tiled over the path. A
            // pattern without data paints nothing.
            PatternColor pattern = state.FillColor as PatternColor;
            if (pattern != null)
            {
                if (pattern.PatternData != null)
                {
                    using (MemoryStream ms = new MemoryStream(pattern.PatternData))
                    using (Bitmap tile = new Bitmap(ms))
                    using (TextureBrush brush = new TextureBrush(tile, WrapMode.Tile))
                    {
                        g.FillPath(brush, path);
                    }
                }
            }
            else if (path.PointCount > 2)
            {
                g.FillPath(state.GdiBrush, path);
            }
            else
            {
                //too few points to fill, draw it as a thin line instead
                Pen pen = new Pen(state.GdiBrush, 0f);
                g.DrawPath(pen, path);
                pen.Dispose();
            }
        }

        //Path construction operators

        // Append a rectangle to the current path as a complete subpath
        private void re()
        {
            // Operands are "x y width height re", popped in reverse.
            double height = NumberParser.dat((byte[])operands.Pop());
            double width = NumberParser.dat((byte[])operands.Pop());
            double yLowerLeftCorner = NumberParser.dat((byte[])operands.Pop());
            double xLowerLeftCorner = NumberParser.dat((byte[])operands.Pop());
            gp.StartFigure();
            // Three edges are added and CloseFigure adds the fourth. Example: "10 20 30 40 re"
            // gives corners (10,20), (40,20), (40,60) and (10,60). Negative width or height simply
            // mirrors the rectangle.
            gp.AddLine((float)xLowerLeftCorner, (float)yLowerLeftCorner, (float)(xLowerLeftCorner + width), (float)yLowerLeftCorner);
            gp.AddLine((float)(xLowerLeftCorner + width), (float)yLowerLeftCorner, (float)(xLowerLeftCorner + width), (float)(yLowerLeftCorner + height));
            gp.AddLine((float)(xLowerLeftCorner + width), (float)(yLowerLeftCorner + height), (float)xLowerLeftCorner, (float)(yLowerLeftCorner + height));
            gp.CloseFigure();
            // The current point is left at the corner (x, y + height), the end of the third edge.
            xpos = xLowerLeftCorner;
            ypos = yLowerLeftCorner + height;
        }

        // Close the current subpath
        private void h()
        {
            // Joins the figure back to its start point. xpos and ypos are not updated.
            gp.CloseFigure();
        }

        // Begin a new subpath by moving the current point to coordinates (x, y)
        private void m()
        {
            // Only the current point changes and a new figure begins. No point is added to gp, so
            // a lone move contributes nothing to the path.
            ypos = NumberParser.dat((byte[])operands.Pop());
            xpos = NumberParser.dat((byte[])operands.Pop());
            gp.StartFigure();
        }

        // Append a straight line segment from the current point to the point(x, y)
        private void l()
        {
            double y = NumberParser.dat((byte[])operands.Pop());
            double x = NumberParser.dat((byte[])operands.Pop());

            double difX = Math.Abs(x - xpos);
            double difY = Math.Abs(y - ypos);
            // A segment shorter than 0.001 on both axes gets 0.01 added to x, so GDI+ receives two
            // distinct end points. Example: "5 5 m 5 5 l" adds the line (5,5)-(5.01,5).
            if ((difX < 0.001) && (difY < 0.001))
            {
                x += 0.01f;
            }
            gp.AddLine((float)xpos, (float)ypos, (float)x, (float)y);

            xpos = x;
            ypos = y;
        }

        // Append a Bezier curve to the current path
        private void c()
        {
            // Cubic Bezier from the current point through (x1,y1) and (x2,y2) to (x3,y3), with
            // operands popped in reverse. The end point becomes the new current point.
            double y3 = NumberParser.dat((byte[])operands.Pop());
            double x3 = NumberParser.dat((byte[])operands.Pop());
            double y2 = NumberParser.dat((byte[])operands.Pop());
            double x2 = NumberParser.dat((byte[])operands.Pop());
            double y1 = NumberParser.dat((byte[])operands.Pop());
            double x1 = NumberParser.dat((byte[])operands.Pop());
            gp.AddBezier((float)xpos, (float)ypos, (float)x1, (float)y1, (float)x2, (float)y2, (float)x3, (float)y3);
            xpos = x3;
            ypos = y3;
        }

        // Append a Bezier curve to the current path
        private void v()
        {
            // The v form takes only the second control point and the end point. The current point
            // serves as the first control point.
            double y3 = NumberParser.dat((byte[])operands.Pop());
            double x3 = NumberParser.dat((byte[])operands.Pop());
            double y2 = NumberParser.dat((byte[])operands.Pop());
            double x2 = NumberParser.dat((byte[])operands.Pop());
            gp.AddBezier((float)xpos, (float)ypos, (float)xpos, (float)ypos, (float)x2, (float)y2, (float)x3, (float)y3);
            xpos = x3;
            ypos = y3;
        }

        // Append a Bezier curve to the current path
        private void y()
        {
            // The y form takes the first control point and the end point. The end point also
            // serves as the second control point.
            double y3 = NumberParser.dat((byte[])operands.Pop());
            double x3 = NumberParser.dat((byte[])operands.Pop());
            double y1 = NumberParser.dat((byte[])operands.Pop());
            double x1 = NumberParser.dat((byte[])operands.Pop());
            gp.AddBezier((float)xpos, (float)ypos, (float)x1, (float)y1, (float)x3, (float)y3, (float)x3, (float)y3);
            xpos = x3;
            ypos = y3;
        }

        //Path painting operators

        // End the path object without filling or stroking it
        private void n()
        {
            // Drops the path by replacing it. W and W* have already applied their clip, so the
            // usual "W n" sequence leaves only the clip behind.
            gp = new GraphicsPath();
        }

        // Stroke the path
        private void S()
        {
            // Strokes the open subpaths as they are and then starts a new, empty path.
            StrokePath(ActiveGraphicState, graphics, gp);
            this.gp = new GraphicsPath();
        }

        // Close and then stroke the path
        private void s()
        {
            // Closes the last subpath before stroking, so the closing segment is drawn with the
            // same joins as the rest.
            gp.CloseFigure();
            StrokePath(ActiveGraphicState, graphics, gp);
            gp = new GraphicsPath();
        }

        // Fill the path, using the nonzero winding number rule to determine the region to fill
        private void f()
        {
            // The nonzero winding rule maps to GDI+ FillMode.Winding, and even-odd in f* maps to
            // Alternate.
            gp.FillMode = FillMode.Winding;
            FillPath(ActiveGraphicState, graphics, gp);
            gp = new GraphicsPath();
        }

        // Fill the path, using the even-odd rule to determine the region to fill
        private void fStar()
        {
            gp.FillMode = FillMode.Alternate;
            FillPath(ActiveGraphicState, graphics, gp);
            gp = new GraphicsPath();
        }

        // Fill and then stroke the path, using the nonzero winding number rule
        private void B()
        {
            // Fill is done before stroke on the same path, so the stroke is painted on top of the
            // fill's edge.
            gp.FillMode = FillMode.Winding;
            FillPath(ActiveGraphicState, graphics, gp);
            StrokePath(ActiveGraphicState, graphics, gp);
            gp = new GraphicsPath();
        }

        // Fill and then stroke the path, using the even-odd rule
        private void BStar()
        {
            gp.FillMode = FillMode.Alternate;
            FillPath(ActiveGraphicState, graphics, gp);
            StrokePath(ActiveGraphicState, graphics, gp);
            gp = new GraphicsPath();
        }

        // Close, fill, and then stroke the current path
        private void b()
        {
            // Same as B but closes the last subpath first, so the closing edge is both filled and
            // stroked.
            gp.CloseFigure();
            gp.FillMode = FillMode.Winding;
            FillPath(ActiveGraphicState, graphics, gp);
            StrokePath(ActiveGraphicState, graphics, gp);
            gp = new GraphicsPath();
        }

        // Close, fill, and then stroke the current path
        private void bStar()
        {
            // Even-odd counterpart of b: close, fill with Alternate, then stroke.
            gp.CloseFigure();
            gp.FillMode = FillMode.Alternate;
            FillPath(ActiveGraphicState, graphics, gp);
            StrokePath(ActiveGraphicState, graphics, gp);
            gp = new GraphicsPath();
        }

        // Modify the current clipping path by intersecting it with the current path
        private void W()
        {
            // The clip is applied at once, before any painting operator runs, and intersected with
            // the existing clip.
            gp.FillMode = FillMode.Winding;
            // The state is saved first so that a clip whose bounds have zero width or height can
            // be undone. Otherwise the saved state stays unrestored, and the surrounding Q restore
            // returns the clip to its earlier value.
            GraphicsState state = graphics.Save();
            graphics.SetClip(gp, CombineMode.Intersect);
            RectangleF tmp = graphics.ClipBounds;
            if (tmp.Width == 0 || graphics.ClipBounds.Height == 0)
            {
                graphics.Restore(state);
            }
        }

        // Modify the current clipping path by intersecting it with the current path, using the even-odd rule
        private void WStar()
        {
            // Even-odd clip without the empty-bounds check that W performs.
            gp.FillMode = FillMode.Alternate;
            graphics.SetClip(gp, CombineMode.Intersect);
        }

        //Text-positioning operators

        // Move to the start of the next line, offset from the start of the current line by (tx, ty)
        private void Td()
        {
            // Operands are "tx ty Td", popped in reverse.
            double ty = NumberParser.dat((byte[])operands.Pop());
            double tx = NumberParser.dat((byte[])operands.Pop());
            // Resetting to baseTransform removes any advance ShowText added since the last
            // positioning, so the offset is measured from the start of the current line. Example:
            // after "100 700 Td", "0 -14 Td" puts the line at (100, 686) in the BT-time space.
            graphics.Transform = baseTransform;
            // The text matrix and the graphics transform are moved by the same prepended
            // translation, and the result becomes the new line start.
            ActiveGraphicState.TextMatrix.Translate((float)tx, (float)ty, MatrixOrder.Prepend);
            graphics.TranslateTransform((float)tx, (float)ty, MatrixOrder.Prepend);
            baseTransform = graphics.Transform;

        }

        // Set the character spacing, Tc, to charSpace, which is a number expressed in unscaled text space units.
        private void Tc()
        {
            // Stored in unscaled text space units. ShowText turns it into glyph units by
            // multiplying by 1000 / FontSize, so Tc 1 at size 10 adds 100 units per glyph.
            double charSpacing = NumberParser.dat((byte[])operands.Pop());
            ActiveGraphicState.CharSpacing = charSpacing;
        }

        // Set the word spacing, Tw, to wordSpace, which is a number expressed in unscaled text space units.
        private void Tw()
        {
            // Word spacing is applied by ShowText only to byte 32 in simple fonts, scaled like Tc.
            double wordSpacing = NumberParser.dat((byte[])operands.Pop());
            ActiveGraphicState.WordSpacing = wordSpacing;
        }

        // Set the horizontal scaling, Th, to (scale / 100).
        private void Tz()
        {
            // Stored as a percentage. ShowText divides it by 100 when turning the advance into
            // text space.
            double scale = NumberParser.dat((byte[])operands.Pop());
            ActiveGraphicState.TextScaling = scale;
        }

        // Set the text leading, Tl, to leading, which is a number expressed in unscaled text space units. 
        // This value indicates the vertical distance between the baselines of adjacent lines of text.
        private void TL()
        {
            // Read by T*, and by the ' and " operators through T*, as the downward step to the
            // next line.
            double leading = NumberParser.dat((byte[])operands.Pop());
            ActiveGraphicState.TextLeading = leading;
        }

        // Set the text rise, Ts, to rise, which is a number expressed in unscaled text space units.
        private void Ts()
        {
            double rise = NumberParser.dat((byte[])operands.Pop());
            ActiveGraphicState.TextRise = rise;
        }

        // Set the text rendering mode, Tmode, to render, which is an integer
        private void Tr()
        {
            // The numeric operand is truncated to an int and cast to the rendering-mode enum.
            double mode = NumberParser.dat((byte[])operands.Pop());
            ActiveGraphicState.TextRenderingMode = (TextRenderingMode)(int)mode;
        }

        // Set the text font, Tf, to font and the text font size, Tfs, to size. font shall be the name of a font resource in the Font subdictionary of the current resource dictionary.
        private void Tf()
        {
            // Operands are "/Name size Tf": the size is on top and the font resource name is below
            // it.
            double size = NumberParser.dat((byte[])operands.Pop());
            string fontLabel = Encoding.ASCII.GetString((byte[])operands.Pop());
            //get Resources-Font dictionary
            FontData fontData = null;
            if (resources != null)
            {
                PdfDictionary fonts = resources.evmelix_symbol01("/Font", (PdfDictionary)null);
                if (fonts != null)
                {
                    //get font dictionary
                    PdfDictionary df = fonts.evmelix_symbol01(fontLabel, (PdfDictionary)null);
                    if (df != null)
                    {
                        // When the resources, the /Font dictionary or the named entry is missing,
                        // FontData stays null. ShowText then returns without painting anything.
                        fontData = FontData.evmelix_symbol01(df,false);
                    }
                }
            }
            ActiveGraphicState.FontData = fontData;
            ActiveGraphicState.FontSize = size;
            ActiveGraphicState.FontLabel = fontLabel;
        }

        // Move to the start of the next line, 
        // offset from the start of the current line by (tx , ty ). tx and ty are numbers 
        // expressed in unscaled text space units.
        private void TD()
        {
            // Same move as Td, but it also sets the leading to -ty. Example: "0 -12 TD" moves down
            // 12 units and sets TL to 12.
            double ty = NumberParser.dat((byte[])operands.Pop());
            double tx = NumberParser.dat((byte[])operands.Pop());
            graphics.Transform = baseTransform;
            ActiveGraphicState.TextMatrix.Translate((float)tx, (float)ty, MatrixOrder.Prepend);
            graphics.TranslateTransform((float)tx, (float)ty, MatrixOrder.Prepend);
            ActiveGraphicState.TextLeading = -ty;
            baseTransform = graphics.Transform;
        }

        // Move to the start of the next line. 
        // This operator has the same effect as the code
        //     0 -Tl Td
        private void TStar()
        {
            // Acts as "0 -TL Td". It starts from the line start in baseTransform and moves down by
            // the stored leading.
            graphics.Transform = baseTransform;
            ActiveGraphicState.TextMatrix.Translate(0, (float)-ActiveGraphicState.TextLeading, MatrixOrder.Prepend);
            graphics.TranslateTransform(0, (float)-ActiveGraphicState.TextLeading, MatrixOrder.Prepend);
            baseTransform = graphics.Transform;
        }

        //Text-showing operators

        // Show a text string
        private void Tj()
        {
            // With no operand nothing is shown. With one operand it is the string token itself.
            if (operands.Count > 0)
            {
                byte[] text = null;
                if (operands.Count == 1)
                {
                    text = (byte[])operands.Pop();
                }
                else
                {
                    // Several operands are joined in stream order, from the bottom of the stack to
                    // the top. A ')' byte is written after the first piece, and each later piece
                    // is preceded by a space.
                    MemoryStream ms = new MemoryStream();
                    Object[] arr = operands.ToArray();
                    for (int i = arr.Length - 1; i >= 0; i--)
                    {
                        text = (byte[])arr[i];
                        if (i == arr.Length - 1)
                        {
                            ms.Write(text, 0, text.Length);
                            ms.WriteByte((byte)')');
                        }
                        else
                        {
                            ms.WriteByte((byte)' ');
                            ms.Write(text, 0, text.Length);
                        }
                    }
                    text = ms.ToArray();
                    ms.Dispose();
                }
                ShowText(text);
            }
        }

        // Show one or more text strings, allowing individual glyph positioning
        private void TJ()
        {
            // The TJ array reaches here as one bracketed token. ShowText splits it into strings
            // and numbers.
            byte[] text = (byte[])operands.Pop();
            ShowText(text);
        }

        private void ShowText(byte[] text)
        {
            // Computes the total advance of the text in glyph units (thousandths of text space),
            // paints a filled rectangle of that width at the text origin, and moves the origin
            // past it.
            GraphicState state = this.ActiveGraphicState;
            FontData font = state.FontData;
            // Returns before any work when there is no font or the size is 0, which also keeps the
            // spacing terms below from dividing by zero.
            if (font == null || state.FontSize == 0)
            {
                return;
            }
            const double charglypeWidth = 1000;
            bool vertical = (font.FontEncoding == FontEncoding.IdentityVEncoding);
            ArrayList strings = null;
            // A token starting with '[' is a TJ array and is split by Tokenizer.czi. Otherwise the
            // whole token is one string element.
            if (text[0] == '[')
            {
                strings = Tokenizer.czi(text);
            }
            else
            {
                strings = new ArrayList();
                strings.Add(text);
            }
            //specifes relative distance between rendering of two characters in horizontal. and vertical writing mode.
            double tx = 0.0;
            double ty = 0.0;
            double dy = -1000.0;
            // Vertical writing (Identity-V encoding) starts from these offsets and moves ty down
            // 1000 units per glyph instead of advancing tx.
            if (vertical)
            {
                tx = -500.0;
                ty = -880.0;
            }
            double widthX = 0;
            for (int i = 0; i < strings.Count; i++)
            {
                text = (byte[])strings[i];
                // Numeric TJ elements are adjustments in thousandths and are subtracted from the
                // advance. Example: [(A) 120 (B)] shifts B 120 units left.
                if (Tokenizer.czl(text) == TokenType.Number)
                {
                    double adj = Tokenizer.czn(text);
                    tx -= adj;
                }
                else
                {
                    if (font.IsComposite)
                    {
                        int cc = 0;
                        // Composite fonts read two-byte big-endian codes starting after the
                        // leading delimiter byte. Example: a 6-byte token gives textLength 5, so j
                        // is 1 and 3 and the codes come from bytes 1-2 and 3-4.
                        int textLength = ((text.Length % 2) == 0 ? text.Length - 1 : text.Length);
                        for (int j = 1; j < textLength; j += 2)
                        {
                            cc = text[j] * 256 + text[j + 1];
                            if (font.CidWidths != null)
                            {
                                // Widths are looked up under the key "CID:" plus the decimal code.
                                // A missing table or entry falls back to 1000 units.
                                string key = "CID:" + cc.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                if (font.CidWidths[key] != null)
                                {
                                    widthX = (double)font.CidWidths[key];
                                }
                                else
                                {
                                    widthX = charglypeWidth;
                                }
                            }
                            else
                            {
                                widthX = charglypeWidth;
                            }

                            // Character spacing is converted from text space to glyph units by
                            // 1000 / FontSize before it is added to each glyph's width.
                            widthX += state.CharSpacing * charglypeWidth / state.FontSize;
                            if (vertical)
                            {
                                ty += dy;

                            }
                            else
                            {
                                tx += widthX;
                            }
                        }
                    }
                    else
                    {
                        // Simple fonts index the Widths table by each byte from index 1 onward,
                        // skipping the leading delimiter byte.
                        for (int j = 1; j < text.Length; j++)
                        {
                            widthX = font.Widths[text[j]];

                            widthX += state.CharSpacing * charglypeWidth / state.FontSize;
                            if (text[j] == 32)
                            {
                                widthX += state.WordSpacing * charglypeWidth / state.FontSize;
                            }
                            if (vertical)
                            {
                                ty += dy;
                            }
                            else
                            {
                                tx += widthX;
                            }
                        }
                    }
                }
            }

            // Converts the advance to text space as tx * FontSize / 1000 * Tz / 100, with a height
            // of 0.4 * FontSize. Example: two 500-unit glyphs at size 12 and Tz 100 give a 12 by
            // 4.8 rectangle.
            RectangleF rect = new RectangleF(0, 0, (float)(tx * (state.FontSize / charglypeWidth) * (state.TextScaling / 100.0)), (float)((charglypeWidth * 0.4) * (state.FontSize / charglypeWidth)));//calculate y, wiith and height
            graphics.FillRectangle(state.GdiBrush, rect);
            if (!vertical)
            {
                // Moving the origin lets the next show on the same line start after this one. The
                // next Td, TD, T* or Tm discards the move by resetting to baseTransform.
                graphics.TranslateTransform((float)(tx * (state.FontSize / charglypeWidth) * (state.TextScaling / 100.0)), 0, MatrixOrder.Prepend);
            }
        }

        // Begin an inline image object
        private void BI()
        {
        }

        // End a text object, discarding the text matrix
        private void ET()
        {
            // Returns to the GDI+ state and transform saved by BT, which discards every transform
            // made by Tm, Td and ShowText inside the text object.
            graphics.Restore(ActiveGraphicState.GdiGraphicState);
            graphics.Transform = ActiveGraphicState.GdiMatrix;
            this.ActiveGraphicState.GdiGraphicState = null;
        }

        //text object operator

        // Begin a text object, initializing the text matrix, Tm, and the text line matrix, Tlm, to the identity matrix.
        private void BT()
        {
            // Stores the pre-text GDI+ state and transform on the active state for ET and Tm, and
            // makes the current transform the base for the first Td.
            GraphicState state = this.ActiveGraphicState;
            state.GdiGraphicState = graphics.Save();
            state.GdiMatrix = graphics.Transform;
            baseTransform = graphics.Transform;
        }


        // Set the text matrix, Tm,and the text line matrix,Tlm,to the matrix
        private void Tm()
        {
            // Operands "a b c d e f Tm" are popped in reverse.
            double[] matrix = new double[6];
            matrix[5] = NumberParser.dat((byte[])operands.Pop());
            matrix[4] = NumberParser.dat((byte[])operands.Pop());
            matrix[3] = NumberParser.dat((byte[])operands.Pop());
            matrix[2] = NumberParser.dat((byte[])operands.Pop());
            matrix[1] = NumberParser.dat((byte[])operands.Pop());
            matrix[0] = NumberParser.dat((byte[])operands.Pop());
            ActiveGraphicState.TextMatrix = new Matrix((float)matrix[0], (float)matrix[1], (float)matrix[2], (float)matrix[3], (float)matrix[4], (float)matrix[5]);
            // The transform is rebuilt from the one saved at BT, so Tm is absolute within the text
            // object, unlike the relative Td. Example: "1 0 0 1 72 720 Tm" puts the origin at (72,
            // 720) in the BT-time space whatever Td came before.
            graphics.Transform = ActiveGraphicState.GdiMatrix;
            graphics.MultiplyTransform(ActiveGraphicState.TextMatrix, MatrixOrder.Prepend);
            baseTransform = graphics.Transform;
        }

        // Move to the next line and show a text string
        private void Tnl()
        {
            // The ' operator: the string is popped before T* runs, and it is then shown on the new
            // line.
            byte[] text = (byte[])operands.Pop();
            TStar();
            ShowText(text);
        }

        // Set the word and character spacing, move to the next line and show a text string
        private void Tnls()
        {
            // The " operator takes "aw ac string": the string is on top, then character spacing,
            // then word spacing. Both are stored before the line move and show.
            byte[] text = (byte[])operands.Pop();
            double charspacing = NumberParser.dat((byte[])operands.Pop());
            double wordspacing = NumberParser.dat((byte[])operands.Pop());
            ActiveGraphicState.WordSpacing = wordspacing;
            ActiveGraphicState.CharSpacing = charspacing;
            TStar();
            ShowText(text);
        }
        //miscellaneous

        // Invoke the named XObject.
        private void Do()
        {
            // The operand is the XObject resource name. Entries that are not stream objects are
            // ignored.
            string xObject = Encoding.ASCII.GetString((byte[])operands.Pop());
            //get XObject from page resources
            if (resources != null)
            {
                PdfDictionary xObjects = resources.evmelix_symbol01("/XObject", (PdfDictionary)null);
                if (xObjects != null)
                {
                    StreamFilter decoddedStream = xObjects[xObject] as StreamFilter;
                    if (decoddedStream != null)
                    {
                        string subtype = decoddedStream.Dictionary.evmelix_symbol01("/Subtype", "");
                        // Only /Subtype /Form is rendered as nested content. Any other subtype,
                        // including a missing one read as "", goes to the image path.
                        if (subtype == "/Form")
                        {
                            RenderFormXObject(decoddedStream);
                        }
                        else
                        {
                            DrawImageXObject(decoddedStream);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method renderes the form XObject
        /// </summary>
        /// <param name="decoddedStream">XObject data</param>
        private void RenderFormXObject(StreamFilter decoddedStream)
        {
            //Check if OC (Optional Content element) exists and visibility (also in viewer)
            PdfDictionary ocEl = decoddedStream.Dictionary.evmelix_symbol01("/OC", (PdfDictionary)null);
            // The optional-content entry may be a single OCG or an OCMD. For an OCMD, the first
            // element of /OCGs is used (its stream dictionary or the dictionary itself), or /OCGs
            // read as a single dictionary.
            if (ocEl != null)
            {
                string ocType = ocEl.evmelix_symbol01("/Type", "");
                PdfDictionary ocgEntry = null;
                if (ocType == "/OCG")
                {
                    ocgEntry = ocEl;
                }
                else if (ocType == "/OCMD")
                {
                    //get the first OCG in OCGs array
                    PdfArray ocgsArray = ocEl["/OCGs"] as PdfArray;
                    if (ocgsArray != null && ocgsArray.Length > 0)
                    {                        
                        StreamFilter ocgStream = ocgsArray[0] as StreamFilter;
                        ocgEntry = ocgStream != null ? ocgStream.Dictionary : ocgsArray[0] as PdfDictionary;
                    }
                    else
                    {
                        ocgEntry = ocEl.evmelix_symbol01("/OCGs", (PdfDictionary)null);
                    }
                }
                    //check for usage for print dictionary
                if (ocgEntry != null)
                {
                    PdfDictionary usage = ocgEntry.evmelix_symbol01("/Usage", (PdfDictionary)null);
                    if (usage != null)
                    {
                        PdfDictionary print = usage.evmelix_symbol01("/Print", (PdfDictionary)null);
                        if (print != null)
                        {
                            // PrintState /OFF hides the form only when printing, and ViewState
                            // /OFF hides it only when not printing. ToLower makes the comparison
                            // case-insensitive. An entry without /Usage is rendered.
                            string printS = print.evmelix_symbol01("/PrintState", "");
                            if (printS.ToLower() == "/off" && isPrinting == true)
                            {
                                return;
                            }
                        }
                        PdfDictionary view = usage.evmelix_symbol01("/View", (PdfDictionary)null);
                        if (view != null)
                        {
                            string viewS = view.evmelix_symbol01("/ViewState", "");
                            if (viewS.ToLower() == "/off" && isPrinting == false)
                            {
                                return;
                            }
                        }

                    }

                }
            }
            //set arguments
            double[] Bbox = (decoddedStream.Dictionary["/BBox"] as PdfArray).cya();
            // /Matrix defaults to identity, and /BBox is read as an array of four numbers.
            double[] matrix = { 1, 0, 0, 1, 0, 0 };
            PdfArray arr = decoddedStream.Dictionary["/Matrix"] as PdfArray;
            if (arr != null)
            {
                matrix = arr.cya();
            }       
            // The form stream is decoded using its /Filter read as a name string, and the form's
            // /Resources are merged with the parent resources before rendering.
            byte[] stream = StreamDecoder.evmelix_symbol00(decoddedStream.Stream, decoddedStream.Dictionary.evmelix_symbol01("/Filter", ""));
            PdfDictionary resources1 = ResourceMerger.evmelix_symbol00(decoddedStream.Dictionary.evmelix_symbol01("/Resources", (PdfDictionary)null), resources);
            // Saving the state lets the form's matrix and BBox clip be undone by the Restore at
            // the end.
            GraphicsState state = graphics.Save();
            //SetMatrix concat matrix to CTM
            Matrix m = new Matrix((float)matrix[0], (float)matrix[1], (float)matrix[2], (float)matrix[3], (float)matrix[4], (float)matrix[5]);
            graphics.MultiplyTransform(m, MatrixOrder.Prepend);
            //SetDimension
            RectangleF rect = new RectangleF((float)Bbox[0], (float)Bbox[1], (float)(Bbox[2] - Bbox[0]), (float)(Bbox[3] - Bbox[1]));
            graphics.SetClip(rect, CombineMode.Intersect);
            double tr = 1.0;
            //approximate the Multiply blend mode with half transparency
            if (ActiveGraphicState.BlendMode == "/Multiply")
            {
                tr = 0.5;
            }
            // The nested renderer draws straight onto the same Graphics, so it inherits the
            // transform and clip set above.
            ContentStreamRenderer p1 = new ContentStreamRenderer(stream, resources1, globalCache, graphics, tr, ActiveGraphicState.StrokeAdjustment, true, isPrinting);
            p1.dgg();
            graphics.ResetClip();
            graphics.Restore(state);
        }

        /// <summary>
        /// This method renderes the Image XObject
        /// </summary>
        /// <param name="decoddedStream">XObject data</param>
        private void DrawImageXObject(StreamFilter decoddedStream)
        {
            // /Width and /Height come from the dictionary, each defaulting to 1. They are the
            // image's declared size, not the decoded bitmap's.
            int width = decoddedStream.Dictionary.evmelix_symbol01("/Width", 1);
            int height = decoddedStream.Dictionary.evmelix_symbol01("/Height", 1);

            bool imageMask = false;
            ImageDecoder imageDecoder = new ImageDecoder(decoddedStream);
            int s_mask_objectId = -1;
            Bitmap bmp = imageDecoder.evmelix_symbol00(out imageMask, true, out s_mask_objectId);
            // A positive soft-mask object id from the decoder is passed through the error event as
            // the status value. A handler that sets Cancel stops the image, because abortRendering
            // is tested next.
            if (s_mask_objectId > 0)
            {

                evmelix_symbol00((RenderingStatus)s_mask_objectId);
            }
            decoddedStream.Dictionary.evmelix_symbol01("/BitsPerComponent", imageMask ? 1 : 8);

            if (bmp != null && abortRendering == false)
            {
                string interpolate = decoddedStream.Dictionary.evmelix_symbol01("/Interpolate", "");
                int imgWidth = bmp.Width;
                int imgHeight = bmp.Height;
                // Transforming (0,0) and (1,1) gives how many device units one user unit spans.
                // The image fills the unit square, so this is its rendered size.
                PointF[] testPP = new PointF[2] { new PointF(0, 0), new PointF(1, 1) };
                graphics.Transform.TransformPoints(testPP);
                double cWid = Math.Abs(testPP[1].X - testPP[0].X);
                double cHeg = Math.Abs(testPP[1].Y - testPP[0].Y);
                //calculate pixel per inch
                double pPI_width = Math.Abs(72 * width / cWid); //pixel per inch
                double pPI_height = Math.Abs(72 * height / cHeg); //pixel per inch
                //
                if (imageMask == true)
                {
                    // For indexed mask bitmaps, palette entries 0 and 1 whose red value is 0 are
                    // replaced with the fill color. The palette is read and assigned back, because
                    // changes to the copy take effect only on assignment.
                    if (bmp.PixelFormat == PixelFormat.Format1bppIndexed
                        || bmp.PixelFormat == PixelFormat.Format4bppIndexed
                        || bmp.PixelFormat == PixelFormat.Format8bppIndexed)
                    {
                        ColorPalette colorPal = bmp.Palette;
                        if (colorPal.Entries.Length > 1)
                        {
                            if (colorPal.Entries[0].R == 0)
                                colorPal.Entries[0] = ActiveGraphicState.FillColor.evmelix_symbol00();
                            if (colorPal.Entries[1].R == 0)
                                colorPal.Entries[1] = ActiveGraphicState.FillColor.evmelix_symbol00();
                        }
                        bmp.Palette = colorPal;
                    }
                    // For 32-bit ARGB masks, each pixel's first byte (blue, since GDI+ stores BGRA
                    // in memory) is tested. Pixels where it is 0 become opaque fill color, and all
                    // others become fully transparent.
                    if (bmp.PixelFormat == PixelFormat.Format32bppArgb)
                    {
                        Rectangle rect = new Rectangle(0, 0, imgWidth, imgHeight);
                        BitmapData bd = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
                        byte[] data = new byte[bd.Stride * imgHeight];
                        Marshal.Copy(bd.Scan0, data, 0, data.Length);
                        Color fillColor = ActiveGraphicState.FillColor.evmelix_symbol00();
                        for (int y = 0; y < imgHeight; y++)
                        {
                            for (int x = 0; x < imgWidth; x++)
                            {
                                if (data[y * bd.Stride + x * 4] == 0)
                                {
                                    data[y * bd.Stride + x * 4] = fillColor.B;
                                    data[y * bd.Stride + x * 4 + 1] = fillColor.G;
                                    data[y * bd.Stride + x * 4 + 2] = fillColor.R;
                                    data[y * bd.Stride + x * 4 + 3] = 255;
                                }
                                else
                                {
                                    data[y * bd.Stride + x * 4 + 3] = 0;
                                }
                            }
                        }
                        Marshal.Copy(data, 0, bd.Scan0, data.Length);
                        bmp.UnlockBits(bd);
                    }
                }
                //
                InterpolationMode preInterpolationMode = graphics.InterpolationMode;
                // High-quality bicubic is the default. /Interpolate false lowers it to bilinear,
                // and when both resolutions are under 96 nearest neighbour keeps the pixels sharp.
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                if (interpolate == "false")
                {
                    graphics.InterpolationMode = InterpolationMode.Bilinear;
                }
                // nearest neighbour is better for low resolution images (e.g. pixelart)
                if (pPI_width < 96f & pPI_height < 96f)
                {
                    graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                }
                //
                if (pPI_width > (2 * graphics.DpiX) | pPI_height > (2 * graphics.DpiY))
                { // downscale large images to twice the output resolution before drawing
                    // Downscaling happens only when a resolution exceeds twice the device DPI and
                    // the declared size is over 2000 pixels. The target is about twice the device
                    // resolution, at least 1 pixel. Example: 4000 px at 600 ppi on 96 DPI gives
                    // (int)(640.5) * 2 = 1280.
                    if (width > 2000 | height > 2000)
                    {
                        int nl_width = (int)(imgWidth * graphics.DpiX / pPI_width + 0.5d) * 2;
                        if (nl_width < 1) //don't allow to shrink the width under 1 px
                            nl_width = 1;
                        int nl_height = (int)(imgHeight * graphics.DpiY / pPI_height + 0.5d) * 2;
                        if (nl_height < 1) //don't allow to shrink the height under 1 px
                            nl_height = 1;
                        Bitmap bmp2 = new Bitmap(nl_width, nl_height, PixelFormat.Format32bppArgb);
                        Graphics g = Graphics.FromImage(bmp2);
                        g.InterpolationMode = InterpolationMode.Bicubic;
                        g.DrawImage(bmp, 0, 0, nl_width, nl_height);
                        g.Dispose();
                        bmp.Dispose();
                        bmp = bmp2;
                        imgWidth = nl_width;
                        imgHeight = nl_height;
                    }
                }
                //
                RectangleF vrect = new RectangleF(0, 0, imgWidth, imgHeight);
                RectangleF vrect2 = new RectangleF(0, 1, 1, -1);
                // For a one-pixel-high or one-pixel-wide image, it is drawn into the parallelogram
                // (0,1), (1,1), (0,0). TileFlipXY makes edge interpolation sample mirrored copies
                // of the image instead of empty space.
                if (decoddedStream.Dictionary.evmelix_symbol01("/Height", 1) == 1 | decoddedStream.Dictionary.evmelix_symbol01("/Width", 1) == 1)
                {
                    PointF p01 = new PointF(0, 1);
                    PointF p02 = new PointF(1, 1);
                    PointF p03 = new PointF(0, 0);
                    PointF[] p04 = { p01, p02, p03 };

                    ImageAttributes iAttr = new ImageAttributes();
                    iAttr.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(bmp, p04, vrect, GraphicsUnit.Pixel, iAttr);
                    iAttr.Dispose();
                }
                else
                {
                    graphics.DrawImage(bmp, vrect2, vrect, GraphicsUnit.Pixel);
                }
                // The previous interpolation mode is restored, so image settings do not affect
                // later drawing.
                graphics.InterpolationMode = preInterpolationMode;
                bmp.Dispose();
            }
            imageDecoder.Dispose();
        }

        /// <summary>
        /// Abbreviated filter names that inline images may use. ExpandFilterName maps them to the
        /// full names.
        /// </summary>
        string ASCIIHexDecode = "/AHx";
        string ASCII85Decode = "/A85";
        string LZWDecode = "/LZW";
        string FlateDecode = "/Fl";
        string RunLengthDecode = "/RL";
        string CCITTFaxDecode = "/CCF";
        string DCTDecode = "/DCT";

        /// <summary>
        /// Returns the full filter name for either the full or the abbreviated spelling, or null
        /// for any other name.
        /// </summary>
        private string ExpandFilterName(string filterName)
        {
            string result = null;
            if (filterName == "/ASCIIHexDecode" || filterName == ASCIIHexDecode)
            {
                result = "/ASCIIHexDecode";
            }
            if (filterName == "/ASCII85Decode" || filterName == ASCII85Decode)
            {
                result = "/ASCII85Decode";
            }
            if (filterName == "/LZWDecode" || filterName == LZWDecode)
            {
                result = "/LZWDecode";
            }
            if (filterName == "/FlateDecode" || filterName == FlateDecode)
            {
                result = "/FlateDecode";
            }
            if (filterName == "/RunLengthDecode" || filterName == RunLengthDecode)
            {
                result = "/RunLengthDecode";
            }
            if (filterName == "/CCITTFaxDecode" || filterName == CCITTFaxDecode)
            {
                result = "/CCITTFaxDecode";
            }
            if (filterName == "/DCTDecode" || filterName == DCTDecode)
            {
                result = "/DCTDecode";
            }
            return result;
        }

        // Begin the body of an in line image object
        private void ID()
        {
            // The stack holds the key and value tokens between BI and ID. They are rebuilt oldest
            // first as "<< k v ... >>" with a space after each, and parsed into a dictionary that
            // replaces them.
            object[] arr = operands.ToArray();
            // Four bytes for the two "<<" and ">>" pairs, plus each token and its space. Example:
            // tokens /W and 4 give 4 + 3 + 2 = 9 bytes, "<</W 4 >>".
            int dicLength = 4;
            for (int i = arr.Length - 1; i >= 0; i--)
            {
                byte[] data = (byte[])arr[i];
                dicLength = dicLength + data.Length + 1;
            }
            byte[] dicEl = new byte[dicLength];
            dicEl[0] = (byte)'<';
            dicEl[1] = (byte)'<';
            int cc = 2;
            for (int i = arr.Length - 1; i >= 0; i--)
            {
                byte[] data = (byte[])arr[i];
                Array.Copy(data, 0, dicEl, cc, data.Length);
                cc += data.Length;
                dicEl[cc] = (byte)' ';
                cc++;
            }
            dicEl[cc] = (byte)'>';
            dicEl[cc + 1] = (byte)'>';
            PdfParser pdfh = new PdfParser();
            PdfDictionary tokn = (PdfDictionary)pdfh.evmelix_symbol01(dicEl, 0, 0, true);
            operands.Clear();
            operands.Push(tokn);
        }

        private void ReadInlineImageData(PdfDictionary atg, byte[] data, ref int index)
        {
            // The filter, from /Filter or else /F, is only used to spot ASCII85 data, which has
            // its own end condition below.
            string fil = atg.evmelix_symbol01("/Filter", "").ToLower();
            if (fil.Length == 0)
            {
                fil = atg.evmelix_symbol01("/F", "").ToLower();
            }
            bool isAscii85 = (fil == "/ascii85decode" || fil == "/a85");
            // Steps over one byte after the ID operator before the data begins.
            index = index + 1;
            int cc = index;
            int c02 = index;//lastIndex
            while (index < data.Length - 1)
            {
                // "EI" counts as the end only when preceded by LF (with an optional CR before it,
                // which is also excluded), by CR, or by a space. An "EI" inside binary data with
                // any other preceding byte is skipped.
                if (data[index] == 'E' && data[index + 1] == 'I')
                {
                    if (data[index - 1] == 0x0A)
                    {
                        if (data[index - 2] == 0x0D)
                        {
                            c02 = index - 2;
                            break;
                        }
                        else
                        {
                            c02 = index - 1;
                            break;
                        }
                    }
                    else if (data[index - 1] == 0x0D)
                    {
                        c02 = index - 1;
                        break;
                    }
                    else if (data[index - 1] == ' ')
                    {
                        // For ASCII85 data, a space before "EI" ends the data only when it follows
                        // the '>' end marker.
                        if (isAscii85 == false || data[index - 2] == 0x3E)
                        {
                            //with the ascii85 filter a white-space character alone does not end the data, it must follow the '>' end marker.
                            c02 = index - 1;
                            break;
                        }
                    }
                }
                index = index + 1;
            }
            // The data is the bytes from the first data byte up to the end-of-line or space found.
            // index stays on the 'E', so the tokenizer reads EI next. If no "EI" is found, c02
            // equals cc and the data is empty.
            byte[] st = new byte[c02 - cc];
            Array.Copy(data, cc, st, 0, st.Length);
            operands.Push(st);
        }

        // End an inline image object and draw it

        private void EI()
        {
            //inline images - { BI ImageParameters ID ImageBinary EI } 
            byte[] imgData = (byte[])operands.Pop();
            //
            PdfDictionary imgParams = (PdfDictionary)operands.Pop();//image parameters
            //
            StreamFilter st02 = ConvInlineImage(imgParams, imgData);

            // The converted inline image takes the same decoding and drawing path as an image
            // XObject.
            DrawImageXObject(st02);
        }

        private StreamFilter ConvInlineImage(PdfDictionary rawParam, byte[] rawData)
        {
            // Builds an image stream dictionary from inline parameters. Each abbreviated key is
            // read first and the full key is the fallback, and only keys that were found are
            // written.
            PdfDictionary convParam = new PdfDictionary(); //convertedParams
            int bpcInt = rawParam.evmelix_symbol01("/BPC", -1);
            if (bpcInt == -1)
            {
                bpcInt = rawParam.evmelix_symbol01("/BitsPerComponent", -1);
            }
            if (bpcInt != -1)
            {
                convParam.cyp("/BitsPerComponent", bpcInt);
            }
            //
            //ColorSpace - object color space
            string colorSpc = rawParam.evmelix_symbol01("/CS", "");
            if (colorSpc == "")
            {
                colorSpc = rawParam.evmelix_symbol01("/ColorSpace", "");
            }
            if (colorSpc != "")
            {
                // The abbreviations /G, /RGB and /CMYK become device space names. Any other name
                // is looked up in the resources' /ColorSpace dictionary and copied only if found.
                bool enumFound = false;
                if (colorSpc == "/G")
                {
                    colorSpc = "/DeviceGray";
                    enumFound = true;
                }
                if (colorSpc == "/RGB")
                {
                    colorSpc = "/DeviceRGB";
                    enumFound = true;
                }
                if (colorSpc == "/CMYK")
                {
                    colorSpc = "/DeviceCMYK";
                    enumFound = true;
                }
                if (enumFound == true)
                {
                    convParam.cyr("/ColorSpace", colorSpc);
                }
                else
                {
                    PdfDictionary colorSpaces = resources.evmelix_symbol01("/ColorSpace", (PdfDictionary)null);
                    if (colorSpaces != null)
                    {
                        PdfObject colorspc = colorSpaces[colorSpc];
                        if (colorspc != null)
                        {
                            convParam["/ColorSpace"] = colorspc;
                        }
                    }
                }
            }
            //decode
            PdfArray decodeEl = rawParam["/D"] as PdfArray;
            if (decodeEl == null)
            {
                decodeEl = rawParam["/Decode"] as PdfArray;
            }
            if (decodeEl != null)
            {
                convParam["/Decode"] = (PdfObject)decodeEl;
            }
            //
            //DecodeParms
            PdfDictionary dcPmsEl = rawParam["/DP"] as PdfDictionary;
            if (dcPmsEl == null)
            {
                dcPmsEl = rawParam["/DecodeParms"] as PdfDictionary;
            }
            if (dcPmsEl != null)
            {
                convParam["/DecodeParms"] = (PdfObject)dcPmsEl;
            }
            //
            //Filter
            PdfObject imgFltrObj = rawParam["/F"];
            if (imgFltrObj == null)
            {
                imgFltrObj = rawParam["/Filter"];
            }
            if (imgFltrObj != null)
            {
                // A single filter name is expanded, and an unknown name leaves /Filter unset. In a
                // filter array, each element's Value is overwritten in place with its expanded
                // name.
                PdfName imgFltrName = imgFltrObj as PdfName;
                if (imgFltrName != null)
                {
                    string fltrName = ExpandFilterName(imgFltrName.Value);
                    if (fltrName != null)
                    {
                        convParam["/Filter"] = (PdfObject)new PdfName(fltrName);
                    }
                }
                else
                {
                    PdfArray imgFltrAr = imgFltrObj as PdfArray;
                    if (imgFltrAr != null)
                    {
                        for (int cc = 0; cc < imgFltrAr.Length; cc++)
                        {
                            imgFltrName = imgFltrAr[cc] as PdfName;
                            imgFltrName.Value = ExpandFilterName(imgFltrName.Value);
                        }
                        convParam["/Filter"] = (PdfObject)imgFltrAr;
                    }
                }

            }
            //
            //Height
            int heightInt = rawParam.evmelix_symbol01("/H", -1);
            if (heightInt == -1)
            {
                heightInt = rawParam.evmelix_symbol01("/Height", -1);
            }
            if (heightInt != -1)
            {
                convParam.cyp("/Height", heightInt);
            }
            //
            //ImageMask
            bool immaskBool = rawParam.evmelix_symbol01("/IM", false);
            if (immaskBool == false)
            {
                immaskBool = rawParam.evmelix_symbol01("/ImageMask", false);
            }
            // /ImageMask is written only when true, so a missing key and false give the same
            // dictionary.
            if (immaskBool == true)
            {
                convParam.cyt("/ImageMask", immaskBool);
            }
            //
            //Width
            int widthInt = rawParam.evmelix_symbol01("/W", -1);
            if (widthInt == -1)
            {
                widthInt = rawParam.evmelix_symbol01("/Width", -1);
            }
            if (widthInt != -1)
            {
                convParam.cyp("/Width", widthInt);
            }
            //
            StreamFilter st = new StreamFilter(convParam);
            st.Stream = rawData;
            // The synthetic stream gets a random id from 1000000 to 100999999, since
            // Random.Next(100000000) returns 0 to 99999999.
            st.SourceObjectId = 1000000 + (new Random()).Next(100000000);
            return st;

        }

    }
}
