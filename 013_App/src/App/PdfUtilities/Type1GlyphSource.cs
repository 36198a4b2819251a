/*
 * Turns Type 1 font charstrings into glyph outlines and draws them with GDI+. A glyph name is
 * resolved through the font parser to charstring bytes, which ParseCharString decodes as a stack
 * machine: numbers are pushed onto an operand stack and operator bytes pop them to build a
 * PathBuilder from relative moves, lines and cubic curves. Subroutine calls and accented-character
 * composition re-enter the same interpreter with the same stacks and path. Flex, seac and
 * transient state lives in instance fields shared by all glyphs, so every parse runs under
 * syncRoot, and finished outlines are cached per glyph name. DrawText scales the cached
 * GraphicsPath from charstring units to the font size and fills or strokes it according to the
 * current text rendering mode.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using App.Rendering;
using CMapCodespace;
using Compression.Policies;
using PathOperations;
using Signing;

namespace App.PdfUtilities
{
	/// <summary>
	/// Derives from FontBase, whose outlineCache, glyphCache, matrixScaling and graphicStateValue
	/// members this class fills and reads.
	/// </summary>
	internal class Type1GlyphSource : FontBase
	{
		internal Type1GlyphSource(PdfFonts.Type1FontParser fontFile)
		{
			// The parser supplies charstrings by glyph name, subroutines by number, and the
			// FontScale used by both scale factors and DrawText.
			this.fontFile = fontFile;
			base.outlineCache = new Hashtable();
			base.glyphCache = new Hashtable();
			// Seven slots match the seven moveto points of one flex sequence; see
			// CallOtherSubroutine.
			this.flexPoints = new PdfPoint[7];
			base.matrixScaling = 1.0;
			// Thirty-two slots for Put and Get, which ignore indices outside 0 to 31.
			this.transientArray = new double[32];
			// Private lock object guarding both caches and the flex, seac and transient fields
			// while a glyph is parsed.
			this.syncRoot = new object();
		}

		internal override double ScaleFactorX
		{
			get
			{
				// Charstring coordinates are divided by 1000 and multiplied by the font scale, so
				// with FontScale 12 a point at x = 500 maps to 6.
				return this.fontFile.FontScale / 1000.0;
			}
		}

		internal override double ScaleFactorY
		{
			get
			{
				return this.fontFile.FontScale / 1000.0;
			}
		}

		internal override GraphicsPath GetGlyphPath(string glyphName, int glyphIndex)
		{
			lock (this.syncRoot)
			{
				// outlineCache is also written by GetGlyphOutline with PathBuilder values under
				// the same names; if the entry for glyphName is a PathBuilder the as-cast gives
				// null, the glyph is parsed again and the entry is replaced by a GraphicsPath.
				GraphicsPath graphicsPath = base.outlineCache[glyphName] as GraphicsPath;
				// .notdef is never parsed and yields null; a null or empty charstring also yields
				// null and nothing is cached, so a later call repeats the lookup.
				if (graphicsPath == null && glyphName != ".notdef")
				{
					byte[] charString = this.fontFile.GetCharString(glyphName);
					PathBuilder pathBuilder = this.ParseCharString(charString, 0);
					if (pathBuilder != null)
					{
						// Conversion happens once per glyph; later calls return the same
						// GraphicsPath object, which RenderPath changes in place by setting its
						// FillMode.
						graphicsPath = pathBuilder.ToGraphicsPath();
						base.outlineCache[glyphName] = graphicsPath;
					}
				}
				return graphicsPath;
			}
		}

		internal override PathBuilder GetGlyphOutline(string glyphName, int glyphIndex)
		{
			PathBuilder result;
			// Locks on syncRoot because parsing mutates the shared flex and seac fields.
			// GetGlyphPath and GetCachedGlyphOutline take the same lock.
			lock (this.syncRoot)
			{
				// Same name-keyed cache as GetGlyphPath, so the reverse also holds: a cached
				// GraphicsPath fails this cast and is overwritten by a freshly built PathBuilder.
				PathBuilder pathBuilder = base.outlineCache[glyphName] as PathBuilder;
				if (pathBuilder == null)
				{
					pathBuilder = this.BuildOutline(glyphName);
					if (pathBuilder != null)
					{
						base.outlineCache[glyphName] = pathBuilder;
					}
				}
				result = pathBuilder;
			}
			return result;
		}

		internal override PathBuilder GetCachedGlyphOutline(string glyphName, int glyphIndex)
		{
			lock (this.syncRoot)
			{
				// Uses glyphCache rather than outlineCache, so PathBuilders stored here never
				// collide with the GraphicsPath entries written by GetGlyphPath.
				PathBuilder outline = base.glyphCache[glyphName] as PathBuilder;
				if (outline == null)
				{
					outline = this.BuildOutline(glyphName);
					if (outline != null)
					{
						base.glyphCache[glyphName] = outline;
					}
				}
				return outline;
			}
		}

		internal override void DrawText(System.Drawing.Graphics graphics, double x, double y, string glyphName)
		{
			// GetGlyphPath handles locking and caching; a null result for .notdef or a missing or
			// empty charstring means nothing is drawn.
			GraphicsPath graphicsPath = this.GetGlyphPath(glyphName, -1);
			if (graphicsPath != null)
			{
				// Uniform scale by FontScale/1000 on both axes followed by a translation to (x,
				// y); no axis flip is applied here.
				Matrix matrix = new Matrix((float)(this.fontFile.FontScale / 1000.0), 0f, 0f, (float)(this.fontFile.FontScale / 1000.0), (float)x, (float)y);
				this.RenderPath(graphics, matrix, graphicsPath);
			}
		}

		private void RenderPath(System.Drawing.Graphics graphics, Matrix matrix, GraphicsPath graphicsPath)
		{
			// Saving first lets Restore undo the prepended glyph matrix, so later drawing on the
			// same Graphics sees the caller's transform unchanged.
			GraphicsState gstate = graphics.Save();
			// Prepend applies the glyph matrix to path coordinates before the existing transform:
			// glyph units are scaled and placed first, then mapped by the page transform.
			graphics.MultiplyTransform(matrix, MatrixOrder.Prepend);
			// Alternate is the even-odd rule, so a contour lying inside another becomes a hole.
			graphicsPath.FillMode = FillMode.Alternate;
			// Only Stroke, Fill and FillStroke paint; any other rendering mode leaves the glyph
			// unpainted.
			if (base.graphicStateValue.TextRenderingMode == TextRenderingMode.Stroke)
			{
				graphics.DrawPath(base.graphicStateValue.GdiPen, graphicsPath);
			}
			if (base.graphicStateValue.TextRenderingMode == TextRenderingMode.Fill)
			{
				graphics.FillPath(base.graphicStateValue.GdiBrush, graphicsPath);
			}
			if (base.graphicStateValue.TextRenderingMode == TextRenderingMode.FillStroke)
			{
				graphics.FillPath(base.graphicStateValue.GdiBrush, graphicsPath);
				graphics.DrawPath(base.graphicStateValue.GdiPen, graphicsPath);
			}
			graphics.Restore(gstate);
		}

		private PathBuilder BuildOutline(string glyphName)
		{
			// Shared by GetGlyphOutline and GetCachedGlyphOutline; returns null for .notdef or
			// when the parser has no non-empty charstring.
			PathBuilder result = null;
			if (glyphName != ".notdef")
			{
				byte[] charString = this.fontFile.GetCharString(glyphName);
				result = this.ParseCharString(charString, 0);
			}
			return result;
		}

		private PathBuilder ParseCharString(byte[] charString, int subroutineLevel)
		{
			if (charString == null || charString.Length == 0)
			{
				return null;
			}
			PathBuilder pathBuilder = new PathBuilder();
			// Fresh stacks per glyph, each sized for 2048 values; they are passed down through
			// subroutine calls and seac so every nested charstring works on the same operands.
			CharStringStack operandStack = new CharStringStack(2048);
			CharStringStack otherSubrStack = new CharStringStack(2048);
			// The flex fields are instance state, so they are reset here to stop an unfinished
			// flex in one glyph from capturing moves in the next.
			this.flexActive = false;
			this.flexPointIndex = 0;
			// The PathBuilder is returned even if execution stopped early on truncated data, so a
			// glyph may come back with only part of its outline.
			this.ExecuteCharString(charString, subroutineLevel, operandStack, otherSubrStack, pathBuilder);
			return pathBuilder;
		}

		private void ExecuteCharString(byte[] charString, int subroutineLevel, CharStringStack operandStack, CharStringStack otherSubrStack, PathBuilder pathBuilder)
		{
			// Passed by reference to the moveto handlers for this charstring level only; a nested
			// subroutine or seac component starts with its own value.
			bool firstMove = true;
			int value = 0;
			double operand;
			for (int i = 0; i < charString.Length; i++)
			{
				// Byte ranges follow the Type 1 charstring encoding: 32 to 246 are one-byte
				// integers, 247 to 254 start two-byte integers, 255 starts a four-byte integer,
				// and the rest are operators.
				value = charString[i];
				if (value >= 32 && value <= 246)
				{
					// One-byte numbers are biased by 139: byte 139 gives 0, 32 gives -107 and 246
					// gives 107.
					operand = value - 139;
					operandStack.Push(operand);
				}
				else if (value >= 247 && value <= 250)
				{
					// A number cut off by the end of the data empties the stack and stops this
					// charstring level; the caller continues with the path already built.
					if (i + 1 >= charString.Length)
					{
						operandStack.Clear();
						return;
					}
					int next = charString[i + 1];
					// Positive two-byte form covering 108 to 1131: bytes 247, 0 give 108 and bytes
					// 250, 255 give 3*256 + 255 + 108 = 1131.
					operand = (value - 247) * 256 + next + 108;
					operandStack.Push(operand);
					i++;
				}
				else if (value >= 251 && value <= 254)
				{
					if (i + 1 >= charString.Length)
					{
						operandStack.Clear();
						return;
					}
					int next = charString[i + 1];
					// Mirror of the positive form: bytes 251, 0 give -108 and bytes 254, 255 give
					// -1131.
					operand = (double)(-(double)(value - 251) * 256 - next - 108);
					operandStack.Push(operand);
					i++;
				}
				else
				{
					switch (value)
					{
					// Hint operators are consumed without recording any hint; only their operands
					// are dropped.
					case 1:
						this.ProcessHorizontalStem(operandStack);
						break;
					case 3:
						this.ProcessVerticalStem(operandStack);
						break;
					case 4:
						this.VMoveTo(operandStack, pathBuilder, ref firstMove);
						break;
					case 5:
						this.RLineTo(operandStack, pathBuilder);
						break;
					case 6:
						this.HLineTo(operandStack, pathBuilder);
						break;
					case 7:
						this.VLineTo(operandStack, pathBuilder);
						break;
					case 8:
						this.RRCurveTo(operandStack, pathBuilder);
						break;
					case 9:
						this.ClosePath(operandStack, pathBuilder);
						break;
					case 10:
						// The subroutine number is on top of the operand stack; the subroutine
						// runs with the same stacks and path, so its moves land in this glyph.
						this.CallSubroutine(subroutineLevel, operandStack, otherSubrStack, pathBuilder);
						break;
					case 11:
						// Does nothing; a called subroutine returns to its caller when the nested
						// ExecuteCharString has run off the end of its bytes.
						this.ReturnFromSubroutine();
						break;
					case 12:
					{
						// A charstring ending in byte 12 abandons the glyph, like a truncated
						// two-byte number.
						if (i + 1 >= charString.Length)
						{
							operandStack.Clear();
							return;
						}
						byte escape = charString[i + 1];
						// Escape values not listed in either switch, such as 0, do nothing, and
						// the i++ below still skips the escape byte.
						if (escape <= 12)
						{
							switch (escape)
							{
							case 1:
								this.ProcessVerticalStem3(operandStack);
								break;
							case 2:
								this.ProcessHorizontalStem3(operandStack);
								break;
							case 6:
								this.Seac(operandStack, otherSubrStack, pathBuilder);
								break;
							case 7:
								this.ProcessSbw(operandStack, pathBuilder);
								break;
							case 12:
								this.Div(operandStack);
								break;
							}
						}
						else
						{
							switch (escape)
							{
							case 16:
								// Other-subroutine calls drive flex and hint replacement, and
								// escape 17 then moves their results back onto the operand stack.
								this.CallOtherSubroutine(operandStack, otherSubrStack, pathBuilder);
								break;
							case 17:
								this.PopFromOtherSubroutine(operandStack, otherSubrStack);
								break;
							case 33:
								this.SetCurrentPoint(operandStack, pathBuilder);
								break;
							}
						}
						// Consumes the escape byte so it is not decoded again as an operator or
						// number.
						i++;
						break;
					}
					case 13:
						// hsbw sets the starting point to the left side bearing, so the outline
						// begins offset from the glyph origin.
						this.ProcessHsbw(operandStack, pathBuilder);
						break;
					case 14:
						// endchar only closes the current figure; the loop keeps decoding any
						// bytes that follow it.
						this.EndChar(operandStack, pathBuilder);
						break;
					case 18:
						// Byte 18 is treated like byte 1, discarding its operands.
						this.ProcessHorizontalStem(operandStack);
						break;
					case 21:
						this.RMoveTo(operandStack, pathBuilder, ref firstMove);
						break;
					case 22:
						this.HMoveTo(operandStack, pathBuilder, ref firstMove);
						break;
					case 28:
						// If fewer than two bytes follow, the stack is cleared but decoding
						// carries on from the next byte instead of stopping.
						if (i + 2 < charString.Length)
						{
							// Big-endian 16-bit value, cast to short so bytes 0xFF, 0xFE give -2
							// rather than 65534.
							operand = (short)((charString[i + 1] << 8) + charString[i + 2]);
							operandStack.Push(operand);
							i += 2;
						}
						else
						{
							operandStack.Clear();
						}
						break;
					case 30:
						this.VHCurveTo(operandStack, pathBuilder);
						break;
					case 31:
						this.HVCurveTo(operandStack, pathBuilder);
						break;
					case 255:
						if (i + 4 < charString.Length)
						{
							// Big-endian 32-bit integer; shifting the first byte into bit 31 makes
							// first bytes of 0x80 and above produce negative values, as int
							// arithmetic wraps.
							operand = (charString[i + 1] << 24) + (charString[i + 2] << 16) + (charString[i + 3] << 8) + charString[i + 4];
							operandStack.Push(operand);
							i += 4;
						}
						else
						{
							operandStack.Clear();
						}
						break;
					}
				}
			}
		}

		private void ProcessHorizontalStem(CharStringStack stack)
		{
			// Hint operands are popped and the rest of the stack emptied, so stems never affect
			// the outline.
			stack.Pop();
			stack.Pop();
			stack.Clear();
		}

		/// <summary>
		/// The six-operand stem3 form is discarded the same way.
		/// </summary>
		private void ProcessHorizontalStem3(CharStringStack stack)
		{
			stack.Pop();
			stack.Pop();
			stack.Pop();
			stack.Pop();
			stack.Pop();
			stack.Pop();
			stack.Clear();
		}

		private void ProcessVerticalStem(CharStringStack stack)
		{
			stack.Pop();
			stack.Pop();
			stack.Clear();
		}

		private void ProcessVerticalStem3(CharStringStack stack)
		{
			stack.Pop();
			stack.Pop();
			stack.Pop();
			stack.Pop();
			stack.Pop();
			stack.Pop();
			stack.Clear();
		}

		private int ProcessHintMask(CharStringStack stack, ref int hintCount, ref bool hintsPending)
		{
			int result = 0;
			if (stack.Count > 0)
			{
				this.ProcessVerticalStem(stack);
			}
			if (hintCount > 0)
			{
				result = (hintCount - 1) / 8 + 1;
			}
			stack.Clear();
			return result;
		}

		private int ProcessCounterMask(CharStringStack stack, ref int hintCount, ref bool hintsPending)
		{
			int result = 0;
			if (stack.Count > 0)
			{
				this.ProcessVerticalStem(stack);
			}
			if (hintCount > 0)
			{
				result = (hintCount - 1) / 8 + 1;
			}
			stack.Clear();
			return result;
		}

		private void SetCurrentPoint(CharStringStack stack, PathBuilder path)
		{
			stack.Pop();
			stack.Pop();
			stack.Clear();
		}

		private void ProcessHsbw(CharStringStack stack, PathBuilder path)
		{
			stack.Pop();
			// The stack holds sbx then wx; the width on top is discarded and the side bearing
			// becomes the current point with y at 0, so operands 50 500 start the outline at (50,
			// 0).
			double sideBearingX = stack.Pop();
			path.SetCurrentPoint(sideBearingX, 0.0);
			stack.Clear();
		}

		private void ProcessSbw(CharStringStack stack, PathBuilder path)
		{
			// Operands are sbx sby wx wy; the two width values on top are discarded.
			stack.Pop();
			stack.Pop();
			double sideBearingY = stack.Pop();
			double sideBearingX = stack.Pop();
			path.SetCurrentPoint(sideBearingX, sideBearingY);
			stack.Clear();
		}

		private void RMoveTo(CharStringStack stack, PathBuilder path, ref bool firstMove)
		{
			// Operands come off in reverse, so the dy pushed last is popped first.
			double dy = stack.Pop();
			double dx = stack.Pop();
			// During flex the move is stored as a flex point instead of moving the path; outside
			// the seven slots, the move is applied to the path like a normal rmoveto.
			if (this.flexActive && this.flexPointIndex >= 0 && this.flexPointIndex < 7)
			{
				this.flexPoints[this.flexPointIndex] = new PdfPoint();
				this.flexPoints[this.flexPointIndex].X = dx;
				this.flexPoints[this.flexPointIndex].Y = dy;
			}
			else
			{
				path.MoveRelative(dx, dy);
			}
			stack.Clear();
		}

		private void HMoveTo(CharStringStack stack, PathBuilder path, ref bool firstMove)
		{
			double dx = stack.Pop();
			// Same flex capture as RMoveTo with the vertical component fixed at 0.
			if (this.flexActive && this.flexPointIndex >= 0 && this.flexPointIndex < 7)
			{
				this.flexPoints[this.flexPointIndex] = new PdfPoint();
				this.flexPoints[this.flexPointIndex].X = (float)dx;
				this.flexPoints[this.flexPointIndex].Y = 0.0;
			}
			else
			{
				path.MoveRelative(dx, 0.0);
			}
			stack.Clear();
		}

		private void VMoveTo(CharStringStack stack, PathBuilder path, ref bool firstMove)
		{
			double dy = stack.Pop();
			if (this.flexActive && this.flexPointIndex >= 0 && this.flexPointIndex < 7)
			{
				this.flexPoints[this.flexPointIndex] = new PdfPoint();
				this.flexPoints[this.flexPointIndex].X = 0.0;
				this.flexPoints[this.flexPointIndex].Y = dy;
			}
			else
			{
				path.MoveRelative(0.0, dy);
			}
			stack.Clear();
		}

		private void RLineTo(CharStringStack stack, PathBuilder path)
		{
			double dy = stack.Pop();
			double dx = stack.Pop();
			path.LineRelative(dx, dy);
			stack.Clear();
		}

		private void HLineTo(CharStringStack stack, PathBuilder path)
		{
			double dx = stack.Pop();
			path.LineRelative(dx, 0.0);
			stack.Clear();
		}

		private void VLineTo(CharStringStack stack, PathBuilder path)
		{
			double dy = stack.Pop();
			path.LineRelative(0.0, dy);
		}

		private void RRCurveTo(CharStringStack stack, PathBuilder path)
		{
			// Six operands dx1 dy1 dx2 dy2 dx3 dy3, each pair relative to the previous point,
			// popped from the top and so in reverse.
			double dy3 = stack.Pop();
			double dx3 = stack.Pop();
			double dy2 = stack.Pop();
			double dx2 = stack.Pop();
			double dy1 = stack.Pop();
			double dx1 = stack.Pop();
			path.CubicRelative(dx1, dy1, dx2, dy2, dx3, dy3);
			stack.Clear();
		}

		private void RCurveLine(CharStringStack stack, PathBuilder path)
		{
			while (stack.Count >= 8)
			{
				double dx1 = stack.PopFront();
				double dy1 = stack.PopFront();
				double dx2 = stack.PopFront();
				double dy2 = stack.PopFront();
				double dx3 = stack.PopFront();
				double dy3 = stack.PopFront();
				path.CubicRelative(dx1, dy1, dx2, dy2, dx3, dy3);
			}
			double dx = stack.PopFront();
			double dy = stack.PopFront();
			path.LineRelative(dx, dy);
			stack.Clear();
		}

		private void RLineCurve(CharStringStack stack, PathBuilder path)
		{
			while (stack.Count >= 8)
			{
				double dx = stack.PopFront();
				double dy = stack.PopFront();
				path.LineRelative(dx, dy);
			}
			double dx1 = stack.PopFront();
			double dy1 = stack.PopFront();
			double dx2 = stack.PopFront();
			double dy2 = stack.PopFront();
			double dx3 = stack.PopFront();
			double dy3 = stack.PopFront();
			path.CubicRelative(dx1, dy1, dx2, dy2, dx3, dy3);
			stack.Clear();
		}

		private void VVCurveTo(CharStringStack stack, PathBuilder path)
		{
			double dx1 = 0.0;
			if (stack.Count % 2 == 1)
			{
				dx1 = stack.PopFront();
			}
			while (stack.Count >= 4)
			{
				double dy1 = stack.PopFront();
				double dx2 = stack.PopFront();
				double dy2 = stack.PopFront();
				double dy3 = stack.PopFront();
				path.CubicRelative(dx1, dy1, dx2, dy2, 0.0, dy3);
				dx1 = 0.0;
			}
			stack.Clear();
		}

		private void HHCurveTo(CharStringStack stack, PathBuilder path)
		{
			double dy1 = 0.0;
			if (stack.Count % 2 == 1)
			{
				dy1 = stack.PopFront();
			}
			while (stack.Count >= 4)
			{
				double dx1 = stack.PopFront();
				double dx2 = stack.PopFront();
				double dy2 = stack.PopFront();
				double dx3 = stack.PopFront();
				path.CubicRelative(dx1, dy1, dx2, dy2, dx3, 0.0);
				dy1 = 0.0;
			}
			stack.Clear();
		}

		private void VHCurveTo(CharStringStack stack, PathBuilder path)
		{
			// vhcurveto operands are dy1 dx2 dy2 dx3: the curve leaves vertically and arrives
			// horizontally, so the two zero components are filled in here.
			double dx3 = stack.Pop();
			double dy2 = stack.Pop();
			double dx2 = stack.Pop();
			double dy1 = stack.Pop();
			path.CubicRelative(0.0, dy1, dx2, dy2, dx3, 0.0);
			stack.Clear();
		}

		private void HVCurveTo(CharStringStack stack, PathBuilder path)
		{
			// hvcurveto is the mirror, dx1 dx2 dy2 dy3, leaving horizontally and arriving
			// vertically.
			double dy3 = stack.Pop();
			double dy2 = stack.Pop();
			double dx2 = stack.Pop();
			double dx1 = stack.Pop();
			path.CubicRelative(dx1, 0.0, dx2, dy2, 0.0, dy3);
			stack.Clear();
		}

		private void Flex(CharStringStack stack, PathBuilder path)
		{
			double dx1 = stack.PopFront();
			double dy1 = stack.PopFront();
			double dx2 = stack.PopFront();
			double dy2 = stack.PopFront();
			double dx3 = stack.PopFront();
			double dy3 = stack.PopFront();
			path.CubicRelative(dx1, dy1, dx2, dy2, dx3, dy3);
			dx1 = stack.PopFront();
			dy1 = stack.PopFront();
			dx2 = stack.PopFront();
			dy2 = stack.PopFront();
			dx3 = stack.PopFront();
			dy3 = stack.PopFront();
			path.CubicRelative(dx1, dy1, dx2, dy2, dx3, dy3);
			stack.Clear();
		}

		private void HFlex(CharStringStack stack, PathBuilder path)
		{
			double dx1 = stack.PopFront();
			double dx2 = stack.PopFront();
			double dy2 = stack.PopFront();
			double dx3 = stack.PopFront();
			double dx4 = stack.PopFront();
			double dx5 = stack.PopFront();
			double dx6 = stack.PopFront();
			path.CubicRelative(dx1, 0.0, dx2, dy2, dx3, 0.0);
			path.CubicRelative(dx4, 0.0, dx5, 0.0, dx6, 0.0);
			stack.Clear();
		}

		private void Flex1(CharStringStack stack, PathBuilder path)
		{
			double dx1 = stack.PopFront();
			double dy1 = stack.PopFront();
			double dx2 = stack.PopFront();
			double dy2 = stack.PopFront();
			double dx3 = stack.PopFront();
			double dy3 = stack.PopFront();
			double dx4 = stack.PopFront();
			double dy4 = stack.PopFront();
			double dx5 = stack.PopFront();
			double dy5 = stack.PopFront();
			double sumX = dx1 + dx2 + dx3 + dx4 + dx5;
			double sumY = dy1 + dy2 + dy3 + dy4 + dy5;
			double last = stack.PopFront();
			double dx6 = 0.0;
			double dy6 = 0.0;
			if (Math.Abs(sumX) > Math.Abs(sumY))
			{
				dx6 = last;
			}
			else
			{
				dy6 = last;
			}
			path.CubicRelative(dx1, dy1, dx2, dy2, dx3, dy3);
			path.CubicRelative(dx4, dy4, dx5, dy5, dx6, dy6);
			stack.Clear();
		}

		private void HFlex1(CharStringStack stack, PathBuilder path)
		{
			double dx1 = stack.PopFront();
			double dy1 = stack.PopFront();
			double dx2 = stack.PopFront();
			double dy2 = stack.PopFront();
			double dx3 = stack.PopFront();
			double dx4 = stack.PopFront();
			double dx5 = stack.PopFront();
			double dy5 = stack.PopFront();
			double dx6 = stack.PopFront();
			path.CubicRelative(dx1, dy1, dx2, dy2, dx3, 0.0);
			path.CubicRelative(dx4, 0.0, dx5, dy5, dx6, 0.0);
			stack.Clear();
		}

		private void ClosePath(CharStringStack stack, PathBuilder path)
		{
			path.AddClose();
		}

		private void EndChar(CharStringStack stack, PathBuilder path)
		{
			path.AddClose();
		}

		private void Seac(CharStringStack stack, CharStringStack otherSubrStack, PathBuilder path)
		{
			double accentX;
			double accentY;
			byte[] accentCharString;
			byte[] baseCharString;
			// The accent offset and both component charstrings come from the top four operands; if
			// either code has no entry in GlyphNameTable or the font lacks either charstring,
			// nothing is drawn for the composite.
			this.ResolveAccentComponents(stack, out accentCharString, out baseCharString, out accentX, out accentY);
			// seacActive stops a component that itself uses seac from recursing; the nested
			// operands are still consumed by ResolveAccentComponents.
			if (accentCharString != null && baseCharString != null && !this.seacActive)
			{
				this.seacActive = true;
				try
				{
					// The base is drawn first, then a new figure is started at the accent offset
					// and the accent charstring runs into the same path; both components start at
					// subroutine level 0 with the shared stacks.
					this.ExecuteCharString(baseCharString, 0, stack, otherSubrStack, path);
					path.StartFigure(accentX, accentY);
					this.ExecuteCharString(accentCharString, 0, stack, otherSubrStack, path);
				}
				finally
				{
					this.seacActive = false;
				}
			}
		}

		private void ResolveAccentComponents(CharStringStack stack, out byte[] accentCharString, out byte[] baseCharString, out double accentX, out double accentY)
		{
			int accentCode = 0;
			int baseCode = 0;
			string accentName = "";
			string baseName = "";
			accentCharString = (baseCharString = null);
			accentY = (accentX = 0.0);
			if (stack.Count >= 4)
			{
				// Operands are asb adx ady bchar achar; dropping from the front until four remain
				// discards asb and any stray values below it.
				while (stack.Count >= 5)
				{
					stack.PopFront();
				}
				accentX = stack.PopFront();
				accentY = stack.PopFront();
				baseCode = (int)stack.PopFront();
				accentCode = (int)stack.PopFront();
				// Entries have the form "|name*code|"; searching for "*194|" finds the star after
				// "acute", LastIndexOf gives the bar before it, and the substring between is
				// "acute". The trailing bar keeps "*19|" from matching inside "*194|".
				int position = Type1GlyphSource.GlyphNameTable.IndexOf("*" + accentCode.ToString() + "|");
				if (position != -1)
				{
					int start = Type1GlyphSource.GlyphNameTable.LastIndexOf("|", position);
					accentName = Type1GlyphSource.GlyphNameTable.Substring(start + 1, position - start - 1);
				}
				position = Type1GlyphSource.GlyphNameTable.IndexOf("*" + baseCode.ToString() + "|");
				if (position != -1)
				{
					int start = Type1GlyphSource.GlyphNameTable.LastIndexOf("|", position);
					baseName = Type1GlyphSource.GlyphNameTable.Substring(start + 1, position - start - 1);
				}
				// Both names must resolve before either charstring is fetched; otherwise both
				// outputs stay null.
				if (accentName.Length > 0 && baseName.Length > 0)
				{
					accentCharString = this.fontFile.GetCharString(accentName);
					baseCharString = this.fontFile.GetCharString(baseName);
				}
			}
		}

		private void ReturnFromSubroutine()
		{
		}

		private void CallSubroutine(int subroutineLevel, CharStringStack stack, CharStringStack otherSubrStack, PathBuilder path)
		{
			// The number is popped before the depth check, so a refused call still consumes it.
			int subrNumber = (int)stack.Pop();
			// The top-level charstring is level 0 and a call made at level 10 is ignored, which
			// also ends self-recursive subroutines.
			if (subroutineLevel >= Type1GlyphSource.MaxSubroutineDepth)
			{
				return;
			}
			byte[] subroutine = this.fontFile.GetSubroutine(subrNumber);
			if (subroutine != null)
			{
				// Any exception from the nested run is caught and ignored, so the caller keeps
				// interpreting with whatever the subroutine left on the stack and path.
				try
				{
					this.ExecuteCharString(subroutine, subroutineLevel + 1, stack, otherSubrStack, path);
				}
				catch
				{
				}
			}
		}

		private void CallOtherSubroutine(CharStringStack stack, CharStringStack otherSubrStack, PathBuilder path)
		{
			// Operands are popped as othersubr number, then argument count, which is discarded;
			// remaining arguments are read per case.
			int otherSubrNumber = (int)stack.Pop();
			stack.Pop();
			switch (otherSubrNumber)
			{
			case 0:
			{
				// Flex end takes three arguments: the first two popped are saved for the later pop
				// operators and the third is discarded.
				int endX = (int)stack.Pop();
				int endY = (int)stack.Pop();
				stack.Pop();
				// The curves are drawn only when exactly seven flex points were collected;
				// otherwise the flex adds nothing to the path.
				if (this.flexPointIndex == 7)
				{
					// Point 0 is the reference move and is folded into the first control point;
					// points 2 to 6 are already relative to the previous point, so the flex comes
					// out as two ordinary relative cubics.
					double referenceX = this.flexPoints[0].X;
					double referenceY = this.flexPoints[0].Y;
					double x1 = referenceX + this.flexPoints[1].X;
					double y1 = referenceY + this.flexPoints[1].Y;
					double x2 = this.flexPoints[2].X;
					double y2 = this.flexPoints[2].Y;
					double x3 = this.flexPoints[3].X;
					double y3 = this.flexPoints[3].Y;
					path.CubicRelative(x1, y1, x2, y2, x3, y3);
					x1 = this.flexPoints[4].X;
					y1 = this.flexPoints[4].Y;
					x2 = this.flexPoints[5].X;
					y2 = this.flexPoints[5].Y;
					x3 = this.flexPoints[6].X;
					y3 = this.flexPoints[6].Y;
					path.CubicRelative(x1, y1, x2, y2, x3, y3);
				}
				// Flex state is reset whether or not the curves were drawn.
				this.flexActive = false;
				this.flexPointIndex = 0;
				// Pushed in this order, so the first pop (escape 17) returns the value pushed
				// last.
				otherSubrStack.Push(endX);
				otherSubrStack.Push(endY);
				break;
			}
			case 1:
				// Starts a flex: following moves are recorded instead of drawn.
				this.flexActive = true;
				this.flexPointIndex = 0;
				break;
			case 2:
				// Advances to the next flex slot after each recorded move.
				this.flexPointIndex++;
				break;
			case 3:
				// Hint-replacement call: pushing 3 makes the following pop leave 3 on the operand
				// stack.
				otherSubrStack.Push(3.0);
				break;
			}
		}

		private void PopFromOtherSubroutine(CharStringStack stack, CharStringStack otherSubrStack)
		{
			// An empty results stack yields 0 rather than failing.
			if (otherSubrStack.Count > 0)
			{
				double value = otherSubrStack.Pop();
				stack.Push(value);
				return;
			}
			stack.Push(0.0);
		}

		private void And(CharStringStack stack)
		{
			double first = stack.Pop();
			if (stack.Pop() != 0.0 && first != 0.0)
			{
				stack.Push(1.0);
				return;
			}
			stack.Push(0.0);
		}

		private void Or(CharStringStack stack)
		{
			double first = stack.Pop();
			double second = stack.Pop();
			if (second == 0.0 && first == 0.0)
			{
				stack.Push(0.0);
				return;
			}
			stack.Push(1.0);
		}

		private void Not(CharStringStack stack)
		{
			if (stack.Pop() != 0.0)
			{
				stack.Push(0.0);
				return;
			}
			stack.Push(1.0);
		}

		private void Equal(CharStringStack stack)
		{
			double first = stack.Pop();
			if (stack.Pop() == first)
			{
				stack.Push(1.0);
				return;
			}
			stack.Push(0.0);
		}

		private void IfElse(CharStringStack stack)
		{
			double v2 = stack.Pop();
			double v1 = stack.Pop();
			double s2 = stack.Pop();
			double s1 = stack.Pop();
			if (v1 <= v2)
			{
				stack.Push(s1);
				return;
			}
			stack.Push(s2);
		}

		private void Put(CharStringStack stack)
		{
			int index = (int)stack.Pop();
			double value = stack.Pop();
			if (index >= 0 && index < this.transientArray.Length)
			{
				this.transientArray[index] = value;
			}
		}

		private void Get(CharStringStack stack)
		{
			int index = (int)stack.Pop();
			if (index >= 0 && index < this.transientArray.Length)
			{
				stack.Push(this.transientArray[index]);
			}
		}

		private void Abs(CharStringStack stack)
		{
			stack.Push(Math.Abs(stack.Pop()));
		}

		private void Add(CharStringStack stack)
		{
			stack.Push(stack.Pop() + stack.Pop());
		}

		private void Sub(CharStringStack stack)
		{
			double subtrahend = stack.Pop();
			stack.Push(stack.Pop() - subtrahend);
		}

		private void Div(CharStringStack stack)
		{
			// The divisor is on top, so 10 3 div gives 3.333...; a zero divisor yields 0 instead
			// of infinity.
			double divisor = stack.Pop();
			double dividend = stack.Pop();
			if (divisor == 0.0)
			{
				stack.Push(0.0);
				return;
			}
			stack.Push(dividend / divisor);
		}

		private void Neg(CharStringStack stack)
		{
			stack.Push(-stack.Pop());
		}

		private void PushRandom(CharStringStack stack)
		{
			double value = (double)((float)new Random().NextDouble());
			if (value == 0.0)
			{
				value = 1.0;
			}
			stack.Push(value);
		}

		private void Mul(CharStringStack stack)
		{
			stack.Push(stack.Pop() * stack.Pop());
		}

		private void Sqrt(CharStringStack stack)
		{
			double value = stack.Pop();
			if (value < 0.0)
			{
				value = 0.0;
			}
			stack.Push((double)((float)Math.Sqrt(value)));
		}

		private void Drop(CharStringStack stack)
		{
			stack.Pop();
		}

		private void Exch(CharStringStack stack)
		{
			double first = stack.Pop();
			double second = stack.Pop();
			stack.Push(first);
			stack.Push(second);
		}

		private void Index(CharStringStack stack)
		{
			int index = (int)stack.Pop();
			if (index < 0 || index >= stack.Count)
			{
				index = 0;
			}
			stack.Push(stack[stack.Count - index - 1]);
		}

		private void Roll(CharStringStack stack)
		{
			int shift = (int)stack.Pop();
			int count = (int)stack.Pop();
			if (count > 0)
			{
				stack.Roll(count, shift);
			}
		}

		private void Dup(CharStringStack stack)
		{
			stack.Push(stack.Peek());
		}

		/// <summary>
		/// Maximum subroutine nesting; see CallSubroutine.
		/// </summary>
		private const int MaxSubroutineDepth = 10;

		/// <summary>
		/// True while Seac runs its components; checked before another composite starts.
		/// </summary>
		private bool seacActive;

		private object syncRoot;

		private PdfFonts.Type1FontParser fontFile;

		/// <summary>
		/// Maps character codes to glyph names for seac resolution; each entry is name*code between
		/// bars, and the string starts and ends with a bar so every lookup has a delimiter on both
		/// sides.
		/// </summary>
		internal static string GlyphNameTable = "|space*32|exclam*33|quotedbl*34|numbersign*35|dollar*36|percent*37|ampersand*38|quoteright*39|parenleft*40|parenright*41|asterisk*42|plus*43|comma*44|hyphen*45|period*46|slash*47|zero*48|one*49|two*50|three*51|four*52|five*53|six*54|seven*55|eight*56|nine*57|colon*58|semicolon*59|less*60|equal*61|greater*62|question*63|at*64|A*65|B*66|C*67|D*68|E*69|F*70|G*71|H*72|I*73|J*74|K*75|L*76|M*77|N*78|O*79|P*80|Q*81|R*82|S*83|T*84|U*85|V*86|W*87|X*88|Y*89|Z*90|bracketleft*91|backslash*92|bracketright*93|asciicircum*94|underscore*95|quoteleft*96|a*97|b*98|c*99|d*100|e*101|f*102|g*103|h*104|i*105|j*106|k*107|l*108|m*109|n*110|o*111|p*112|q*113|r*114|s*115|t*116|u*117|v*118|w*119|x*120|y*121|z*122|braceleft*123|bar*124|braceright*125|asciitilde*126|exclamdown*161|cent*162|sterling*163|fraction*164|yen*165|florin*166|section*167|currency1*168|quotesingle*169|quotedblleft*170|guillemotleft*171|guilsinglleft*172|guilsinglright*173|fi*174|fl*175|endash*177|dagger*178|daggerdbl*179|periodcentered*180|paragraph*182|bullet*183|quotesinglbase*184|quotedblbase*185|quotedblright*186|guillemotright*187|ellipsis*188|perthousand*189|questiondown*191|grave*193|acute*194|circumflex*195|tilde*196|macron*197|breve*198|dotaccent*199|dieresis*200|ring*202|cedilla*203|hungarumlaut*205|ogonek*206|caron*207|emdash*208|AE*225|ordfeminine*227|Lslash*232|Oslash*233|OE*234|ordmasculine*235|ae*241|dotlessi*245|lslash*248|oslash*249|oe*250|germandbls*251|";

		private double[] transientArray;

		/// <summary>
		/// Set by othersubr 1 and cleared by othersubr 0 and at the start of each glyph; while set,
		/// moveto operators record points instead of moving.
		/// </summary>
		private bool flexActive;

		private PdfPoint[] flexPoints;

		/// <summary>
		/// Next flex slot to fill; incremented by othersubr 2, so a complete flex leaves it at 7.
		/// </summary>
		private int flexPointIndex;
	}
}
