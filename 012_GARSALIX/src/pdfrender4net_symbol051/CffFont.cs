/*
 * Turns CFF Type 2 charstrings into glyph outlines and paints them with System.Drawing. A
 * character is first mapped to a glyph name, through the Standard encoding table when that
 * encoding is set. GetGlyphPath or GetGlyph then checks a cache, fetches the charstring from
 * cffParser and runs the interpreter Convert(byte[], int, CffStack, ref int, FontOutline). That
 * interpreter decodes operand bytes onto a CffStack and hands each operator to a helper, which
 * shifts operands off the bottom and appends lines or curves to one FontOutline. Subroutine calls
 * and the four-argument endchar re-enter the same interpreter with the same stack, stem count and
 * outline, bounded by the thread-static subrDepth and inSeac.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using pdfrender4net_symbol00;
using pdfrender4net_symbol01;
using pdfrender4net_symbol03;
using pdfrender4net_symbol04;
using System.Drawing.Drawing2D;
using GARSALIX.Components.PDFRender4NET;

namespace pdfrender4net_symbol051
{
    /// <summary>
    /// CFF font that builds its glyphs from Type 2 charstrings.
    /// </summary>
    class CffFont : BaseFont
    {
        /// <summary>
        /// Lock taken by GetGlyphPath and GetGlyph around the whole lookup-convert-store sequence
        /// on pathCache; GetGlyphNoCache does not take it.
        /// </summary>
        object lockObj;
        /// <summary>
        /// Source of every charstring and subroutine byte array, and of FontBBoxMax, which serves
        /// as both FontSize and the drawing scale.
        /// </summary>
        CffParser cffParser;                            // to parse CFF fonts
        /// <summary>
        /// Storage for the put and get operators; it belongs to the instance and is never reset, so
        /// values stored while converting one glyph are still there for the next.
        /// </summary>
        double[] transientArray;                        // transient array of numbers

        /// <summary>
        /// When subrDepth has reached this value, callsubr and callgsubr still pop the subroutine
        /// number but skip the call, so a subroutine that calls itself stops after ten levels
        /// instead of overflowing the call stack.
        /// </summary>
        const int MaxSubrNesting = 10;                  // Type 2 charstring subroutine nesting limit

        /// <summary>
        /// Static and [ThreadStatic]: every CffFont instance converting on one thread shares this
        /// counter, while separate threads each start from 0.
        /// </summary>
        [ThreadStatic]
        static int subrDepth;                           // current subroutine nesting level

        /// <summary>
        /// Set while the base and accent components of a four-argument endchar are being converted,
        /// so an endchar inside either component does not expand a further accented character.
        /// </summary>
        [ThreadStatic]
        static bool inSeac;                             // converting the components of an accented character
        
        public CffFont(CffParser cffParser)
        {
            // Stored without a null check; every glyph request, FontSize and DrawChar dereference
            // it.
            this.cffParser = cffParser;

            // Two separate tables: pathCache is shared by GetGlyphPath and GetGlyph under lockObj,
            // and outlinesCache is used only by GetGlyphNoCache.
            pathCache = new Hashtable();
            outlinesCache = new Hashtable();
            
            scale = 1.0;
            // 32 slots; put and get ignore indices outside 0 to 31.
            transientArray = new double[32];
            lockObj = new object();
        }
        
        /// <summary>
        /// Gets the size of the font's em square.
        /// </summary>
        public override double FontSize
        {
            // The same value DrawChar uses as its uniform scale factor.
            get { return cffParser.FontBBoxMax; }
        }

        /// <summary>
        /// Get the advance width of a character.
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public override double GetAdvW(char ch)
        {
            // Every character gets 0.0; no width is read from the charstrings here.
            return 0.0;
        }

        /// <summary>
        /// Get an glyph outline based on the character.
        /// </summary>
        /// <param name="ch">The character.</param>
        /// <returns>The glyph outline.</returns>
        public override GraphicsPath GetGlyphPath(char ch)
        {
            // The fallback glyph name is the character itself as a one-character string; it is
            // used when the encoding is not Standard or the code lies past the table's end.
            string c = ch.ToString();
            
            // map char to glyph name
            if (encoding == FontEncoding.Standard)
            {
                // A character whose code is not below the table length keeps its one-character
                // name.
                string[] glyphNames = Encodings.GetGlyphNames(encoding);  // standard Latin glyph names
                if (((int)ch) < glyphNames.Length)
                    c = glyphNames[(int)ch];
            }
            
            // Caching, the .notdef rule and error handling all happen in the name overload.
            return GetGlyphPath(c);
        }

        /// <summary>
        /// Get an glyph outline based on the glyph name.
        /// </summary>
        /// <param name="glyphName">The glyph name.</param>
        /// <returns>The glyph outline.</returns>
        public override GraphicsPath GetGlyphPath(string glyphName)
        {
            // The lock covers the whole lookup, convert and store sequence, so two threads asking
            // for the same name do not convert it in parallel.
            lock (lockObj)
            {
                // pathCache also holds FontOutline objects stored by GetGlyph under the same keys;
                // the `as` cast turns such an entry into null here, which leads to a new
                // conversion that replaces it with a GraphicsPath.
                GraphicsPath glyphPath = pathCache[glyphName] as GraphicsPath;
                
                // .notdef is never converted and yields null; failed conversions store nothing, so
                // they are tried again on every call.
                if (glyphPath == null && glyphName != ".notdef")
                {
                    int fdSelectIndex = -1;
                    // fdSelectIndex starts at -1 and is filled by the parser; it is passed on to
                    // select the local subroutine table used by callsubr.
                    byte[] charstring = cffParser.GetCharstring(glyphName, out fdSelectIndex);
                    FontOutline glyph;
                    // Any exception during interpretation is swallowed, for example an operand
                    // read past the end of truncated data, and the method returns null without
                    // caching.
                    try
                    {
                        glyph = Convert(charstring, fdSelectIndex);
                        if (glyph != null)
                        {
                            // Only the GraphicsPath is cached; the FontOutline is discarded after
                            // conversion.
                            glyphPath = glyph.GetPath();
                            pathCache[glyphName] = glyphPath;
                        }
                    }
                    catch
                    {
                    }
                }
                
                // Null for .notdef, empty or missing charstrings and failed conversions.
                return glyphPath;               
            }
        }

        /// <summary>
        /// Get a glyph outline based on the character.
        /// </summary>
        /// <param name="ch">The character.</param>
        /// <returns>The glyph outline.</returns>
        public override FontOutline GetGlyph(char ch)
        {
            // Same name mapping as the GetGlyphPath(char) overload.
            string c = ch.ToString();
            
            // map char to glyph name
            if (encoding == FontEncoding.Standard)
            {
                string[] glyphNames = Encodings.GetGlyphNames(encoding);              // standard Latin glyph names
                if ((int)ch < glyphNames.Length)
                {
                    c = glyphNames[(int)ch];
                }
            }
            
            // Caching and error handling happen in the name overload.
            return GetGlyph(c);
        }

        /// <summary>
        /// Get a glyph outline based on the glyph name.
        /// </summary>
        /// <param name="glyphName">The glyph name.</param>
        /// <returns>The glyph outline.</returns>
        public override FontOutline GetGlyph(string glyphName)
        {
            lock (lockObj)
            {
                // An entry that GetGlyphPath stored for this name is a GraphicsPath, so the cast
                // yields null and the glyph is converted again and overwrites that entry.
                FontOutline glyph = pathCache[glyphName] as FontOutline;

                if (glyph == null)
                {
                    // Convert(string) returns null for .notdef and for failures, and null results
                    // are not stored.
                    glyph = Convert(glyphName);
                    if (glyph != null)
                    {
                        pathCache[glyphName] = glyph;
                    }
                }

                return glyph;               
            }
        }

        /// <summary>
        /// Gets the glyph outline without locking.
        /// </summary>
        /// <param name="glyphName">The glyph name.</param>
        /// <returns>The glyph outline.</returns>
        public override FontOutline GetGlyphNoCache(string glyphName)
        {
            // outlinesCache is read and written here without lockObj, so calls on one instance
            // from several threads are not serialized by this method; the shared transientArray is
            // also used unlocked.
            FontOutline glyph = outlinesCache[glyphName] as FontOutline;

            if (glyph == null)
            {
                glyph = Convert(glyphName);
                if (glyph != null)
                {
                    outlinesCache[glyphName] = glyph;
                }
            }

            return glyph;                               
        }

        /// <summary>
        /// Draws a glyph at the given position.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="glyphName"></param>
        public override void DrawChar(System.Drawing.Graphics g, double x, double y, string glyphName)
        {
            // Null for .notdef or a failed conversion, in which case nothing is drawn.
            GraphicsPath glyphPath = GetGlyphPath(glyphName);
            if (glyphPath != null)
            {
                // Scales glyph units uniformly by FontBBoxMax and then moves them to (x, y): with
                // FontBBoxMax s, the glyph point (100, 200) lands at (100*s + x, 200*s + y).
                Matrix glyphTransform = new Matrix((float)cffParser.FontBBoxMax, 0, 0, (float)cffParser.FontBBoxMax, (float)x, (float)y);
                DrawGlyph(g, glyphTransform, glyphPath);
            }
        }

        private void DrawGlyph(System.Drawing.Graphics g, Matrix st, GraphicsPath glyphPath)
        {
            // Saving and restoring the graphics state keeps the glyph transform from leaking into
            // later drawing on g.
            System.Drawing.Drawing2D.GraphicsState transState = g.Save();
            // Prepend makes the glyph matrix act on path points before the transform already on g.
            g.MultiplyTransform(st, MatrixOrder.Prepend);
            // Sets the even-odd fill rule on the cached path object itself, so every later user of
            // that cached path sees this FillMode.
            glyphPath.FillMode = FillMode.Alternate;
            
            // Any text rendering mode other than Stroke, Fill and FillAndStroke draws nothing
            // here.
            if (textState.TextRenderingMode == TextRenderingMode.Stroke)
            {
                g.DrawPath(textState.Pen, glyphPath);
            }
            if (textState.TextRenderingMode == TextRenderingMode.Fill)
            {
                g.FillPath(textState.Brush, glyphPath);
            }
            if (textState.TextRenderingMode == TextRenderingMode.FillAndStroke)
            {
                // Fill comes before stroke so the outline stays visible on top of the fill.
                g.FillPath(textState.Brush, glyphPath);
                g.DrawPath(textState.Pen, glyphPath);
            }

            g.Restore(transState);
        }

        /// <summary>
        /// Get a glyph outline based on the glyph name.
        /// </summary>
        /// <param name="glyphname">The glyph name.</param>
        /// <returns>The glyph outline.</returns>
        private FontOutline Convert(string glyphname)
        {
            // Stays null for .notdef, for null or empty charstrings and when interpretation
            // throws.
            FontOutline glyph = null;

            if (glyphname != ".notdef")
            {
                int fdSelectIndex = -1;
                // Unlike the caching paths, this also covers GetGlyphNoCache.
                byte[] charstring = cffParser.GetCharstring(glyphname, out fdSelectIndex);
                try
                {
                    glyph = Convert(charstring, fdSelectIndex);
                }
                catch
                {
                }
            }
            
            return glyph;
        }

        /// <summary>
        /// Converts the font program for an individual character to a glyph outline.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="fdSelectIndex"></param>
        /// <returns></returns>
        private FontOutline Convert(byte[] data, int fdSelectIndex)
        {
            // Returning null rather than an empty outline keeps callers from caching a glyph with
            // no data.
            if (data == null || data.Length == 0)
            {
                return null;
            }
            FontOutline glyph = new FontOutline();
            // Each glyph gets a fresh 64-entry stack and a stem count of 0; both, with the
            // outline, pass by reference through every subroutine call and accent component so
            // hint counts and operands carry across.
            CffStack cffStack = new CffStack(64);
            int nStems = 0;
            // recursively convert charstring data and all subrs
            Convert(data, fdSelectIndex, cffStack, ref nStems, glyph);

            return glyph;
        }

        /// <summary>
        /// Converts the font program for an individual character.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="fdSelectIndex"></param>
        /// <param name="cffStack"></param>
        /// <param name="nStems"></param>
        /// <param name="glyph"></param>
        private void Convert(byte[] data, int fdSelectIndex, CffStack cffStack, 
            ref int nStems, FontOutline glyph)
        {
            // Local to each Convert call, so a subroutine body or an accent component starts with
            // its own flag set. The first stack-clearing operator can carry an extra leading width
            // operand, and its helper drops that operand when the operand count's parity shows it.
            bool firstStack = true; // first stack may have extra element

            int i = 0;
            int cmd;
            double dbl = 0;

            // Multi-byte operands and operators advance i further inside the body; reading
            // data[i+1] past the end of a truncated charstring throws, and the exception is caught
            // by Convert(string) or GetGlyphPath.
            for (i=0; i<data.Length; i++)
            {
                cmd = data[i];

                // get special double cases first
                if (cmd >= 32 && cmd <= 246)
                {
                    // One-byte integers cover -107 to 107: byte 139 gives 0, byte 32 gives -107
                    // and byte 246 gives 107.
                    dbl = cmd - 139;
                    cffStack.Push(dbl);
                }
                else if (cmd >= 247 && cmd <= 250) // d1.d2-1 +108 +(256 * d0)
                {
                    // Two-byte positive integers cover 108 to 1131: bytes 247,0 give 108, and
                    // bytes 250,255 give 3*256 + 255 + 108 = 1131.
                    int d = (int)data[i+1];

                    dbl = (cmd-247)*256 + d + 108;
                    cffStack.Push(dbl);
                    i += 1; // skip second byte
                }
                else if (cmd >= 251 && cmd <= 254) // -(d1-1)-108 -256*(d0-251)
                {
                    // The mirror range -108 to -1131: bytes 251,0 give -108, and bytes 254,255
                    // give -1131.
                    int d = (int)data[i+1];

                    dbl = -(cmd-251)*256 - d - 108;
                    cffStack.Push(dbl);
                    i += 1; // skip second byte
                }
                else switch (cmd)
                {
                    // Bytes with no case here do nothing, so operands pushed before them stay on
                    // the stack until the next operator that consumes or clears it.
                    case 0x02: // reserved
                        break;

                    case 0x09: // reserved
                        break;

                    // 0x0b is ignored; a subroutine body ends when its byte array ends, because
                    // Convert returns at data.Length.
                    case 0x0b:
                        break;

                    case 0x0d:
                        break;

                    case 0x0f:
                        break;

                    case 0x10:
                        break;

                    case 0x11:
                        break;

                    case 0xff: // 16.16 fixed point number
                        int d0, d1;

                        // The first two bytes are a signed 16-bit integer part and the next two an
                        // unsigned fraction in 1/65536ths: bytes 00 01 80 00 give 1 + 32768/65536
                        // = 1.5, and FF FF 80 00 give -1 + 0.5 = -0.5.
                        d0 = (short)((data[i+1] << 8) + data[i+2]);
                        d1 = (data[i+3] << 8) + data[i+4];

                        // The fraction is divided as float, so its precision is float even though
                        // the stack holds doubles.
                        dbl = d0 + d1/65536f;

                        cffStack.Push(dbl);

                        i += 4;
                        break;

                    case 0x1c: // 16bit int
                        // Big-endian signed 16-bit value: bytes 01 00 give 256, and FF FF give -1
                        // through the short cast.
                        dbl = (short)((data[i+1] << 8) + data[i+2]);

                        cffStack.Push(dbl);

                        i += 2;
                        break;
                    
                    case 0x01: //Type 2 hstem
                        Type1Convert_hstem(cffStack, ref nStems, ref firstStack);
                        break;

                    case 0x03: // Type 2 vstem
                        Type1Convert_vstem(cffStack, ref nStems, ref firstStack);
                        break;

                    case 0x04: // Type 2 vmoveto Dx1 vmoveto
                        Type1Convert_vmoveto(cffStack, glyph, ref firstStack);
                        break;

                    case 0x05: // Type 2 rlineto {dxa dya}+ rlineto
                        Convert_rlineto(cffStack, glyph);
                        break;

                    case 0x06: // Type 2 hlineto {{dxa dya}+ hlineto, {dya dxa}+ hlineto~}+ (odd)
                        Convert_hlineto(cffStack, glyph);
                        break;

                    case 0x07: // Type 2 vlineto {{dya dxa}+ vlineto, {dxa dya}+ vlineto~}+ (odd)
                        Convert_vlineto(cffStack, glyph);
                        break;

                    case 0x08: // Type 2 rrcurveto {dxa dya dxb dyb dxc dyc}+
                        Convert_rrcurveto(cffStack, glyph);
                        break;

                    // Local subroutines are chosen by fdSelectIndex; the subroutine number is
                    // popped from the top of the stack.
                    case 0x0a: // Type 2 callsubr
                        Convert_callsubr(fdSelectIndex, cffStack, ref nStems, glyph);
                        break;

                    case 0x0c:
                        {
                            // Two-byte operator: the second byte picks the operation, and second
                            // bytes not listed are consumed and ignored.
                            byte b1 = data[i+1]; // escaped operator
                            switch (b1) 
                            {
                                case 0x03: // and
                                    Convert_and(cffStack);
                                    break;
                                case 0x04: // or
                                    Convert_or(cffStack);
                                    break;
                                case 0x05: // not
                                    Convert_not(cffStack);
                                    break;
                                case 0x09: // abs
                                    Convert_abs(cffStack);
                                    break;
                                case 0x0a: // add
                                    Convert_add(cffStack);
                                    break;
                                case 0x0b: // sub
                                    Convert_sub(cffStack);
                                    break;
                                case 0x0c: // div
                                    Convert_div(cffStack);
                                    break;
                                case 0x0e: // neg
                                    Convert_neg(cffStack);
                                    break;
                                case 0x0f: // eq
                                    Convert_eq(cffStack);
                                    break;
                                case 0x12: // drop
                                    Convert_drop(cffStack);
                                    break;
                                case 0x14: // put
                                    Convert_put(cffStack);
                                    break;
                                case 0x15: // get
                                    Convert_get(cffStack);
                                    break;
                                case 0x16: // ifelse
                                    Convert_ifelse(cffStack);
                                    break;
                                case 0x17: // random
                                    Convert_random(cffStack);
                                    break;
                                case 0x18: // mul
                                    Convert_mul(cffStack);
                                    break;
                                case 0x1a: // sqrt
                                    Convert_sqrt(cffStack);
                                    break;
                                case 0x1b: // dup
                                    Convert_dup(cffStack);
                                    break;
                                case 0x1c: // exch
                                    Convert_exch(cffStack);
                                    break;
                                case 0x1d: // index
                                    Convert_index(cffStack);
                                    break;
                                case 0x1e: // roll
                                    Convert_roll(cffStack);
                                    break;
                                case 0x22: // hflex
                                    Convert_hflex(cffStack, glyph);
                                    break;
                                case 0x23: // flex
                                    Convert_flex(cffStack, glyph);
                                    break;
                                case 0x24: // hflex1
                                    Convert_hflex1(cffStack, glyph);
                                    break;
                                case 0x25: // flex1
                                    Convert_flex1(cffStack, glyph);
                                    break;
                            }

                            // Together with the loop's i++, this steps past both bytes of the
                            // escaped operator.
                            i += 1; // move 2
                        }
                        break;

                    // The loop keeps reading after endchar; Convert_endchar does work only when at
                    // least four operands remain for an accented character.
                    case 0x0e: // endchar
                        Convert_endchar(fdSelectIndex, cffStack, ref nStems, glyph);
                        break;

                    // 0x12 is handled exactly like 0x01, and 0x17 exactly like 0x03.
                    case 0x12:
                        Type1Convert_hstem(cffStack, ref nStems, ref firstStack);
                        break;

                    case 0x13: // hintmask
                        // The returned mask length is added to i so the mask bytes are not decoded
                        // as numbers or operators.
                        i += Type1Convert_hintmask(cffStack, ref nStems, ref firstStack);
						break;

                    case 0x14: //cntrmask
                        i += Type1Convert_cntrmask(cffStack, ref nStems, ref firstStack);
						break;

                    case 0x15: // Type 2 rmoveto {dxa dya}+ rmoveto
                        Convert_rmoveto(cffStack, glyph, ref firstStack);
                        break;

                    case 0x16: // hmoveto dx1 move
                        Convert_hmoveto(cffStack, glyph, ref firstStack);
                        break;

                    case 0x17:
                        Type1Convert_vstem(cffStack, ref nStems, ref firstStack);
                        break;

                    case 0x18: // rcurveline {<curveto>+ <lineto>+ ending with <curveto{6}>)+ <lineto>{2}}
                        Convert_rcurveline(cffStack, glyph);
                        break;

                    case 0x19: // rlinecurve {<lineto>+ <curveto>+ ending with <curveto>{2}}
                        Convert_rlinecurve(cffStack, glyph);
                        break;

                    case 0x1a: // vvcurveto dx1? {dya dxb dyb dyc}+
                        Convert_vvcurveto(cffStack, glyph);
                        break;

                    case 0x1b: // hhcurveto dy1? {dxa dxb dyb dxc}+
                        Convert_hhcurveto(cffStack, glyph);
                        break;

                    case 0x1d: // callgsubr
                        Convert_callgsubr(fdSelectIndex, cffStack, ref nStems, glyph);
                        break;

                    case 0x1e: // Type 2 vhcurveto {dy1 dx2 dy2 dx3 {dxa dxb dyb dyc dyd dxe dye dxf}∗ dyf?}
                        Convert_vhcurveto(cffStack, glyph);
                        break;

                    case 0x1f: // Type 2 hvcurveto {dx1 dx2 dy2 dy3 {dya dxb dyb dxc dxd dxe dye dyf}∗ dxf?}
                        Convert_hvcurveto(cffStack, glyph);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Hints add no geometry; only the stem count matters, because it sets the length of later
        /// hintmask and cntrmask data. An odd count on the first stack means a leading width, so
        /// for 5 operands one is dropped and the remaining 4 count as 2 stems.
        /// </summary>
        private void Type1Convert_hstem(CffStack cffStack, ref int nStems, ref bool firstStack)
        {
            if (firstStack && (cffStack.Count % 2) == 1)
            {
                cffStack.Shift(); // may have extra element at start
                firstStack = false;
            }

            while (cffStack.Count > 0)
            {
                nStems++;
                cffStack.Pop();
                cffStack.Pop();
            }
        }

        private void Type1Convert_vstem(CffStack cffStack, ref int nStems, ref bool firstStack)
        {
            if (firstStack && (cffStack.Count % 2) == 1)
            {
                cffStack.Shift(); // may have extra element at start
                firstStack = false;
            }
        
            while (cffStack.Count > 0)
            {
                nStems++;
                cffStack.Pop();
                cffStack.Pop();
            }
        }

        /// <summary>
        /// vmoveto takes one operand, so an even count on the first stack means a leading width:
        /// [w, dy] drops w and moves by (0, dy).
        /// </summary>
        private void Type1Convert_vmoveto(CffStack cffStack, FontOutline glyph, ref bool firstStack)
        {
            if (firstStack && cffStack.Count % 2 == 0)
            {
                cffStack.Shift(); // may have extra element at start
                firstStack = false;
            }
            
            double d1 = cffStack.Shift();

            glyph.Type2Rmoveto(0, d1);
            cffStack.Clear();
        }

        /// <summary>
        /// Operands still on the stack before a mask are counted as vertical stems. The mask has
        /// one bit per stem rounded up to whole bytes: 8 stems give (7 / 8) + 1 = 1 byte, 9 stems
        /// give 2, and 0 stems give 0.
        /// </summary>
        private int Type1Convert_hintmask(CffStack cffStack, ref int nStems, ref bool firstStack)
        {
            int nbytes = 0;

            // same action as vstem
            if (cffStack.Count > 0)
            {
                Type1Convert_vstem(cffStack, ref nStems, ref firstStack);
            }
            // skip mask bytes based on stem count
            if (nStems > 0)
            {
                nbytes = (nStems - 1) / 8 + 1;
            }
            cffStack.Clear();

            return nbytes;
        }

        /// <summary>
        /// Same stem accounting and mask length as hintmask; the mask bits themselves are skipped,
        /// not read.
        /// </summary>
        private int Type1Convert_cntrmask(CffStack cffStack, ref int nStems, ref bool firstStack)
        {
            int nbytes = 0;

            // same action as vstem
            if (cffStack.Count > 0)
            {
                Type1Convert_vstem(cffStack, ref nStems, ref firstStack);
            }
            // skip mask bytes based on stem count
            if (nStems > 0)
            {
                nbytes = (nStems - 1) / 8 + 1;
            }
            cffStack.Clear();

            return nbytes;
        }

        /// <summary>
        /// rmoveto takes two operands, so an odd count on the first stack means a leading width; dx
        /// and dy are the bottom two remaining operands, and anything above them is cleared.
        /// </summary>
        private void Convert_rmoveto(CffStack cffStack, FontOutline glyph, ref bool firstStack)
        {
            if (firstStack && cffStack.Count % 2 == 1)
            {
                cffStack.Shift(); // may have extra element at start
                firstStack = false;
            }

            double dx = cffStack.Shift();
            double dy = cffStack.Shift();

            glyph.Type2Rmoveto(dx, dy);

            cffStack.Clear();
        }

        /// <summary>
        /// One operand expected, so an even count on the first stack means a leading width, as in
        /// vmoveto.
        /// </summary>
        private void Convert_hmoveto(CffStack cffStack, FontOutline glyph, ref bool firstStack)
        {
            if (firstStack && cffStack.Count % 2 == 0) 
            {
                cffStack.Shift(); // may have extra element at start
                firstStack = false;
            }

            double dx = cffStack.Shift();

            glyph.Type2Rmoveto(dx, 0);

            cffStack.Clear();
        }

        /// <summary>
        /// Lines are drawn while at least 8 operands remain, which leaves the last 6 for the
        /// closing curve: 10 operands give two lines, then one curve.
        /// </summary>
        private void Convert_rlinecurve(CffStack cffStack, FontOutline glyph)
        {
            while(cffStack.Count >= 8)
            {
                double dxa = cffStack.Shift();
                double dya = cffStack.Shift();
                glyph.Type2Rlineto(dxa, dya);
            }

            double dxb = cffStack.Shift();
            double dyb = cffStack.Shift();
            double dxc = cffStack.Shift();
            double dyc = cffStack.Shift();
            double dxd = cffStack.Shift();
            double dyd = cffStack.Shift();
            glyph.Type2Rrcurveto (dxb, dyb, dxc, dyc, dxd, dyd);

            cffStack.Clear();
        }

        /// <summary>
        /// Curves are drawn while at least 8 operands remain, which leaves the last 2 for the
        /// closing line: 14 operands give two curves, then one line.
        /// </summary>
        private void Convert_rcurveline(CffStack cffStack, FontOutline glyph)
        {
            while(cffStack.Count - 2 >= 6)
            {
                double dxb = cffStack.Shift();
                double dyb = cffStack.Shift();
                double dxc = cffStack.Shift();
                double dyc = cffStack.Shift();
                double dxd = cffStack.Shift();
                double dyd = cffStack.Shift();
                glyph.Type2Rrcurveto (dxb, dyb, dxc, dyc, dxd, dyd);
            }

            double dxa = cffStack.Shift();
            double dya = cffStack.Shift();
            glyph.Type2Rlineto(dxa, dya);

            cffStack.Clear();
        }

        private void Convert_vvcurveto(CffStack cffStack, FontOutline glyph)
        {
            // The optional first dx applies only to the first curve; every curve ends vertically
            // (dxc = 0), and fewer than 4 leftover operands are dropped by Clear.
            double dx1 = 0.0;
            if (cffStack.Count % 2 == 1) // leading dx1 only with an odd argument count
            {
                dx1 = cffStack.Shift();
            }

            while (cffStack.Count >= 4)
            {
                double dya = cffStack.Shift();
                double dxb = cffStack.Shift();
                double dyb = cffStack.Shift();
                double dyc = cffStack.Shift();

                glyph.Type2Rrcurveto (dx1, dya, dxb, dyb, 0, dyc);
                dx1 = 0.0;
            }

            cffStack.Clear();
        }

        private void Convert_hhcurveto(CffStack cffStack, FontOutline glyph)
        {
            // The optional first dy applies only to the first curve; every curve ends horizontally
            // (dyc = 0).
            double dy1 = 0.0;
            if (cffStack.Count % 2 == 1) // leading dy1 only with an odd argument count
            {
                dy1 = cffStack.Shift();
            }

            while (cffStack.Count >= 4)
            {
                double dxa = cffStack.Shift();
                double dxb = cffStack.Shift();
                double dyb = cffStack.Shift();
                double dxc = cffStack.Shift();

                glyph.Type2Rrcurveto (dxa, dy1, dxb, dyb, dxc, 0);
                dy1 = 0.0;
            }

            cffStack.Clear();
        }

        private void Convert_vhcurveto(CffStack cffStack, FontOutline glyph)
        {
            // Counts of 4+8k or 5+8k start with a curve that leaves vertically; counts of 8k or
            // 8k+1 start with a curve pair. Any other count draws nothing and is cleared. C#
            // evaluates the Shift calls in an argument list from left to right, so operands are
            // taken in stack order.
            int pos = cffStack.Count;
            if ((pos - 4) % 8 == 0 || (pos - 4) % 8 == 1) 
            {
                double dy1 = 0;
                if (pos == 5)
                {
                    // With 5 operands, the top one is the extra final coordinate: [a, b, c, d, e]
                    // gives one curve (0, a, b, c, d, e).
                    dy1 = cffStack.Pop();
                }
                glyph.Type2Rrcurveto (0, cffStack.Shift(), cffStack.Shift(), cffStack.Shift(), cffStack.Shift(), dy1);

                while (cffStack.Count >= 8)
                {
                    glyph.Type2Rrcurveto (cffStack.Shift(), 0, cffStack.Shift(), cffStack.Shift(), 0, cffStack.Shift());
                    // The extra last operand exists only when exactly 5 remain before the final
                    // curve, as when 13 operands leave 5 after the first curve and one pair half.
                    dy1 = cffStack.Count == 5 ? cffStack.Pop(): 0;
                    glyph.Type2Rrcurveto (0, cffStack.Shift(), cffStack.Shift(), cffStack.Shift(), cffStack.Shift(), dy1);
                }
            } 
            else if (pos % 8 == 0 || pos % 8 == 1) 
            {
                while (cffStack.Count >= 8)
                {
                    glyph.Type2Rrcurveto (0, cffStack.Shift(), cffStack.Shift(), cffStack.Shift(), cffStack.Shift(), 0);
                    // Here the extra operand, when present, becomes the final x offset of the
                    // horizontal-ending curve: 9 operands give a curve of 4 operands, then pop the
                    // ninth as dxf.
                    double dxf = cffStack.Count == 5 ? cffStack.Pop() : 0;
                    glyph.Type2Rrcurveto (cffStack.Shift(), 0, cffStack.Shift(), cffStack.Shift(), dxf, cffStack.Shift());
                }
            }
            
            cffStack.Clear();
        }

        private void Convert_hvcurveto(CffStack cffStack, FontOutline glyph)
        {
            // Mirror of Convert_vhcurveto with the horizontal and vertical roles swapped: 4+8k or
            // 5+8k operands start with a curve that leaves horizontally, 8k or 8k+1 with a curve
            // pair, and any other count draws nothing.
            int pos = cffStack.Count;
            if ((pos - 4) % 8 == 0 || (pos - 4) % 8 == 1) 
            {
                double dx1 = 0;
                if (pos == 5)
                {
                    dx1 = cffStack.Pop();
                }
                glyph.Type2Rrcurveto (cffStack.Shift(), 0, cffStack.Shift(), cffStack.Shift(), dx1, cffStack.Shift());

                while (cffStack.Count >= 8)
                {
                    glyph.Type2Rrcurveto (0, cffStack.Shift(), cffStack.Shift(), cffStack.Shift(), cffStack.Shift(), 0);
                    dx1 = cffStack.Count == 5 ? cffStack.Pop() : 0;
                    glyph.Type2Rrcurveto (cffStack.Shift(), 0, cffStack.Shift(), cffStack.Shift(), dx1, cffStack.Shift());
                }
            } 
            else if (pos % 8 == 0 || pos % 8 == 1) 
            {
                while (cffStack.Count >= 8)
                {
                    glyph.Type2Rrcurveto (cffStack.Shift(), 0, cffStack.Shift(), cffStack.Shift(), 0, cffStack.Shift());
                    double dyf = cffStack.Count == 5 ? cffStack.Pop() : 0;
                    glyph.Type2Rrcurveto (0, cffStack.Shift(), cffStack.Shift(), cffStack.Shift(), cffStack.Shift(), dyf);
                }
            }
            
            cffStack.Clear();
        }

        private void Convert_hflex(CffStack cffStack, FontOutline glyph)
        {
            // Seven operands make two curves whose y movement cancels: with dy2 = 10, the first
            // curve rises 10 and the second falls 10, so the end stays on the starting y.
            double dx1 = cffStack.Shift();
            double dx2 = cffStack.Shift();
            double dy2 = cffStack.Shift();
            double dx3 = cffStack.Shift();
            double dx4 = cffStack.Shift();
            double dx5 = cffStack.Shift();
            double dx6 = cffStack.Shift();

            glyph.Type2Rrcurveto (dx1, 0.0, dx2, dy2, dx3, 0.0);
            glyph.Type2Rrcurveto (dx4, 0.0, dx5, -dy2, dx6, 0.0);

            cffStack.Clear();
        }

        private void Convert_flex(CffStack cffStack, FontOutline glyph)
        {
            // Twelve operands make two curves; any operand after the twelfth is discarded by
            // Clear.
            double dx1 = cffStack.Shift();
            double dy1 = cffStack.Shift();
            double dx2 = cffStack.Shift();
            double dy2 = cffStack.Shift();
            double dx3 = cffStack.Shift();
            double dy3 = cffStack.Shift();

            double dx4 = cffStack.Shift();
            double dy4 = cffStack.Shift();
            double dx5 = cffStack.Shift();
            double dy5 = cffStack.Shift();
            double dx6 = cffStack.Shift();
            double dy6 = cffStack.Shift();

            glyph.Type2Rrcurveto (dx1, dy1, dx2, dy2, dx3, dy3);
            glyph.Type2Rrcurveto (dx4, dy4, dx5, dy5, dx6, dy6);

            cffStack.Clear();
        }

        private void Convert_hflex1(CffStack cffStack, FontOutline glyph)
        {
            // The second curve's last dy is -(dy1 + dy2 + dy5), so the total y change is zero: dy1
            // = 5, dy2 = 3, dy5 = -2 give a final dy of -6.
            double dx1 = cffStack.Shift();
            double dy1 = cffStack.Shift();
            double dx2 = cffStack.Shift();
            double dy2 = cffStack.Shift();
            double dx3 = cffStack.Shift();

            double dx4 = cffStack.Shift();
            double dx5 = cffStack.Shift();
            double dy5 = cffStack.Shift();
            double dx6 = cffStack.Shift();

            glyph.Type2Rrcurveto (dx1, dy1, dx2, dy2, dx3, 0.0);
            glyph.Type2Rrcurveto (dx4, 0.0, dx5, dy5, dx6, -(dy1 + dy2 + dy5));

            cffStack.Clear();
        }

        /// <summary>
        /// Eleven operands: with sums dx = 100 and dy = 20, |dx| is larger, so the eleventh operand
        /// becomes dx6 and dy6 = -20. A tie falls to the else branch, where the operand becomes
        /// dy6.
        /// </summary>
        private void Convert_flex1(CffStack cffStack, FontOutline glyph)
        {
            double dx1 = cffStack.Shift();
            double dy1 = cffStack.Shift();
            double dx2 = cffStack.Shift();
            double dy2 = cffStack.Shift();
            double dx3 = cffStack.Shift();
            double dy3 = cffStack.Shift();
            double dx4 = cffStack.Shift();
            double dy4 = cffStack.Shift();
            double dx5 = cffStack.Shift();
            double dy5 = cffStack.Shift();

            double dx = dx1 + dx2 + dx3 + dx4 + dx5;
            double dy = dy1 + dy2 + dy3 + dy4 + dy5;

            // The last value becomes the final x or y depending on which total movement is larger.
            // The other coordinate is the negated total, so the curve ends on the level of the start point.
            double d6 = cffStack.Shift();

            double dx6 = 0.0;
            double dy6 = 0.0;
            
            if (Math.Abs(dx) > Math.Abs(dy))
            {
                dx6 = d6;
                dy6 = -dy;
            }
            else
            {
                dx6 = -dx;
                dy6 = d6;
            }

            glyph.Type2Rrcurveto (dx1, dy1, dx2, dy2, dx3, dy3);
            glyph.Type2Rrcurveto (dx4, dy4, dx5, dy5, dx6, dy6);

            cffStack.Clear();
        }

        /// <summary>
        /// GetSeacCharstrings runs even when inSeac is set, so it consumes operands on a nested
        /// endchar without expanding anything.
        /// </summary>
        private void Convert_endchar(int fdSelectIndex, CffStack cffStack, ref int nStems, FontOutline glyph)
        {
            byte[] accentCharstring, baseCharstring;
            double adx, ady;
            GetSeacCharstrings(cffStack, out accentCharstring, out baseCharstring, out adx, out ady);

            if (accentCharstring != null && baseCharstring != null && !inSeac)
            {
                // accented character: base glyph first, then the accent at its offset
                int savedDepth = subrDepth;
                // Each component starts at depth 0 and the caller's depth is restored in finally,
                // even if a component throws.
                inSeac = true;
                subrDepth = 0;
                try
                {
                    // The base glyph is drawn first, then SetOffset shifts the outline by (adx,
                    // ady) for the accent, which starts with a stem count of 0 because its hints
                    // are its own.
                    Convert(baseCharstring, fdSelectIndex, cffStack, ref nStems, glyph);
                    glyph.SetOffset(adx, ady);
                    nStems = 0;
                    subrDepth = 0;
                    Convert(accentCharstring, fdSelectIndex, cffStack, ref nStems, glyph);
                }
                finally
                {
                    inSeac = false;
                    subrDepth = savedDepth;
                }
            }
        }

        /// <summary>
        /// Gets the charstrings of the accent and the base character of an endchar with seac arguments.
        /// </summary>
        /// <param name="cffStack"></param>
        /// <param name="accentCharstring"></param>
        /// <param name="baseCharstring"></param>
        /// <param name="adx"></param>
        /// <param name="ady"></param>
        private void GetSeacCharstrings(CffStack cffStack, out byte[] accentCharstring, out byte[] baseCharstring, 
            out double adx, out double ady)
        {
            // Names stay empty unless found, which leaves both charstrings null so endchar does
            // nothing.
            int accentCode = 0;
            int baseCode = 0;
            string accentName = "";
            string baseName = "";
            accentCharstring = baseCharstring = null;
            adx = ady = 0.0;

            // Fewer than 4 operands means a plain endchar. With more, everything below the top
            // four is dropped: [w, 10, 20, b, a] gives adx 10, ady 20, base code b and accent code
            // a.
            if (cffStack.Count >= 4)
            {
                // drop the width, if any
                while (cffStack.Count >= 5)
                {
                    cffStack.Shift();
                }
                adx = cffStack.Shift();
                ady = cffStack.Shift();
                baseCode = (int)cffStack.Shift();
                accentCode = (int)cffStack.Shift();

                // The lookup expects table entries shaped as name*code| and takes the text between
                // the preceding '|' and the '*'. The leading '*' keeps a search for code 5 from
                // matching code 15.
                int pos = StandardStrings.GlyphCodeTable.IndexOf("*" + accentCode.ToString() + "|");
                if (pos != -1)
                {
                    int start = StandardStrings.GlyphCodeTable.LastIndexOf("|", pos);
                    accentName = StandardStrings.GlyphCodeTable.Substring(start + 1, pos - start - 1);
                }
                pos = StandardStrings.GlyphCodeTable.IndexOf("*" + baseCode.ToString() + "|");
                if (pos != -1)
                {
                    int start = StandardStrings.GlyphCodeTable.LastIndexOf("|", pos);
                    baseName = StandardStrings.GlyphCodeTable.Substring(start + 1, pos - start - 1);
                }

                // Both names must resolve; the fd index returned for the components is discarded,
                // and the outer fdSelectIndex is used when converting them.
                if (accentName.Length > 0 && baseName.Length > 0)
                {
                    int fdIndex = 0;
                    accentCharstring = cffParser.GetCharstring(accentName, out fdIndex);
                    baseCharstring = cffParser.GetCharstring(baseName, out fdIndex);
                }
            }
        }

        /// <summary>
        /// The subroutine number is popped even when the call is skipped for a missing subroutine
        /// or full depth; subrDepth is decremented in finally, so an exception inside the body
        /// still unwinds the count.
        /// </summary>
        private void Convert_callsubr(int fdSelectIndex, 
            CffStack cffStack, 
            ref int nStems, FontOutline glyph)
        {
            int v1 = (int)cffStack.Pop();

            byte[] subrdata = cffParser.GetSubrs(fdSelectIndex, v1, true);
            if (subrdata != null && subrDepth < MaxSubrNesting)
            {
                subrDepth++;
                try
                {
                    Convert(subrdata, fdSelectIndex, cffStack, ref nStems, glyph);
                }
                finally
                {
                    subrDepth--;
                }
            }
        }

        /// <summary>
        /// Same depth rule as callsubr, but the subroutine comes from the global table, so no
        /// fdSelectIndex selects it; fdSelectIndex is still passed on for local calls made from
        /// inside.
        /// </summary>
        private void Convert_callgsubr(int fdSelectIndex, 
            CffStack cffStack, 
            ref int nStems, FontOutline glyph)
        {
            int v1 = (int)cffStack.Pop();

            byte[] subrdata = cffParser.GetSubrs(v1, true);
            if (subrdata != null && subrDepth < MaxSubrNesting)
            {
                subrDepth++;
                try
                {
                    Convert(subrdata, fdSelectIndex, cffStack, ref nStems, glyph);
                }
                finally
                {
                    subrDepth--;
                }
            }
        }

        #region Stack convert routines

        /// <summary>
        /// rlineto
        /// </summary>
        /// <param name="cffStack"></param>
        /// <param name="outlines"></param>
        private void Convert_rlineto (CffStack cffStack, FontOutline outlines)
        {
            // Pairs are consumed from the bottom; an odd leftover operand is discarded by Clear.
            while (cffStack.Count >= 2)
            {
                double x = cffStack.Shift();
                double y = cffStack.Shift();

                outlines.Type2Rlineto (x, y);
            }

            cffStack.Clear();
        }

        /// <summary>
        /// hlineto
        /// </summary>
        /// <param name="cffStack"></param>
        /// <param name="outlines"></param>
        private void Convert_hlineto(CffStack cffStack, FontOutline outlines)
        {
            // Lines alternate horizontal and vertical, starting horizontal in both branches: [10,
            // 20, 30] gives (10, 0), (0, 20), (30, 0). The stack is emptied by the loops, not by
            // Clear.
            if (cffStack.Count % 2 == 1)
            {
                double x = cffStack.Shift();
                outlines.Type2Rlineto(x, 0);
                while (cffStack.Count > 0)
                {
                    double y = cffStack.Shift();
                    outlines.Type2Rlineto(0, y);
                    x = cffStack.Shift();
                    outlines.Type2Rlineto(x, 0);
                }
            }
            else
            {
                while (cffStack.Count > 0)
                {
                    double x = cffStack.Shift();
                    outlines.Type2Rlineto(x, 0);
                    double y = cffStack.Shift();
                    outlines.Type2Rlineto(0, y);
                }
            }
        }

        /// <summary>
        /// vlineto
        /// </summary>
        /// <param name="cffStack"></param>
        /// <param name="outlines"></param>
        private void Convert_vlineto(CffStack cffStack, FontOutline outlines)
        {
            // Mirror of hlineto, starting vertical: [10, 20, 30] gives (0, 10), (20, 0), (0, 30).
            if (cffStack.Count % 2 == 1)
            {
                double y = cffStack.Shift();
                outlines.Type2Rlineto(0, y);
                while (cffStack.Count > 0)
                {
                    double x = cffStack.Shift();
                    outlines.Type2Rlineto(x, 0);
                    y = cffStack.Shift();
                    outlines.Type2Rlineto(0, y);
                }
            }
            else
            {
                while (cffStack.Count > 0)
                {
                    double y = cffStack.Shift();
                    outlines.Type2Rlineto(0, y);
                    double x = cffStack.Shift();
                    outlines.Type2Rlineto(x, 0);
                }
            }
        }

        /// <summary>
        /// rrcurveto
        /// </summary>
        /// <param name="cffStack"></param>
        /// <param name="outlines"></param>
        private void Convert_rrcurveto(CffStack cffStack, FontOutline outlines)
        {
            // Each curve takes six operands from the bottom; fewer than six leftover are dropped.
            while (cffStack.Count >= 6)
            { 
                double dxb = cffStack.Shift();
                double dyb = cffStack.Shift();
                double dxc = cffStack.Shift();
                double dyc = cffStack.Shift();
                double dxd = cffStack.Shift();
                double dyd = cffStack.Shift();

                outlines.Type2Rrcurveto (dxb, dyb, dxc, dyc, dxd, dyd);
            }

            cffStack.Clear();
        }

        #endregion

        #region Operators

        /// <summary>
        /// Pushes 1 only when both popped values are nonzero, otherwise 0.
        /// </summary>
        private void Convert_and(CffStack cffStack)
        {
            double n1 = cffStack.Pop();
            double n2 = cffStack.Pop();

            if (n2 != 0 && n1 != 0)
            {
                cffStack.Push(1);
            }
            else
            {
                cffStack.Push(0);
            }
        }

        /// <summary>
        /// Pushes 1 when either popped value is nonzero.
        /// </summary>
        private void Convert_or(CffStack cffStack)
        {
            double n1 = cffStack.Pop();
            double n2 = cffStack.Pop();

            if (n2 != 0 || n1 != 0)
            {
                cffStack.Push(1);
            }
            else
            {
                cffStack.Push(0);
            }
        }

        /// <summary>
        /// Pushes 1 for 0 and 0 for any other value.
        /// </summary>
        private void Convert_not(CffStack cffStack)
        {
            double n1 = cffStack.Pop();

            if (n1 == 0)
            {
                cffStack.Push(1);
            }
            else
            {
                cffStack.Push(0);
            }
        }

        /// <summary>
        /// Exact double equality decides between 1 and 0.
        /// </summary>
        private void Convert_eq(CffStack cffStack)
        {
            double num2 = cffStack.Pop();
            double num1 = cffStack.Pop();

            if (num1 == num2)
            {
                cffStack.Push(1);
            }
            else
            {
                cffStack.Push(0);
            }
        }

        /// <summary>
        /// Operands are pushed as s1 s2 v1 v2: s1 = 5, s2 = 7, v1 = 1, v2 = 2 leave 5, because 1
        /// &lt;= 2.
        /// </summary>
        private void Convert_ifelse(CffStack cffStack)
        {
            double v2 = cffStack.Pop();
            double v1 = cffStack.Pop();
            double s2 = cffStack.Pop();
            double s1 = cffStack.Pop();

            if (v1 <= v2)
            {
                cffStack.Push(s1);
            }
            else
            {
                cffStack.Push(s2);
            }
        }

        /// <summary>
        /// Stack order is value then index; an index outside 0 to 31 drops the value, though both
        /// operands are still consumed.
        /// </summary>
        private void Convert_put(CffStack cffStack)
        {
            int i = (int) cffStack.Pop();
            double v = cffStack.Pop();

            if (i >= 0 && i < transientArray.Length)
            {
                transientArray[i] = v;
            }
        }

        /// <summary>
        /// An out-of-range index pushes nothing, so the stack ends one entry shorter than a
        /// successful get would leave it.
        /// </summary>
        private void Convert_get(CffStack cffStack)
        {
            int i = (int) cffStack.Pop();

            if (i >= 0 && i < transientArray.Length)
            {
                cffStack.Push(transientArray[i]);
            }
        }

        private void Convert_abs(CffStack cffStack)
        {
            double num1 = cffStack.Pop();
            cffStack.Push(System.Math.Abs(num1));
        }

        private void Convert_add(CffStack cffStack)
        {
            double num2 = cffStack.Pop();
            double num1 = cffStack.Pop();
            cffStack.Push(num1 + num2);
        }

        private void Convert_sub(CffStack cffStack)
        {
            double num2 = cffStack.Pop();
            double num1 = cffStack.Pop();
            cffStack.Push(num1 - num2);
        }

        /// <summary>
        /// A zero divisor yields 0 rather than infinity or NaN, which keeps later coordinates
        /// finite.
        /// </summary>
        private void Convert_div(CffStack cffStack)
        {
            double num2 = cffStack.Pop();
            double num1 = cffStack.Pop();
            if (num2 == 0)
            {
                cffStack.Push(0);
                return;
            }
            cffStack.Push(num1 / num2);
        }

        private void Convert_neg(CffStack cffStack)
        {
            double num1 = cffStack.Pop();
            cffStack.Push(-num1);
        }

        private void Convert_random(CffStack cffStack)
        {
            // A new Random is created on every call; the value is rounded to float and 0 is
            // replaced by 1, so results lie in (0, 1].
            System.Random random = new Random();
            double num1 = (float)random.NextDouble();
            if (num1 == 0)
            {
                num1 = 1;
            }
            cffStack.Push(num1);
        }

        private void Convert_mul(CffStack cffStack)
        {
            double num2 = cffStack.Pop();
            double num1 = cffStack.Pop();
            cffStack.Push(num1 * num2);
        }

        private void Convert_sqrt(CffStack cffStack)
        {
            double num1 = cffStack.Pop();
            // Negative inputs are clamped to 0, so the result is never NaN; it is rounded to float
            // precision.
            if (num1 < 0)
            {
                num1 = 0;
            }

            cffStack.Push((float)System.Math.Sqrt(num1));
        }

        private void Convert_drop(CffStack cffStack)
        {
            cffStack.Pop();
        }

        private void Convert_exch(CffStack cffStack)
        {
            // Swaps the top two entries.
            double s1 = cffStack.Pop();
            double s2 = cffStack.Pop();
            cffStack.Push(s1);
            cffStack.Push(s2);
        }

        private void Convert_index(CffStack cffStack)
        {
            // The index is popped before Count is read, so it does not count itself; a negative or
            // too-large index is treated as 0.
            int i = (int) cffStack.Pop();
            if (i < 0 || i >= cffStack.Count)
            {
                i = 0;
            }

            cffStack.Push(cffStack.Get(cffStack.Count - i - 1));
        }

        private void Convert_roll(CffStack cffStack)
        {
            // The shift amount j is on top and the element count i beneath it; when i is not
            // positive, both are consumed and nothing moves.
            int j = (int) cffStack.Pop();
            int i = (int) cffStack.Pop();

            if (i > 0)
            {
                cffStack.Roll(i, j);
            }
        }

        private void Convert_dup(CffStack cffStack)
        {
            // Pushes a second copy of the top value.
            cffStack.Push(cffStack.Peek());
        }

        #endregion
    }
}
