/*
 * Supplies advance widths and glyph outlines for a TrueType font read through a parser, turning
 * character codes or glyph names into glyph indices through the font's character maps and then
 * into paths. Character lookups try the (3,1) map and fall back to (1,0). Name lookups go through
 * a longer chain in pdfrender4net_symbol00(string), which depends on the symbolic flag, the base
 * encoding and the differences array. Each glyph is drawn by BuildOutlinePath, and
 * BuildCompositePath feeds it every component of a composite glyph under an affine transform.
 * Finished paths are memoized in the pt table, and cej() converts them when a GDI+ path is wanted.
 */
using System;
using System.Collections;
using System.Drawing.Drawing2D;
using CharacterMap = pdfrender4net_symbol00.pdfrender4net_symbol061;
using FontBase = pdfrender4net_symbol04.pdfrender4net_symbol031;
using FontEncoding = pdfrender4net_symbol05.pdfrender4net_symbol02;
using GlyphData = pdfrender4net_symbol06.pdfrender4net_symbol001;
using GlyphNames = pdfrender4net_symbol00.pdfrender4net_symbol05;
using GlyphTransform = pdfrender4net_symbol02.pdfrender4net_symbol03;
using PDFPath = GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol071;
using TrueTypeParser = pdfrender4net_symbol02.pdfrender4net_symbol061;

namespace pdfrender4net_symbol07
{
    using GlyphComponent = pdfrender4net_symbol011.pdfrender4net_symbol02;
    using GlyphPoint = pdfrender4net_symbol011.pdfrender4net_symbol01;

	/// <summary>
	/// Font whose glyph indices, widths and outlines all come from the TrueType parser given at
	/// construction; the parameterless constructor leaves the parser null, so every member that
	/// reads it needs the two-argument form or a parser set elsewhere.
	/// </summary>
	internal class pdfrender4net_symbol051:FontBase
	{
        /// <summary>
        /// Lock object used only by pdfrender4net_symbol02; the other lookup methods read and write
        /// the caches without it.
        /// </summary>
        private object syncRoot;
        private TrueTypeParser parser;
        /// <summary>
        /// When true, name lookup first matches the low byte of the character codes in the (3,0),
        /// (1,0) and (3,1) maps before trying ordinary name resolution.
        /// </summary>
        private bool symbolic;
        /// <summary>
        /// Glyph names indexed by character code, consulted only when the base encoding is
        /// CustomEncoding; the position of a name in this array is taken as its code.
        /// </summary>
        private string[] differences;

        public pdfrender4net_symbol051()
		{
			// Path cache shared by all four path getters, keyed either by the raw glyph name or by
			// "UNICODE:" plus the character, and holding either GraphicsPath or PDFPath values.
			this.pt= new Hashtable();
            this.pu = new Hashtable();
			this.px=1;
            this.syncRoot = new object();
		}

        public pdfrender4net_symbol051(TrueTypeParser parser, int flags)
            : this()
        {
            this.parser = parser;
            // Only the bit with value 4 is tested, so for example flags 36 (32 + 4) mark the font
            // symbolic and flags 32 do not.
            this.symbolic = ((flags & 4) == 4);
            this.syncRoot = new object();
        }

        internal bool IsSymbolic
        {
            set { this.symbolic = value; }
            get { return this.symbolic; }
        }

        internal string[] Differences
        {
            set { this.differences = value; }
            get { return this.differences; }
        }

        /// <summary>
        /// Scale from font units to a 1000-unit text space: 1000 divided by the parser's sl value,
        /// so an sl of 2048 gives 0.48828125, which is also the value used when that parser object
        /// is null.
        /// </summary>
        public override double pdfrender4net_symbol08
        {
            get 
            {
                if (this.parser.pdfrender4net_symbol00() != null)
                    return 1000f / this.parser.pdfrender4net_symbol00().sl;
                else
                    return 0.48828125;
            }
        }

        /// <summary>
        /// Builds a 256-entry width table for a simple font from glyph names indexed by character
        /// code; names must hold at least 256 entries, and any name cea cannot resolve (negative
        /// result) leaves its slot at 0.
        /// </summary>
        public double[] cec(string[] names)
        {
            double[] widths = new double[256];

            for (int i = 0; i < widths.Length; i++)
            {
                int index = this.parser.cea(names[i]);
                if (index >= 0)
                    widths[i] = this.parser.pdfrender4net_symbol00(index);
            }

            return widths;
        }


		/// <summary>
		/// Width by glyph index; an index past the end of the width array is clamped to the last
		/// entry, so with 100 widths an index of 250 reads entry 99. The index must be non-negative
		/// and the array non-empty.
		/// </summary>
		public override double pdfrender4net_symbol04(int iArg)
		{
			// get width
			double width=0;
			if(iArg>=parser.pdfrender4net_symbol00().pdfrender4net_symbol00.Length)
				iArg=parser.pdfrender4net_symbol00().pdfrender4net_symbol00.Length-1;
			width=parser.pdfrender4net_symbol00().pdfrender4net_symbol00[iArg];
			return width;
		}

		/// <summary>
		/// Width by character: the code is searched linearly in the (3,1) map's code array tg, and
		/// the parallel entry of th gives the glyph index. Unlike the path lookups there is no
		/// (1,0) fallback, so a missing map or an unmapped code yields 0.
		/// </summary>
		public override double pdfrender4net_symbol05(char code)
		{
			// get width
			double width=0;
			CharacterMap cmap=parser.pdfrender4net_symbol00((ushort)3,(ushort)1);
			if(cmap!=null)
			{
				int pos=Array.IndexOf(cmap.tg,(ushort)code);
				if(pos!=-1)
				{
					int index=cmap.th[pos];
					if(index>=parser.pdfrender4net_symbol00().pdfrender4net_symbol00.Length)
						index=parser.pdfrender4net_symbol00().pdfrender4net_symbol00.Length-1;
					width=parser.pdfrender4net_symbol00().pdfrender4net_symbol00[(int)index];
				}
			}
			return width;
		}

		/// <summary>
		/// GDI+ outline for a character, built the same way as pdfrender4net_symbol07 and then
		/// converted with cej(). This method and pdfrender4net_symbol07 store under the same
		/// "UNICODE:" key, so the entry holds whichever path type was stored last, and a lookup for
		/// the other type misses and rebuilds it.
		/// </summary>
		public override GraphicsPath pdfrender4net_symbol06(char code)
		{
			int index=-1;
            GraphicsPath path = pt["UNICODE:" + code.ToString()] as GraphicsPath;
			if(path==null)
			{
				// get pattern
				CharacterMap cmap=parser.pdfrender4net_symbol00((ushort)3,(ushort)1);
				if(cmap!=null)
				{
					int pos=Array.IndexOf(cmap.tg,(ushort)code);
					if(pos!=-1)
						index=cmap.th[pos];
					else
					{
						// try MacRoman mapping
						cmap=parser.pdfrender4net_symbol00((ushort)1,(ushort)0);
						if(cmap!=null)
						{
							pos=Array.IndexOf(cmap.tg,(ushort)code);
							if(pos!=-1)
								index=cmap.th[pos];
						}
					}
				}
				if(index!=-1)
				{
                    PDFPath garsalixPath = null;
					GlyphData glyph=parser.ceb(index);
					if(glyph!=null)
					{
						// A value of 0 in this field selects the composite route, which assembles
						// the glyph from its component list; any other value draws the glyph's own
						// contours.
						if(glyph.pdfrender4net_symbol00==0)
						{
							double dx=0;
							// Characters 237 and 252 match the names iacute and udieresis handled
							// in pdfrender4net_symbol00(string); for the named font families every
							// component after the first is moved 283 font units left.
							if((code==(char)237)&&(parser.pdfrender4net_symbol00().ToLower().IndexOf("arial")!=-1))
								dx=-283;
							if((code==(char)252)&&(parser.pdfrender4net_symbol00().ToLower().IndexOf("baskerville")!=-1))
								dx=-283;
							garsalixPath = this.BuildCompositePath(glyph,dx);
						}
						else
							garsalixPath = this.BuildOutlinePath(glyph, null, null);
					}
					// Only a built path is converted and cached; an unresolved character is looked
					// up again on every call.
					if(garsalixPath!=null)
					{
                        path = garsalixPath.cej();
                        this.pt["UNICODE:" + code.ToString()] = path;
					}
				}
			}
            return path;
		}

		/// <summary>
		/// GDI+ outline for a glyph name, cached under the bare name; on a miss the name is
		/// resolved by pdfrender4net_symbol00(string) and the result converted with cej().
		/// </summary>
		public override GraphicsPath pdfrender4net_symbol01(string name)
		{
            GraphicsPath path = this.pt[name] as GraphicsPath;
			if(path==null)
			{
                PDFPath garsalixPath = this.pdfrender4net_symbol00(name);

				if(garsalixPath!=null)
				{
                    path = garsalixPath.cej();
					this.pt[name]=path;
				}
			}
			return path;
		}

        /// <summary>
        /// Same lookup as pdfrender4net_symbol06 but returns and caches the PDFPath itself, without
        /// conversion.
        /// </summary>
        public override PDFPath pdfrender4net_symbol07(char code)
        {
            int index = -1;
            PDFPath path = pt["UNICODE:" + code.ToString()] as PDFPath;
            if (path == null)
            {
                // get pattern
                CharacterMap cmap = parser.pdfrender4net_symbol00((ushort)3, (ushort)1);
                if (cmap != null)
                {
                    int pos = Array.IndexOf(cmap.tg, (ushort)code);
                    if (pos != -1)
                        index = cmap.th[pos];
                    else
                    {
                        // try MacRoman mapping
                        cmap = parser.pdfrender4net_symbol00((ushort)1, (ushort)0);
                        if (cmap != null)
                        {
                            pos = Array.IndexOf(cmap.tg, (ushort)code);
                            if (pos != -1)
                                index = cmap.th[pos];
                        }
                    }
                }
                if (index != -1)
                {
                    GlyphData glyph = parser.ceb(index);
                    if (glyph != null)
                    {
                        if (glyph.pdfrender4net_symbol00 == 0)
                        {
                            double dx = 0;
                            if ((code == (char)237) && (parser.pdfrender4net_symbol00().ToLower().IndexOf("arial") != -1))
                                dx = -283;
                            if ((code == (char)252) && (parser.pdfrender4net_symbol00().ToLower().IndexOf("baskerville") != -1))
                                dx = -283;
                            path = this.BuildCompositePath(glyph, dx);
                        }
                        else
                            path = this.BuildOutlinePath(glyph, null, null);
                    }
                    if (path != null)
                    {
                        this.pt["UNICODE:" + code.ToString()] = path;
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// Name lookup that holds syncRoot across the cache check, the build and the insert, so
        /// concurrent callers of this method do not build and store the same name twice.
        /// </summary>
        public override PDFPath pdfrender4net_symbol02(string name)
        {
            PDFPath path;
            lock (this.syncRoot)
            {
                path = this.pt[name] as PDFPath;
                if (path == null)
                {
                    path = this.pdfrender4net_symbol00(name);

                    if (path != null)
                    {
                        this.pt[name] = path;
                    }
                }
                return path;
            }
        }

        /// <summary>
        /// On a miss the name is resolved through pdfrender4net_symbol00(string), and a built path
        /// is stored in pt.
        /// </summary>
        public override PDFPath pdfrender4net_symbol03(string name)
        {
            PDFPath path = this.pu[name] as PDFPath;
            if (path == null)
            {
                path = this.pdfrender4net_symbol00(name);

                if (path != null)
                {
                    this.pt[name] = path;
                }
            }
            return path;
        }

        /// <summary>
        /// Resolves a glyph name to a glyph index through a chain of fallbacks, each tried only
        /// while parsed is false, then builds the outline. Returns null for ".notdef", when the
        /// parser value checked below is not positive, or when no glyph data is found.
        /// </summary>
        public PDFPath pdfrender4net_symbol00(string name)
        {
            PDFPath path = null;
            if (name != ".notdef" && this.parser.pdfrender4net_symbol00() > 0)
            {
                int index = -1;
                bool isCID2GID = false;
                // "GID:n" and "CID2GID:n" carry a number directly; for example "CID2GID:42" gives
                // index 42 and makes the symbolic branch below skip its map searches.
                if (name.StartsWith("GID:"))
                    index = Int32.Parse(name.Substring(4));
                else if (name.StartsWith("CID2GID:"))
                {
                    index = Int32.Parse(name.Substring(8));
                    isCID2GID = true;
                }
                // Any positive index counts as resolved only under Identity-H encoding, where the
                // name already carries the glyph index. With any other encoding the index must
                // still go through a character map.
                bool parsed = index > 0 && base.py == FontEncoding.IdentityHEncoding;
                // treat as symbolic TrueType font
                if (symbolic && !isCID2GID)
                {
                    // For "GID:" or "CID:" names only the low byte of each map code is compared
                    // with the number, so a code such as 0xF041 matches "CID:65" (0x41 is 65) and
                    // a number above 255 never matches.
                    if (!parsed)
                    {
                        // find windows symbol
                        CharacterMap cmap = this.parser.pdfrender4net_symbol00((ushort)3, (ushort)0);
                        if (cmap != null)
                        {
                            if (name.StartsWith("GID:") || name.StartsWith("CID:"))
                            {
                                int gid = Int32.Parse(name.Substring(4));
                                for (int i = 0; i < cmap.tg.Length; i++)
                                {
                                    if ((cmap.tg[i] & 0xFF) == gid)
                                    {
                                        index = cmap.th[i];
                                        parsed = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Same low-byte search, repeated on the (1,0) map when the (3,0) map is
                    // missing or has no match.
                    if (!parsed)
                    {
                        // find Mac Roman
                        CharacterMap cmap = this.parser.pdfrender4net_symbol00((ushort)1, (ushort)0);
                        if (cmap != null)
                        {
                            if (name.StartsWith("GID:") || name.StartsWith("CID:"))
                            {
                                int gid = Int32.Parse(name.Substring(4));
                                for (int i = 0; i < cmap.tg.Length; i++)
                                {
                                    if ((cmap.tg[i] & 0xFF) == gid)
                                    {
                                        index = cmap.th[i];
                                        parsed = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Last symbolic attempt, using the (3,1) map with the same low-byte
                    // comparison.
                    if (!parsed)
                    {
                        // find windows unicode
                        CharacterMap cmap = this.parser.pdfrender4net_symbol00((ushort)3, (ushort)1);
                        if (cmap != null)
                        {
                            if (name.StartsWith("GID:") || name.StartsWith("CID:"))
                            {
                                int gid = Int32.Parse(name.Substring(4));
                                for (int i = 0; i < cmap.tg.Length; i++)
                                {
                                    if ((cmap.tg[i] & 0xFF) == gid)
                                    {
                                        index = cmap.th[i];
                                        parsed = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Non-symbolic route, also reached when the symbolic searches fail: cdq turns the
                // name into a code, and 0 means no result. Only then is the number after "GID:" or
                // "CID:" used as the code, and this time it must equal a map code exactly.
                if (!parsed)
                {
                    // find windows unicode
                    CharacterMap cmap = this.parser.pdfrender4net_symbol00((ushort)3, (ushort)1);
                    if (cmap != null)
                    {
                        int code = GlyphNames.cdq(name);
                        if (code == 0)
                        {
                            if (name.StartsWith("GID:") || name.StartsWith("CID:"))
                                code = Int32.Parse(name.Substring(4));
                        }
                        for (int i = 0; i < cmap.tg.Length; i++)
                        {
                            if (cmap.tg[i] == code)
                            {
                                index = cmap.th[i];
                                parsed = true;
                                break;
                            }
                        }
                    }
                }
                // Mac route: the character code comes either from the position of the name in
                // differences, or from its position in the rl name list, remapped through the
                // MacExpert or MacRoman table when that is the base encoding. For any other
                // encoding the rl position is used unchanged.
                if (!parsed)
                {
                    // find mac roman
                    CharacterMap cmap = this.parser.pdfrender4net_symbol00((ushort)1, (ushort)0);
                    if (cmap != null)
                    {
                        //find index for name using encoding difference
                        int code = -1;
                        if (base.py == FontEncoding.CustomEncoding)
                            code = Array.IndexOf(this.differences, name);
                        else
                        {
                            code = Array.IndexOf(GlyphNames.rl, name);
                            if (code >= 0)
                            {
                                if (base.py == FontEncoding.MacExpertEncoding)
                                    code = GlyphNames.pdfrender4net_symbol02[code];
                                else if (base.py == FontEncoding.MacRomanEncoding)
                                    code = GlyphNames.ro[code];
                            };
                        }
                        if (code >= 0)
                        {
                            // The code must be smaller than the length of the glyph-index array th
                            // before it is searched for in the code array tg.
                            if (code < cmap.th.Length)
                            {
                                int pos = Array.IndexOf(cmap.tg, (ushort)code);
                                if (pos != -1)
                                {
                                    index = cmap.th[pos];
                                    parsed = true;
                                }
                            }
                        }
                    }
                }
                // Falls back to the parser's own name lookup, but only when its te array is
                // non-empty; a result of 0 is not accepted.
                if (!parsed && this.parser.pdfrender4net_symbol00() != null)
                {
                    if (this.parser.pdfrender4net_symbol00().te.Length > 0)
                    {
                        int ind = this.parser.cea(name);
                        if (ind > 0)
                        {
                            index = ind;
                            parsed = true;
                        }
                    }
                }
                // Names such as "g123" yield index 123 from the digits onward; "glyph12" yields
                // 12. If the remainder is not a plain number, as in "g1a", the parse fails
                // silently and the index keeps its earlier value.
                if (!parsed && name.StartsWith("g"))
                {
                    int nPos = name.IndexOfAny(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
                    if (nPos != -1)
                    {
                        string num = name.Substring(nPos);
                        try
                        {
                            index = Int32.Parse(num);
                        }
                        catch
                        {
                        }
                    }
                }

                // Even when no step marked the name resolved, the index from a "GID:" or
                // "CID2GID:" prefix, or the g-number, is passed on as it stands; otherwise it is
                // still -1 here.
                GlyphData glyph = parser.ceb(index);
                if (glyph != null)
                {
                    if (glyph.pdfrender4net_symbol00 == 0)
                    {
                        double dx = 0;
                        if ((name == "iacute") && (parser.pdfrender4net_symbol00().ToLower().IndexOf("arial") != -1))
                            dx = -283;
                        if ((name == "udieresis") && (parser.pdfrender4net_symbol00().ToLower().IndexOf("baskerville") != -1))
                            dx = -283;
                        path = this.BuildCompositePath(glyph, dx);
                    }
                    else
                        path = this.BuildOutlinePath(glyph, null, null);
                }
            }
            return path;

        }

        /// <summary>
        /// Draws a simple glyph's contours into path, creating one if none is passed, so that
        /// composite components accumulate in a single path. sy holds the points, bit 0 of sz marks
        /// on-curve points, and sx holds the index of each contour's last point. Consecutive
        /// off-curve points get an implied on-curve point at their midpoint, for example controls
        /// (0,0) and (100,0) imply (50,0).
        /// </summary>
        private PDFPath BuildOutlinePath(GlyphData glyph, PDFPath path, GlyphTransform transform)
        {
            if (path == null)
                path = new PDFPath();
            if (glyph.sy != null)
            {
                System.Collections.ArrayList pointStackCached = new System.Collections.ArrayList();
                System.Collections.ArrayList pointStackComponent = new System.Collections.ArrayList();

                int cnt = glyph.sy.Length;

                // start is true until a contour's first on-curve point is found; componentLast
                // keeps that point so the contour can be closed back to it.
                bool start = true;
                int whichComponent = 0;

                GlyphPoint componentLast = new GlyphPoint();
                for (int i = 0; i < cnt; i++)
                {
                    // this point IS the start point at contourstart
                    if (start)
                    {
                        // Off-curve points that come before the first on-curve point are held in
                        // pointStackComponent and replayed at the end of the contour, because the
                        // moveTo has to be an on-curve point.
                        if ((glyph.sz[i] & 1) == 0)
                            pointStackComponent.Add(this.TransformPoint(glyph.sy[i], transform));
                        else
                        {
                            GlyphPoint p = this.TransformPoint(glyph.sy[i], transform);
                            path.pdfrender4net_symbol00(p.pdfrender4net_symbol00(), p.bqg());
                            componentLast = p;
                            start = false;
                        }
                    }
                    else
                    {
                        if ((glyph.sz[i] & 1) == 0)
                        {
                            // off-curve
                            pointStackCached.Add(this.TransformPoint(glyph.sy[i], transform));
                        }
                        else
                        {
                            // Each pending off-curve point except the last becomes a quadratic
                            // segment ending at the midpoint with its successor; the last one
                            // controls the segment ending at this on-curve point.
                            if (pointStackCached.Count > 0)
                            {
                                for (int j = 0; j < pointStackCached.Count - 1; j++)
                                {
                                    GlyphPoint p1 = (GlyphPoint)pointStackCached[j];
                                    GlyphPoint p2 = (GlyphPoint)pointStackCached[j + 1];
                                    path.pdfrender4net_symbol02(p1.pdfrender4net_symbol00(), p1.bqg(),
                                        p1.pdfrender4net_symbol00() + (p2.pdfrender4net_symbol00() - p1.pdfrender4net_symbol00()) / 2d,
                                        p1.bqg() + (p2.bqg() - p1.bqg()) / 2d);
                                }
                                GlyphPoint p = (GlyphPoint)pointStackCached[pointStackCached.Count - 1];
                                GlyphPoint pxy = this.TransformPoint(glyph.sy[i], transform);
                                path.pdfrender4net_symbol02(p.pdfrender4net_symbol00(), p.bqg(),
                                    pxy.pdfrender4net_symbol00(), pxy.bqg());
                                pointStackCached.Clear();
                            }
                            else
                            {
                                // With no pending control points, two on-curve points are joined
                                // by a straight line.
                                GlyphPoint pnt = this.TransformPoint(glyph.sy[i], transform);
                                path.pdfrender4net_symbol01(pnt.pdfrender4net_symbol00(), pnt.bqg());
                            }
                        }
                    }

                    // End of the current contour: the deferred leading off-curve points are
                    // appended after any trailing ones, and the curve chain is closed onto
                    // componentLast.
                    if (i == glyph.sx[whichComponent])
                    {
                        whichComponent++;
                        for (int j = 0; j < pointStackComponent.Count; j++)
                        {
                            pointStackCached.Add(pointStackComponent[j]);
                        }
                        pointStackComponent.Clear();

                        if (pointStackCached.Count > 0)
                        {
                            for (int j = 0; j < pointStackCached.Count - 1; j++)
                            {
                                GlyphPoint p1 = (GlyphPoint)pointStackCached[j];
                                GlyphPoint p2 = (GlyphPoint)pointStackCached[j + 1];
                                path.pdfrender4net_symbol02(p1.pdfrender4net_symbol00(), p1.bqg(),
                                    p1.pdfrender4net_symbol00() + (p2.pdfrender4net_symbol00() - p1.pdfrender4net_symbol00()) / 2d,
                                    p1.bqg() + (p2.bqg() - p1.bqg()) / 2d);
                            }
                            GlyphPoint p1xy = (GlyphPoint)pointStackCached[pointStackCached.Count - 1];
                            path.pdfrender4net_symbol02(p1xy.pdfrender4net_symbol00(), p1xy.bqg(),
                                componentLast.pdfrender4net_symbol00(), componentLast.bqg());
                            pointStackCached.Clear();
                        }
                        else
                        {
                            // With no control points to close over, a line is drawn to the
                            // contour's final point, which the same iteration has already reached.
                            GlyphPoint pnt = this.TransformPoint(glyph.sy[i], transform);
                            path.pdfrender4net_symbol01(pnt.pdfrender4net_symbol00(), pnt.bqg());
                        }
                        // Closes the subpath and re-arms start, so the next point begins a new
                        // contour.
                        path.cei();
                        start = true;
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// Builds a composite glyph by drawing each component glyph, through its own transform,
        /// into one shared path. Returns null when there is no component list, and skips components
        /// whose glyph cannot be loaded. shift is added to the x offset of every component after
        /// the first.
        /// </summary>
        private PDFPath BuildCompositePath(GlyphData glyph, double shift)
        {
            if (glyph.ta == null)
                return null;

            PDFPath path = new PDFPath();
            for (int i = 0; i < glyph.ta.Length; i++)
            {
                GlyphComponent m = glyph.ta[i];
                GlyphData gl = parser.ceb(m.pdfrender4net_symbol01);
                if (gl != null)
                {
                    // component parameters
                    double sx = 1;
                    double rotate0 = 0;
                    double rotate1 = 0;
                    double sy = 1;
                    double dx = 0;
                    double dy = 0;

                    // Only the flag bits with values 2 (x/y offsets), 64 (separate x and y scale)
                    // and 128 (full 2x2 matrix, which also loads the offsets) are read; any other
                    // flags leave the identity scale in place.
                    if ((m.pdfrender4net_symbol00 & 2) == 2)
                    {
                        dx = m.ss;
                        dy = m.pdfrender4net_symbol03;
                    }

                    if ((m.pdfrender4net_symbol00 & 64) == 64)
                    {
                        sx = m.st;
                        sy = m.su;
                    }

                    if ((m.pdfrender4net_symbol00 & 128) == 128)
                    {
                        dx = m.ss;
                        dy = m.pdfrender4net_symbol03;
                        sx = m.st;
                        rotate0 = m.sv;
                        rotate1 = m.sw;
                        sy = m.su;
                    }

                    // For example, a shift of -283 leaves a base component at its own x offset and
                    // moves an accent component with offset 300 to 17.
                    if (i > 0)
                        dx = dx + shift;

                    // Components are applied in order, each passing the accumulated path back into
                    // BuildOutlinePath so its contours are appended after the earlier ones.
                    GlyphTransform mTransform01 = new GlyphTransform(sx, rotate0, rotate1, sy, dx, dy);
                    path = this.BuildOutlinePath(gl, path, mTransform01);
                }
            }
            return path;
        }

        /// <summary>
        /// Returns a new point: a copy of the input when no transform is given, otherwise the
        /// transform's result, so the glyph's stored points are not altered here.
        /// </summary>
        private GlyphPoint TransformPoint(GlyphPoint pnt, GlyphTransform mTransform)
        {
            GlyphPoint pntNew = new GlyphPoint(pnt.pdfrender4net_symbol00(), pnt.bqg());
            if (mTransform != null)
            {
                pntNew = mTransform.pdfrender4net_symbol00(pnt);
            }
            return pntNew;
        }
    }
}
