/*
 * Turns Type 1 charstrings into glyph outlines and draws them with GDI+. A glyph name goes to the
 * parser for its charstring bytes. ParseGlyph resets the flex state and hands the bytes to
 * Execute, which decodes numbers onto an operand stack and sends each operator to a method that
 * pops its operands and adds relative moves, lines or curves to a GlyphPath. Subroutine calls,
 * othersubr flex sequences and seac composites re-enter Execute with the same stacks, path and
 * instance fields, so one parse must finish before another starts. Drawing scales the cached
 * GraphicsPath by the font matrix, places it at the target point and fills or strokes it according
 * to the current text rendering mode.
 */
namespace evmelix_symbol081
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using FontBase = global::evmelix_symbol091.evmelix_symbol031;
	using GlyphPath = global::evmelix_symbol04.evmelix_symbol031;
	using OperandStack = global::evmelix_symbol001.evmelix_symbol021;
	using FlexPoint = global::evmelix_symbol03.evmelix_symbol08;
	using TextRenderMode = global::evmelix_symbol091.evmelix_symbol061;
	using Type1Parser = global::evmelix_symbol04.evmelix_symbol061;

	// Type1 font engine
	internal class am : FontBase
	{
		/// <summary>
		/// Lock object for evmelix_symbol02; the flex fields below are instance state that every
		/// parse resets and changes.
		/// </summary>
		private object syncRoot = null;

		/// <summary>
		/// Supplies charstrings by glyph name or subroutine number, and the font matrix scale.
		/// </summary>
		private Type1Parser parser = null;

		/// <summary>
		/// Set by othersubr 1 and cleared by othersubr 0; while it is set, the three move operators
		/// record their deltas in flexPoints instead of moving the path.
		/// </summary>
		private bool inFlex = false;

		/// <summary>
		/// Seven relative points of one flex sequence: a reference point followed by the control
		/// and end points of two curves.
		/// </summary>
		private FlexPoint[] flexPoints = null;

		/// <summary>
		/// Slot that the next flex move writes; only othersubr 2 advances it, so a complete
		/// sequence leaves it at 7, which othersubr 0 requires before it emits the curves.
		/// </summary>
		private int flexPointIndex = 0;

		// subroutine nesting depth allowed by the Type 1 charstring format
		private const int MaxSubrDepth = 10;

		/// <summary>
		/// Guards Seac against re-entry: while a composite's base and accent run, a seac nested in
		/// either is skipped.
		/// </summary>
		private bool inSeac = false;

		/// <summary>
		/// qo and qq are the inherited glyph caches; flexPoints is sized for the seven flex points.
		/// </summary>
		public am(Type1Parser type1Parser)
		{
			parser = type1Parser;
			qo = new Hashtable();
			qq = new Hashtable();
			flexPoints = new FlexPoint[7];
			qt = 1.0;
			syncRoot = new object();
		}

        // gets char scale factor
		public override double ScaleFactor
		{
			get
			{
				return this.parser.FontMatrixScale;
			}
		}

        // gets the outline of a glyph as a cached GraphicsPath
        public override GraphicsPath evmelix_symbol01(string glyphName)
		{
			// A cache hit returns at once; a miss parses the charstring and stores the converted
			// GraphicsPath under the same name.
			GraphicsPath graphicsPath = this.qo[glyphName] as GraphicsPath;
			// .notdef is never parsed, so it yields null unless it is already cached.
			if( graphicsPath == null && glyphName != ".notdef" )
			{
				byte[] charString = this.parser.evmelix_symbol00( glyphName );
				GlyphPath path = this.ParseGlyph( charString, 0 );
				// Null means the parser returned no bytes or empty bytes; nothing is cached then,
				// so later calls try the lookup again.
				if( path != null )
				{
					graphicsPath = path.dce();
					this.qo[glyphName] = graphicsPath;
				}
			}

			return graphicsPath;
		}

        // gets the glyph outline, parsing its charstring when needed
        public override GlyphPath evmelix_symbol02(string key)
		{
		    GlyphPath path = null;
            object lockObject;
            // The lock covers lookup and parse together because ParseGlyph resets and uses the
            // shared flex fields.
            System.Threading.Monitor.Enter(lockObject = this.syncRoot);
            try
			{
				path = this.qo[key] as GlyphPath;
				if( path == null && key != ".notdef" )
				{
                    byte[] charString = this.parser.evmelix_symbol00(key);
					path = this.ParseGlyph( charString, 0 );
                    if (path != null)
					{
                        this.qq[key] = path;
					}
				}
            }
			finally
			{
				System.Threading.Monitor.Exit(lockObject);
			}

            return path;
		}

        // draws a glyph on a certain coordinate location
        public override void evmelix_symbol00(Graphics graphics, double x, double y, string glyphName)
		{
			GraphicsPath graphicsPath = this.evmelix_symbol01( glyphName );
			if( graphicsPath != null )
			{
				// Uniform scale by the font matrix factor, then translation to (x, y); with scale
				// 0.001 and point (100, 50), glyph unit (500, 700) lands at (100.5, 50.7).
				Matrix matrix = new Matrix((float) this.parser.FontMatrixScale, 0f, 0f, (float) this.parser.FontMatrixScale, (float) x, (float) y);
				this.DrawGlyphPath( graphics, matrix, graphicsPath );
			}
		}

        // draws a glyph path with the given transform and the current text rendering mode
        private void DrawGlyphPath(Graphics graphics, Matrix matrix, GraphicsPath path)
		{
            // Saving the state lets the transform below be undone, so later drawing is unaffected.
            GraphicsState graphicsState = graphics.Save();
			// Prepend applies the glyph matrix before the caller's transform: glyph units are
			// scaled and placed first, then mapped by whatever transform is already set.
			graphics.MultiplyTransform( matrix, MatrixOrder.Prepend );
			// Even-odd filling, so a nested inner contour leaves a hole whatever its direction.
			path.FillMode = FillMode.Alternate;
			// Only stroke, fill and fill-and-stroke draw anything; any other mode leaves the
			// graphics unchanged.
			if( qs.TextRenderingMode == TextRenderMode.Stroke )
			{
				graphics.DrawPath( qs.GdiPen, path );
			}

			if( qs.TextRenderingMode == TextRenderMode.Fill )
			{
				graphics.FillPath( qs.GdiBrush, path );
			}

			if( qs.TextRenderingMode == TextRenderMode.FillAndStroke )
			{
				// Fill comes before stroke so the outline stays visible on top of the fill.
				graphics.FillPath( qs.GdiBrush, path );
				graphics.DrawPath( qs.GdiPen, path );
			}

			graphics.Restore( graphicsState );
		}

        // glyph parser
        private GlyphPath ParseGlyph(byte[] charString, int level)
		{
			// No bytes means no glyph: callers get null and cache nothing.
			if( charString == null || charString.Length == 0 )
			{
				return null;
			}

            GlyphPath glyphPath = new GlyphPath();
			// The argument stack, plus a separate stack for values that othersubrs hand back to
			// later pop operators.
			OperandStack stack = new OperandStack( 64 );
			OperandStack psStack = new OperandStack( 64 );
			// Clears any flex state that an earlier parse left partway through a sequence.
			this.inFlex = false;
			this.flexPointIndex = 0;
			this.Execute( charString, level, stack, psStack, glyphPath );
		    return glyphPath;
		}

		// 指令集
		private void Execute(byte[] charString, int level, OperandStack stack, OperandStack psStack, GlyphPath path)
		{
		    bool moveFlag = true;

            // Bytes are consumed left to right, and operand bytes move i past themselves; the loop
            // runs to the end of the array because neither endchar nor return stops it.
            for (int i = 0; i < charString.Length; i++)
            {
                int symbol = charString[i];
                // One-byte integer: 32..246 maps to -107..107, so 139 gives 0 and 200 gives 61.
                if (symbol >= 32 && symbol <= 246)
                {
                    double value = symbol - 139;
                    stack.evmelix_symbol00(value);
                }
                else if (symbol >= 247 && symbol <= 250)
                {
                    // Two-byte positive integer in 108..1131: bytes 248, 10 give 1*256 + 10 + 108
                    // = 374.
                    int next = (int)charString[i + 1];
                    double value = (symbol - 247) * 256 + next + 108;
                    stack.evmelix_symbol00(value);
                    i++;
                }
                else
                {
                    // Bytes 0..31 and 255 reach the switch; 251..254 are negative two-byte
                    // integers handled in the else branch.
                    if (symbol < 251 || symbol > 254)
                    {
                        switch (symbol)
                        {
                            case 1:
                                this.HStem(stack);
                                break;
                            case 3:
                                this.VStem(stack);
                                break;
                            case 4:
                                this.VMoveTo(stack, path, ref moveFlag);
                                break;
                            case 5:
                                this.RLineTo(stack, path);
                                break;
                            case 6:
                                this.HLineTo(stack, path);
                                break;
                            case 7:
                                this.VLineTo(stack, path);
                                break;
                            case 8:
                                this.RRCurveTo(stack, path);
                                break;
                            case 9:
                                this.ClosePath(stack, path);
                                break;
                            case 10:
                                this.CallSubr(level, stack, psStack, path);
                                break;
                            case 11:
                                this.Return();
                                break;
                            // Escape: the next byte selects the operator, and the i++ after the
                            // inner switch skips it even when it matches no case.
                            case 12:
                                byte escape = charString[i + 1];
                                switch (escape)
                                {
                                    case 1:
                                        this.VStem3(stack);
                                        break;
                                    case 2:
                                        this.HStem3(stack);
                                        break;
                                    case 6:
                                        this.Seac(stack, psStack, path);
                                        break;
                                    case 7:
                                        this.Sbw(stack, path);
                                        break;
                                    case 12:
                                        this.Div(stack);
                                        break;
                                    case 16:
                                        this.CallOtherSubr(stack, psStack, path);
                                        break;
                                    case 17:
                                        this.PopPsStack(stack, psStack);
                                        break;
                                    case 33:
                                        this.SetCurrentPoint(stack, path);
                                        break;
                                }
                                i++;
                                break;
                            case 13:
                                this.Hsbw(stack, path);
                                break;
                            case 14:
                                this.EndChar(stack, path);
                                break;
                            // Byte 18 is handled the same way as byte 1.
                            case 18:
                                this.HStem(stack);
                                break;
                            case 21:
                                this.RMoveTo(stack, path, ref moveFlag);
                                break;
                            case 22:
                                this.HMoveTo(stack, path, ref moveFlag);
                                break;
                            case 30:
                                this.VHCurveTo(stack, path);
                                break;
                            case 31:
                                this.HVCurveTo(stack, path);
                                break;
                            default:
                                // 255 starts a four-byte big-endian integer; the first byte
                                // shifted into bit 24 carries the sign, so 255, 255, 255, 255, 254
                                // yields -2.
                                if (symbol == 255)
                                {
                                    double value = (double)((int)charString[i + 1] << 24) + (double)((int)charString[i + 2] << 16) + (double)((int)charString[i + 3] << 8) + (double)charString[i + 4];
                                    stack.evmelix_symbol00(value);
                                    i += 4;
                                }
                                else if (symbol == 28)
                                {
                                    // 28 starts a signed 16-bit value: the high byte shifted by 8
                                    // is cast to short before the low byte is added, so 28, 255, 0
                                    // gives -256. Other operator bytes in 0..31 have no effect.
                                    double value = (double)((short)((int)charString[i + 1] << 8) + (int)charString[i + 2]);
                                    stack.evmelix_symbol00(value);
                                    i += 2;
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Negative two-byte integer in -108..-1131: bytes 252, 20 give -(1*256) -
                        // 20 - 108 = -384.
                        double value = (double)(-(double)(symbol - 251) * 256) - (double)charString[i + 1] - 108.0;
                        stack.evmelix_symbol00(value);
                        i++;
                    }
                }
            }
        }

        private void HStem(OperandStack stack)
		{
			// Hints are accepted but ignored: their operands are popped and dropped, and no hint
			// data reaches the path.
			stack.evmelix_symbol01();
			stack.evmelix_symbol01();
            stack.dhc();
		}

        private void HStem3(OperandStack stack)
		{
			// Drops the six stem3 operands.
			stack.evmelix_symbol01();
			stack.evmelix_symbol01();
			stack.evmelix_symbol01();
			stack.evmelix_symbol01();
			stack.evmelix_symbol01();
			stack.evmelix_symbol01();
            stack.dhc();
		}

        private void VStem(OperandStack stack)
		{
			// Drops the vertical stem's position and width.
			stack.evmelix_symbol01();
			stack.evmelix_symbol01();
            stack.dhc();
		}

        private void VStem3(OperandStack stack)
		{
			// Drops the six stem3 operands.
			stack.evmelix_symbol01();
			stack.evmelix_symbol01();
			stack.evmelix_symbol01();
			stack.evmelix_symbol01();
			stack.evmelix_symbol01();
			stack.evmelix_symbol01();
            stack.dhc();
		}

        private void SetCurrentPoint(OperandStack stack, GlyphPath path)
		{
			// Drops x and y; after a flex, the relative curves from othersubr 0 have already left
			// the path at its end point.
			stack.evmelix_symbol01();
			stack.evmelix_symbol01();
            stack.dhc();
		}

        private void Hsbw(OperandStack stack, GlyphPath path)
		{
			// Operands are sbx then wx, so wx comes off first and is discarded; only the side
			// bearing reaches the path, with y 0.
			stack.evmelix_symbol01();
			double sideBearingX = stack.evmelix_symbol01();
			path.evmelix_symbol02( sideBearingX, 0.0 );
            stack.dhc();
		}

        private void Sbw(OperandStack stack, GlyphPath path)
		{
			// Pops wy and wx and discards them, then takes sby and sbx, which go to the path in
			// the same way as hsbw's side bearing.
			stack.evmelix_symbol01();
			stack.evmelix_symbol01();
			double sideBearingY = stack.evmelix_symbol01();
			double sideBearingX = stack.evmelix_symbol01();
			path.evmelix_symbol02( sideBearingX, sideBearingY );
            stack.dhc();
		}

        private void RMoveTo(OperandStack stack, GlyphPath path, ref bool moveFlag)
		{
			// The later operand is on top, so dy is popped before dx.
			double dy = stack.evmelix_symbol01();
			double dx = stack.evmelix_symbol01();
			// Inside a flex sequence the move is recorded, not performed; once the index reaches
			// 7, a move falls through and moves the path instead.
			if( this.inFlex && this.flexPointIndex >= 0 && this.flexPointIndex < 7 )
			{
				this.flexPoints[this.flexPointIndex] = new FlexPoint();
				this.flexPoints[this.flexPointIndex].X = dx;
				this.flexPoints[this.flexPointIndex].Y = dy;
			}
			else
			{
				path.evmelix_symbol03( dx, dy );
			}

            stack.dhc();
		}

        private void HMoveTo(OperandStack stack, GlyphPath path, ref bool moveFlag)
		{
			double dx = stack.evmelix_symbol01();
			if( this.inFlex && this.flexPointIndex >= 0 && this.flexPointIndex < 7 )
			{
				this.flexPoints[this.flexPointIndex] = new FlexPoint();
				// The stored x passes through float, so the recorded delta keeps only single
				// precision.
				this.flexPoints[this.flexPointIndex].X = ( double )( ( float ) dx );
				this.flexPoints[this.flexPointIndex].Y = 0.0;
			}
			else
			{
				path.evmelix_symbol03( dx, 0.0 );
			}

            stack.dhc();
		}

        private void VMoveTo(OperandStack stack, GlyphPath path, ref bool moveFlag)
		{
			double dy = stack.evmelix_symbol01();
			if( this.inFlex && this.flexPointIndex >= 0 && this.flexPointIndex < 7 )
			{
				this.flexPoints[this.flexPointIndex] = new FlexPoint();
				this.flexPoints[this.flexPointIndex].X = 0.0;
				this.flexPoints[this.flexPointIndex].Y = dy;
			}
			else
			{
				path.evmelix_symbol03( 0.0, dy );
			}

            stack.dhc();
		}

        private void RLineTo(OperandStack stack, GlyphPath path)
		{
			double dy = stack.evmelix_symbol01();
			double dx = stack.evmelix_symbol01();
			path.evmelix_symbol04( dx, dy );
            stack.dhc();
		}

        private void HLineTo(OperandStack stack, GlyphPath path)
		{
			double dx = stack.evmelix_symbol01();
			path.evmelix_symbol04( dx, 0.0 );
            stack.dhc();
		}

        private void VLineTo(OperandStack stack, GlyphPath path)
		{
			double dy = stack.evmelix_symbol01();
            path.evmelix_symbol04( 0.0, dy );
		}

        private void RRCurveTo(OperandStack stack, GlyphPath path)
		{
			// The six deltas come off in reverse, so the path receives them in push order: first
			// control, second control, end.
			double dy3 = stack.evmelix_symbol01();
			double dx3 = stack.evmelix_symbol01();
			double dy2 = stack.evmelix_symbol01();
			double dx2 = stack.evmelix_symbol01();
			double dy1 = stack.evmelix_symbol01();
			double dx1 = stack.evmelix_symbol01();
			path.evmelix_symbol01( dx1, dy1, dx2, dy2, dx3, dy3 );
            stack.dhc();
		}

        private void VHCurveTo(OperandStack stack, GlyphPath path)
		{
			// Takes dy1 dx2 dy2 dx3: the curve starts vertical and ends horizontal, so the missing
			// dx1 and dy3 are zero.
			double dx3 = stack.evmelix_symbol01();
			double dy2 = stack.evmelix_symbol01();
			double dx2 = stack.evmelix_symbol01();
			double dy1 = stack.evmelix_symbol01();
			path.evmelix_symbol01( 0.0, dy1, dx2, dy2, dx3, 0.0 );
            stack.dhc();
		}

        private void HVCurveTo(OperandStack stack, GlyphPath path)
		{
			// Takes dx1 dx2 dy2 dy3: the curve starts horizontal and ends vertical, so dy1 and dx3
			// are zero.
			double dy3 = stack.evmelix_symbol01();
			double dy2 = stack.evmelix_symbol01();
			double dx2 = stack.evmelix_symbol01();
			double dx1 = stack.evmelix_symbol01();
			path.evmelix_symbol01( dx1, 0.0, dx2, dy2, 0.0, dy3 );
            stack.dhc();
		}

		private void ClosePath(OperandStack stack, GlyphPath path)
		{
			// closepath and endchar both call dcd on the path and leave the operand stack as it
			// is.
			path.dcd();
		}

		private void EndChar(OperandStack stack, GlyphPath path)
		{
			path.dcd();
		}

		private void Seac(OperandStack stack, OperandStack psStack, GlyphPath path)
		{
			byte[] charstring;
			byte[] subr;
			double x;
			double y;
			// The out names are swapped relative to GetSeacCharStrings: charstring receives the
			// accent and subr receives the base.
			this.GetSeacCharStrings( stack, out charstring, out subr, out x, out y );
			// Both parts must resolve and no seac may already be running; otherwise the operator
			// draws nothing.
			if( charstring != null && subr != null && !this.inSeac )
			{
				this.inSeac = true;
				try
				{
					// The base runs first at the current origin, then evmelix_symbol05 receives
					// the accent offset before the accent runs. Both parts share the stacks and
					// path, so they form one outline, and each restarts at subroutine level 0.
					this.Execute( subr, 0, stack, psStack, path );
					path.evmelix_symbol05( x, y );
					this.Execute( charstring, 0, stack, psStack, path );
				}
				finally
				{
					this.inSeac = false;
				}
			}
		}

		private void GetSeacCharStrings(OperandStack stack, out byte[] accentCharString, out byte[] baseCharString, out double accentX, out double accentY)
		{
			int accentCode = 0;
			int baseCode = 0;
			string accentName = "";
			string baseName = "";
			accentCharString = null;
			baseCharString = null;
			accentX = 0.0;
			accentY = 0.0;
			// Fewer than four operands leaves both outputs null.
			if( stack.Count < 4 )
			{
				return;
			}

			// Surplus entries are removed until four remain; the four reads then yield, in order,
			// the accent x offset, the accent y offset, the base code and the accent code.
			while( stack.Count >= 5 )
			{
				stack.evmelix_symbol02();
			}

			accentX = stack.evmelix_symbol02();
			accentY = stack.evmelix_symbol02();
			baseCode = ( int ) stack.evmelix_symbol02();
			accentCode = ( int ) stack.evmelix_symbol02();
			// Searching for *code| matches the whole number, so code 6 cannot match inside *65| or
			// *165|. The name is the text back to the preceding |, so 65 finds |A*65| and yields
			// A.
			int index = am.vr.IndexOf( "*" + accentCode + "|" );
			if( index != -1 )
			{
				int start = am.vr.LastIndexOf( "|", index );
				accentName = ( am.vr.Substring( start + 1, index - start - 1 ) );
			}

			index = am.vr.IndexOf( "*" + baseCode + "|" );
			if( index != -1 )
			{
				int start = am.vr.LastIndexOf( "|", index );
				baseName = ( am.vr.Substring( start + 1, index - start - 1 ) );
			}

			// A code missing from vr leaves its name empty, and then neither charstring is
			// fetched; the parser is queried with a slash in front of each name.
			if( accentName.Length > 0 && baseName.Length > 0 )
			{
				accentCharString = this.parser.evmelix_symbol00( "/" + accentName );
				baseCharString = this.parser.evmelix_symbol00( "/" + baseName );
			}
		}

		/// <summary>
		/// Does nothing; a subroutine ends when Execute runs out of its bytes, and control then
		/// continues in the caller's loop.
		/// </summary>
		private void Return()
		{
		}

		private void CallSubr(int level, OperandStack stack, OperandStack psStack, GlyphPath path)
		{
			// The index is popped before the depth check, so a call refused at the limit still
			// consumes it.
			int key = ( int ) stack.evmelix_symbol01();
			// The top-level charstring runs at level 0 and each subroutine one level deeper; a
			// call made from level 10 is dropped, which caps nesting at ten subroutines.
			if( level >= MaxSubrDepth )
			{
				return;
			}

			byte[] subr = this.parser.evmelix_symbol00( key );
			if( subr != null )
			{
				// Any exception from the subroutine is swallowed: path segments it already added
				// stay, and parsing resumes after the callsubr byte.
				try
				{
					this.Execute( subr, level + 1, stack, psStack, path );
				}
				catch
				{
				}
			}
		}

		private void CallOtherSubr(OperandStack stack, OperandStack psStack, GlyphPath path)
		{
			// Pops the othersubr number and then the argument count, which is discarded; only case
			// 0 takes the arguments themselves.
			int otherSubr = ( int ) stack.evmelix_symbol01();
			stack.evmelix_symbol01();
			switch( otherSubr )
			{
				case 0:
				{
					// For flex the stack holds height, x, y, 3, 0; after the number and count,
					// popping gives y as firstArgument and x as secondArgument, and drops the
					// height.
					int firstArgument = ( int ) stack.evmelix_symbol01();
					int secondArgument = ( int ) stack.evmelix_symbol01();
					stack.evmelix_symbol01();
					// Curves are emitted only after exactly seven recorded points; otherwise the
					// flex is dropped, but the state is still reset.
					if( this.flexPointIndex == 7 )
					{
						// The first point is a reference and is not drawn: it is folded into the
						// first control delta, so reference (10, 0) and point (5, 2) give (15, 2).
						double refX = this.flexPoints[ 0 ].X;
						double refY = this.flexPoints[ 0 ].Y;
						double x = refX + this.flexPoints[ 1 ].X;
						double y = refY + this.flexPoints[ 1 ].Y;
						double x2 = this.flexPoints[ 2 ].X;
						double y2 = this.flexPoints[ 2 ].Y;
						double x3 = this.flexPoints[ 3 ].X;
						double y3 = this.flexPoints[ 3 ].Y;
						path.evmelix_symbol01( x, y, x2, y2, x3, y3 );
						x = this.flexPoints[ 4 ].X;
						y = this.flexPoints[ 4 ].Y;
						x2 = this.flexPoints[ 5 ].X;
						y2 = this.flexPoints[ 5 ].Y;
						x3 = this.flexPoints[ 6 ].X;
						y3 = this.flexPoints[ 6 ].Y;
						path.evmelix_symbol01( x, y, x2, y2, x3, y3 );
					}

					this.inFlex = false;
					this.flexPointIndex = 0;
					// Pushing y and then x means the two following pop operators return x first
					// and then y, which restores their original order on the argument stack for
					// setcurrentpoint.
					psStack.evmelix_symbol00( ( double ) firstArgument );
					psStack.evmelix_symbol00( ( double ) secondArgument );
					return;
				}
				case 1:
					this.inFlex = true;
					this.flexPointIndex = 0;
					break;
				case 2:
					// Moves to the next slot after each recorded flex move.
					this.flexPointIndex++;
					break;
				case 3:
					// Leaves 3 on the PostScript stack for the next pop operator; any other
					// othersubr number only loses its number and count.
					psStack.evmelix_symbol00( 3.0 );
					break;
			}
		}

		private void PopPsStack(OperandStack stack, OperandStack psStack)
		{
			// An empty PostScript stack yields 0, so a pop with nothing to return still pushes one
			// operand.
			if( psStack.Count > 0 )
			{
				double value = psStack.evmelix_symbol01();
				stack.evmelix_symbol00( value );
				return;
			}

			stack.evmelix_symbol00( 0.0 );
		}

		private void Div(OperandStack stack)
		{
			// The divisor is on top, so 10 2 div gives 5; a zero divisor pushes 0 instead of an
			// infinity.
			double divisor = stack.evmelix_symbol01();
			double dividend = stack.evmelix_symbol01();
			if( divisor == 0.0 )
			{
				stack.evmelix_symbol00( 0.0 );
				return;
			}

			stack.evmelix_symbol00( dividend / divisor );
		}

		/// <summary>
		/// Table from character code to glyph name, used only by seac, laid out as |name*code|
		/// entries for codes 32..251 with gaps.
		/// </summary>
		internal static string vr = "|space*32|exclam*33|quotedbl*34|numbersign*35|dollar*36|percent*37|ampersand*38|quoteright*39|parenleft*40|parenright*41|asterisk*42|plus*43|comma*44|hyphen*45|period*46|slash*47|zero*48|one*49|two*50|three*51|four*52|five*53|six*54|seven*55|eight*56|nine*57|colon*58|semicolon*59|less*60|equal*61|greater*62|question*63|at*64|A*65|B*66|C*67|D*68|E*69|F*70|G*71|H*72|I*73|J*74|K*75|L*76|M*77|N*78|O*79|P*80|Q*81|R*82|S*83|T*84|U*85|V*86|W*87|X*88|Y*89|Z*90|bracketleft*91|backslash*92|bracketright*93|asciicircum*94|underscore*95|quoteleft*96|a*97|b*98|c*99|d*100|e*101|f*102|g*103|h*104|i*105|j*106|k*107|l*108|m*109|n*110|o*111|p*112|q*113|r*114|s*115|t*116|u*117|v*118|w*119|x*120|y*121|z*122|braceleft*123|bar*124|braceright*125|asciitilde*126|exclamdown*161|cent*162|sterling*163|fraction*164|yen*165|florin*166|section*167|currency1*168|quotesingle*169|quotedblleft*170|guillemotleft*171|guilsinglleft*172|guilsinglright*173|fi*174|fl*175|endash*177|dagger*178|daggerdbl*179|periodcentered*180|paragraph*182|bullet*183|quotesinglbase*184|quotedblbase*185|quotedblright*186|guillemotright*187|ellipsis*188|perthousand*189|questiondown*191|grave*193|acute*194|circumflex*195|tilde*196|macron*197|breve*198|dotaccent*199|dieresis*200|ring*202|cedilla*203|hungarumlaut*205|ogonek*206|caron*207|emdash*208|AE*225|ordfeminine*227|Lslash*232|Oslash*233|OE*234|ordmasculine*235|ae*241|dotlessi*245|lslash*248|oslash*249|oe*250|germandbls*251|";
	}
}
