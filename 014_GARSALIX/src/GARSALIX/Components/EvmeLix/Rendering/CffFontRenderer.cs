/*
 * Turns CFF glyph charstrings into GlyphOutline objects and GDI+ paths, caches them by glyph name
 * and draws them. Character lookups map a code through the standard encoding table when the
 * encoding is Standard. The name-based lookups then take syncRoot, check their cache, fetch the
 * charstring from the parser and run BuildOutline. BuildOutline starts a fresh operand stack and
 * stem count and calls Interpret, which decodes operands and hands each operator to a handler that
 * consumes the stack and appends segments to the shared outline. Subroutine calls and accented
 * endchar recurse into Interpret with the same stack, stem count and outline, bounded by
 * callDepth.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using GARSALIX.Components.EvmeLix.Collections;
using GARSALIX.Components.EvmeLix.Fonts.Cff;
using GARSALIX.Components.EvmeLix.Fonts.Encodings;
using GARSALIX.Components.EvmeLix.Rendering.Glyphs;

namespace GARSALIX.Components.EvmeLix.Rendering
{
	/// <summary>
	/// Renders glyphs of a CFF font by interpreting its Type 2 charstrings.
	/// </summary>
	internal class CffFontRenderer : FontRenderer
	{
		#region Fields
		/// <summary>
		/// Taken by both name-based lookups, so the caches and the interpreter's instance state
		/// (callDepth, transientArray) serve one glyph build at a time.
		/// </summary>
		private object syncRoot;
		/// <summary>
		/// Source of charstrings, local and global subroutines, and the font matrix scale used for
		/// drawing.
		/// </summary>
		private CffParser parser;
		// storage used by the put/get charstring operators.
		private double[] transientArray;
		// nesting level of subroutine calls and accent components being interpreted.
		private int callDepth;
		// ten levels of subroutines, plus one for the components of an accented glyph.
		private const int MaxCallDepth = 11;
		#endregion

		#region Construction
		public CffFontRenderer(CffParser cffParser)
		{
			parser = cffParser;
			// The path and outline caches are separate, so asking for both forms of one glyph
			// interprets its charstring twice; glyphPathCache, glyphOutlineCache and textScale
			// come from the base class.
			glyphPathCache = new Hashtable();
			glyphOutlineCache = new Hashtable();
			textScale = 1d;
			// Put and Get ignore indices outside 0..31; the array is never cleared, so stored
			// values carry over from one glyph to the next.
			transientArray = new double[32];
			syncRoot = new object();
		}
		#endregion

		#region FontRenderer members
		public override double ScaleFactor
		{
			// The same factor that DrawGlyph applies to both axes when mapping glyph units to the
			// page.
			get { return parser.FontMatrixScale; }
		}

		public override double GetGlyphWidth(char character)
		{
			return 0d;
		}

		public override GraphicsPath GetGlyphPath(char character)
		{
			// Without Standard encoding the character itself is the glyph name, e.g. 'A' becomes
			// "A"; with Standard encoding, a code past the end of the table also keeps this
			// one-character name.
			string glyphName = character.ToString();
			if (encoding == FontEncoding.Standard)
			{
				string[] glyphNames = EncodingTables.GetGlyphNames(encoding);
				int code = character;
				if (code < glyphNames.Length)
				{
					glyphName = glyphNames[code];
				}
			}
			return GetGlyphPath(glyphName);
		}

		public override GraphicsPath GetGlyphPath(string glyphName)
		{
			GraphicsPath path;
			lock (syncRoot)
			{
				// A cached path is returned as is; ".notdef" is never interpreted here and no path
				// is stored for it.
				path = glyphPathCache[glyphName] as GraphicsPath;
				if (path == null && glyphName != ".notdef")
				{
					int fdIndex = -1;
					// The fdIndex returned by the parser is passed to every local subroutine
					// lookup made while interpreting this glyph.
					byte[] charString = parser.GetCharString(glyphName, out fdIndex);
					try
					{
						// A null outline (missing or empty charstring) or an exception leaves
						// nothing cached, so the same glyph is interpreted again on the next
						// request.
						GlyphOutline outline = BuildOutline(charString, fdIndex);
						if (outline != null)
						{
							// The cached path is the same object handed to callers, and
							// RenderGlyphPath later sets FillMode on it.
							path = outline.CreateGraphicsPath();
							glyphPathCache[glyphName] = path;
						}
					}
					catch
					{
						// malformed charstrings produce no glyph.
					}
				}
			}
			return path;
		}

		public override GlyphOutline GetGlyphOutline(char character)
		{
			string glyphName = character.ToString();
			// Same name mapping as GetGlyphPath(char).
			if (encoding == FontEncoding.Standard)
			{
				string[] glyphNames = EncodingTables.GetGlyphNames(encoding);
				int code = character;
				if (code < glyphNames.Length)
				{
					glyphName = glyphNames[code];
				}
			}
			return GetGlyphOutline(glyphName);
		}

		public override GlyphOutline GetGlyphOutline(string glyphName)
		{
			GlyphOutline outline;
			lock (syncRoot)
			{
				outline = glyphOutlineCache[glyphName] as GlyphOutline;
				// Works like GetGlyphPath(string), but caches the outline itself rather than a
				// path built from it.
				if (outline == null && glyphName != ".notdef")
				{
					int fdIndex = -1;
					byte[] charString = parser.GetCharString(glyphName, out fdIndex);
					try
					{
						outline = BuildOutline(charString, fdIndex);
						if (outline != null)
						{
							glyphOutlineCache[glyphName] = outline;
						}
					}
					catch
					{
						// malformed charstrings produce no glyph.
					}
				}
			}
			return outline;
		}

		public override void DrawGlyph(Graphics graphics, double x, double y, string glyphName)
		{
			GraphicsPath path = GetGlyphPath(glyphName);
			if (path != null)
			{
				// Scales x and y uniformly by the font matrix scale and translates to (x, y); e.g.
				// a scale of 0.001 maps a glyph coordinate of 500 to 0.5.
				Matrix matrix = new Matrix((float)parser.FontMatrixScale, 0f, 0f, (float)parser.FontMatrixScale, (float)x, (float)y);
				RenderGlyphPath(graphics, matrix, path);
			}
		}
		#endregion

		#region Rendering
		private void RenderGlyphPath(Graphics graphics, Matrix matrix, GraphicsPath path)
		{
			// Saving and restoring the state keeps the glyph transform from leaking into later
			// drawing on the same Graphics.
			GraphicsState state = graphics.Save();
			// Prepend applies the glyph matrix before the existing transform, so glyph units are
			// scaled and placed first and then mapped by any page transform already set.
			graphics.MultiplyTransform(matrix, MatrixOrder.Prepend);
			// Alternate is even-odd filling, so regions enclosed by an even number of contour
			// crossings, such as counters, stay unfilled.
			path.FillMode = FillMode.Alternate;
			// Any mode other than these three draws nothing.
			if (renderState.TextRenderingMode == TextRenderMode.Stroke)
			{
				graphics.DrawPath(renderState.GdiPen, path);
			}
			if (renderState.TextRenderingMode == TextRenderMode.Fill)
			{
				graphics.FillPath(renderState.GdiBrush, path);
			}
			if (renderState.TextRenderingMode == TextRenderMode.FillAndStroke)
			{
				graphics.FillPath(renderState.GdiBrush, path);
				graphics.DrawPath(renderState.GdiPen, path);
			}
			graphics.Restore(state);
		}
		#endregion

		#region Charstring interpreter
		private GlyphOutline BuildOutline(byte[] charString, int fdIndex)
		{
			// Null or empty input yields null, which callers treat as a glyph with nothing to
			// cache.
			if (charString == null || charString.Length == 0)
			{
				return null;
			}
			GlyphOutline outline = new GlyphOutline();
			CharStringStack stack = new CharStringStack(64);
			// The stem count starts at zero for each glyph and is shared with every nested call,
			// so hintmask lengths include stems declared inside subroutines.
			int stemCount = 0;
			Interpret(charString, fdIndex, stack, ref stemCount, outline);
			return outline;
		}

		private void Interpret(byte[] charString, int fdIndex, CharStringStack stack, ref int stemCount, GlyphOutline outline)
		{
			// hasWidth is local, so each call, including every subroutine and accent component,
			// again treats an extra operand at the first stem or move operator as a width.
			bool hasWidth = true;
			int b0 = 0;
			double value = 0d;
			// Bytes are read in order, and operand forms advance i past their extra bytes; an
			// operand whose bytes run past the end throws, and the public lookups catch that.
			for (int i = 0; i < charString.Length; i++)
			{
				b0 = charString[i];
				if (b0 >= 32 && b0 <= 246)
				{
					// One-byte integers cover -107..107, e.g. 139 gives 0 and 246 gives 107.
					value = b0 - 139;
					stack.Push(value);
				}
				else if (b0 >= 247 && b0 <= 250)
				{
					int b1 = charString[i + 1];
					// The positive two-byte form covers 108..1131, e.g. 247 followed by 0 gives
					// 108, and 250 followed by 255 gives 1131.
					value = (b0 - 247) * 256 + b1 + 108;
					stack.Push(value);
					i++;
				}
				else if (b0 >= 251 && b0 <= 254)
				{
					int b1 = charString[i + 1];
					// The negative form mirrors it: 251 followed by 0 gives -108, and 254 followed
					// by 255 gives -1131.
					value = -(b0 - 251) * 256 - b1 - 108;
					stack.Push(value);
					i++;
				}
				else
				{
					switch (b0)
					{
						case 1:
							HStem(stack, ref stemCount, ref hasWidth);
							break;
						case 3:
							VStem(stack, ref stemCount, ref hasWidth);
							break;
						case 4:
							VMoveTo(stack, outline, ref hasWidth);
							break;
						case 5:
							RLineTo(stack, outline);
							break;
						case 6:
							HLineTo(stack, outline);
							break;
						case 7:
							VLineTo(stack, outline);
							break;
						case 8:
							RRCurveTo(stack, outline);
							break;
						case 10:
							CallSubr(fdIndex, stack, ref stemCount, outline);
							break;
						case 12:
							// This is the escape form: the second byte selects the operator, and
							// codes not listed leave their operands on the stack.
							byte b1 = charString[i + 1];
							switch (b1)
							{
								case 3:
									And(stack);
									break;
								case 4:
									Or(stack);
									break;
								case 5:
									Not(stack);
									break;
								case 9:
									Abs(stack);
									break;
								case 10:
									Add(stack);
									break;
								case 11:
									Sub(stack);
									break;
								case 12:
									Div(stack);
									break;
								case 14:
									Neg(stack);
									break;
								case 15:
									Eq(stack);
									break;
								case 18:
									Drop(stack);
									break;
								case 20:
									Put(stack);
									break;
								case 21:
									Get(stack);
									break;
								case 22:
									IfElse(stack);
									break;
								case 23:
									Random(stack);
									break;
								case 24:
									Mul(stack);
									break;
								case 26:
									Sqrt(stack);
									break;
								case 27:
									Dup(stack);
									break;
								case 28:
									Exch(stack);
									break;
								case 29:
									Index(stack);
									break;
								case 30:
									Roll(stack);
									break;
								case 34:
									HFlex(stack, outline);
									break;
								case 35:
									Flex(stack, outline);
									break;
								case 36:
									HFlex1(stack, outline);
									break;
								case 37:
									Flex1(stack, outline);
									break;
							}
							// Skips the second byte whether or not it was recognised.
							i++;
							break;
						case 14:
							EndChar(fdIndex, stack, ref stemCount, outline);
							break;
						case 18:
							HStem(stack, ref stemCount, ref hasWidth);
							break;
						case 19:
							// The handler returns the number of mask bytes, which are skipped so
							// they are not read as operands.
							i += HintMask(stack, ref stemCount, ref hasWidth);
							break;
						case 20:
							i += CntrMask(stack, ref stemCount, ref hasWidth);
							break;
						case 21:
							RMoveTo(stack, outline, ref hasWidth);
							break;
						case 22:
							HMoveTo(stack, outline, ref hasWidth);
							break;
						case 23:
							VStem(stack, ref stemCount, ref hasWidth);
							break;
						case 24:
							RCurveLine(stack, outline);
							break;
						case 25:
							RLineCurve(stack, outline);
							break;
						case 26:
							VVCurveTo(stack, outline);
							break;
						case 27:
							HHCurveTo(stack, outline);
							break;
						case 28:
							// A signed big-endian 16-bit integer, e.g. 0xFF 0xFE gives -2.
							value = (short)((charString[i + 1] << 8) + charString[i + 2]);
							stack.Push(value);
							i += 2;
							break;
						case 29:
							CallGSubr(fdIndex, stack, ref stemCount, outline);
							break;
						case 30:
							VHCurveTo(stack, outline);
							break;
						case 31:
							HVCurveTo(stack, outline);
							break;
						case 255:
							int integerPart = (short)((charString[i + 1] << 8) + charString[i + 2]);
							int fractionPart = (charString[i + 3] << 8) + charString[i + 4];
							// This is 16.16 fixed point: a signed integer part plus the unsigned
							// fraction over 65536, e.g. bytes 0, 1, 128, 0 give 1 + 32768/65536 =
							// 1.5.
							value = integerPart + fractionPart / 65536f;
							stack.Push(value);
							i += 4;
							break;
						default:
							// reserved operators and return are ignored.
							break;
					}
				}
			}
		}
		#endregion

		#region Hint operators
		private void HStem(CharStringStack stack, ref int stemCount, ref bool hasWidth)
		{
			// While the width is still pending, an odd count means the bottom operand is the
			// advance width; e.g. 5 operands drop the width and leave two stems.
			if (hasWidth && stack.Count % 2 == 1)
			{
				stack.Shift();
				hasWidth = false;
			}
			// Only the number of stems is kept; each pair is popped and discarded, so no hint
			// positions reach the outline.
			while (stack.Count > 0)
			{
				stemCount = stemCount + 1;
				stack.Pop();
				stack.Pop();
			}
		}

		private void VStem(CharStringStack stack, ref int stemCount, ref bool hasWidth)
		{
			// Same width rule and stem counting as HStem.
			if (hasWidth && stack.Count % 2 == 1)
			{
				stack.Shift();
				hasWidth = false;
			}
			while (stack.Count > 0)
			{
				stemCount = stemCount + 1;
				stack.Pop();
				stack.Pop();
			}
		}

		private int HintMask(CharStringStack stack, ref int stemCount, ref bool hasWidth)
		{
			int maskLength = 0;
			// Operands left before hintmask are an implied vstem list, so they must be counted
			// before the mask length is worked out.
			if (stack.Count > 0)
			{
				VStem(stack, ref stemCount, ref hasWidth);
			}
			if (stemCount > 0)
			{
				// One bit per stem, rounded up to whole bytes: 9 stems give (9-1)/8+1 = 2 bytes
				// and 8 stems give 1, while no stems give an empty mask.
				maskLength = (stemCount - 1) / 8 + 1;
			}
			stack.Clear();
			return maskLength;
		}

		private int CntrMask(CharStringStack stack, ref int stemCount, ref bool hasWidth)
		{
			int maskLength = 0;
			// Same implied-vstem counting and mask length as HintMask.
			if (stack.Count > 0)
			{
				VStem(stack, ref stemCount, ref hasWidth);
			}
			if (stemCount > 0)
			{
				maskLength = (stemCount - 1) / 8 + 1;
			}
			stack.Clear();
			return maskLength;
		}
		#endregion

		#region Path construction operators
		private void RMoveTo(CharStringStack stack, GlyphOutline outline, ref bool hasWidth)
		{
			// rmoveto takes two operands, so a third operand while the width is pending is the
			// width, sitting at the bottom.
			if (hasWidth && stack.Count % 2 == 1)
			{
				stack.Shift();
				hasWidth = false;
			}
			double dx = stack.Shift();
			double dy = stack.Shift();
			outline.MoveTo(dx, dy);
			// Clearing discards any surplus operands, so a move always leaves an empty stack.
			stack.Clear();
		}

		private void HMoveTo(CharStringStack stack, GlyphOutline outline, ref bool hasWidth)
		{
			// hmoveto takes one operand, so an even count while the width is pending puts the
			// width first, e.g. 2 operands are width then dx.
			if (hasWidth && stack.Count % 2 == 0)
			{
				stack.Shift();
				hasWidth = false;
			}
			double dx = stack.Shift();
			outline.MoveTo(dx, 0d);
			stack.Clear();
		}

		private void VMoveTo(CharStringStack stack, GlyphOutline outline, ref bool hasWidth)
		{
			// Same rule as HMoveTo: an even count while the width is pending puts the width first.
			if (hasWidth && stack.Count % 2 == 0)
			{
				stack.Shift();
				hasWidth = false;
			}
			double dy = stack.Shift();
			outline.MoveTo(0d, dy);
			stack.Clear();
		}

		private void RLineTo(CharStringStack stack, GlyphOutline outline)
		{
			// Pairs are taken from the bottom, and a leftover single operand is discarded by the
			// Clear.
			while (stack.Count >= 2)
			{
				double dx = stack.Shift();
				double dy = stack.Shift();
				outline.LineTo(dx, dy);
			}
			stack.Clear();
		}

		private void HLineTo(CharStringStack stack, GlyphOutline outline)
		{
			// An odd count starts with a horizontal segment and then alternates, e.g. 10 20 30
			// gives h10, v20, h30; an even count alternates from the start, e.g. 10 20 gives h10,
			// v20.
			if (stack.Count % 2 == 1)
			{
				double dx = stack.Shift();
				outline.LineTo(dx, 0d);
				double dy;
				while (stack.Count > 0)
				{
					dy = stack.Shift();
					outline.LineTo(0d, dy);
					dx = stack.Shift();
					outline.LineTo(dx, 0d);
				}
				return;
			}
			while (stack.Count > 0)
			{
				double dxa = stack.Shift();
				outline.LineTo(dxa, 0d);
				double dyb = stack.Shift();
				outline.LineTo(0d, dyb);
			}
		}

		private void VLineTo(CharStringStack stack, GlyphOutline outline)
		{
			// Mirrors HLineTo but starts vertical, e.g. 10 20 30 gives v10, h20, v30.
			if (stack.Count % 2 == 1)
			{
				double dy = stack.Shift();
				outline.LineTo(0d, dy);
				double dx;
				while (stack.Count > 0)
				{
					dx = stack.Shift();
					outline.LineTo(dx, 0d);
					dy = stack.Shift();
					outline.LineTo(0d, dy);
				}
				return;
			}
			while (stack.Count > 0)
			{
				double dya = stack.Shift();
				outline.LineTo(0d, dya);
				double dxb = stack.Shift();
				outline.LineTo(dxb, 0d);
			}
		}

		private void RRCurveTo(CharStringStack stack, GlyphOutline outline)
		{
			// Each curve takes six operands, and fewer than six left over are discarded.
			while (stack.Count >= 6)
			{
				double dxa = stack.Shift();
				double dya = stack.Shift();
				double dxb = stack.Shift();
				double dyb = stack.Shift();
				double dxc = stack.Shift();
				double dyc = stack.Shift();
				outline.CurveTo(dxa, dya, dxb, dyb, dxc, dyc);
			}
			stack.Clear();
		}

		private void RCurveLine(CharStringStack stack, GlyphOutline outline)
		{
			double dxa, dya, dxb, dyb, dxc, dyc;
			// Curves are drawn while at least eight operands remain, so the final two form the
			// line; e.g. 14 operands give two curves and one line.
			while (stack.Count >= 8)
			{
				dxa = stack.Shift();
				dya = stack.Shift();
				dxb = stack.Shift();
				dyb = stack.Shift();
				dxc = stack.Shift();
				dyc = stack.Shift();
				outline.CurveTo(dxa, dya, dxb, dyb, dxc, dyc);
			}
			double dxd = stack.Shift();
			double dyd = stack.Shift();
			outline.LineTo(dxd, dyd);
			stack.Clear();
		}

		private void RLineCurve(CharStringStack stack, GlyphOutline outline)
		{
			double dx, dy;
			// Lines are drawn while at least eight operands remain, so the final six form the
			// curve; e.g. 10 operands give two lines and one curve.
			while (stack.Count >= 8)
			{
				dx = stack.Shift();
				dy = stack.Shift();
				outline.LineTo(dx, dy);
			}
			double dxb = stack.Shift();
			double dyb = stack.Shift();
			double dxc = stack.Shift();
			double dyc = stack.Shift();
			double dxd = stack.Shift();
			double dyd = stack.Shift();
			outline.CurveTo(dxb, dyb, dxc, dyc, dxd, dyd);
			stack.Clear();
		}

		private void VVCurveTo(CharStringStack stack, GlyphOutline outline)
		{
			double dx1 = 0d;
			// An odd count puts a dx for the first curve's start at the bottom; otherwise each
			// curve starts and ends vertically, e.g. 5 operands give one curve whose dx1 is the
			// first operand.
			if (stack.Count % 2 == 1)
			{
				dx1 = stack.Shift();
			}
			while (stack.Count >= 4)
			{
				double dya = stack.Shift();
				double dxb = stack.Shift();
				double dyb = stack.Shift();
				double dyc = stack.Shift();
				outline.CurveTo(dx1, dya, dxb, dyb, 0d, dyc);
				// Only the first curve uses the leading dx.
				dx1 = 0d;
			}
			stack.Clear();
		}

		private void HHCurveTo(CharStringStack stack, GlyphOutline outline)
		{
			double dy1 = 0d;
			// Mirrors VVCurveTo: an odd count gives the first curve a starting dy, and otherwise
			// each curve starts and ends horizontally.
			if (stack.Count % 2 == 1)
			{
				dy1 = stack.Shift();
			}
			while (stack.Count >= 4)
			{
				double dxa = stack.Shift();
				double dxb = stack.Shift();
				double dyb = stack.Shift();
				double dxc = stack.Shift();
				outline.CurveTo(dxa, dy1, dxb, dyb, dxc, 0d);
				dy1 = 0d;
			}
			stack.Clear();
		}

		private void VHCurveTo(CharStringStack stack, GlyphOutline outline)
		{
			int count = stack.Count;
			// Counts of 4 or 5 modulo 8 start with a single vertical-start curve and then pairs;
			// counts of 0 or 1 modulo 8 are all pairs starting vertically. Any other count, e.g.
			// 6, draws nothing and is cleared.
			if ((count - 4) % 8 == 0 || (count - 4) % 8 == 1)
			{
				double last = 0d;
				if (count == 5)
				{
					// A fifth operand is the last curve's final perpendicular delta; it sits on
					// top, so it is popped before the Shift calls take the rest from the bottom.
					last = stack.Pop();
				}
				// C# evaluates arguments left to right, so the Shift calls consume operands in the
				// order the parameters are written.
				outline.CurveTo(0d, stack.Shift(), stack.Shift(), stack.Shift(), stack.Shift(), last);
				while (stack.Count >= 8)
				{
					outline.CurveTo(stack.Shift(), 0d, stack.Shift(), stack.Shift(), 0d, stack.Shift());
					// Exactly five left means one last curve plus its final delta, e.g. 13
					// operands give 4 for the first curve, 4 for the next, then 5 for the last.
					last = stack.Count == 5 ? stack.Pop() : 0d;
					outline.CurveTo(0d, stack.Shift(), stack.Shift(), stack.Shift(), stack.Shift(), last);
				}
			}
			else if (count % 8 == 0 || count % 8 == 1)
			{
				while (stack.Count >= 8)
				{
					outline.CurveTo(0d, stack.Shift(), stack.Shift(), stack.Shift(), stack.Shift(), 0d);
					// Trace for 9 operands: one vertical-start curve takes 4, and the remaining 5
					// give a horizontal-start curve whose end dx is the popped last operand.
					double last = stack.Count == 5 ? stack.Pop() : 0d;
					outline.CurveTo(stack.Shift(), 0d, stack.Shift(), stack.Shift(), last, stack.Shift());
				}
			}
			stack.Clear();
		}

		private void HVCurveTo(CharStringStack stack, GlyphOutline outline)
		{
			int count = stack.Count;
			// Mirrors VHCurveTo with horizontal and vertical swapped: the first curve starts
			// horizontally and later curves alternate direction from there.
			if ((count - 4) % 8 == 0 || (count - 4) % 8 == 1)
			{
				double last = 0d;
				if (count == 5)
				{
					last = stack.Pop();
				}
				outline.CurveTo(stack.Shift(), 0d, stack.Shift(), stack.Shift(), last, stack.Shift());
				while (stack.Count >= 8)
				{
					outline.CurveTo(0d, stack.Shift(), stack.Shift(), stack.Shift(), stack.Shift(), 0d);
					last = stack.Count == 5 ? stack.Pop() : 0d;
					outline.CurveTo(stack.Shift(), 0d, stack.Shift(), stack.Shift(), last, stack.Shift());
				}
			}
			else if (count % 8 == 0 || count % 8 == 1)
			{
				while (stack.Count >= 8)
				{
					outline.CurveTo(stack.Shift(), 0d, stack.Shift(), stack.Shift(), 0d, stack.Shift());
					double last = stack.Count == 5 ? stack.Pop() : 0d;
					outline.CurveTo(0d, stack.Shift(), stack.Shift(), stack.Shift(), stack.Shift(), last);
				}
			}
			stack.Clear();
		}

		private void Flex(CharStringStack stack, GlyphOutline outline)
		{
			// Twelve operands form two curves; a thirteenth, the flex depth, is discarded by the
			// Clear, so flex is always drawn as curves.
			double dx1 = stack.Shift();
			double dy1 = stack.Shift();
			double dx2 = stack.Shift();
			double dy2 = stack.Shift();
			double dx3 = stack.Shift();
			double dy3 = stack.Shift();
			outline.CurveTo(dx1, dy1, dx2, dy2, dx3, dy3);
			dx1 = stack.Shift();
			dy1 = stack.Shift();
			dx2 = stack.Shift();
			dy2 = stack.Shift();
			dx3 = stack.Shift();
			dy3 = stack.Shift();
			outline.CurveTo(dx1, dy1, dx2, dy2, dx3, dy3);
			stack.Clear();
		}

		private void HFlex(CharStringStack stack, GlyphOutline outline)
		{
			double dx1 = stack.Shift();
			double dx2 = stack.Shift();
			double dy2 = stack.Shift();
			double dx3 = stack.Shift();
			double dx4 = stack.Shift();
			double dx5 = stack.Shift();
			double dx6 = stack.Shift();
			// hflex keeps both end points on the starting height; only the middle control points
			// move vertically.
			outline.CurveTo(dx1, 0d, dx2, dy2, dx3, 0d);
			// Negating dy2 cancels the first curve's vertical rise, e.g. dy2 = 10 is undone by
			// -10.
			outline.CurveTo(dx4, 0d, dx5, -dy2, dx6, 0d);
			stack.Clear();
		}

		private void Flex1(CharStringStack stack, GlyphOutline outline)
		{
			double dx1 = stack.Shift();
			double dy1 = stack.Shift();
			double dx2 = stack.Shift();
			double dy2 = stack.Shift();
			double dx3 = stack.Shift();
			double dy3 = stack.Shift();
			double dx4 = stack.Shift();
			double dy4 = stack.Shift();
			double dx5 = stack.Shift();
			double dy5 = stack.Shift();
			double sumX = dx1 + dx2 + dx3 + dx4 + dx5;
			double sumY = dy1 + dy2 + dy3 + dy4 + dy5;
			double d6 = stack.Shift();
			double dx6 = 0d;
			double dy6 = 0d;
			// The last delta runs along the axis of the larger total displacement, e.g. sums of
			// (30, 5) make d6 a dx and dy6 cancels the summed dy values.
			if (Math.Abs(sumX) > Math.Abs(sumY))
			{
				dx6 = d6;
				dy6 = -sumY;
			}
			else
			{
				// A tie in magnitude, e.g. sums of (10, -10), lands here: d6 becomes a dy and dx6
				// cancels the summed dx values.
				dx6 = -sumX;
				dy6 = d6;
			}
			outline.CurveTo(dx1, dy1, dx2, dy2, dx3, dy3);
			outline.CurveTo(dx4, dy4, dx5, dy5, dx6, dy6);
			stack.Clear();
		}

		private void HFlex1(CharStringStack stack, GlyphOutline outline)
		{
			double dx1 = stack.Shift();
			double dy1 = stack.Shift();
			double dx2 = stack.Shift();
			double dy2 = stack.Shift();
			double dx3 = stack.Shift();
			double dx4 = stack.Shift();
			double dx5 = stack.Shift();
			double dy5 = stack.Shift();
			double dx6 = stack.Shift();
			// The third point has no dy of its own, and the end returns to the starting height
			// by cancelling the earlier dy values.
			outline.CurveTo(dx1, dy1, dx2, dy2, dx3, 0d);
			// e.g. dy1 = 5, dy2 = 3 and dy5 = -2 give a final dy of -6, so the vertical deltas
			// total zero.
			outline.CurveTo(dx4, 0d, dx5, dy5, dx6, -(dy1 + dy2 + dy5));
			stack.Clear();
		}
		#endregion

		#region Composite glyphs and subroutines
		private void EndChar(int fdIndex, CharStringStack stack, ref int stemCount, GlyphOutline outline)
		{
			byte[] accentCharString, baseCharString;
			double accentX, accentY;
			// Four or more operands left at endchar make it an accented composite, whose base and
			// accent charstrings are looked up from the last four operands.
			GetAccentedCharStrings(stack, out accentCharString, out baseCharString, out accentX, out accentY);
			// If either component is missing or the depth limit is reached, nothing more is added
			// to the outline.
			if (accentCharString != null && baseCharString != null && callDepth < MaxCallDepth)
			{
				callDepth++;
				try
				{
					// The base is drawn first into the same outline and stack. The accent is drawn
					// after SetOffset moves it by (accentX, accentY), with the stem count reset so
					// its hintmask lengths are measured from zero. Both components use the
					// composite's fdIndex.
					Interpret(baseCharString, fdIndex, stack, ref stemCount, outline);
					outline.SetOffset(accentX, accentY);
					stemCount = 0;
					Interpret(accentCharString, fdIndex, stack, ref stemCount, outline);
				}
				finally
				{
					// Restoring in finally keeps callDepth, an instance field, from staying raised
					// after an exception; otherwise it would limit later glyphs.
					callDepth--;
				}
			}
		}

		private void GetAccentedCharStrings(CharStringStack stack, out byte[] accentCharString, out byte[] baseCharString, out double accentX, out double accentY)
		{
			int accentCode = 0;
			int baseCode = 0;
			string accentName = "";
			string baseName = "";
			accentCharString = baseCharString = null;
			accentX = accentY = 0d;
			int position, start;
			if (stack.Count >= 4)
			{
				// Leading extras such as a width are dropped, so the last four remain in order:
				// accent x, accent y, base code, accent code.
				while (stack.Count >= 5)
				{
					stack.Shift();
				}
				accentX = stack.Shift();
				accentY = stack.Shift();
				baseCode = (int)stack.Shift();
				accentCode = (int)stack.Shift();
				// The name table is searched for "*code|", and the glyph name is the text between
				// the preceding '|' and the '*'. A code that is not found leaves the name empty,
				// and then both charstrings stay null.
				position = StandardGlyphNames.NameTable.IndexOf("*" + accentCode.ToString() + "|");
				if (position != -1)
				{
					start = StandardGlyphNames.NameTable.LastIndexOf("|", position);
					accentName = StandardGlyphNames.NameTable.Substring(start + 1, position - start - 1);
				}
				position = StandardGlyphNames.NameTable.IndexOf("*" + baseCode.ToString() + "|");
				if (position != -1)
				{
					start = StandardGlyphNames.NameTable.LastIndexOf("|", position);
					baseName = StandardGlyphNames.NameTable.Substring(start + 1, position - start - 1);
				}
				if (accentName.Length > 0 && baseName.Length > 0)
				{
					// The FD index returned here is discarded; EndChar interprets both components
					// with the composite glyph's fdIndex.
					int fdIndex = 0;
					accentCharString = parser.GetCharString(accentName, out fdIndex);
					baseCharString = parser.GetCharString(baseName, out fdIndex);
				}
			}
		}

		private void CallSubr(int fdIndex, CharStringStack stack, ref int stemCount, GlyphOutline outline)
		{
			// The index is popped from the top before the lookup, so it is consumed even when the
			// call is skipped.
			int subrIndex = (int)stack.Pop();
			byte[] subroutine = parser.GetLocalSubroutine(fdIndex, subrIndex, true);
			// A missing subroutine or a depth of 11 skips the call silently. The subroutine runs
			// on the caller's stack, so operands it leaves stay for the caller's next operator.
			if (subroutine != null && callDepth < MaxCallDepth)
			{
				callDepth++;
				try
				{
					Interpret(subroutine, fdIndex, stack, ref stemCount, outline);
				}
				finally
				{
					callDepth--;
				}
			}
		}

		private void CallGSubr(int fdIndex, CharStringStack stack, ref int stemCount, GlyphOutline outline)
		{
			int subrIndex = (int)stack.Pop();
			// Global subroutines are looked up without an FD index, but fdIndex is passed on so
			// that callsubr inside them still reaches the glyph's local subroutines.
			byte[] subroutine = parser.GetGlobalSubroutine(subrIndex, true);
			if (subroutine != null && callDepth < MaxCallDepth)
			{
				callDepth++;
				try
				{
					Interpret(subroutine, fdIndex, stack, ref stemCount, outline);
				}
				finally
				{
					callDepth--;
				}
			}
		}
		#endregion

		#region Arithmetic and storage operators
		private void And(CharStringStack stack)
		{
			double num2 = stack.Pop();
			double num1 = stack.Pop();
			// Boolean results are 1 or 0, and any non-zero operand counts as true.
			if (num1 != 0d && num2 != 0d)
			{
				stack.Push(1d);
				return;
			}
			stack.Push(0d);
		}

		private void Or(CharStringStack stack)
		{
			double num2 = stack.Pop();
			double num1 = stack.Pop();
			if (num1 != 0d || num2 != 0d)
			{
				stack.Push(1d);
				return;
			}
			stack.Push(0d);
		}

		private void Not(CharStringStack stack)
		{
			double num = stack.Pop();
			if (num != 0d)
			{
				stack.Push(0d);
				return;
			}
			stack.Push(1d);
		}

		private void Eq(CharStringStack stack)
		{
			double num2 = stack.Pop();
			double num1 = stack.Pop();
			// This is an exact double comparison, so values computed by Div or Sqrt must match
			// exactly.
			if (num1 == num2)
			{
				stack.Push(1d);
				return;
			}
			stack.Push(0d);
		}

		private void IfElse(CharStringStack stack)
		{
			double v2 = stack.Pop();
			double v1 = stack.Pop();
			double s2 = stack.Pop();
			double s1 = stack.Pop();
			// Operands pop as v2, v1, s2, s1; e.g. s1=5, s2=7, v1=1, v2=2 pushes 5 because 1 <= 2.
			if (v1 <= v2)
			{
				stack.Push(s1);
				return;
			}
			stack.Push(s2);
		}

		private void Put(CharStringStack stack)
		{
			// The index is on top with the value beneath it, and an index outside the array still
			// consumes both operands.
			int index = (int)stack.Pop();
			double value = stack.Pop();
			if (index >= 0 && index < transientArray.Length)
			{
				transientArray[index] = value;
			}
		}

		private void Get(CharStringStack stack)
		{
			int index = (int)stack.Pop();
			// An index out of range pushes nothing, so the stack ends one element shorter than
			// after a successful get.
			if (index >= 0 && index < transientArray.Length)
			{
				stack.Push(transientArray[index]);
			}
		}

		private void Abs(CharStringStack stack)
		{
			double num = stack.Pop();
			stack.Push(Math.Abs(num));
		}

		private void Add(CharStringStack stack)
		{
			double num2 = stack.Pop();
			double num1 = stack.Pop();
			stack.Push(num1 + num2);
		}

		private void Sub(CharStringStack stack)
		{
			double num2 = stack.Pop();
			double num1 = stack.Pop();
			stack.Push(num1 - num2);
		}

		private void Div(CharStringStack stack)
		{
			double num2 = stack.Pop();
			double num1 = stack.Pop();
			// Division by zero yields 0 rather than infinity or NaN.
			if (num2 == 0d)
			{
				stack.Push(0d);
				return;
			}
			stack.Push(num1 / num2);
		}

		private void Neg(CharStringStack stack)
		{
			double num = stack.Pop();
			stack.Push(-num);
		}

		private void Random(CharStringStack stack)
		{
			// A new generator is created on each call; the float cast limits precision, and a zero
			// result becomes 1, keeping the value in (0, 1].
			Random random = new Random();
			double value = (float)random.NextDouble();
			if (value == 0d)
			{
				value = 1d;
			}
			stack.Push(value);
		}

		private void Mul(CharStringStack stack)
		{
			double num2 = stack.Pop();
			double num1 = stack.Pop();
			stack.Push(num1 * num2);
		}

		private void Sqrt(CharStringStack stack)
		{
			double num = stack.Pop();
			// Negative input is clamped to 0, giving a square root of 0 instead of NaN.
			if (num < 0d)
			{
				num = 0d;
			}
			stack.Push((float)Math.Sqrt(num));
		}

		private void Drop(CharStringStack stack)
		{
			stack.Pop();
		}

		private void Exch(CharStringStack stack)
		{
			double num2 = stack.Pop();
			double num1 = stack.Pop();
			stack.Push(num2);
			stack.Push(num1);
		}

		private void Index(CharStringStack stack)
		{
			int index = (int)stack.Pop();
			// An out-of-range index, including a negative one, copies the top element; a valid
			// index counts down from the top, e.g. index 1 on a, b, c pushes b.
			if (index < 0 || index >= stack.Count)
			{
				index = 0;
			}
			stack.Push(stack[stack.Count - index - 1]);
		}

		private void Roll(CharStringStack stack)
		{
			// Pops the shift amount first, then the element count; a count of zero or less leaves
			// the stack otherwise unchanged once both are popped.
			int shift = (int)stack.Pop();
			int count = (int)stack.Pop();
			if (count > 0)
			{
				stack.Roll(count, shift);
			}
		}

		private void Dup(CharStringStack stack)
		{
			// Copies the top element without removing it.
			stack.Push(stack.Peek());
		}
		#endregion
	}
}
