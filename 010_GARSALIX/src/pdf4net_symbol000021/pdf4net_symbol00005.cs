/*
 * Parses a TrueType or OpenType font into a PDFFont description, then answers glyph and width
 * lookups for text output. The font comes from a file path, a caller's stream, or a System.Drawing
 * Font whose tables are fetched through GDI. Each table reader has two branches. With a
 * BinaryReader, it seeks through the stream using the directory stored in tables. With a null
 * reader, it pulls the named table from fontDC and reads fixed byte offsets. GetPDFFont must run
 * first, because it fills glyphWidths, the character maps, unicode and encodingChars, which every
 * later lookup depends on.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Drawing;

using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET;


namespace pdf4net_symbol000021 {


	/// <summary>
	/// Reads metrics and character maps from TrueType and OpenType fonts.
	/// </summary>
	internal class pdf4net_symbol00005 {

		/// <summary>
		/// Source selection: GetFontFileStream and GetPDFFont use the GDI path when font is set,
		/// otherwise the caller's stream, otherwise the file at fileName.
		/// </summary>
		private Font	font;
		private string	fileName;
		/// <summary>
		/// A stream passed in by the caller is never closed here; only a reader over a file this
		/// class opened itself is closed.
		/// </summary>
		private Stream	stream;

		/// <summary>
		/// Table directory mapping each four-character tag (trailing space included, e.g. "CFF ")
		/// to its directory entry; filled only on the stream path by ReadTableOffsets.
		/// </summary>
		private Hashtable tables;
		/// <summary>
		/// Both maps are keyed by the character code as an invariant decimal string (e.g. "65"),
		/// because GetCharInfo builds its keys the same way; they stay null when no matching cmap
		/// subtable is found.
		/// </summary>
		private Hashtable macCharMap;
		private Hashtable winCharMap;
		/// <summary>
		/// Widths scaled to 1000 units per em, indexed by the value each cmap entry maps to; must
		/// be set before ReadCmapTable runs, because the format readers call GetWidth.
		/// </summary>
		private int[] glyphWidths;

		/// <summary>
		/// Filled by GetPDFFont and used only to make the non-Unicode error messages readable.
		/// </summary>
		private string fontName = "";

		//Characters of the WinAnsi encoding (filled for non-symbolic fonts)
		private char[] encodingChars;

		/// <summary>
		/// Overwritten by ReadCmapTable during GetPDFFont, so a value set through the property
		/// beforehand does not survive parsing.
		/// </summary>
		private bool unicode = false;

		/// <summary>
		/// Device context that holds the selected font; it is valid only while GetPDFFont runs,
		/// because GetTable(string) reads from it and it is deleted before GetPDFFont returns.
		/// </summary>
		private IntPtr fontDC = IntPtr.Zero;

		#region Constructors

		internal pdf4net_symbol00005(string fileName) {
			this.fileName = fileName;
			stream = null;
			font = null;
		}

		internal pdf4net_symbol00005(Stream stream) {
			this.stream = stream;
			fileName = "";
			font = null;
		}

		/// <summary>
		/// The stream stays null, so GetFontFileStream takes the GDI branch for this instance.
		/// </summary>
		internal pdf4net_symbol00005(Font font) {
			this.font = font;
			fileName = "";
		}

		#endregion Constructors

		#region Properties

		internal Font Font {
			get { return font; }
		}

		internal Stream Stream {
			get { return stream; }
		}

		internal bool Unicode {
			get { return unicode; }
			set { unicode = value; }
		}

		#endregion Properties

		/// <summary>
		/// Big-endian decode: bytes 00 01 00 00 give 65536. Exactly four bytes are read, so any
		/// longer array is truncated silently.
		/// </summary>
		internal int ToInt32(byte[] b) {
			return (b[0] << 24) + (b[1] << 16) + (b[2] << 8) + b[3];
		}

		/// <summary>
		/// Big-endian signed decode: bytes FF FE give 65534 before the cast and -2 after it;
		/// ToUInt16 keeps 65534.
		/// </summary>
		internal  short ToInt16(byte[] b) {
			return (short)((b[0] << 8) + b[1]);
		}

		internal  ushort ToUInt16(byte[] b) {
			return (ushort)((b[0] << 8) + b[1]);
		}

		/// <summary>
		/// Reads the bytes as big-endian UTF-16 pairs: 00 41 00 42 gives "AB". An odd trailing byte
		/// is dropped because len rounds down.
		/// </summary>
		internal  string DecodeString(byte[] b) {
			int len = b.Length / 2;
			StringBuilder sb = new StringBuilder(b.Length);
			for (int i = 0; i < len; i++) {
				char c = (char)((b[2 * i] << 8) + b[2 * i + 1]);
				sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns a readable stream over the whole font. A file is opened only when its name ends
		/// in .ttf or .otf, in any letter case. The open is read-only with read sharing, and any
		/// open error is rethrown with the file name.
		/// </summary>
		internal  Stream GetFileStream() {
			FileStream fileStream;

			if (font == null) {
				if (stream == null) {
					if (!fileName.ToLower().EndsWith(".ttf") && !fileName.ToLower().EndsWith(".otf"))
						throw new Exception("The '" + fileName + "' file is not a TTF or OTF file.");
					try {
						fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
						return fileStream;
					} catch (Exception ex) {
						throw new Exception("Can not open file '" + fileName + "' for reading. Error: " + ex.Message);
					}
				} else {
					return stream;
				}
			} else {
				IntPtr hdc;
				IntPtr hFont;

				// GetFontData is called twice: first with a null buffer to learn the size of the
				// whole font (table tag 0), then to fill the buffer. The handles are released
				// before the data is wrapped.
				hdc = global::pdf4net_symbol00010.GDI32.CreateDC("DISPLAY", null, null, IntPtr.Zero);
				hFont = font.ToHfont();
				global::pdf4net_symbol00010.GDI32.SelectObject(hdc, hFont);

				uint size = global::pdf4net_symbol00010.GDI32.GetFontData(hdc, 0, 0, null, 0);

				byte[] fontData = new byte[size + 1];
				global::pdf4net_symbol00010.GDI32.GetFontData(hdc, 0, 0, fontData, size);

				global::pdf4net_symbol00010.GDI32.DeleteObject(hFont);
				global::pdf4net_symbol00010.GDI32.DeleteDC(hdc);

				// The MemoryStream is created writable and with its buffer exposed, over the full
				// array including the extra byte allocated above.
				MemoryStream mem = new MemoryStream(fontData, 0, fontData.Length, true, true);
				return mem;
			}
		}

		/// <summary>
		/// Packs the four ASCII characters with the first character in the lowest byte, the tag
		/// order the GDI table lookup receives. For "head", 'h' lands in bits 0 to 7 and 'd' in
		/// bits 24 to 31. The string must hold at least four characters.
		/// </summary>
		private  uint GetTag(string s) {
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(s);
			return ((((((uint)bytes[3] << 24) | ((uint)bytes[2] << 16)) | ((uint)bytes[1] << 8)) | (uint)bytes[0]));

		}

		/// <summary>
		/// Extracts a portion of a byte array into another byte array.
		/// </summary>
		private  byte[] GetTable(byte[] data, int offset, int length) {
			byte[] table = new byte[length];
			System.Array.Copy(data, offset, table, 0, length);
			return table;
		}

		/// <summary>
		/// Fetches one whole table from fontDC using the same size-then-fill calls. A result of
		/// uint.MaxValue is treated as "table absent", giving null, which callers such as
		/// GetPostTable and ReadCmapTable check for.
		/// </summary>
		private byte[] GetTable(string tableTag) {
			uint tag = this.GetTag(tableTag);
			uint num = global::pdf4net_symbol00010.GDI32.GetFontData(fontDC, tag, 0, null, 0);
			if (num != uint.MaxValue) {
				byte[] table = new byte[num];
				global::pdf4net_symbol00010.GDI32.GetFontData(fontDC, tag, 0, table, num);
				return table;
			}
			return null;
		}

		/// <summary>
		/// Builds the PDFFont. The order of steps matters. The directory must be read before any
		/// table. head supplies the scaling divisor for OS/2, widths and the bounding box. hhea
		/// supplies the width count. Widths must exist before the cmap is parsed, because each cmap
		/// entry stores its width. The cmap sets unicode and the maps that GetWidths needs.
		/// </summary>
		internal  GARSALIX.Components.PDF4NET.Fonts.PDFFont GetPDFFont() {
			BinaryReader reader = null;
			IntPtr hFont = IntPtr.Zero;

			if (font == null) {
				reader = new BinaryReader(this.GetFileStream(), System.Text.Encoding.ASCII);
			} else {
				fontDC = global::pdf4net_symbol00010.GDI32.CreateDC("DISPLAY", null, null, IntPtr.Zero);
				hFont = font.ToHfont();
				global::pdf4net_symbol00010.GDI32.SelectObject(fontDC, hFont);
			}

			// The GDI path has no file header to check, so it assumes the first accepted
			// signature; a stream is checked by its first four bytes, which also leaves the reader
			// positioned for ReadTableOffsets.
			int fileVersion = 0x00010000;
			if (reader != null)
				fileVersion = ToInt32(reader.ReadBytes(4));

			switch (fileVersion) {
				case 0x00010000:
				case 0x4F54544F:
					GARSALIX.Components.PDF4NET.Fonts.PDFFont f = new GARSALIX.Components.PDF4NET.Fonts.PDFFont();

					ReadTableOffsets(reader);
					fontName = ((f.BaseFont = GetFontName(reader)));
					pdf4net_symbol00004.pdf4net_symbol00001 head = GetHeadTable(reader);
					pdf4net_symbol000061 hhea = GetHheaTable(reader);
					global::pdf4net_symbol00007.pdf4net_symbol00004 os2 = GetOS2Table(reader, head.pdf4net_symbol00002);

					float italicAngle = 0;
					bool fixedWidth = false;
					GetPostTable(reader, ref italicAngle, ref fixedWidth);

					// The -9999 sentinel from GetPostTable means no post table. The angle is then
					// derived from two hhea values: for values 1 and 5, -atan2(1,5) gives about
					// -11.31 degrees.
					if (italicAngle == -9999)
						italicAngle = (float)( - Math.Atan2(hhea.pdf4net_symbol00008, hhea.pdf4net_symbol00007) * 180 / Math.PI);

					glyphWidths = GetWidthsTable(reader, hhea.hs, head.pdf4net_symbol00002);

					ReadCmapTable(reader);

					f.FixedWidth = fixedWidth;
					f.ItalicAngle = italicAngle;
					f.IsUnicode = unicode;
					f.MacStyle = head.hq;

					// Every metric is scaled to 1000 units by the head divisor with integer
					// division. With divisor 2048 and no version-2 OS/2 data, the fallback 1433
					// becomes 1433000/2048 = 699.
					f.CapHeight = (int)(os2.ii * 1000 / head.pdf4net_symbol00002);
					f.Ascent = (int)(os2.pdf4net_symbol000041 * 1000 / head.pdf4net_symbol00002);
					// Ascent falls back to the cap height when OS/2 gives zero.
					if (f.Ascent == 0)
						f.Ascent = f.CapHeight;
					f.Descent = (int)(os2.pdf4net_symbol000051 * 1000 / head.pdf4net_symbol00002);
					f.Leading = (int)(os2.pdf4net_symbol000071 * 1000 / head.pdf4net_symbol00002);
					// The four bounding-box values are read from head offsets 36, 38, 40 and 42,
					// each scaled the same way: 1434 with divisor 2048 gives 700.
					f.FontBBox = new PDFRect((int)(head.ho * 1000 / head.pdf4net_symbol00002), (int)(head.hp * 1000 / head.pdf4net_symbol00002), (int)(head.pdf4net_symbol00003 * 1000 / head.pdf4net_symbol00002), (int)(head.pdf4net_symbol00004 * 1000 / head.pdf4net_symbol00002));
					f.StemV = 80;
					//Set the crappiest default for this metric ever.  
					//Surprisingly it works fairly well in practice.

					f.Widths = GetWidths();

					// EmbeddedInPDFFile records only whether a "CFF " table exists: on the stream
					// path from the directory, on the GDI path by fetching the table.
					if (reader != null)
						f.EmbeddedInPDFFile = (tables[ "CFF " ] != null);
					else {
						byte[] table = GetTable("CFF ");
						f.EmbeddedInPDFFile = (table != null);
					}

					// The reader is closed only when this object opened the file itself; a stream
					// passed in by the caller is left open.
					if (reader != null && stream == null)
						reader.Close();
					if (hFont != IntPtr.Zero)
						global::pdf4net_symbol00010.GDI32.DeleteObject(hFont);
					if (fontDC != IntPtr.Zero)
						global::pdf4net_symbol00010.GDI32.DeleteDC(fontDC);

					return f;

				default:
					// Any other four-byte signature ends parsing before a PDFFont is built.
					throw new Exception("The '" + fileName + "' file is not a valid TTF/OTF font.");
			}
		}

		/// <summary>
		/// Reads the table directory that follows the four-byte signature: a table count, six
		/// skipped bytes, then 16-byte records of tag, checksum, and two 32-bit values. The first
		/// of these values is used everywhere as the seek base for the table. A repeated tag makes
		/// Hashtable.Add throw.
		/// </summary>
		protected void ReadTableOffsets(BinaryReader reader) {
			if (reader == null)
				return;

			tables = new Hashtable();

			int numTables = ToUInt16(reader.ReadBytes(2));

			reader.BaseStream.Seek(6, SeekOrigin.Current);
			//Skip binary search numbers quote: "These are used to do binary searches in the directory, but are
			//not really needed, since the number of tables is small. They are sometimes used to optimize the
			//search, but can be safely ignored." (It actually helps)

			for (int i = 0; i < numTables; i++) {
				//Read tag
				byte[] tagBytes = reader.ReadBytes(4);
				string tagName = System.Text.Encoding.ASCII.GetString(tagBytes);

				//Read and ignore checksum
				reader.BaseStream.Seek(4, SeekOrigin.Current);

				//Create the tag bject
				global::pdf4net_symbol000031.pdf4net_symbol000031 t = new global::pdf4net_symbol000031.pdf4net_symbol000031();
				t.pdf4net_symbol00001 = ToInt32(reader.ReadBytes(4));
				t.pdf4net_symbol00002 = ToInt32(reader.ReadBytes(4));

				//Add to table directory
				tables.Add(tagName, t);
			}
		}

		/// <summary>
		/// Reads from head offset 16 two unsigned values. The second is the divisor used for all
		/// scaling. It then skips to offset 36 for four signed values and an unsigned one at 44.
		/// The seek distances on the stream path and the literal offsets on the GDI path must stay
		/// in step.
		/// </summary>
		internal  pdf4net_symbol00004.pdf4net_symbol00001 GetHeadTable(BinaryReader reader) {
			pdf4net_symbol00004.pdf4net_symbol00001 t = new pdf4net_symbol00004.pdf4net_symbol00001();
			if (reader != null) {

				global::pdf4net_symbol000031.pdf4net_symbol000031 pos = (global::pdf4net_symbol000031.pdf4net_symbol000031)tables[ "head" ];
				if (pos == null)
					throw new Exception("Invalid font file: " + fileName + ". Table 'head' does not exist.");

				//Move the the HEAD offset
				reader.BaseStream.Seek(pos.pdf4net_symbol00001+16, SeekOrigin.Begin);

				t.hn = ToUInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00002 = ToUInt16(reader.ReadBytes(2));

				// The 16 bytes skipped take the read position from 20 to 36, matching the GDI
				// branch.
				reader.BaseStream.Seek(16, SeekOrigin.Current);

				t.ho = ToInt16(reader.ReadBytes(2));
				t.hp = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00003 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00004 = ToInt16(reader.ReadBytes(2));
				t.hq = ToUInt16(reader.ReadBytes(2));
			} else {
				byte[] data = GetTable("head");

				t.hn = ToUInt16(GetTable(data, 16, 2));
				t.pdf4net_symbol00002 = ToUInt16(GetTable(data, 18, 2));

				t.ho = ToInt16(GetTable(data, 36, 2));
				t.hp = ToInt16(GetTable(data, 38, 2));
				t.pdf4net_symbol00003 = ToInt16(GetTable(data, 40, 2));
				t.pdf4net_symbol00004 = ToInt16(GetTable(data, 42, 2));
				t.hq = ToUInt16(GetTable(data, 44, 2));
			}

			return t;
		}


		/// <summary>
		/// Reads nine signed values from hhea offsets 4 to 21, then skips 12 bytes to reach the
		/// unsigned count at offset 34. That count becomes the number of width entries read from
		/// hmtx.
		/// </summary>
		internal  pdf4net_symbol000061 GetHheaTable(BinaryReader reader) {
			pdf4net_symbol000061 t = new pdf4net_symbol000061();

			if (reader != null) {
				global::pdf4net_symbol000031.pdf4net_symbol000031 pos = (global::pdf4net_symbol000031.pdf4net_symbol000031)tables[ "hhea" ];
				if (pos == null)
					throw new Exception("Invalid font file: " + fileName + ". Table 'hhea' does not exist.");

				//Move the the HHEA offset
				reader.BaseStream.Seek(pos.pdf4net_symbol00001+4, SeekOrigin.Begin);

				t.pdf4net_symbol00001 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00002 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00003 = ToInt16(reader.ReadBytes(2));
				t.hr = ToUInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00004 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00005 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00006 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00007 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00008 = ToInt16(reader.ReadBytes(2));

				//Skip 12 reserved bytes
				reader.BaseStream.Seek(12, SeekOrigin.Current);

				t.hs = ToUInt16(reader.ReadBytes(2));
			} else {
				byte[] data = GetTable("hhea");

				t.pdf4net_symbol00001 = ToInt16(GetTable(data, 4, 2));
				t.pdf4net_symbol00002 = ToInt16(GetTable(data, 6, 2));
				t.pdf4net_symbol00003 = ToInt16(GetTable(data, 8, 2));
				t.hr = ToUInt16(GetTable(data, 10, 2));
				t.pdf4net_symbol00004 = ToInt16(GetTable(data, 12, 2));
				t.pdf4net_symbol00005 = ToInt16(GetTable(data, 14, 2));
				t.pdf4net_symbol00006 = ToInt16(GetTable(data, 16, 2));
				t.pdf4net_symbol00007 = ToInt16(GetTable(data, 18, 2));
				t.pdf4net_symbol00008 = ToInt16(GetTable(data, 20, 2));
				t.hs = ToUInt16(GetTable(data, 34, 2));
			}

			return t;
		}

		
		/// <summary>
		/// Reads the OS/2 table from offset 0. The fields read depend on the version in the first
		/// two bytes. Version above 0 adds two 32-bit values at 78 and 82. Version above 1 adds two
		/// signed values at 86 and 88. Older tables get ii set to 0.7 of the divisor instead, e.g.
		/// 0.7 * 2048 = 1433.6, truncated to 1433.
		/// </summary>
		internal  global::pdf4net_symbol00007.pdf4net_symbol00004 GetOS2Table(BinaryReader reader, int unitsPerEm) {
			global::pdf4net_symbol00007.pdf4net_symbol00004 t = new global::pdf4net_symbol00007.pdf4net_symbol00004();
			if (reader != null) {
				global::pdf4net_symbol000031.pdf4net_symbol000031 pos = (global::pdf4net_symbol000031.pdf4net_symbol000031)tables[ "OS/2" ];
				if (pos == null)
					throw new Exception("Invalid font file: " + fileName + ". Table 'os/2' does not exist.");

				//Move the the OS/2 offset
				reader.BaseStream.Seek(pos.pdf4net_symbol00001, SeekOrigin.Begin);

				int version = ToUInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00001 = ToInt16(reader.ReadBytes(2));
				t.ht = ToUInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00002 = ToUInt16(reader.ReadBytes(2));
				t.hu = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00003 = ToInt16(reader.ReadBytes(2));
				t.hv = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00005 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00006 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00007 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00008 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00009 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol00010 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol000011 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol000021 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol000031 = ToInt16(reader.ReadBytes(2));
				// Ten raw bytes at offset 32; the following 16-byte skip lands on offset 58, the
				// same position the GDI branch reads from.
				t.hw = reader.ReadBytes(10);
				reader.BaseStream.Seek(16, SeekOrigin.Current);
				t.hx = reader.ReadBytes(4);
				t.hy = ToUInt16(reader.ReadBytes(2));
				t.hz = ToUInt16(reader.ReadBytes(2));
				t.ia = ToUInt16(reader.ReadBytes(2));

				t.pdf4net_symbol000041 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol000051 = ToInt16(reader.ReadBytes(2));
				t.pdf4net_symbol000061 = ToInt16(reader.ReadBytes(2));
				// Derived rather than read: the first value minus the second plus the third,
				// truncated to short. For 1900, -500 and 0 it gives 2400. GetPDFFont scales it
				// into Leading.
				t.pdf4net_symbol000071 = (short)(t.pdf4net_symbol000041 - t.pdf4net_symbol000051 + t.pdf4net_symbol000061);

				t.ib = ToUInt16(reader.ReadBytes(2));
				t.ic = ToUInt16(reader.ReadBytes(2));
				t.ie = 0;		    
				t.ig = 0;		 

				if (version > 0) { 
					t.ie = (int) ToInt32(reader.ReadBytes(4));		    
					t.ig = (int) ToInt32(reader.ReadBytes(4));		 
				}
				if (version > 1) { 
					t.ih = ToInt16(reader.ReadBytes(2));
					t.ii = ToInt16(reader.ReadBytes(2));
				} else { 
					t.ii = (int)(0.7 * unitsPerEm);
				}
			} else {

				byte[] data = GetTable("OS/2");

				int version = ToUInt16(GetTable(data, 0, 2));
				t.pdf4net_symbol00001 = ToInt16(GetTable(data, 2, 2));
				t.ht = ToUInt16(GetTable(data, 4, 2));
				t.pdf4net_symbol00002 = ToUInt16(GetTable(data, 6, 2));
				t.hu = ToInt16(GetTable(data, 8, 2));
				t.pdf4net_symbol00003 = ToInt16(GetTable(data, 10, 2));
				t.hv = ToInt16(GetTable(data, 12, 2));
				t.pdf4net_symbol00005 = ToInt16(GetTable(data, 14, 2));
				t.pdf4net_symbol00006 = ToInt16(GetTable(data, 16, 2));
				t.pdf4net_symbol00007 = ToInt16(GetTable(data, 18, 2));
				t.pdf4net_symbol00008 = ToInt16(GetTable(data, 20, 2));
				t.pdf4net_symbol00009 = ToInt16(GetTable(data, 22, 2));
				t.pdf4net_symbol00010 = ToInt16(GetTable(data, 24, 2));
				t.pdf4net_symbol000011 = ToInt16(GetTable(data, 26, 2));
				t.pdf4net_symbol000021 = ToInt16(GetTable(data, 28, 2));
				t.pdf4net_symbol000031 = ToInt16(GetTable(data, 30, 2));
				t.hw = GetTable(data, 32, 10);
				t.hx = GetTable(data, 58, 4);
				t.hy = ToUInt16(GetTable(data, 62, 2));
				t.hz = ToUInt16(GetTable(data, 64, 2));
				t.ia = ToUInt16(GetTable(data, 66, 2));

				t.pdf4net_symbol000041 = ToInt16(GetTable(data, 68, 2));
				t.pdf4net_symbol000051 = ToInt16(GetTable(data, 70, 2));
				t.pdf4net_symbol000061 = ToInt16(GetTable(data, 72, 2));
				// Same derivation as the stream branch, so both sources produce the same Leading.
				t.pdf4net_symbol000071 = (short)(t.pdf4net_symbol000041 - t.pdf4net_symbol000051 + t.pdf4net_symbol000061);

				t.ib = ToUInt16(GetTable(data, 74, 2));
				t.ic = ToUInt16(GetTable(data, 76, 2));
				t.ie = 0;		    
				t.ig = 0;		 

				if (version > 0) { 
					t.ie = (int) ToInt32(GetTable(data, 78, 4));		    
					t.ig = (int) ToInt32(GetTable(data, 82, 4));		 
				}

				if (version > 1) { 
					t.ih = ToInt16(GetTable(data, 86, 2));
					t.ii = ToInt16(GetTable(data, 88, 2));
				} else { 
					t.ii = (int)(0.7 * unitsPerEm);
				}
			}
			return t;
		}

		/// <summary>
		/// Reads the 16.16 fixed-point value at post offset 4 as a signed whole part plus the
		/// fraction over 65536. Bytes FFF4 8000 give -12 + 0.5 = -11.5. The 32-bit value at offset
		/// 12 sets fixedWidth when it is nonzero. With no post table, fixedWidth keeps the caller's
		/// value.
		/// </summary>
		protected void GetPostTable(BinaryReader reader, ref float italicAngle, ref bool fixedWidth) {
			if (reader != null) {
				global::pdf4net_symbol000031.pdf4net_symbol000031 pos = (global::pdf4net_symbol000031.pdf4net_symbol000031)tables[ "post" ];
				if (pos == null) {
					// The -9999 value is a sentinel that GetPDFFont replaces with an angle
					// computed from hhea.
					italicAngle = -9999;
					return;
				}

				//Move to the POST offset
				reader.BaseStream.Seek(pos.pdf4net_symbol00001 + 4, SeekOrigin.Begin);

				short mantissa = ToInt16(reader.ReadBytes(2));
				int fraction = ToUInt16(reader.ReadBytes(2));
				italicAngle = mantissa + fraction / 65536.0f;

				//Skip underline position and thickness
				reader.BaseStream.Seek(4, SeekOrigin.Current);

				fixedWidth = (ToInt32(reader.ReadBytes(4)) != 0);
			} else {
				byte[] data = GetTable("post");

				if (data == null) {
					italicAngle = -9999;
					return;
				}

				short mantissa = ToInt16(GetTable(data, 4, 2));
				int fraction = ToUInt16(GetTable(data, 6, 2));
				italicAngle = mantissa + fraction / 65536.0f;

				fixedWidth = (ToInt32(GetTable(data, 12, 4)) != 0);
			}
		}

		/// <summary>
		/// Scans the name records, 12 bytes each: platform, encoding, language, name id, length and
		/// string offset. It returns the first record with name id 6, whatever its platform or
		/// language. The string sits at the table start plus the storage offset plus the record
		/// offset.
		/// </summary>
		protected string GetFontName(BinaryReader reader) {
			if (reader != null) {
				global::pdf4net_symbol000031.pdf4net_symbol000031 pos = (global::pdf4net_symbol000031.pdf4net_symbol000031)tables[ "name" ];
				if (pos == null)
					throw new PDFException("Invalid font file: " + fileName + ". Table 'name' does not exist.");

				//Move the the name table offset
				reader.BaseStream.Seek(pos.pdf4net_symbol00001 + 2, SeekOrigin.Begin); // skip the format selector
				int numberOfNameRecords = ToUInt16(reader.ReadBytes(2));
				int storageOffsetStart = ToUInt16(reader.ReadBytes(2));

				for (int i = 0; i < numberOfNameRecords; i++) {
					int platformID = ToUInt16(reader.ReadBytes(2));
					int platformSpecificID = ToUInt16(reader.ReadBytes(2));
					int languageID = ToUInt16(reader.ReadBytes(2));
					int nameID = ToUInt16(reader.ReadBytes(2));
					int length = ToUInt16(reader.ReadBytes(2));
					int offset = ToUInt16(reader.ReadBytes(2));

					if (nameID == 6) {	// we are looking for PostScript font name: 6
						//Move the the name offset
						reader.BaseStream.Seek(pos.pdf4net_symbol00001 + storageOffsetStart + offset, SeekOrigin.Begin);
						// Seeking away from the record list is harmless, because the method
						// returns right after reading this string.
						byte[] b = reader.ReadBytes(length);
						string name;
						if (platformID == 0 || platformID == 3) {
							// Platforms 0 and 3 are decoded as big-endian UTF-16 only when the
							// length is even; an odd length falls back to ASCII.
							name = (length % 2) == 0 ? DecodeString(b) : System.Text.Encoding.ASCII.GetString(b);
						} else {
							name = System.Text.Encoding.ASCII.GetString(b);
						}
						return name;
					}
				}

				// Without a matching record the file name is used, extension included, with spaces
				// turned into hyphens: "My Font.ttf" becomes "My-Font.ttf".
				FileInfo fi = new FileInfo(fileName);
				return fi.Name.Replace(' ','-');
			} else {
				byte[] data = GetTable("name");

				int numberOfNameRecords = ToUInt16(GetTable(data, 2, 2));
				int storageOffsetStart = ToUInt16(GetTable(data, 4, 2));

				int increment = 12;

				for (int i = 0; i < numberOfNameRecords; i++) {
					int platformID = ToUInt16(GetTable(data, 6+(increment*i), 2));
					int platformSpecificID = ToUInt16(GetTable(data, 8+(increment*i), 2));
					int languageID = ToUInt16(GetTable(data, 10+(increment*i), 2));
					int nameID = ToUInt16(GetTable(data, 12+(increment*i), 2));
					int length = ToUInt16(GetTable(data, 14+(increment*i), 2));
					int offset = ToUInt16(GetTable(data, 16+(increment*i), 2));

					if (nameID == 6) {	// we are looking for PostScript font name: 6
						byte[] b = GetTable(data, storageOffsetStart + offset, length);

						string name;
						if (platformID == 0 || platformID == 3) {
							name = (length % 2) == 0 ? DecodeString(b) : System.Text.Encoding.ASCII.GetString(b);
						} else {
							name = System.Text.Encoding.ASCII.GetString(b);
						}
						return name;
					}
				}
                
				// The GDI fallback uses the System.Drawing family name: "Times New Roman" becomes
				// "Times-New-Roman".
				return this.Font.Name.Replace(" ","-");
			}
		}

		/// <summary>
		/// hmtx holds 4-byte records; only the first two bytes of each are kept, scaled to 1000
		/// units. For example, 1229 * 1000 / 2048 = 600. Only numHMetrics entries are read; higher
		/// indexes are served by the clamp in GetWidth.
		/// </summary>
		protected int[] GetWidthsTable(BinaryReader reader, int numHMetrics, int unitsPerEm) {
			int[] t = new int[numHMetrics];

			if (reader != null) {
				global::pdf4net_symbol000031.pdf4net_symbol000031 pos = (global::pdf4net_symbol000031.pdf4net_symbol000031)tables[ "hmtx" ];
				if (pos == null)
					throw new PDFException("Invalid font file: " + fileName + ". Table 'hmtx' does not exist.");

				//Move the the HMTX offset
				reader.BaseStream.Seek(pos.pdf4net_symbol00001, SeekOrigin.Begin);

				for (int i = 0; i < numHMetrics; i++) {
					t[i] = ToUInt16(reader.ReadBytes(2)) * 1000 / unitsPerEm;
					reader.ReadBytes(2);
				}
			} else {
				byte[] data = GetTable("hmtx");

				if (data == null)
					throw new PDFException("Invalid font: " + this.Font.Name + ". Table 'hmtx' does not exist.");
				for (int i = 0; i < numHMetrics; i++) {
					t[i] = ToUInt16(GetTable(data, i * 4, 2)) * 1000 / unitsPerEm;
				}
			}
			return t;
		}

		/// <summary>
		/// Returns 0 for a negative index or an empty array, and clamps an index past the end to
		/// the last entry. With three widths, index 10 returns glyphWidths[2].
		/// </summary>
		protected int GetWidth(int cp) {
			if (glyphWidths.Length == 0 || cp < 0)
				return 0;
			if (cp >= glyphWidths.Length)
				cp = glyphWidths.Length - 1;
			return glyphWidths[cp];
		}

		/// <summary>
		/// Scans the cmap encoding records, 8 bytes each: platform, encoding and a 32-bit offset
		/// from the cmap start. A 3/0 record only sets unicode; 3/1 and 1/0 records keep their
		/// offsets, and a later duplicate overwrites an earlier one. An offset of 0 means "not
		/// found", since the cmap header itself sits there.
		/// </summary>
		protected void ReadCmapTable(BinaryReader reader) {
			if (reader != null) {

				global::pdf4net_symbol000031.pdf4net_symbol000031 pos = (global::pdf4net_symbol000031.pdf4net_symbol000031)tables[ "cmap" ];
				if (pos == null)
					throw new Exception("Invalid font file: " + fileName + ". Table 'cmap' does not exist.");

				//Move the the CMAP offset
				reader.BaseStream.Seek(pos.pdf4net_symbol00001, SeekOrigin.Begin);

				//Skip the table version
				reader.BaseStream.Seek(2, SeekOrigin.Current);

				//Find the subtable
				int numberOfSubtables = ToUInt16(reader.ReadBytes(2));

				unicode = false; 
				int macSubtableOffset = 0;
				int winUnicodeSubtableOffset = 0;
				for (int i = 0; i < numberOfSubtables; i++) {
					int platformID = ToUInt16(reader.ReadBytes(2));
					int platformSpecificID = ToUInt16(reader.ReadBytes(2));
					int offset = ToInt32(reader.ReadBytes(4));

					//Microsoft encoding, symbol
					if (platformID == 3 && platformSpecificID == 0)
						unicode = true;
					//Microsoft encoding, Unicode
					else if (platformID == 3 && platformSpecificID == 1) 
						winUnicodeSubtableOffset = offset;

					//Macintosh Roman
					if (platformID == 1 && platformSpecificID == 0) 
						macSubtableOffset = offset;
				}

				//Process the Macintosh subtable
				if (macSubtableOffset > 0) {
					//Move the the CMAP subtable offset 
					reader.BaseStream.Seek(pos.pdf4net_symbol00001+macSubtableOffset, SeekOrigin.Begin);
					// The format word has now been consumed, so each format reader starts at the
					// length field. The GDI branch gets the same start by passing offset + 2.
					int format = ToUInt16(reader.ReadBytes(2));
     			
					switch (format) {
						// Format 5 and any other unlisted format leave macCharMap null, so lookups
						// that go through it return null.
						case 5:  
							break;
						case 0:
							macCharMap = ReadFormat0Table(reader, null, 0);
							break;
						case 4:
							macCharMap = ReadFormat4Table(reader, null, 0);
							break;
						case 6:
							macCharMap = ReadFormat6Table(reader, null, 0);
							break;
					}
				}
				//Process the Windows Unicode subtable
				if (winUnicodeSubtableOffset > 0) {
					//Move the the CMAP subtable offset 
					reader.BaseStream.Seek(pos.pdf4net_symbol00001 + winUnicodeSubtableOffset, SeekOrigin.Begin);
					int format = ToUInt16(reader.ReadBytes(2));
     			
					// Only format 4 is parsed for the Windows subtable; any other format leaves
					// winCharMap null.
					if (format == 4)
						winCharMap = ReadFormat4Table(reader, null, 0);
				}
			} else {
				byte[] data = GetTable("cmap");
				if (data == null)
					throw new Exception("Invalid font file: " + fileName + ". Table 'cmap' does not exist.");

				int numberOfSubtables = ToUInt16(GetTable(data, 2, 2));
				unicode = false;
				int macSubtableOffset = 0;
				int winUnicodeSubtableOffset = 0;
				int increment = 8;

				for (int i = 0; i < numberOfSubtables; i++) { 
					int platformID = ToUInt16(GetTable(data, 4+(increment*i), 2));
					int platformSpecificID = ToUInt16(GetTable(data, 6+(increment*i), 2));
					int offset = ToInt32(GetTable(data, 8+(increment*i), 4));

					//Microsoft encoding, symbol
					if (platformID == 3 && platformSpecificID == 0)
						unicode = true;
					//Microsoft encoding, Unicode
					else if (platformID == 3 && platformSpecificID == 1) 
						winUnicodeSubtableOffset = offset;

					//Macintosh Roman
					if (platformID == 1 && platformSpecificID == 0) 
						macSubtableOffset = offset;
				}


				//Process the Macintosh subtable
				if (macSubtableOffset > 0) {
					int format = ToUInt16(GetTable(data, macSubtableOffset, 2));

					switch (format) {
						case 5:  
							break;
						case 0:
							// On the GDI path the table bytes start at the cmap table itself, so
							// subtable offsets index data directly.
							macCharMap = ReadFormat0Table(null, data, macSubtableOffset+2);
							break;
						case 4:
							macCharMap = ReadFormat4Table(null, data, macSubtableOffset+2);
							break;
						case 6:   
							macCharMap = ReadFormat6Table(null, data, macSubtableOffset+2);
							break;
					}
				}
				//Process the Windows Unicode subtable

				if (winUnicodeSubtableOffset > 0) {
					int format = ToUInt16(GetTable(data, winUnicodeSubtableOffset, 2));
					if (format == 4)
						winCharMap = ReadFormat4Table(null, data, winUnicodeSubtableOffset+2);

				}
			}
		}

		/// <summary>
		/// Format 0 is a fixed array of 256 one-byte values after the length and language fields.
		/// Key i maps to the value at position i, together with that value's width from GetWidth.
		/// Keys run "0" to "255".
		/// </summary>
		internal  Hashtable ReadFormat0Table(BinaryReader reader, byte[] data, int index) {
			Hashtable t = new Hashtable();

			if (reader != null) {
				//Skip the length and the language
				reader.BaseStream.Seek(4, SeekOrigin.Current);

				for (int i = 0; i < 256; i++) {
					global::pdf4net_symbol00008.pdf4net_symbol00007 c = new global::pdf4net_symbol00008.pdf4net_symbol00007();
					c.pdf4net_symbol00001 = reader.ReadByte();
					c.pdf4net_symbol00002 = GetWidth(c.pdf4net_symbol00001);
					t.Add(i.ToString(CultureInfo.InvariantCulture), c);
				}
			} else {
				index += 4; //Skip the length and the language

				for (int i = 0; i < 256; i++) {
					global::pdf4net_symbol00008.pdf4net_symbol00007 c = new global::pdf4net_symbol00008.pdf4net_symbol00007();
					byte[] b = GetTable(data, index+i, 1);
					c.pdf4net_symbol00001 = b[0];
					c.pdf4net_symbol00002 = GetWidth(c.pdf4net_symbol00001);
					t.Add(i.ToString(CultureInfo.InvariantCulture), c);
				}
			}
			return t;
		}

		/// <summary>
		/// Parses a segmented map: end codes, a pad word, start codes, deltas and range offsets,
		/// each holding one unsigned 16-bit value per segment, followed by the glyph array.
		/// segCountX2 holds the halved stored value, so it is the segment count: a stored 8 gives 4
		/// segments.
		/// </summary>
		internal  Hashtable ReadFormat4Table(BinaryReader reader, byte[] data, int index) {
			Hashtable t = new Hashtable();

			if (reader != null) {
				int length = ToUInt16(reader.ReadBytes(2));
				//Skip the language
				reader.BaseStream.Seek(2, SeekOrigin.Current);

				//The array lengths are determined by the segCountX2 value
				int segCountX2 = ToUInt16(reader.ReadBytes(2)) / 2;

				//Skip searchRange, entrtSelector and rangeShift
				reader.BaseStream.Seek(6, SeekOrigin.Current);

				//Get ending character code for each segment
				int[] endCount = new int[segCountX2];
				for (int i = 0; i < segCountX2; i++) {
					endCount[i] = ToUInt16(reader.ReadBytes(2));
				}

				//Skip reservedPad
				reader.BaseStream.Seek(2, SeekOrigin.Current);

				//Starting character code for each segment
				int[] startCount = new int[segCountX2];
				for (int i = 0; i < segCountX2; i++) {
					startCount[i] = ToUInt16(reader.ReadBytes(2));
				}

				//Delta for each segment
				int[] idDelta = new int[segCountX2];
				for (int i = 0; i < segCountX2; i++) {
					idDelta[i] = ToUInt16(reader.ReadBytes(2));
				}

				//Offsets into glyphIdArray or 0
				int[] idRangeOffset = new int[segCountX2];
				for (int i = 0; i < segCountX2; i++) {
					idRangeOffset[i] = ToUInt16(reader.ReadBytes(2));
				}

				//Glyph index array
				int[] glyphIdArray = new int[Math.Max(0, (length/2) - 8 - (segCountX2*4))];
				for (int i = 0; i < glyphIdArray.Length; i++)  {
					glyphIdArray[i] = ToUInt16(reader.ReadBytes(2));
				}

				for (int seg = 0; seg < segCountX2; seg++) {
					// Code 0xFFFF is never mapped, which also stops the terminating segment.
					for (int j = startCount[seg]; ((j <= endCount[seg]) && (j != 0xFFFF)); j++) {
						int c;

						if (idRangeOffset[seg] == 0) {
							// Deltas are stored unsigned, so the mask gives modulo-65536 addition.
							// Code 65 with delta 65507 gives 65572 & 0xFFFF = 36.
							c = (j + idDelta[seg]) & 0xFFFF;
						} else {
							// The range offset counts bytes from its own slot, so halving it and
							// subtracting the remaining slots (segCount - seg) converts it to a
							// glyph array index. With segCount 4, seg 1, offset 8 and code
							// start+2, gi = 1 + 4 - 4 + 2 = 3. An out-of-range index maps to 0.
							int gi = (seg + (idRangeOffset[seg] / 2) - segCountX2 + (j - startCount[seg]) );
							if (gi >= 0 && gi < glyphIdArray.Length)
								c = (glyphIdArray[gi] + idDelta[seg]) & 0xFFFF;
							else
								c = 0;
						}
						global::pdf4net_symbol00008.pdf4net_symbol00007 info = new global::pdf4net_symbol00008.pdf4net_symbol00007();
						info.pdf4net_symbol00001 = c;
						info.pdf4net_symbol00002 = GetWidth(info.pdf4net_symbol00001);
						// The indexer is used instead of Add, so a code covered by two segments
						// keeps the later segment's value instead of throwing.
						t[j.ToString(CultureInfo.InvariantCulture)] = info;
					}
				}
			} else {
				// index points at the length field, because the caller skipped the format word;
				// every read below advances index by the bytes consumed.
				int length = ToUInt16(GetTable(data, index, 2));
				index += 4;        //Skip length and language
				int segCountX2 = ToUInt16(GetTable(data, index, 2)) / 2;
				index += 2;
				index += 6;			//Skip searchRange, entrtSelector and rangeShift

				//Get ending character code for each segment
				int[] endCount = new int[segCountX2];
				for (int i = 0; i < segCountX2; i++) {
					endCount[i] = ToUInt16(GetTable(data, index, 2));
					index += 2;
				}
				index += 2;             //reservedPad

				//Starting character code for each segment
				int[] startCount = new int[segCountX2];
				for (int i = 0; i < segCountX2; i++) {
					startCount[i] = ToUInt16(GetTable(data, index, 2));
					index += 2;
				}
				//Delta for each segment
				int[] idDelta = new int[segCountX2];
				for (int i = 0; i < segCountX2; i++) {
					idDelta[i] = ToUInt16(GetTable(data, index, 2));
					index += 2;
				}

				//Offsets into glyphIdArray or 0
				int[] idRangeOffset = new int[segCountX2];
				for (int i = 0; i < segCountX2; i++) {
					idRangeOffset[i] = ToUInt16(GetTable(data, index, 2));
					index += 2;
				}

				//Glyph index array
				int[] glyphIdArray = new int[Math.Max(0, length/2 - 8 - segCountX2*4)];
				for (int i = 0; i < glyphIdArray.Length; i++) {
					glyphIdArray[i] = ToUInt16(GetTable(data, index, 2));
					index += 2;
				}

				for (int seg = 0; seg < segCountX2; seg++) {
					for (int j = startCount[seg]; ((j <= endCount[seg]) && (j != 0xFFFF)); j++) {
						int c;
						if (idRangeOffset[seg] == 0)
							c = (j + idDelta[seg]) & 0xFFFF;
						else {
							int gi = seg + idRangeOffset[seg] / 2 - segCountX2 + (j - startCount[seg]);
							if (gi >= 0 && gi < glyphIdArray.Length)
								c = (glyphIdArray[gi] + idDelta[seg]) & 0xFFFF;
							else
								c = 0;
						}
						global::pdf4net_symbol00008.pdf4net_symbol00007 info = new global::pdf4net_symbol00008.pdf4net_symbol00007();
						info.pdf4net_symbol00001 = c;
						info.pdf4net_symbol00002 = GetWidth(info.pdf4net_symbol00001);
						t[j.ToString(CultureInfo.InvariantCulture)] = info;
					}
				}
			}
			return t;
		}

		/// <summary>
		/// Format 6 is a dense run: a first code and a count, followed by that many 16-bit values.
		/// With first code 32 and count 3, the keys are "32", "33" and "34".
		/// </summary>
		internal  Hashtable ReadFormat6Table(BinaryReader reader, byte[] data, int index) {
			Hashtable t = new Hashtable();

			int firstCode;
			int entryCount;
			global::pdf4net_symbol00008.pdf4net_symbol00007 info;

			if (reader != null) {
				//Skip length and language
				reader.BaseStream.Seek(4, SeekOrigin.Current);

				firstCode = ToUInt16(reader.ReadBytes(2));
				entryCount = ToUInt16(reader.ReadBytes(2));

				for (int i = 0; i < entryCount; i++){
					info = new global::pdf4net_symbol00008.pdf4net_symbol00007 ();
					info.pdf4net_symbol00001 = ToUInt16(reader.ReadBytes(2));
					info.pdf4net_symbol00002 = GetWidth(info.pdf4net_symbol00001);
					t.Add((i + firstCode).ToString(CultureInfo.InvariantCulture), info);
				}
			} else {
				index += 4;
				//Skip length and language
				firstCode = ToUInt16(GetTable(data, index, 2));
				index  += 2;
				entryCount = ToUInt16(GetTable(data, index, 2));
				index  += 2;

				for (int i = 0; i < entryCount; i++) {
					info = new global::pdf4net_symbol00008.pdf4net_symbol00007 ();
					info.pdf4net_symbol00001 = ToUInt16(GetTable(data, index, 2));
					index  += 2;
					info.pdf4net_symbol00002 = GetWidth(info.pdf4net_symbol00001);
					t.Add((i + firstCode).ToString(CultureInfo.InvariantCulture), info);
				}
			}
			return t;
		}

		/// <summary>
		/// Builds the 256-entry width array for single-byte codes. When unicode is set, codes 0 to
		/// 255 are looked up directly, a missing code gets 0, and encodingChars stays all '\0'.
		/// Otherwise each byte is decoded through windows-1252, so 0x41 looks up "65" and 0x80
		/// looks up the euro sign's code 8364.
		/// </summary>
		protected int[] GetWidths() {
			int[] widths = new int[256];
			encodingChars = new char[256];

			if (unicode) {
				for (int i = 0; i < 256; i++) {
					global::pdf4net_symbol00008.pdf4net_symbol00007 info = GetCharInfo(i);
					widths[i] = (info == null) ? 0 : info.pdf4net_symbol00002;
				}
			} else {
				byte[] b = new byte[1];
				for (int i = 0; i < 256; i++) {
					b[0] = (byte)i;
					string s = System.Text.Encoding.GetEncoding("windows-1252").GetString(b);
					// An empty decode result is replaced by '?', so every slot of encodingChars
					// holds a character.
					char c = (s.Length > 0) ? s[0] : '?';
					encodingChars[i] = c;

					global::pdf4net_symbol00008.pdf4net_symbol00007 info = GetCharInfo(c);
					if (info != null) {
						widths[i] = info.pdf4net_symbol00002;
					} else {
						//Fall back to the width of the space
						info = GetCharInfo(32);
						widths[i] = (info == null) ? 0 : info.pdf4net_symbol00002;
					}
				}
			}
			return widths;
		}

		/// <summary>
		/// Returns a map from each mapped value back to the original character code, for the codes
		/// in usedChars. For Unicode lookups, an entry whose value is not 1 uses its code as the
		/// mapped value without a lookup. Codes without a mapping are skipped. When two codes map
		/// to the same value, the one enumerated last wins.
		/// </summary>
		internal Hashtable GetGlyphMap(Hashtable usedChars, bool unicodeText) {
			Hashtable map = new Hashtable();

			if (usedChars != null) {
				foreach (DictionaryEntry entry in usedChars) {
					int code = (int)entry.Key;
					global::pdf4net_symbol00008.pdf4net_symbol00007 info;

					if (unicode || unicodeText) {
						if ((int)entry.Value == 1) {
							info = GetCharInfo(code);
						} else {
							info = new global::pdf4net_symbol00008.pdf4net_symbol00007();
							info.pdf4net_symbol00001 = code;
						}
					} else {
						// Non-Unicode text can only use codes 0 to 255, the range covered by
						// encodingChars; anything higher stops with a message that names the font
						// and the character.
						if (code >= encodingChars.Length)
							throw new Exception(string.Format("The text uses Unicode characters, but the font was not declared Unicode.\r\nFont: {0} / Char code: {1} / Char: {2}", fontName, code, (char)code));
						info = GetCharInfo(encodingChars[code]);
					}

					if (info != null)
						map[info.pdf4net_symbol00001] = code;
				}
			}
			return map;
		}

		/// <summary>
		/// Produces one "value [width]" pair per used code with a known mapping, e.g. "[36 [722] 68
		/// [556] ]", in Hashtable enumeration order. Null or empty input gives "[]".
		/// </summary>
		internal string GetGlyphWidths(Hashtable usedChars, bool unicodeText) {
			StringBuilder sb = new StringBuilder("[");

			if (usedChars != null) {
				foreach (DictionaryEntry entry in usedChars) {
					int code = (int)entry.Key;
					global::pdf4net_symbol00008.pdf4net_symbol00007 info;

					if (unicode || unicodeText) {
						info = GetCharInfo(code);
					} else {
						if (code >= encodingChars.Length)
							throw new Exception(string.Format("The text uses Unicode characters, but the font was not declared Unicode.\r\nFont: {0} / Char code: {1} / Char: {2}", fontName, code, (char)code));
						info = GetCharInfo(encodingChars[code]);
					}

					if (info != null)
						sb.AppendFormat("{0} [{1}] ", info.pdf4net_symbol00001, info.pdf4net_symbol00002);
				}
			}

			sb.Append("]");
			return sb.ToString();
		}

		/// <summary>
		/// Replaces each character with its mapped value cast to a char, one char per input
		/// character. Characters with no mapping become a space, so the output length always equals
		/// the input length.
		/// </summary>
		internal string EncodeText(string text, bool unicodeText) {
			StringBuilder sb = new StringBuilder(text.Length);

			for (int i = 0; i < text.Length; i++) {
				global::pdf4net_symbol00008.pdf4net_symbol00007 info;
				if (unicode || unicodeText)
					info = GetCharInfo(text[i]);
				else
					info = GetCharInfo(encodingChars[text[i]]);

				if (info != null)
					sb.Append((char)info.pdf4net_symbol00001);
				else
					sb.Append(" ");
			}
			return sb.ToString();
		}

	 
		/// <summary>
		/// Chooses the map by the unicode flag. Without it, the Windows format-4 map is used; with
		/// it, the Macintosh map is used. A null result means the chosen map is missing or has no
		/// key equal to the invariant decimal form of idx.
		/// </summary>
		internal global::pdf4net_symbol00008.pdf4net_symbol00007 GetCharInfo(int idx) {
			if (!unicode && winCharMap !=null) {
				return (global::pdf4net_symbol00008.pdf4net_symbol00007)winCharMap[idx.ToString(CultureInfo.InvariantCulture)];
			} else if (unicode && macCharMap !=null) {
				return (global::pdf4net_symbol00008.pdf4net_symbol00007)macCharMap[idx.ToString(CultureInfo.InvariantCulture)];
			}
			return null;
		}
	}
}
