/*
 * Maps characters, glyph names and encoded codes of a TrueType font to glyph ids, reads advance
 * widths, and builds glyph outlines and GraphicsPath figures. Name lookups try the parser's cmap
 * subtables, chosen by platform and encoding id, then the post table, then name patterns. The
 * resolved glyph is drawn either from its own on-curve and off-curve points or by merging
 * transformed component glyphs into one outline. The hashtables qo, qq and qp are created in the
 * constructor; the lookups read one of them by key and store only non-null results, so a miss is
 * recomputed on every call. The lookup methods read m_FontParser, which only the constructor
 * taking a parser sets.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace evmelix_symbol02 {
	/// <summary>
	/// 表示一个TrueType字体
	/// </summary>
	internal class al : global::evmelix_symbol091.evmelix_symbol031 {
        /// <summary>
        /// Lock object used only by evmelix_symbol02 to run its read, build and store one caller at
        /// a time; both constructors assign a fresh one.
        /// </summary>
        private object syncRoot;
		/// <summary>
		/// 初始化类<see cref="al"/>的新实例
		/// </summary>
		public al() {
			// The three tables start empty and are filled only by the lookup methods.
			qo = new System.Collections.Hashtable();
			qq = new System.Collections.Hashtable();
			qp = new System.Collections.Hashtable();
			qt = 1.0;
            syncRoot = new object();
		}

		/// <summary>
		/// 初始化类<see cref="al"/>的新实例
		/// </summary>
		/// <param name="parser"></param>
		/// <param name="flags"></param>
		public al(global::evmelix_symbol041.evmelix_symbol031 parser, int flags) : this() {
			m_FontParser = parser;
			// Only the bit with value 4 is read: flags 36 (32 + 4) gives true and flags 32 gives
			// false.
			m_IsSymbolicFont = ((flags & 0x4) == 0x4);
            syncRoot = new object();
		}

		/// <summary>
		/// Source of every table read here (head, hmtx, post, cmap subtables, glyph records); left
		/// null by the parameterless constructor, in which case the lookups throw
		/// NullReferenceException.
		/// </summary>
		private global::evmelix_symbol041.evmelix_symbol031 m_FontParser;
		/// <summary>
		/// When true, evmelix_symbol00(string) first matches the low byte of cmap codes before the
		/// general lookups.
		/// </summary>
		private bool m_IsSymbolicFont;

		/// <summary>
		/// 获取或设置一个值，该值指示字体是否符号字体
		/// </summary>
		public bool IsSymbolicFont {
			get { return m_IsSymbolicFont; }
			set { m_IsSymbolicFont = value; }
		}

		/// <summary>
		/// 获取缩放系数
		/// </summary>
		public override double ScaleFactor {
			get {
				// Converts font units to a 1000-unit scale: a ti of 2048 gives 1000/2048 =
				// 0.48828125, the same value returned when there is no head table.
				if (this.m_FontParser.HeadTable != null) {
					return 1000f / this.m_FontParser.HeadTable.ti;
				}
				else {
					return 0.48828125;
				}
			}
		}

		/// <summary>
		/// 获取指定编码的宽值
		/// </summary>
		/// <param name="glyphNames"></param>
		public double[] evmelix_symbol00(string[] glyphNames) {
			// The result always has 256 slots and reads glyphNames[0..255], so the array passed in
			// must hold at least 256 names; slots whose name dbx maps to a negative id stay 0.
			double[] widths = new double[256];
			for (int i = 0; i < widths.Length; i++) {
				int glyphId = this.m_FontParser.dbx(glyphNames[i]);
				if (glyphId >= 0) {
					widths[i] = this.m_FontParser.evmelix_symbol00(glyphId);
				}
			}
            return widths;
		}

		/// <summary>
		/// 获取指定GID的宽度
		/// </summary>
		/// <param name="gid"></param>
		public override double evmelix_symbol04(int gid) {
			double width = 0;
			// Ids past the end of the width array are clamped to its last entry, e.g. gid 500 with
			// 300 widths reads entry 299; a negative gid or an empty array still throws.
			if (gid >= this.m_FontParser.HmtxTable.evmelix_symbol00.Length) {
				gid = this.m_FontParser.HmtxTable.evmelix_symbol00.Length - 1;
			}
			width = this.m_FontParser.HmtxTable.evmelix_symbol00[gid];
			return width;
		}

		/// <summary>
		/// 获取指定Unicode字符的宽度
		/// </summary>
		/// <param name="unicode"></param>
		public override double evmelix_symbol05(char unicode) {
			double width = 0;
			// Only the (3,1) subtable is searched; without it, or without the character in it, the
			// width is 0.
			evmelix_symbol01.evmelix_symbol09 cmap = this.m_FontParser.evmelix_symbol00((ushort)3, (ushort)1);
			if (cmap != null) {
				// The position found by a linear search of ue is used to read the glyph id from
				// uf.
				int index = Array.IndexOf<ushort>(cmap.ue, unicode);
				if (index != -1) {
					int glyphId = cmap.uf[index];
					if (glyphId >= this.m_FontParser.HmtxTable.evmelix_symbol00.Length) {
						glyphId = this.m_FontParser.HmtxTable.evmelix_symbol00.Length - 1;
					}
					width = this.m_FontParser.HmtxTable.evmelix_symbol00[glyphId];
				}
			}
			return width;
		}

		/// <summary>
		/// 获取指定Unicode字符对应的字型路径
		/// </summary>
		/// <param name="unicode"></param>
		public override GraphicsPath evmelix_symbol06(char unicode) {
			int glyphId = -1;
			// Stored paths are looked up first under "UNICODE:" plus the character.
			GraphicsPath path = qo["UNICODE:" + unicode.ToString()] as GraphicsPath;
			if (path == null) {
				evmelix_symbol01.evmelix_symbol09 cmap = this.m_FontParser.evmelix_symbol00((ushort)3, (ushort)1);
				if (cmap != null) {
					int index = Array.IndexOf<ushort>(cmap.ue, unicode);
					if (index != -1) {
						glyphId = cmap.uf[index];
					}
					else {
						// The (1,0) subtable is tried only when (3,1) exists but lacks the
						// character; when (3,1) is missing, glyphId stays -1 and null is returned.
						evmelix_symbol01.evmelix_symbol09 macCmap = this.m_FontParser.evmelix_symbol00((ushort)1, (ushort)0);
						if (macCmap != null) {
							index = Array.IndexOf<ushort>(macCmap.ue, unicode);
							if (index != -1) {
								glyphId = macCmap.uf[index];
							}
						}
					}
				}

				if (glyphId != -1) {
					global::evmelix_symbol04.evmelix_symbol031 outline = null;
					evmelix_symbol011 glyph = this.m_FontParser.dby(glyphId);
					if (glyph != null) {
						// A glyph whose evmelix_symbol00 is 0 is assembled from its component list
						// tw by the offsetX overload; any other value uses its own points.
						if (glyph.evmelix_symbol00 == 0) {
							double offsetX = 0;
							// For these two character and font-name pairs, components after the
							// first are shifted left by 283 units; the font-name test is a
							// case-insensitive substring match.
							if (unicode == (char)237 && this.m_FontParser.BaseFont.ToLower().IndexOf("arial") != -1) {
								offsetX = -283;
							}

							if (unicode == (char)252 && this.m_FontParser.BaseFont.ToLower().IndexOf("baskerville") != -1) {
								offsetX = -283;
							}

							outline = this.evmelix_symbol00(glyph, offsetX);
						}
						else {
							outline = this.evmelix_symbol00(glyph, (global::evmelix_symbol04.evmelix_symbol031)null, (Matrix)null);
						}
					}

					if (outline != null) {
						// The outline's dce result is what is stored and returned.
						path = outline.dce();
						qo["UNICODE:" + unicode.ToString()] = path;
					}
				}
			}
			return path;
		}

		/// <summary>
		/// 获取指定GID对应的字形路径
		/// </summary>
		/// <param name="cid"></param>
		public override GraphicsPath evmelix_symbol01(string cid) {
			// cid is both the storage key and, through evmelix_symbol00(string), the name to
			// resolve, so forms such as "GID:12" are accepted.
			GraphicsPath path = qo[cid] as GraphicsPath;
			if (path == null) {
				global::evmelix_symbol04.evmelix_symbol031 outline = this.evmelix_symbol00(cid);
				if (outline != null) {
					path = outline.dce();
					qo[cid] = path;
				}
			}
			return path;
		}

		/// <summary>
		/// 获取指定Unicode字符对应的字形轮廓
		/// </summary>
		/// <param name="unicode"></param>
		public override global::evmelix_symbol04.evmelix_symbol031 evmelix_symbol07(char unicode) {
			int glyphId = -1;
			// Resolves the glyph exactly as evmelix_symbol06 does, but returns the outline object
			// rather than its dce result.
			global::evmelix_symbol04.evmelix_symbol031 outline = qq["UNICODE:" + unicode.ToString()] as global::evmelix_symbol04.evmelix_symbol031;
			if (outline == null) {
				evmelix_symbol01.evmelix_symbol09 cmap = this.m_FontParser.evmelix_symbol00((ushort)3, (ushort)1);
				if (cmap != null) {
					int index = Array.IndexOf<ushort>(cmap.ue, unicode);
					if (index != -1) {
						glyphId = cmap.uf[index];
					}
					else {
						evmelix_symbol01.evmelix_symbol09 macCmap = this.m_FontParser.evmelix_symbol00((ushort)1, (ushort)0);
						if (macCmap != null) {
							index = Array.IndexOf<ushort>(macCmap.ue, unicode);
							if (index != -1) {
								glyphId = macCmap.uf[index];
							}
						}
					}
				}

				if (glyphId != -1) {
					evmelix_symbol011 glyph = this.m_FontParser.dby(glyphId);
					if (glyph != null) {
						if (glyph.evmelix_symbol00 == 0) {
							double offsetX = 0;
							if (unicode == (char)237 && this.m_FontParser.BaseFont.ToLower().IndexOf("arial") != -1) {
								offsetX = -283;
							}

							if (unicode == (char)252 && this.m_FontParser.BaseFont.ToLower().IndexOf("baskerville") != -1) {
								offsetX = -283;
							}

							outline = this.evmelix_symbol00(glyph, offsetX);
						}
						else {
							outline = this.evmelix_symbol00(glyph, (global::evmelix_symbol04.evmelix_symbol031)null, (Matrix)null);
						}
					}

					if (outline != null) {
						qo["UNICODE:" + unicode.ToString()] = outline;
					}
				}
			}
			return outline;
		}

		/// <summary>
		/// 获取指定编码对应的字形轮廓
		/// </summary>
		/// <param name="name"></param>
		public override global::evmelix_symbol04.evmelix_symbol031 evmelix_symbol02(string name) {
            // The lock covers the read, the build and the store together; the other lookup methods
            // take no lock.
            lock (syncRoot) {
                global::evmelix_symbol04.evmelix_symbol031 outline = qo[name] as global::evmelix_symbol04.evmelix_symbol031;
                if (outline == null) {
                    outline = this.evmelix_symbol00(name);
                    if (outline != null) {
                        qq[name] = outline;
                    }
                }
                return outline;
            }
		}

		/// <summary>
		/// 获取指定编码对应的字形轮廓
		/// </summary>
		/// <param name="name"></param>
		public override global::evmelix_symbol04.evmelix_symbol031 evmelix_symbol03(string name) {
			// On a miss the name is resolved through evmelix_symbol00(string), and a non-null
			// outline is stored.
			global::evmelix_symbol04.evmelix_symbol031 outline = qp[name] as global::evmelix_symbol04.evmelix_symbol031;
			if (outline == null) {
				outline = this.evmelix_symbol00(name);
				if (outline != null) {
					qo[name] = outline;
				}
			}
			return outline;
		}

		/// <summary>
		/// 获取指定编码对应的字形轮廓
		/// </summary>
		/// <param name="name"></param>
		public global::evmelix_symbol04.evmelix_symbol031 evmelix_symbol00(string name) {
			global::evmelix_symbol04.evmelix_symbol031 outline = null;
			// .notdef, and fonts with no glyphs, yield null without any lookup.
			if (name != ".notdef" && this.m_FontParser.GlyphCount > 0) {
				int glyphId = 0;
				bool isCidToGid = false;
				// GID:n and CID2GID:n set a starting glyph id, and a suffix that is not an integer
				// makes int.Parse throw FormatException; a CID:n name leaves glyphId at 0 and is
				// read only by the cmap searches below.
				if (name.StartsWith("GID:")) {
					glyphId = int.Parse(name.Substring(4));
				}
				else if (name.StartsWith("CID2GID:")) {
					glyphId = int.Parse(name.Substring(8));
					isCidToGid = true;
				}

				// With IdentityH encoding a nonzero parsed id is used as it is and every search
				// below is skipped, e.g. "GID:37" draws glyph 37.
				bool found = glyphId != 0 && this.qu == global::evmelix_symbol061.evmelix_symbol001.IdentityHEncoding;
				int code;
				// For symbolic fonts the number after GID: or CID: is compared with the low byte
				// of each code in the (3,0), then (1,0), then (3,1) subtable, and the first match
				// wins; e.g. "CID:65" matches code 0xF041, because 0xF041 & 0xFF is 65.
				if (this.m_IsSymbolicFont && !isCidToGid) {
					evmelix_symbol01.evmelix_symbol09 cmap = this.m_FontParser.evmelix_symbol00((ushort)3, (ushort)0);
					if (cmap != null) {
						if (name.StartsWith("GID:") || name.StartsWith("CID:")) {
							int charCode = int.Parse(name.Substring(4));
							for (int i = 0; i < cmap.ue.Length; i++) {
								if ((cmap.ue[i] & 0xFF) == charCode) {
									glyphId = cmap.uf[i];
									found = true;
									break;
								}
							}
						}
					}

					if (!found) {
						cmap = this.m_FontParser.evmelix_symbol00((ushort)1, (ushort)0);
						if (cmap != null) {
							if (name.StartsWith("GID:") || name.StartsWith("CID:")) {
								int charCode = int.Parse(name.Substring(4));
								for (int i = 0; i < cmap.ue.Length; i++) {
									if ((cmap.ue[i] & 0xFF) == charCode) {
										glyphId = cmap.uf[i];
										found = true;
										break;
									}
								}
							}
						}
					}

					if (!found) {
						cmap = this.m_FontParser.evmelix_symbol00((ushort)3, (ushort)1);
						if (cmap != null) {
							if (name.StartsWith("GID:") || name.StartsWith("CID:")) {
								int charCode = int.Parse(name.Substring(4));
								for (int i = 0; i < cmap.ue.Length; i++) {
									if ((cmap.ue[i] & 0xFF) == charCode) {
										glyphId = cmap.uf[i];
										found = true;
										break;
									}
								}
							}
						}
					}
				}

				if (!found) {
					evmelix_symbol01.evmelix_symbol09 cmap = this.m_FontParser.evmelix_symbol00((ushort)3, (ushort)1);
					if (cmap != null) {
						// dbn turns the name into a code; when it gives 0 for a GID: or CID: name,
						// the current glyphId becomes the code, which is the GID: number, or 0 for
						// CID: names.
						code = global::evmelix_symbol081.evmelix_symbol07.dbn(name);
						if (code == 0) {
							if (name.StartsWith("GID:") || name.StartsWith("CID:")) {
								code = glyphId;
							}
						}

						for (int i = 0; i < cmap.ue.Length; i++) {
							if (cmap.ue[i] == code) {
								glyphId = cmap.uf[i];
								found = true;
								break;
							}
						}
					}
				}

				if (!found) {
					evmelix_symbol01.evmelix_symbol09 cmap = this.m_FontParser.evmelix_symbol00((ushort)1, (ushort)0);
					if (cmap != null) {
						// The name's position in sl is mapped through evmelix_symbol02 or so,
						// depending on qu; a name not in sl leaves code at -1 and skips this step.
						code = Array.IndexOf<string>(global::evmelix_symbol081.evmelix_symbol07.sl, name);
						if (code >= 0) {
							if (this.qu == global::evmelix_symbol061.evmelix_symbol001.StandardEncoding) {
								code = global::evmelix_symbol081.evmelix_symbol07.evmelix_symbol02[code];
							}

							if (this.qu == global::evmelix_symbol061.evmelix_symbol001.MacRomanEncoding) {
								code = global::evmelix_symbol081.evmelix_symbol07.so[code];
							}
						}

						// uf is indexed by the code directly only when the subtable has exactly
						// 256 entries, so the code must be 0 to 255.
						if (code >= 0 && cmap.ue.Length == 256 && code <= 0xFF) {
							glyphId = cmap.uf[code];
							found = true;
						}
					}
				}

				// The post table is asked next through dbx, and only ids above 0 count as a match.
				if (!found && this.m_FontParser.PostTable != null && this.m_FontParser.PostTable.uc.Length > 0) {
					int postGlyphId = this.m_FontParser.dbx(name);
					if (postGlyphId > 0) {
						glyphId = postGlyphId;
						found = true;
					}
				}

				// Last, names such as "g123" use the text from the first digit to the end; "g12a"
				// fails to parse, the exception is swallowed and glyphId keeps its value.
				if (!found && name.StartsWith("g")) {
					int digitIndex = name.IndexOfAny(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
					if (digitIndex != -1) {
						string number = name.Substring(digitIndex);
						try {
							glyphId = int.Parse(number);
						}
						catch { }
					}
				}

				// If nothing matched, glyphId is still 0 or the number parsed from a GID: or
				// CID2GID: prefix, and that glyph is drawn.
				evmelix_symbol011 glyph = this.m_FontParser.dby(glyphId);
				if (glyph != null) {
					if (glyph.evmelix_symbol00 == 0) {
						double offsetX = 0;
						if (name == "iacute" && this.m_FontParser.BaseFont.ToLower().IndexOf("arial") != -1) {
							offsetX = -283;
						}

						if (name == "udieresis" && this.m_FontParser.BaseFont.ToLower().IndexOf("baskerville") != -1) {
							offsetX = -283;
						}

						outline = this.evmelix_symbol00(glyph, offsetX);
					}
					else {
						outline = this.evmelix_symbol00(glyph, (global::evmelix_symbol04.evmelix_symbol031)null, (Matrix)null);
					}
				}
			}
            return outline;
		}

		/// <summary>
		/// 获取指定字型对应的字形轮廓
		/// </summary>
		/// <param name="glyph"></param>
		/// <param name="outline"></param>
		/// <param name="matrix"></param>
		private global::evmelix_symbol04.evmelix_symbol031 evmelix_symbol00(evmelix_symbol011 glyph, global::evmelix_symbol04.evmelix_symbol031 outline, Matrix matrix) {
			// The composite builder passes one shared outline so that all its components land in
			// the same object; a null outline starts a new one.
			if (outline == null) {
				outline = new global::evmelix_symbol04.evmelix_symbol031();
			}

			// A point whose tv bit 0 is clear is off-curve. Off-curve points that come before a
			// contour's first on-curve point are held in leadingOffCurvePoints and replayed when
			// the contour closes, so each figure begins on an on-curve point.
			if (glyph.tu != null) {
				ArrayList offCurvePoints = new ArrayList();
				ArrayList leadingOffCurvePoints = new ArrayList();
				int pointCount = glyph.tu.Length;
				bool isContourStart = true;
				int contourIndex = 0;
				PointF firstPoint = PointF.Empty;
				for (int i = 0; i < pointCount; i++) {
					if (isContourStart) {
						if ((glyph.tv[i] & 0x01) == 0) {
							leadingOffCurvePoints.Add(this.evmelix_symbol00(glyph.tu[i], matrix));
						}
						else {
							PointF point = this.evmelix_symbol00(glyph.tu[i], matrix);
							outline.evmelix_symbol00(point.X, point.Y);
							firstPoint = point;
							isContourStart = false;
						}
					}
					else {
						if ((glyph.tv[i] & 0x01) == 0) {
							offCurvePoints.Add(this.evmelix_symbol00(glyph.tu[i], matrix));
						}
						else {
							if (offCurvePoints.Count > 0) {
								// An on-curve point is implied at the midpoint of two consecutive
								// off-curve points: off points (0,0) and (10,10) followed by on
								// point E give a curve with control (0,0) ending at (5,5), then
								// one with control (10,10) ending at E.
								for (int j = 0; j < offCurvePoints.Count - 1; j++) {
									PointF current = (PointF)offCurvePoints[j];
									PointF next = (PointF)offCurvePoints[j + 1];
									outline.evmelix_symbol02(current.X, current.Y, current.X + (next.X - current.X) / 2, current.Y + (next.Y - current.Y) / 2);
								}
								PointF control = (PointF)offCurvePoints[offCurvePoints.Count - 1];
								PointF end = this.evmelix_symbol00(glyph.tu[i], matrix);
								outline.evmelix_symbol02(control.X, control.Y, end.X, end.Y);
								offCurvePoints.Clear();
							}
							else {
								PointF end = this.evmelix_symbol00(glyph.tu[i], matrix);
								outline.evmelix_symbol01(end.X, end.Y);
							}
						}
					}

					// When i equals tt[contourIndex], the current contour ends at this point.
					if (i == glyph.tt[contourIndex]) {
						contourIndex++;
						// Pending trailing off-curve points come first and the leading ones after
						// them, the order in which they wrap round to the start point.
						for (int j = 0; j < leadingOffCurvePoints.Count; j++) {
							offCurvePoints.Add(leadingOffCurvePoints[j]);
						}

						leadingOffCurvePoints.Clear();
						if (offCurvePoints.Count > 0) {
							for (int j = 0; j < offCurvePoints.Count - 1; j++) {
								PointF current = (PointF)offCurvePoints[j];
								PointF next = (PointF)offCurvePoints[j + 1];
								outline.evmelix_symbol02(current.X, current.Y, current.X + (next.X - current.X) / 2, current.Y + (next.Y - current.Y) / 2);
							}

							PointF control = (PointF)offCurvePoints[offCurvePoints.Count - 1];
							// The last control point curves back to firstPoint, the contour's
							// first on-curve point.
							outline.evmelix_symbol02(control.X, control.Y, firstPoint.X, firstPoint.Y);
							offCurvePoints.Clear();
						}
						else {
							// With no pending off-curve points, a line goes to the contour's final
							// point before the figure is ended.
							PointF end = this.evmelix_symbol00(glyph.tu[i], matrix);
							outline.evmelix_symbol01(end.X, end.Y);
						}

						// dcd ends the figure, and isContourStart makes the next point open a new
						// contour.
						outline.dcd();
						isContourStart = true;
					}
				}
			}
            return outline;
		}

		/// <summary>
		/// 获取指定复合字型对应的字形轮廓
		/// </summary>
		/// <param name="glyph"></param>
		/// <param name="offsetX"></param>
		private global::evmelix_symbol04.evmelix_symbol031 evmelix_symbol00(evmelix_symbol011 glyph, double offsetX) {
			// A glyph with no component list gives null, which callers treat as no outline.
			if (glyph.tw == null) {
				return null;
			}

			global::evmelix_symbol04.evmelix_symbol031 outline = new global::evmelix_symbol04.evmelix_symbol031();
			for (int i = 0; i < glyph.tw.Length; i++) {
				global::evmelix_symbol031.evmelix_symbol031 component = glyph.tw[i];
				// Each component glyph is drawn from its own points only, through the
				// three-argument overload.
				evmelix_symbol011 componentGlyph = this.m_FontParser.dby(component.evmelix_symbol01);
				if (componentGlyph != null) {
					double m11 = 1.0;
					double m12 = 0.0;
					double m21 = 0.0;
					double m22 = 1.0;
					double dx = 0.0;
					double dy = 0.0;
					// Flag 0x02 sets the offset, 0x40 puts tp and tq on the diagonal, and 0x80
					// sets the offset together with tp, tr, ts and tq, overriding the other two;
					// with none of these flags the component is placed unchanged.
					if ((component.evmelix_symbol00 & 0x02) == 0x02) {
						dx = (float)component.evmelix_symbol02;
						dy = (float)component.evmelix_symbol03;
					}

					if ((component.evmelix_symbol00 & 0x40) == 0x40) {
						m11 = (float)component.tp;
						m22 = (float)component.tq;
					}

					if ((component.evmelix_symbol00 & 0x80) == 0x80) {
						dx = (float)component.evmelix_symbol02;
						dy = (float)component.evmelix_symbol03;
						m11 = (float)component.tp;
						m12 = (float)component.tr;
						m21 = (float)component.ts;
						m22 = (float)component.tq;
					}

					// offsetX shifts every component after the first, so the first one keeps its
					// position.
					if (i > 0) {
						dx += offsetX;
					}

					// Matrix takes m11, m12, m21, m22, dx and dy in this order, and the point
					// helper reads them back from Elements in the same order.
					Matrix transform = new Matrix((float)m11, (float)m12, (float)m21, (float)m22, (float)dx, (float)dy);
					outline = this.evmelix_symbol00(componentGlyph, outline, transform);
				}
			}
            return outline;
		}

		/// <summary>
		/// 应用变换矩阵到指定的点
		/// </summary>
		/// <param name="point"></param>
		/// <param name="matrix"></param>
		private PointF evmelix_symbol00(Point point, Matrix matrix) {
			// Computes x' = m11*x + m21*y + dx and y' = m12*x + m22*y + dy; e.g. m11 0.5, m22 1
			// and dx 100 map (40,50) to (120,50). A null matrix returns the point unchanged, as
			// floats.
			PointF result = new PointF(point.X, point.Y);
			if (matrix != null) {
				float[] elements = matrix.Elements;
				result.X = elements[0] * point.X + elements[2] * point.Y + elements[4];
				result.Y = elements[1] * point.X + elements[3] * point.Y + elements[5];
			}
			return result;
		}
	}
}
