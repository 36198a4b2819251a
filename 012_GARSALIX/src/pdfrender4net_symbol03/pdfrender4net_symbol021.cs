/*
 * Turns Type 1 font charstrings into glyph outlines and draws them with GDI+. A glyph request by
 * name goes through pdfrender4net_symbol01, 02 or 03, which look the name up in a hashtable. On a
 * miss they fetch the charstring bytes from the Type1Parser and pass them to GetType1Glyph, which
 * creates fresh operand stacks and runs Interpret. Interpret decodes the numbers and dispatches
 * each operator to a method that feeds relative moves, lines and curves into a GlyphBuilder.
 * Subroutine calls and seac accents re-enter Interpret on the same stacks, nesting at most ten
 * levels through a shared depth counter. Flex state, the transient array and that counter are
 * instance fields, so interpretation runs under syncRoot.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using GlyphBuilder = GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol071;
using OperandStack = pdfrender4net_symbol051.pdfrender4net_symbol061;
using FlexPoint = pdfrender4net_symbol011.pdfrender4net_symbol01;
using RenderMode = GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol023;
using Type1Parser = pdfrender4net_symbol03.pdfrender4net_symbol03;

namespace pdfrender4net_symbol03
{
	//============================================================
	// Type 1 font
	//============================================================

	internal class pdfrender4net_symbol021: global::pdfrender4net_symbol04.pdfrender4net_symbol031
	{
		/// <summary>
		/// Lock object for the glyph lookups and for every run of the interpreter, because the flex
		/// and call-depth fields below are shared by all glyph builds on this instance.
		/// </summary>
		private object				syncRoot = null;
		/// <summary>
		/// Supplies charstrings by glyph name, subroutines by index, and the scale factor used when
		/// drawing.
		/// </summary>
		private Type1Parser			m_type1Parser = null;
		/// <summary>
		/// Thirty-two slots written by put and read by get; an index outside 0..31 is ignored by
		/// both.
		/// </summary>
		private double[]			m_TransientArray = null;
		/// <summary>
		/// Set by othersubr 1 and cleared by othersubr 0; while it is set, the moveto operators
		/// record their displacement here instead of moving the pen.
		/// </summary>
		private bool				m_bFlex = false;
		/// <summary>
		/// Seven slots, one for the reference point and six for the two flex curves; othersubr 0
		/// turns them into curves only when all seven were counted.
		/// </summary>
		private FlexPoint[]			m_FlexPoints = null;
		/// <summary>
		/// Index of the flex slot that the next moveto fills; othersubr 2 advances it, and 0 or 1
		/// reset it.
		/// </summary>
		private int					m_nFlexPoints = 0;
		/// <summary>
		/// Nesting limit shared by callSubr and seac; a call made when the depth has already
		/// reached 10 is skipped without error.
		/// </summary>
		private const int			MaxCallDepth = 10;
		/// <summary>
		/// Current nesting depth; incremented before each nested Interpret and decremented in a
		/// finally block, so it returns to its earlier value even when the nested run throws.
		/// </summary>
		private int					m_nCallDepth = 0;

        /// <summary>
        /// Entries have the form "|name*code", and the string also ends with "|". Searching for
        /// "*code|" therefore matches exactly one entry: for example, "*6|" cannot match inside
        /// "*65|". GetSeacCharStrings uses this to turn seac character codes into glyph names, and
        /// a code with no entry (such as 176) yields no name.
        /// </summary>
        internal static string standardEncoding =
            "|space*32" +
            "|exclam*33" +
            "|quotedbl*34" +
            "|numbersign*35" +
            "|dollar*36" +
            "|percent*37" +
            "|ampersand*38" +
            "|quoteright*39" +
            "|parenleft*40" +
            "|parenright*41" +
            "|asterisk*42" +
            "|plus*43" +
            "|comma*44" +
            "|hyphen*45" +
            "|period*46" +
            "|slash*47" +
            "|zero*48" +
            "|one*49" +
            "|two*50" +
            "|three*51" +
            "|four*52" +
            "|five*53" +
            "|six*54" +
            "|seven*55" +
            "|eight*56" +
            "|nine*57" +
            "|colon*58" +
            "|semicolon*59" +
            "|less*60" +
            "|equal*61" +
            "|greater*62" +
            "|question*63" +
            "|at*64" +
            "|A*65" +
            "|B*66" +
            "|C*67" +
            "|D*68" +
            "|E*69" +
            "|F*70" +
            "|G*71" +
            "|H*72" +
            "|I*73" +
            "|J*74" +
            "|K*75" +
            "|L*76" +
            "|M*77" +
            "|N*78" +
            "|O*79" +
            "|P*80" +
            "|Q*81" +
            "|R*82" +
            "|S*83" +
            "|T*84" +
            "|U*85" +
            "|V*86" +
            "|W*87" +
            "|X*88" +
            "|Y*89" +
            "|Z*90" +
            "|bracketleft*91" +
            "|backslash*92" +
            "|bracketright*93" +
            "|asciicircum*94" +
            "|underscore*95" +
            "|quoteleft*96" +
            "|a*97" +
            "|b*98" +
            "|c*99" +
            "|d*100" +
            "|e*101" +
            "|f*102" +
            "|g*103" +
            "|h*104" +
            "|i*105" +
            "|j*106" +
            "|k*107" +
            "|l*108" +
            "|m*109" +
            "|n*110" +
            "|o*111" +
            "|p*112" +
            "|q*113" +
            "|r*114" +
            "|s*115" +
            "|t*116" +
            "|u*117" +
            "|v*118" +
            "|w*119" +
            "|x*120" +
            "|y*121" +
            "|z*122" +
            "|braceleft*123" +
            "|bar*124" +
            "|braceright*125" +
            "|asciitilde*126" +
            "|exclamdown*161" +
            "|cent*162" +
            "|sterling*163" +
            "|fraction*164" +
            "|yen*165" +
            "|florin*166" +
            "|section*167" +
            "|currency1*168" +
            "|quotesingle*169" +
            "|quotedblleft*170" +
            "|guillemotleft*171" +
            "|guilsinglleft*172" +
            "|guilsinglright*173" +
            "|fi*174" +
            "|fl*175" +
            "|endash*177" +
            "|dagger*178" +
            "|daggerdbl*179" +
            "|periodcentered*180" +
            "|paragraph*182" +
            "|bullet*183" +
            "|quotesinglbase*184" +
            "|quotedblbase*185" +
            "|quotedblright*186" +
            "|guillemotright*187" +
            "|ellipsis*188" +
            "|perthousand*189" +
            "|questiondown*191" +
            "|grave*193" +
            "|acute*194" +
            "|circumflex*195" +
            "|tilde*196" +
            "|macron*197" +
            "|breve*198" +
            "|dotaccent*199" +
            "|dieresis*200" +
            "|ring*202" +
            "|cedilla*203" +
            "|hungarumlaut*205" +
            "|ogonek*206" +
            "|caron*207" +
            "|emdash*208" +
            "|AE*225" +
            "|ordfeminine*227" +
            "|Lslash*232" +
            "|Oslash*233" +
            "|OE*234" +
            "|ordmasculine*235" +
            "|ae*241" +
            "|dotlessi*245" +
            "|lslash*248" +
            "|oslash*249" +
            "|oe*250" +
            "|germandbls*251" +
            "|";

		/// <summary>
		/// Creates both name-keyed hashtables, the seven flex slots and the 32-entry transient
		/// array; each glyph interpretation later takes syncRoot.
		/// </summary>
		public pdfrender4net_symbol021(Type1Parser type1Parser)
		{
			m_type1Parser	= type1Parser;
			pt				= new Hashtable();
			pu				= new Hashtable();
			m_FlexPoints	= new FlexPoint[7];
			px				= 1.0;
			m_TransientArray = new double[32];
			this.syncRoot = new object();
		}

		/// <summary>
		/// Returns the parser's scale value, the same factor pdfrender4net_symbol00 applies on both
		/// axes when drawing.
		/// </summary>
		public override double pdfrender4net_symbol08() {
			return m_type1Parser.pdfrender4net_symbol00();
		}

		/// <summary>
		/// Returns the outline of the named glyph, building and storing it in pt on the first
		/// request. ".notdef" and names whose build gives null return null, and nothing is stored
		/// for them, so they are rebuilt on every call.
		/// </summary>
		public override GraphicsPath pdfrender4net_symbol01( string mplType )
		{
			// GetType1Glyph takes the same lock again; Monitor locks are re-entrant, so this
			// nesting does not block.
			lock ( this.syncRoot )
			{
				// pdfrender4net_symbol02 stores GlyphBuilder objects in this same table under the
				// same keys, so the as-cast yields null for such an entry, and the path is rebuilt
				// and replaces it.
				GraphicsPath pxPath = pt[mplType] as GraphicsPath;
				if ( pxPath == null )
				{
					if ( mplType != ".notdef" )
					{
						byte[] chardesc = m_type1Parser.pdfrender4net_symbol00( mplType );
						GlyphBuilder glyph = GetType1Glyph( chardesc, 0 );
						if ( glyph != null )
						{
							// cej turns the interpreted builder into the GraphicsPath that is
							// stored and returned.
							pxPath = glyph.cej();
							pt[mplType] = pxPath;
						}
					}
				}
				return pxPath;
			}
		}

		/// <summary>
		/// Returns the GlyphBuilder for a name, kept in pt. Monitor.Enter and Exit in try/finally
		/// act like a lock statement and release syncRoot even if BuildGlyph throws.
		/// </summary>
		public override GlyphBuilder pdfrender4net_symbol02( string mplType )
		{
            object pxThis;
            System.Threading.Monitor.Enter(pxThis = this.syncRoot);
			try
            {
				GlyphBuilder ret = pt[mplType] as GlyphBuilder;
				if ( ret == null )
				{
					ret = this.BuildGlyph(mplType);
					if ( ret != null )
					{
						pt[mplType] = ret;
					}
				}
				return ret;
			}
            finally
            {
                System.Threading.Monitor.Exit(pxThis);
            }
		}

		/// <summary>
		/// Same as pdfrender4net_symbol02, but it keeps builders in pu and takes no lock around the
		/// pu lookup; only the interpretation inside GetType1Glyph is serialized.
		/// </summary>
		public override GlyphBuilder pdfrender4net_symbol03( string mplType )
		{
			GlyphBuilder ret = pu[mplType] as GlyphBuilder;
			if ( ret == null )
			{
				ret = this.BuildGlyph(mplType);
				if ( ret != null )
				{
					pu[mplType] = ret;
				}
			}
			return ret;
		}

		/// <summary>
		/// Draws one glyph with its outline scaled by the parser factor and its origin moved to (x,
		/// y). For example, with a factor of 0.001, the glyph point (500, 700) lands at (x+0.5,
		/// y+0.7).
		/// </summary>
		public override void pdfrender4net_symbol00( Graphics dc, double x, double y, string mplType )
		{
			GraphicsPath glyph = this.pdfrender4net_symbol01(mplType);
			if ( glyph != null )
			{
				// The Matrix arguments are m11, m12, m21, m22, dx, dy, so this is a uniform scale
				// with no rotation, followed by the translation.
				Matrix xform = new Matrix((float)m_type1Parser.pdfrender4net_symbol00(), 0, 0, (float)m_type1Parser.pdfrender4net_symbol00(), (float)x, (float)y);
				GlyphShow( dc, xform, glyph);
			}
		}

		/// <summary>
		/// Draws the path in the current render mode, then restores the Graphics state, so the
		/// prepended transform never leaks to the caller.
		/// </summary>
		private void GlyphShow( Graphics dc, Matrix formMatrix, GraphicsPath path)
		{
			GraphicsState state = dc.Save();
			// Prepending makes the glyph matrix act first on path coordinates, before any
			// transform already set on dc.
			dc.MultiplyTransform(formMatrix, MatrixOrder.Prepend);
			// Alternate is the even-odd rule, so overlapping or nested contours leave holes.
			path.FillMode = FillMode.Alternate;

            // The three checks are independent, so a render mode other than Stroke, Fill or
            // FillAndStroke draws nothing and only saves and restores the state.
            if (pw.pdfrender4net_symbol00() == RenderMode.Stroke)
			{
				dc.DrawPath(pw.pdfrender4net_symbol00(), path);
			}

            if (pw.pdfrender4net_symbol00() == RenderMode.Fill)
			{
				dc.FillPath(pw.pdfrender4net_symbol00(), path);
			}
			
            if (pw.pdfrender4net_symbol00() == RenderMode.FillAndStroke)
			{
				dc.FillPath(pw.pdfrender4net_symbol00(), path);
				dc.DrawPath(pw.pdfrender4net_symbol00(), path);
			}
			dc.Restore( state );
		}

		/// <summary>
		/// Builds a fresh GlyphBuilder without touching either hashtable; it returns null for
		/// ".notdef" and for names with no charstring bytes.
		/// </summary>
		private GlyphBuilder BuildGlyph(string mplType)
		{
			GlyphBuilder ret = null;
			if ( mplType != ".notdef" )
			{
				byte[] chardesc = m_type1Parser.pdfrender4net_symbol00( mplType );
				ret = GetType1Glyph( chardesc, 0 );
			}
			return ret;
		}

		/// <summary>
		/// Returns null for missing or empty bytes. Otherwise it always returns a builder, even one
		/// that received no drawing calls.
		/// </summary>
		private GlyphBuilder GetType1Glyph(byte[] src, int lenIV)
		{
			if ( src == null || src.Length == 0 )
				return null;

			GlyphBuilder glyph = new GlyphBuilder();
			// Both stacks are new for each glyph. The operand stack and the othersubr result stack
			// are passed down unchanged into every subroutine and seac part.
			OperandStack valuestack = new OperandStack(64);
			OperandStack pstack = new OperandStack(64);

			lock ( this.syncRoot )
			{
				// Flex state is reset before each glyph, so a flex left unfinished by an earlier
				// glyph does not carry over.
				m_bFlex = false;
				m_nFlexPoints = 0;

				Interpret( src, lenIV, valuestack, pstack, glyph);
			}

			return glyph;
		}

		/// <summary>
		/// Walks the bytes once from start to end. Bytes 32 to 255 push numbers, and bytes 0 to 31
		/// are operators; operand bytes that belong to a number or an escape are skipped by
		/// advancing i. Nested calls reuse the same stacks, so values a subroutine leaves behind
		/// stay visible to its caller.
		/// </summary>
		private void Interpret(byte[] src, int lenIV, OperandStack valuestack, OperandStack pstack, GlyphBuilder glyph)
		{
			bool charstringstart = true;
			int v = 0;
			double value = 0.0;

			for ( int i = 0 ; i < src.Length ; i++ )
			{
				v = src[i];

				// One-byte number: byte 139 gives 0, 32 gives -107, and 246 gives 107.
				if ( v >= 32 && v <= 246 )
				{
					value = v-139;
					valuestack.pdfrender4net_symbol00(value);
				}
				else if ( v >= 247 && v <= 250 )
				{
					// Two-byte positive number from 108 to 1131: bytes 247,0 give 108, and 250,255
					// give 3*256+255+108 = 1131.
					int v2 = src[i+1];
					value = (v-247)*256 + v2 + 108;
					valuestack.pdfrender4net_symbol00(value);
					++i;
				}
				else if ( v >= 251 && v <= 254 )
				{
					// Two-byte negative number from -108 to -1131: bytes 251,0 give -108, and
					// 254,255 give -1131.
					int v2 = src[i+1];
					value = -(v-251)*256 - v2 - 108;
					valuestack.pdfrender4net_symbol00(value);
					++i;
				}
				else
				{
					switch (v)
					{
						// These operator bytes are accepted and ignored; they consume no operands
						// and leave both stacks untouched.
						case 2:		  
							break;
						case 15:		
							break;
						case 16:		
							break;
						case 17:		
							break;
						case 19:		
							break;
						case 20:		
							break;
						case 23:		
							break;
						case 24:		
							break;
						case 25:		
							break;
						case 26:		
							break;
						case 27:		
							break;
						case 29:		
							break;

						case 255:		
							// Four bytes read as a big-endian 32-bit int; shifting the first byte
							// into the top bits makes values with the high bit set come out
							// negative, as two's complement.
							value = (((int)src[i+1]) << 24) +
									(((int)src[i+2]) << 16) +
									(((int)src[i+3]) <<  8) +
									(((int)src[i+4]));
							valuestack.pdfrender4net_symbol00(value);
							i += 4;
							break;
						case 28:	
							// Two bytes read big-endian and cast to short, so 0xFF,0xFE gives -2
							// rather than 65534.
							value = (short)((((int)src[i+1]) <<  8) + (((int)src[i+2])));
							valuestack.pdfrender4net_symbol00(value);
							i += 2;
							break;
						case 1:
							hstem(valuestack);
							break;
						case 3:
							vstem(valuestack);
							break;
						case 4:
							vmoveto(valuestack, glyph, ref charstringstart);
							break;
						case 5:
							rlineto(valuestack, glyph);
							break;
						case 6:
							hlineto(valuestack, glyph);
							break;
						case 7:
							vlineto(valuestack, glyph);
							break;
						case 8:
							rrcurveto(valuestack, glyph);
							break;
						case 9:
							closepath(valuestack, glyph);
							break;
						case 10:
							callSubr(lenIV, valuestack, pstack, glyph);
							break;
						case 11:
							// Has no effect; a subroutine call ends when Interpret reaches the end
							// of the subroutine's bytes.
							Return();
							break;
						case 12:
						{
							// Escape operator: the second byte picks the operation, and unknown
							// values are ignored. The i++ below then skips that byte.
							byte v2 = src[i+1];
							switch ( v2 )
							{
								case 1:
									vstem3(valuestack);
									break;
								case 2:
									hstem3(valuestack);
									break;
								case 6:
									seac(valuestack, pstack, glyph);
									break;
								case 7:
									sbw(valuestack, glyph);
									break;
								case 12:
									div(valuestack);
									break;
								case 16:
									callothersubr(valuestack, pstack, glyph);
									break;
								case 17:
									pop(valuestack, pstack);
									break;
								case 33:
									setcurrentpoint(valuestack, glyph);
									break;
								default:
									break;
							}
							i++;
							break;
						}
						case 13:
							hsbw(valuestack, glyph);
							break;
						case 14:
							endchar(valuestack, glyph);
							break;
						case 18:
							hstem(valuestack);
							break;
						case 21:
							rmoveto(valuestack, glyph, ref charstringstart);
							break;
						case 22:
							hmoveto(valuestack, glyph, ref charstringstart);
							break;
						case 30:
							vhcurveto(valuestack, glyph);
							break;
						case 31:
							hvcurveto(valuestack, glyph);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Stem hints do not change the outline, so the operator just consumes its two values and
		/// resets the stack; hstem3 and vstem3 do the same with six.
		/// </summary>
		private void hstem( OperandStack stack )
		{
			stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();
			stack.cje();
		}

		private void hstem3( OperandStack stack )
		{
			stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();
			stack.cje();
		}

		private void vstem( OperandStack stack )
		{
			stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();
			stack.cje();
		}

		private void vstem3( OperandStack stack )
		{
			stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();
			stack.cje();
		}

		/// <summary>
		/// Returns how many mask bytes follow the operator, one bit per hint rounded up to whole
		/// bytes: hintCount 9 gives (9-1)/8+1 = 2, and 0 gives 0. Any pending values are first
		/// consumed as stems.
		/// </summary>
		private int hintmask(OperandStack stack, ref int hintCount, ref bool charstringstart)
		{
			int maskBytes = 0;
			if ( stack.pdfrender4net_symbol00() > 0 )
				this.vstem(stack);
			if ( hintCount > 0 )
				maskBytes = (hintCount - 1) / 8 + 1;
			stack.cje();
			return maskBytes;
		}

		private int cntrmask(OperandStack stack, ref int hintCount, ref bool charstringstart)
		{
			int maskBytes = 0;
			if ( stack.pdfrender4net_symbol00() > 0 )
				this.vstem(stack);
			if ( hintCount > 0 )
				maskBytes = (hintCount - 1) / 8 + 1;
			stack.cje();
			return maskBytes;
		}

		/// <summary>
		/// The two values are consumed without moving the pen; after a flex, the curves already end
		/// at the target point.
		/// </summary>
		private void setcurrentpoint(OperandStack stack, GlyphBuilder glyph)
		{
			stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();
			stack.cje();
		}

		/// <summary>
		/// The first value read is discarded and the second becomes the side bearing sbx, passed
		/// with a y of zero.
		/// </summary>
		private void hsbw(OperandStack stack, GlyphBuilder glyph)
		{
			stack.pdfrender4net_symbol01();
			double sbx = stack.pdfrender4net_symbol01();
			glyph.pdfrender4net_symbol02( sbx, 0.0 );
			stack.cje();
		}

		/// <summary>
		/// Of four values, the first two read are discarded, then sby and sbx follow.
		/// </summary>
		private void sbw(OperandStack stack, GlyphBuilder glyph)
		{
			stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();
			double sby = stack.pdfrender4net_symbol01();
			double sbx = stack.pdfrender4net_symbol01();
			glyph.pdfrender4net_symbol02( sbx, sby );
			stack.cje();
		}

		/// <summary>
		/// During a flex, the displacement goes into the current flex slot instead of moving the
		/// pen. The index is bounds-checked, so a count outside 0..6 falls back to a normal move.
		/// Without a following othersubr 2, the same slot is overwritten.
		/// </summary>
		private void rmoveto(OperandStack stack, GlyphBuilder glyph, ref bool charstringstart)
		{
			double dy = stack.pdfrender4net_symbol01();
			double dx = stack.pdfrender4net_symbol01();
			if ( m_bFlex && m_nFlexPoints >= 0 && m_nFlexPoints < 7 )
			{
				m_FlexPoints[m_nFlexPoints] = new FlexPoint();
				m_FlexPoints[m_nFlexPoints].pdfrender4net_symbol00(dx);
				m_FlexPoints[m_nFlexPoints].bqg(dy);
			}
			else
			{
				glyph.pdfrender4net_symbol03( dx, dy );
			}
			stack.cje();
		}

		/// <summary>
		/// Horizontal form of rmoveto, with dy fixed at zero, including while flex points are
		/// recorded.
		/// </summary>
		private void hmoveto(OperandStack stack, GlyphBuilder glyph, ref bool charstringstart)
		{
			double dx = stack.pdfrender4net_symbol01();
			if ( m_bFlex && m_nFlexPoints >= 0 && m_nFlexPoints < 7 )
			{
				m_FlexPoints[m_nFlexPoints] = new FlexPoint();
				m_FlexPoints[m_nFlexPoints].pdfrender4net_symbol00((float)dx);
				m_FlexPoints[m_nFlexPoints].bqg(0.0);
			}
			else
			{
				glyph.pdfrender4net_symbol03( dx, 0.0 );
			}
			stack.cje();
		}

		/// <summary>
		/// Vertical form of rmoveto, with dx fixed at zero.
		/// </summary>
		private void vmoveto(OperandStack stack, GlyphBuilder glyph, ref bool charstringstart)
		{
			double dy = stack.pdfrender4net_symbol01();
			if ( m_bFlex && m_nFlexPoints >= 0 && m_nFlexPoints < 7 )
			{
				m_FlexPoints[m_nFlexPoints] = new FlexPoint();
				m_FlexPoints[m_nFlexPoints].pdfrender4net_symbol00(0.0);
				m_FlexPoints[m_nFlexPoints].bqg(dy);
			}
			else
			{
				glyph.pdfrender4net_symbol03( 0.0, dy );
			}
			stack.cje();
		}

		/// <summary>
		/// Draws a line by a relative offset; the first value read is dy and the second dx.
		/// </summary>
		private void rlineto(OperandStack stack, GlyphBuilder glyph)
		{
			double dy = stack.pdfrender4net_symbol01();
			double dx = stack.pdfrender4net_symbol01();
			glyph.pdfrender4net_symbol04( dx, dy );
			stack.cje();
		}

		private void hlineto(OperandStack stack, GlyphBuilder glyph)
		{
			double dx = stack.pdfrender4net_symbol01();
			glyph.pdfrender4net_symbol04( dx, 0.0 );
			stack.cje();
		}

		private void vlineto(OperandStack stack, GlyphBuilder glyph)
		{
			double dy = stack.pdfrender4net_symbol01();
			glyph.pdfrender4net_symbol04( 0.0, dy );
		}

		/// <summary>
		/// Six values are read from last to first (dy3 first, dx1 last) and passed as three
		/// relative control offsets, in dx1 to dy3 order.
		/// </summary>
		private void rrcurveto(OperandStack stack, GlyphBuilder glyph)
		{
			double dy3 = stack.pdfrender4net_symbol01();
			double dx3 = stack.pdfrender4net_symbol01();
			double dy2 = stack.pdfrender4net_symbol01();
			double dx2 = stack.pdfrender4net_symbol01();
			double dy1 = stack.pdfrender4net_symbol01();
			double dx1 = stack.pdfrender4net_symbol01();
			glyph.pdfrender4net_symbol01(dx1, dy1, dx2, dy2, dx3, dy3);
			stack.cje();
		}

		/// <summary>
		/// Draws curves while eight or more values remain, taking six at a time through
		/// pdfrender4net_symbol02, then draws a line with the last two. Eight values give one curve
		/// and one line.
		/// </summary>
		private void rcurveline(OperandStack stack, GlyphBuilder glyph)
		{
			double dx1, dy1, dx2, dy2, dx3, dy3;
			while (stack.pdfrender4net_symbol00() >= 8)
			{
				dx1 = stack.pdfrender4net_symbol02();
				dy1 = stack.pdfrender4net_symbol02();
				dx2 = stack.pdfrender4net_symbol02();
				dy2 = stack.pdfrender4net_symbol02();
				dx3 = stack.pdfrender4net_symbol02();
				dy3 = stack.pdfrender4net_symbol02();
				glyph.pdfrender4net_symbol01(dx1, dy1, dx2, dy2, dx3, dy3);
			}
			double dx = stack.pdfrender4net_symbol02();
			double dy = stack.pdfrender4net_symbol02();
			glyph.pdfrender4net_symbol04(dx, dy);
			stack.cje();
		}

		/// <summary>
		/// Mirror of rcurveline: lines are taken two at a time while eight or more values remain,
		/// and the last six make a curve. Ten values give two lines, then one curve.
		/// </summary>
		private void rlinecurve(OperandStack stack, GlyphBuilder glyph)
		{
			double dx, dy;
			while (stack.pdfrender4net_symbol00() >= 8)
			{
				dx = stack.pdfrender4net_symbol02();
				dy = stack.pdfrender4net_symbol02();
				glyph.pdfrender4net_symbol04(dx, dy);
			}
			double dx1 = stack.pdfrender4net_symbol02();
			double dy1 = stack.pdfrender4net_symbol02();
			double dx2 = stack.pdfrender4net_symbol02();
			double dy2 = stack.pdfrender4net_symbol02();
			double dx3 = stack.pdfrender4net_symbol02();
			double dy3 = stack.pdfrender4net_symbol02();
			glyph.pdfrender4net_symbol01(dx1, dy1, dx2, dy2, dx3, dy3);
			stack.cje();
		}

		/// <summary>
		/// An odd count puts a leading dx1 into the first curve only. Each group of four then makes
		/// a curve whose start and end tangents are vertical, as dx1 (0 after the first curve) and
		/// 0 in the end-x position.
		/// </summary>
		private void vvcurveto(OperandStack stack, GlyphBuilder glyph)
		{
			double dx1 = 0.0;
			if ( (stack.pdfrender4net_symbol00() % 2) == 1 )
				dx1 = stack.pdfrender4net_symbol02();
			while (stack.pdfrender4net_symbol00() >= 4)
			{
				double dya = stack.pdfrender4net_symbol02();
				double dxb = stack.pdfrender4net_symbol02();
				double dyb = stack.pdfrender4net_symbol02();
				double dyc = stack.pdfrender4net_symbol02();

				glyph.pdfrender4net_symbol01(dx1, dya, dxb, dyb, 0.0, dyc);

				dx1 = 0.0;
			}
			stack.cje();
		}

		/// <summary>
		/// Horizontal counterpart of vvcurveto: an odd count supplies dy1 for the first curve, and
		/// each group of four makes a curve ending with dy 0.
		/// </summary>
		private void hhcurveto(OperandStack stack, GlyphBuilder glyph)
		{
			double dy1 = 0.0;
			if ( (stack.pdfrender4net_symbol00() % 2) == 1 )
				dy1 = stack.pdfrender4net_symbol02();
			while (stack.pdfrender4net_symbol00() >= 4)
			{
				double dxa = stack.pdfrender4net_symbol02();
				double dxb = stack.pdfrender4net_symbol02();
				double dyb = stack.pdfrender4net_symbol02();
				double dxc = stack.pdfrender4net_symbol02();

				glyph.pdfrender4net_symbol01(dxa, dy1, dxb, dyb, dxc, 0.0);

				dy1 = 0.0;
			}
			stack.cje();
		}

		/// <summary>
		/// A curve that starts vertical and ends horizontal: the first control offset has dx 0 and
		/// the final offset has dy 0. Four values are read from last to first.
		/// </summary>
		private void vhcurveto(OperandStack stack, GlyphBuilder glyph)
		{
			double dx3 = stack.pdfrender4net_symbol01();
			double dy2 = stack.pdfrender4net_symbol01();
			double dx2 = stack.pdfrender4net_symbol01();
			double dy1 = stack.pdfrender4net_symbol01();
			glyph.pdfrender4net_symbol01(0.0, dy1, dx2, dy2, dx3, 0.0);
			stack.cje();
		}

		/// <summary>
		/// The reverse of vhcurveto: it starts horizontal, so dy1 is 0, and ends vertical, so dx3
		/// is 0.
		/// </summary>
		private void hvcurveto(OperandStack stack, GlyphBuilder glyph)
		{
			double dy3 = stack.pdfrender4net_symbol01();
			double dy2 = stack.pdfrender4net_symbol01();
			double dx2 = stack.pdfrender4net_symbol01();
			double dx1 = stack.pdfrender4net_symbol01();
			glyph.pdfrender4net_symbol01(dx1, 0.0, dx2, dy2, 0.0, dy3);
			stack.cje();
		}

		/// <summary>
		/// Twelve values make two consecutive curves, six per curve, in stack order.
		/// </summary>
		private void flex(OperandStack stack, GlyphBuilder glyph)
		{
			double dx1 = stack.pdfrender4net_symbol02();
			double dy1 = stack.pdfrender4net_symbol02();
			double dx2 = stack.pdfrender4net_symbol02();
			double dy2 = stack.pdfrender4net_symbol02();
			double dx3 = stack.pdfrender4net_symbol02();
			double dy3 = stack.pdfrender4net_symbol02();
			glyph.pdfrender4net_symbol01(dx1, dy1, dx2, dy2, dx3, dy3);
			dx1 = stack.pdfrender4net_symbol02();
			dy1 = stack.pdfrender4net_symbol02();
			dx2 = stack.pdfrender4net_symbol02();
			dy2 = stack.pdfrender4net_symbol02();
			dx3 = stack.pdfrender4net_symbol02();
			dy3 = stack.pdfrender4net_symbol02();
			glyph.pdfrender4net_symbol01(dx1, dy1, dx2, dy2, dx3, dy3);
			stack.cje();
		}

		/// <summary>
		/// Seven values make two curves. The first returns to its starting height because its end
		/// dy is 0, and the second has no vertical movement.
		/// </summary>
		private void hflex(OperandStack stack, GlyphBuilder glyph)
		{
			double dx1 = stack.pdfrender4net_symbol02();
			double dx2 = stack.pdfrender4net_symbol02();
			double dy2 = stack.pdfrender4net_symbol02();
			double dx3 = stack.pdfrender4net_symbol02();
			double dx4 = stack.pdfrender4net_symbol02();
			double dx5 = stack.pdfrender4net_symbol02();
			double dx6 = stack.pdfrender4net_symbol02();
			glyph.pdfrender4net_symbol01(dx1, 0.0, dx2, dy2, dx3, 0.0);
			glyph.pdfrender4net_symbol01(dx4, 0.0, dx5, 0.0, dx6, 0.0);
			stack.cje();
		}

		/// <summary>
		/// Eleven values make two curves. The sixth point gets only one coordinate, d6, placed on
		/// the axis with the larger total movement. For example, sums of 30 in x and 4 in y put d6
		/// into dx6 and leave dy6 at 0.
		/// </summary>
		private void flex1(OperandStack stack, GlyphBuilder glyph)
		{
			double dx1 = stack.pdfrender4net_symbol02();
			double dy1 = stack.pdfrender4net_symbol02();
			double dx2 = stack.pdfrender4net_symbol02();
			double dy2 = stack.pdfrender4net_symbol02();
			double dx3 = stack.pdfrender4net_symbol02();
			double dy3 = stack.pdfrender4net_symbol02();
			double dx4 = stack.pdfrender4net_symbol02();
			double dy4 = stack.pdfrender4net_symbol02();
			double dx5 = stack.pdfrender4net_symbol02();
			double dy5 = stack.pdfrender4net_symbol02();

			double sumx = dx1 + dx2 + dx3 + dx4 + dx5;
			double sumy = dy1 + dy2 + dy3 + dy4 + dy5;

			double d6 = stack.pdfrender4net_symbol02();
			double dx6 = 0.0;
			double dy6 = 0.0;
			if (Math.Abs(sumx) > Math.Abs(sumy))
				dx6 = d6;
			else
				dy6 = d6;

			glyph.pdfrender4net_symbol01(dx1, dy1, dx2, dy2, dx3, dy3);
			glyph.pdfrender4net_symbol01(dx4, dy4, dx5, dy5, dx6, dy6);
			stack.cje();
		}

		/// <summary>
		/// Nine values make two curves whose end points have dy 0 and whose inner control points
		/// carry dy1, dy2 and dy5.
		/// </summary>
		private void hflex1(OperandStack stack, GlyphBuilder glyph)
		{
			double dx1 = stack.pdfrender4net_symbol02();
			double dy1 = stack.pdfrender4net_symbol02();
			double dx2 = stack.pdfrender4net_symbol02();
			double dy2 = stack.pdfrender4net_symbol02();
			double dx3 = stack.pdfrender4net_symbol02();
			double dx4 = stack.pdfrender4net_symbol02();
			double dx5 = stack.pdfrender4net_symbol02();
			double dy5 = stack.pdfrender4net_symbol02();
			double dx6 = stack.pdfrender4net_symbol02();
			glyph.pdfrender4net_symbol01(dx1, dy1, dx2, dy2, dx3, 0.0);
			glyph.pdfrender4net_symbol01(dx4, 0.0, dx5, dy5, dx6, 0.0);
			stack.cje();
		}

		/// <summary>
		/// closepath and endchar both just close the current contour through cei.
		/// </summary>
		private void closepath(OperandStack stack, GlyphBuilder glyph)
		{
			glyph.cei();
		}

		private void endchar(OperandStack stack, GlyphBuilder glyph)
		{
			glyph.cei();
		}

		/// <summary>
		/// Builds an accented character by interpreting the base charstring, calling
		/// pdfrender4net_symbol05 with (adx, ady), and interpreting the accent charstring. It does
		/// nothing if either name or charstring is missing or the depth limit is reached. Both
		/// parts run with lenIV 0 and share the current stacks.
		/// </summary>
		private void seac(OperandStack stack, OperandStack pstack, GlyphBuilder glyph)
		{
			byte[] accentCharString;
			byte[] baseCharString;
			double adx, ady;
			this.GetSeacCharStrings(stack, out accentCharString, out baseCharString, out adx, out ady);
			if ( accentCharString != null && baseCharString != null && m_nCallDepth < MaxCallDepth )
			{
				m_nCallDepth++;
				try
				{
					this.Interpret( baseCharString, 0, stack, pstack, glyph );
					glyph.pdfrender4net_symbol05( adx, ady );
					this.Interpret( accentCharString, 0, stack, pstack, glyph );
				}
				finally
				{
					m_nCallDepth--;
				}
			}
		}

		/// <summary>
		/// Needs at least four values. Extra values are removed with pdfrender4net_symbol02 until
		/// exactly four remain, and those are read as adx, ady, the base code and the accent code.
		/// Each code is mapped to a name through standardEncoding. For example, code 65 finds
		/// "*65|", and the text back to the preceding "|" gives "A".
		/// </summary>
		private void GetSeacCharStrings(OperandStack stack, out byte[] accentCharString, out byte[] baseCharString, out double adx, out double ady)
		{
			int achar = 0;
			int bchar = 0;

			string accent_name = "";
			string base_name = "";

			accentCharString = baseCharString = null;
			adx = ady = 0;
			if ( stack.pdfrender4net_symbol00() >= 4 )
			{
				while ( stack.pdfrender4net_symbol00() >= 5 )
				{
					stack.pdfrender4net_symbol02();
				}

				adx = stack.pdfrender4net_symbol02();
				ady = stack.pdfrender4net_symbol02();

				bchar = (int)stack.pdfrender4net_symbol02();
				achar = (int)stack.pdfrender4net_symbol02();

				int index_1 = standardEncoding.IndexOf("*" + achar.ToString() + "|");
				if ( index_1 != -1 )
				{
					int index_2 = standardEncoding.LastIndexOf("|", index_1 );
					accent_name = standardEncoding.Substring(index_2 + 1, index_1 - index_2 - 1);
				}

				index_1 = standardEncoding.IndexOf("*" + bchar.ToString() + "|");
				if ( index_1 != -1 )
				{
					int index_2 = standardEncoding.LastIndexOf("|", index_1 );
					base_name = standardEncoding.Substring(index_2 + 1, index_1 - index_2 - 1);
				}

				if (accent_name.Length > 0 && base_name.Length > 0)
				{
					// The parser is asked for the name with a leading "/", which differs from the
					// plain names used by the public lookups.
					accentCharString = m_type1Parser.pdfrender4net_symbol00("/"+accent_name);
					baseCharString = m_type1Parser.pdfrender4net_symbol00("/"+base_name);
				}
			}
		}

		private void Return()
		{
		}

		/// <summary>
		/// Calls subroutine number n, taken from the stack, by running it on the same stacks. Any
		/// exception inside it is discarded, and the caller continues with whatever the subroutine
		/// had already drawn or left on the stacks.
		/// </summary>
		private void callSubr(int lenIV, OperandStack stack, OperandStack pstack, GlyphBuilder glyph)
		{
			int subrIndex = (int)stack.pdfrender4net_symbol01();
            byte[] CharString = m_type1Parser.pdfrender4net_symbol00(subrIndex);
			if ( CharString != null && m_nCallDepth < MaxCallDepth )
			{
				m_nCallDepth++;
				try
				{
					Interpret(CharString, lenIV, stack, pstack, glyph );
				}
				catch
				{
				}
				finally
				{
					m_nCallDepth--;
				}
			}
		}

		private void callothersubr(OperandStack stack, OperandStack pstack, GlyphBuilder glyph)
		{
			// The othersubr number is read first; the second value, its argument count, is
			// discarded.
			int othersubrnum = (int)stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol01();

			double x, y;
			int endY, endX;
			switch(othersubrnum)
			{
				case 0:
					// flex
					endY = (int)stack.pdfrender4net_symbol01();
					endX = (int)stack.pdfrender4net_symbol01();
					stack.pdfrender4net_symbol01();

					// The curves are emitted only when exactly seven points were collected. Slot 0
					// is the reference point, so it is added to slot 1 to form the first control
					// offset relative to the current point. For example, (10, 0) plus (5, 2) gives
					// (15, 2).
					if ( m_nFlexPoints == 7 )
					{
						x = m_FlexPoints[0].pdfrender4net_symbol00();
						y = m_FlexPoints[0].bqg();

						x = x + m_FlexPoints[1].pdfrender4net_symbol00();
						y = y + m_FlexPoints[1].bqg();

						double dx2 = m_FlexPoints[2].pdfrender4net_symbol00();
						double dy2 = m_FlexPoints[2].bqg();
						double dx3 = m_FlexPoints[3].pdfrender4net_symbol00();
						double dy3 = m_FlexPoints[3].bqg();
						
						glyph.pdfrender4net_symbol01( x, y, dx2, dy2, dx3, dy3);

						x = m_FlexPoints[4].pdfrender4net_symbol00();
						y = m_FlexPoints[4].bqg();

						dx2 = m_FlexPoints[5].pdfrender4net_symbol00();
						dy2 = m_FlexPoints[5].bqg();

						dx3 = m_FlexPoints[6].pdfrender4net_symbol00();
						dy3 = m_FlexPoints[6].bqg();

						glyph.pdfrender4net_symbol01( x, y, dx2, dy2, dx3, dy3);
					}
					m_bFlex = false;
					m_nFlexPoints = 0;
					// endY and endX go onto the result stack so the two pop operators that follow
					// can move them back onto the operand stack, endX first.
					pstack.pdfrender4net_symbol00((double)endY);
					pstack.pdfrender4net_symbol00((double)endX);
					break;
					
				case 1:
					// start flex feature
					m_bFlex = true;
					m_nFlexPoints = 0;
					break;

				case 2:
					// next flex point
					m_nFlexPoints++;
					break;

				case 3:
					// hint replacement
					pstack.pdfrender4net_symbol00(3.0);
					break;
			}
		}

		/// <summary>
		/// Moves one value from the othersubr result stack to the operand stack, or pushes 0.0 when
		/// the result stack is empty, so a pop never fails for lack of values.
		/// </summary>
		private void pop(OperandStack stack, OperandStack pstack)
		{
			if ( pstack.pdfrender4net_symbol00() > 0 )
			{
				double v1 = pstack.pdfrender4net_symbol01();
				stack.pdfrender4net_symbol00( v1 );
			}
			else
				stack.pdfrender4net_symbol00( 0.0 );
		}

		/// <summary>
		/// Logical operators treat any non-zero value as true and push 1.0 or 0.0.
		/// </summary>
		private void and(OperandStack stack)
		{
			double b = stack.pdfrender4net_symbol01();
			double a = stack.pdfrender4net_symbol01();
			if ( a != 0 && b != 0 )
				stack.pdfrender4net_symbol00( 1.0 );
			else
				stack.pdfrender4net_symbol00( 0.0 );
		}

		private void or(OperandStack stack)
		{
			double b = stack.pdfrender4net_symbol01();
			double a = stack.pdfrender4net_symbol01();
			if ( a != 0 || b != 0 )
				stack.pdfrender4net_symbol00( 1.0 );
			else
				stack.pdfrender4net_symbol00( 0.0 );
		}

		private void not(OperandStack stack)
		{
			double a = stack.pdfrender4net_symbol01();
			if ( a != 0 )
				stack.pdfrender4net_symbol00( 0.0 );
			else
				stack.pdfrender4net_symbol00( 1.0 );
		}

		private void eq(OperandStack stack)
		{
			double b = stack.pdfrender4net_symbol01();
			double a = stack.pdfrender4net_symbol01();
			if ( a == b )
				stack.pdfrender4net_symbol00( 1.0 );
			else
				stack.pdfrender4net_symbol00( 0.0 );
		}

		/// <summary>
		/// Of four values, the top two are compared: s1 is pushed when v1 &lt;= v2, otherwise s2.
		/// </summary>
		private void ifelse(OperandStack stack)
		{
			double v2 = stack.pdfrender4net_symbol01();
			double v1 = stack.pdfrender4net_symbol01();
			double s2 = stack.pdfrender4net_symbol01();
			double s1 = stack.pdfrender4net_symbol01();
			if ( v1 <= v2 )
				stack.pdfrender4net_symbol00( s1 );
			else
				stack.pdfrender4net_symbol00( s2 );
		}

		private void put(OperandStack stack)
		{
			int index = (int)stack.pdfrender4net_symbol01();
			double val = stack.pdfrender4net_symbol01();
			if ( index >= 0 && index < m_TransientArray.Length )
				m_TransientArray[index] = val;
		}

		/// <summary>
		/// With an index outside the array, nothing is pushed, so the stack ends up one value
		/// shorter.
		/// </summary>
		private void get(OperandStack stack)
		{
			int index = (int)stack.pdfrender4net_symbol01();
			if ( index >= 0 && index < m_TransientArray.Length )
				stack.pdfrender4net_symbol00( m_TransientArray[index] );
		}

		private void abs(OperandStack stack)
		{
			double x = stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol00( Math.Abs(x) );
		}

		private void add(OperandStack stack)
		{
			double b = stack.pdfrender4net_symbol01();
			double a = stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol00( a + b );
		}

		private void sub(OperandStack stack)
		{
			double b = stack.pdfrender4net_symbol01();
			double a = stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol00( a - b );
		}

		private void div(OperandStack stack)
		{
			double b = stack.pdfrender4net_symbol01();
			double a = stack.pdfrender4net_symbol01();
			// Division by zero pushes 0 instead of infinity or NaN.
			if ( b == 0 )
				stack.pdfrender4net_symbol00( 0.0 );
			else
				stack.pdfrender4net_symbol00( a / b );
		}

		private void neg(OperandStack stack)
		{
			double v1 = stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol00( -v1 );
		}

		/// <summary>
		/// Uses a new Random for every call. The value is narrowed to float, and 0 is replaced by
		/// 1, so the result lies in (0, 1].
		/// </summary>
		private void random(OperandStack stack)
		{
			Random rand = new Random();
			double v1 = (float)rand.NextDouble();
			if ( v1 == 0 )
				v1 = 1;
			stack.pdfrender4net_symbol00( v1 );
		}

		private void mul(OperandStack stack)
		{
			double a = stack.pdfrender4net_symbol01();
			double b = stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol00( b * a );
		}

		private void sqrt(OperandStack stack)
		{
			double a = stack.pdfrender4net_symbol01();
			// Negative input is clamped to 0, and the root is rounded to float precision before it
			// is pushed.
			if ( a < 0 ) a = 0;
			stack.pdfrender4net_symbol00( (double)(float)Math.Sqrt(a) );
		}

		private void drop(OperandStack stack)
		{
			stack.pdfrender4net_symbol01();
		}

		/// <summary>
		/// The two values read are pushed back in the order they were read, which swaps their
		/// positions.
		/// </summary>
		private void exch(OperandStack stack)
		{
			double v1 = stack.pdfrender4net_symbol01();
			double v2 = stack.pdfrender4net_symbol01();
			stack.pdfrender4net_symbol00( v1 );
			stack.pdfrender4net_symbol00( v2 );
		}

		/// <summary>
		/// An out-of-range i is treated as 0, which copies the top value. Otherwise the element at
		/// position count-i-1 is copied; with five values and i = 1, that is position 3.
		/// </summary>
		private void index(OperandStack stack)
		{
			int i = (int)stack.pdfrender4net_symbol01();
			if ( i < 0 || i >= stack.pdfrender4net_symbol00() )
				i = 0;
			stack.pdfrender4net_symbol00( stack.pdfrender4net_symbol00(stack.pdfrender4net_symbol00()-i-1) );
		}

		/// <summary>
		/// The roll count is read first and the element count second; nothing happens when the
		/// element count is zero or negative.
		/// </summary>
		private void roll(OperandStack stack)
		{
			int shift = (int)stack.pdfrender4net_symbol01();
			int N = (int)stack.pdfrender4net_symbol01();
			if ( N > 0 )
				stack.pdfrender4net_symbol00( N, shift );
		}

		private void dup(OperandStack stack)
		{
			stack.pdfrender4net_symbol00( stack.cjd() );
		}
	}
}
