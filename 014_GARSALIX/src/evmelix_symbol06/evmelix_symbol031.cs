/*
 * Interprets one PDF content stream and draws it onto a System.Drawing Graphics.
 * renderContentStream tokenizes the bytes, pushes operand tokens onto a stack and sends each
 * operator through handlePdfToken to an op_ method; that method pops its operands and updates the
 * graphic state, the path being built, or the Graphics itself. Graphic states sit on a stack
 * mirrored by Graphics.Save/Restore, and the text operators keep a separate text-line transform in
 * tm_gdi. Form XObjects and tiling patterns are drawn by nested instances that share the font
 * cache and the formChain set, which keeps a stream from being entered while it is already being
 * drawn. Inline images are assembled over three steps: ID, a raw scan of the stream bytes, and EI.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace evmelix_symbol06
{
	/// <summary>
	/// One instance serves one content stream. Nested forms and patterns create further instances,
	/// and those instances receive globalFonts and formChain by reference.
	/// </summary>
	internal class evmelix_symbol031 : IDisposable
	{
		/// <summary>
		/// Copied into each graphic state's IgnoreBlendModes just before painting, and handed on to
		/// nested form renderers.
		/// </summary>
		private bool bIgnoreBlendMode;
		/// <summary>
		/// Picks which optional-content usage entry can hide a form: /Print when printing, /View
		/// otherwise.
		/// </summary>
		private bool isPrintMode;
		/// <summary>
		/// The constructor pushes a base state that op_Q refuses to pop, so Peek in
		/// ActiveGraphicState has something to return unless op_Q is misused.
		/// </summary>
		private Stack graphicStateStack;
		/// <summary>
		/// Graphics transform at the start of the current text line; Td, TD and T* reset
		/// gr.Transform to it before moving to the next line.
		/// </summary>
		private System.Drawing.Drawing2D.Matrix tm_gdi;
		private System.Drawing.Graphics gr;
		/// <summary>
		/// Current point in user space. Graphics path segments need explicit start points, so m, l,
		/// c, v, y and re keep this value up to date.
		/// </summary>
		private double currentX;
		private double currentY;
		/// <summary>
		/// Path under construction. Each painting operator and n replace it with a fresh instance.
		/// </summary>
		private System.Drawing.Drawing2D.GraphicsPath gp;
		private bool disposed;
		private byte[] contentStreamData;
		/// <summary>
		/// May be null; each resource lookup in this class checks it first, except the font lookup
		/// in op_Tf.
		/// </summary>
		private global::evmelix_symbol05.aj rsrcs;
		/// <summary>
		/// Shared cache of font objects keyed by the font's SourceObjectId as an invariant-culture
		/// string, so nested renderers reuse fonts already built.
		/// </summary>
		private Hashtable globalFonts;
		/// <summary>
		/// Per-stream font cache keyed by "F:" plus the resource label given to Tf.
		/// </summary>
		private Hashtable localFonts;
		/// <summary>
		/// Raw byte[] operand tokens in stream order. Between ID and EI it also holds the parsed
		/// inline image dictionary object.
		/// </summary>
		private Stack operands;
		/// <summary>
		/// Set from a handler's Cancel flag; renderContentStream checks it before reading each
		/// token, and handleImageXObject checks it before drawing.
		/// </summary>
		private bool contentStreamRenderingCanceled;
		private System.Collections.Generic.Dictionary<string, string> substituteFonts;
		/// <summary>
		/// Keys (from streamKey) of the forms and patterns currently being rendered along this
		/// nesting path; nested renderers are given the parent's set instead of their own.
		/// </summary>
		private System.Collections.Generic.HashSet<object> formChain;

		/// <summary>
		/// transparency seeds both the fill and stroke alpha of the base state, which lets a parent
		/// form pass its opacity down. g is drawn on directly and is not disposed by this class.
		/// </summary>
		public evmelix_symbol031(byte[] contentStream, global::evmelix_symbol05.aj resources, Hashtable globalCache, System.Drawing.Graphics g, double transparency, double strokeAdjustment, bool ignoreBlendModes, bool isPrinting)
		{
			rsrcs = resources;
			contentStreamData = contentStream;
			globalFonts = globalCache;
			isPrintMode = isPrinting;
			bIgnoreBlendMode = ignoreBlendModes;

			// Operand stack; the initial capacity of 8 is only a starting size and grows as
			// needed.
			operands = new Stack(8);
			localFonts = new Hashtable();
			// A fresh set that nested renderers overwrite with the parent's set right after
			// construction.
			formChain = new System.Collections.Generic.HashSet<object>();
			
			currentX = 0;
			currentY = 0;

			gp = new System.Drawing.Drawing2D.GraphicsPath();
			gr = g;

			graphicStateStack = new Stack();
			// Base graphic state; op_q copies it and op_Q never removes it.
			global::evmelix_symbol081.evmelix_symbol071 gs = new global::evmelix_symbol081.evmelix_symbol071();
			gs.StrokeAdjustment = strokeAdjustment;
			gs.FillAlpha = transparency;
			gs.StrokeAlpha = transparency;
			graphicStateStack.Push(gs);

			contentStreamRenderingCanceled = false;
		}

		public global::evmelix_symbol081.evmelix_symbol071 ActiveGraphicState
		{
			// Top of the graphic state stack, read on every call, so it follows q/Q nesting.
			get { return (global::evmelix_symbol081.evmelix_symbol071)graphicStateStack.Peek(); }
		}

		/// <summary>
		/// Handlers may set Cancel on the argument to stop the render loop.
		/// </summary>
		internal event System.EventHandler<global::evmelix_symbol03.evmelix_symbol041> ContentStreamRenderingError;
		internal System.Collections.Generic.Dictionary<string, string> SubstituteFonts
		{
			get { return substituteFonts; }
			set { substituteFonts = value; }
		}

		/// <summary>
		/// Does nothing without subscribers. Otherwise it passes -1 and the error code, then copies
		/// the handler's Cancel into the flag the render loop and image drawing test.
		/// </summary>
		internal void raiseContentStreamRenderingError(global::evmelix_symbol011.evmelix_symbol071 error)
		{
			if (ContentStreamRenderingError != null)
			{
				global::evmelix_symbol03.evmelix_symbol041 e = new global::evmelix_symbol03.evmelix_symbol041(-1, error, string.Empty);
				ContentStreamRenderingError(this, e);
				contentStreamRenderingCanceled = e.Cancel;
			}
		}

		/// <summary>
		/// Main loop. Operand tokens accumulate on the stack until an operator token arrives, and
		/// any exception stops the whole stream and is reported through the event instead of
		/// propagating.
		/// </summary>
		internal void renderContentStream()
		{
			try
			{
				int offset = 0;
				// This overload only peeks at the next token type at offset; the overload inside
				// the loop reads the token's bytes and advances offset.
				global::evmelix_symbol09.evmelix_symbol051 token = global::evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(contentStreamData, offset);

				// Stops at the end of data (None) or after a handler cancels.
				while (token != global::evmelix_symbol09.evmelix_symbol051.None && !contentStreamRenderingCanceled)
				{
					byte[] bOperand = global::evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(token, contentStreamData, offset, out offset);
					
					if(token == global::evmelix_symbol09.evmelix_symbol051.Literal)
					{
						// A literal that matches no known operator is kept as an operand, so it is
						// popped by whatever operator follows.
						global::evmelix_symbol051.evmelix_symbol001 opCode = global::evmelix_symbol051.evmelix_symbol061.evmelix_symbol00(bOperand);
						if(opCode != global::evmelix_symbol051.evmelix_symbol001.UnknownOp)
						{
							handlePdfToken(opCode);
							/* handle inline image data (bypass standard handling)*/
							if (opCode == global::evmelix_symbol051.evmelix_symbol001.ID)
							{
								global::evmelix_symbol05.aj info = (global::evmelix_symbol05.aj)operands.Peek();
								handleInlineImageObject(info, contentStreamData, ref offset);	
							}
						}
						else
							/* custom operand */
							operands.Push(bOperand);
					}
					else if(token != global::evmelix_symbol09.evmelix_symbol051.None)
					{
						/* name, string, number, reference */
						operands.Push(bOperand);
					}
					// offset is already past the token just handled, or at EI after inline image
					// data.
					token = global::evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(contentStreamData, offset);
				}
			}
			catch (Exception ex)
			{/* report render exception */
				// Message and stack trace are joined with CRLF; the Cancel result is stored but
				// the loop has already ended.
				if(ContentStreamRenderingError != null)
				{
					global::evmelix_symbol03.evmelix_symbol041 e = new global::evmelix_symbol03.evmelix_symbol041(-1, global::evmelix_symbol011.evmelix_symbol071.ContentStreamError, ex.Message + "\r\n" + ex.StackTrace);
					ContentStreamRenderingError(this, e);
					contentStreamRenderingCanceled = e.Cancel;
				}
			}
		}

		/// <summary>
		/// Dispatches one operator to its handler. Handlers pop operands in reverse order of their
		/// appearance, because the last operand written is on top of the stack.
		/// </summary>
		private void handlePdfToken(global::evmelix_symbol051.evmelix_symbol001 token)
		{
			switch (token)
			{
				case global::evmelix_symbol051.evmelix_symbol001.q:
					op_q();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.Q:
					op_Q();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.cm:
					op_cm();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.gs:
					op_gs();
					break;
					/* Line Operators */
				case global::evmelix_symbol051.evmelix_symbol001.w:
					op_w();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.M:
					op_M();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.J:
					op_J();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.j:
					op_j();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.d:
					op_d();
					break;
					/* Color Operators */
				case global::evmelix_symbol051.evmelix_symbol001.CS:
					op_CS();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.cs:
					op_cs();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.RG:
					// Shorthand color operators push the device space name on top of the numeric
					// operands. The space operator pops it and the color operator takes the rest.
					// For "1 0 0 RG", op_CS reads "/DeviceRGB" and op_SC then reads 1, 0, 0.
					operands.Push(Encoding.ASCII.GetBytes("/DeviceRGB"));
					op_CS();
					op_SC();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.K:
					operands.Push(Encoding.ASCII.GetBytes("/DeviceCMYK"));
					op_CS();
					op_SC();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.G:
					operands.Push(Encoding.ASCII.GetBytes("/DeviceGray"));
					op_CS();
					op_SC();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.rg:
					operands.Push(Encoding.ASCII.GetBytes("/DeviceRGB"));
					op_cs();
					op_sc();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.k:
					operands.Push(Encoding.ASCII.GetBytes("/DeviceCMYK"));
					op_cs();
					op_sc();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.g:
					operands.Push(Encoding.ASCII.GetBytes("/DeviceGray"));
					op_cs();
					op_sc();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.SC:
					op_SC();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.SCN:
					op_SCN();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.sc:
					op_sc();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.scn:
					op_scn();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.sh:
					op_sh();
					break;
					/* path construction and painting inside text blocks */
				case global::evmelix_symbol051.evmelix_symbol001.re:
					op_re();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.n:
					op_n();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.S:
					op_S();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.s:
					op_s();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.f:
					op_f();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.fStar:
					op_f_Star();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.B:
					op_B();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.BStar:
					op_B_Star();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.b:
					op_b();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.bStar:
					op_b_Star();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.W:
					op_W();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.WStar:
					op_W_Star();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.m:
					op_m();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.l:
					op_l();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.c:
					op_c();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.v:
					op_v();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.y:
					op_y();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.h:
					op_h();
					break;
					/* XObject & Inline Images */
				case global::evmelix_symbol051.evmelix_symbol001.Do:
					op_Do();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.BI:
					op_BI();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.ID:
					op_ID();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.EI:
					op_EI();
					break;
					/* Text Operators */
				case global::evmelix_symbol051.evmelix_symbol001.BT:
					op_BT();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.ET:
					op_ET();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.Tm:
					op_Tm();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.Tc:
					op_Tc();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.Tw:
					op_Tw();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.Tz:
					op_Tz();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.TL:
					op_TL();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.Ts:
					op_Ts();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.Tr:
					op_Tr();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.Tf:
					op_Tf();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.Td:
					op_Td();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.TD:
					op_TD();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.TStar:
					op_Tstar();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.Tj:
					op_Tj();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.TJ:
					op_TJ();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.Tnl:
					op_Tapostrophe();
					break;
				case global::evmelix_symbol051.evmelix_symbol001.Tnls:
					op_Tquote();
					break;
			}
			// Leftover operands are discarded after each operator, except ID, whose inline
			// dictionary must survive until handleInlineImageObject and EI.
			if (token != global::evmelix_symbol051.evmelix_symbol001.ID)
				operands.Clear();
		}

		#region Implementation of graphics state operators
		/// <summary>
		/// Stores a Graphics.Save token in the current state, then pushes a copy, so the matching Q
		/// can restore the Graphics from the state that becomes the top again.
		/// </summary>
		private void op_q()
		{
			ActiveGraphicState.GdiGraphicState = gr.Save();
			global::evmelix_symbol081.evmelix_symbol071 gs = new global::evmelix_symbol081.evmelix_symbol071(ActiveGraphicState);
			graphicStateStack.Push(gs);
		}

		/// <summary>
		/// The base state cannot be popped, so an unmatched Q throws and the render loop reports it
		/// as a content stream error.
		/// </summary>
		private void op_Q()
		{
			if (graphicStateStack.Count == 1)
				throw new global::evmelix_symbol08.evmelix_symbol06("Invalid graphic state restore operation.");

			global::evmelix_symbol081.evmelix_symbol071 gs = (global::evmelix_symbol081.evmelix_symbol071)graphicStateStack.Pop();
			gs.Dispose();
			// The state now on top is the one whose GdiGraphicState op_q filled in.
			gr.Restore(ActiveGraphicState.GdiGraphicState);
		}

		/// <summary>
		/// Operands arrive as "a b c d e f cm", so popping fills matx from index 5 down to 0, and
		/// matx[0] receives a.
		/// </summary>
		private void op_cm()
		{
			double[] matx = new double[6];
			matx[5] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			matx[4] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			matx[3] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			matx[2] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			matx[1] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			matx[0] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			
			System.Drawing.Drawing2D.Matrix mt = new System.Drawing.Drawing2D.Matrix((float)matx[0], (float)matx[1], (float)matx[2], (float)matx[3], (float)matx[4], (float)matx[5]);
			// Prepend applies the new matrix before the existing transform, so it acts in the
			// current user space; the state's matrix and gr are updated in the same way to stay
			// aligned.
			ActiveGraphicState.CurrentTransformationMatrix.Multiply(mt, System.Drawing.Drawing2D.MatrixOrder.Prepend);
			gr.MultiplyTransform(mt, System.Drawing.Drawing2D.MatrixOrder.Prepend);

			mt.Dispose();
			// Refreshing GdiMatrix and tm_gdi makes later Tm and Td start from the new transform.
			ActiveGraphicState.GdiMatrix = gr.Transform;
			tm_gdi = gr.Transform;
		}

		/// <summary>
		/// Applies an /ExtGState resource by label: /CA sets stroke alpha, /ca sets fill alpha, /BM
		/// sets the blend mode, and /TR adds transfer functions. Missing resources or labels are
		/// ignored.
		/// </summary>
		private void op_gs()
		{
			string dictionaryLabel = System.Text.Encoding.ASCII.GetString((byte[])operands.Pop());

			if (rsrcs != null)
			{
				global::evmelix_symbol05.aj gsDictionary = rsrcs.evmelix_symbol01("/ExtGState", (global::evmelix_symbol05.aj)null);
				if (gsDictionary != null)
				{
					global::evmelix_symbol05.aj gsInfo = gsDictionary.evmelix_symbol01(dictionaryLabel, (global::evmelix_symbol05.aj)null);
					if (gsInfo != null)
					{
						global::evmelix_symbol081.evmelix_symbol071 gs = this.ActiveGraphicState;

						if(gsInfo["/CA"] != null)
							gs.StrokeAlpha = gsInfo.evmelix_symbol06("/CA", 1d);
						if(gsInfo["/ca"] != null)
							gs.FillAlpha = gsInfo.evmelix_symbol06("/ca", 1d);
						if(gsInfo["/BM"] != null)
							gs.BlendMode = gsInfo.evmelix_symbol01("/BM", "/Normal");

						if (gsInfo["/TR"] != null)
						{
							// /TR may be an array of functions, one per entry, or a single object.
							// Entries that evmelix_symbol01 turns into null are skipped.
							global::evmelix_symbol011.ah arr = gsInfo["/TR"] as global::evmelix_symbol011.ah;
							if (arr != null)
							{
								global::evmelix_symbol05.evmelix_symbol04 sampFunction;
								for (int i = 0; i < arr.Length; i++)
								{
									sampFunction = global::evmelix_symbol05.evmelix_symbol04.evmelix_symbol01(arr[i]);
									if (sampFunction != null)
										gs.TransferFunctions.Add(sampFunction);
								}
							}
							else
							{
								global::evmelix_symbol05.evmelix_symbol04 sampFunction2 = global::evmelix_symbol05.evmelix_symbol04.evmelix_symbol01(gsInfo["/TR"]);
								if (sampFunction2 != null)
									gs.TransferFunctions.Add(sampFunction2);
							}

							// Right after transfer functions are added, both colors are rebuilt
							// from their stored components through dcb and their color spaces.
							double[] sc = ActiveGraphicState.dcb(ActiveGraphicState.StrokeColorComponents);
							ActiveGraphicState.StrokeColor = ActiveGraphicState.StrokeColorSpace.evmelix_symbol02(sc);
							sc = ActiveGraphicState.dcb(ActiveGraphicState.FillColorComponents);
							ActiveGraphicState.FillColor = ActiveGraphicState.FillColorSpace.evmelix_symbol02(sc);
						}

					}
				}
			}
		}

		#endregion

		#region Color operators
		/// <summary>
		/// Sets the stroking color space. The three device names create a space directly and reset
		/// StrokeColor to a new object of the matching color class; any other name is looked up
		/// under /ColorSpace in the resources.
		/// </summary>
		private void op_CS()
		{
			string colorSpace = System.Text.Encoding.ASCII.GetString((byte[])operands.Pop());
			global::evmelix_symbol081.evmelix_symbol071 gs = this.ActiveGraphicState;
			global::evmelix_symbol081.evmelix_symbol011 cs = null;

			if (colorSpace == "/DeviceRGB" || colorSpace == "/DeviceCMYK" || colorSpace == "/DeviceGray")
			{
				cs = new global::evmelix_symbol011.evmelix_symbol081(colorSpace);

				if (colorSpace == "/DeviceRGB")
					gs.StrokeColor = new global::evmelix_symbol071.ao();
				if (colorSpace == "/DeviceCMYK")
					gs.StrokeColor = new global::evmelix_symbol04.evmelix_symbol06();
				if (colorSpace == "/DeviceGray")
					gs.StrokeColor = new evmelix_symbol011();
			}
			else
			{
				if (rsrcs != null)
				{
					global::evmelix_symbol05.aj cd = rsrcs.evmelix_symbol01("/ColorSpace", (global::evmelix_symbol05.aj)null);
					if (cd != null)
					{
						evmelix_symbol002.evmelix_symbol08 po = cd[colorSpace];
						if (po != null)
							cs = global::evmelix_symbol081.evmelix_symbol011.evmelix_symbol03(string.Empty, po);
					}
				}
			}
			// Assigned even when no space was found, which leaves StrokeColorSpace null for a name
			// that is not in the resources.
			gs.StrokeColorSpace = cs;
		}

		/// <summary>
		/// Fill counterpart of op_CS, with one extra case for /Pattern.
		/// </summary>
		private void op_cs()
		{
			string colorSpace = System.Text.Encoding.ASCII.GetString((byte[])operands.Pop());
			global::evmelix_symbol081.evmelix_symbol071 gs = this.ActiveGraphicState;
			global::evmelix_symbol081.evmelix_symbol011 cs = null;

			if (colorSpace == "/DeviceRGB" || colorSpace == "/DeviceCMYK" || colorSpace == "/DeviceGray")
			{
				cs = new global::evmelix_symbol011.evmelix_symbol081(colorSpace);

				if (colorSpace == "/DeviceRGB")
					gs.FillColor = new global::evmelix_symbol071.ao();
				if (colorSpace == "/DeviceCMYK")
					gs.FillColor = new global::evmelix_symbol04.evmelix_symbol06();
				if (colorSpace == "/DeviceGray")
					gs.FillColor = new evmelix_symbol011();
			}
			else if (colorSpace == "/Pattern")
			{
				// A bare /Pattern name is treated as a pattern space over DeviceRGB, built from a
				// two-element array.
				global::evmelix_symbol011.ah pattArray = new global::evmelix_symbol011.ah();
				pattArray.evmelix_symbol01((evmelix_symbol002.evmelix_symbol08)new global::evmelix_symbol03.evmelix_symbol09("/Pattern"));
				pattArray.evmelix_symbol01((evmelix_symbol002.evmelix_symbol08)new global::evmelix_symbol03.evmelix_symbol09("/DeviceRGB"));
				cs = new global::evmelix_symbol041.an(string.Empty, (evmelix_symbol002.evmelix_symbol08)pattArray);
			}
			else
			{
				if (rsrcs != null)
				{
					global::evmelix_symbol05.aj cd = rsrcs.evmelix_symbol01("/ColorSpace", (global::evmelix_symbol05.aj)null);
					if (cd != null)
					{
						evmelix_symbol002.evmelix_symbol08 po = cd[colorSpace];
						if (po != null)
							cs = global::evmelix_symbol081.evmelix_symbol011.evmelix_symbol03(string.Empty, po);
					}
				}
			}
			gs.FillColorSpace = cs;
		}

		/// <summary>
		/// Pops all remaining operands as numbers. Inserting each at index 0 restores stream order,
		/// so "0.1 0.2 0.3 SC" gives {0.1, 0.2, 0.3}.
		/// </summary>
		private void op_SC()
		{
			ArrayList sc = new ArrayList();
			double o;
			while (operands.Count > 0)
			{
				o = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Peek());
				operands.Pop();
				sc.Insert(0, o);
			}
			double[] comps = (double[])sc.ToArray(typeof(double));
			// The raw components are stored before the dcb pass, which lets op_gs rebuild the
			// color later.
			ActiveGraphicState.StrokeColorComponents = comps;
			comps = ActiveGraphicState.dcb(comps);
			ActiveGraphicState.StrokeColor = ActiveGraphicState.StrokeColorSpace.evmelix_symbol02(comps);
		}

		/// <summary>
		/// Like SC, but one non-numeric operand is allowed as a pattern name. If a pattern name is
		/// present, the stroke color is left unchanged.
		/// </summary>
		private void op_SCN()
		{
			ArrayList sc = new ArrayList();
			string n;
			double o;
			string pattName = null;
			while (operands.Count > 0)
			{
				n = System.Text.Encoding.ASCII.GetString((byte[])operands.Peek());
				if (double.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out o))
				{
					operands.Pop();
					sc.Insert(0, o);
				}
				else
				{
					// A second non-numeric token ends the scan; handlePdfToken then clears
					// whatever is left.
					if (pattName != null) // only one pattern name as operand is valid
						break;
					operands.Pop();
					pattName = n;
				}
			}
			double[] comps = (double[])sc.ToArray(typeof(double));
			if (pattName == null)
			{
				ActiveGraphicState.StrokeColorComponents = comps;
				comps = ActiveGraphicState.dcb(comps);
				ActiveGraphicState.StrokeColor = ActiveGraphicState.StrokeColorSpace.evmelix_symbol02(comps);
			}
		}

		/// <summary>
		/// Fill version of SC. Negative components are made positive (-0.5 becomes 0.5), and any
		/// pattern name is cleared so fillPath paints with the brush again.
		/// </summary>
		private void op_sc()
		{
			ArrayList sc = new ArrayList();
			double o;
			while (operands.Count > 0)
			{
				o = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Peek());

				operands.Pop();
				if (o < 0)
					o = -o;
				sc.Insert(0, o);
			}
			double[] comps = (double[])sc.ToArray(typeof(double));
			ActiveGraphicState.FillColorComponents = comps;
			ActiveGraphicState.PatternName = string.Empty;
			comps = ActiveGraphicState.dcb(comps);
			ActiveGraphicState.FillColor = ActiveGraphicState.FillColorSpace.evmelix_symbol02(comps);
		}

		/// <summary>
		/// For "0.2 0.4 /P1 scn" the stack is read top first: "/P1" becomes pattName, then 0.4 and
		/// 0.2 are inserted at the front, giving comps {0.2, 0.4}.
		/// </summary>
		private void op_scn()
		{
			ArrayList sc = new ArrayList();
			string n;
			double o;
			string pattName = null;
			while (operands.Count > 0)
			{
				n = System.Text.Encoding.ASCII.GetString((byte[])operands.Peek());
				if (double.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out o))
				{
					operands.Pop();
					sc.Insert(0, o);
				}
				else
				{
					if (pattName != null) // only one pattern name as operand is valid
						break;
					operands.Pop();
					pattName = n;
				}
			}
			double[] comps = (double[])sc.ToArray(typeof(double));
			if (pattName == null)
			{
				ActiveGraphicState.FillColorComponents = comps;
				comps = ActiveGraphicState.dcb(comps);
				ActiveGraphicState.FillColor = ActiveGraphicState.FillColorSpace.evmelix_symbol02(comps);
				ActiveGraphicState.PatternName = string.Empty;
			}
			else
			{
				// PatternName is set before the lookup. If the pattern cannot be found, FillColor
				// is not replaced and fillPath paints nothing while PatternName is non-empty.
				ActiveGraphicState.PatternName = pattName;

				if (rsrcs != null)
				{
					global::evmelix_symbol05.aj pattDic = rsrcs.evmelix_symbol01("/Pattern", (global::evmelix_symbol05.aj)null);
					if (pattDic != null)
					{
						global::evmelix_symbol02.ai pattern = pattDic[pattName] as global::evmelix_symbol02.ai;
						// Patterns without /Shading are drawn into a bitmap once and used as a
						// texture; patterns with /Shading only get their name recorded.
						if (pattern != null && pattern.Dictionary["/Shading"] == null) // render tiling pattern in same manner as XObject form
						{
							// default identity matrix for patern
							double[] pattMatx = new double[] { 1f, 0f, 0f, 1f, 0f, 0f };
							// A /Matrix entry replaces the identity default; fillPath later
							// applies its linear part and its offset separately.
							if (pattern.Dictionary["/Matrix"] != null)
								pattMatx = (pattern.Dictionary["/Matrix"] as global::evmelix_symbol011.ah).cya();
							ActiveGraphicState.PatternMatrix = new System.Drawing.Drawing2D.Matrix((float)pattMatx[0], (float)pattMatx[1], (float)pattMatx[2], (float)pattMatx[3], (float)pattMatx[4], (float)pattMatx[5]);

							// Bitmap size comes from the /BBox extent, truncated to whole pixels:
							// [0 0 8.6 4] gives 8 by 4.
							double[] patternSpace = (pattern.Dictionary["/BBox"] as global::evmelix_symbol011.ah).cya();
							int width = (int)Math.Abs(patternSpace[2] - patternSpace[0]);
							int height = (int)Math.Abs(patternSpace[3] - patternSpace[1]);

							// create bitmap for drawing pattern
							System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(width, height, this.gr);
							// At 72 dpi with PageUnit Point, one pattern unit maps to one pixel.
							bmp.SetResolution(72, 72);
							System.Drawing.Graphics grp = System.Drawing.Graphics.FromImage(bmp);
							grp.Clear(System.Drawing.Color.White);
							grp.PageUnit = System.Drawing.GraphicsUnit.Point;
							byte[] data = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(pattern.Stream, pattern.Dictionary.evmelix_symbol01("/Filter", string.Empty));
							// create stream rendering context
							global::evmelix_symbol05.aj res = pattern.Dictionary.evmelix_symbol01("/Resources", (global::evmelix_symbol05.aj)null);
							// Nested renderer with alpha 1, stroke adjustment 0, blend modes
							// ignored and print mode off, drawing onto the bitmap instead of gr.
							evmelix_symbol031 renderer = new evmelix_symbol031(data, res, globalFonts, grp, 1, 0, true, false);
							renderer.formChain = formChain;
							object patternKey = streamKey(pattern);
							// Add returns false when this pattern is already on the chain. The
							// bitmap is then kept without content, which stops self-referencing
							// patterns from recursing.
							if (formChain.Add(patternKey))
							{
								try
								{
									renderer.renderContentStream();
								}
								finally
								{
									// The key is removed in finally so that a pattern used again
									// later, not nested, is drawn normally.
									formChain.Remove(patternKey);
								}
							}

							// caching image stream
							System.IO.MemoryStream ms = new System.IO.MemoryStream();
							// The tile is stored as PNG bytes so the bitmap and its Graphics can
							// be disposed right away; fillPath decodes it again for each fill.
							bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
							bmp.Dispose();
							bmp = null;
							grp.Dispose();
							grp = null;
							byte[] image = ms.ToArray();
							ms.Dispose();
							data = null;
							ActiveGraphicState.FillColor = new global::evmelix_symbol051.evmelix_symbol081(image);

						}
					}
				}
			}
		}

		#endregion

		#region Shading operator
		private void op_sh()
		{
			string shadingName = System.Text.Encoding.ASCII.GetString((byte[])operands.Pop());
			if (rsrcs != null)
			{
				global::evmelix_symbol05.aj shadingDic = rsrcs.evmelix_symbol01("/Shading", (global::evmelix_symbol05.aj)null);
				if (shadingDic != null)
				{
					global::evmelix_symbol02.ai shading = shadingDic[shadingName] as global::evmelix_symbol02.ai;
				}
			}
		}
		#endregion
		#region Line operatopr
		private void op_w()
		{
			// Width is stored in user-space units; the conversion happens when GdiPen builds the
			// pen.
			this.ActiveGraphicState.LineWidth = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
		}

		private void op_M()
		{
			double limit = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			this.ActiveGraphicState.MitterLimit = limit;
		}

		private void op_J()
		{
			// The style is truncated to int, so 1.7 acts as 1; values outside 0 to 2 leave the cap
			// unchanged.
			int style = (int)global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			switch (style)
			{
				default: return;
				case 0: ActiveGraphicState.LineCap = System.Drawing.Drawing2D.LineCap.Flat; return;
				case 1: ActiveGraphicState.LineCap = System.Drawing.Drawing2D.LineCap.Round; return;
				case 2: ActiveGraphicState.LineCap = System.Drawing.Drawing2D.LineCap.Square; return;
			}
		}

		private void op_j()
		{
			// Same mapping scheme as op_J: 0 is Miter, 1 is Round, 2 is Bevel, and anything else
			// is ignored.
			int style = (int)global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			switch (style)
			{
				default: return;
				case 0: ActiveGraphicState.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter; return;
				case 1: ActiveGraphicState.LineJoin = System.Drawing.Drawing2D.LineJoin.Round; return;
				case 2: ActiveGraphicState.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel; return;
			}
		}

		/// <summary>
		/// The phase is on top of the stack and the array token is below it; czj turns the array
		/// bytes into numbers.
		/// </summary>
		private void op_d()
		{
			double phase = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			byte[] pattern = (byte[])operands.Pop();
			double[] dashArray = global::evmelix_symbol091.evmelix_symbol07.czj(pattern);
			/* workaround for zero element leng dash pattern, otherwise some zero size triangles 
				* are rendered at dash pattern vertexes */
			if (dashArray.Length == 1)
				dashArray = new double[] { dashArray[0], dashArray[0] };

			this.ActiveGraphicState.DashOffset = phase;
			this.ActiveGraphicState.DashPattern = dashArray;
		}
		#endregion
		#region Path construction and painting operators
		/* stroking paint */
		private void paintPath(global::evmelix_symbol081.evmelix_symbol071 gs, System.Drawing.Graphics g, System.Drawing.Drawing2D.GraphicsPath gp)
		{
			paintPath(gs, g, gp, false);
		}

		/// <summary>
		/// Strokes gp with the state's pen and disposes the pen afterwards. rectAdjustment is set
		/// by text stroking to scale the pen width by the transform's X scale.
		/// </summary>
		private void paintPath(global::evmelix_symbol081.evmelix_symbol071 gs, System.Drawing.Graphics g, System.Drawing.Drawing2D.GraphicsPath gp, bool rectAdjustment)
		{
			gs.IgnoreBlendModes = bIgnoreBlendMode;
			System.Drawing.Pen pn = gs.GdiPen;
			
			if (rectAdjustment)
			{
				// With scale 2 a width of 1 becomes 1 / 20 = 0.05; with scale 0.5 it becomes 0.5.
				// A scale of 0 or below leaves the width as it is.
				double scale = global::evmelix_symbol05.evmelix_symbol07.dgi(g.Transform).X;
				if (scale > 0) // check for singular metrix 
					if (scale > 1)
						pn.Width = (float)(pn.Width / (scale * 10));
					else
						pn.Width = (float)(pn.Width * scale);
			}

			g.DrawPath(pn, gp);
			pn.Dispose();
		}

		/* non-stroking paint */
		private void fillPath(global::evmelix_symbol081.evmelix_symbol071 gs, System.Drawing.Graphics g, System.Drawing.Drawing2D.GraphicsPath gp)
		{
			gs.IgnoreBlendModes = bIgnoreBlendMode;
			global::evmelix_symbol051.evmelix_symbol081 p = gs.FillColor as global::evmelix_symbol051.evmelix_symbol081;
			if (p != null)
			{
				if (p.PatternData != null)
				{
					System.IO.MemoryStream ms = new System.IO.MemoryStream(p.PatternData);
					System.Drawing.Bitmap tile = new System.Drawing.Bitmap(ms);
					System.Drawing.TextureBrush tb = new System.Drawing.TextureBrush(tile, System.Drawing.Drawing2D.WrapMode.Tile);
					// The texture gets the pattern matrix's linear part, plus a translation equal
					// to the pattern offset minus the CTM offset, both prepended to the brush
					// transform.
					System.Drawing.Drawing2D.Matrix pattMatx = new System.Drawing.Drawing2D.Matrix(gs.PatternMatrix.Elements[0], gs.PatternMatrix.Elements[1], gs.PatternMatrix.Elements[2], gs.PatternMatrix.Elements[3], 0, 0);
					double offsetX = gs.PatternMatrix.OffsetX;
					double offsetY = gs.PatternMatrix.OffsetY;
					tb.TranslateTransform((float)(offsetX - gs.CurrentTransformationMatrix.OffsetX), (float)(offsetY - gs.CurrentTransformationMatrix.OffsetY), System.Drawing.Drawing2D.MatrixOrder.Prepend);
					tb.MultiplyTransform(pattMatx, System.Drawing.Drawing2D.MatrixOrder.Prepend);
					// Save/Restore around the fill keeps any change the fill makes to gr local to
					// this call.
					System.Drawing.Drawing2D.GraphicsState state = g.Save();
					g.FillPath(tb, gp);
					g.Restore(state);
					tb.Dispose();
					tile.Dispose();
					ms.Dispose();
				}
				return;
			}

			// A pattern was selected but no tile exists for it (shading pattern or lookup
			// failure), so nothing is painted.
			if (gs.PatternName != string.Empty)
				return;

			/* support for zero width lines (1 graphic unit size line) */
			System.Drawing.RectangleF clippingRect = gp.GetBounds();
			// Paths with more than two points and non-zero width and height are filled; thinner
			// ones are drawn with a zero-width pen, which GDI+ renders one pixel wide.
			if (gp.PointCount > 2 && clippingRect.Height > 0 && clippingRect.Width > 0)
			{
				System.Drawing.Brush br = gs.GdiBrush;
				g.FillPath(br, gp);
			}
			else
			{
				System.Drawing.Brush br = gs.GdiBrush;
				System.Drawing.Pen pn = new System.Drawing.Pen(br, 0);
				g.DrawPath(pn, gp);
				pn.Dispose();
			}
		}

		/// <summary>
		/// Operands are "x y w h re". For 10 20 30 40 the lines run (10,20) to (40,20) to (40,60)
		/// to (10,60), and CloseFigure adds the last edge.
		/// </summary>
		private void op_re()
		{
			double height = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double width = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double y = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double x = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());

			gp.StartFigure();
			gp.AddLine((float)x, (float)y, (float)(x + width), (float)y);
			gp.AddLine((float)(x + width), (float)y, (float)(x + width), (float)(y + height));
			gp.AddLine((float)(x + width), (float)(y + height), (float)x, (float)(y + height));
			gp.CloseFigure();
			// Afterwards the current point is (x, y + height), the corner where the last added
			// line ended.
			currentX = x;
			currentY = y + height;
		}

		private void op_n()
		{
			// Ends the path without painting; a clip set by a preceding W or W* remains in gr.
			gp = new System.Drawing.Drawing2D.GraphicsPath();
		}

		private void op_S()
		{
			// The path is dropped after painting even though some figures may remain open.
			paintPath(ActiveGraphicState, gr, gp);
			gp = new System.Drawing.Drawing2D.GraphicsPath();
		}

		private void op_s()
		{
			// Closing first makes the stroke include the edge back to the figure's start.
			gp.CloseFigure();
			paintPath(ActiveGraphicState, gr, gp);
			gp = new System.Drawing.Drawing2D.GraphicsPath();
		}

		private void op_f()
		{
			// Winding is GDI+'s name for the nonzero fill rule; f* uses Alternate, which is
			// even-odd.
			gp.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
			fillPath(ActiveGraphicState, gr, gp);
			gp = new System.Drawing.Drawing2D.GraphicsPath();
		}

		private void op_f_Star()
		{
			gp.FillMode = System.Drawing.Drawing2D.FillMode.Alternate;
			fillPath(ActiveGraphicState, gr, gp);
			gp = new System.Drawing.Drawing2D.GraphicsPath();
		}

		private void op_B()
		{
			// Fill is done before stroke so the outline stays visible above the fill.
			gp.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
			fillPath(ActiveGraphicState, gr, gp);
			paintPath(ActiveGraphicState, gr, gp);
			gp = new System.Drawing.Drawing2D.GraphicsPath();
		}

		private void op_B_Star()
		{
			gp.FillMode = System.Drawing.Drawing2D.FillMode.Alternate;
			fillPath(ActiveGraphicState, gr, gp);
			paintPath(ActiveGraphicState, gr, gp);
			gp = new System.Drawing.Drawing2D.GraphicsPath();
		}

		private void op_b()
		{
			// b is like B but closes the current figure first; b* adds the even-odd rule.
			gp.CloseFigure();
			gp.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
			fillPath(ActiveGraphicState, gr, gp);
			paintPath(ActiveGraphicState, gr, gp);
			gp = new System.Drawing.Drawing2D.GraphicsPath();
		}

		private void op_b_Star()
		{
			gp.CloseFigure();
			gp.FillMode = System.Drawing.Drawing2D.FillMode.Alternate;
			fillPath(ActiveGraphicState, gr, gp);
			paintPath(ActiveGraphicState, gr, gp);
			gp = new System.Drawing.Drawing2D.GraphicsPath();
		}

		/// <summary>
		/// Intersects the clip with gp under nonzero winding. Paths with zero or very large bounds
		/// are skipped entirely.
		/// </summary>
		private void op_W()
		{
			System.Drawing.RectangleF gpBounds = gp.GetBounds();
			/* cancel if first clip path operator is executed after BT operator (word is empty) ||
				* or clipping path is out of allowed bounds (causing ArgumentOutOfRange exception for mask < 0)
				*/
			if (gpBounds.Width < 65536 && gpBounds.Height < 65536 && gpBounds.Width > 0 && gpBounds.Height > 0)
			{
				gp.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
				// The pre-clip state is saved so the clip can be undone when the intersection
				// leaves nothing visible.
				System.Drawing.Drawing2D.GraphicsState curState = gr.Save();
				gr.SetClip(gp, System.Drawing.Drawing2D.CombineMode.Intersect);
				System.Drawing.RectangleF cb = gr.ClipBounds;
				// An empty clip would hide all later drawing, so gr is restored to the saved state
				// instead.
				if (cb.Width == 0 || gr.ClipBounds.Height == 0)
				{
					if (gpBounds.Width > 0 && gpBounds.Height > 0)
						gr.Restore(curState);
				}
			}
		}

		private void op_W_Star()
		{
			// Even-odd version of W, applied without the bounds checks or the empty-clip restore.
			gp.FillMode = System.Drawing.Drawing2D.FillMode.Alternate;
			gr.SetClip(gp, System.Drawing.Drawing2D.CombineMode.Intersect);
		}

		private void op_m()
		{
			// Operands are "x y m", so y is on top and is popped first.
			currentY = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			currentX = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			/* new path, reset current path point */
			gp.StartFigure();
		}

		private void op_l()
		{
			double yStop = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double xStop = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double coef = Math.Abs(xStop - currentX);
			double coef2 = Math.Abs(yStop - currentY);
			// A segment shorter than 0.001 on both axes is lengthened by 0.01 in x, so "5 5 l"
			// from (5,5) ends at (5.01,5) and still has some extent.
			if (coef < .001 && coef2 < .001)
				xStop = xStop + .01f;
			gp.AddLine((float)currentX, (float)currentY, (float)xStop, (float)yStop);
			currentX = xStop;
			currentY = yStop;
		}

		/// <summary>
		/// Cubic Bezier from the current point through two control points, popped in reverse order;
		/// the end point becomes the new current point.
		/// </summary>
		private void op_c()
		{
			double yStop = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double xStop = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double y3 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double x3 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double y2 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double x2 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			gp.AddBezier((float)currentX, (float)currentY, (float)x2, (float)y2, (float)x3, (float)y3, (float)xStop, (float)yStop);
			currentX = xStop;
			currentY = yStop;
		}

		private void op_v()
		{
			double yStop = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double xStop = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double y2 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double x2 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			// For v the current point doubles as the first control point.
			gp.AddBezier((float)currentX, (float)currentY, (float)currentX, (float)currentY, (float)x2, (float)y2, (float)xStop, (float)yStop);
			currentX = xStop;
			currentY = yStop;
		}

		private void op_y()
		{
			double yStop = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double xStop = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double y1 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double x1 = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			// For y the end point doubles as the second control point.
			gp.AddBezier((float)currentX, (float)currentY, (float)x1, (float)y1, (float)xStop, (float)yStop, (float)xStop, (float)yStop);
			currentX = xStop;
			currentY = yStop;
		}

		private void op_h()
		{
			gp.CloseFigure();
		}

		#endregion

		#region XObject & Inline images
		/// <summary>
		/// Looks up the name under /XObject. /Form subtypes are rendered as nested content; every
		/// other subtype goes to the image path.
		/// </summary>
		private void op_Do()
		{
			string xobjectLabel = System.Text.Encoding.ASCII.GetString((byte[])operands.Pop());
			if (rsrcs != null)
			{
				global::evmelix_symbol05.aj rs = rsrcs.evmelix_symbol01("/XObject", (global::evmelix_symbol05.aj)null);
				if (rs != null)
				{
					global::evmelix_symbol02.ai xobject = rs[xobjectLabel] as global::evmelix_symbol02.ai;
					if (xobject != null)
					{
						string subType = xobject.Dictionary.evmelix_symbol01("/Subtype", string.Empty);
						if (subType == "/Form")
							handleFormXObject(xobject);
						else
							handleImageXObject(xobjectLabel, xobject);
					}
				}
			}
		}

		/// <summary>
		/// Draws a form XObject inside a saved Graphics state: it checks optional-content
		/// visibility, guards against recursion, prepends /Matrix, clips to /BBox, and runs a
		/// nested renderer on the same gr.
		/// </summary>
		private void handleFormXObject(global::evmelix_symbol02.ai o)
		{
			global::evmelix_symbol05.aj xobject = o.Dictionary;
			global::evmelix_symbol05.aj dictionary = xobject.evmelix_symbol01("/OC", (global::evmelix_symbol05.aj)null);
			if (dictionary != null)
			{
				string type = dictionary.evmelix_symbol01("/Type", string.Empty);
				global::evmelix_symbol05.aj oc = null;

				// An /OCG dictionary is used directly. For /OCMD the first entry of an /OCGs array
				// is used, or /OCGs itself when it is not a non-empty array.
				if (type == "/OCG")
					oc = dictionary;
				else if (type == "/OCMD")
				{
					global::evmelix_symbol011.ah p = dictionary["/OCGs"] as global::evmelix_symbol011.ah;
					if (p != null && p.Length > 0)
						oc = (p[0] as global::evmelix_symbol02.ai).Dictionary;
					else
						oc = dictionary.evmelix_symbol01("/OCGs", (global::evmelix_symbol05.aj)null);
				}

				if (oc != null)
				{
					global::evmelix_symbol05.aj usageDictionary = oc.evmelix_symbol01("/Usage", (global::evmelix_symbol05.aj)null);
					if (usageDictionary != null)
					{
						global::evmelix_symbol05.aj print = usageDictionary.evmelix_symbol01("/Print", (global::evmelix_symbol05.aj)null);
						if (print != null)
						{
							string printState = print.evmelix_symbol01("/PrintState", string.Empty);
							// The state is lowercased, so "/OFF" and "/Off" both match; print and
							// view states are checked against isPrintMode separately.
							if (printState.ToLower() == "/off" && isPrintMode)
								return;
						}

						global::evmelix_symbol05.aj view = usageDictionary.evmelix_symbol01("/View", (global::evmelix_symbol05.aj)null);
						if (view != null)
						{
							string viewState = view.evmelix_symbol01("/ViewState", string.Empty);
							if (viewState.ToLower() == "/off" && !isPrintMode)
								return;
						}
					}
				}
			}

			object formKey = streamKey(o);
			// A form already on the chain is skipped silently, so a form that draws itself stops
			// after one level.
			if (formChain.Contains(formKey))
				return;

			double[] bboxSpace = (xobject["/BBox"] as global::evmelix_symbol011.ah).cya();

			// default identity matrix for xobject form
			double[] curMatx = new double[] { 1f, 0f, 0f, 1f, 0f, 0f };
			global::evmelix_symbol011.ah matx = xobject["/Matrix"] as global::evmelix_symbol011.ah;
			if (matx != null)
				curMatx = matx.cya();

			// create stream rendering context
			byte[] data = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(o.Stream, xobject.evmelix_symbol01("/Filter", string.Empty));
			// The form's own /Resources is combined with rsrcs by evmelix_symbol00, and the result
			// serves as the nested renderer's resources.
			global::evmelix_symbol05.aj res = global::evmelix_symbol06.evmelix_symbol071.evmelix_symbol00(xobject.evmelix_symbol01("/Resources", (global::evmelix_symbol05.aj)null), rsrcs);

			// snapshot current graphic state and adjust for XObject rendering
			System.Drawing.Drawing2D.GraphicsState gs = gr.Save();
			System.Drawing.Drawing2D.Matrix mx = new System.Drawing.Drawing2D.Matrix((float)curMatx[0], (float)curMatx[1], (float)curMatx[2], (float)curMatx[3], (float)curMatx[4], (float)curMatx[5]);
			gr.MultiplyTransform(mx, System.Drawing.Drawing2D.MatrixOrder.Prepend);
			System.Drawing.RectangleF clipBounds = new System.Drawing.RectangleF(
				(float)bboxSpace[0],
				(float)bboxSpace[1],
				(float)(bboxSpace[2] - bboxSpace[0]),
				(float)(bboxSpace[3] - bboxSpace[1])
				);
			// /BBox [0 0 100 50] becomes the rectangle (0, 0, 100, 50) in the form's space, after
			// /Matrix has been applied.
			gr.SetClip(clipBounds, System.Drawing.Drawing2D.CombineMode.Intersect);

			// /Multiply is approximated by half opacity, and a fill alpha below 1 takes
			// precedence: Multiply with ca 0.8 gives 0.8.
			double blend = 1;
			if (ActiveGraphicState.BlendMode == "/Multiply")
				blend = 0.5;
			if (ActiveGraphicState.FillAlpha < 1)
				blend = ActiveGraphicState.FillAlpha;
			evmelix_symbol031 renderer = new evmelix_symbol031(data, res, globalFonts, gr, blend, ActiveGraphicState.StrokeAdjustment, bIgnoreBlendMode, isPrintMode);
			renderer.ActiveGraphicState.BlendMode = ActiveGraphicState.BlendMode;
			renderer.formChain = formChain;
			formChain.Add(formKey);
			try
			{
				renderer.renderContentStream();
			}
			finally
			{
				// Removing the key in finally lets the same form be drawn again later at a sibling
				// position.
				formChain.Remove(formKey);
			}
			gr.ResetClip();
			gr.Restore(gs);
		}

		/// <summary>
		/// A non-zero SourceObjectId is used as a boxed int key, so different wrapper instances for
		/// the same object match; otherwise the instance itself is the key.
		/// </summary>
		private static object streamKey(global::evmelix_symbol02.ai o)
		{
			if (o.SourceObjectId != 0)
				return o.SourceObjectId;
			return o;
		}

		private void handleImageXObject(string label, global::evmelix_symbol02.ai o)
		{
			o.Dictionary.evmelix_symbol01("/Width", 1);
			o.Dictionary.evmelix_symbol01("/Height", 1);
			bool mask = false;
			global::evmelix_symbol05.evmelix_symbol031 bitmapCreator = new global::evmelix_symbol05.evmelix_symbol031(o);
			int xObjectID = -1;
			// mask reports a stencil mask, and a positive xObjectID is passed on as an error code
			// through raiseContentStreamRenderingError.
			Bitmap img = bitmapCreator.evmelix_symbol00(out mask, true, out xObjectID);
			if (xObjectID > 0)
				raiseContentStreamRenderingError((global::evmelix_symbol011.evmelix_symbol071)xObjectID);

			o.Dictionary.evmelix_symbol01("/BitsPerComponent", mask ? 1 : 8);

			if (img != null && !contentStreamRenderingCanceled)
			{
				string interpolate = o.Dictionary.evmelix_symbol01("/Interpolate", string.Empty);

				int imgWidthPixel = img.Width;
				int imgHeightPixel = img.Height;

				// Scale and rotation are read from the current transform. The rotation is
				// converted from radians to degrees, and near 90 or 270 degrees the X and Y scales
				// are swapped.
				global::evmelix_symbol03.evmelix_symbol08 scale = global::evmelix_symbol05.evmelix_symbol07.dgi(gr.Transform);
				double rotate = global::evmelix_symbol05.evmelix_symbol07.evmelix_symbol00(gr.Transform) * 180 / Math.PI;
				if (Math.Abs(rotate - 90) < .1 || Math.Abs(rotate - 270) < .1)
				{
					double swap = scale.X;
					scale.X = scale.Y;
					scale.Y = swap;
				}

				// Ratio of image pixels to the drawn size in points: 300 pixels at scale 216 gives
				// 72 × 300 / 216 = 100.
				double xScale = Math.Abs((72.0 * img.Width) / scale.X);
				double yScale = Math.Abs((72.0 * img.Height) / scale.Y);

				if (mask)
				{
					/* fix missing or incorrect 1 bit depth bitmap palette */
					if (img.PixelFormat == System.Drawing.Imaging.PixelFormat.Format1bppIndexed ||
						img.PixelFormat == System.Drawing.Imaging.PixelFormat.Format4bppIndexed ||
						img.PixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
					{
						System.Drawing.Imaging.ColorPalette palette = img.Palette;
						if (palette.Entries.Length > 1)
						{
							// Palette entries whose red channel is 0 are replaced with the fill
							// color, so the mask paints in the current fill color.
							if (palette.Entries[0].R == 0)
								palette.Entries[0] = ActiveGraphicState.FillColor.evmelix_symbol00();
							if (palette.Entries[1].R == 0)
								palette.Entries[1] = ActiveGraphicState.FillColor.evmelix_symbol00();
							
						}
						img.Palette = palette;
					}
					// Memory order in Format32bppArgb is B, G, R, A. Pixels whose blue byte is 0
					// become opaque fill color, and all others become fully transparent.
					if (img.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb)
					{
						Rectangle r = new System.Drawing.Rectangle(0, 0, imgWidthPixel, imgHeightPixel);
						System.Drawing.Imaging.BitmapData bmpData = img.LockBits(r, System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
						byte[] data = new byte[bmpData.Stride * imgHeightPixel];
						System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, data, 0, data.Length);

						System.Drawing.Color c = ActiveGraphicState.FillColor.evmelix_symbol00();
						for (int Y = 0; Y < imgHeightPixel; Y++)
						{
							for (int X = 0; X < imgWidthPixel; X++)
							{
								if (data[Y * bmpData.Stride + 4 * X] == 0)
								{
									data[Y * bmpData.Stride + 4 * X] = c.B;
									data[Y * bmpData.Stride + 4 * X + 1] = c.G;
									data[Y * bmpData.Stride + 4 * X + 2] = c.R;
									data[Y * bmpData.Stride + 4 * X + 3] = 255;
								}
								else
								{
									data[Y * bmpData.Stride + 4 * X + 3] = 0;
								}
							}
						}
						System.Runtime.InteropServices.Marshal.Copy(data, 0, bmpData.Scan0, data.Length);

						img.UnlockBits(bmpData);
					}

				}
				System.Drawing.Drawing2D.InterpolationMode backup = gr.InterpolationMode;
				// The default is bicubic. /Interpolate false drops to bilinear, and a ratio below
				// 100 on either axis switches to nearest neighbour to keep small images sharp.
				gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				if (interpolate == "false")
					gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
				if (xScale < 100 || yScale < 100)
					gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

				// The whole bitmap goes onto the unit square. The destination points (0,1), (1,1),
				// (0,0) are its upper-left, upper-right and lower-left corners, so the top image
				// row lands at y = 1 and the current transform sizes the result.
				System.Drawing.RectangleF r2 = new System.Drawing.RectangleF(0, 0, img.Width, img.Height);
				System.Drawing.PointF pf1 = new System.Drawing.PointF(0, 1);
				System.Drawing.PointF pf2 = new System.Drawing.PointF(1, 1);
				System.Drawing.PointF pf3 = new System.Drawing.PointF(0, 0);
				System.Drawing.PointF[] p = new System.Drawing.PointF[] { pf1, pf2, pf3 };

				System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
				// TileFlipXY stops GDI+ from blending edge pixels with transparent pixels outside
				// the source rectangle while scaling.
				ia.SetWrapMode(WrapMode.TileFlipXY);
				gr.DrawImage(img, p, r2, System.Drawing.GraphicsUnit.Pixel, ia);
				ia.Dispose();

				gr.InterpolationMode = backup;
				img.Dispose();
			}
			bitmapCreator.Dispose();
		}

		private void op_BI()
		{
		}

		/// <summary>
		/// Wraps the key/value tokens gathered since BI in "&lt;&lt;" and "&gt;&gt;" and parses
		/// them with evmelix_symbol01. The result replaces the stack contents and stays there for
		/// handleInlineImageObject and EI.
		/// </summary>
		private void op_ID()
		{
			object[] imageLabels = operands.ToArray();
			// Four bytes for the delimiters plus each token and one separating space: "/W" and "4"
			// give 4 + 3 + 2 = 9.
			int size = 4;
			for (int k = imageLabels.Length - 1; k >= 0; k--)
			{
				byte[] item = (byte[])imageLabels[k];
				size += (item.Length + 1);
			}

			byte[] inlineDictionary = new byte[size];
			inlineDictionary[0] = (byte)'<';
			inlineDictionary[1] = (byte)'<';
			int j = 2;

			/* from argument stack start need reversed order (FILO - first in last out)*/
			for (int k = imageLabels.Length - 1; k >= 0; k--)
			{
				byte[] item = (byte[])imageLabels[k];
				Array.Copy(item, 0, inlineDictionary, j, item.Length);
				j += item.Length;
				inlineDictionary[j++] = (byte)' ';
			}
			inlineDictionary[j++] = (byte)'>';
			inlineDictionary[j++] = (byte)'>';

			global::evmelix_symbol051.evmelix_symbol04 pp = new global::evmelix_symbol051.evmelix_symbol04();
			global::evmelix_symbol05.aj pa = (global::evmelix_symbol05.aj)(object)pp.evmelix_symbol01(inlineDictionary, 0L, 0L, true);
			operands.Clear();
			operands.Push(pa);
		}

		/// <summary>
		/// Reads raw inline image bytes from the content stream and pushes them above the
		/// dictionary, leaving offset on the E of the closing EI.
		/// </summary>
		private void handleInlineImageObject(global::evmelix_symbol05.aj info, byte[] data, ref int offset)
		{
			string fterName = info.evmelix_symbol01("/Filter", string.Empty).ToLower();
			if (fterName.Length == 0)
				fterName = info.evmelix_symbol01("/F", string.Empty).ToLower();
			// Needed because ASCII85 data can contain " EI"; for that filter a space-preceded EI
			// only counts when the byte before the space is '>'.
			bool bAscii85 = fterName.IndexOf("/ascii85decode") != -1 || fterName.IndexOf("/a85") != -1;

			/* move one after ID or WS if it's not 0x0A */
			offset += 1;
			// Skips one byte past the tokenizer's position, and one more when those two bytes are
			// CR then LF.
			if (data[offset] == 10 && data[offset - 1] == 13)
				offset++;

			int start = offset;
			int end = offset;

			// An EI counts as the terminator only when it is followed by space, CR or LF and
			// preceded by LF, CR or space. end excludes that preceding whitespace, including a CR
			// before the LF.
			while (offset < data.Length - 1)
			{
				if (data[offset] == (byte)'E' && data[offset + 1] == (byte)'I')
				{
					if (offset + 2 < data.Length)
					{
						if (data[offset + 2] == (byte)' ' ||
							data[offset + 2] == (byte)'\r' ||
							data[offset + 2] == (byte)'\n')
						{
							/* check predecessors */
							if (data[offset - 1] == (byte)'\n')
							{
								if (data[offset - 2] == (byte)'\r')
									end = offset - 2;
								else
									end = offset - 1;
								break;
							}
							else if (data[offset - 1] == (byte)'\r')
							{
								end = offset - 1;
								break;
							}
							else if (data[offset - 1] == (byte)' ') // EI not always preceded with new line or carriage return
							{
								if (bAscii85)
								{
									if (data[offset - 2] == '>')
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
				}
				offset++;
			}

			// If no terminator is found, end stays equal to start and an empty array is pushed.
			byte[] imageData = new byte[end - start];
			Array.Copy(data, start, imageData, 0, imageData.Length);
			operands.Push(imageData);
		}

		/// <summary>
		/// The image bytes are on top of the stack and the dictionary is under them, in the order
		/// handleInlineImageObject and op_ID pushed them.
		/// </summary>
		private void op_EI()
		{
			byte[] imageData = (byte[])operands.Pop();
			global::evmelix_symbol05.aj ht = (global::evmelix_symbol05.aj)operands.Pop();
			ht.evmelix_symbol01("/W", 0);
			global::evmelix_symbol02.ai imageObject = handleInlineImageObject(ht, imageData);
			handleImageXObject("EmbeddedImage", imageObject);
		}

		/// <summary>
		/// Builds an image stream object from the inline dictionary. Each abbreviated key is
		/// checked first and its full name second, and the value is stored under the full name.
		/// </summary>
		private global::evmelix_symbol02.ai handleInlineImageObject(global::evmelix_symbol05.aj info, byte[] binary)
		{
			/* Bits per component [BPC]: This parameter is required for all images except those that use the JPXDecode filter.
			 *  and has label "BitsPerComponent"
			 */
			global::evmelix_symbol05.aj imageXObject = new global::evmelix_symbol05.aj();
			// required parameter 
			int bitsPerComponent = info.evmelix_symbol01("/BPC", -1);
			if (bitsPerComponent == -1)
				bitsPerComponent = info.evmelix_symbol01("/BitsPerComponent", -1);
			// can't support inline images when parameter is missing
			if (bitsPerComponent != -1)
				imageXObject.cyp("/BitsPerComponent", bitsPerComponent);

			/* Color space [CS]: This entry is required for all images except those that use the JPXDecode filter.
			 * In an image XObject, the entry is named ColorSpace
			 */
			string colorSpace = info.evmelix_symbol01("/CS", string.Empty);
			if (colorSpace == string.Empty)
				colorSpace = info.evmelix_symbol01("/ColorSpace", string.Empty);

			bool bCustomCS;
			if (colorSpace != string.Empty)
			{
				bCustomCS = false;
				// The abbreviations /G, /RGB and /CMYK are expanded and stored directly. Any other
				// name is resolved through the resources' /ColorSpace entry, and the raw entry is
				// copied only when the resources have no /ColorSpace at all.
				if (colorSpace == "/G")
				{
					colorSpace = "/DeviceGray";
					bCustomCS = true;
				}
				if (colorSpace == "/RGB")
				{
					colorSpace = "/DeviceRGB";
					bCustomCS = true;
				}
				if (colorSpace == "/CMYK")
				{
					colorSpace = "/DeviceCMYK";
					bCustomCS = true;
				}
				if (bCustomCS == true)
					imageXObject.cyr("/ColorSpace", colorSpace);
				else
				{
					/* named resource color space */
					global::evmelix_symbol05.aj colorSpaces = rsrcs.evmelix_symbol01("/ColorSpace", (global::evmelix_symbol05.aj)null);
					if (colorSpaces != null)
					{
						evmelix_symbol002.evmelix_symbol08 colorSpaceObject = colorSpaces[colorSpace];
						if (colorSpaceObject != null)
							imageXObject["/ColorSpace"] = colorSpaceObject;
					}
					else
						imageXObject["/ColorSpace"] = info["/CS"] != null ? info["/CS"] : info["/ColorSpace"];
				}
			}

			/* Decode array. */
			global::evmelix_symbol011.ah decode = info["/D"] as global::evmelix_symbol011.ah;
			if (decode == null)
				decode = info["/Decode"] as global::evmelix_symbol011.ah;
			if (decode != null)
				imageXObject["/Decode"] = decode;

			/* A decode parameters dictionary [DP] */
			global::evmelix_symbol05.aj parms = info["/DP"] as global::evmelix_symbol05.aj;
			if (parms == null)
				parms = info["/DecodeParms"] as global::evmelix_symbol05.aj;
			if (parms != null)
				imageXObject["/DecodeParms"] = parms;

			/* filter */
			evmelix_symbol002.evmelix_symbol08 filter = info["/F"];
			if (filter == null)
				filter = info["/Filter"];

			if (filter != null)
			{
				global::evmelix_symbol03.evmelix_symbol09 pFilter = filter as global::evmelix_symbol03.evmelix_symbol09;
				if (pFilter != null)
				{
					// A single filter name that expandFilterName does not recognize leaves /Filter
					// unset.
					string f = this.expandFilterName(pFilter.Value);
					if (f != null)
						imageXObject["/Filter"] = new global::evmelix_symbol03.evmelix_symbol09(f);
				}
				else
				{
					global::evmelix_symbol011.ah pFilters = filter as global::evmelix_symbol011.ah;
					if (pFilters != null)
					{
						// Each element of a filter array is rewritten in place before the array is
						// stored.
						for (int i = 0; i < pFilters.Length; i++)
						{
							pFilter = pFilters[i] as global::evmelix_symbol03.evmelix_symbol09;
							pFilter.Value = expandFilterName(pFilter.Value);
						}
						imageXObject["/Filter"] = pFilters;
					}
				}
			}

			/* Height [H]: This entry is required for all image streams */
			int height = info.evmelix_symbol01("/H", -1);
			if (height == -1)
				height = info.evmelix_symbol01("/Height", -1);
			if (height != -1)
				imageXObject.cyp("/Height", height);

			bool isMask = info.evmelix_symbol01("/IM", false);
			if (!isMask)
				isMask = info.evmelix_symbol01("/ImageMask", false);
			if (isMask)
				imageXObject.cyt("/ImageMask", isMask);

			/* Width in samples */
			int width = info.evmelix_symbol01("/W", -1);
			if (width == -1)
				width = info.evmelix_symbol01("/Width", -1);
			if (width != -1)
				imageXObject.cyp("/Width", width);

			/* force inline dictionary */
			global::evmelix_symbol02.ai stream = new global::evmelix_symbol02.ai(imageXObject);
			stream.Stream = binary;
			// The value is non-zero, so streamKey and caches key this stream by number.
			stream.SourceObjectId = 1000000 + (new Random()).Next(100000000); // temporary simulate object reference

			return stream;
		}

		/// <summary>
		/// Maps inline filter abbreviations and full names to full names, for example /Fl to
		/// /FlateDecode; it returns null for anything else.
		/// </summary>
		private string expandFilterName(string inlineNotation)
		{
			string fullPath = null;
			if (inlineNotation == "/ASCIIHexDecode" || inlineNotation == "/AHx")
				fullPath = "/ASCIIHexDecode";
			if (inlineNotation == "/ASCII85Decode" || inlineNotation == "/A85")
				fullPath = "/ASCII85Decode";
			if (inlineNotation == "/LZWDecode" || inlineNotation == "/LZW")
				fullPath = "/LZWDecode";
			if (inlineNotation == "/FlateDecode" || inlineNotation == "/Fl")
				fullPath = "/FlateDecode";
			if (inlineNotation == "/RunLengthDecode" || inlineNotation == "/RL")
				fullPath = "/RunLengthDecode";
			if (inlineNotation == "/CCITTFaxDecode" || inlineNotation == "/CCF")
				fullPath = "/CCITTFaxDecode";
			if (inlineNotation == "/DCTDecode" || inlineNotation == "/DCT")
				fullPath = "/DCTDecode";

			return fullPath;
		}

		#endregion

		#region Text operators

		private void op_BT()
		{
			// Saves gr and records its transform as the base for Tm, which replaces the previous
			// text matrix instead of adding to it.
			ActiveGraphicState.GdiGraphicState = gr.Save();
			ActiveGraphicState.GdiMatrix = gr.Transform;
			tm_gdi = gr.Transform;
		}

		private void op_ET()
		{
			// Restores the state saved by BT and re-applies the transform from that time,
			// discarding text-line moves and glyph advances.
			gr.Restore(ActiveGraphicState.GdiGraphicState);
			gr.Transform = ActiveGraphicState.GdiMatrix;
			ActiveGraphicState.GdiGraphicState = null;
		}

		/// <summary>
		/// Six operands are popped in reverse as in op_cm. Zero horizontal or vertical scale is
		/// replaced by 0.00001, so the diagonal terms of the text matrix are never zero.
		/// </summary>
		private void op_Tm()
		{
			double[] matx = new double[6];
			matx[5] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			matx[4] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			matx[3] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			matx[2] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			matx[1] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			matx[0] = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			if (matx[0] == 0) matx[0] = .00001f;
			if (matx[3] == 0) matx[3] = .00001f;

			ActiveGraphicState.TextMatrix = new System.Drawing.Drawing2D.Matrix((float)matx[0], (float)matx[1], (float)matx[2], (float)matx[3], (float)matx[4], (float)matx[5]);
			// The new text matrix is applied on top of the BT-time transform rather than the
			// current one.
			gr.Transform = ActiveGraphicState.GdiMatrix;
			gr.MultiplyTransform(ActiveGraphicState.TextMatrix);
			tm_gdi = gr.Transform;
		}

		private void op_Tc()
		{
			double spacing = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			ActiveGraphicState.CharSpacing = spacing;
		}

		private void op_Tw()
		{
			double spacing = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			ActiveGraphicState.WordSpacing = spacing;
		}

		private void op_Tz()
		{
			// A percentage: showText divides it by 100, so 50 halves glyph widths and advances.
			double scaling = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			ActiveGraphicState.TextScaling = scaling;
		}

		private void op_TL()
		{
			double leading = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			ActiveGraphicState.TextLeading = leading;
		}

		private void op_Tr()
		{
			double rendering = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			ActiveGraphicState.TextRenderingMode = (global::evmelix_symbol091.evmelix_symbol061)(int)rendering;
		}

		private void op_Ts()
		{
			double rise = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			ActiveGraphicState.TextRise = rise;
		}

		/// <summary>
		/// Operands are "/Label size Tf". The font is resolved from the local cache, then from the
		/// global cache by object id, and only then built from the resource.
		/// </summary>
		private void op_Tf()
		{
			double size = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			string font = System.Text.Encoding.ASCII.GetString((byte[])operands.Pop());

			global::evmelix_symbol021.evmelix_symbol05 fd = null;
			if (localFonts["F:" + font] != null)
				fd = localFonts["F:" + font] as global::evmelix_symbol021.evmelix_symbol05;
			else
			{
				global::evmelix_symbol05.aj fonts = rsrcs.evmelix_symbol01("/Font", (global::evmelix_symbol05.aj)null);
				if (fonts != null)
				{
					global::evmelix_symbol02.ai fontDict = fonts[font] as global::evmelix_symbol02.ai;
					if (fontDict != null)
					{
						string objId = fontDict.SourceObjectId.ToString(CultureInfo.InvariantCulture);
						// Id "0" never hits the global cache, so fonts without an object id are
						// built again for each stream.
						if (globalFonts[objId] != null && objId != "0")
						{

							fd = globalFonts[objId] as global::evmelix_symbol021.evmelix_symbol05;
						}
						else
						{
							// Fonts built here go into both caches so that later Tf calls and
							// nested renderers can reuse them.
							fd = global::evmelix_symbol021.evmelix_symbol05.evmelix_symbol01(fontDict.Dictionary, true, substituteFonts);
							localFonts["F:" + font] = fd;
							globalFonts[objId] = fd;
						}
					}
					else
					{
						// A font entry that is a direct dictionary rather than a stream object is
						// built with the single-argument overload and cached locally only.
						global::evmelix_symbol05.aj inlineFontDic = fonts[font] as global::evmelix_symbol05.aj;
						if (inlineFontDic != null)
						{
							fd = global::evmelix_symbol021.evmelix_symbol05.evmelix_symbol01(inlineFontDic);
							localFonts["F:" + font] = fd;
						}
					}
				}
			}

			ActiveGraphicState.FontData = fd;
			ActiveGraphicState.FontSize = size;
			ActiveGraphicState.FontLabel = font;
		}

		/// <summary>
		/// Moves to the start of the next line: gr returns to tm_gdi, which drops the advance from
		/// shown text, then translates by (x, y) in text space.
		/// </summary>
		private void op_Td()
		{
			double y = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double x = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());

			//gdi: the Matrix record is not of type Last (post multiplication) but type Prepend (pre multiply) you need to swap ty anx tx
			gr.Transform = tm_gdi; // Start a new line at the start of this line
			ActiveGraphicState.TextMatrix.Translate((float)x, (float)y, System.Drawing.Drawing2D.MatrixOrder.Prepend);
			gr.TranslateTransform((float)x, (float)y, System.Drawing.Drawing2D.MatrixOrder.Prepend);
			tm_gdi = gr.Transform;
		}

		private void op_Tstar()
		{
			// Moves down by TextLeading from the start of the current line.
			gr.Transform = tm_gdi; // Start a new line at the start of this line
			ActiveGraphicState.TextMatrix.Translate(0, (float)-ActiveGraphicState.TextLeading, System.Drawing.Drawing2D.MatrixOrder.Prepend);
			gr.TranslateTransform(0, (float)-ActiveGraphicState.TextLeading, System.Drawing.Drawing2D.MatrixOrder.Prepend);
			tm_gdi = gr.Transform;
		}

		private void op_TD()
		{
			double y = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double x = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());

			//gdi: the Matrix record is not of type Last (post multiplication) but type Prepend (pre multiply) you need to swap ty anx tx
			gr.Transform = tm_gdi; // Start a new line at the start of this line
			ActiveGraphicState.TextMatrix.Translate((float)x, (float)y, System.Drawing.Drawing2D.MatrixOrder.Prepend);
			gr.TranslateTransform((float)x, (float)y, System.Drawing.Drawing2D.MatrixOrder.Prepend);
			// Like Td but also sets the leading: "0 -14 TD" gives TextLeading 14 for later T*.
			ActiveGraphicState.TextLeading = -y;
			tm_gdi = gr.Transform;
		}

		/// <summary>
		/// The single string is popped before the line move, because the move takes no operands
		/// from the stack.
		/// </summary>
		private void op_Tapostrophe()
		{
			byte[] textString = (byte[])operands.Pop();
			op_Tstar();
			this.showText(textString);
		}

		private void op_Tquote()
		{
			byte[] textString = (byte[])operands.Pop();
			// Operands are "aw ac string", so the string comes off first, then char spacing, then
			// word spacing.
			double aCharSpacing = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			double aWordSpacing = global::evmelix_symbol031.evmelix_symbol061.dat((byte[])operands.Pop());
			ActiveGraphicState.WordSpacing = aWordSpacing;
			ActiveGraphicState.CharSpacing = aCharSpacing;
			op_Tstar();
			this.showText(textString);
		}

		private void op_Tj()
		{

			if (operands.Count > 0)
			{
				byte[] stringValue = null;

				// With more than one operand, tokens are joined in stream order. A first token A
				// and a second B give A, then ')', then a space and B, and showText receives the
				// result.
				if (operands.Count == 1)
				{
					stringValue = (byte[])operands.Pop();
				}
				else
				{
					/* workaround for poorly created pdf's (with word spacing set) written as
					* with unique string operand for each glyph */
					MemoryStream ms = new MemoryStream();
					object[] str = operands.ToArray();
					for (int i = str.Length - 1; i >= 0; i--)
					{
						stringValue = (byte[])str[i];
						if (i == (str.Length - 1))
						{
							ms.Write(stringValue, 0, stringValue.Length);
							ms.WriteByte((byte)')');
						}
						else
						{
							ms.WriteByte((byte)' ');
							ms.Write(stringValue, 0, stringValue.Length);
						}
					}

					stringValue = ms.ToArray();
					ms.Dispose();
				}
				this.showText(stringValue);
			}
		}

		/// <summary>
		/// The whole bracketed array arrives as one operand; showText sees its leading '[' and
		/// splits it with czi.
		/// </summary>
		private void op_TJ()
		{
			byte[] item = (byte[])operands.Pop();
			this.showText(item);
		}

		/// <summary>
		/// Builds one path for all glyphs of a Tj or TJ in 1000-units-per-em text space, scales it
		/// by font size, horizontal scaling and the rasterizer's ScaleFactor, paints it according
		/// to the rendering mode, then advances gr by the total width.
		/// </summary>
		private void showText(byte[] bString)
		{
			global::evmelix_symbol081.evmelix_symbol071 gs = ActiveGraphicState;
			global::evmelix_symbol021.evmelix_symbol05 fd = gs.FontData;
			// Without a font, or at size 0, nothing is drawn and the text position does not
			// advance.
			if (fd == null || gs.FontSize == 0)
				return;

			fd.Rasterizer.GraphicState = gs;
			double textSpaceConst = 1000.0;
			bool vertical = fd.FontEncoding == global::evmelix_symbol061.evmelix_symbol001.IdentityVEncoding;
			ArrayList textStrings = null;
			if (bString[0] == (byte)'[')// TJ operator
				textStrings = global::evmelix_symbol091.evmelix_symbol07.czi(bString);
			else // Tj operator
			{
				textStrings = new ArrayList();
				textStrings.Add(bString);
			}
			double xTranslate = 0;
			double yTranslate = 0;
			double textAdvance = -1000;

			// Vertical (Identity-V) fonts start offset by (-500, -880) and step down 1000 units
			// per glyph instead of by glyph width.
			if (vertical)
			{
				xTranslate = -500;
				yTranslate = -880;
			}

			double glyphWidth = 0;
			System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();

			for (int i = 0; i < textStrings.Count; i++)
			{
				bString = (byte[])textStrings[i];

				/* text position adjustment */
				if (global::evmelix_symbol091.evmelix_symbol07.czl(bString) == global::evmelix_symbol09.evmelix_symbol051.Number)
				{
					try
					{
						double adjust = global::evmelix_symbol091.evmelix_symbol07.czn(bString);
						if (vertical)
							yTranslate -= adjust;
						else
							xTranslate -= adjust;
						continue;
					}
					catch
					{// workaround for corrupted files with Tj operator
						byte[] corrupt = new byte[bString.Length + 2];
						corrupt[0] = (byte)'#';
						corrupt[1] = (byte)')';
						Array.Copy(bString, 0, corrupt, 2, bString.Length);
						bString = corrupt;
					}
				}
				global::evmelix_symbol061.evmelix_symbol001 encoding = fd.FontEncoding;
				if (fd.IsComposite)
				{
					if (encoding == global::evmelix_symbol061.evmelix_symbol001._90MsRksjHEncoding)
					{
						// 90ms-RKSJ-H strings are decoded with code page 932 after the leading
						// byte, re-encoded as big-endian UTF-16 behind a '#' byte, and then
						// handled as UniJIS-UCS2-H.
						System.Text.Encoding single = System.Text.Encoding.GetEncoding(932);
						string unicodeString = single.GetString(bString, 1, bString.Length - 1);
						bString = new byte[unicodeString.Length * 2 + 1];
						bString[0] = 35; //first byte '#'
						System.Text.Encoding.BigEndianUnicode.GetBytes(unicodeString, 0, unicodeString.Length, bString, 1);

						encoding = global::evmelix_symbol061.evmelix_symbol001.UniJISUCS2HEncoding;
					}

					int cid = 0;
					string glyhOrCid = "";

					/* consume all string  bytes */
					// if charstring stream is not multiply of two - zero pad (observed Acrobat & Nitro Proffesional behaviour)
					int octetCount = (bString.Length % 2) == 0 ? bString.Length - 1 : bString.Length;
					// Codes are read two bytes at a time after the leading byte. Five bytes give j
					// = 1 and 3, so two codes; four bytes make octetCount 3, so only j = 1 is
					// read.
					for (int j = 1; j < octetCount; j += 2)
					{
						cid = bString[j] * 256 + bString[j + 1];
						if (fd.CidToGidMap == null || fd.CidToGidMap.Length == 0)
						{
							glyhOrCid = "GID:" + cid.ToString(CultureInfo.InvariantCulture);
						}
						else
						{
							// CidToGidMap holds two big-endian bytes per CID. A CID past its end
							// keeps glyhOrCid from the previous iteration.
							if ((cid * 2) < fd.CidToGidMap.Length)
							{
								int mapedGlyph = fd.CidToGidMap[cid * 2] * 256 + fd.CidToGidMap[cid * 2 + 1];
								glyhOrCid = "CID2GID:" + mapedGlyph.ToString(CultureInfo.InvariantCulture);
							}
						}
						/* rare in practice CID font widths array contents */
						if (fd.CidWidths != null)
						{
							string glyphAsKey = "CID:" + cid.ToString(CultureInfo.InvariantCulture);
							if (fd.CidWidths[glyphAsKey] != null)
								glyphWidth = (double)fd.CidWidths[glyphAsKey];
							else
							{
								/* default wide glyph size */
								glyphWidth = fd.Rasterizer.evmelix_symbol04(cid);
							}
						}
						else
						{
							/* If Encoding of Type 0 based font is Identity-H and there is no width available in W & W2
								* then it probabbly has embedded Vertical glyphs (the table may be present but empty also)*/
							/* by PdfReference gylph size should be equal 1.0 but most of embedded
								* CJK family fonts have proportional monospaced format*/
							glyphWidth = fd.Rasterizer.evmelix_symbol04(cid);

						}
						if (glyphWidth == 0)
							glyphWidth = fd.DefaultWidth;

						System.Drawing.Drawing2D.GraphicsPath g1 = null;
						if (encoding != global::evmelix_symbol061.evmelix_symbol001.UniJISUCS2HEncoding)
						{// probe embedded font gliphs|CID to CID2GID mapping|Horizontal|Identity
							g1 = fd.Rasterizer.evmelix_symbol01(glyhOrCid);
						}
						else
						{ // Uni-JIS-UCS2-H: default cmap & font mapping works very good for this non-proportional font
							glyphWidth = fd.Rasterizer.evmelix_symbol05((char)cid) / fd.Rasterizer.FontMatrixScaling;
							g1 = fd.Rasterizer.evmelix_symbol06((char)cid);
						}
						// Character spacing is converted to text-space units: Tc 0.5 at size 10
						// adds 50.
						glyphWidth = glyphWidth + ((gs.CharSpacing * 1000) / gs.FontSize);
						if (g1 != null)
							this.concatGlyphPath(gp, g1, xTranslate / fd.Rasterizer.ScaleFactor, ((gs.TextRise * 1000) / gs.FontSize) / fd.Rasterizer.ScaleFactor + yTranslate / fd.Rasterizer.ScaleFactor);
						if (vertical)
							yTranslate += textAdvance;
						else
							xTranslate += glyphWidth;
					}
				}
				else
				{
					/* pdfTeX writes inline strings with Tj operator also so this expression is true also */
					bool isUniCodeText = false;
					// Bytes 1 and 2 form a UTF-16 byte-order mark in either order, which selects
					// the Unicode branch.
					if (bString.Length > 2)
						isUniCodeText = ((bString[1] == 0xFF && bString[2] == 0xFE) || (bString[1] == 0xFE && bString[2] == 0xFF));

					if (isUniCodeText)
					{
						byte[] gidAsBytes = new byte[bString.Length - 1];
						Array.Copy(bString, 1, gidAsBytes, 0, gidAsBytes.Length);
						string srStr = global::evmelix_symbol031.evmelix_symbol061.evmelix_symbol02(gidAsBytes);
						for (int j = 0; j < srStr.Length; j++)
						{
							glyphWidth = fd.Rasterizer.evmelix_symbol05(srStr[j]) / fd.Rasterizer.FontMatrixScaling;
							if (glyphWidth == 0)
								glyphWidth = fd.MissingWidth;
							glyphWidth = glyphWidth + (gs.CharSpacing * 1000 / gs.FontSize);
							if (bString[j] == (int)' ')
								glyphWidth = glyphWidth + (gs.WordSpacing * 1000 / gs.FontSize);

							System.Drawing.Drawing2D.GraphicsPath g = fd.Rasterizer.evmelix_symbol06(srStr[j]);
							if (g != null)
								this.concatGlyphPath(gp, g, xTranslate / fd.Rasterizer.ScaleFactor, ((gs.TextRise * 1000) / gs.FontSize) / fd.Rasterizer.ScaleFactor + yTranslate / fd.Rasterizer.ScaleFactor);
							if (vertical)
								yTranslate += textAdvance;
							else
								xTranslate += glyphWidth;
						}
					}
					else
					{
						for (int j = 1; j < bString.Length; j++)
						{
							// Simple fonts index Widths and Encoding by the raw byte, and word
							// spacing applies to byte 32.
							glyphWidth = fd.Widths[bString[j]] / fd.Rasterizer.FontMatrixScaling;
							glyphWidth = glyphWidth + (gs.CharSpacing * 1000 / gs.FontSize);
							if (bString[j] == (int)' ')
								glyphWidth = glyphWidth + (gs.WordSpacing * 1000 / gs.FontSize);

							System.Drawing.Drawing2D.GraphicsPath g = fd.Rasterizer.evmelix_symbol01(fd.Encoding[bString[j]]);
							this.concatGlyphPath(gp, g, xTranslate / fd.Rasterizer.ScaleFactor, ((gs.TextRise * 1000) / gs.FontSize) / fd.Rasterizer.ScaleFactor + yTranslate / fd.Rasterizer.ScaleFactor);
							if (vertical)
								yTranslate += textAdvance;
							else
								xTranslate += glyphWidth;
						}
					}
				}
			}
			/* apply font and text horizontal scaling factor*/
			System.Drawing.Drawing2D.Matrix transform = new System.Drawing.Drawing2D.Matrix(
				(float)((gs.FontSize / textSpaceConst) * (gs.TextScaling / 100) * fd.Rasterizer.ScaleFactor), 0,
				0, (float)((gs.FontSize / textSpaceConst) * fd.Rasterizer.ScaleFactor),
				0, 0);
			gp.Transform(transform);
			transform.Dispose();
			gp.FillMode = System.Drawing.Drawing2D.FillMode.Winding;

			// Stroke modes use paintPath with rectAdjustment, fill modes use fillPath, and
			// combined modes fill first. Other modes draw nothing.
			if (gs.TextRenderingMode == global::evmelix_symbol091.evmelix_symbol061.Stroke || gs.TextRenderingMode == global::evmelix_symbol091.evmelix_symbol061.StrokeAndClip)
				this.paintPath(gs, gr, gp, true);
			if (gs.TextRenderingMode == global::evmelix_symbol091.evmelix_symbol061.Fill || gs.TextRenderingMode == global::evmelix_symbol091.evmelix_symbol061.FillAndClip)
				this.fillPath(gs, gr, gp);
			if (gs.TextRenderingMode == global::evmelix_symbol091.evmelix_symbol061.FillAndStroke || gs.TextRenderingMode == global::evmelix_symbol091.evmelix_symbol061.FillAndStrokeAndClip)
			{
				this.fillPath(gs, gr, gp);
				this.paintPath(gs, gr, gp, true);
			}

			gp.Dispose();
			// Advance is total x offset × size / 1000 × scaling / 100: 2000 units at size 12 and
			// 100% moves 24 units. Vertical text does not advance here.
			if (!vertical)
				gr.TranslateTransform((float)(xTranslate * (gs.FontSize / textSpaceConst) * (gs.TextScaling / 100)), 0, System.Drawing.Drawing2D.MatrixOrder.Prepend);
		}

		/// <summary>
		/// Shifts the glyph path s by the offset, appends it to d, then shifts s back, so s is left
		/// as it was, including when the rasterizer reuses it.
		/// </summary>
		private void concatGlyphPath(System.Drawing.Drawing2D.GraphicsPath d, System.Drawing.Drawing2D.GraphicsPath s, double textTx, double textTy)
		{
			if (s != null && s.PointCount != 0)
			{
				System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix(1, 0, 0, 1, (float)textTx, (float)textTy);
				s.Transform(m);
				d.AddPath(s, false);
				m = new System.Drawing.Drawing2D.Matrix(1, 0, 0, 1, (float)-textTx, (float)-textTy);
				s.Transform(m);
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Releases the font caches, stream data and operand stack once; later calls do nothing.
		/// gr, gp and the graphic states are left untouched.
		/// </summary>
		public void Dispose()
		{
			if (disposed == false)
			{
				localFonts.Clear();
				localFonts = null;
				globalFonts = null;
				contentStreamData = null;
				rsrcs = null;

				operands.Clear();
				operands = null;

				disposed = true;
			}
		}

		#endregion
	}
}
