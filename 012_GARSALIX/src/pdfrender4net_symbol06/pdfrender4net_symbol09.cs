/*
 * Wraps a parser and forwards each glyph query, by name or by character, to one of two backends.
 * The backend is chosen from the parser's boolean test: the ak backend when it is true, otherwise
 * the pdfrender4net_symbol051 backend built from the parser and flags. Every forwarding method
 * repeats that test rather than checking which field was set. The bit with value 4 in the flags is
 * kept as a settable flag. The scale factor comes from the parser's header object when one exists,
 * and from a fixed value otherwise.
 */
using System.Collections;
using System.Drawing.Drawing2D;

namespace pdfrender4net_symbol06
{
	internal class pdfrender4net_symbol09 : global::pdfrender4net_symbol04.pdfrender4net_symbol031
	{
		private global::pdfrender4net_symbol02.pdfrender4net_symbol061 fontParser;

		/// <summary>
		/// The two-argument constructor sets only one of this field and compactFont; the other
		/// stays null.
		/// </summary>
		private global::pdfrender4net_symbol07.pdfrender4net_symbol051 outlineFont;

		private global::pdfrender4net_symbol051.ak compactFont;

		private bool flagSet;

		public pdfrender4net_symbol09()
		{
			// Parameterless construction leaves fontParser null, so only the two-argument
			// constructor gives an object whose queries can be answered.
			this.pt = new Hashtable();
			this.px = 1.0;
		}

		public pdfrender4net_symbol09(global::pdfrender4net_symbol02.pdfrender4net_symbol061 parser, int flags) : this()
		{
			this.fontParser = parser;
			if (this.fontParser.pdfrender4net_symbol00())
			{
				this.compactFont = new global::pdfrender4net_symbol051.ak(parser.pdfrender4net_symbol00());
			}
			else
			{
				this.outlineFont = new global::pdfrender4net_symbol07.pdfrender4net_symbol051(parser, flags);
			}
			// Keeps only the bit with value 4, so flags 5 sets it and flags 3 does not.
			this.flagSet = ((flags & 4) == 4);
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public bool pdfrender4net_symbol00()
		{
			return this.flagSet;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public void pdfrender4net_symbol00(bool value)
		{
			this.flagSet = value;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public override double pdfrender4net_symbol08()
		{
			bool hasHeader = this.fontParser.pdfrender4net_symbol00() != null;
			double result;
			if (hasHeader)
			{
				// Computed in float: sl 2048 gives 0.48828125, the same as the fallback below, and
				// sl 1000 gives 1.0. An sl of 0 yields infinity rather than an exception.
				result = 1000f / (float)this.fontParser.pdfrender4net_symbol00().sl;
			}
			else
			{
				result = 48.828125 / 100.0;
			}
			return result;
		}

		public double[] pdfrender4net_symbol00(string[] names)
		{
			// Always has 256 slots indexed like names, so names needs at least 256 entries. A name
			// the parser cannot resolve, shown by a negative index, leaves 0 in its slot.
			double[] array = new double[256];
			for (int i = 0; i < array.Length; i++)
			{
				int glyphIndex = this.fontParser.cea(names[i]);
				bool found = glyphIndex >= 0;
				if (found)
				{
					array[i] = this.fontParser.pdfrender4net_symbol00(glyphIndex);
				}
			}
			return array;
		}

		public override GraphicsPath pdfrender4net_symbol01(string name)
		{
			// Repeats the constructor's test on each call, so the parser's answer must stay the
			// same, or the chosen backend field would be null.
			bool isCompact = this.fontParser.pdfrender4net_symbol00();
			GraphicsPath result;
			if (isCompact)
			{
				result = this.compactFont.pdfrender4net_symbol01(name);
			}
			else
			{
				result = this.outlineFont.pdfrender4net_symbol01(name);
			}
			return result;
		}

		public override global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol071 pdfrender4net_symbol02(string name)
		{
			bool isCompact = this.fontParser.pdfrender4net_symbol00();
			global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol071 result;
			if (isCompact)
			{
				result = this.compactFont.pdfrender4net_symbol02(name);
			}
			else
			{
				result = this.outlineFont.pdfrender4net_symbol02(name);
			}
			return result;
		}

		public override global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol071 pdfrender4net_symbol03(string name)
		{
			bool isCompact = this.fontParser.pdfrender4net_symbol00();
			global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol071 result;
			if (isCompact)
			{
				result = this.compactFont.pdfrender4net_symbol03(name);
			}
			else
			{
				result = this.outlineFont.pdfrender4net_symbol03(name);
			}
			return result;
		}

		public override double pdfrender4net_symbol05(char character)
		{
			bool isCompact = this.fontParser.pdfrender4net_symbol00();
			double result;
			if (isCompact)
			{
				result = this.compactFont.pdfrender4net_symbol05(character);
			}
			else
			{
				result = this.outlineFont.pdfrender4net_symbol05(character);
			}
			return result;
		}

		public override GraphicsPath pdfrender4net_symbol06(char character)
		{
			bool isCompact = this.fontParser.pdfrender4net_symbol00();
			GraphicsPath result;
			if (isCompact)
			{
				result = this.compactFont.pdfrender4net_symbol06(character);
			}
			else
			{
				result = this.outlineFont.pdfrender4net_symbol06(character);
			}
			return result;
		}

		public override global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol071 pdfrender4net_symbol07(char character)
		{
			bool isCompact = this.fontParser.pdfrender4net_symbol00();
			global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol071 result;
			if (isCompact)
			{
				result = this.compactFont.pdfrender4net_symbol07(character);
			}
			else
			{
				result = this.outlineFont.pdfrender4net_symbol07(character);
			}
			return result;
		}
	}
}
