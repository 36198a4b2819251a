/*
 * Holds one font's global measurements and builds them from a PDF font dictionary.
 * FromFontDictionary picks a path by the dictionary's shape: a /Type3 subtype; a simple font with
 * neither /DescendantFonts nor a /FontDescriptor, whose widths come from the built-in
 * ActivatorHelper tables; a simple font with a descriptor; or a composite font, read through its
 * first /DescendantFonts entry. Simple paths yield a StandardFontMetrics with a 256-entry width
 * array indexed by code, and the composite path yields a CIDFontMetrics with per-CID widths and
 * optional vertical metrics. Per-glyph data is read through the virtual GetWidth and
 * GetVerticalMetrics.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// PDF font metrics description.
	/// </summary>
	/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFontMetrics']/doc/*"/>
    public class PDFFontMetrics
	{
		private string name;
		private double ascent;
		private double descent;
		private double leading;
		private double capHeight;
		private double xHeight;
		private double stemV;
		private double stemH;
		private double averageWidth;
		private double maxWidth;
		private PDFStandardRectangle boundingBox;

        /// <summary>
        /// bbox must hold at least four elements; the first four become the bounding rectangle, and
        /// a shorter array throws IndexOutOfRangeException.
        /// </summary>
        internal PDFFontMetrics(string name, double ascent, double descent, double leading, double capHeight, double xHeight, double stemV, double stemH, double avgWidth, double maxWidth, double[] bbox)
		{
			this.name = name;
			this.ascent = ascent;
			this.descent = descent;
			this.leading = leading;
			this.capHeight = capHeight;
			this.xHeight = xHeight;
			this.stemV = stemV;
			this.stemH = stemH;
			this.averageWidth = avgWidth;
			this.maxWidth = maxWidth;
			this.boundingBox = new PDFStandardRectangle(bbox[0], bbox[1], bbox[2], bbox[3]);
		}

        /// <summary>
        /// Copies only the general metrics; width tables held by subclasses live outside this class
        /// and are not carried over.
        /// </summary>
        internal PDFFontMetrics(PDFFontMetrics source)
		{
			name = source.name;
			ascent = source.ascent;
			descent = source.descent;
			leading = source.leading;
			capHeight = source.capHeight;
			xHeight = source.xHeight;
			stemV = source.stemV;
			stemH = source.stemH;
			averageWidth = source.averageWidth;
			maxWidth = source.maxWidth;
			boundingBox = source.boundingBox;
		}

		/// <summary>Gets font name.</summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFontMetrics']/doc/*"/>
		public string Name
		{
			get { return name; }
		}

		/// <summary>Gets font ascent.</summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFontMetrics']/doc/*"/>
		public double Ascent
		{
			get { return ascent; }
		}

		/// <summary>Gets font descent.</summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFontMetrics']/doc/*"/>
		public double Descent
		{
			get { return descent; }
		}

		/// <summary>Gets font leading.</summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFontMetrics']/doc/*"/>
		public double Leading
		{
			get { return leading; }
		}

		/// <summary>Gets cap height.</summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFontMetrics']/doc/*"/>
		public double CapHeight
		{
			get { return capHeight; }
		}

		/// <summary>Gets x height.</summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFontMetrics']/doc/*"/>
		public double XHeight
		{
			get { return xHeight; }
		}

		/// <summary>Gets stem v.</summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFontMetrics']/doc/*"/>
		public double StemV
		{
			get { return stemV; }
		}

		/// <summary>Gets stem h.</summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFontMetrics']/doc/*"/>
		public double StemH
		{
			get { return stemH; }
		}

		/// <summary>Gets average width.</summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFontMetrics']/doc/*"/>
		public double AverageWidth
		{
			get { return averageWidth; }
		}

		/// <summary>Gets max width.</summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFontMetrics']/doc/*"/>
		public double MaxWidth
		{
			get { return maxWidth; }
		}

		/// <summary>Gets boundig box of a font glyphs.</summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFontMetrics']/doc/*"/>
		public PDFStandardRectangle BoundingBox
		{
			get { return boundingBox; }
		}

        internal virtual bool HasVerticalMetrics
		{
			get { return false; }
		}

		/// <summary>
		/// Metrics without a width table measure every code as 0.
		/// </summary>
		internal virtual int GetWidth(int code)
		{
			return 0;
		}

		internal virtual double[] GetVerticalMetrics(int code)
		{
			return null;
		}

		/// <summary>
		/// Returns null when no path produces metrics, for example a font with no descriptor whose
		/// /BaseFont is neither in ActivatorHelper.activeManager nor one of the four names mapped
		/// below.
		/// </summary>
		internal static PDFFontMetrics FromFontDictionary(PDFCosDictionary fontDictionary, PDFEncoding encoding)
		{
			PDFFontMetrics metrics = null;
			string baseFont = fontDictionary.QuoteContext("/BaseFont", "");
			if (fontDictionary.GetKeyValueAsString(PDFNames.Subtype, "") == "/Type3")
			{
				#region Load type3 font

				//Perform Load type3 font


				double ascent = 750;
				double descent = 0;
				double leading = 750;
				double xscale = 1, yscale = 1;

				// Only a six-element /FontMatrix is used: elements 0 and 3 become the horizontal
				// and vertical scales, and any other length keeps both scales at 1.
				PDFCosArray fontMatrix = fontDictionary[PDFNames.FontMatrix] as PDFCosArray;
				if (fontMatrix != null)
				{
					if (fontMatrix.Length == 6)
					{
						xscale = fontMatrix.GetElementAsNumber(0);
						yscale = fontMatrix.GetElementAsNumber(3);
					}
				}

				PDFCosArray fontBBox = fontDictionary[PDFNames.FontBBox] as PDFCosArray;

				if (fontBBox != null)
				{
					if (fontBBox.Length == 4)
					{
						double[] bbox = fontBBox.AllocateBuilder();
						// Ascent is the box height scaled to thousandths, e.g. bbox [0 -200 0 800]
						// with yscale 0.001 gives |800-(-200)|·0.001·1000 = 1000; leading is set
						// to the same value.
						ascent = Math.Abs(bbox[3] - bbox[1]) * yscale * 1000;
						leading = ascent;
					}
				}

				// Leading is passed 0 here, and the computed leading value goes into the capHeight
				// parameter; the bounding box is all zeros.
				StandardFontMetrics mtrx = new StandardFontMetrics(baseFont, ascent, descent, 0, leading, 0, 0, 0, 0, 0, new double[] { 0, 0, 0, 0 });
				mtrx.Widths = new int[256];

				// Fallback width table, used as-is when the dictionary has no /Widths.
				int[] widths = ActivatorHelper.keywordsAvailable[8];

				PDFCosArray cosWidths = fontDictionary[PDFNames.Widths] as PDFCosArray;
				if (cosWidths != null)
				{
					widths = new int[cosWidths.Length];
					double[] w = cosWidths.AllocateBuilder();
					// Each width is scaled by xscale into thousandths and rounded by adding 0.5
					// before truncation, e.g. 0.6006 with xscale 1 gives 600.6 + 0.5 → 601.
					for (int i = 0; i < widths.Length; i++)
						widths[i] = (int)(w[i] * xscale * 1000 + 0.5);
				}

				int firstChar = fontDictionary.RegisterWindow("/FirstChar", 0);
				int lastChar = fontDictionary.RegisterWindow("/LastChar", 255);
				// Codes outside FirstChar..LastChar get 500; codes inside use widths[code −
				// FirstChar], repeating the last width when the array is short, and stay 0 when it
				// is empty. Example: FirstChar 32 with widths [250 300 400] gives 32→250, 34→400,
				// 40→400, 31→500.
				for (int i = 0; i < mtrx.Widths.Length; i++)
				{
					if (i < firstChar || i > lastChar) mtrx.Widths[i] = 500;
					else if (widths.Length != 0) mtrx.Widths[i] = (i - firstChar) < widths.Length ? widths[i - firstChar] : widths[widths.Length - 1];
				}

				metrics = mtrx;

				#endregion
			}
			else
			{
				PDFCosDictionary descr = null;
				// The presence of /DescendantFonts selects the composite path; otherwise the
				// /FontDescriptor decides between built-in tables and dictionary widths.
				PDFCosArray descFonts = fontDictionary[PDFNames.DescendantFonts] as PDFCosArray;
				if (descFonts == null)
				{
					descr = fontDictionary[PDFNames.FontDescriptor] as PDFCosDictionary;
					if (descr == null)
					{
						#region Load type1 font

						//Perform Load type1 font
						int type = Array.IndexOf(ActivatorHelper.activeManager, baseFont);
						// A name not in activeManager can still reach a built-in table through the
						// four names below; anything else leaves type at -1 and metrics null.
						if (type == -1)
						{
							switch (baseFont)
							{
								case "/Arial":
									type = 0;
									break;

								case "/TimesNewRoman":
									type = 4;
									break;

								case "/CourierNew":
									type = 8;
									break;

								case "/CourierNew,Bold":
									type = 9;
									break;

							}
						}

						if (type != -1)
						{
							StandardFontMetrics mtrx = new StandardFontMetrics(baseFont, ActivatorHelper.colorPosition[type], ActivatorHelper.rootFilter[type], 0, ActivatorHelper.nameSet[type], ActivatorHelper.userDataDisposed[type], 0, 0, ActivatorHelper.versionToken[type], 0, ActivatorHelper.firstUri[type]);
							// The table is cloned, so the encoding overrides below do not change
							// the shared built-in array.
							mtrx.Widths = (int[])ActivatorHelper.keywordsAvailable[type].Clone();
							// Only tables 0–7 get overrides: each code 0–255 is mapped through the
							// font's encoding to its first Unicode char, and if
							// CopyCondition(type) holds a width for that char, that width replaces
							// the table entry. Codes with no mapping keep the table value.
							if (type >= 0 && type < 8)
							{
								System.Collections.Generic.Dictionary<char, int> diff = ActivatorHelper.CopyCondition(type);
								for (int i = 0; i < 256; i++)
								{
									char[] ch = encoding.GetUnicode(i);
									if (ch != null)
									{
										if (ch.Length != 0)
										{
											if (diff.ContainsKey(ch[0]))
											{
												mtrx.Widths[i] = diff[ch[0]];
											}
										}
									}
								}
							}

							metrics = mtrx;
						}

						#endregion
					}
					else
					{
						#region Load true type font

						//Perform Load true type font

						double ascent = descr.ProcessStub("/Ascent", 750);
						double descent = descr.ProcessStub("/Descent", -250);
						double capHeight = descr.ProcessStub("/CapHeight", 750);

						// As on the Type3 path, the descriptor's /CapHeight goes into the
						// capHeight parameter while leading is 0.
						StandardFontMetrics mtrx = new StandardFontMetrics(baseFont, ascent, descent, 0, capHeight, 0, 0, 0, 0, 0, new double[] { 0, 0, 0, 0 });
						mtrx.Widths = new int[256];

						// Without /Widths this falls back to built-in table 0, which then goes
						// through the same FirstChar/LastChar rule as the Type3 path.
						int[] widths = ActivatorHelper.keywordsAvailable[0];

						PDFCosArray cosWidths = fontDictionary[PDFNames.Widths] as PDFCosArray;
						if (cosWidths != null)
							widths = cosWidths.ExtractIcon();

						int firstChar = fontDictionary.RegisterWindow("/FirstChar", 0);
						int lastChar = fontDictionary.RegisterWindow("/LastChar", 255);
						for (int i = 0; i < mtrx.Widths.Length; i++)
						{
							if (i < firstChar || i > lastChar) mtrx.Widths[i] = 500;
							else if (widths.Length != 0) mtrx.Widths[i] = (i - firstChar) < widths.Length ? widths[i - firstChar] : widths[widths.Length - 1];
						}

						metrics = mtrx;

						#endregion
					}
				}
				else
				{
					#region Load type0 font

					//Perform Load type0 font

					fontDictionary = descFonts[0] as PDFCosDictionary;
					// From here on, fontDictionary is the first descendant CIDFont, while baseFont
					// still holds the top-level /BaseFont read earlier.
					if (fontDictionary != null)
					{
						descr = fontDictionary[PDFNames.FontDescriptor] as PDFCosDictionary;

						double ascent = descr.ProcessStub("/Ascent", 750);
						double descent = descr.ProcessStub("/Descent", -250);
						double capHeight = descr.ProcessStub("/CapHeight", 750);

						CIDFontMetrics mtrx = new CIDFontMetrics(baseFont, ascent, descent, 0, capHeight, 0, 0, 0, 0, 0, new double[] { 0, 0, 0, 0 });
						mtrx.DefaultWidth = fontDictionary.ProcessStub("/DW", 1000);
						// Setting Encoding also decides whether GetWidth halves the default width
						// for some codes.
						mtrx.Encoding = encoding;

						// CID values are limited to the range 0..65535
						const int maxCid = 0xFFFF;

						// /W mixes two forms: "c [w1 w2 ...]" gives consecutive CIDs from c, and
						// "cfirst clast w" gives one width to a whole range. Example: [1 [500 600]
						// 10 12 1000] sets CID 1→500, 2→600 and 10, 11, 12→1000. CIDs outside
						// 0..65535 are dropped.
						PDFCosArray W = fontDictionary[PDFNames.W] as PDFCosArray;
						if (W != null)
						{
							for (int i = 0; i < W.Length; i++)
							{
								PDFCosNumber start = W[i] as PDFCosNumber;
								if (start != null)
								{
									int begin = (int)start.Value;
									if (i + 1 < W.Length)
									{
										PDFCosArray array = W[i + 1] as PDFCosArray;
										if (array != null)
										{
											double[] data = array.AllocateBuilder();
											for (int j = 0; j < data.Length; j++)
											{
												int cid = begin + j;
												if (cid >= 0 && cid <= maxCid)
													mtrx.Widths[cid] = data[j];
											}

											// Together with the loop increment, this consumes the
											// start and its array.
											i++;
										}
										else
										{
											PDFCosNumber end = W[i + 1] as PDFCosNumber;
											if (end != null)
												if (i + 2 < W.Length)
												{
													PDFCosNumber width = W[i + 2] as PDFCosNumber;
													if (width != null)
													{
														// The range is clamped to 0..maxCid, and an end
														// below the start writes nothing.
														int endVal = Math.Min((int)end.Value, maxCid);
														double widthVal = width.Value;
														for (int j = Math.Max(begin, 0); j <= endVal; j++)
															mtrx.Widths[j] = widthVal;

														// Skips clast and w; when the width is not a number,
														// only the start is consumed and scanning resumes at
														// the next entry.
														i += 2;
													}
												}
										}
									}
								}
							}
						}

						// /W2 uses the same two forms with a triple per CID; VerticalMetrics is
						// created only when /W2 exists, which is what makes HasVerticalMetrics
						// true.
						PDFCosArray W2 = fontDictionary[PDFNames.W2] as PDFCosArray;

						if (W2 != null)
						{
							mtrx.VerticalMetrics = new System.Collections.Generic.Dictionary<int, double[]>();

							for (int i = 0; i < W2.Length; i++)
							{
								PDFCosNumber start = W2[i] as PDFCosNumber;
								if (start != null)
								{
									int begin = (int)start.Value;
									if (i + 1 < W2.Length)
									{
										PDFCosArray array = W2[i + 1] as PDFCosArray;
										if (array != null)
										{
											double[] data = array.AllocateBuilder();
											// Each CID takes three consecutive numbers, so [5
											// [-1000 500 880 -900 500 880]] fills CIDs 5 and 6;
											// one or two trailing numbers are ignored.
											for (int j = 0; j + 2 < data.Length; j += 3)
											{
												int cid = begin + j / 3;
												if (cid >= 0 && cid <= maxCid)
													mtrx.VerticalMetrics[cid] = new double[] { 
												data[j], data[j+1], data[j+2]
											};
											}

											i++;
										}
										else
										{
											// Entries are taken by position: i+1 bounds the range
											// (held in orgY), i+2 gives the first stored value
											// (held in end), i+3 the second and i+4 the third.
											PDFCosNumber orgY = W2[i + 1] as PDFCosNumber;
											if (orgY != null)
												if (i + 4 < W2.Length)
												{
													PDFCosNumber end = W2[i + 2] as PDFCosNumber;
													PDFCosNumber orgx = W2[i + 3] as PDFCosNumber;
													PDFCosNumber w1y = W2[i + 4] as PDFCosNumber;

													if (end != null && orgx != null && w1y != null)
													{
														int endVal = Math.Min((int)orgY.Value, maxCid);
														double w1yVal = end.Value;
														double orgxVal = orgx.Value;
														double orgYVal = w1y.Value;
														for (int j = Math.Max(begin, 0); j <= endVal; j++)
															mtrx.VerticalMetrics[j] = new double[] { 
														w1yVal, orgxVal, orgYVal
													};
													}

													// Advances past all four range entries whenever they
													// exist, even if one of them is not a number.
													i += 4;
												}
										}
									}
								}
							}
						}

						metrics = mtrx;

					}

					#endregion
				}
			}
			return metrics;
		}

	}
}
