/*
 * Interprets a PDF content stream by issuing GDI+ calls. The lexer reads tokens from the content
 * bytes and operands pile up on an operand stack. Each recognised operator pops what it needs and
 * updates one of three things: a stack of GraphicsState2 objects, the current GraphicsPath, or the
 * Graphics transform. The page-level entry points set a transform from the media box and rotation,
 * run the page content, and then paint each annotation's normal appearance form into its /Rect.
 * Form XObjects are run by a child renderer on the same Graphics, and tiling-pattern cells are run
 * by a child renderer on a bitmap. Text becomes glyph outlines in thousandths of text space,
 * scaled by the font size before filling or stroking. Any exception during Execute ends the stream
 * and is reported through PageRenderingError, whose handler can cancel further work.
 */
using System;
using App.Rendering;
using App.Pdf.PageMerging;
using ColorModels;
using PdfGrayColors;
using App.Primitives;
using CMapMapping;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Text;
using System.Globalization;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.PDFRender4NET.Exceptions;
using PdfCore;
using PdfUtilities;
using PdfFonts;
using PdfFunctions;
using App.Tiff;
using GARSALIX.Components.PDFRender4NET;

namespace AnnotationAppearance
{
	using Point = System.Drawing.Point; // the renderer declares a global Point
	/// <summary>
	/// One instance holds the interpreter state for a single content stream: the operand stack, the
	/// graphics-state stack, the current path and point, and a font cache keyed by resource name.
	/// Nested content gets a fresh instance that shares sharedCache, and form children also share
	/// the Graphics, so they draw straight onto the same surface.
	/// </summary>
	internal class PageRenderer : IDisposable
	{
		/// <summary>
		/// graphics may be null here; the page constructor passes null and DrawPage or
		/// DrawOnDeviceContext assigns it before any drawing. alpha becomes the starting fill and
		/// stroke alpha and also baseAlpha, which later multiplies every image's alpha. stateValue
		/// is stored as stroke adjustment. stateFlag is handed to SetIgnoreBlendModes before every
		/// fill and stroke.
		/// </summary>
		internal PageRenderer(byte[] content, PDFDictionary resources, Hashtable sharedCache, Graphics graphics, double alpha, double stateValue, bool stateFlag, bool isPrinting)
		{
			this.resources = resources;
			this.content = content;
			this.sharedCache = sharedCache;
			this.isPrinting = isPrinting;
			this.stateFlag = stateFlag;
			// Entries are byte[] tokens, except between ID and EI, when a parsed PDFDictionary and
			// then the raw image bytes sit here.
			this.operandStack = new Stack(8);
			this.fontCache = new Hashtable();
			// The current point starts at the origin, so a segment drawn before any m starts from
			// (0,0).
			this.currentY = (this.currentX = 0.0);
			this.currentPath = new GraphicsPath();
			this.graphics = graphics;
			this.stateStack = new Stack();
			GraphicsState2 initialState = new GraphicsState2();
			initialState.SetStrokeAdjustment(stateValue);
			initialState.SetFillAlpha(alpha);
			initialState.SetStrokeAlpha(alpha);
			// This bottom state is never popped: RestoreState throws when only one state is left,
			// so CurrentState always has a state to return.
			this.stateStack.Push(initialState);
			this.cancelled = false;
			this.baseAlpha = alpha;
		}

		// The page-level form, used by the engine document: it renders one page of the file (its
		// content stream with the page's inherited resources) and, when asked, its annotations.
		private PdfPage page;

		private PDFDictionary acroForm;

		/// <summary>
		/// Takes the content bytes and inherited resources from the page dictionary through
		/// PageGeometry. It uses alpha 1, stroke adjustment 0, stateFlag false and isPrinting
		/// false, so forms on the page are tested against their /View optional-content state and
		/// never their /Print state.
		/// </summary>
		internal PageRenderer(PdfPage page, PdfCore.PdfDocument file, PDFDictionary acroForm, Hashtable objectCache)
			: this(PageGeometry.GetPageContentBytes(page.GetPageDictionary()), PageGeometry.GetInheritedResources(page.GetPageDictionary()), objectCache, null, 1.0, 0.0, false, false)
		{
			this.page = page;
			this.acroForm = acroForm;
		}

		/// <summary>
		/// Handlers are added and removed through the synchronized methods, so subscribing from
		/// another thread does not race with the other accessor.
		/// </summary>
		internal event EventHandler<PageEventArgs> PageRenderingError
		{
			add { this.AddRenderMessageHandler(value); }
			remove { this.RemoveRenderMessageHandler(value); }
		}

		// The page content alone.
		internal void DrawPageContent(Graphics graphics)
		{
			// Only the Page flag is set, so DrawAnnotations runs but skips every annotation,
			// because neither FormFields nor Annotations is present in content.
			this.DrawPage(graphics, GARSALIX.Components.EvmeLix.Printing.PDFPrintContent.Page, false, false, 0.0);
		}

		/// <summary>
		/// Forwards with downscaleLargeImages set to false.
		/// </summary>
		internal void DrawPage(Graphics graphics, GARSALIX.Components.EvmeLix.Printing.PDFPrintContent content, bool fitToPrinterMargins, double penAdjust)
		{
			this.DrawPage(graphics, content, fitToPrinterMargins, false, penAdjust);
		}

		/// <summary>
		/// Draws the page into graphics, whose unit is the point and whose origin is the page's top
		/// left corner; content says whether the page, the annotations and the form fields are drawn.
		/// </summary>
		internal void DrawPage(Graphics graphics, GARSALIX.Components.EvmeLix.Printing.PDFPrintContent content, bool fitToPrinterMargins, bool downscaleLargeImages, double penAdjust)
		{
			// The box holds four numbers, which are passed in order to SetGraphicsTransform
			// together with the page rotation.
			double[] box = this.page.GetMediaBox();
			this.graphics = graphics;
			// The save is taken before the page transform is set. Restoring it at the end undoes
			// both that transform and anything the content stream leaves behind, such as a clip
			// applied by W or an unbalanced q.
			GraphicsState saved = graphics.Save();
			PageGeometry.SetGraphicsTransform(box[0], box[1], box[2], box[3], this.page.GetRotation(), graphics);
			// Execute reads the stored content from the start each time, so each DrawPage call
			// with the Page flag runs the whole stream again.
			if ((content & GARSALIX.Components.EvmeLix.Printing.PDFPrintContent.Page) != 0)
			{
				this.Execute();
			}
			// Annotations are painted after the content and under the same page transform, so they
			// land on top of the page.
			this.DrawAnnotations(content, null);
			graphics.Restore(saved);
		}

		// All annotations (printing on a device context).
		internal void PrintAnnotations(IntPtr hdc, double resolution)
		{
			this.DrawOnDeviceContext(hdc, null);
		}

		internal void PrintAnnotation(IntPtr hdc, double resolution, PDFDictionary annotation)
		{
			this.DrawOnDeviceContext(hdc, annotation);
		}

		/// <summary>
		/// Wraps the device context in a Graphics that is disposed when the using block ends. Page
		/// unit Point makes one unit equal 1/72 inch, which matches PDF user space, and the
		/// media-box transform is applied on top. Only annotations and widgets are drawn here,
		/// never the page content; annotation restricts drawing to that one dictionary.
		/// </summary>
		private void DrawOnDeviceContext(IntPtr hdc, PDFDictionary annotation)
		{
			using (Graphics graphics = Graphics.FromHdc(hdc))
			{
				double[] box = this.page.GetMediaBox();
				this.graphics = graphics;
				graphics.PageUnit = GraphicsUnit.Point;
				PageGeometry.SetGraphicsTransform(box[0], box[1], box[2], box[3], this.page.GetRotation(), graphics);
				this.DrawAnnotations(GARSALIX.Components.EvmeLix.Printing.PDFPrintContent.Annotations | GARSALIX.Components.EvmeLix.Printing.PDFPrintContent.FormFields, annotation);
			}
		}

		/// <summary>
		/// Draws the normal appearance of the page's annotations (only the one given, when given):
		/// widgets with FormFields, the others with Annotations; hidden ones are skipped. The
		/// appearance box, mapped by its matrix, is fitted to the annotation's /Rect.
		/// </summary>
		private void DrawAnnotations(GARSALIX.Components.EvmeLix.Printing.PDFPrintContent content, PDFDictionary only)
		{
			// A missing /Annots entry, or one that is not an array, leaves annots null, and the
			// loop then never runs.
			PDFArray annots = this.page.GetPageDictionary()["/Annots"] as PDFArray;
			for (int i = 0; annots != null && i < annots.Length; i++)
			{
				// Entries may be indirect, wrapped in a PDFCosObject whose Dictionary is the
				// annotation, or direct dictionaries; any other kind leaves annotation null and is
				// skipped.
				PDFCosObject annotObject = annots[i] as PDFCosObject;
				PDFDictionary annotation = annotObject != null ? annotObject.Dictionary : annots[i] as PDFDictionary;
				// only is matched by reference, not by content. Bit value 2 of /F is the
				// annotation Hidden flag, so hidden annotations are never painted, even when asked
				// for by only.
				if (annotation == null || (only != null && annotation != only) || (annotation.GetInt("/F", 0) & 2) != 0)
				{
					continue;
				}
				// A widget is drawn only under FormFields, and every other subtype only under
				// Annotations. With both flags set, everything that is not hidden is eligible.
				bool widget = annotation.GetText("/Subtype", "") == "/Widget";
				if ((content & (widget ? GARSALIX.Components.EvmeLix.Printing.PDFPrintContent.FormFields : GARSALIX.Components.EvmeLix.Printing.PDFPrintContent.Annotations)) == 0)
				{
					continue;
				}
				PDFDictionary appearance = annotation.GetDictionary("/AP", null);
				PDFObject normal = appearance != null ? appearance["/N"] : null;
				PDFCosObject form = normal as PDFCosObject;
				// A /N object with a dictionary but no stream is a set of per-state appearances
				// rather than a form itself. The state named by /AS (default /Off) is chosen
				// there. When that key is missing, form becomes null and the annotation is skipped
				// below for lack of a /BBox.
				if (form != null && form.Stream == null && form.Dictionary != null)
				{
					// An appearance per state: the one /AS names.
					form = form.Dictionary[annotation.GetText("/AS", "/Off")] as PDFCosObject;
				}
				else if (form == null && normal is PDFDictionary)
				{
					// This handles the same per-state lookup when /N is a direct dictionary
					// instead of an indirect object.
					form = ((PDFDictionary)normal)[annotation.GetText("/AS", "/Off")] as PDFCosObject;
				}
				PDFArray rectArray = annotation["/Rect"] as PDFArray;
				PDFArray bboxArray = form != null ? form.Dictionary["/BBox"] as PDFArray : null;
				// Both /Rect and the form's /BBox are required; an annotation without either draws
				// nothing.
				if (rectArray == null || bboxArray == null)
				{
					continue;
				}
				double[] rect = rectArray.ToFloatArray();
				double[] bbox = bboxArray.ToFloatArray();
				PDFArray matrixArray = form.Dictionary["/Matrix"] as PDFArray;
				// The four corners of the appearance's /BBox are mapped by its /Matrix, and the
				// bounding box of the result is what gets fitted to /Rect.
				PointF[] corners = new PointF[] { new PointF((float)bbox[0], (float)bbox[1]), new PointF((float)bbox[2], (float)bbox[1]), new PointF((float)bbox[2], (float)bbox[3]), new PointF((float)bbox[0], (float)bbox[3]) };
				if (matrixArray != null)
				{
					// The matrix needs six numbers, in the order a b c d e f, which map a point as
					// x' = a·x + c·y + e and y' = b·x + d·y + f.
					double[] m = matrixArray.ToFloatArray();
					using (Matrix formMatrix = new Matrix((float)m[0], (float)m[1], (float)m[2], (float)m[3], (float)m[4], (float)m[5]))
					{
						formMatrix.TransformPoints(corners);
					}
				}
				// Example: /BBox [0 0 100 50] with /Matrix [0 1 -1 0 0 0] maps the corners to
				// (0,0), (0,100), (-50,100) and (-50,0). That gives left -50, bottom 0, width 50
				// and height 100.
				float left = Math.Min(Math.Min(corners[0].X, corners[1].X), Math.Min(corners[2].X, corners[3].X));
				float bottom = Math.Min(Math.Min(corners[0].Y, corners[1].Y), Math.Min(corners[2].Y, corners[3].Y));
				float width = Math.Max(Math.Max(corners[0].X, corners[1].X), Math.Max(corners[2].X, corners[3].X)) - left;
				float height = Math.Max(Math.Max(corners[0].Y, corners[1].Y), Math.Max(corners[2].Y, corners[3].Y)) - bottom;
				// A box that collapses to zero width or height would make the scale below divide
				// by zero, so such appearances are skipped.
				if (width <= 0f || height <= 0f)
				{
					continue;
				}
				GraphicsState saved = this.graphics.Save();
				// GDI+ prepends these calls, so points pass through them in reverse order. A point
				// is first shifted by (-left, -bottom), then scaled by the rect/box ratio, then
				// moved to the rect's lower-left corner. Continuing the example with /Rect [10 20
				// 60 120], the form point (100,50) maps to (-50,100), then to (0,100), keeps scale
				// 1, and ends at (10,120), the rect's top-left corner.
				this.graphics.TranslateTransform((float)Math.Min(rect[0], rect[2]), (float)Math.Min(rect[1], rect[3]));
				this.graphics.ScaleTransform((float)Math.Abs(rect[2] - rect[0]) / width, (float)Math.Abs(rect[3] - rect[1]) / height);
				this.graphics.TranslateTransform(-left, -bottom);
				// PaintForm then prepends the form's own /Matrix, which completes the mapping
				// traced above, and runs the appearance stream with the alpha and blend mode of
				// whatever state is on top of this renderer's stack.
				this.PaintForm(form);
				this.graphics.Restore(saved);
			}
		}

		internal GraphicsState2 CurrentState()
		{
			// Each operator handler reads and writes this top state, while SaveState pushes a copy
			// of it.
			return (GraphicsState2)this.stateStack.Peek();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void AddRenderMessageHandler(EventHandler<PageEventArgs> handler)
		{
			// MethodImplOptions.Synchronized locks on this instance, so adding and removing
			// handlers never interleave.
			this.renderMessage += handler;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void RemoveRenderMessageHandler(EventHandler<PageEventArgs> handler)
		{
			this.renderMessage -= handler;
		}

		internal Dictionary<string, string> SubstituteFonts
		{
			set
			{
				this.substituteFonts = value;
			}
		}

		/// <summary>
		/// The event is raised with page index -1 and empty text. When a handler sets Cancel, the
		/// flag stops Execute before the next token and makes PaintImage skip drawing the image it
		/// was working on.
		/// </summary>
		internal void RaiseMessage(MessageLevel level)
		{
			if (this.renderMessage != null)
			{
				PageEventArgs e = new PageEventArgs(-1, level, "");
				this.renderMessage(this, e);
				this.cancelled = e.Cancel;
			}
		}

		/// <summary>
		/// Operands are pushed until an operator token arrives, the operator runs and clears them,
		/// and the loop peeks the next token. position is advanced by the lexer through its out
		/// parameter. Inside ReadInlineImageData it is advanced by ref, so the main loop resumes
		/// after the image data.
		/// </summary>
		internal void Execute()
		{
			int position = 0;
			PdfGraphicOperator currentOperator = PdfGraphicOperator.UnknownOp;
			try
			{
				App.Rendering.PdfObjectKind tokenKind = App.Rendering.PdfLexer.PeekTokenType(this.content, position);
				while (tokenKind != App.Rendering.PdfObjectKind.EndOfData && !this.cancelled)
				{
					byte[] token = App.Rendering.PdfLexer.ParseTypedToken(tokenKind, this.content, position, out position);
					if (tokenKind == App.Rendering.PdfObjectKind.Operator)
					{
						// An Operator-kind token that OperatorParser does not recognise is not
						// dropped; it stays on the operand stack, where the next operator sees it
						// as an operand. Tokens of Unknown kind are discarded outright.
						currentOperator = Compression.Modes.OperatorParser.ParseOperator(token);
						if (currentOperator != PdfGraphicOperator.UnknownOp)
						{
							this.ExecuteOperator(currentOperator);
							// After ID, BeginInlineImageData has replaced the operands with the
							// parsed image dictionary. ExecuteOperator leaves that entry in place
							// for ID only. The raw sample bytes are then read directly from the
							// content, so the lexer never tokenises binary data, and EI later pops
							// the bytes and the dictionary together.
							if (currentOperator == PdfGraphicOperator.ID)
							{
								PDFDictionary dict = (PDFDictionary)this.operandStack.Peek();
								this.ReadInlineImageData(dict, this.content, ref position);
							}
						}
						else
						{
							this.operandStack.Push(token);
						}
					}
					else if (tokenKind != App.Rendering.PdfObjectKind.Unknown)
					{
						this.operandStack.Push(token);
					}
					tokenKind = App.Rendering.PdfLexer.PeekTokenType(this.content, position);
				}
			}
			catch (Exception ex)
			{
				if (this.renderMessage != null)
				{
					PageEventArgs args = new PageEventArgs(-1, (MessageLevel)999, ex.Message + "\r\n" + ex.StackTrace + "\r\nContent stream index: " + position.ToString() + "\r\nCurrent operator: " + currentOperator.ToString());
					this.renderMessage(this, args);
					this.cancelled = args.Cancel;
				}
			}
		}

		/// <summary>
		/// Operators missing from this switch still clear the operand stack, so their operands
		/// never reach the next operator.
		/// </summary>
		private void ExecuteOperator(PdfGraphicOperator graphicOperator)
		{
			switch (graphicOperator)
			{
				case PdfGraphicOperator.n:
					this.EndPath();
					break;
				case PdfGraphicOperator.q:
					this.SaveState();
					break;
				case PdfGraphicOperator.Q:
					this.RestoreState();
					break;
				case PdfGraphicOperator.cm:
					this.ConcatMatrix();
					break;
				case PdfGraphicOperator.CS:
					this.SetStrokeColorSpace();
					break;
				case PdfGraphicOperator.cs:
					this.SetFillColorSpace();
					break;
				case PdfGraphicOperator.SC:
					this.SetStrokeColor();
					break;
				case PdfGraphicOperator.SCN:
					this.SetStrokeColorN();
					break;
				case PdfGraphicOperator.sc:
					this.SetFillColor();
					break;
				case PdfGraphicOperator.scn:
					this.SetFillColorN();
					break;
				case PdfGraphicOperator.sh:
					this.PaintShading();
					break;
				case PdfGraphicOperator.w:
					this.SetLineWidth();
					break;
				case PdfGraphicOperator.M:
					this.SetMiterLimit();
					break;
				case PdfGraphicOperator.J:
					this.SetLineCap();
					break;
				case PdfGraphicOperator.j:
					this.SetLineJoin();
					break;
				case PdfGraphicOperator.d:
					this.SetDashPattern();
					break;
				case PdfGraphicOperator.gs:
					this.SetExtGState();
					break;
				case PdfGraphicOperator.re:
					this.AppendRectangle();
					break;
				case PdfGraphicOperator.m:
					this.MoveTo();
					break;
				case PdfGraphicOperator.l:
					this.LineTo();
					break;
				case PdfGraphicOperator.c:
					this.CurveTo();
					break;
				case PdfGraphicOperator.v:
					this.CurveToV();
					break;
				case PdfGraphicOperator.y:
					this.CurveToY();
					break;
				case PdfGraphicOperator.h:
					this.ClosePath();
					break;
				case PdfGraphicOperator.RG:
					// The device colour operators are built from the general ones. The space name
					// is pushed on top of the numbers, SetXColorSpace pops it and resets the
					// colour, and SetXColor then consumes the remaining numbers. Example: "1 0 0
					// rg" leaves 1 0 0 /DeviceRGB on the stack, the name is taken, and the fill
					// components become [1, 0, 0].
					this.operandStack.Push(Encoding.ASCII.GetBytes("/DeviceRGB"));
					this.SetStrokeColorSpace();
					this.SetStrokeColor();
					break;
				case PdfGraphicOperator.rg:
					this.operandStack.Push(Encoding.ASCII.GetBytes("/DeviceRGB"));
					this.SetFillColorSpace();
					this.SetFillColor();
					break;
				case PdfGraphicOperator.K:
					this.operandStack.Push(Encoding.ASCII.GetBytes("/DeviceCMYK"));
					this.SetStrokeColorSpace();
					this.SetStrokeColor();
					break;
				case PdfGraphicOperator.k:
					this.operandStack.Push(Encoding.ASCII.GetBytes("/DeviceCMYK"));
					this.SetFillColorSpace();
					this.SetFillColor();
					break;
				case PdfGraphicOperator.G:
					this.operandStack.Push(Encoding.ASCII.GetBytes("/DeviceGray"));
					this.SetStrokeColorSpace();
					this.SetStrokeColor();
					break;
				case PdfGraphicOperator.g:
					this.operandStack.Push(Encoding.ASCII.GetBytes("/DeviceGray"));
					this.SetFillColorSpace();
					this.SetFillColor();
					break;
				case PdfGraphicOperator.Do:
					this.PaintXObject();
					break;
				case PdfGraphicOperator.BI:
					this.BeginInlineImage();
					break;
				case PdfGraphicOperator.ID:
					this.BeginInlineImageData();
					break;
				case PdfGraphicOperator.EI:
					this.EndInlineImage();
					break;
				case PdfGraphicOperator.S:
					this.Stroke();
					break;
				case PdfGraphicOperator.s:
					this.CloseAndStroke();
					break;
				case PdfGraphicOperator.f:
					this.Fill();
					break;
				case PdfGraphicOperator.fStar:
					this.FillEvenOdd();
					break;
				case PdfGraphicOperator.B:
					this.FillAndStroke();
					break;
				case PdfGraphicOperator.BStar:
					this.FillAndStrokeEvenOdd();
					break;
				case PdfGraphicOperator.b:
					this.CloseFillAndStroke();
					break;
				case PdfGraphicOperator.bStar:
					this.CloseFillAndStrokeEvenOdd();
					break;
				case PdfGraphicOperator.W:
					this.ClipNonZero();
					break;
				case PdfGraphicOperator.WStar:
					this.ClipEvenOdd();
					break;
				case PdfGraphicOperator.BT:
					this.BeginText();
					break;
				case PdfGraphicOperator.ET:
					this.EndText();
					break;
				case PdfGraphicOperator.Tm:
					this.SetTextMatrix();
					break;
				case PdfGraphicOperator.Tc:
					this.SetCharSpacing();
					break;
				case PdfGraphicOperator.Tw:
					this.SetWordSpacing();
					break;
				case PdfGraphicOperator.Tz:
					this.SetHorizontalScaling();
					break;
				case PdfGraphicOperator.TL:
					this.SetLeading();
					break;
				case PdfGraphicOperator.Tr:
					this.SetTextRenderMode();
					break;
				case PdfGraphicOperator.Ts:
					this.SetTextRise();
					break;
				case PdfGraphicOperator.Tf:
					this.SetFont();
					break;
				case PdfGraphicOperator.Td:
					this.MoveTextPosition();
					break;
				case PdfGraphicOperator.TD:
					this.MoveTextPositionSetLeading();
					break;
				case PdfGraphicOperator.TStar:
					this.NextLine();
					break;
				case PdfGraphicOperator.Tj:
					this.ShowText();
					break;
				case PdfGraphicOperator.TJ:
					this.ShowTextArray();
					break;
				case PdfGraphicOperator.Tnl:
					this.NextLineShowText();
					break;
				case PdfGraphicOperator.Tnls:
					this.NextLineShowTextSpaced();
					break;
			}
			// Clearing after every operator except ID keeps stray operands from reaching the next
			// operator, while the dictionary pushed at ID must survive until EI.
			if (graphicOperator != PdfGraphicOperator.ID)
			{
				this.operandStack.Clear();
			}
		}

		private void SaveState()
		{
			// The GDI+ state is saved into the state being left behind before its copy is pushed.
			// Q then restores the Graphics from that stored save, bringing back the transform and
			// clip as they were at q.
			this.CurrentState().SetGdiState(this.graphics.Save());
			GraphicsState2 copy = new GraphicsState2(this.CurrentState());
			this.stateStack.Push(copy);
		}

		private void RestoreState()
		{
			// With one state left there is no matching q; the exception is caught by Execute and
			// ends the stream.
			if (this.stateStack.Count == 1)
			{
				throw new PageRenderingException("Invalid graphic state restore operation.");
			}
			// The popped copy is disposed, and the Graphics goes back to the save recorded in the
			// state that is now on top.
			GraphicsState2 state = (GraphicsState2)this.stateStack.Pop();
			state.Dispose();
			this.graphics.Restore(this.CurrentState().GetGdiState());
		}

		private void ConcatMatrix()
		{
			double[] values = new double[6];
			// Operands come off the stack last-first, so f is read first and a last; for "1 0 0 1
			// 50 100 cm", values become [1, 0, 0, 1, 50, 100].
			values[5] = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			values[4] = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			values[3] = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			values[2] = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			values[1] = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			values[0] = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			PDFMatrix pdfMatrix = new PDFMatrix(values[0], values[1], values[2], values[3], values[4], values[5]);
			this.CurrentState().GetGdiMatrix().Multiply(pdfMatrix);
			Matrix matrix = pdfMatrix.ToGdiMatrix();
			// The matrix is prepended to the Graphics transform, so it acts in current user space
			// before the existing transform. It is also folded into the state's GDI matrix and
			// CTM, and lineTransform is reset so later text positioning starts from the new CTM.
			PdfRendering.PdfPageRenderer.PrependTransform(this.graphics, matrix);
			matrix.Dispose();
			this.CurrentState().GetCtm().Multiply(pdfMatrix);
			this.lineTransform = new PDFMatrix(this.CurrentState().GetCtm());
		}

		/// <summary>
		/// Only /CA, /ca, /BM and /TR are read from the named ExtGState; any other entry has no
		/// effect, and an unknown name or missing resource changes nothing.
		/// </summary>
		private void SetExtGState()
		{
			string name = Encoding.ASCII.GetString((byte[])this.operandStack.Pop());
			if (this.resources != null)
			{
				PDFDictionary extGStates = this.resources.GetDictionary("/ExtGState", null);
				if (extGStates != null)
				{
					PDFDictionary extGState = extGStates.GetDictionary(name, null);
					if (extGState != null)
					{
						GraphicsState2 state = this.CurrentState();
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
						    state.SetBlendMode(extGState.GetText("/BM", "/Normal"));
						}
						if (extGState["/TR"] != null)
						{
							// An array holds one transfer function per component, and a single
							// function applies to all of them. Each function that can be built is
							// appended to the state's list, which is never cleared here.
							PDFArray transfers = extGState["/TR"] as PDFArray;
							if (transfers != null)
							{
								for (int i = 0; i < transfers.Length; i++)
								{
									PdfFunction function = PdfFunction.CreateFunction(transfers[i]);
									if (function != null)
									{
										state.GetTransferFunctions().Add(function);
									}
								}
							}
							else
							{
								PdfFunction transfer = PdfFunction.CreateFunction(extGState["/TR"]);
								if (transfer != null)
								{
									state.GetTransferFunctions().Add(transfer);
								}
							}
							// Both current colours are recomputed from the raw components stored
							// when they were set, so new transfer functions affect the colours
							// already chosen and not only later ones.
							double[] components = this.CurrentState().ApplyTransferFunctions(this.CurrentState().GetStrokeComponents());
							this.CurrentState().SetStrokeColor(this.CurrentState().GetStrokeColorSpace().ConvertComponents(components));
							components = this.CurrentState().ApplyTransferFunctions(this.CurrentState().GetFillComponents());
							this.CurrentState().SetFillColor(this.CurrentState().GetFillColorSpace().ConvertComponents(components));
						}
					}
				}
			}
		}

		private void SetStrokeColorSpace()
		{
			string name = Encoding.ASCII.GetString((byte[])this.operandStack.Pop());
			GraphicsState2 state = this.CurrentState();
			ColorSpace colorSpace = null;
			// Device spaces are built directly and reset the colour to that type's default. Any
			// other name is looked up in the /ColorSpace resources, and when it is not found the
			// stroke space is set to null.
			if (name != "/DeviceRGB" && name != "/DeviceCMYK" && name != "/DeviceGray")
			{
				if (this.resources != null)
				{
					PDFDictionary colorSpaces = this.resources.GetDictionary("/ColorSpace", null);
					if (colorSpaces != null)
					{
						PDFObject value = colorSpaces[name];
						if (value != null)
						{
							colorSpace = ColorSpace.Create("", value);
						}
					}
				}
			}
			else
			{
				colorSpace = new DeviceColorSpace(name);
				if (name == "/DeviceRGB")
				{
					state.SetStrokeColor(new RgbColor());
				}
				if (name == "/DeviceCMYK")
				{
					state.SetStrokeColor(new CmykColor());
				}
				if (name == "/DeviceGray")
				{
					state.SetStrokeColor(new GrayColor());
				}
			}
			state.SetStrokeColorSpace(colorSpace);
		}

		private void SetFillColorSpace()
		{
			string name = Encoding.ASCII.GetString((byte[])this.operandStack.Pop());
			GraphicsState2 state = this.CurrentState();
			ColorSpace colorSpace = null;
			if (name != "/DeviceRGB" && name != "/DeviceCMYK" && name != "/DeviceGray")
			{
				// A bare /Pattern name gets a constructed pattern space [/Pattern /DeviceRGB] and
				// does not need a resource entry.
				if (name == "/Pattern")
				{
					PDFArray patternSpace = new PDFArray();
					patternSpace.Add(new PDFName("/Pattern"));
					patternSpace.Add(new PDFName("/DeviceRGB"));
					colorSpace = new PatternColorSpace("", patternSpace);
				}
				else if (this.resources != null)
				{
					PDFDictionary colorSpaces = this.resources.GetDictionary("/ColorSpace", null);
					if (colorSpaces != null)
					{
						PDFObject value = colorSpaces[name];
						if (value != null)
						{
							colorSpace = ColorSpace.Create("", value);
						}
					}
				}
			}
			else
			{
				colorSpace = new DeviceColorSpace(name);
				if (name == "/DeviceRGB")
				{
					state.SetFillColor(new RgbColor());
				}
				if (name == "/DeviceCMYK")
				{
					state.SetFillColor(new CmykColor());
				}
				if (name == "/DeviceGray")
				{
					state.SetFillColor(new GrayColor());
				}
			}
			state.SetFillColorSpace(colorSpace);
		}

		/// <summary>
		/// All operands on the stack are consumed, whatever the space's component count. Inserting
		/// at index 0 puts them back in stream order. The raw components are stored before transfer
		/// functions are applied, so SetExtGState can recompute the colour later.
		/// </summary>
		private void SetStrokeColor()
		{
			ArrayList values = new ArrayList();
			while (this.operandStack.Count != 0)
			{
				double d = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Peek());
				this.operandStack.Pop();
				values.Insert(0, d);
			}
			double[] components = (double[])values.ToArray(typeof(double));
			this.CurrentState().SetStrokeComponents(components);
			components = this.CurrentState().ApplyTransferFunctions(components);
			this.CurrentState().SetStrokeColor(this.CurrentState().GetStrokeColorSpace().ConvertComponents(components));
		}

		/// <summary>
		/// Numeric tokens are collected as components, and the first non-numeric token from the top
		/// is taken as a pattern name; a second non-numeric token ends the scan. Example: "0.2 0.4
		/// /P1 SCN" yields the name /P1 and components [0.2, 0.4]. When a pattern name is present,
		/// the stroke colour is left unchanged.
		/// </summary>
		private void SetStrokeColorN()
		{
			ArrayList values = new ArrayList();
			string patternName = null;
			while (this.operandStack.Count != 0)
			{
				string s = Encoding.ASCII.GetString((byte[])this.operandStack.Peek());
				double item;
				if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out item))
				{
					this.operandStack.Pop();
					values.Insert(0, item);
				}
				else
				{
					if (patternName != null)
					{
						break;
					}
					this.operandStack.Pop();
					patternName = s;
				}
			}
			double[] components = (double[])values.ToArray(typeof(double));
			if (patternName == null)
			{
				this.CurrentState().SetStrokeComponents(components);
				components = this.CurrentState().ApplyTransferFunctions(components);
				this.CurrentState().SetStrokeColor(this.CurrentState().GetStrokeColorSpace().ConvertComponents(components));
			}
		}

		private void SetFillColor()
		{
			ArrayList values = new ArrayList();
			while (this.operandStack.Count != 0)
			{
				double value = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Peek());
				this.operandStack.Pop();
				// Negative fill components become positive before conversion; for example, -0.5
				// becomes 0.5.
				if (value < 0.0)
				{
					value = -value;
				}
				values.Insert(0, value);
			}
			double[] components = (double[])values.ToArray(typeof(double));
			this.CurrentState().SetFillComponents(components);
			// Clearing the pattern name makes FillPath use the state brush again after a pattern
			// fill.
			this.CurrentState().SetPatternName("");
			components = this.CurrentState().ApplyTransferFunctions(components);
			this.CurrentState().SetFillColor(this.CurrentState().GetFillColorSpace().ConvertComponents(components));
		}

		/// <summary>
		/// Works like the stroking variant, but a pattern name is stored in the state. When the
		/// name resolves to a pattern stream without /Shading, that pattern's cell is rendered once
		/// here into a PNG that FillPath later tiles. A pattern with /Shading, or one that cannot
		/// be found, leaves a stored name with no PatternPaint, and FillPath then paints nothing.
		/// </summary>
		private void SetFillColorN()
		{
			ArrayList values = new ArrayList();
			string patternName = null;
			while (this.operandStack.Count != 0)
			{
				string s = Encoding.ASCII.GetString((byte[])this.operandStack.Peek());
				double item;
				if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out item))
				{
					this.operandStack.Pop();
					values.Insert(0, item);
				}
				else
				{
					if (patternName != null)
					{
						break;
					}
					this.operandStack.Pop();
					patternName = s;
				}
			}
			double[] components = (double[])values.ToArray(typeof(double));
			if (patternName == null)
			{
				this.CurrentState().SetFillComponents(components);
				components = this.CurrentState().ApplyTransferFunctions(components);
				this.CurrentState().SetFillColor(this.CurrentState().GetFillColorSpace().ConvertComponents(components));
				this.CurrentState().SetPatternName("");
				return;
			}
			this.CurrentState().SetPatternName(patternName);
			if (this.resources == null)
			{
				return;
			}
			PDFDictionary patterns = this.resources.GetDictionary("/Pattern", null);
			if (patterns == null)
			{
				return;
			}
			PDFCosObject pattern = patterns[patternName] as PDFCosObject;
			if (pattern != null && pattern.Dictionary["/Shading"] == null)
			{
				double[] patternMatrix = new double[]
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
					// /Matrix defaults to the identity. Its translation and linear parts are used
					// separately when the tile is mapped in FillPath.
					patternMatrix = (pattern.Dictionary["/Matrix"] as PDFArray).ToFloatArray();
				}
				this.CurrentState().SetPatternMatrix(new PDFMatrix(patternMatrix[0], patternMatrix[1], patternMatrix[2], patternMatrix[3], patternMatrix[4], patternMatrix[5]));
				double[] bbox = (pattern.Dictionary["/BBox"] as PDFArray).ToFloatArray();
				// The cell's /BBox in points is converted to pixels at 96 per 72 and rounded. For
				// example, /BBox [0 0 36 18] gives a 48 by 24 bitmap.
				int tileWidth = (int)(Math.Abs(bbox[2] - bbox[0]) * 96.0 / 72.0 + 0.5);
				int tileHeight = (int)(Math.Abs(bbox[3] - bbox[1]) * 96.0 / 72.0 + 0.5);
				// This Bitmap constructor takes its resolution from this.graphics, which must
				// therefore be set.
				Bitmap bitmap = new Bitmap(tileWidth, tileHeight, this.graphics);
				Graphics tileGraphics = Graphics.FromImage(bitmap);
				// The cell background is opaque white, so unpainted parts of a tile cover what
				// lies beneath the filled shape.
				tileGraphics.Clear(Color.White);
				tileGraphics.PageUnit = GraphicsUnit.Point;
				PageGeometry.SetGraphicsTransform(bbox[0], bbox[1], bbox[2], bbox[3], 0, tileGraphics);
				byte[] tileContent = FilterHelpers.ApplyFilters(pattern.Stream, pattern.Dictionary.GetText("/Filter", ""));
				PDFDictionary tileResources = pattern.Dictionary.GetDictionary("/Resources", null);
				// The child renderer draws the cell with the pattern's own resources, alpha 1 and
				// stateFlag true, and is not given this renderer's colours or transform.
				PageRenderer tileRenderer = new PageRenderer(tileContent, tileResources, this.sharedCache, tileGraphics, 1.0, 0.0, true, false);
				tileRenderer.Execute();
				MemoryStream memoryStream = new MemoryStream();
				bitmap.Save(memoryStream, ImageFormat.Png);
				bitmap.Dispose();
				bitmap = null;
				tileGraphics.Dispose();
				tileGraphics = null;
				byte[] pngData = memoryStream.ToArray();
				memoryStream.Dispose();
				tileContent = null;
				// The tile is kept only as PNG bytes, and FillPath decodes them again on each
				// fill.
				this.CurrentState().SetFillColor(new PathOperations.PatternPaint(pngData));
			}
		}

		private void PaintShading()
		{
			string name = Encoding.ASCII.GetString((byte[])this.operandStack.Pop());
			if (this.resources != null)
			{
				PDFDictionary shadings = this.resources.GetDictionary("/Shading", null);
				if (shadings != null)
				{
					PDFCosObject shading = shadings[name] as PDFCosObject;
					if (shading != null)
					{
						shading.Dictionary.GetInt("/ShadingType", 0);
					}
				}
			}
		}

		private void SetLineWidth()
		{
			// Line width is taken as given, with no clamp, so 0 is passed through to the pen the
			// state creates.
			this.CurrentState().LineWidth = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
		}

		private void SetMiterLimit()
		{
			double value = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			this.CurrentState().SetMiterLimit(value);
		}

		private void SetLineCap()
		{
			// The cast truncates toward zero, so 1.7 selects Round. Values outside 0 to 2 leave
			// the current cap unchanged, and SetLineJoin treats its operand the same way.
			int style = (int)PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			switch (style)
			{
				case 0:
					this.CurrentState().SetLineCap(LineCap.Flat);
					return;
				case 1:
					this.CurrentState().SetLineCap(LineCap.Round);
					return;
				case 2:
					this.CurrentState().SetLineCap(LineCap.Square);
					return;
				default:
					return;
			}
		}

		private void SetLineJoin()
		{
			int style = (int)PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			switch (style)
			{
				case 0:
					this.CurrentState().SetLineJoin(LineJoin.Miter);
					return;
				case 1:
					this.CurrentState().SetLineJoin(LineJoin.Round);
					return;
				case 2:
					this.CurrentState().SetLineJoin(LineJoin.Bevel);
					return;
				default:
					return;
			}
		}

		private void SetDashPattern()
		{
			// The phase is on top and the array token beneath it; for "[3] 0 d", the one-element
			// array becomes [3 3], meaning 3 units on and 3 units off.
			double phase = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			byte[] arr = (byte[])this.operandStack.Pop();
			double[] dashes = App.Rendering.PdfLexer.ParseDoubleArray(arr);
			if (dashes.Length == 1)
			{
				dashes = new double[]
				{
					dashes[0],
					dashes[0]
				};
			}
			this.CurrentState().SetDashOffset(phase);
			this.CurrentState().SetDashPattern(dashes);
		}

		private void StrokePath(GraphicsState2 state, Graphics target, GraphicsPath path)
		{
			this.StrokePath(state, target, path, false);
		}

		/// <summary>
		/// Text stroking passes adjustForTextScale. The pen width is then scaled by the horizontal
		/// scale of the current transform: multiplied by it up to 1 (0.5 halves the width) and
		/// otherwise divided by ten times it (a scale of 4 divides the width by 40).
		/// </summary>
		private void StrokePath(GraphicsState2 state, Graphics target, GraphicsPath path, bool adjustForTextScale)
		{
			state.SetIgnoreBlendModes(this.stateFlag);
			Pen pen = state.CreatePen();
			if (adjustForTextScale)
			{
				Matrix matrix = target.Transform;
				PDFMatrix pmatrix = new PDFMatrix(matrix);
				PDFPoint scale = MatrixMath.GetScaleFactors(pmatrix);
				matrix.Dispose();
				if (scale.X > 0.0)
				{
					if (scale.X <= 1.0)
					{
						pen.Width = (float)((double)pen.Width * scale.X);
					}
					else
					{
						pen.Width = (float)((double)pen.Width / (scale.X * 10.0));
					}
				}
			}
			RectangleF bounds = path.GetBounds();
			// A path whose bounds are at most 0.05 units in both directions is not stroked at all.
			if (bounds.Width <= 0.05 && bounds.Height <= 0.05)
			{
				pen.Dispose();
				return;
			}
			target.DrawPath(pen, path);
			pen.Dispose();
		}

		/// <summary>
		/// There are three outcomes. A pattern name set without a PatternPaint paints nothing. A
		/// plain colour fills shapes with area and more than two points, and otherwise outlines the
		/// path. A PatternPaint tiles its decoded PNG.
		/// </summary>
		private void FillPath(GraphicsState2 state, Graphics target, GraphicsPath path)
		{
			state.SetIgnoreBlendModes(this.stateFlag);
			PathOperations.PatternPaint pattern = state.GetFillColor() as PathOperations.PatternPaint;
			if (pattern == null)
			{
				if (state.GetPatternName() != "")
				{
					return;
				}
				RectangleF bounds = path.GetBounds();
				if (path.PointCount > 2 && bounds.Height > 0f && bounds.Width > 0f)
				{
					Brush brush = state.GetBrush();
					target.FillPath(brush, path);
					return;
				}
				// A degenerate path, such as a rectangle with zero height, is drawn with a
				// zero-width pen, which GDI+ renders one device pixel wide, so thin rules filled
				// with f remain visible.
				Brush lineBrush = state.GetBrush();
				Pen pen = new Pen(lineBrush, 0f);
				target.DrawPath(pen, path);
				pen.Dispose();
				return;
			}
			else
			{
				if (pattern.PatternData != null)
				{
					MemoryStream memoryStream = new MemoryStream(pattern.PatternData);
					Bitmap image = new Bitmap(memoryStream);
					TextureBrush textureBrush = new TextureBrush(image, WrapMode.Tile);
					// The brush receives the pattern's linear part with its translation zeroed.
					// Translation is applied separately as the pattern offset minus the state's
					// GDI matrix offset, both prepended, so the tiles follow the pattern's
					// placement in user space.
					PDFMatrix patternMatrix = new PDFMatrix(state.GetPatternMatrix());
					patternMatrix.TX = 0.0;
					patternMatrix.TY = 0.0;
					double tx = state.GetPatternMatrix().TX;
					double ty = state.GetPatternMatrix().TY;
					textureBrush.TranslateTransform((float)(tx - state.GetGdiMatrix().TX), (float)(ty - state.GetGdiMatrix().TY), MatrixOrder.Prepend);
					Matrix matrix = patternMatrix.ToGdiMatrix();
					textureBrush.MultiplyTransform(matrix, MatrixOrder.Prepend);
					matrix.Dispose();
					Matrix transform = target.Transform;
					// The fill is wrapped in Save and Restore, and the transform is also
					// reassigned from the copy taken before, so the Graphics ends exactly as it
					// was.
					GraphicsState savedState = target.Save();
					target.FillPath(textureBrush, path);
					target.Restore(savedState);
					target.Transform = transform;
					transform.Dispose();
					textureBrush.Dispose();
					image.Dispose();
					memoryStream.Dispose();
				}
				return;
			}
		}

		private void EndPath()
		{
			// n discards the path without painting. A clip set by W has already been applied to
			// the Graphics at that point, so "W n" still clips.
			this.currentPath = new GraphicsPath();
		}

		private void Stroke()
		{
			this.StrokePath(this.CurrentState(), this.graphics, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		private void CloseAndStroke()
		{
			this.currentPath.CloseFigure();
			this.StrokePath(this.CurrentState(), this.graphics, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		private void Fill()
		{
			// Nonzero winding maps to FillMode.Winding, and the even-odd variants below use
			// FillMode.Alternate. Every painting operator starts a new empty path afterwards.
			this.currentPath.FillMode = FillMode.Winding;
			this.FillPath(this.CurrentState(), this.graphics, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		private void FillEvenOdd()
		{
			this.currentPath.FillMode = FillMode.Alternate;
			this.FillPath(this.CurrentState(), this.graphics, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		private void FillAndStroke()
		{
			this.currentPath.FillMode = FillMode.Winding;
			this.FillPath(this.CurrentState(), this.graphics, this.currentPath);
			this.StrokePath(this.CurrentState(), this.graphics, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		private void FillAndStrokeEvenOdd()
		{
			this.currentPath.FillMode = FillMode.Alternate;
			this.FillPath(this.CurrentState(), this.graphics, this.currentPath);
			this.StrokePath(this.CurrentState(), this.graphics, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		private void CloseFillAndStroke()
		{
			this.currentPath.CloseFigure();
			this.currentPath.FillMode = FillMode.Winding;
			this.FillPath(this.CurrentState(), this.graphics, this.currentPath);
			this.StrokePath(this.CurrentState(), this.graphics, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		private void CloseFillAndStrokeEvenOdd()
		{
			this.currentPath.CloseFigure();
			this.currentPath.FillMode = FillMode.Alternate;
			this.FillPath(this.CurrentState(), this.graphics, this.currentPath);
			this.StrokePath(this.CurrentState(), this.graphics, this.currentPath);
			this.currentPath = new GraphicsPath();
		}

		private void ClipNonZero()
		{
			// The clip is applied immediately at W rather than after the following painting
			// operator. Paths with zero size, or 65536 or more units in either direction, add no
			// clip; for example, "0 0 0 10 re W n" leaves the clip unchanged.
			RectangleF bounds = this.currentPath.GetBounds();
			if (bounds.Width < 65536f && bounds.Height < 65536f && bounds.Width > 0f && bounds.Height > 0f)
			{
				this.currentPath.FillMode = FillMode.Winding;
				this.graphics.Save();
				// Clips intersect with the existing one and last until a Q restores an earlier GDI
				// state.
				this.graphics.SetClip(this.currentPath, CombineMode.Intersect);
			}
		}

		private void ClipEvenOdd()
		{
			this.currentPath.FillMode = FillMode.Alternate;
			this.graphics.SetClip(this.currentPath, CombineMode.Intersect);
		}

		private void MoveTo()
		{
			// The y operand is on top, so it is popped before x. StartFigure keeps the next
			// segment from joining the previous figure.
			this.currentY = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			this.currentX = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			this.currentPath.StartFigure();
		}

		private void LineTo()
		{
			double y = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double x = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double deltaX = Math.Abs(x - this.currentX);
			double deltaY = Math.Abs(y - this.currentY);
			// A segment shorter than 0.001 in both directions has its end nudged right by about
			// 0.01, so GDI+ receives a non-empty line. For example, from (5,5), "5 5 l" adds a
			// line to about (5.01, 5).
			if (deltaX < 0.001 && deltaY < 0.001)
			{
				x += 0.009999999776482582;
			}
			this.currentPath.AddLine((float)this.currentX, (float)this.currentY, (float)x, (float)y);
			this.currentX = x;
			this.currentY = y;
		}

		private void CurveTo()
		{
			double y3 = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double x3 = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double y2 = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double x2 = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double y1 = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double x1 = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			// All three Bézier forms start at the current point. v repeats the current point as
			// the first control point, y repeats the end point as the second, and each form leaves
			// the end point as the new current point.
			this.currentPath.AddBezier((float)this.currentX, (float)this.currentY, (float)x1, (float)y1, (float)x2, (float)y2, (float)x3, (float)y3);
			this.currentX = x3;
			this.currentY = y3;
		}

		private void CurveToV()
		{
			double y3 = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double x3 = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double y2 = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double x2 = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			this.currentPath.AddBezier((float)this.currentX, (float)this.currentY, (float)this.currentX, (float)this.currentY, (float)x2, (float)y2, (float)x3, (float)y3);
			this.currentX = x3;
			this.currentY = y3;
		}

		private void CurveToY()
		{
			double y3 = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double x3 = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double y1 = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double x1 = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			this.currentPath.AddBezier((float)this.currentX, (float)this.currentY, (float)x1, (float)y1, (float)x3, (float)y3, (float)x3, (float)y3);
			this.currentX = x3;
			this.currentY = y3;
		}

		private void ClosePath()
		{
			this.currentPath.CloseFigure();
		}

		private void AppendRectangle()
		{
			double height = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double width = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double y = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double x = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			// re is built as three lines and a close, so it forms its own closed figure. Negative
			// sizes work: x 10, y 20, width 30, height -5 gives corners (10,20), (40,20), (40,15)
			// and (10,15). The current point is left at (x, y + height).
			this.currentPath.StartFigure();
			this.currentPath.AddLine((float)x, (float)y, (float)(x + width), (float)y);
			this.currentPath.AddLine((float)(x + width), (float)y, (float)(x + width), (float)(y + height));
			this.currentPath.AddLine((float)(x + width), (float)(y + height), (float)x, (float)(y + height));
			this.currentPath.CloseFigure();
			this.currentX = x;
			this.currentY = y + height;
		}

		private void PaintXObject()
		{
			string name = Encoding.ASCII.GetString((byte[])this.operandStack.Pop());
			if (this.resources != null)
			{
				PDFDictionary xObjects = this.resources.GetDictionary("/XObject", null);
				if (xObjects != null)
				{
					PDFCosObject xObject = xObjects[name] as PDFCosObject;
					if (xObject != null)
					{
						string subtype = xObject.Dictionary.GetText("/Subtype", "");
						// Only /Form goes to PaintForm, and every other subtype goes to the image
						// path; a name missing from /XObject paints nothing.
						if (subtype == "/Form")
						{
							this.PaintForm(xObject);
							return;
						}
						this.PaintImage(name, xObject);
					}
				}
			}
		}

		/// <summary>
		/// Optional content is honoured through /Usage only: the group's /Print state is checked
		/// when printing and its /View state otherwise, and "/off" in either case, compared
		/// case-insensitively, skips the form. An /OCMD uses the first entry of its /OCGs array, or
		/// /OCGs itself when that is a dictionary.
		/// </summary>
		private void PaintForm(PDFCosObject form)
		{
			PDFDictionary optionalContent = form.Dictionary.GetDictionary("/OC", null);
			if (optionalContent != null)
			{
				string type = optionalContent.GetText("/Type", "");
				PDFDictionary group = null;
				if (type == "/OCG")
				{
					group = optionalContent;
				}
				else if (type == "/OCMD")
				{
					PDFArray groups = optionalContent["/OCGs"] as PDFArray;
					if (groups != null && groups.Length > 0)
					{
						group = groups[0] as PDFDictionary;
					}
					else
					{
						group = optionalContent.GetDictionary("/OCGs", null);
					}
				}
				if (group != null)
				{
					PDFDictionary usage = group.GetDictionary("/Usage", null);
					if (usage != null)
					{
						PDFDictionary print = usage.GetDictionary("/Print", null);
						if (print != null)
						{
							string printState = print.GetText("/PrintState", "");
							if (printState.ToLower() == "/off" && this.isPrinting)
							{
								return;
							}
						}
						PDFDictionary view = usage.GetDictionary("/View", null);
						if (view != null)
						{
							string viewState = view.GetText("/ViewState", "");
							if (viewState.ToLower() == "/off" && !this.isPrinting)
							{
								return;
							}
						}
					}
				}
			}
			// /BBox must be present; without it ToFloatArray is called on null, and the exception
			// ends the enclosing Execute.
			double[] bbox = (form.Dictionary["/BBox"] as PDFArray).ToFloatArray();
			double[] formMatrix = new double[]
			{
				1.0,
				0.0,
				0.0,
				1.0,
				0.0,
				0.0
			};
			PDFArray matrixArray = form.Dictionary["/Matrix"] as PDFArray;
			if (matrixArray != null)
			{
				formMatrix = matrixArray.ToFloatArray();
			}
			byte[] formContent = FilterHelpers.ApplyFilters(form.Stream, form.Dictionary.GetText("/Filter", ""));
			// The form's own /Resources are combined with this renderer's, so names used by the
			// form can resolve through either.
			PDFDictionary dict = ResourceMerger.MergeResources(form.Dictionary.GetDictionary("/Resources", null), this.resources);
			GraphicsState savedState = this.graphics.Save();
			Matrix matrix = new Matrix((float)formMatrix[0], (float)formMatrix[1], (float)formMatrix[2], (float)formMatrix[3], (float)formMatrix[4], (float)formMatrix[5]);
			// The form matrix is prepended, so it maps form space into the current user space. The
			// /BBox clip below is therefore given in form space.
			PdfRendering.PdfPageRenderer.PrependTransform(this.graphics, matrix);
			RectangleF rect = new RectangleF((float)bbox[0], (float)bbox[1], (float)(bbox[2] - bbox[0]), (float)(bbox[3] - bbox[1]));
			// Clipped to the box as a path: libgdiplus loses a rectangle clip that is intersected
			// again under a flipping transform (as the form's own W n does).
			using (GraphicsPath boxPath = new GraphicsPath())
			{
				boxPath.AddRectangle(rect);
				this.graphics.SetClip(boxPath, CombineMode.Intersect);
			}
			// The child's starting alpha is 1, or 0.5 under a Multiply blend mode, and any fill
			// alpha below 1 overrides both. For example, Multiply with ca 0.8 gives 0.8, and
			// Multiply with ca 1 gives 0.5.
			double alpha = 1.0;
			if (this.CurrentState().GetBlendMode() == "/Multiply")
			{
				alpha = 0.5;
			}
			if (this.CurrentState().GetFillAlpha() < 1.0)
			{
				alpha = this.CurrentState().GetFillAlpha();
			}
			// The child starts with a fresh state stack. It inherits only alpha, stroke
			// adjustment, stateFlag, isPrinting and blend mode, so colours, line width and font
			// must be set by the form itself.
			PageRenderer formRenderer = new PageRenderer(formContent, dict, this.sharedCache, this.graphics, alpha, this.CurrentState().GetStrokeAdjustment(), this.stateFlag, this.isPrinting);
			formRenderer.CurrentState().SetBlendMode(this.CurrentState().GetBlendMode());
			formRenderer.Execute();
			// Restoring the save from before the clip brings back the caller's own clip and
			// transform.
			this.graphics.ResetClip();
			this.graphics.Restore(savedState);
		}

		private void PaintImage(string name, PDFCosObject image)
		{
			image.Dictionary.GetInt("/Width", 1);
			image.Dictionary.GetInt("/Height", 1);
			bool isMask = false;
			App.Tiff.ImageDecoder decoder = new App.Tiff.ImageDecoder(image);
			int messageCode = -1;
			// A positive message code from the decoder is reported first. If the handler cancels,
			// the bitmap is not drawn, although the decoder is still disposed.
			Bitmap bitmap = decoder.DecodeBitmap(out isMask, true, out messageCode);
			if (messageCode > 0)
			{
				this.RaiseMessage((MessageLevel)messageCode);
			}
			image.Dictionary.GetInt("/BitsPerComponent", isMask ? 1 : 8);
			if (bitmap != null && !this.cancelled)
			{
				string interpolate = image.Dictionary.GetText("/Interpolate", "");
				int width = bitmap.Width;
				int height = bitmap.Height;
				Matrix transform = this.graphics.Transform;
				PDFMatrix pageMatrix = new PDFMatrix(transform);
				PDFPoint scale = MatrixMath.GetScaleFactors(pageMatrix);
				double angle = MatrixMath.GetRotationAngle(pageMatrix) * 180.0 / Math.PI;
				transform.Dispose();
				// When the current transform is rotated by about 90 or 270 degrees, the x and y
				// scale factors are swapped so they match the bitmap's width and height.
				if (Math.Abs(angle - 90.0) < 0.1 || Math.Abs(angle - 270.0) < 0.1)
				{
					double x = scale.X;
					scale.X = scale.Y;
					scale.Y = x;
				}
				// 72 × pixels / drawn size in points gives the image's effective resolution in
				// pixels per inch. For example, a 50-pixel-wide image drawn 72 points wide scores
				// 50.
				double scaledWidth = Math.Abs((double)(72 * bitmap.Width) / scale.X);
				double scaledHeight = Math.Abs((double)(72 * bitmap.Height) / scale.Y);
				if (isMask)
				{
					// For indexed masks, palette entries 0 and 1 whose red is 0 take the current
					// fill colour, or become transparent when there is none; other entries keep
					// their colour.
					if (bitmap.PixelFormat == PixelFormat.Format1bppIndexed || bitmap.PixelFormat == PixelFormat.Format4bppIndexed || bitmap.PixelFormat == PixelFormat.Format8bppIndexed)
					{
						ColorPalette palette = bitmap.Palette;
						if (palette.Entries.Length > 1)
						{
							if (palette.Entries[0].R == 0)
							{
								if (this.CurrentState().GetFillColor() != null)
								{
									palette.Entries[0] = this.CurrentState().GetFillColor().FullColor();
								}
								else
								{
									palette.Entries[0] = Color.Transparent;
								}
							}
							if (palette.Entries[1].R == 0)
							{
								if (this.CurrentState().GetFillColor() != null)
								{
									palette.Entries[1] = this.CurrentState().GetFillColor().FullColor();
								}
								else
								{
									palette.Entries[1] = Color.Transparent;
								}
							}
						}
						bitmap.Palette = palette;
					}
					// For ARGB masks, pixels are stored as B, G, R, A. A pixel whose blue byte is
					// 0 becomes the fill colour at full opacity, and every other pixel becomes
					// fully transparent.
					if (bitmap.PixelFormat == PixelFormat.Format32bppArgb)
					{
						Rectangle rect = new Rectangle(0, 0, width, height);
						BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
						byte[] pixels = new byte[bitmapData.Stride * height];
						Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
						Color gdiColor = this.CurrentState().GetFillColor().FullColor();
						for (int row = 0; row < height; row++)
						{
							for (int column = 0; column < width; column++)
							{
								if (pixels[row * bitmapData.Stride + 4 * column] == 0)
								{
									pixels[row * bitmapData.Stride + 4 * column] = gdiColor.B;
									pixels[row * bitmapData.Stride + 4 * column + 1] = gdiColor.G;
									pixels[row * bitmapData.Stride + 4 * column + 2] = gdiColor.R;
									pixels[row * bitmapData.Stride + 4 * column + 3] = byte.MaxValue;
								}
								else
								{
									pixels[row * bitmapData.Stride + 4 * column + 3] = 0;
								}
							}
						}
						Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
						bitmap.UnlockBits(bitmapData);
					}
				}
				InterpolationMode interpolationMode = this.graphics.InterpolationMode;
				this.graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				if (interpolate == "false")
				{
					this.graphics.InterpolationMode = InterpolationMode.Bilinear;
				}
				// Images under 200 pixels in a dimension and below 100 pixels per inch in a
				// dimension use NearestNeighbor. Their pixels are then drawn as sharp blocks
				// rather than smoothed, which overrides the /Interpolate choice above.
				if ((width < 200 || height < 200) && (scaledWidth < 100.0 || scaledHeight < 100.0))
				{
					this.graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
				}
				PDFPoint[] unitPoints = new PDFPoint[]
				{
					new PDFPoint(0.0, 0.0),
					new PDFPoint(1.0, 0.0),
					new PDFPoint(0.0, 1.0)
				};
				// The length of the transformed unit x-vector is the image's drawn width in
				// points; ×96/72 turns it into pixels. A scale of 144 points gives 192 pixels.
				pageMatrix.TransformPoints(unitPoints);
				double deviceWidth = Math.Sqrt((unitPoints[1].X - unitPoints[0].X) * (unitPoints[1].X - unitPoints[0].X) + (unitPoints[1].Y - unitPoints[0].Y) * (unitPoints[1].Y - unitPoints[0].Y));
				int targetWidth = (int)(deviceWidth * 96.0 / 72.0 + 0.5);
				Bitmap drawnBitmap = bitmap;
				// Only large one-bit masks are downscaled, and only when downsampleMasks is set.
				// The factor is the pixel width over the target width; for example, 7200 over 192
				// gives 37.5.
				if (isMask && bitmap.PixelFormat == PixelFormat.Format1bppIndexed && (width > 3600 || height > 3600) && this.downsampleMasks)
				{
					drawnBitmap = GARSALIX.Components.PDFRender4NET.BitmapImageFactory.Downscale(bitmap, (double)width / (double)targetWidth);
				}
				RectangleF destRect = new RectangleF(0f, 0f, (float)drawnBitmap.Width, (float)drawnBitmap.Height);
				// In image space the first row of samples lies along y = 1, so the upper-left
				// destination point is (0,1) and the lower-left is (0,0). The unit square is then
				// mapped by the current transform.
				PointF upperLeft = new PointF(0f, 1f);
				PointF upperRight = new PointF(1f, 1f);
				PointF lowerLeft = new PointF(0f, 0f);
				PointF[] destPoints = new PointF[]
				{
					upperLeft,
					upperRight,
					lowerLeft
				};
				// The colour matrix leaves RGB unchanged and multiplies alpha by fill alpha times
				// baseAlpha; an image with ca 0.5 inside a form drawn at 0.5 ends up at 0.25.
				float[][] matrixRows = new float[][]
				{
					new float[] { 1f, 0f, 0f, 0f, 0f },
					new float[] { 0f, 1f, 0f, 0f, 0f },
					new float[] { 0f, 0f, 1f, 0f, 0f },
					new float[] { 0f, 0f, 0f, (float)(this.CurrentState().GetFillAlpha() * this.baseAlpha), 0f },
					new float[] { 0f, 0f, 0f, 0f, 1f }
				};
				ColorMatrix colorMatrix = new ColorMatrix(matrixRows);
				ImageAttributes imageAttributes = new ImageAttributes();
				imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
				// TileFlipXY mirrors samples beyond the edges, so edge pixels are not blended with
				// transparent samples outside the bitmap when scaled.
				imageAttributes.SetWrapMode(WrapMode.TileFlipXY);
				// libgdiplus (Mono) draws nothing for destination points under a world transform, and
				// misplaces them under a page unit, so they are mapped to device pixels here (the page unit is Point).
				Matrix world = this.graphics.Transform;
				GraphicsUnit unit = this.graphics.PageUnit;
				world.TransformPoints(destPoints);
				for (int i = 0; i < destPoints.Length; i++)
				{
					// At 96 DPI a point at (72,0) in page units becomes pixel (96,0). The
					// transform and page unit are put back right after DrawImage.
					destPoints[i] = new PointF(destPoints[i].X * this.graphics.DpiX / 72f, destPoints[i].Y * this.graphics.DpiY / 72f);
				}
				this.graphics.ResetTransform();
				this.graphics.PageUnit = GraphicsUnit.Pixel;
				this.graphics.DrawImage(bitmap, destPoints, destRect, GraphicsUnit.Pixel, imageAttributes);
				this.graphics.PageUnit = unit;
				this.graphics.Transform = world;
				world.Dispose();
				imageAttributes.Dispose();
				this.graphics.InterpolationMode = interpolationMode;
				bitmap.Dispose();
			}
			decoder.Dispose();
		}

		/// <summary>
		/// BI needs no work: the key and value tokens that follow pile up as operands until ID.
		/// Because BI itself clears the stack, operands left before it are dropped.
		/// </summary>
		private void BeginInlineImage()
		{
		}

		private void BeginInlineImageData()
		{
			// ToArray returns the top of the stack first, so both loops walk backwards to restore
			// stream order. The length counts 4 bytes for the opening and closing double angle
			// brackets plus one separator byte per operand. For example, operands /W 4 /H 4 become
			// "<</W 4 /H 4 >>".
			object[] operands = this.operandStack.ToArray();
			int length = 4;
			for (int i = operands.Length - 1; i >= 0; i--)
			{
				byte[] operand = (byte[])operands[i];
				length = length + operand.Length + 1;
			}
			byte[] buffer = new byte[length];
			buffer[0] = 60;
			buffer[1] = 60;
			int offset = 2;
			for (int j = operands.Length - 1; j >= 0; j--)
			{
				byte[] operand = (byte[])operands[j];
				Array.Copy(operand, 0, buffer, offset, operand.Length);
				offset += operand.Length;
				buffer[offset] = 32;
				offset++;
			}
			buffer[offset] = 62;
			buffer[offset + 1] = 62;
			PdfCore.PdfDocument parser = new PdfCore.PdfDocument();
			PDFDictionary value = (PDFDictionary)parser.ParseObjectBytes(buffer, 0L, 0L, true);
			// After this the stack holds only the dictionary. ExecuteOperator does not clear it,
			// because the operator is ID.
			this.operandStack.Clear();
			this.operandStack.Push(value);
		}

		/// <summary>
		/// On entry position is just past the ID token. One whitespace byte is skipped, or two when
		/// it is a CR LF pair. The scan then looks for "EI" followed by a space, CR or LF, and ends
		/// the data before the whitespace that precedes it. position is left at the E, so the main
		/// loop reads EI next as an operator.
		/// </summary>
		private void ReadInlineImageData(PDFDictionary imageDictionary, byte[] data, ref int position)
		{
			string filter = imageDictionary.GetText("/Filter", "").ToLower();
			if (filter.Length == 0)
			{
				filter = imageDictionary.GetText("/F", "").ToLower();
			}
			// isAscii85 is set when the lowercased filter text contains either of the two names
			// tested; it only affects the space-before-EI case below.
			bool isAscii85 = filter.IndexOf("/asciidecode85") != -1 || filter.IndexOf("/a85") != -1;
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
				if (data[position] == 69 && data[position + 1] == 73 && position + 2 < data.Length && (data[position + 2] == 32 || data[position + 2] == 13 || data[position + 2] == 10))
				{
					if (data[position - 1] == 10)
					{
						if (data[position - 2] == 13)
						{
							end = position - 2;
							break;
						}
						end = position - 1;
						break;
					}
					else if (data[position - 1] == 13)
					{
						end = position - 1;
						break;
					}
					else if (data[position - 1] == 32)
					{
						// With a space before EI and the ASCII85 flag set, the match is accepted
						// only when the last non-whitespace byte before it is '>' or '~'.
						// Otherwise scanning continues, so an " EI " sequence inside the encoded
						// data does not end it early.
						if (isAscii85)
						{
							int back = position - 2;
							while (App.Rendering.PdfLexer.IsWhiteSpace(data[back]))
							{
								back--;
							}
							if (data[back] == 62 || data[back] == 126)
							{
								end = position - 1;
								break;
							}
						}
						else
						{
							end = position - 1;
							break;
						}
					}
					else
					{
						// EI preceded by a byte that is not whitespace is recorded as a fallback
						// end and stops the scan. That end is used only when no regular end was
						// found.
						fallbackEnd = position - 1;
						break;
					}
				}
				position++;
			}
			// When no EI is found at all, end and fallbackEnd both stay at start, and the image
			// data is empty.
			int length = end - start;
			if (length == 0)
			{
				length = fallbackEnd - start;
			}
			byte[] value = new byte[length];
			Array.Copy(data, start, value, 0, value.Length);
			this.operandStack.Push(value);
		}

		private void EndInlineImage()
		{
			// The data pushed by ReadInlineImageData is on top and the dictionary from ID lies
			// beneath it.
			byte[] arr = (byte[])this.operandStack.Pop();
			PDFDictionary imageDictionary = (PDFDictionary)this.operandStack.Pop();
			imageDictionary.GetInt("/W", 0);
			PDFCosObject image = this.CreateInlineImageObject(imageDictionary, arr);
			this.PaintImage("EmbeddedImage", image);
		}

		/// <summary>
		/// Translates the inline image keys into a regular image XObject dictionary. It accepts
		/// both the abbreviated and the full key for each entry, and the abbreviated key wins when
		/// both are present. Entries that are absent are simply not written, so the decoder's own
		/// defaults apply.
		/// </summary>
		private PDFCosObject CreateInlineImageObject(PDFDictionary inlineDictionary, byte[] data)
		{
			PDFDictionary dictionary = new PDFDictionary();
			int bitsPerComponent = inlineDictionary.GetInt("/BPC", -1);
			if (bitsPerComponent == -1)
			{
				bitsPerComponent = inlineDictionary.GetInt("/BitsPerComponent", -1);
			}
			if (bitsPerComponent != -1)
			{
				dictionary.SetInt("/BitsPerComponent", bitsPerComponent);
			}
			string colorSpaceName = inlineDictionary.GetText("/CS", "");
			if (colorSpaceName == "")
			{
				colorSpaceName = inlineDictionary.GetText("/ColorSpace", "");
			}
			if (colorSpaceName != "")
			{
				bool isDeviceSpace = false;
				// /G, /RGB and /CMYK become device space names. Any other name is resolved through
				// the /ColorSpace resources when that dictionary exists, and otherwise the inline
				// value is copied as it stands.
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
					dictionary.SetNameEntry("/ColorSpace", colorSpaceName);
				}
				else
				{
					PDFDictionary colorSpaces = this.resources.GetDictionary("/ColorSpace", null);
					if (colorSpaces != null)
					{
						PDFObject value = colorSpaces[colorSpaceName];
						if (value != null)
						{
							dictionary["/ColorSpace"] = value;
						}
					}
					else
					{
						dictionary["/ColorSpace"] = ((inlineDictionary["/CS"] != null) ? inlineDictionary["/CS"] : inlineDictionary["/ColorSpace"]);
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
				dictionary["/Decode"] = decode;
			}
			PDFDictionary decodeParms = inlineDictionary["/DP"] as PDFDictionary;
			if (decodeParms == null)
			{
				decodeParms = (inlineDictionary["/DecodeParms"] as PDFDictionary);
			}
			if (decodeParms != null)
			{
				dictionary["/DecodeParms"] = decodeParms;
			}
			PDFObject filter = inlineDictionary["/F"];
			if (filter == null)
			{
				filter = inlineDictionary["/Filter"];
			}
			if (filter != null)
			{
				PDFName filterName = filter as PDFName;
				if (filterName != null)
				{
					// A single filter name that ExpandFilterName does not know gives no /Filter
					// entry. Array entries are rewritten in place, which also changes the inline
					// dictionary's own array.
					string fullName = this.ExpandFilterName(filterName.Value);
					if (fullName != null)
					{
						dictionary["/Filter"] = new PDFName(fullName);
					}
				}
				else
				{
					PDFArray filters = filter as PDFArray;
					if (filters != null)
					{
						for (int i = 0; i < filters.Length; i++)
						{
							filterName = (filters[i] as PDFName);
							filterName.Value = this.ExpandFilterName(filterName.Value);
						}
						dictionary["/Filter"] = filters;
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
				dictionary.SetInt("/Height", height);
			}
			bool imageMask = inlineDictionary.GetBool("/IM", false);
			if (!imageMask)
			{
				imageMask = inlineDictionary.GetBool("/ImageMask", false);
			}
			if (imageMask)
			{
				dictionary.SetBool("/ImageMask", imageMask);
			}
			int width = inlineDictionary.GetInt("/W", -1);
			if (width == -1)
			{
				width = inlineDictionary.GetInt("/Width", -1);
			}
			if (width != -1)
			{
				dictionary.SetInt("/Width", width);
			}
			PDFCosObject image = new PDFCosObject(dictionary);
			image.Stream = data;
			// Each call draws a new random id from 1000000 to 100999999.
			image.SourceObjectId = 1000000 + new Random().Next(100000000);
			return image;
		}

		/// <summary>
		/// Maps each standard filter abbreviation, or its full name, to the full name, and returns
		/// null for anything else. For example, "/Fl" gives "/FlateDecode" and "/JBX" gives null.
		/// </summary>
		private string ExpandFilterName(string name)
		{
			string result = null;
			if (name == "/ASCIIHexDecode" || name == "/AHx")
			{
				result = "/ASCIIHexDecode";
			}
			if (name == "/ASCII85Decode" || name == "/A85")
			{
				result = "/ASCII85Decode";
			}
			if (name == "/LZWDecode" || name == "/LZW")
			{
				result = "/LZWDecode";
			}
			if (name == "/FlateDecode" || name == "/Fl")
			{
				result = "/FlateDecode";
			}
			if (name == "/RunLengthDecode" || name == "/RL")
			{
				result = "/RunLengthDecode";
			}
			if (name == "/CCITTFaxDecode" || name == "/CCF")
			{
				result = "/CCITTFaxDecode";
			}
			if (name == "/DCTDecode" || name == "/DCT")
			{
				result = "/DCTDecode";
			}
			return result;
		}

		private void BeginText()
		{
			// The GDI state is saved into the top state, and the current transform is recorded as
			// both the CTM and the line start. Text operators then move the Graphics transform
			// directly, and EndText rolls it back from that saved CTM.
			this.CurrentState().SetGdiState(this.graphics.Save());
			Matrix transform = this.graphics.Transform;
			this.CurrentState().SetCtm(new PDFMatrix(transform));
			this.lineTransform = new PDFMatrix(transform);
			transform.Dispose();
		}

		private void EndText()
		{
			this.graphics.Restore(this.CurrentState().GetGdiState());
			Matrix matrix = this.CurrentState().GetCtm().ToGdiMatrix();
			this.graphics.Transform = matrix;
			matrix.Dispose();
			this.CurrentState().SetGdiState(null);
		}

		private void SetTextMatrix()
		{
			double[] values = new double[6];
			values[5] = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			values[4] = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			values[3] = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			values[2] = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			values[1] = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			values[0] = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			// A zero a or d becomes 1e-5; for example, [0 1 -1 0 x y] is stored as [1e-5 1 -1 1e-5
			// x y].
			if (values[0] == 0.0)
			{
				values[0] = 1E-05f;
			}
			if (values[3] == 0.0)
			{
				values[3] = 1E-05f;
			}
			this.CurrentState().SetTextMatrix(new PDFMatrix(values[0], values[1], values[2], values[3], values[4], values[5]));
			// The Graphics transform is rebuilt as the CTM with the text matrix prepended, and the
			// result is kept as the start of the line.
			Matrix matrix = this.CurrentState().GetCtm().ToGdiMatrix();
			this.graphics.Transform = matrix;
			matrix.Dispose();
			matrix = this.CurrentState().TextMatrix.ToGdiMatrix();
			PdfRendering.PdfPageRenderer.PrependTransform(this.graphics, matrix);
			matrix.Dispose();
			matrix = this.graphics.Transform;
			this.lineTransform = new PDFMatrix(matrix);
			matrix.Dispose();
		}

		private void SetCharSpacing()
		{
			double charSpacing = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			this.CurrentState().SetCharSpacing(charSpacing);
		}

		private void SetWordSpacing()
		{
			double wordSpacing = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			this.CurrentState().SetWordSpacing(wordSpacing);
		}

		private void SetHorizontalScaling()
		{
			double scaling = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			this.CurrentState().SetHorizontalScaling(scaling);
		}

		private void SetLeading()
		{
			double leading = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			this.CurrentState().SetTextLeading(leading);
		}

		private void SetTextRenderMode()
		{
			double mode = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			this.CurrentState().SetTextRenderingMode((TextRenderingMode)((int)mode));
		}

		private void SetTextRise()
		{
			double rise = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			this.CurrentState().SetTextRise(rise);
		}

		private void SetFont()
		{
			double fontSize = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			string fontName = Encoding.ASCII.GetString((byte[])this.operandStack.Pop());
			PdfFont font = null;
			if (this.fontCache["F:" + fontName] != null)
			{
				font = (this.fontCache["F:" + fontName] as PdfFont);
			}
			else
			{
				PDFDictionary fonts = this.resources.GetDictionary("/Font", null);
				if (fonts != null)
				{
					PDFCosObject fontObject = fonts[fontName] as PDFCosObject;
					if (fontObject != null)
					{
						font = PdfFont.Build(fontObject.Dictionary, true, this.substituteFonts);
					}
					else
					{
						PDFDictionary fontDictionary = fonts[fontName] as PDFDictionary;
						if (fontDictionary == null && fontName == "/Arial")
						{
							fontDictionary = new PDFDictionary();
							fontDictionary["/BaseFont"] = new PDFName("/Helvetica");
							fontDictionary["/Encoding"] = new PDFName("/WinAnsiEncoding");
							fontDictionary["/Type"] = new PDFName("/Font");
							fontDictionary["/Subtype"] = new PDFName("/Type1");
						}
						if (fontDictionary != null)
						{
							font = PdfFont.Create(fontDictionary);
						}
					}
				}
				this.fontCache["F:" + fontName] = font;
			}
			this.CurrentState().SetFont(font);
			this.CurrentState().SetFontSize(fontSize);
			this.CurrentState().SetFontName(fontName);
		}

		private void MoveTextPosition()
		{
			double ty = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double tx = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			// Td starts from the line start, not from where the last glyph ended, so advances made
			// by text drawing are dropped. The move is prepended, so it is scaled by the text
			// matrix. With Tm 12 0 0 12 100 700, "0 -1.2 Td" moves 14.4 points down.
			Matrix matrix = this.lineTransform.ToGdiMatrix();
			this.graphics.Transform = matrix;
			matrix.Dispose();
			this.CurrentState().TextMatrix.Translate(tx, ty);
			this.graphics.TranslateTransform((float)tx, (float)ty, MatrixOrder.Prepend);
			matrix = this.graphics.Transform;
			this.lineTransform = new PDFMatrix(matrix);
			matrix.Dispose();
		}

		private void NextLine()
		{
			Matrix matrix = this.lineTransform.ToGdiMatrix();
			this.graphics.Transform = matrix;
			matrix.Dispose();
			// The line moves down by the leading in text space; after "14 TL", T* moves 14 units
			// down, or by the opposite amount when the leading is negative.
			this.CurrentState().TextMatrix.Translate(0.0, -this.CurrentState().GetTextLeading());
			this.graphics.TranslateTransform(0f, (float)(-(float)this.CurrentState().GetTextLeading()), MatrixOrder.Prepend);
			matrix = this.graphics.Transform;
			this.lineTransform = new PDFMatrix(matrix);
			matrix.Dispose();
		}

		private void MoveTextPositionSetLeading()
		{
			double ty = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double tx = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			Matrix matrix = this.lineTransform.ToGdiMatrix();
			this.graphics.Transform = matrix;
			matrix.Dispose();
			this.CurrentState().TextMatrix.Translate(tx, ty);
			this.graphics.TranslateTransform((float)tx, (float)ty, MatrixOrder.Prepend);
			// TD stores the negated ty as the leading, so "0 -14 TD" moves down 14 units and sets
			// the leading to 14 for later T* lines.
			this.CurrentState().SetTextLeading(-ty);
			matrix = this.graphics.Transform;
			this.lineTransform = new PDFMatrix(matrix);
			matrix.Dispose();
		}

		private void NextLineShowText()
		{
			byte[] text = (byte[])this.operandStack.Pop();
			this.NextLine();
			this.DrawText(text);
		}

		private void NextLineShowTextSpaced()
		{
			// The " operator has the operands aw ac string, so the string comes off first, then
			// the character spacing, then the word spacing. Both spacings stay set after the line
			// is drawn.
			byte[] text = (byte[])this.operandStack.Pop();
			double charSpacing = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			double wordSpacing = PdfStringUtilities.ParseNumber((byte[])this.operandStack.Pop());
			this.CurrentState().SetWordSpacing(wordSpacing);
			this.CurrentState().SetCharSpacing(charSpacing);
			this.NextLine();
			this.DrawText(text);
		}

		private void ShowText()
		{
			if (this.operandStack.Count <= 0)
			{
				return;
			}
			byte[] text;
			// Normally Tj has one operand. When several are on the stack, they are joined in
			// stream order: the bottom one, then a ')' byte, then each further operand preceded by
			// a space.
			if (this.operandStack.Count == 1)
			{
				text = (byte[])this.operandStack.Pop();
			}
			else
			{
				MemoryStream memoryStream = new MemoryStream();
				object[] operands = this.operandStack.ToArray();
				for (int i = operands.Length - 1; i >= 0; i--)
				{
					text = (byte[])operands[i];
					if (i == operands.Length - 1)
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

		private void ShowTextArray()
		{
			byte[] text = (byte[])this.operandStack.Pop();
			this.DrawText(text);
		}

		private void DrawText(byte[] text)
		{
			GraphicsState2 state = this.CurrentState();
			PdfFont font = state.GetFont();
			// Without a font, or at size 0, nothing is drawn and the Graphics is not advanced.
			// Type3 fonts draw bitmaps, and every other font draws outlines.
			if (font != null && state.FontSize != 0.0)
			{
				font.FontProgram.SetGlyphSize(state);
				if (font.FontProgram is PdfFonts.Type3Font)
				{
					this.DrawType3Text(font, text);
					return;
				}
				this.DrawOutlineText(font, text);
			}
		}

		/// <summary>
		/// Offsets accumulate in thousandths of text space, and the glyph path is scaled at the end
		/// by the font size over 1000, the horizontal scaling over 100 and the font's glyph space
		/// scale. Each string token keeps a leading delimiter byte, so every glyph loop starts at
		/// index 1. A token starting with '[' is a TJ array and is split into its elements.
		/// </summary>
		private void DrawOutlineText(PdfFont font, byte[] text)
		{
			GraphicsState2 state = this.CurrentState();
			double textSpaceUnits = 1000.0;
			bool vertical = font.FontEncoding == Compression.Levels.EncodingKind.IdentityV;
			ArrayList segments = null;
			if (text[0] == 91)
			{
				segments = new ArrayList(App.Rendering.PdfLexer.ParseArrayElements(text));
			}
			else
			{
				segments = new ArrayList();
				segments.Add(text);
			}
			double offsetX = 0.0;
			double offsetY = 0.0;
			double verticalAdvance = -1000.0;
			if (vertical)
			{
				// Vertical writing starts half an em left and 880 units down. Each later glyph
				// then moves down by a fixed 1000 units, or by the cap height for CID fonts.
				offsetX = -500.0;
				offsetY = -880.0;
			}
			double advance = 0.0;
			double fontScale = font.FontProgram.GetGlyphSpaceScale();
			GraphicsPath textPath = new GraphicsPath();
			for (int i = 0; i < segments.Count; i++)
			{
				text = (byte[])segments[i];
				if (App.Rendering.PdfLexer.GetTokenType(text) == App.Rendering.PdfObjectKind.Number)
				{
					try
					{
						// A TJ number moves the pen against the writing direction: -250 moves 250
						// thousandths right in horizontal text, or 250 up in vertical text. It
						// draws nothing.
						double adjustment = App.Rendering.PdfLexer.ParseDouble(text);
						if (vertical)
						{
							offsetY -= adjustment;
						}
						else
						{
							offsetX -= adjustment;
						}
						continue;
					}
					catch
					{
						byte[] padded = new byte[text.Length + 2];
						padded[0] = 35;
						padded[1] = 41;
						Array.Copy(text, 0, padded, 2, text.Length);
						text = padded;
					}
				}
				Compression.Levels.EncodingKind encodingKind = font.FontEncoding;
				if (font.IsCidFont)
				{
					if (encodingKind == Compression.Levels.EncodingKind.ShiftJis)
					{
						// Shift-JIS text is decoded with code page 932 and re-encoded as UTF-16
						// big-endian behind a placeholder first byte, so it follows the two-byte
						// path as Ucs2.
						Encoding encoding = Encoding.GetEncoding(932);
						string decoded = encoding.GetString(text, 1, text.Length - 1);
						text = new byte[decoded.Length * 2 + 1];
						text[0] = 35;
						Encoding.BigEndianUnicode.GetBytes(decoded, 0, decoded.Length, text, 1);
						encodingKind = Compression.Levels.EncodingKind.Ucs2;
					}
					string glyphName = "";
					// Codes are read as big-endian pairs after the first byte: bytes 0x01 0x02
					// give 258. With a length of 4, end is 3, so only bytes 1 and 2 are used and
					// the trailing odd byte is ignored.
					int end = text.Length % 2 == 0 ? text.Length - 1 : text.Length;
					for (int j = 1; j < end; j += 2)
					{
						advance = 0.0;
						int code = text[j] * 256 + text[j + 1];
						// When a CIDToGIDMap is present, the glyph id is read from the two bytes
						// at 2 × code, and a code beyond the map keeps the previous name.
						// Otherwise the code itself is used as the glyph id.
						if (font.CidToGidMap != null && font.CidToGidMap.Length != 0)
						{
							if (code * 2 < font.CidToGidMap.Length)
							{
								int glyphId = font.CidToGidMap[code * 2] * 256 + font.CidToGidMap[code * 2 + 1];
								glyphName = "CID2GID:" + glyphId.ToString(CultureInfo.InvariantCulture);
							}
						}
						else
						{
							glyphName = "GID:" + code.ToString(CultureInfo.InvariantCulture);
						}
						// Widths come from the font's CID width table first. When the table gives
						// nothing, the font program's advance is used, but only when character
						// spacing is zero. A zero result falls back to the font's default width.
						if (font.CidWidths != null)
						{
							string key = "CID:" + code.ToString(CultureInfo.InvariantCulture);
							if (font.CidWidths[key] != null)
							{
								advance = (double)font.CidWidths[key];
							}
							else if (state.GetCharSpacing() == 0.0)
							{
								advance = font.FontProgram.GetCidAdvance(code);
							}
						}
						else if (state.GetCharSpacing() == 0.0)
						{
							advance = font.FontProgram.GetCidAdvance(code);
						}
						if (advance == 0.0)
						{
							advance = font.DefaultWidth;
						}
						GraphicsPath glyphPath = null;
						if (encodingKind != Compression.Levels.EncodingKind.Ucs2)
						{
							glyphPath = font.FontProgram.GetOutlineByName(glyphName);
						}
						else
						{
							advance = (double)font.FontProgram.GetCharacterAdvance((char)code) / font.FontProgram.GetFontUnitsPerThousand();
							glyphPath = font.FontProgram.GetCharacterOutline((char)code);
						}
						// Character spacing is converted into thousandths of text space: Tc 0.5 at
						// size 10 adds 50.
						advance += state.GetCharSpacing() * textSpaceUnits / state.FontSize;
						if (glyphPath != null)
						{
							// The offset is divided by fontScale here because the whole path is
							// multiplied by fontScale at the end. The glyph therefore lands at
							// offsetX × size / 1000; for example, 500 at size 12 gives 6 units.
							this.AppendGlyph(textPath, glyphPath, offsetX / fontScale, state.GetTextRise() * textSpaceUnits / state.FontSize / fontScale + offsetY / fontScale);
						}
						if (vertical)
						{
							offsetY -= font.CapHeight;
						}
						else
						{
							offsetX += advance;
						}
					}
				}
				else
				{
					bool isUnicode = false;
					// A first string byte pair of 255 254 or 254 255 after the delimiter marks a
					// byte-order mark. The string is then decoded as Unicode and drawn character
					// by character, with the missing width as fallback.
					if (text.Length > 2 && ((text[1] == 255 && text[2] == 254) || (text[1] == 254 && text[2] == 255)))
					{
						isUnicode = true;
					}
					if (isUnicode)
					{
						byte[] unicodeBytes = new byte[text.Length - 1];
						Array.Copy(text, 1, unicodeBytes, 0, unicodeBytes.Length);
						string decoded = PdfStringUtilities.DecodeText(unicodeBytes);
						for (int j = 0; j < decoded.Length; j++)
						{
							advance = font.FontProgram.GetCharacterAdvance(decoded[j]) / font.FontProgram.GetFontUnitsPerThousand();
							if (advance == 0.0)
							{
								advance = font.MissingWidth;
							}
							advance += state.GetCharSpacing() * textSpaceUnits / state.FontSize;
							if (text[j] == 32)
							{
								advance += state.GetWordSpacing() * textSpaceUnits / state.FontSize;
							}
							GraphicsPath glyphPath = font.FontProgram.GetCharacterOutline(decoded[j]);
							if (glyphPath != null)
							{
								this.AppendGlyph(textPath, glyphPath, offsetX / fontScale, state.GetTextRise() * textSpaceUnits / state.FontSize / fontScale + offsetY / fontScale);
							}
							if (vertical)
							{
								offsetY += verticalAdvance;
							}
							else
							{
								offsetX += advance;
							}
						}
					}
					else
					{
						for (int j = 1; j < text.Length; j++)
						{
							// In a simple font each byte indexes both the widths table and the
							// encoding's glyph names, and code 32 also receives word spacing.
							advance = font.Widths[text[j]] / font.FontProgram.GetFontUnitsPerThousand();
							advance += state.GetCharSpacing() * textSpaceUnits / state.FontSize;
							if (text[j] == 32)
							{
								advance += state.GetWordSpacing() * textSpaceUnits / state.FontSize;
							}
							GraphicsPath glyphPath = font.FontProgram.GetOutlineByName(font.Encoding[text[j]]);
							if (glyphPath != null)
							{
								this.AppendGlyph(textPath, glyphPath, offsetX / fontScale, state.GetTextRise() * textSpaceUnits / state.FontSize / fontScale + offsetY / fontScale);
							}
							if (vertical)
							{
								offsetY += verticalAdvance;
							}
							else
							{
								offsetX += advance;
							}
						}
					}
				}
			}
			// Only x is scaled by horizontal scaling. The glyph offsets were already in
			// thousandths, so one matrix places every glyph relative to the current Graphics
			// origin.
			Matrix matrix = new Matrix((float)(state.FontSize / textSpaceUnits * (state.GetHorizontalScaling() / 100.0) * fontScale), 0f, 0f, (float)(state.FontSize / textSpaceUnits * fontScale), 0f, 0f);
			textPath.Transform(matrix);
			matrix.Dispose();
			textPath.FillMode = FillMode.Winding;
			// Fill, stroke and fill-and-stroke modes and their clip variants are drawn. Any other
			// mode draws nothing, and no mode here adds the text to the clip.
			if (state.GetTextRenderingMode() == TextRenderingMode.Stroke || state.GetTextRenderingMode() == TextRenderingMode.StrokeClip)
			{
				this.StrokePath(state, this.graphics, textPath, true);
			}
			if (state.GetTextRenderingMode() == TextRenderingMode.Fill || state.GetTextRenderingMode() == TextRenderingMode.FillClip)
			{
				this.FillPath(state, this.graphics, textPath);
			}
			if (state.GetTextRenderingMode() == TextRenderingMode.FillStroke || state.GetTextRenderingMode() == TextRenderingMode.FillStrokeClip)
			{
				this.FillPath(state, this.graphics, textPath);
				this.StrokePath(state, this.graphics, textPath, true);
			}
			textPath.Dispose();
			if (!vertical)
			{
				// After horizontal text the Graphics origin moves by the total advance in text
				// space, so the next show operator continues after it. Vertical text leaves the
				// origin in place.
				this.graphics.TranslateTransform((float)(offsetX * (state.FontSize / textSpaceUnits) * (state.GetHorizontalScaling() / 100.0)), 0f, MatrixOrder.Prepend);
			}
		}

		/// <summary>
		/// The font matrix is prepended to the Graphics transform once, so the widths, TJ
		/// adjustments and glyph bitmaps below are all in glyph space. Each glyph's advance then
		/// translates the Graphics, prepended, by width × size × horizontal scaling / 100.
		/// </summary>
		private void DrawType3Text(PdfFont font, byte[] text)
		{
			GraphicsState2 state = this.CurrentState();
			PdfFonts.Type3Font type3Font = font.FontProgram as PdfFonts.Type3Font;
			ArrayList segments = null;
			if (text[0] == 91)
			{
				segments = new ArrayList(App.Rendering.PdfLexer.ParseArrayElements(text));
			}
			else
			{
				segments = new ArrayList();
				segments.Add(text);
			}
			double totalAdvance = 0.0;
			double advance = 0.0;
			Matrix matrix = new Matrix((float)type3Font.GetFontMatrix()[0], (float)type3Font.GetFontMatrix()[1], (float)type3Font.GetFontMatrix()[2], (float)type3Font.GetFontMatrix()[3], (float)type3Font.GetFontMatrix()[4], (float)type3Font.GetFontMatrix()[5]);
			PdfRendering.PdfPageRenderer.PrependTransform(this.graphics, matrix);
			matrix.Dispose();
			for (int i = 0; i < segments.Count; i++)
			{
				text = (byte[])segments[i];
				if (App.Rendering.PdfLexer.GetTokenType(text) == App.Rendering.PdfObjectKind.Number)
				{
					try
					{
						double adjustment = App.Rendering.PdfLexer.ParseDouble(text);
						totalAdvance -= adjustment;
						// A TJ number moves the origin by -adjustment × size / 1000 times the font
						// bbox width and the horizontal scaling, instead of drawing.
						this.graphics.TranslateTransform((float)(-adjustment * state.FontSize * 0.001 * (type3Font.GetFontBBox()[2] - type3Font.GetFontBBox()[0]) * (state.GetHorizontalScaling() / 100.0)), 0f, MatrixOrder.Prepend);
						continue;
					}
					catch
					{
						byte[] padded = new byte[text.Length + 2];
						padded[0] = 35;
						padded[1] = 41;
						Array.Copy(text, 0, padded, 2, text.Length);
						text = padded;
					}
				}
				for (int j = 1; j < text.Length; j++)
				{
					advance = font.Widths[(int)text[j]];
					// Character and word spacing are converted into glyph space with the font's
					// glyph space scale divided by size, and word spacing is added only for byte
					// 32.
					advance += state.GetCharSpacing() * type3Font.GetGlyphSpaceScale() / state.FontSize;
					if (text[j] == 32)
					{
						advance += state.GetWordSpacing() * type3Font.GetGlyphSpaceScale() / state.FontSize;
					}
					Bitmap bitmap = type3Font.DrawGlyphBitmap(font.Encoding[(int)text[j]]);
					if (bitmap != null)
					{
						// The glyph bitmap is placed on the parallelogram given by the font bbox.
						// Its top edge and right side are multiplied by the font size, and the
						// lower-left corner is not.
						PointF upperLeft = new PointF((float)type3Font.GetFontBBox()[0], (float)((double)type3Font.GetFontBBox()[3] * this.CurrentState().FontSize));
						PointF upperRight = new PointF((float)((double)type3Font.GetFontBBox()[2] * this.CurrentState().FontSize), (float)((double)type3Font.GetFontBBox()[3] * this.CurrentState().FontSize));
						PointF lowerLeft = new PointF((float)type3Font.GetFontBBox()[0], (float)type3Font.GetFontBBox()[1]);
						PointF[] destPoints = new PointF[]
						{
							upperLeft,
							upperRight,
							lowerLeft
						};
						RectangleF srcRect = new RectangleF(0f, 0f, (float)bitmap.Width, (float)bitmap.Height);
						ImageAttributes imageAttributes = new ImageAttributes();
						imageAttributes.SetWrapMode(WrapMode.TileFlipXY);
						this.graphics.DrawImage(bitmap, destPoints, srcRect, GraphicsUnit.Pixel, imageAttributes);
						this.graphics.DrawImage(bitmap, destPoints, srcRect, GraphicsUnit.Pixel, imageAttributes);
						this.graphics.DrawImage(bitmap, destPoints, srcRect, GraphicsUnit.Pixel, imageAttributes);
						imageAttributes.Dispose();
					}
					this.graphics.TranslateTransform((float)(advance * state.FontSize * (state.GetHorizontalScaling() / 100.0)), 0f, MatrixOrder.Prepend);
					totalAdvance += advance;
				}
			}
		}

		private void AppendGlyph(GraphicsPath target, GraphicsPath glyph, double offsetX, double offsetY)
		{
			// Empty or null glyphs add nothing. Each glyph is added as separate figures (connect
			// is false), so it never joins the previous glyph's outline.
			if (glyph == null || glyph.PointCount == 0)
			{
				return;
			}
			Matrix matrix = new Matrix(1f, 0f, 0f, 1f, (float)offsetX, (float)offsetY);
			glyph.Transform(matrix);
			target.AddPath(glyph, false);
			// The glyph is shifted back by the same offset, so the path object returned by the
			// font program is left at its original coordinates for later calls.
			matrix = new Matrix(1f, 0f, 0f, 1f, (float)(-(float)offsetX), (float)(-(float)offsetY));
			glyph.Transform(matrix);
		}

		public void Dispose()
		{
			// Only the first call clears the font cache, operand stack and references; later calls
			// do nothing.
			if (!this.disposed)
			{
				this.fontCache.Clear();
				this.fontCache = null;
				this.sharedCache = null;
				this.content = null;
				this.resources = null;
				this.operandStack.Clear();
				this.operandStack = null;
				this.disposed = true;
			}
		}

		/// <summary>
		/// Never empty: the initial state pushed in the constructor stays at the bottom.
		/// </summary>
		private Stack stateStack;

		/// <summary>
		/// The Graphics transform at the start of the current text line. cm, BT, Tm, Td, TD and T*
		/// reset it, and line moves are measured from it.
		/// </summary>
		private PDFMatrix lineTransform;

		private Graphics graphics;

		/// <summary>
		/// Alpha given at construction. PaintImage multiplies each image's fill alpha by it, so a
		/// form's opacity reaches its images.
		/// </summary>
		private double baseAlpha;

		/// <summary>
		/// Current point in user space, kept by the path operators and used as the start of the
		/// next segment or curve.
		/// </summary>
		private double currentX;

		private double currentY;

		private GraphicsPath currentPath;

		/// <summary>
		/// Gates the downscaling of large one-bit masks in PaintImage, and stays false unless it is
		/// assigned.
		/// </summary>
		private bool downsampleMasks;

		/// <summary>
		/// Passed to SetIgnoreBlendModes before every fill and stroke, and handed on to child form
		/// renderers; pattern-cell renderers always get true.
		/// </summary>
		private bool stateFlag;

		/// <summary>
		/// Selects which optional-content usage PaintForm tests: /Print when true, /View otherwise.
		/// </summary>
		private bool isPrinting;

		private bool disposed;

		private byte[] content;

		private PDFDictionary resources;

		/// <summary>
		/// Passed unchanged to every child renderer created for forms and pattern cells.
		/// </summary>
		private Hashtable sharedCache;

		/// <summary>
		/// Keyed by "F:" plus the resource name. A failed lookup stores null, which the check
		/// treats as absent, so it is tried again on the next Tf.
		/// </summary>
		private Hashtable fontCache;

		private Stack operandStack;

		/// <summary>
		/// Set from a handler's Cancel in Execute and RaiseMessage. Once true, Execute stops before
		/// its next token and PaintImage skips drawing.
		/// </summary>
		private bool cancelled;

		private EventHandler<PageEventArgs> renderMessage;

		/// <summary>
		/// Only consulted when the font resource is an indirect object built through PdfFont.Build;
		/// direct font dictionaries go through PdfFont.Create without it.
		/// </summary>
		private Dictionary<string, string> substituteFonts;
	}
}
