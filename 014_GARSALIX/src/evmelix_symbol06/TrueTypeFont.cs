/*
 * Wraps a font parser and picks one outline backend when built: a CFF one if the parser reports
 * CFF outlines, otherwise one built from the parser and the flags. Every glyph and character
 * override then asks the parser again which kind it has and forwards to that backend, so the
 * parser's answer must not change after construction. ScaleFactor and GetWidths read the parser
 * directly.
 */
namespace evmelix_symbol06
{
    internal class TrueTypeFont : evmelix_symbol091.evmelix_symbol031
    {
        private global::evmelix_symbol041.evmelix_symbol031 parser;
        private global::evmelix_symbol02.al trueTypeOutlines;
        private evmelix_symbol091.evmelix_symbol09 cffOutlines;
        private bool isSymbolic;

        // Methods
        public TrueTypeFont()
        {
            this.qo = new System.Collections.Hashtable();
            this.qt = 1.0;
        }

        /// <summary>
        /// Only this constructor sets the parser and a backend; an instance made with the
        /// parameterless constructor has neither, so the overrides and ScaleFactor need this one.
        /// </summary>
        public TrueTypeFont(global::evmelix_symbol041.evmelix_symbol031 parser, int flags)
            : this()
        {
            this.parser = parser;
            if (this.parser.CffOutlines)
            {
                this.cffOutlines = new evmelix_symbol091.evmelix_symbol09(parser.CffParser);
            }
            else
            {
                this.trueTypeOutlines = new global::evmelix_symbol02.al(parser, flags);
            }
            // The bit with value 4 in flags sets the symbolic state, which the IsSymbolicFont
            // setter can later overwrite; the whole flags value still goes to the non-CFF backend.
            this.isSymbolic = (flags & 4) == 4;
        }

        public bool IsSymbolicFont
        {
            get
            {
                return this.isSymbolic;
            }
            set
            {
                this.isSymbolic = value;
            }
        }

        public override double ScaleFactor
        {
            get
            {
                if (this.parser.HeadTable != null)
                {
                    // Maps font units to a 1000-unit space: a UnitsPerEm of 2048 gives 1000/2048 =
                    // 0.48828125, the same value returned when there is no head table.
                    return 1000f / this.parser.HeadTable.UnitsPerEm;
                }
                return 0.48828125;
            }
        }


        // Methods
        public double[] GetWidths(string[] glyphNames)
        {
            // glyphNames needs at least 256 entries, since one is read per slot; a name the parser
            // resolves to a negative index leaves that width at zero.
            double[] widths = new double[256];
            for (int i = 0; i < widths.Length; i++)
            {
                int glyphIndex = parser.dbx(glyphNames[i]);
                if (glyphIndex >= 0)
                {
                    widths[i] = parser.evmelix_symbol00(glyphIndex);
                }
            }
            return widths;
        }

        public override System.Drawing.Drawing2D.GraphicsPath evmelix_symbol01(string glyphName)
        {
            if (this.parser.CffOutlines)
            {
                return this.cffOutlines.evmelix_symbol01(glyphName);
            }
            return this.trueTypeOutlines.evmelix_symbol01(glyphName);
        }

        public override global::evmelix_symbol04.evmelix_symbol031 evmelix_symbol02(string glyphName)
        {
            if (this.parser.CffOutlines)
            {
                return this.cffOutlines.evmelix_symbol02(glyphName);
            }
            return this.trueTypeOutlines.evmelix_symbol02(glyphName);
        }

        public override double evmelix_symbol05(char character)
        {
            if (this.parser.CffOutlines)
            {
                return this.cffOutlines.evmelix_symbol05(character);
            }
            return this.trueTypeOutlines.evmelix_symbol05(character);
        }

        public override System.Drawing.Drawing2D.GraphicsPath evmelix_symbol06(char character)
        {
            if (this.parser.CffOutlines)
            {
                return this.cffOutlines.evmelix_symbol06(character);
            }
            return this.trueTypeOutlines.evmelix_symbol06(character);
        }

        public override global::evmelix_symbol04.evmelix_symbol031 evmelix_symbol07(char character)
        {
            if (this.parser.CffOutlines)
            {
                return this.cffOutlines.evmelix_symbol07(character);
            }
            return this.trueTypeOutlines.evmelix_symbol07(character);
        }
    }
}
