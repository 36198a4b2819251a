using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using App.Graphics;
using App.Parsing;
using App.PdfUtilities;
using Compression.Modes;
using App.Primitives;
using App.Resources;
using Compression.Filters;
using Compression.Strategies;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.PDFRender4NET;
using GARSALIX.Components.PDFRender4NET.Exceptions;
using GARSALIX.Components.PDFRender4NET.Images;
using Imaging.Tiff;
using PathOperations;
using OperatorType = App.Forms.OperatorKind;
using PathData = Compression.Filters.PathData;

namespace Pens
{
	/// <summary>
	/// Reads a content stream and turns it into the display list the page renderers replay
	/// (GdiPageRenderer, App.Parsing.PageRenderer): paths, glyph outlines, images and
	/// save/restore marks, each operation holding a copy of the graphics state it was painted with.
	/// Form XObjects are read into the same list; the list ends with an EndOfContent entry when
	/// endOfContent is set.
	/// </summary>
	internal class ContentStreamProcessor
	{
		private byte[] content;
		private bool decodeForNextGen;
		private PDFDictionary resources;
		private Hashtable resourceCache;
		private List<string> formKeys;
		private Stack<PdfGraphicsState> states = new Stack<PdfGraphicsState>();
		private List<App.Primitives.ContentOperator> operators;
		private bool endOfContent;
		private List<object> operands = new List<object>();
		private GraphicsPath path = new GraphicsPath();
		private PathData pathData = new PathData();
		private double startX, startY, currentX, currentY;
		private int pendingClip = -1;
		private ObjectReader reader;
		private byte[] buffer = new byte[65536];
		private AffineMatrix baseMatrix;

		internal event EventHandler<PageRenderingErrorEventArgs> ContentStreamProcessingError;

		/// <summary>Fonts the caller maps to other font files (base font name to file).</summary>
		internal Dictionary<string, string> SubstituteFonts { get; set; }

		/// <param name="decodeForNextGen">Images are decoded to the 32-bit layout GdiPageRenderer draws; when false a Bitmap is made as well, for App.Parsing.PageRenderer.</param>
		/// <param name="formKeys">The Form XObjects that enclose this stream, so a form never draws itself.</param>
		internal ContentStreamProcessor(byte[] content, bool decodeForNextGen, PDFDictionary resources, Hashtable resourceCache, List<string> formKeys, PdfGraphicsState state, List<App.Primitives.ContentOperator> operators, bool endOfContent)
		{
			this.content = content ?? new byte[0];
			this.decodeForNextGen = decodeForNextGen;
			this.resources = resources;
			this.resourceCache = resourceCache ?? new Hashtable();
			this.formKeys = formKeys ?? new List<string>();
			this.states.Push(state);
			this.baseMatrix = new AffineMatrix(state.CurrentTransformationMatrix);
			this.operators = operators;
			this.endOfContent = endOfContent;
		}

		private PdfGraphicsState State
		{
			get { return this.states.Peek(); }
		}

		/// <summary>
		/// Reads the whole stream. A fault ends the reading and is reported through
		/// ContentStreamProcessingError; what was read before it stays in the list.
		/// </summary>
		internal void ReadContent()
		{
			try
			{
				MemoryStream stream = new MemoryStream(this.content);
				this.reader = new ObjectReader(stream);
				while (true)
				{
					PdfTokenType tokenType;
					int length = this.reader.Lexer.ReadToken(this.buffer, out tokenType);
					if (tokenType == PdfTokenType.EndOfFile)
					{
						break;
					}
					switch (tokenType)
					{
					case PdfTokenType.Integer:
					case PdfTokenType.Real:
						this.operands.Add(global::PdfUtilities.PdfStringUtilities.ParseNumber(this.buffer, 0, length));
						break;
					case PdfTokenType.Name:
						this.operands.Add("/" + Encoding.ASCII.GetString(this.buffer, 0, length));
						break;
					case PdfTokenType.String:
						byte[] text = new byte[length];
						Array.Copy(this.buffer, text, length);
						this.operands.Add(text);
						break;
					case PdfTokenType.ArrayStart:
						this.operands.Add(this.ReadArray());
						break;
					case PdfTokenType.DictionaryStart:
						this.operands.Add(this.reader.ParseDictionary(this.buffer, 0L, 0));
						break;
					case PdfTokenType.True:
					case PdfTokenType.False:
					case PdfTokenType.Null:
						this.operands.Add(tokenType == PdfTokenType.True);
						break;
					case PdfTokenType.Keyword:
						byte[] token = new byte[length];
						Array.Copy(this.buffer, token, length);
						try
						{
							this.Execute(OperatorParser.ParseOperator(token), token);
						}
						catch (Exception ex) when (ex is InvalidCastException || ex is ArgumentOutOfRangeException || ex is NullReferenceException)
						{
							// An operator with missing or mistyped operands, or naming a missing
							// resource, is skipped; the stream goes on.
						}
						this.operands.Clear();
						break;
					}
				}
			}
			catch (Exception ex)
			{
				if (this.ContentStreamProcessingError != null)
				{
					this.ContentStreamProcessingError(this, new PageRenderingErrorEventArgs(-1, PDFPageRenderingError.ContentStreamError, ex.Message));
				}
			}
			while (this.states.Count > 1)
			{
				this.RestoreState();
			}
			if (this.endOfContent)
			{
				this.operators.Add(new App.Primitives.ContentOperator { OperatorType = OperatorType.EndOfContent });
			}
		}

		/// <summary>Releases what the reading holds; the operations stay with the list.</summary>
		internal void Release()
		{
			this.path.Dispose();
			this.operands.Clear();
			this.reader = null;
			this.content = null;
		}

		private List<object> ReadArray()
		{
			List<object> items = new List<object>();
			while (true)
			{
				PdfTokenType tokenType;
				int length = this.reader.Lexer.ReadToken(this.buffer, out tokenType);
				switch (tokenType)
				{
				case PdfTokenType.Integer:
				case PdfTokenType.Real:
					items.Add(global::PdfUtilities.PdfStringUtilities.ParseNumber(this.buffer, 0, length));
					break;
				case PdfTokenType.Name:
					items.Add("/" + Encoding.ASCII.GetString(this.buffer, 0, length));
					break;
				case PdfTokenType.String:
					byte[] text = new byte[length];
					Array.Copy(this.buffer, text, length);
					items.Add(text);
					break;
				case PdfTokenType.ArrayStart:
					items.Add(this.ReadArray());
					break;
				case PdfTokenType.ArrayEnd:
				case PdfTokenType.EndOfFile:
				case PdfTokenType.Invalid:
					return items;
				}
			}
		}

		private double Number(int index)
		{
			return Convert.ToDouble(this.operands[index]);
		}

		private double Last(int fromEnd)
		{
			return Convert.ToDouble(this.operands[this.operands.Count - fromEnd]);
		}

		private double[] Numbers()
		{
			List<double> values = new List<double>();
			foreach (object operand in this.operands)
			{
				if (operand is double)
				{
					values.Add((double)operand);
				}
			}
			return values.ToArray();
		}

		private PDFObject Resource(string category, string name)
		{
			PDFDictionary entries = this.resources == null ? null : this.resources[category] as PDFDictionary;
			return entries == null ? null : entries[name];
		}

		private void Execute(PdfGraphicOperator op, byte[] token)
		{
			PdfGraphicsState state = this.State;
			switch (op)
			{
			case PdfGraphicOperator.q:
				this.operators.Add(new App.Primitives.ContentOperator { OperatorType = OperatorType.SaveState });
				this.states.Push(new PdfGraphicsState(state));
				break;
			case PdfGraphicOperator.Q:
				if (this.states.Count > 1)
				{
					this.RestoreState();
				}
				break;
			case PdfGraphicOperator.cm:
				state.CurrentTransformationMatrix.Multiply(new AffineMatrix(this.Number(0), this.Number(1), this.Number(2), this.Number(3), this.Number(4), this.Number(5)));
				break;
			case PdfGraphicOperator.w:
				state.LineWidth = this.Number(0);
				break;
			case PdfGraphicOperator.J:
				state.LineCap = (Compression.Modes.LineCapStyle)(int)this.Number(0);
				break;
			case PdfGraphicOperator.j:
				state.LineJoin = (LineJoinStyle)(int)this.Number(0);
				break;
			case PdfGraphicOperator.M:
				state.MiterLimit = this.Number(0);
				break;
			case PdfGraphicOperator.d:
				List<object> dashes = this.operands[0] as List<object>;
				state.DashPattern = dashes.ConvertAll(item => Convert.ToDouble(item)).ToArray();
				state.DashOffset = this.Number(1);
				break;
			case PdfGraphicOperator.gs:
				this.SetExtGState(this.Resource("/ExtGState", (string)this.operands[0]) as PDFDictionary);
				break;
			case PdfGraphicOperator.CS:
			case PdfGraphicOperator.cs:
				this.SetColorSpace(op == PdfGraphicOperator.CS, (string)this.operands[0]);
				break;
			case PdfGraphicOperator.G:
			case PdfGraphicOperator.RG:
			case PdfGraphicOperator.K:
				this.SetColorSpace(true, op == PdfGraphicOperator.G ? "/DeviceGray" : (op == PdfGraphicOperator.RG ? "/DeviceRGB" : "/DeviceCMYK"));
				this.SetColor(true);
				break;
			case PdfGraphicOperator.g:
			case PdfGraphicOperator.rg:
			case PdfGraphicOperator.k:
				this.SetColorSpace(false, op == PdfGraphicOperator.g ? "/DeviceGray" : (op == PdfGraphicOperator.rg ? "/DeviceRGB" : "/DeviceCMYK"));
				this.SetColor(false);
				break;
			case PdfGraphicOperator.SC:
			case PdfGraphicOperator.SCN:
				this.SetColor(true);
				break;
			case PdfGraphicOperator.sc:
			case PdfGraphicOperator.scn:
				this.SetColor(false);
				break;
			case PdfGraphicOperator.m:
				this.startX = this.currentX = this.Number(0);
				this.startY = this.currentY = this.Number(1);
				this.path.StartFigure();
				this.pathData.Append(1, this.currentX, this.currentY);
				break;
			case PdfGraphicOperator.l:
				this.path.AddLine((float)this.currentX, (float)this.currentY, (float)this.Number(0), (float)this.Number(1));
				this.currentX = this.Number(0);
				this.currentY = this.Number(1);
				this.pathData.Append(2, this.currentX, this.currentY);
				break;
			case PdfGraphicOperator.c:
				this.path.AddBezier((float)this.currentX, (float)this.currentY, (float)this.Number(0), (float)this.Number(1), (float)this.Number(2), (float)this.Number(3), (float)this.Number(4), (float)this.Number(5));
				this.pathData.Append(3, this.Number(0), this.Number(1), this.Number(2), this.Number(3), this.Number(4), this.Number(5));
				this.currentX = this.Number(4);
				this.currentY = this.Number(5);
				break;
			case PdfGraphicOperator.v:
				this.path.AddBezier((float)this.currentX, (float)this.currentY, (float)this.currentX, (float)this.currentY, (float)this.Number(0), (float)this.Number(1), (float)this.Number(2), (float)this.Number(3));
				this.pathData.Append(5, this.Number(0), this.Number(1), this.Number(2), this.Number(3));
				this.currentX = this.Number(2);
				this.currentY = this.Number(3);
				break;
			case PdfGraphicOperator.y:
				this.path.AddBezier((float)this.currentX, (float)this.currentY, (float)this.Number(0), (float)this.Number(1), (float)this.Number(2), (float)this.Number(3), (float)this.Number(2), (float)this.Number(3));
				this.pathData.Append(4, this.Number(0), this.Number(1), this.Number(2), this.Number(3));
				this.currentX = this.Number(2);
				this.currentY = this.Number(3);
				break;
			case PdfGraphicOperator.h:
				this.ClosePath();
				break;
			case PdfGraphicOperator.re:
				double x = this.Number(0), y = this.Number(1), width = this.Number(2), height = this.Number(3);
				this.path.StartFigure();
				this.path.AddLines(new PointF[] { new PointF((float)x, (float)y), new PointF((float)(x + width), (float)y), new PointF((float)(x + width), (float)(y + height)), new PointF((float)x, (float)(y + height)) });
				this.path.CloseFigure();
				this.pathData.Append(1, x, y);
				this.pathData.Append(2, x + width, y);
				this.pathData.Append(2, x + width, y + height);
				this.pathData.Append(2, x, y + height);
				this.pathData.Append(6);
				this.startX = this.currentX = x;
				this.startY = this.currentY = y;
				break;
			case PdfGraphicOperator.S:
				this.PaintPath(OperatorType.Stroke, false, false);
				break;
			case PdfGraphicOperator.s:
				this.PaintPath(OperatorType.CloseStroke, true, false);
				break;
			case PdfGraphicOperator.f:
				this.PaintPath(OperatorType.Fill, false, false);
				break;
			case PdfGraphicOperator.fStar:
				this.PaintPath(OperatorType.FillEvenOdd, false, true);
				break;
			case PdfGraphicOperator.B:
				this.PaintPath(OperatorType.FillStroke, false, false);
				break;
			case PdfGraphicOperator.BStar:
				this.PaintPath(OperatorType.FillStrokeEvenOdd, false, true);
				break;
			case PdfGraphicOperator.b:
				this.PaintPath(OperatorType.CloseFillStroke, true, false);
				break;
			case PdfGraphicOperator.bStar:
				this.PaintPath(OperatorType.CloseFillStrokeEvenOdd, true, true);
				break;
			case PdfGraphicOperator.n:
				// Short operators the parser does not know (F, d0, d1, ri, i) come here as n; F
				// fills, the others leave the path alone.
				if (token.Length == 1 && token[0] == (byte)'F')
				{
					this.PaintPath(OperatorType.Fill, false, false);
				}
				else if (token.Length == 1 && token[0] == (byte)'n')
				{
					this.PaintPath(OperatorType.EndOfContent, false, false);
				}
				break;
			case PdfGraphicOperator.W:
				this.pendingClip = (int)OperatorType.Clip;
				break;
			case PdfGraphicOperator.WStar:
				this.pendingClip = (int)OperatorType.ClipEvenOdd;
				break;
			case PdfGraphicOperator.BT:
				state.TextMatrix = new AffineMatrix();
				state.TextRunMatrix = new AffineMatrix();
				break;
			case PdfGraphicOperator.Tc:
				state.CharSpacing = this.Number(0);
				break;
			case PdfGraphicOperator.Tw:
				state.WordSpacing = this.Number(0);
				break;
			case PdfGraphicOperator.Tz:
				state.TextScaling = this.Number(0) / 100.0;
				break;
			case PdfGraphicOperator.TL:
				state.TextLeading = this.Number(0);
				break;
			case PdfGraphicOperator.Ts:
				state.TextRise = this.Number(0);
				break;
			case PdfGraphicOperator.Tr:
				state.TextRenderingMode = (App.Rendering.TextRenderingMode)(int)this.Number(0);
				break;
			case PdfGraphicOperator.Tf:
				this.SetFont((string)this.operands[0], this.Number(1));
				break;
			case PdfGraphicOperator.Td:
				this.MoveText(this.Number(0), this.Number(1));
				break;
			case PdfGraphicOperator.TD:
				state.TextLeading = -this.Number(1);
				this.MoveText(this.Number(0), this.Number(1));
				break;
			case PdfGraphicOperator.Tm:
				state.TextRunMatrix = new AffineMatrix(this.Number(0), this.Number(1), this.Number(2), this.Number(3), this.Number(4), this.Number(5));
				state.TextMatrix = new AffineMatrix(state.TextRunMatrix);
				break;
			case PdfGraphicOperator.TStar:
				this.MoveText(0.0, -state.TextLeading);
				break;
			case PdfGraphicOperator.Tj:
				this.ShowText(this.operands[0] as byte[]);
				break;
			case PdfGraphicOperator.Tnl:
				this.MoveText(0.0, -state.TextLeading);
				this.ShowText(this.operands[0] as byte[]);
				break;
			case PdfGraphicOperator.Tnls:
				state.WordSpacing = this.Number(0);
				state.CharSpacing = this.Number(1);
				this.MoveText(0.0, -state.TextLeading);
				this.ShowText(this.operands[2] as byte[]);
				break;
			case PdfGraphicOperator.TJ:
				foreach (object item in (List<object>)this.operands[0])
				{
					if (item is byte[])
					{
						this.ShowText((byte[])item);
					}
					else if (item is double)
					{
						this.AdvanceText(-(double)item / 1000.0 * state.FontSize * state.TextScaling);
					}
				}
				break;
			case PdfGraphicOperator.Do:
				this.DrawXObject((string)this.operands[0]);
				break;
			case PdfGraphicOperator.sh:
				PDFDictionary shading = this.Resource("/Shading", (string)this.operands[0]) as PDFDictionary;
				if (shading != null)
				{
					// sh paints the shading over the clip; its /Background is not used (PDF 8.7.4.3).
					PDFArray bbox = shading["/BBox"] as PDFArray;
					App.Streams.ShadingData data = new App.Streams.ShadingData { CosShading = shading, ColorSpace = PdfAppearance.ColorSpace.Create("", shading["/ColorSpace"]), Bbox = bbox != null ? bbox.ToDoubleArray() : new double[4], CTM = new AffineMatrix(state.CurrentTransformationMatrix) };
					this.operators.Add(new ShadingOperation(new PdfGraphicsState(state), data));
				}
				break;
			case PdfGraphicOperator.BI:
				this.ReadInlineImage();
				break;
			}
		}

		private void RestoreState()
		{
			((IDisposable)this.states.Pop()).Dispose();
			this.operators.Add(new App.Primitives.ContentOperator { OperatorType = OperatorType.RestoreState });
		}

		private void ClosePath()
		{
			this.path.CloseFigure();
			this.pathData.Append(6);
			this.currentX = this.startX;
			this.currentY = this.startY;
		}

		/// <summary>
		/// Adds the painting of the current path (none for EndOfContent, the n operator), then the
		/// clip a preceding W or W* asked for, and starts a new path.
		/// </summary>
		private void PaintPath(OperatorType kind, bool close, bool evenOdd)
		{
			if (close)
			{
				this.ClosePath();
			}
			if (this.pathData.Start != null)
			{
				if (kind != OperatorType.EndOfContent)
				{
					GraphicsPath painted = (GraphicsPath)this.path.Clone();
					painted.FillMode = evenOdd ? FillMode.Alternate : FillMode.Winding;
					this.operators.Add(new PathOperation(kind, painted, this.pathData, new PdfGraphicsState(this.State)));
					if (kind != OperatorType.Stroke && kind != OperatorType.CloseStroke && this.State.PatternName != "")
					{
						// The fill itself paints nothing (no brush while a pattern is set).
						this.FillWithPattern(this.State.PatternName, evenOdd);
					}
				}
				if (this.pendingClip != -1)
				{
					GraphicsPath clip = (GraphicsPath)this.path.Clone();
					clip.FillMode = this.pendingClip == (int)OperatorType.ClipEvenOdd ? FillMode.Alternate : FillMode.Winding;
					this.operators.Add(new PathOperation((OperatorType)this.pendingClip, clip, this.pathData, new PdfGraphicsState(this.State)));
				}
			}
			this.pendingClip = -1;
			this.path.Reset();
			this.pathData = new PathData();
		}

		/// <summary>
		/// Paints the pattern inside the current path (PDF 8.7.3): a shading pattern as its
		/// shading; a tiling pattern's cell is read into a tile (between PatternOperator and
		/// PatternFillOperation), which StrokePatternOperation repeats over the clip. The pattern
		/// matrix starts from the matrix this stream began with.
		/// </summary>
		private void FillWithPattern(string name, bool evenOdd)
		{
			PDFDictionary pattern = this.Resource("/Pattern", name) as PDFDictionary;
			if (pattern == null)
			{
				return;
			}
			AffineMatrix matrix = new AffineMatrix(this.baseMatrix);
			PDFArray values = pattern["/Matrix"] as PDFArray;
			if (values != null && values.Length == 6)
			{
				matrix.Multiply(new AffineMatrix(values.ToDoubleArray()));
			}
			PdfGraphicsState state = new PdfGraphicsState(this.State);
			GraphicsPath clip = (GraphicsPath)this.path.Clone();
			clip.FillMode = evenOdd ? FillMode.Alternate : FillMode.Winding;
			this.operators.Add(new App.Primitives.ContentOperator { OperatorType = OperatorType.SaveState });
			this.operators.Add(new PathOperation(evenOdd ? OperatorType.ClipEvenOdd : OperatorType.Clip, clip, this.pathData, state));
			PDFCosObject cell = pattern as PDFCosObject;
			PDFDictionary shading = pattern["/Shading"] as PDFDictionary;
			if (pattern.GetInt("/PatternType", 1) == 2 && shading != null)
			{
				PDFArray bbox = shading["/BBox"] as PDFArray;
				this.operators.Add(new ShadingOperation(state, new App.Streams.ShadingData { CosShading = shading, ColorSpace = PdfAppearance.ColorSpace.Create("", shading["/ColorSpace"]), Bbox = bbox != null ? bbox.ToDoubleArray() : new double[4], CTM = matrix }));
			}
			else if (cell != null && cell.Stream != null && pattern["/BBox"] is PDFArray)
			{
				PdfCMaps.PatternData tile = new PdfCMaps.PatternData { Bbox = ((PDFArray)pattern["/BBox"]).ToDoubleArray(), XStep = pattern.GetNumber("/XStep", 0.0), YStep = pattern.GetNumber("/YStep", 0.0), Matrix = matrix };
				this.operators.Add(new App.Forms.PatternOperator { OperatorType = OperatorType.BeginPatternTile, Pattern = tile });
				PdfGraphicsState cellState = new PdfGraphicsState();
				cellState.CurrentTransformationMatrix = new AffineMatrix(matrix);
				if (pattern.GetInt("/PaintType", 1) == 2)
				{
					// An uncoloured pattern is painted in the colour given with its name.
					cellState.FillColor = state.FillColor;
					cellState.StrokeColor = state.FillColor;
				}
				byte[] cellContent = App.Pdf.PageMerging.FilterHelpers.ApplyFilters(cell.Stream, cell.GetText("/Filter", ""));
				ContentStreamProcessor processor = new ContentStreamProcessor(cellContent, this.decodeForNextGen, pattern["/Resources"] as PDFDictionary ?? this.resources, this.resourceCache, this.formKeys, cellState, this.operators, false);
				processor.ContentStreamProcessingError += this.ContentStreamProcessingError;
				processor.ReadContent();
				processor.Release();
				this.operators.Add(new Compression.Constants.PatternFillOperation(state, tile));
				this.operators.Add(new App.Pdf.PageMerging.StrokePatternOperation(state, tile));
			}
			this.operators.Add(new App.Primitives.ContentOperator { OperatorType = OperatorType.RestoreState });
		}

		private void SetExtGState(PDFDictionary extGState)
		{
			if (extGState == null)
			{
				return;
			}
			PdfGraphicsState state = this.State;
			state.LineWidth = extGState.GetNumber("/LW", state.LineWidth);
			state.LineCap = (Compression.Modes.LineCapStyle)extGState.GetInt("/LC", (int)state.LineCap);
			state.LineJoin = (LineJoinStyle)extGState.GetInt("/LJ", (int)state.LineJoin);
			state.MiterLimit = extGState.GetNumber("/ML", state.MiterLimit);
			state.StrokeAlpha = extGState.GetNumber("/CA", state.StrokeAlpha);
			state.FillAlpha = extGState.GetNumber("/ca", state.FillAlpha);
			PDFArray dash = extGState["/D"] as PDFArray;
			if (dash != null && dash.Length == 2 && dash[0] is PDFArray)
			{
				state.DashPattern = ((PDFArray)dash[0]).ToDoubleArray();
				state.DashOffset = dash.GetDouble(1);
			}
			PDFName blendMode = extGState["/BM"] as PDFName;
			if (blendMode != null)
			{
				state.BlendMode = blendMode.Value;
			}
			PDFArray font = extGState["/Font"] as PDFArray;
			if (font != null && font.Length == 2)
			{
				this.LoadFont(font[0] as PDFDictionary, font.GetDouble(1), null);
			}
		}

		private void SetColorSpace(bool stroke, string name)
		{
			PdfAppearance.ColorSpace colorSpace;
			if (name == "/DeviceGray" || name == "/DeviceRGB" || name == "/DeviceCMYK" || name == "/Pattern")
			{
				colorSpace = PdfAppearance.ColorSpace.Create(name, new PDFName(name));
			}
			else
			{
				colorSpace = PdfAppearance.ColorSpace.Create("", this.Resource("/ColorSpace", name));
			}
			// The initial colour of a space is all components 0, black for CMYK (PDF 8.6.5).
			double[] components = new double[Math.Max(1, colorSpace.ColorComponentCount)];
			if (colorSpace.Type == "/DeviceCMYK")
			{
				components[3] = 1.0;
			}
			if (stroke)
			{
				this.State.StrokeColorSpace = colorSpace;
				this.State.StrokeColorComponents = components;
				this.State.StrokeColor = colorSpace.GetColorFromComponents(components);
			}
			else
			{
				this.State.FillColorSpace = colorSpace;
				this.State.FillColorComponents = components;
				this.State.FillColor = colorSpace.GetColorFromComponents(components);
				this.State.PatternName = "";
			}
		}

		/// <summary>
		/// Sets the colour from the numeric operands. A pattern name (scn /P0) selects the fill
		/// pattern, which PaintPath paints; stroking with a pattern keeps the stroke colour.
		/// </summary>
		private void SetColor(bool stroke)
		{
			string pattern = this.operands.Count > 0 ? this.operands[this.operands.Count - 1] as string : null;
			if (!stroke)
			{
				this.State.PatternName = pattern ?? "";
			}
			double[] components = this.Numbers();
			if (components.Length == 0 || pattern != null)
			{
				return;
			}
			PdfAppearance.ColorSpace colorSpace = stroke ? this.State.StrokeColorSpace : this.State.FillColorSpace;
			ColorCore.ColorSpace color = colorSpace.GetColorFromComponents(this.State.ApplyTransferFunctions(components));
			if (stroke)
			{
				this.State.StrokeColorComponents = components;
				this.State.StrokeColor = color;
			}
			else
			{
				this.State.FillColorComponents = components;
				this.State.FillColor = color;
			}
		}

		private void SetFont(string name, double size)
		{
			this.LoadFont(this.Resource("/Font", name) as PDFDictionary, size, name);
		}

		/// <summary>The loaded font is kept in the resource cache under its dictionary.</summary>
		private void LoadFont(PDFDictionary fontDictionary, double size, string name)
		{
			PdfGraphicsState state = this.State;
			state.FontSize = size;
			state.FontLabel = name ?? "";
			state.FontDictionary = fontDictionary;
			state.FontData = null;
			if (fontDictionary == null)
			{
				return;
			}
			FontInfo font = this.resourceCache[fontDictionary] as FontInfo;
			if (font == null)
			{
				try
				{
					font = FontInfo.LoadFont(fontDictionary, true, this.SubstituteFonts);
				}
				catch (Exception ex)
				{
					if (this.ContentStreamProcessingError != null)
					{
						this.ContentStreamProcessingError(this, new PageRenderingErrorEventArgs(-1, PDFPageRenderingError.InvalidFontData, ex.Message));
					}
				}
				if (font != null)
				{
					this.resourceCache[fontDictionary] = font;
				}
			}
			state.FontData = font;
		}

		/// <summary>Td: the line matrix moves by (tx, ty) in text space and the text matrix starts there.</summary>
		private void MoveText(double tx, double ty)
		{
			PdfGraphicsState state = this.State;
			AffineMatrix line = new AffineMatrix(state.TextRunMatrix);
			line.Multiply(AffineMatrix.CreateTranslation(tx, ty));
			state.TextRunMatrix = line;
			state.TextMatrix = new AffineMatrix(line);
		}

		private void AdvanceText(double tx)
		{
			AffineMatrix text = new AffineMatrix(this.State.TextMatrix);
			text.Multiply(AffineMatrix.CreateTranslation(tx, 0.0));
			this.State.TextMatrix = text;
		}

		/// <summary>
		/// Adds the glyph outlines of one string as a TextPath operation: the outlines stand in
		/// text space scaled to the font size, and the state's TextDrawMatrix places them (text
		/// matrix, size, horizontal scaling, rise). The text matrix then moves past the string
		/// (PDF 9.4.4).
		/// </summary>
		private void ShowText(byte[] text)
		{
			PdfGraphicsState state = this.State;
			FontInfo font = state.FontData;
			if (text == null || font == null)
			{
				return;
			}
			double size = state.FontSize;
			AffineMatrix drawMatrix = new AffineMatrix(state.TextMatrix);
			drawMatrix.Multiply(new AffineMatrix(size * state.TextScaling, 0.0, 0.0, size, 0.0, state.TextRise));
			App.PdfUtilities.FontBase rasterizer = font.Rasterizer;
			GraphicsPath glyphs = new GraphicsPath(FillMode.Winding);
			bool twoByte = font.IsComposite && !font.IsOneByteComposite;
			double x = 0.0;
			for (int i = 0; i < text.Length; )
			{
				int code = text[i++];
				if (twoByte && i < text.Length)
				{
					code = (code << 8) | text[i++];
				}
				if (rasterizer != null && state.TextRenderingMode != App.Rendering.TextRenderingMode.Invisible)
				{
					string glyphName = font.IsComposite ? "CID:" + code : font.Encoding != null && code < font.Encoding.Length ? font.Encoding[code] : null;
					Type3Rasterizer type3 = rasterizer as Type3Rasterizer;
					if (type3 != null && glyphName != null)
					{
						this.DrawType3Glyph(type3, glyphName, drawMatrix, x);
					}
					GraphicsPath outline = type3 != null ? null : rasterizer.GetGlyphPath(glyphName, code);
					if (outline != null && outline.PointCount > 0)
					{
						using (GraphicsPath glyph = (GraphicsPath)outline.Clone())
						using (Matrix placement = new Matrix((float)rasterizer.ScaleFactorX, 0f, 0f, (float)rasterizer.ScaleFactorY, (float)x, 0f))
						{
							glyph.Transform(placement);
							glyphs.AddPath(glyph, false);
						}
					}
				}
				double advance = font.MeasureCharWidth(code, 1.0);
				if (size != 0.0)
				{
					advance += (state.CharSpacing + (!twoByte && code == 32 ? state.WordSpacing : 0.0)) / size;
				}
				x += advance;
			}
			if (glyphs.PointCount > 0)
			{
				PdfGraphicsState glyphState = new PdfGraphicsState(state);
				glyphState.TextDrawMatrix = drawMatrix;
				this.operators.Add(new PathOperation(OperatorType.TextPath, glyphs, new PathData(), glyphState));
			}
			else
			{
				glyphs.Dispose();
			}
			this.AdvanceText(x * size * state.TextScaling);
		}

		/// <summary>
		/// A Type 3 glyph is its glyph procedure, read like a form with the font matrix at the glyph's
		/// place in text space (PDF 9.6.5).
		/// </summary>
		private void DrawType3Glyph(Type3Rasterizer font, string glyphName, AffineMatrix drawMatrix, double x)
		{
			PDFCosObject procedure = font.GetCharProc(glyphName);
			if (procedure == null)
			{
				return;
			}
			this.operators.Add(new App.Primitives.ContentOperator { OperatorType = OperatorType.SaveState });
			PdfGraphicsState glyphState = new PdfGraphicsState(this.State);
			glyphState.CurrentTransformationMatrix.Multiply(drawMatrix);
			glyphState.CurrentTransformationMatrix.Multiply(AffineMatrix.CreateTranslation(x, 0.0));
			glyphState.CurrentTransformationMatrix.Multiply(new AffineMatrix(font.FontMatrix));
			byte[] glyphContent = App.Pdf.PageMerging.FilterHelpers.ApplyFilters(procedure.Stream, procedure.GetText("/Filter", ""));
			ContentStreamProcessor processor = new ContentStreamProcessor(glyphContent, this.decodeForNextGen, font.Resources ?? this.resources, this.resourceCache, this.formKeys, glyphState, this.operators, false);
			processor.ContentStreamProcessingError += this.ContentStreamProcessingError;
			processor.ReadContent();
			processor.Release();
			this.operators.Add(new App.Primitives.ContentOperator { OperatorType = OperatorType.RestoreState });
		}

		private void DrawXObject(string name)
		{
			PDFCosObject xobject = this.Resource("/XObject", name) as PDFCosObject;
			if (xobject == null)
			{
				return;
			}
			string subtype = xobject.GetText("/Subtype", "");
			if (subtype == "/Image")
			{
				this.AddImage(xobject);
			}
			else if (subtype == "/Form")
			{
				this.DrawForm(xobject);
			}
		}

		/// <summary>
		/// Reads a Form XObject into the list inside a saved state: its /Matrix joins the current
		/// matrix and its /BBox clips (PDF 8.10.1).
		/// </summary>
		private void DrawForm(PDFCosObject form)
		{
			string key = form.ObjectId > 0 ? form.ObjectId.ToString() : form.GetHashCode().ToString();
			if (this.formKeys.Contains(key))
			{
				return;
			}
			this.Execute(PdfGraphicOperator.q, null);
			PdfGraphicsState state = this.State;
			PDFArray matrix = form["/Matrix"] as PDFArray;
			if (matrix != null && matrix.Length == 6)
			{
				state.CurrentTransformationMatrix.Multiply(new AffineMatrix(matrix.ToDoubleArray()));
			}
			PDFArray bbox = form["/BBox"] as PDFArray;
			if (bbox != null && bbox.Length == 4)
			{
				double[] box = bbox.ToDoubleArray();
				this.operands.Clear();
				this.operands.AddRange(new object[] { box[0], box[1], box[2] - box[0], box[3] - box[1] });
				this.Execute(PdfGraphicOperator.re, null);
				this.pendingClip = (int)OperatorType.Clip;
				this.PaintPath(OperatorType.EndOfContent, false, false);
			}
			byte[] formContent = App.Pdf.PageMerging.FilterHelpers.ApplyFilters(form.Stream, form.GetText("/Filter", ""));
			List<string> keys = new List<string>(this.formKeys);
			keys.Add(key);
			PDFDictionary formResources = form["/Resources"] as PDFDictionary ?? this.resources;
			ContentStreamProcessor processor = new ContentStreamProcessor(formContent, this.decodeForNextGen, formResources, this.resourceCache, keys, new PdfGraphicsState(state), this.operators, false);
			processor.SubstituteFonts = this.SubstituteFonts;
			processor.ContentStreamProcessingError += this.ContentStreamProcessingError;
			processor.ReadContent();
			processor.Release();
			this.RestoreState();
		}

		private void AddImage(PDFCosObject image)
		{
			DecodeOptions options = new DecodeOptions();
			options.DecodeForNextGenEngine = true;
			options.DecodeToBgra = true;
			options.AlignStrideTo4Bytes = true;
			PDFVisualImage visualImage = App.Forms.ImageDecoder.CreateImageWithOptions(image, true, false, options);
			if (visualImage == null)
			{
				return;
			}
			Bitmap bitmap = this.decodeForNextGen ? null : ToBitmap(visualImage, this.State.FillColor.FullColor());
			this.operators.Add(new ImageOperation(image, bitmap, visualImage, visualImage.IsImageMask, new PdfGraphicsState(this.State)));
		}

		/// <summary>
		/// A Bitmap of the decoded pixels for App.Parsing.PageRenderer: 32-bit BGRA, 24-bit BGR
		/// rows padded to 4 bytes, or 1-, 4- and 8-bit palette indexes (a stencil mask paints the
		/// fill colour).
		/// </summary>
		internal static Bitmap ToBitmap(PDFVisualImage image, Color maskColor)
		{
			DecodedStreamResult pixels = image.ImageStream as DecodedStreamResult;
			if (pixels == null)
			{
				return null;
			}
			byte[] data = pixels.Strips[0];
			int width = image.Width, height = image.Height;
			PixelFormat format = PixelFormat.Format24bppRgb;
			int stride = (width * 3 + 3) / 4 * 4;
			if (image.Palette == null && data.Length == (long)width * height * 4)
			{
				format = PixelFormat.Format32bppArgb;
				stride = width * 4;
			}
			else if (image.Palette != null || image.IsImageMask)
			{
				int bits = image.IsImageMask ? 1 : image.BitsPerComponent;
				format = bits == 1 ? PixelFormat.Format1bppIndexed : (bits == 4 ? PixelFormat.Format4bppIndexed : PixelFormat.Format8bppIndexed);
				stride = ((width * (bits == 2 ? 8 : bits) + 7) / 8 + 3) / 4 * 4;
			}
			if ((long)stride * height > data.Length)
			{
				return null;
			}
			Bitmap bitmap = new Bitmap(width, height, format);
			BitmapData target = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, format);
			for (int row = 0; row < height; row++)
			{
				Marshal.Copy(data, row * stride, new IntPtr(target.Scan0.ToInt64() + (long)row * target.Stride), Math.Min(stride, Math.Abs(target.Stride)));
			}
			bitmap.UnlockBits(target);
			if (format != PixelFormat.Format24bppRgb && format != PixelFormat.Format32bppArgb)
			{
				ColorPalette palette = bitmap.Palette;
				if (image.IsImageMask)
				{
					palette.Entries[0] = Color.FromArgb(0, 255, 255, 255);
					palette.Entries[1] = maskColor;
				}
				else
				{
					byte[] entries = image.Palette;
					for (int i = 0; i < palette.Entries.Length && 4 * i + 3 < entries.Length; i++)
					{
						palette.Entries[i] = Color.FromArgb(entries[4 * i + 3], entries[4 * i], entries[4 * i + 1], entries[4 * i + 2]);
					}
				}
				bitmap.Palette = palette;
			}
			return bitmap;
		}

		/// <summary>
		/// BI: the abbreviated keys and values up to ID (PDF 8.9.7), then the image bytes up to the
		/// EI that follows white space; an unfiltered image is read by its exact size.
		/// </summary>
		private void ReadInlineImage()
		{
			PDFCosObject image = new PDFCosObject();
			string key = null;
			while (true)
			{
				PdfTokenType tokenType;
				int length = this.reader.Lexer.ReadToken(this.buffer, out tokenType);
				if (tokenType == PdfTokenType.EndOfFile || (tokenType == PdfTokenType.Keyword && length == 2 && this.buffer[0] == (byte)'I' && this.buffer[1] == (byte)'D'))
				{
					break;
				}
				PDFObject value = null;
				switch (tokenType)
				{
				case PdfTokenType.Name:
					string name = "/" + Encoding.ASCII.GetString(this.buffer, 0, length);
					if (key == null)
					{
						key = InlineName(name, true);
						continue;
					}
					value = new PDFName(InlineName(name, false));
					break;
				case PdfTokenType.Integer:
				case PdfTokenType.Real:
					value = new PDFNumber(global::PdfUtilities.PdfStringUtilities.ParseNumber(this.buffer, 0, length));
					break;
				case PdfTokenType.True:
				case PdfTokenType.False:
					value = new PDFBoolean(tokenType == PdfTokenType.True);
					break;
				case PdfTokenType.ArrayStart:
					PDFArray array = this.reader.ParseArray(this.buffer, 0L, 0);
					for (int i = 0; array != null && i < array.Length; i++)
					{
						PDFName item = array[i] as PDFName;
						if (item != null)
						{
							array[i] = new PDFName(InlineName(item.Value, false));
						}
					}
					value = array;
					break;
				case PdfTokenType.DictionaryStart:
					value = this.reader.ParseDictionary(this.buffer, 0L, 0);
					break;
				}
				if (key != null && value != null)
				{
					image[key] = value;
				}
				key = null;
			}
			Stream stream = this.reader.Stream;
			stream.ReadByte();
			long start = stream.Position;
			long end = -1;
			PDFName colorSpace = image["/ColorSpace"] as PDFName;
			if (image["/Filter"] == null && colorSpace != null)
			{
				PDFObject named = this.Resource("/ColorSpace", colorSpace.Value);
				int components = image.GetBool("/ImageMask", false) ? 1 : PdfAppearance.ColorSpace.Create(colorSpace.Value, named ?? colorSpace).ColorComponentCount;
				int bits = image.GetInt("/BitsPerComponent", 1);
				end = start + (long)image.GetInt("/Height", 0) * ((image.GetInt("/Width", 0) * components * bits + 7) / 8);
			}
			else if (image["/Filter"] == null && image.GetBool("/ImageMask", false))
			{
				end = start + (long)image.GetInt("/Height", 0) * ((image.GetInt("/Width", 0) + 7) / 8);
			}
			for (long i = (end >= 0 ? end : start); end < 0 && i + 1 < this.content.Length; i++)
			{
				if (this.content[i] == (byte)'E' && this.content[i + 1] == (byte)'I' && i > start && PdfCharacterHelper.IsWhitespace(this.content[i - 1]) && (i + 2 >= this.content.Length || PdfCharacterHelper.IsWhitespace(this.content[i + 2])))
				{
					end = i - 1;
				}
			}
			if (end < start || end > this.content.Length)
			{
				end = this.content.Length;
			}
			byte[] data = new byte[end - start];
			Array.Copy(this.content, start, data, 0, data.Length);
			image.Stream = data;
			// The position moves past EI, so the reading goes on after the image.
			int ei = Array.IndexOf(this.content, (byte)'E', (int)end);
			stream.Position = ei < 0 ? this.content.Length : Math.Min(this.content.Length, ei + 2);
			if (colorSpace != null && this.Resource("/ColorSpace", colorSpace.Value) != null)
			{
				image["/ColorSpace"] = this.Resource("/ColorSpace", colorSpace.Value);
			}
			this.AddImage(image);
		}

		/// <summary>The full key and value names for the abbreviations of inline images.</summary>
		private static string InlineName(string name, bool isKey)
		{
			string[] names = isKey
				? new string[] { "/BPC", "/BitsPerComponent", "/CS", "/ColorSpace", "/D", "/Decode", "/DP", "/DecodeParms", "/F", "/Filter", "/H", "/Height", "/IM", "/ImageMask", "/I", "/Interpolate", "/W", "/Width", "/L", "/Length" }
				: new string[] { "/G", "/DeviceGray", "/RGB", "/DeviceRGB", "/CMYK", "/DeviceCMYK", "/I", "/Indexed", "/AHx", "/ASCIIHexDecode", "/A85", "/ASCII85Decode", "/LZW", "/LZWDecode", "/Fl", "/FlateDecode", "/RL", "/RunLengthDecode", "/CCF", "/CCITTFaxDecode", "/DCT", "/DCTDecode" };
			for (int i = 0; i < names.Length; i += 2)
			{
				if (names[i] == name)
				{
					return names[i + 1];
				}
			}
			return name;
		}
	}
}
