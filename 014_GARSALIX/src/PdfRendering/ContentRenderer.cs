/*
 * Interprets a PDF content stream and turns its drawing operators into a flat list of render
 * objects (paths, images, state saves and restores) that another component paints later. Execute
 * reads tokens with PdfLexer and pushes operands onto a stack until an operator arrives, then
 * ProcessOperator sends it to a handler that pops the operands it needs. Handlers change the
 * PdfGraphicsState on top of a state stack and build GDI+ paths; painting operators copy the
 * current state into a snapshot attached to each emitted object. Form XObjects and Type 3 glyphs
 * are drawn by nested renderers that share the output list, the caches and the set of forms being
 * drawn.
 */
using System;
using App.Rendering;
using App.Pdf.PageMerging;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix;
using System.Threading;
using System.Resources;
using System.Drawing;
using GARSALIX.Components.PDFRender4NET.Exceptions;
using System.Drawing.Drawing2D;
using GARSALIX.Components.PDFRender4NET;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace PdfRendering
{
	/// <summary>
	/// Holds the per-stream parsing state. Callers create one instance per content stream and run
	/// Execute, either directly or on a new thread through StartAsync.
	/// </summary>
	internal class ContentRenderer : IDisposable
	{
		#region Fields, private
		/// <summary>
		/// When true, Execute adds an EndOfContent token to the output list after parsing. Nested
		/// form renderers are created with false, so only the outermost stream ends the list.
		/// </summary>
		private bool appendEndToken;

		/// <summary>
		/// Checked before each token is read; setting it from another thread ends the parse loop
		/// after the current operator.
		/// </summary>
		internal volatile bool abortRequested;

		/// <summary>
		/// True while Execute runs. It is volatile so a thread polling it sees the change made by
		/// the rendering thread.
		/// </summary>
		internal volatile bool isRunning;

		/// <summary>
		/// Bottom entry of the state stack. RestoreState refuses to pop it, so CurrentState always
		/// has a value.
		/// </summary>
		private PdfGraphicsState initialState;

		/// <summary>
		/// The snapshot most recently attached to an emitted object. Later objects reuse it while
		/// the current state is not dirty, so unchanged state is not copied again.
		/// </summary>
		private PdfGraphicsState lastSnapshotState;

		/// <summary>
		/// Graphics state stack driven by SaveState and RestoreState; the top entry is the state
		/// that operators change.
		/// </summary>
		private Stack<PdfGraphicsState> stateStack;

		/// <summary>
		/// Output list of render objects. It is supplied by the caller and shared with nested form
		/// renderers, so their objects land in the same order as the operators that produced them.
		/// </summary>
		private List<OperatorToken> renderObjects;

		/// <summary>
		/// Current point in user space, updated by path construction operators and used by LineTo,
		/// the curves and ClipPath.
		/// </summary>
		private double currentX;

		private double currentY;

		/// <summary>
		/// Path under construction. Painting operators hand it to AddPathObject and then start a
		/// new one, so each emitted PathObject keeps its own GraphicsPath.
		/// </summary>
		private GraphicsPath currentPath;

		private bool disposed;

		/// <summary>
		/// Raw bytes of the content stream being parsed.
		/// </summary>
		private byte[] content;

		/// <summary>
		/// Resource dictionary used to resolve named fonts, color spaces, patterns, XObjects and
		/// graphics states; it may be null, in which case most lookups are skipped.
		/// </summary>
		private PDFDictionary resources;

		/// <summary>
		/// Cache shared across renderers. ApplyFont stores built fonts here under the font object
		/// id and, for simple Type1 WinAnsi fonts, under a key made of base font, subtype and
		/// encoding.
		/// </summary>
		private Hashtable sharedCache;

		/// <summary>
		/// Per-render cache holding decoded bitmaps keyed by image object and fonts keyed by object
		/// id or by "F:" plus the resource name.
		/// </summary>
		private Hashtable localCache;

		/// <summary>
		/// True when the constructor created localCache itself; only then does Execute clear it at
		/// the end.
		/// </summary>
		private bool ownsLocalCache;

		/// <summary>
		/// Operand stack. It normally holds raw byte[] tokens; between the inline image ID and EI
		/// operators it also holds the parsed image dictionary and the image data.
		/// </summary>
		private Stack operands;

		/// <summary>
		/// Second stop flag checked by the parse loop alongside abortRequested.
		/// </summary>
		private bool stopRequested;

		/// <summary>
		/// Invoked at the end of Execute when set, after isRunning has been cleared.
		/// </summary>
		private EventHandler<EventArgs> completedHandler;

		/// <summary>
		/// Subscribers of RaiseErrorEvent, called by RaiseMessage.
		/// </summary>
		private EventHandler<AnnotationAppearance.PageEventArgs> messageHandler;

		/// <summary>
		/// Font substitution table handed to PdfFont.Build when a font is built from its
		/// dictionary.
		/// </summary>
		private Dictionary<string, string> fontSubstitutions;

		/// <summary>
		/// Form XObjects currently being drawn. The same set is shared with nested renderers so a
		/// form that draws itself, directly or through other forms, is skipped instead of recursing
		/// without end.
		/// </summary>
		private HashSet<PDFCosObject> activeForms;

		#endregion

		#region Constructor

		/// <summary>
		/// Sets up a renderer for one content stream. A null localCache makes the renderer own a
		/// fresh cache; a supplied one is shared and left alone by Execute. initialState becomes
		/// the bottom of the state stack and renderObjects receives all output.
		/// </summary>
		internal ContentRenderer(byte[] content, bool appendEndToken, PDFDictionary resources, Hashtable sharedCache, Hashtable localCache, PdfGraphicsState initialState, List<OperatorToken> renderObjects)
		{
			this.appendEndToken = appendEndToken;
			this.resources = resources;
			this.content = content;
			this.sharedCache = sharedCache;
			this.operands = new Stack(8);
			if (localCache == null)
			{
				this.ownsLocalCache = true;
				this.localCache = new Hashtable();
			}
			else
			{
				this.ownsLocalCache = false;
				this.localCache = localCache;
			}
			this.currentX = (this.currentY = 0.0);
			this.currentPath = new GraphicsPath();
			this.stateStack = new Stack<PdfGraphicsState>();
			this.initialState = initialState;
			this.stateStack.Push(this.initialState);
			this.stopRequested = false;
			this.renderObjects = renderObjects;
			this.activeForms = new HashSet<PDFCosObject>();
		}

		#endregion

		/// <summary>
		/// Top of the state stack. Handlers always go through this property, so a SaveState or
		/// RestoreState changes which object later operators modify.
		/// </summary>
		internal PdfGraphicsState CurrentState
		{
			get
			{
				return this.stateStack.Peek();
			}
		}

		/// <summary>
		/// Accessors are synchronized on the instance so subscribers can be added or removed from
		/// other threads while rendering runs.
		/// </summary>
		internal event EventHandler<AnnotationAppearance.PageEventArgs> RaiseErrorEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.messageHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.messageHandler -= value;
			}
		}

		/// <summary>
		/// Reports a message to subscribers with page number 0; with no subscribers the message is
		/// dropped.
		/// </summary>
		internal void RaiseMessage(AnnotationAppearance.MessageLevel level, string message)
		{
			if (this.messageHandler != null)
			{
				this.messageHandler(this, new AnnotationAppearance.PageEventArgs(0, level, message));
			}
		}

		/// <summary>
		/// isRunning is set before the thread starts so a caller checking it right after this call
		/// sees true. The thread runs Execute and is not kept.
		/// </summary>
		internal void StartAsync()
		{
			this.isRunning = true;
			Thread thread = new Thread(new ThreadStart(this.Execute));
			thread.Start();
		}

		/// <summary>
		/// Main parse loop. Each token is read at position, which ParseTypedToken advances;
		/// non-operator tokens of known kind are pushed as operands, and operators are dispatched.
		/// Any exception ends the loop and is reported through RaiseMessage; the closing steps
		/// below run either way.
		/// </summary>
		internal void Execute()
		{
			try
			{
				this.isRunning = true;
				int position = 0;
				// Only the kind of the next token is peeked here; the bytes are parsed at the top
				// of the loop.
				App.Rendering.PdfObjectKind tokenKind = App.Rendering.PdfLexer.PeekTokenType(this.content, 0);
				while (tokenKind != App.Rendering.PdfObjectKind.EndOfData && !this.stopRequested && !this.abortRequested)
				{
					byte[] token = App.Rendering.PdfLexer.ParseTypedToken(tokenKind, this.content, position, out position);
					if (tokenKind == App.Rendering.PdfObjectKind.Operator)
					{
						// Some operator tokens classify as Operand and are pushed like values
						// rather than executed.
						GraphicOperator graphicOperator = OperatorToken.ClassifyOperator(token);
						if (graphicOperator != GraphicOperator.Operand)
						{
							this.ProcessOperator(graphicOperator);
							// After the inline image ID operator, BeginInlineImage has left the
							// parsed dictionary on the stack. The raw image bytes follow the
							// operator directly, so they are read here and position jumps past
							// them, otherwise the lexer would try to tokenise binary data.
							if (graphicOperator == GraphicOperator.InlineImageData)
							{
								PDFDictionary imageDictionary = (PDFDictionary)this.operands.Peek();
								this.ReadInlineImageData(imageDictionary, this.content, ref position);
							}
						}
						else
						{
							this.operands.Push(token);
						}
					}
					else if (tokenKind != App.Rendering.PdfObjectKind.Unknown)
					{
						this.operands.Push(token);
					}
					tokenKind = App.Rendering.PdfLexer.PeekTokenType(this.content, position);
				}
			}
			catch (Exception ex)
			{
				this.RaiseMessage(AnnotationAppearance.MessageLevel.const_4, ex.Message);
			}
			// Closing steps run after a normal end, a stop request or an exception.
			if (this.appendEndToken)
			{
				OperatorToken endToken = new OperatorToken(GraphicOperator.EndOfContent);
				this.renderObjects.Add(endToken);
			}
			this.isRunning = false;
			// A shared cache is left intact because the renderer that created it still uses it.
			if (this.ownsLocalCache)
			{
				this.localCache.Clear();
			}
			if (this.completedHandler != null)
			{
				this.completedHandler(this, new EventArgs());
			}
		}

		/// <summary>
		/// Calls the handler for one operator; handlers pop their own operands in reverse order of
		/// appearance. Afterwards the operand stack is cleared so leftover operands never leak into
		/// the next operator, except after the inline image ID operator, whose dictionary must
		/// survive until EI.
		/// </summary>
		private void ProcessOperator(GraphicOperator graphicOperator)
		{
			switch (graphicOperator)
			{
				case GraphicOperator.ResetPath:
					this.ResetPath();
					break;
				case GraphicOperator.SaveState:
					this.SaveState();
					break;
				case GraphicOperator.RestoreState:
					this.RestoreState();
					break;
				case GraphicOperator.ConcatMatrix:
					this.ConcatMatrix();
					break;
				case GraphicOperator.SetExtGState:
					this.ApplyExtGState();
					break;
				case GraphicOperator.SetLineWidth:
					this.ApplyLineWidth();
					break;
				case GraphicOperator.SetMiterLimit:
					this.ApplyMiterLimit();
					break;
				case GraphicOperator.SetLineCap:
					this.ApplyLineCap();
					break;
				case GraphicOperator.SetLineJoin:
					this.ApplyLineJoin();
					break;
				case GraphicOperator.SetDash:
					this.ApplyDash();
					break;
				case GraphicOperator.SetStrokeColorSpace:
					this.SelectStrokeColorSpace();
					break;
				case GraphicOperator.SetFillColorSpace:
					this.SelectFillColorSpace();
					break;
				// The RGB, CMYK and gray shortcut operators are run as a color space change plus a
				// color set: the device name is pushed on top of the numeric operands, the color
				// space handler pops only that name, and the color handler then consumes the
				// remaining numbers.
				case GraphicOperator.SetStrokeRgb:
					this.operands.Push(Encoding.ASCII.GetBytes("/DeviceRGB"));
					this.SelectStrokeColorSpace();
					this.ApplyStrokeColor();
					break;
				case GraphicOperator.SetFillRgb:
					this.operands.Push(Encoding.ASCII.GetBytes("/DeviceRGB"));
					this.SelectFillColorSpace();
					this.ApplyFillColor();
					break;
				case GraphicOperator.SetStrokeCmyk:
					this.operands.Push(Encoding.ASCII.GetBytes("/DeviceCMYK"));
					this.SelectStrokeColorSpace();
					this.ApplyStrokeColor();
					break;
				case GraphicOperator.SetFillCmyk:
					this.operands.Push(Encoding.ASCII.GetBytes("/DeviceCMYK"));
					this.SelectFillColorSpace();
					this.ApplyFillColor();
					break;
				case GraphicOperator.SetStrokeGray:
					this.operands.Push(Encoding.ASCII.GetBytes("/DeviceGray"));
					this.SelectStrokeColorSpace();
					this.ApplyStrokeColor();
					break;
				case GraphicOperator.SetFillGray:
					this.operands.Push(Encoding.ASCII.GetBytes("/DeviceGray"));
					this.SelectFillColorSpace();
					this.ApplyFillColor();
					break;
				case GraphicOperator.SetStrokeColor:
					this.ApplyStrokeColor();
					break;
				case GraphicOperator.SetStrokeColorN:
					this.ApplyStrokeColorN();
					break;
				case GraphicOperator.SetFillColor:
					this.ApplyFillColor();
					break;
				case GraphicOperator.SetFillColorN:
					this.ApplyFillColorN();
					break;
				case GraphicOperator.PaintShading:
					this.PaintShading();
					break;
				case GraphicOperator.MoveTo:
					this.MoveTo();
					break;
				case GraphicOperator.LineTo:
					this.LineTo();
					break;
				case GraphicOperator.CurveTo:
					this.CurveTo();
					break;
				case GraphicOperator.CurveToV:
					this.CurveToV();
					break;
				case GraphicOperator.CurveToY:
					this.CurveToY();
					break;
				case GraphicOperator.ClosePath:
					this.ClosePath();
					break;
				case GraphicOperator.AppendRectangle:
					this.AppendRectangle();
					break;
				case GraphicOperator.Image:
					this.PaintXObject();
					break;
				// Inline image dictionary entries arrive as ordinary operands after BI; the BI
				// operator itself does nothing here, and the stack is cleared after it.
				case GraphicOperator.BeginInlineImage:
					this.IgnoreOperator();
					break;
				// The ID operator maps to BeginInlineImage, which turns the collected entries into
				// a dictionary.
				case GraphicOperator.InlineImageData:
					this.BeginInlineImage();
					break;
				case GraphicOperator.EndInlineImage:
					this.EndInlineImage();
					break;
				case GraphicOperator.Stroke:
					this.StrokePath();
					break;
				case GraphicOperator.CloseAndStroke:
					this.CloseAndStrokePath();
					break;
				case GraphicOperator.Fill:
					this.FillPathNonZero();
					break;
				case GraphicOperator.FillEvenOdd:
					this.FillPathEvenOdd();
					break;
				case GraphicOperator.FillAndStroke:
					this.FillStrokeNonZero();
					break;
				case GraphicOperator.CloseFillAndStroke:
					this.CloseFillStrokeNonZero();
					break;
				case GraphicOperator.FillAndStrokeEvenOdd:
					this.FillStrokeEvenOdd();
					break;
				case GraphicOperator.CloseFillAndStrokeEvenOdd:
					this.CloseFillStrokeEvenOdd();
					break;
				case GraphicOperator.Clip:
					this.ClipPath();
					break;
				case GraphicOperator.ClipEvenOdd:
					this.ClipPathEvenOdd();
					break;
				case GraphicOperator.BeginText:
					this.BeginText();
					break;
				case GraphicOperator.EndText:
					this.EndText();
					break;
				case GraphicOperator.SetTextMatrix:
					this.ApplyTextMatrix();
					break;
				case GraphicOperator.SetCharacterSpacing:
					this.ApplyCharacterSpacing();
					break;
				case GraphicOperator.SetWordSpacing:
					this.ApplyWordSpacing();
					break;
				case GraphicOperator.SetHorizontalScaling:
					this.ApplyHorizontalScaling();
					break;
				case GraphicOperator.SetTextLeading:
					this.ApplyTextLeading();
					break;
				case GraphicOperator.SetTextRenderingMode:
					this.ApplyRenderMode();
					break;
				case GraphicOperator.SetTextRise:
					this.ApplyTextRise();
					break;
				case GraphicOperator.SetFont:
					this.ApplyFont();
					break;
				case GraphicOperator.MoveTextPosition:
					this.MoveTextPosition();
					break;
				case GraphicOperator.MoveTextPositionSetLeading:
					this.MoveTextPositionSetLeading();
					break;
				case GraphicOperator.NextLine:
					this.NextLine();
					break;
				case GraphicOperator.const_60:
					this.ShowTextArray();
					break;
				case GraphicOperator.const_61:
					this.ShowText();
					break;
				case GraphicOperator.NextLineShowText:
					this.NextLineShowText();
					break;
				case GraphicOperator.NextLineShowTextWithSpacing:
					this.NextLineShowTextWithSpacing();
					break;
			}
			// The dictionary left by BeginInlineImage has to stay on the stack for
			// ReadInlineImageData and EndInlineImage.
			if (graphicOperator != GraphicOperator.InlineImageData)
			{
				this.operands.Clear();
			}
		}

		/// <summary>
		/// Pushes a copy of the current state and records a SaveState object so whoever consumes
		/// the output can mirror the save.
		/// </summary>
		private void SaveState()
		{
			PdfGraphicsState state = new PdfGraphicsState(this.CurrentState);
			this.stateStack.Push(state);
			StateChangeObject saveObject = new StateChangeObject(GraphicOperator.SaveState);
			this.renderObjects.Add(saveObject);
		}

		/// <summary>
		/// Pops and disposes the top state. Restoring with only the initial state left throws,
		/// which Execute catches and reports, ending the parse. The state that becomes current is
		/// marked dirty so the next emitted object gets a fresh snapshot of it.
		/// </summary>
		private void RestoreState()
		{
			if (this.stateStack.Count == 1)
			{
				throw new PageRenderingException("Invalid graphic state restore operation.");
			}
			PdfGraphicsState state = this.stateStack.Pop();
			state.Dispose();
			this.CurrentState.SetDirty(true);
			StateChangeObject restoreObject = new StateChangeObject(GraphicOperator.RestoreState);
			this.renderObjects.Add(restoreObject);
		}

		/// <summary>
		/// Operands a b c d e f are popped from f back to a. The line matrix holds the current
		/// transformation here: it is multiplied by the new matrix, and the text matrix is reset to
		/// a copy of the result.
		/// </summary>
		private void ConcatMatrix()
		{
			double[] values = new double[6];
			values[5] = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			values[4] = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			values[3] = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			values[2] = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			values[1] = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			values[0] = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			PDFMatrix matrix = new PDFMatrix(values);
			this.CurrentState.GetLineMatrix().Multiply(matrix);
			this.CurrentState.SetTextMatrix(new PDFMatrix(this.CurrentState.GetLineMatrix()));
			this.CurrentState.SetDirty(true);
		}

		/// <summary>
		/// Applies a named graphics state from the resource /ExtGState dictionary; only the keys
		/// present change the state, and a missing resource, dictionary or entry leaves the state
		/// as it was.
		/// </summary>
		private void ApplyExtGState()
		{
			string name = Encoding.ASCII.GetString((byte[])this.operands.Pop());
			if (this.resources != null)
			{
				PDFDictionary extGStates = this.resources.GetDictionary("/ExtGState", null);
				if (extGStates != null)
				{
					PDFDictionary extGState = extGStates.GetDictionary(name, null);
					if (extGState != null)
					{
						PdfGraphicsState state = this.CurrentState;
						if (extGState["/CA"] != null)
						{
							state.SetStrokeAlpha(extGState.GetReal("/CA", 1.0));
						}
						if (extGState["/ca"] != null)
						{
							state.SetFillAlpha(extGState.GetReal("/ca", 1.0));
						}
						if (extGState["/BM"] != null)
						{
							state.SetBlendModeName(extGState.GetText("/BM", "/Normal"));
						}
						// /TR may hold one function or an array of functions. Each one that can be
						// built is appended to the state's transfer function list, and then the
						// stored stroke and fill component values are run through the whole list
						// and converted again, so the current colors reflect the new functions at
						// once.
						if (extGState["/TR"] != null)
						{
							PDFArray transferArray = extGState["/TR"] as PDFArray;
							if (transferArray != null)
							{
								for (int i = 0; i < transferArray.Length; i++)
								{
									PdfFunctions.PdfFunction function = PdfFunctions.PdfFunction.CreateFunction(transferArray[i]);
									if (function != null)
									{
										state.GetTransferFunctions().Add(function);
									}
								}
							}
							else
							{
								PdfFunctions.PdfFunction function = PdfFunctions.PdfFunction.CreateFunction(extGState["/TR"]);
								if (function != null)
								{
									state.GetTransferFunctions().Add(function);
								}
							}
							double[] components = state.ApplyTransferFunctions(state.GetStrokeColorValues());
							state.SetStrokeColor(state.GetStrokeColorSpace().ConvertComponents(components));
							components = state.ApplyTransferFunctions(state.GetFillColorValues());
							state.SetFillColor(state.GetFillColorSpace().ConvertComponents(components));
						}
					}
				}
			}
		}

		/// <summary>
		/// Pops the color space name. Device names create a DeviceColorSpace and reset the stroke
		/// color to a new default color of that model; other names are looked up in the resource
		/// /ColorSpace dictionary. If the lookup fails, the stroke color space is set to null.
		/// </summary>
		private void SelectStrokeColorSpace()
		{
			string name = Encoding.ASCII.GetString((byte[])this.operands.Pop());
			PdfGraphicsState state = this.CurrentState;
			AnnotationAppearance.ColorSpace colorSpace = null;
			if (name != "/DeviceRGB" && name != "/DeviceCMYK" && name != "/DeviceGray")
			{
				if (this.resources != null)
				{
					PDFDictionary colorSpaces = this.resources.GetDictionary("/ColorSpace", null);
					if (colorSpaces != null)
					{
						PDFObject colorSpaceObject = colorSpaces[name];
						if (colorSpaceObject != null)
						{
							colorSpace = AnnotationAppearance.ColorSpace.Create("", colorSpaceObject);
						}
					}
				}
			}
			else
			{
				colorSpace = new AnnotationAppearance.DeviceColorSpace(name);
				if (name == "/DeviceRGB")
				{
					state.SetStrokeColor(new App.Primitives.RgbColor());
				}
				if (name == "/DeviceCMYK")
				{
					state.SetStrokeColor(new ColorModels.CmykColor());
				}
				if (name == "/DeviceGray")
				{
					state.SetStrokeColor(new PdfGrayColors.GrayColor());
				}
			}
			state.SetStrokeColorSpace(colorSpace);
		}

		/// <summary>
		/// Same as SelectStrokeColorSpace, except that the bare name /Pattern builds a pattern
		/// space over DeviceRGB without looking at the resources.
		/// </summary>
		private void SelectFillColorSpace()
		{
			string name = Encoding.ASCII.GetString((byte[])this.operands.Pop());
			PdfGraphicsState state = this.CurrentState;
			AnnotationAppearance.ColorSpace colorSpace = null;
			if (name != "/DeviceRGB" && name != "/DeviceCMYK" && name != "/DeviceGray")
			{
				if (name == "/Pattern")
				{
					PDFArray patternSpace = new PDFArray();
					patternSpace.Add(new PDFName("/Pattern"));
					patternSpace.Add(new PDFName("/DeviceRGB"));
					colorSpace = new AnnotationAppearance.PatternColorSpace("", patternSpace);
				}
				else if (this.resources != null)
				{
					PDFDictionary colorSpaces = this.resources.GetDictionary("/ColorSpace", null);
					if (colorSpaces != null)
					{
						PDFObject colorSpaceObject = colorSpaces[name];
						if (colorSpaceObject != null)
						{
							colorSpace = AnnotationAppearance.ColorSpace.Create("", colorSpaceObject);
						}
					}
				}
			}
			else
			{
				colorSpace = new AnnotationAppearance.DeviceColorSpace(name);
				if (name == "/DeviceRGB")
				{
					state.SetFillColor(new App.Primitives.RgbColor());
				}
				if (name == "/DeviceCMYK")
				{
					state.SetFillColor(new ColorModels.CmykColor());
				}
				if (name == "/DeviceGray")
				{
					state.SetFillColor(new PdfGrayColors.GrayColor());
				}
			}
			state.SetFillColorSpace(colorSpace);
		}

		/// <summary>
		/// Pops every remaining operand as a number; inserting at index 0 restores source order, so
		/// "1 0.5 0" becomes [1, 0.5, 0]. The raw values are stored first, then transfer functions
		/// are applied and the stroke color space converts them into a color.
		/// </summary>
		private void ApplyStrokeColor()
		{
			ArrayList values = new ArrayList();
			while (this.operands.Count != 0)
			{
				double value = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Peek());
				this.operands.Pop();
				values.Insert(0, value);
			}
			double[] components = (double[])values.ToArray(typeof(double));
			this.CurrentState.SetStrokeColorValues(components);
			components = this.CurrentState.ApplyTransferFunctions(components);
			this.CurrentState.SetStrokeColor(this.CurrentState.GetStrokeColorSpace().ConvertComponents(components));
		}

		/// <summary>
		/// Numeric operands are collected in source order. The first non-numeric operand taken from
		/// the top is kept as a pattern name and a second one stops the loop. When a pattern name
		/// is present the stroke color is not changed.
		/// </summary>
		private void ApplyStrokeColorN()
		{
			ArrayList values = new ArrayList();
			string patternName = null;
			while (this.operands.Count != 0)
			{
				string operand = Encoding.ASCII.GetString((byte[])this.operands.Peek());
				double value;
				if (double.TryParse(operand, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					this.operands.Pop();
					values.Insert(0, value);
				}
				else
				{
					if (patternName != null)
					{
						break;
					}
					this.operands.Pop();
					patternName = operand;
				}
			}
			double[] components = (double[])values.ToArray(typeof(double));
			if (patternName == null)
			{
				this.CurrentState.SetStrokeColorValues(components);
				components = this.CurrentState.ApplyTransferFunctions(components);
				this.CurrentState.SetStrokeColor(this.CurrentState.GetStrokeColorSpace().ConvertComponents(components));
			}
		}

		/// <summary>
		/// Collects all operands in source order, as ApplyStrokeColor does, and clears any fill
		/// pattern name.
		/// </summary>
		private void ApplyFillColor()
		{
			ArrayList values = new ArrayList();
			while (this.operands.Count != 0)
			{
				double value = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Peek());
				this.operands.Pop();
				// Negative components are made positive: -0.5 becomes 0.5.
				if (value < 0.0)
				{
					value = -value;
				}
				values.Insert(0, value);
			}
			double[] components = (double[])values.ToArray(typeof(double));
			for (int i = 0; i < components.Length; i++)
			{
				// Components above 1 are read as 0–255 values: 255 becomes 1.0 and 128 becomes
				// about 0.502. A value of exactly 1 is left as it is.
				if (components[i] > 1.0)
				{
					components[i] = components[i] / 255.0;
				}
			}
			this.CurrentState.SetFillColorValues(components);
			this.CurrentState.SetFillPatternName("");
			components = this.CurrentState.ApplyTransferFunctions(components);
			this.CurrentState.SetFillColor(this.CurrentState.GetFillColorSpace().ConvertComponents(components));
		}

		/// <summary>
		/// Splits operands into numbers and at most one pattern name, as ApplyStrokeColorN does.
		/// Without a name it sets a plain fill color; with a name it records the name and, for a
		/// pattern that has no /Shading entry, renders the pattern cell into a bitmap that becomes
		/// the fill.
		/// </summary>
		private void ApplyFillColorN()
		{
			ArrayList values = new ArrayList();
			string patternName = null;
			while (this.operands.Count != 0)
			{
				string operand = Encoding.ASCII.GetString((byte[])this.operands.Peek());
				double value;
				if (double.TryParse(operand, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					this.operands.Pop();
					values.Insert(0, value);
				}
				else
				{
					if (patternName != null)
					{
						break;
					}
					this.operands.Pop();
					patternName = operand;
				}
			}
			double[] components = (double[])values.ToArray(typeof(double));
			if (patternName == null)
			{
				this.CurrentState.SetFillColorValues(components);
				components = this.CurrentState.ApplyTransferFunctions(components);
				this.CurrentState.SetFillColor(this.CurrentState.GetFillColorSpace().ConvertComponents(components));
				this.CurrentState.SetFillPatternName("");
				return;
			}
			this.CurrentState.SetFillPatternName(patternName);
			if (this.resources != null)
			{
				PDFDictionary patterns = this.resources.GetDictionary("/Pattern", null);
				if (patterns != null)
				{
					// Patterns with a /Shading entry keep only the recorded name; the fill color
					// is left unchanged.
					PDFCosObject pattern = patterns[patternName] as PDFCosObject;
					if (pattern != null && pattern.Dictionary["/Shading"] == null)
					{
						// Identity matrix used when the pattern has no /Matrix entry.
						double[] matrixValues = new double[]
						{
							1.0,
							0.0,
							0.0,
							1.0,
							0.0,
							0.0
						};
						if (pattern.Dictionary["/Matrix"] != null)
						{
							matrixValues = ((PDFArray)pattern.Dictionary["/Matrix"]).ToFloatArray();
						}
						this.CurrentState.SetPatternMatrix(new PDFMatrix(matrixValues));
						this.CurrentState.SetDirty(true);
						// The bitmap is sized from the pattern /BBox, rounded and at least 1 pixel
						// each way: a bbox of [0 0 10.2 20.7] gives 10 by 21.
						double[] bbox = ((PDFArray)pattern.Dictionary["/BBox"]).ToFloatArray();
						int width = (int)Math.Abs(bbox[2] - bbox[0] + 0.5);
						if (width < 1)
						{
							width = 1;
						}
						int height = (int)Math.Abs(bbox[3] - bbox[1] + 0.5);
						if (height < 1)
						{
							height = 1;
						}
						Bitmap bitmap = new Bitmap(width, height);
						// At 72 dpi with the page unit set to points, one pattern space unit maps
						// to one pixel.
						bitmap.SetResolution(72f, 72f);
						Graphics graphics = Graphics.FromImage(bitmap);
						graphics.Clear(Color.Transparent);
						graphics.PageUnit = GraphicsUnit.Point;
						byte[] patternContent = FilterHelpers.ApplyFilters(pattern.Stream, pattern.Dictionary.GetText("/Filter", ""));
						PDFDictionary patternResources = pattern.Dictionary.GetDictionary("/Resources", null);
						// The pattern content is drawn by a separate PageRenderer onto the bitmap,
						// using the pattern's own resources and the shared cache.
						AnnotationAppearance.PageRenderer patternRenderer = new AnnotationAppearance.PageRenderer(patternContent, patternResources, this.sharedCache, graphics, 1.0, 0.0, true, false);
						patternRenderer.Execute();
						// The cell is stored as PNG bytes inside a PatternPaint, and the bitmap
						// and graphics are disposed right away, so the fill holds no GDI+ objects.
						MemoryStream memoryStream = new MemoryStream();
						bitmap.Save(memoryStream, ImageFormat.Png);
						bitmap.Dispose();
						bitmap = null;
						graphics.Dispose();
						graphics = null;
						byte[] imageBytes = memoryStream.ToArray();
						memoryStream.Dispose();
						patternContent = null;
						this.CurrentState.SetFillColor(new PathOperations.PatternPaint(imageBytes));
					}
				}
			}
		}

		private void PaintShading()
		{
			string name = Encoding.ASCII.GetString((byte[])this.operands.Pop());
			if (this.resources != null)
			{
				PDFDictionary shadings = this.resources.GetDictionary("/Shading", null);
				if (shadings != null)
				{
					PDFCosObject shading = shadings[name] as PDFCosObject;
				}
			}
		}

		/// <summary>
		/// Sets the line width from the single popped operand.
		/// </summary>
		private void ApplyLineWidth()
		{
			this.CurrentState.LineWidth = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
		}

		private void ApplyMiterLimit()
		{
			double value = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.CurrentState.SetMiterLimit(value);
		}

		/// <summary>
		/// The numeric operand is truncated to int and cast straight to PdfLineCap; the join setter
		/// below does the same with PdfLineJoin.
		/// </summary>
		private void ApplyLineCap()
		{
			int value = (int)PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.CurrentState.SetLineCapStyle((PdfLineCap)value);
		}

		private void ApplyLineJoin()
		{
			int value = (int)PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.CurrentState.SetLineJoinStyle((PdfLineJoin)value);
		}

		/// <summary>
		/// Operands are the dash array token and the phase; the phase is on top, so it is popped
		/// first. A one-element array is doubled, so [3] becomes [3 3].
		/// </summary>
		private void ApplyDash()
		{
			double phase = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			byte[] dashBytes = (byte[])this.operands.Pop();
			double[] dashArray = App.Rendering.PdfLexer.ParseDoubleArray(dashBytes);
			if (dashArray.Length == 1)
			{
				dashArray = new double[]
				{
					dashArray[0],
					dashArray[0]
				};
			}
			this.CurrentState.SetDashPhase(phase);
			this.CurrentState.SetDashArray(dashArray);
		}

		/// <summary>
		/// Discards the path under construction without painting it.
		/// </summary>
		private void ResetPath()
		{
			this.currentPath = new GraphicsPath();
		}

		/// <summary>
		/// Each painting handler below passes the current path to AddPathObject and then starts a
		/// new path, because the emitted object keeps a reference to the old one.
		/// </summary>
		private void StrokePath()
		{
			this.AddPathObject(GraphicOperator.Stroke, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		private void CloseAndStrokePath()
		{
			this.currentPath.CloseFigure();
			this.AddPathObject(GraphicOperator.CloseAndStroke, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		/// <summary>
		/// The non-zero winding rule maps to FillMode.Winding and the even-odd rule maps to
		/// FillMode.Alternate in the handlers that follow.
		/// </summary>
		private void FillPathNonZero()
		{
			this.currentPath.FillMode = FillMode.Winding;
			this.AddPathObject(GraphicOperator.Fill, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		private void FillPathEvenOdd()
		{
			this.currentPath.FillMode = FillMode.Alternate;
			this.AddPathObject(GraphicOperator.FillEvenOdd, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		private void FillStrokeNonZero()
		{
			this.currentPath.FillMode = FillMode.Winding;
			this.AddPathObject(GraphicOperator.FillAndStroke, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		private void FillStrokeEvenOdd()
		{
			this.currentPath.FillMode = FillMode.Alternate;
			this.AddPathObject(GraphicOperator.FillAndStrokeEvenOdd, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		private void CloseFillStrokeNonZero()
		{
			this.currentPath.CloseFigure();
			this.currentPath.FillMode = FillMode.Winding;
			this.AddPathObject(GraphicOperator.CloseFillAndStroke, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		private void CloseFillStrokeEvenOdd()
		{
			this.currentPath.CloseFigure();
			this.currentPath.FillMode = FillMode.Alternate;
			this.AddPathObject(GraphicOperator.CloseFillAndStrokeEvenOdd, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		/// <summary>
		/// The path is not reset after a clip, so a following painting operator still paints the
		/// same path. An empty path gets a tiny closed triangle at the current point, which gives
		/// the clip object some points instead of being skipped by AddPathObject.
		/// </summary>
		private void ClipPath()
		{
			if (this.currentPath.PointCount == 0)
			{
				float x = (float)this.currentX;
				float y = (float)this.currentY;
				this.currentPath.AddLine(x, y, x + 0.1f, y);
				this.currentPath.AddLine(x + 0.1f, y, x + 0.1f, y + 0.1f);
				this.currentPath.CloseFigure();
			}
			this.AddPathObject(GraphicOperator.Clip, this.currentPath);
		}

		private void ClipPathEvenOdd()
		{
			this.currentPath.FillMode = FillMode.Alternate;
			this.AddPathObject(GraphicOperator.ClipEvenOdd, this.currentPath);
		}

		/// <summary>
		/// Paths with no points are dropped. When the current state is dirty, a copy is made and
		/// becomes the new shared snapshot and the dirty flag is cleared; otherwise the last
		/// snapshot is reused. A state change that should reach output therefore needs the dirty
		/// flag set before the next painting operator.
		/// </summary>
		private void AddPathObject(GraphicOperator graphicOperator, GraphicsPath path)
		{
			if (path.PointCount > 0)
			{
				PdfGraphicsState state = this.CurrentState;
				if (state.GetDirty())
				{
					state = new PdfGraphicsState(this.CurrentState);
					this.CurrentState.SetDirty(false);
					this.lastSnapshotState = state;
				}
				else
				{
					state = this.lastSnapshotState;
				}
				PathObject pathObject = new PathObject(graphicOperator, path, state);
				this.renderObjects.Add(pathObject);
			}
		}

		/// <summary>
		/// Only moves the current point and starts a new figure; the next LineTo or curve begins
		/// its segment from this point.
		/// </summary>
		private void MoveTo()
		{
			this.currentY = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.currentX = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.currentPath.StartFigure();
		}

		private void LineTo()
		{
			double y = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double x = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double deltaX = Math.Abs(x - this.currentX);
			double deltaY = Math.Abs(y - this.currentY);
			// A segment shorter than 0.001 in both directions has its x nudged by about 0.01, so
			// the line added to the path is not of zero length.
			if (deltaX < 0.001 && deltaY < 0.001)
			{
				x += 0.00999999977648258;
			}
			this.currentPath.AddLine((float)this.currentX, (float)this.currentY, (float)x, (float)y);
			this.currentX = x;
			this.currentY = y;
		}

		/// <summary>
		/// The current point is the first Bézier control point; x1 y1 and x2 y2 are the inner
		/// control points, and the end point becomes the new current point.
		/// </summary>
		private void CurveTo()
		{
			double y3 = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double x3 = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double y2 = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double x2 = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double y1 = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double x1 = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.currentPath.AddBezier((float)this.currentX, (float)this.currentY, (float)x1, (float)y1, (float)x2, (float)y2, (float)x3, (float)y3);
			this.currentX = x3;
			this.currentY = y3;
		}

		/// <summary>
		/// Variant whose first inner control point coincides with the current point.
		/// </summary>
		private void CurveToV()
		{
			double y3 = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double x3 = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double y2 = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double x2 = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.currentPath.AddBezier((float)this.currentX, (float)this.currentY, (float)this.currentX, (float)this.currentY, (float)x2, (float)y2, (float)x3, (float)y3);
			this.currentX = x3;
			this.currentY = y3;
		}

		/// <summary>
		/// Variant whose second inner control point coincides with the end point.
		/// </summary>
		private void CurveToY()
		{
			double y3 = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double x3 = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double y1 = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double x1 = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.currentPath.AddBezier((float)this.currentX, (float)this.currentY, (float)x1, (float)y1, (float)x3, (float)y3, (float)x3, (float)y3);
			this.currentX = x3;
			this.currentY = y3;
		}

		private void ClosePath()
		{
			this.currentPath.CloseFigure();
		}

		/// <summary>
		/// Operands x y width height are popped in reverse. The rectangle is a closed figure of its
		/// own, and the current point is left at (x, y + height).
		/// </summary>
		private void AppendRectangle()
		{
			double height = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double width = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double y = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double x = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.currentPath.StartFigure();
			this.currentPath.AddLine((float)x, (float)y, (float)(x + width), (float)y);
			this.currentPath.AddLine((float)(x + width), (float)y, (float)(x + width), (float)(y + height));
			this.currentPath.AddLine((float)(x + width), (float)(y + height), (float)x, (float)(y + height));
			this.currentPath.CloseFigure();
			this.currentX = x;
			this.currentY = y + height;
		}

		/// <summary>
		/// The name operand is unescaped after its leading slash before lookup in /XObject. Forms
		/// are interpreted recursively; any other subtype is treated as an image.
		/// </summary>
		private void PaintXObject()
		{
			string name = Encoding.ASCII.GetString((byte[])this.operands.Pop());
			name = "/" + FilterHelpers.UnescapeName(name.Substring(1));
			if (this.resources != null)
			{
				PDFDictionary xObjects = this.resources.GetDictionary("/XObject", null);
				if (xObjects != null)
				{
					PDFCosObject xObject = xObjects[name] as PDFCosObject;
					if (xObject != null)
					{
						string subtype = xObject.Dictionary.GetText("/Subtype", "");
						if (subtype == "/Form")
						{
							this.RenderForm(xObject);
						}
						else
						{
							this.AddImage(name, xObject);
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws a form XObject by running a nested renderer over its decoded content in the
		/// current state. The form's /Matrix is applied to the line matrix and removed afterwards
		/// by restoring a saved copy; when a /BBox is present the drawing is wrapped in SaveState
		/// and RestoreState with a clip to the box.
		/// </summary>
		private void RenderForm(PDFCosObject form)
		{
			// A form already being drawn higher up the call chain is skipped, which stops
			// self-referencing forms from recursing forever.
			if (this.activeForms.Contains(form))
			{
				return;
			}
			byte[] formContent = FilterHelpers.ApplyFilters(form.Stream, form.Dictionary.GetText("/Filter", ""));
			// Form resources are merged with the resources of this stream before the nested
			// renderer uses them.
			PDFDictionary formResources = AnnotationAppearance.ResourceMerger.MergeResources(form.Dictionary.GetDictionary("/Resources", null), this.resources);
			PDFMatrix savedMatrix = new PDFMatrix(this.CurrentState.GetLineMatrix());
			double[] matrixValues = new double[]
			{
				1.0,
				0.0,
				0.0,
				1.0,
				0.0,
				0.0
			};
			PDFArray matrixArray = form.Dictionary.GetArray("/Matrix", null);
			if (matrixArray != null)
			{
				matrixValues = matrixArray.ToDoubleArray();
			}
			PDFMatrix formMatrix = new PDFMatrix(matrixValues);
			this.CurrentState.GetLineMatrix().Multiply(formMatrix);
			this.CurrentState.SetTextMatrix(new PDFMatrix(this.CurrentState.GetLineMatrix()));
			this.CurrentState.SetDirty(true);
			PDFArray bboxArray = form.Dictionary.GetArray("/BBox", null);
			if (bboxArray != null)
			{
				// SaveState must come before the clip so the later RestoreState removes the clip
				// along with the state.
				this.SaveState();
				double[] bbox = bboxArray.ToDoubleArray();
				GraphicsPath clipPath = new GraphicsPath();
				clipPath.AddLine((float)bbox[0], (float)bbox[1], (float)bbox[2], (float)bbox[1]);
				clipPath.AddLine((float)bbox[2], (float)bbox[1], (float)bbox[2], (float)bbox[3]);
				clipPath.AddLine((float)bbox[2], (float)bbox[3], (float)bbox[0], (float)bbox[3]);
				clipPath.AddLine((float)bbox[0], (float)bbox[3], (float)bbox[0], (float)bbox[1]);
				this.AddPathObject(GraphicOperator.Clip, clipPath);
			}
			// The nested renderer starts from a copy of the current state, shares the caches and
			// the output list, and gets false for appendEndToken so no end token appears in the
			// middle of the list.
			PdfGraphicsState formState = new PdfGraphicsState(this.CurrentState);
			ContentRenderer formRenderer = new ContentRenderer(formContent, false, formResources, this.sharedCache, this.localCache, formState, this.renderObjects);
			formRenderer.activeForms = this.activeForms;
			// The form stays in the shared set only while its content runs; the finally block
			// removes it even if Execute throws, so the same form can be drawn again later.
			this.activeForms.Add(form);
			try
			{
				formRenderer.Execute();
			}
			finally
			{
				this.activeForms.Remove(form);
			}
			// Dispose on the nested renderer clears the local cache it was handed, which is this
			// renderer's cache.
			formRenderer.Dispose();
			if (bboxArray != null)
			{
				this.RestoreState();
			}
			this.CurrentState.SetLineMatrix(savedMatrix);
			this.CurrentState.SetDirty(true);
		}

		/// <summary>
		/// Decodes an image XObject once per render: the bitmap is cached in localCache under the
		/// image object. A bitmap taken from the cache keeps status at -1, so it always passes the
		/// status test. Successful images are emitted with a state snapshot chosen the same way
		/// AddPathObject chooses one.
		/// </summary>
		private void AddImage(string name, PDFCosObject imageObject)
		{
			bool isMask = false;
			App.Tiff.ImageDecoder decoder = new App.Tiff.ImageDecoder(imageObject);
			int status = -1;
			Bitmap bitmap;
			if (this.localCache[imageObject] == null)
			{
				bitmap = decoder.DecodeBitmap(out isMask, true, out status);
				this.localCache[imageObject] = bitmap;
			}
			else
			{
				bitmap = (this.localCache[imageObject] as Bitmap);
			}
			if (bitmap != null && status <= 0)
			{
				bitmap.Tag = name;
				PdfGraphicsState state = this.CurrentState;
				if (state.GetDirty())
				{
					state = new PdfGraphicsState(this.CurrentState);
					this.CurrentState.SetDirty(false);
					this.lastSnapshotState = state;
				}
				else
				{
					state = this.lastSnapshotState;
				}
				ImageObject image = new ImageObject(imageObject.Dictionary, bitmap, isMask, state);
				this.renderObjects.Add(image);
			}
			else
			{
				// A decode that returned a bitmap with a positive status is removed from the cache
				// and disposed, so nothing is emitted for it.
				if (bitmap != null)
				{
					this.localCache.Remove(imageObject);
					bitmap.Dispose();
				}
			}
		}

		private void IgnoreOperator()
		{
		}

		/// <summary>
		/// Turns the operands collected since BI into a dictionary. Stack.ToArray returns the top
		/// first, so walking from the end restores source order. With entries /W 10 /H 5 the length
		/// is 4 + 3 + 3 + 3 + 2 = 15: two bytes of "&lt;&lt;", each entry followed by a space, then
		/// "&gt;&gt;". The dictionary replaces the entries on the operand stack.
		/// </summary>
		private void BeginInlineImage()
		{
			object[] entries = this.operands.ToArray();
			int length = 4;
			for (int i = entries.Length - 1; i >= 0; i--)
			{
				byte[] entry = (byte[])entries[i];
				length = length + entry.Length + 1;
			}
			byte[] dictionaryBytes = new byte[length];
			dictionaryBytes[0] = 60;
			dictionaryBytes[1] = 60;
			int offset = 2;
			for (int j = entries.Length - 1; j >= 0; j--)
			{
				byte[] entry = (byte[])entries[j];
				Array.Copy(entry, 0, dictionaryBytes, offset, entry.Length);
				offset += entry.Length;
				dictionaryBytes[offset] = 32;
				offset++;
			}
			dictionaryBytes[offset] = 62;
			dictionaryBytes[offset + 1] = 62;
			PdfCore.PdfDocument document = new PdfCore.PdfDocument();
			PDFDictionary imageDictionary = (PDFDictionary)document.ParseObjectBytes(dictionaryBytes, 0L, 0L, true);
			this.operands.Clear();
			this.operands.Push(imageDictionary);
		}

		/// <summary>
		/// Copies the raw inline image bytes that follow the ID operator and pushes them as an
		/// operand. position starts at the end of the ID token and is left on the E of the EI
		/// marker, so the main loop next reads EI as an operator.
		/// </summary>
		private void ReadInlineImageData(PDFDictionary imageDictionary, byte[] data, ref int position)
		{
			string filter = imageDictionary.GetText("/Filter", "").ToLower();
			if (filter.Length == 0)
			{
				filter = imageDictionary.GetText("/F", "").ToLower();
			}
			// ASCII85 data is the one case where the bytes before EI get a closer look, so the
			// filter name, full or abbreviated, is checked in lower case.
			bool isAscii85 = filter.IndexOf("/ascii85decode") != -1 || filter.IndexOf("/a85") != -1;
			// Skips the single whitespace byte after ID, plus the LF of a CR LF pair.
			position++;
			if (data[position] == 10 && data[position - 1] == 13)
			{
				position++;
			}
			int start = position;
			int end = position;
			int fallbackEnd = position;
			while (position < data.Length - 1)
			{
				if (data[position] == 69 && data[position + 1] == 73 && position + 2 < data.Length)
				{
					if (data[position + 2] == 32 || data[position + 2] == 13 || data[position + 2] == 10)
					{
						// When EI is preceded by LF, or by CR LF, the data ends before those
						// bytes.
						if (data[position - 1] == 10)
						{
							if (data[position - 2] == 13)
							{
								end = position - 2;
							}
							else
							{
								end = position - 1;
							}
							break;
						}
						// In any other case except ASCII85 data preceded by a space, the data ends
						// one byte before EI.
						if (data[position - 1] != 32 || !isAscii85)
						{
							end = position - 1;
							break;
						}
						// For ASCII85 data the whitespace before EI is skipped backwards; the
						// match is accepted only if the last data byte is '>' or '~', the ends of
						// an ASCII85 terminator. Otherwise the scan goes on, since EI may occur
						// inside the encoded data.
						int index = position - 2;
						while (App.Rendering.PdfLexer.IsWhiteSpace(data[index]))
						{
							index--;
						}
						if (data[index] == 62 || data[index] == 126)
						{
							end = position - 1;
							break;
						}
					}
				}
				position++;
			}
			// If no EI marker is found, end stays at start and the copied data is empty.
			int length = end - start;
			if (length == 0)
			{
				length = fallbackEnd - start;
			}
			byte[] imageData = new byte[length];
			Array.Copy(data, start, imageData, 0, imageData.Length);
			this.operands.Push(imageData);
		}

		/// <summary>
		/// Pops the image data pushed by ReadInlineImageData and the dictionary below it, converts
		/// them to an image object and emits it like any other image.
		/// </summary>
		private void EndInlineImage()
		{
			byte[] imageData = (byte[])this.operands.Pop();
			PDFDictionary imageDictionary = this.operands.Pop() as PDFDictionary;
			if (imageDictionary != null)
			{
				imageDictionary.GetInt("/W", 0);
				PDFCosObject imageObject = this.CreateInlineImageObject(imageDictionary, imageData);
				this.AddImage("EmbeddedImage", imageObject);
			}
		}

		/// <summary>
		/// Builds a regular image dictionary from the inline one: each abbreviated key (BPC, CS, D,
		/// DP, F, H, IM, W) is tried first and the full key second, and only entries that are
		/// present are copied. The data becomes the object's stream.
		/// </summary>
		private PDFCosObject CreateInlineImageObject(PDFDictionary inlineDictionary, byte[] data)
		{
			PDFDictionary imageDictionary = new PDFDictionary();
			int bitsPerComponent = inlineDictionary.GetInt("/BPC", -1);
			if (bitsPerComponent == -1)
			{
				bitsPerComponent = inlineDictionary.GetInt("/BitsPerComponent", -1);
			}
			if (bitsPerComponent != -1)
			{
				imageDictionary.SetInt("/BitsPerComponent", bitsPerComponent);
			}
			string colorSpaceName = inlineDictionary.GetText("/CS", "");
			if (colorSpaceName == "")
			{
				colorSpaceName = inlineDictionary.GetText("/ColorSpace", "");
			}
			if (colorSpaceName != "")
			{
				bool isDeviceSpace = false;
				// The abbreviations G, RGB and CMYK expand to the device color space names; any
				// other name is looked up in the resource /ColorSpace dictionary.
				if (colorSpaceName == "/G")
				{
					colorSpaceName = "/DeviceGray";
					isDeviceSpace = true;
				}
				if (colorSpaceName == "/RGB")
				{
					colorSpaceName = "/DeviceRGB";
					isDeviceSpace = true;
				}
				if (colorSpaceName == "/CMYK")
				{
					colorSpaceName = "/DeviceCMYK";
					isDeviceSpace = true;
				}
				if (isDeviceSpace)
				{
					imageDictionary.SetNameEntry("/ColorSpace", colorSpaceName);
				}
				else
				{
					PDFDictionary colorSpaces = this.resources.GetDictionary("/ColorSpace", null);
					if (colorSpaces != null)
					{
						PDFObject colorSpaceObject = colorSpaces[colorSpaceName];
						if (colorSpaceObject != null)
						{
							imageDictionary["/ColorSpace"] = colorSpaceObject;
						}
					}
					else
					{
						// When the resources have no /ColorSpace dictionary, the inline value is
						// copied unchanged.
						imageDictionary["/ColorSpace"] = ((inlineDictionary["/CS"] != null) ? inlineDictionary["/CS"] : inlineDictionary["/ColorSpace"]);
					}
				}
			}
			PDFArray decode = inlineDictionary["/D"] as PDFArray;
			if (decode == null)
			{
				decode = (inlineDictionary["/Decode"] as PDFArray);
			}
			if (decode != null)
			{
				imageDictionary["/Decode"] = decode;
			}
			PDFObject decodeParms = inlineDictionary["/DP"];
			if (decodeParms == null)
			{
				decodeParms = inlineDictionary["/DecodeParms"];
			}
			if (decodeParms != null)
			{
				imageDictionary["/DecodeParms"] = decodeParms;
			}
			PDFObject filter = inlineDictionary["/F"];
			if (filter == null)
			{
				filter = inlineDictionary["/Filter"];
			}
			if (filter != null)
			{
				// A single filter name is replaced by its full form and dropped when
				// ExpandFilterName does not recognise it. In a filter array, each element's name
				// is rewritten in place.
				PDFName filterName = filter as PDFName;
				if (filterName != null)
				{
					string expandedName = this.ExpandFilterName(filterName.Value);
					if (expandedName != null)
					{
						imageDictionary["/Filter"] = new PDFName(expandedName);
					}
				}
				else
				{
					PDFArray filterArray = filter as PDFArray;
					if (filterArray != null)
					{
						for (int i = 0; i < filterArray.Length; i++)
						{
							filterName = (filterArray[i] as PDFName);
							filterName.Value = this.ExpandFilterName(filterName.Value);
						}
						imageDictionary["/Filter"] = filterArray;
					}
				}
			}
			int height = inlineDictionary.GetInt("/H", -1);
			if (height == -1)
			{
				height = inlineDictionary.GetInt("/Height", -1);
			}
			if (height != -1)
			{
				imageDictionary.SetInt("/Height", height);
			}
			bool imageMask = inlineDictionary.GetBool("/IM", false);
			if (!imageMask)
			{
				imageMask = inlineDictionary.GetBool("/ImageMask", false);
			}
			if (imageMask)
			{
				imageDictionary.SetBool("/ImageMask", imageMask);
			}
			int width = inlineDictionary.GetInt("/W", -1);
			if (width == -1)
			{
				width = inlineDictionary.GetInt("/Width", -1);
			}
			if (width != -1)
			{
				imageDictionary.SetInt("/Width", width);
			}
			// The object gets a random SourceObjectId between 1,000,000 and 100,999,999.
			return new PDFCosObject(imageDictionary)
			{
				Stream = data,
				SourceObjectId = 1000000 + new Random().Next(100000000)
			};
		}

		/// <summary>
		/// Maps a filter name in full or abbreviated form to its full form, for example /AHx to
		/// /ASCIIHexDecode. Any name not listed returns null.
		/// </summary>
		private string ExpandFilterName(string filterName)
		{
			string result = null;
			if (filterName == "/ASCIIHexDecode" || filterName == "/AHx")
			{
				result = "/ASCIIHexDecode";
			}
			if (filterName == "/ASCII85Decode" || filterName == "/A85")
			{
				result = "/ASCII85Decode";
			}
			if (filterName == "/LZWDecode" || filterName == "/LZW")
			{
				result = "/LZWDecode";
			}
			if (filterName == "/FlateDecode" || filterName == "/Fl")
			{
				result = "/FlateDecode";
			}
			if (filterName == "/RunLengthDecode" || filterName == "/RL")
			{
				result = "/RunLengthDecode";
			}
			if (filterName == "/CCITTFaxDecode" || filterName == "/CCF")
			{
				result = "/CCITTFaxDecode";
			}
			if (filterName == "/DCTDecode" || filterName == "/DCT")
			{
				result = "/DCTDecode";
			}
			return result;
		}

		/// <summary>
		/// Starting a text object resets the text matrix to a copy of the current line matrix.
		/// </summary>
		private void BeginText()
		{
			OperatorToken beginToken = new OperatorToken(GraphicOperator.BeginText);
			this.CurrentState.SetTextMatrix(new PDFMatrix(this.CurrentState.GetLineMatrix()));
		}

		private void EndText()
		{
			OperatorToken endToken = new OperatorToken(GraphicOperator.EndText);
		}

		/// <summary>
		/// Operands a b c d e f are popped in reverse. A zero a or d is replaced with about 1e-5 so
		/// that scale factor is not zero. The text matrix becomes the line matrix multiplied by the
		/// given matrix, not the given matrix alone.
		/// </summary>
		private void ApplyTextMatrix()
		{
			double[] values = new double[6];
			values[5] = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			values[4] = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			values[3] = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			values[2] = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			values[1] = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			values[0] = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			if (values[0] == 0.0)
			{
				values[0] = 9.99999974737875E-06;
			}
			if (values[3] == 0.0)
			{
				values[3] = 9.99999974737875E-06;
			}
			PDFMatrix matrix = new PDFMatrix(values);
			PDFMatrix textMatrix = new PDFMatrix(this.CurrentState.GetLineMatrix());
			textMatrix.Multiply(matrix);
			this.CurrentState.SetTextMatrix(textMatrix);
		}

		private void ApplyCharacterSpacing()
		{
			double value = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.CurrentState.SetCharacterSpacing(value);
		}

		private void ApplyWordSpacing()
		{
			double value = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.CurrentState.SetWordSpacing(value);
		}

		private void ApplyHorizontalScaling()
		{
			double value = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.CurrentState.SetTextHorizontalScaling(value);
		}

		private void ApplyTextLeading()
		{
			double value = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.CurrentState.SetTextLeading(value);
		}

		private void ApplyRenderMode()
		{
			double value = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.CurrentState.SetTextRenderingMode((TextRenderingMode)((int)value));
		}

		private void ApplyTextRise()
		{
			double value = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.CurrentState.SetTextRise(value);
		}

		/// <summary>
		/// Resolves the font named by the operand. Lookups run in order: localCache under "F:" plus
		/// the name, then for indirect font objects the shared cache under the object id, then the
		/// shared cache under the standard key; only when all miss is a font built. Any exception
		/// is reported at a warning level and the state's font is left unchanged.
		/// </summary>
		private void ApplyFont()
		{
			try
			{
				double fontSize = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
				string fontName = Encoding.ASCII.GetString((byte[])this.operands.Pop());
				PdfFonts.PdfFont font = null;
				if (this.localCache["F:" + fontName] != null)
				{
					font = (this.localCache["F:" + fontName] as PdfFonts.PdfFont);
				}
				else
				{
					PDFDictionary fonts = this.resources.GetDictionary("/Font", null);
					if (fonts != null)
					{
						PDFCosObject fontObject = fonts[fontName] as PDFCosObject;
						string objectKey;
						string standardKey;
						string subtype;
						string baseFont;
						string encoding;
						if (fontObject != null)
						{
							objectKey = fontObject.SourceObjectId.ToString(CultureInfo.InvariantCulture);
							// An object id of "0" is never looked up in the shared cache, since
							// several objects can share it.
							if (this.sharedCache[objectKey] != null && objectKey != "0")
							{
								font = (this.sharedCache[objectKey] as PdfFonts.PdfFont);
							}
							else
							{
								standardKey = "";
								// Fonts without a /FontDescriptor that are /Type1 with
								// /WinAnsiEncoding get a key such as
								// "/Helvetica/Type1/WinAnsiEncoding", so separate font objects of
								// the same standard font share one built instance.
								if (fontObject.Dictionary["/FontDescriptor"] == null)
								{
									subtype = fontObject.Dictionary.GetText("/Subtype", "");
									baseFont = fontObject.Dictionary.GetText("/BaseFont", "");
									encoding = fontObject.Dictionary.GetText("/Encoding", "");
									if (subtype == "/Type1" && encoding == "/WinAnsiEncoding")
									{
										standardKey = baseFont + subtype + encoding;
									}
								}
								if (standardKey != "" && this.sharedCache[standardKey] != null)
								{
									font = (this.sharedCache[standardKey] as PdfFonts.PdfFont);
								}
								else
								{
									font = PdfFonts.PdfFont.Build(fontObject.Dictionary, true, this.fontSubstitutions);
									this.sharedCache[objectKey] = font;
									this.localCache[objectKey] = font;
									if (standardKey != "")
									{
										this.sharedCache[standardKey] = font;
									}
								}
							}
						}
						else
						{
							// A font given as a direct dictionary has no object id, so it is
							// cached only locally under "F:" plus its resource name.
							PDFDictionary fontDictionary = fonts[fontName] as PDFDictionary;
							if (fontDictionary != null)
							{
								font = PdfFonts.PdfFont.Create(fontDictionary);
								this.localCache["F:" + fontName] = font;
							}
						}
					}
				}
				this.CurrentState.SetFont(font);
				this.CurrentState.SetFontSize(fontSize);
				this.CurrentState.SetFontName(fontName);
			}
			catch (Exception ex)
			{
				this.RaiseMessage(AnnotationAppearance.MessageLevel.const_3, ex.Message);
			}
		}

		/// <summary>
		/// Translates a copy of the text matrix by the two operands and stores it, so the state's
		/// old matrix object is not changed.
		/// </summary>
		private void MoveTextPosition()
		{
			double y = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double x = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			PDFMatrix textMatrix = new PDFMatrix(this.CurrentState.TextMatrix);
			textMatrix.Translate(x, y);
			this.CurrentState.SetTextMatrix(textMatrix);
		}

		/// <summary>
		/// Moves down one line: the text matrix is translated by minus the current leading.
		/// </summary>
		private void NextLine()
		{
			PDFMatrix textMatrix = new PDFMatrix(this.CurrentState.TextMatrix);
			textMatrix.Translate(0.0, -this.CurrentState.GetTextLeading());
			this.CurrentState.SetTextMatrix(textMatrix);
		}

		/// <summary>
		/// Leading is set to minus the y offset: "0 -14" sets leading 14, so a later NextLine moves
		/// by -14 again.
		/// </summary>
		private void MoveTextPositionSetLeading()
		{
			double y = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double x = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			PDFMatrix textMatrix = new PDFMatrix(this.CurrentState.TextMatrix);
			textMatrix.Translate(x, y);
			this.CurrentState.SetTextMatrix(textMatrix);
			this.CurrentState.SetTextLeading(-y);
		}

		private void NextLineShowText()
		{
			byte[] text = (byte[])this.operands.Pop();
			this.NextLine();
			this.DrawText(text);
		}

		/// <summary>
		/// Operands are word spacing, character spacing and the string; the string is on top, so it
		/// is popped first. Both spacings are stored in the state before the line move and drawing.
		/// </summary>
		private void NextLineShowTextWithSpacing()
		{
			byte[] text = (byte[])this.operands.Pop();
			double characterSpacing = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			double wordSpacing = PdfUtilities.PdfStringUtilities.ParseNumber((byte[])this.operands.Pop());
			this.CurrentState.SetWordSpacing(wordSpacing);
			this.CurrentState.SetCharacterSpacing(characterSpacing);
			this.NextLine();
			this.DrawText(text);
		}

		/// <summary>
		/// A single operand is the whole array token and is passed as it is. With several operands
		/// they are joined from the bottom of the stack up, the first one followed by the byte 41
		/// and each later one preceded by a space.
		/// </summary>
		private void ShowTextArray()
		{
			if (this.operands.Count > 0)
			{
				byte[] text;
				if (this.operands.Count == 1)
				{
					text = (byte[])this.operands.Pop();
				}
				else
				{
					MemoryStream memoryStream = new MemoryStream();
					object[] parts = this.operands.ToArray();
					for (int i = parts.Length - 1; i >= 0; i--)
					{
						text = (byte[])parts[i];
						if (i == parts.Length - 1)
						{
							memoryStream.Write(text, 0, text.Length);
							memoryStream.WriteByte(41);
						}
						else
						{
							memoryStream.WriteByte(32);
							memoryStream.Write(text, 0, text.Length);
						}
					}
					text = memoryStream.ToArray();
					memoryStream.Dispose();
				}
				this.DrawText(text);
			}
		}

		private void ShowText()
		{
			byte[] text = (byte[])this.operands.Pop();
			this.DrawText(text);
		}

		/// <summary>
		/// Text is drawn only with a font, a non-zero size and a rendering mode other than
		/// Invisible. Type 3 fonts go through their glyph procedures and all others through glyph
		/// outlines.
		/// </summary>
		private void DrawText(byte[] text)
		{
			PdfGraphicsState fontState = this.CurrentState;
			PdfFonts.PdfFont font = fontState.GetFont();
			if (font != null && fontState.FontSize != 0.0)
			{
				if (fontState.GetTextRenderingMode() != TextRenderingMode.Invisible)
				{
					if (font.FontProgram is PdfFonts.Type3Font)
					{
						this.DrawType3Text(font, text);
						return;
					}
					this.DrawOutlineText(font, text);
					return;
				}
			}
		}

		/// <summary>
		/// Builds one path with the outlines of all glyphs in the string and emits it as a single
		/// filled object. Positions x and y are kept in thousandths of text space; the glyphs are
		/// scaled into text space at the end, and the text matrix is then moved by the total
		/// horizontal advance.
		/// </summary>
		private void DrawOutlineText(PdfFonts.PdfFont font, byte[] text)
		{
			if (font.FontProgram == null)
			{
				return;
			}
			PdfGraphicsState state = this.CurrentState;
			double scale = 1000.0;
			bool isVertical = font.FontEncoding == Compression.Levels.EncodingKind.IdentityV;
			ArrayList segments = new ArrayList();
			// A string that starts with '[' is an array of strings and numbers; anything else is a
			// single string segment.
			if (text[0] == 91)
			{
				segments = new ArrayList(App.Rendering.PdfLexer.ParseArrayElements(text));
			}
			else
			{
				segments.Add(text);
			}
			double x = 0.0;
			double y = 0.0;
			double verticalAdvance = -1000.0;
			if (isVertical)
			{
				// Vertical text starts at (-500, -880) in glyph units and each glyph moves y by
				// -1000.
				x = -500.0;
				y = -880.0;
			}
			double advance = 0.0;
			GraphicsPath textPath = new GraphicsPath();
			for (int i = 0; i < segments.Count; i++)
			{
				text = (byte[])segments[i];
				// An array number shifts the position against the writing direction: 120 moves x
				// by -120, or y in vertical mode. A number that fails to parse is wrapped in two
				// marker bytes and drawn as a string.
				if (App.Rendering.PdfLexer.GetTokenType(text) == App.Rendering.PdfObjectKind.Number)
				{
					try
					{
						double offset = App.Rendering.PdfLexer.ParseDouble(text);
						if (isVertical)
						{
							y -= offset;
						}
						else
						{
							x -= offset;
						}
						continue;
					}
					catch
					{
						byte[] literal = new byte[text.Length + 2];
						literal[0] = 35;
						literal[1] = 41;
						Array.Copy(text, 0, literal, 2, text.Length);
						text = literal;
					}
				}
				Compression.Levels.EncodingKind encodingKind = font.FontEncoding;
				if (font.IsCidFont)
				{
					// Shift-JIS bytes after the first are decoded and re-encoded as big-endian
					// UTF-16 behind a placeholder first byte, and the encoding is then treated as
					// Ucs2.
					if (encodingKind == Compression.Levels.EncodingKind.ShiftJis)
					{
						Encoding shiftJis = Encoding.GetEncoding(932);
						string decoded = shiftJis.GetString(text, 1, text.Length - 1);
						text = new byte[decoded.Length * 2 + 1];
						text[0] = 35;
						Encoding.BigEndianUnicode.GetBytes(decoded, 0, decoded.Length, text, 1);
						encodingKind = Compression.Levels.EncodingKind.Ucs2;
					}
					int code = 0;
					string glyphKey = "";
					// Byte 0 of each segment is skipped and codes are read in steps of two, high
					// byte first, unless the font is a one-byte identity font. With length 5 the
					// codes come from bytes 1–2 and 3–4; with length 6 the same two codes are read
					// and the last byte is ignored.
					int step = font.IsOneByteIdentity ? 1 : 2;
					int end = (text.Length % step == 0) ? (text.Length - 1) : text.Length;
					if (font.IsOneByteIdentity)
					{
						end++;
					}
					for (int j = 1; j < end; j += step)
					{
						if (font.IsOneByteIdentity)
						{
							code = text[j];
						}
						else
						{
							code = text[j] * 256 + text[j + 1];
						}
						// The CID-to-GID map stores two bytes per CID, so code 5 uses bytes 10 and
						// 11 of the map as the glyph id.
						if (font.CidToGidMap != null && font.CidToGidMap.Length != 0)
						{
							if (code * 2 < font.CidToGidMap.Length)
							{
								int glyphId = font.CidToGidMap[code * 2] * 256 + font.CidToGidMap[code * 2 + 1];
								glyphKey = "CID2GID:" + glyphId.ToString(CultureInfo.InvariantCulture);
							}
						}
						else
						{
							glyphKey = "GID:" + code.ToString(CultureInfo.InvariantCulture);
						}
						advance = -1.0;
						// Width comes from the CID width table when it has the code, then from the
						// font program, then from the default width when the program returns 0.
						if (font.CidWidths != null)
						{
							string widthKey = "CID:" + code.ToString(CultureInfo.InvariantCulture);
							if (font.CidWidths[widthKey] != null)
							{
								advance = (double)font.CidWidths[widthKey];
							}
							else
							{
								advance = font.FontProgram.GetCidAdvance(code);
								if (advance == 0.0)
								{
									advance = font.DefaultWidth;
								}
							}
						}
						else
						{
							advance = font.DefaultWidth;
						}
						AnnotationAppearance.FontGlyph glyph = null;
						if (encodingKind != Compression.Levels.EncodingKind.Ucs2)
						{
							// Code 3 in a font whose base name contains "Calibri" draws no glyph
							// but still advances the position.
							if (font.BaseFont.Contains("Calibri") && code == 3)
							{
								glyph = null;
							}
							else
							{
								glyph = font.FontProgram.GetGlyphByKey(glyphKey);
							}
						}
						else
						{
							// For Ucs2 text the width and glyph are taken by character from the
							// font program instead of by glyph key.
							advance = font.FontProgram.GetCharacterAdvance((char)code) / font.FontProgram.GetFontUnitsPerThousand();
							glyph = font.FontProgram.GetCharacterFontGlyph((char)code);
						}
						// Character spacing is converted from text space into thousandths of the
						// font size: Tc 0.5 at size 10 adds 50.
						advance += state.GetCharacterSpacing() * scale / state.FontSize;
						if (glyph != null)
						{
							this.AppendGlyph(textPath, glyph, x / font.FontProgram.GetGlyphSpaceScale(), state.GetTextRise() * scale / state.FontSize / font.FontProgram.GetGlyphSpaceScale() + y / font.FontProgram.GetGlyphSpaceScale());
						}
						if (isVertical)
						{
							y += verticalAdvance;
						}
						else
						{
							x += advance;
						}
					}
				}
				else
				{
					// Simple fonts use one byte per glyph; the width comes from the font's Widths
					// table and falls back to MissingWidth when the result is -1.
					for (int k = 1; k < text.Length; k++)
					{
						advance = font.Widths[text[k]] / font.FontProgram.GetFontUnitsPerThousand();
						if (advance == -1.0)
						{
							advance = font.MissingWidth;
						}
						advance += state.GetCharacterSpacing() * scale / state.FontSize;
						// Word spacing is added only for byte 32, the single-byte space code.
						if (text[k] == 32)
						{
							advance += state.GetWordSpacing() * scale / state.FontSize;
						}
						if (font.FontEncoding == Compression.Levels.EncodingKind.Standard && !font.HasDifferences)
						{
							AnnotationAppearance.FontGlyph glyph = font.FontProgram.GetGlyphByKey(font.Encoding[text[k]]);
							this.AppendGlyph(textPath, glyph, x / font.FontProgram.GetGlyphSpaceScale(), state.GetTextRise() * scale / state.FontSize / font.FontProgram.GetGlyphSpaceScale() + y / font.FontProgram.GetGlyphSpaceScale());
						}
						else
						{
							// Outside the standard encoding without differences, glyphs mapped to
							// "space" are not drawn, although they still advance.
							if (font.Encoding[text[k]] != "space")
							{
								AnnotationAppearance.FontGlyph glyph = font.FontProgram.GetGlyphByKey(font.Encoding[text[k]]);
								this.AppendGlyph(textPath, glyph, x / font.FontProgram.GetGlyphSpaceScale(), state.GetTextRise() * scale / state.FontSize / font.FontProgram.GetGlyphSpaceScale() + y / font.FontProgram.GetGlyphSpaceScale());
							}
						}
						if (isVertical)
						{
							y += verticalAdvance;
						}
						else
						{
							x += advance;
						}
					}
				}
			}
			// Scales glyph units into text space: at size 12, horizontal scaling 100 and a glyph
			// space scale of 1, the factor is 0.012, so 1000 units become 12.
			Matrix matrix = new Matrix((float)(state.FontSize / scale * (state.GetTextHorizontalScaling() / 100.0) * font.FontProgram.GetGlyphSpaceScale()), 0f, 0f, (float)(state.FontSize / scale * font.FontProgram.GetGlyphSpaceScale()), 0f, 0f);
			textPath.Transform(matrix);
			matrix.Dispose();
			textPath.FillMode = FillMode.Winding;
			this.AddPathObject(GraphicOperator.const_60, textPath);
			// Horizontal text moves the matrix from GetTextMatrixCopy by the total advance: x =
			// 2500 at size 12 gives 30 units. Vertical text leaves the text matrix where it was.
			if (!isVertical)
			{
				state.GetTextMatrixCopy().Translate(x * (state.FontSize / scale) * (state.GetTextHorizontalScaling() / 100.0), 0.0);
				state.SetDirty(true);
			}
		}

		/// <summary>
		/// Shifts the glyph outline by the given offset and adds it to the target as a separate
		/// figure. Null glyphs and empty outlines add nothing, and the outline is always disposed.
		/// </summary>
		private void AppendGlyph(GraphicsPath targetPath, AnnotationAppearance.FontGlyph glyph, double offsetX, double offsetY)
		{
			if (glyph != null)
			{
				GraphicsPath glyphPath = glyph.GetOutline();
				if (glyphPath.PointCount != 0)
				{
					Matrix matrix = new Matrix(1f, 0f, 0f, 1f, (float)offsetX, (float)offsetY);
					glyphPath.Transform(matrix);
					matrix.Dispose();
					targetPath.AddPath(glyphPath, false);
				}
				glyphPath.Dispose();
			}
		}

		/// <summary>
		/// Draws each Type 3 glyph by running its glyph procedure as a form. The line matrix is set
		/// to the text matrix times the font matrix scaled by the font size, so procedure
		/// coordinates land at the pen position. The state variable is taken before SaveState, so
		/// after RestoreState it is the current state again and receives the final text advance.
		/// </summary>
		private void DrawType3Text(PdfFonts.PdfFont font, byte[] text)
		{
			PdfGraphicsState state = this.CurrentState;
			PdfFonts.Type3Font type3Font = font.FontProgram as PdfFonts.Type3Font;
			double scale = 1000.0;
			ArrayList segments = new ArrayList();
			if (text[0] == 91)
			{
				segments = new ArrayList(App.Rendering.PdfLexer.ParseArrayElements(text));
			}
			else
			{
				segments.Add(text);
			}
			double totalAdvance = 0.0;
			double advance = 0.0;
			this.SaveState();
			PDFMatrix glyphMatrix = new PDFMatrix(type3Font.GetFontMatrix());
			glyphMatrix.Scale(state.FontSize, state.FontSize);
			this.CurrentState.SetLineMatrix(new PDFMatrix(this.CurrentState.GetTextMatrixCopy()));
			this.CurrentState.GetLineMatrix().Multiply(glyphMatrix);
			this.CurrentState.SetDirty(true);
			for (int i = 0; i < segments.Count; i++)
			{
				text = (byte[])segments[i];
				if (App.Rendering.PdfLexer.GetTokenType(text) == App.Rendering.PdfObjectKind.Number)
				{
					try
					{
						double offset = App.Rendering.PdfLexer.ParseDouble(text);
						totalAdvance -= offset;
						// An array number moves the pen back by offset/1000 divided by the font
						// matrix's first entry: with that entry 0.001, an offset of 100 moves the
						// line matrix by -100.
						this.CurrentState.GetLineMatrix().Translate(-offset * 0.001 * 1.0 / type3Font.GetFontMatrix()[0], 0.0);
						this.CurrentState.SetDirty(true);
						continue;
					}
					catch
					{
						byte[] literal = new byte[text.Length + 2];
						literal[0] = 35;
						literal[1] = 41;
						Array.Copy(text, 0, literal, 2, text.Length);
						text = literal;
					}
				}
				for (int j = 1; j < text.Length; j++)
				{
					advance = font.Widths[text[j]] / font.FontProgram.GetFontUnitsPerThousand();
					advance += state.GetCharacterSpacing() * scale / state.FontSize;
					if (text[j] == 32)
					{
						advance += state.GetWordSpacing() * scale / state.FontSize;
					}
					// The glyph procedure is chosen by the encoding's name for the byte.
					// Characters without a procedure draw nothing but still advance.
					PDFCosObject glyphProcedure = type3Font.GetCharProc(font.Encoding[text[j]]);
					if (glyphProcedure != null)
					{
						this.RenderForm(glyphProcedure);
					}
					// The advance is scaled by the font matrix's first entry: a width of 500 with
					// entry 0.001 moves the line matrix by 0.5.
					this.CurrentState.GetLineMatrix().Translate(advance * type3Font.GetFontMatrix()[0], 0.0);
					this.CurrentState.SetDirty(true);
					totalAdvance += advance;
				}
			}
			// RestoreState throws away the glyph line matrix, and the text matrix of the restored
			// state then moves by the accumulated advance.
			this.RestoreState();
			state.GetTextMatrixCopy().Translate(totalAdvance * (state.FontSize / scale) * (state.GetTextHorizontalScaling() / 100.0), 0.0);
			state.SetDirty(true);
		}

		/// <summary>
		/// Clears the local cache, even one shared with a parent renderer, and drops references to
		/// the caches, content, resources and operand stack. The disposed flag makes later calls do
		/// nothing.
		/// </summary>
		public void Dispose()
		{
			if (!this.disposed)
			{
				this.localCache.Clear();
				this.localCache = null;
				this.sharedCache = null;
				this.content = null;
				this.resources = null;
				this.operands.Clear();
				this.operands = null;
				this.disposed = true;
			}
		}
	}
}
