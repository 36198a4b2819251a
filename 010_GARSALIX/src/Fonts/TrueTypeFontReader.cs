using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET;

namespace Fonts
{
	/// <summary>
	/// Reads the metrics, glyph widths and character mappings of a TrueType or OpenType font.
	/// </summary>
	internal class TrueTypeFontReader
	{
		/// <summary>
		/// When this is non-null, every reader takes the GDI path and ignores its BinaryReader
		/// argument, which is then null.
		/// </summary>
		Font font;           // font object (for non-applicable fonts)
		string fileName;    // .ttf file name (for applicable fonts)
		/// <summary>
		/// Table directory
		/// </summary>
		Hashtable tables;   
		/// <summary>
		/// Macintosh Roman cmap (platform 1, encoding 0): character code to glyph mapping, used for symbolic fonts.
		/// </summary>
		Hashtable macCmap;
		/// <summary>
		/// Windows Unicode cmap (platform 3, encoding 1): unicode character to glyph mapping, used for non-symbolic fonts.
		/// </summary>
		Hashtable unicodeCmap;
		/// <summary>
		/// glyph widths by glyph index
		/// </summary>
		Int32[] widths;
		/// <summary>
		/// mapping between character codes and unicode characters when the font is not a unicode font.
		/// </summary>
		Char[] codeToChar;
		/// <summary>
		/// whether the font has a Windows symbol cmap (platform 3, encoding 0).
		/// </summary>
		Boolean fontSpecific;

		/// <summary>
		/// Creates a device context for the specified device.
		/// </summary>
		[DllImport("gdi32.dll")] 
		public static extern IntPtr CreateDC( string driver, string device, string output, IntPtr initData);

		/// <summary>
		/// Deletes the specified device context (DC).
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern Int32 DeleteDC( IntPtr hdc);

		/// <summary>
		/// Deletes a logical pen, brush, font, bitmap, region, or palette, freeing all system
		/// resources associated with the object. After the object is deleted, the specified handle is no longer valid.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern Int32 DeleteObject( IntPtr obj);

		/// <summary>
		/// Selects an object into the specified device context (DC). The new object replaces the previous
		/// object of the same type.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern IntPtr SelectObject( IntPtr hdc, IntPtr obj);

		/// <summary>
		/// Returns font metric data for a TrueType or OpenType font.
		/// </summary>
		[DllImport("gdi32.dll")] 
		public static extern UInt32 GetFontData( IntPtr hdc, UInt32 table, UInt32 offset, 
			[Out, In]Byte[] buffer, UInt32 length);

		/// <summary>
		/// The GetLastError function returns the calling thread's last-error code value. The last-error code is
		/// maintained on a per-thread basis. Multiple threads do not overwrite each other's last-error code.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern uint GetLastError();
		/// <summary>
		/// This is set only by LoadMetrics on the Font path. GetFontTable reads through it, so
		/// table reads are valid only until the DeleteDC call at the end of LoadMetrics.
		/// </summary>
		IntPtr hdc = IntPtr.Zero;

		
		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="fileName">.ttf or .otf file name</param>
		internal TrueTypeFontReader(string fileName) 
		{
			this.fileName = fileName;
			this.font = null;
		}


		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="font">non-applicable font</param>
		internal TrueTypeFontReader(Font font) 
		{
			this.font = font;
			this.fileName = "";
		}


		/// <summary>
		/// A Font object or null;
		/// </summary>
		internal Font Font 
		{ 
			get { return this.font; } 
		}


		/// <summary>
		/// true if the font has a Windows symbol cmap, false otherwise.
		/// </summary>
		internal Boolean FontSpecific 
		{
			get { return this.fontSpecific; }
			set { this.fontSpecific = value; }
		}


		/// <summary>
		/// Converts a 4-byte portion (starting at index 0) of the specified array into an Int32 (Big-Endian byte order).
		/// </summary>
		/// <param name="data">array</param>
		/// <returns>Int32 value</returns>
		internal Int32 ReadInt32( Byte[] data) 
		{
			// If byte 0 is 0x80 or more, the result is negative.
			return (data[0] << 24) + (data[1] << 16) + (data[2] << 8) + data[3];
		}


		/// <summary>
		/// Converts a 2-byte portion (starting at index 0) of the specified array into an Int16 (Big-Endian byte order).
		/// </summary>
		/// <param name="data">array</param>
		/// <returns>Int16 value</returns>
		internal Int16 ReadInt16( Byte[] data) 
		{
			// The cast wraps values above 0x7FFF. For example, 0xFFFE gives -2.
			return (Int16)((data[0] << 8) + data[1]);
		}


		/// <summary>
		/// Converts a 2-byte portion (starting at index 0) of the specified array into a UInt16 (Big-Endian byte order)
		/// </summary>
		/// <param name="data">array</param>
		/// <returns>UInt16 value</returns>
		internal UInt16 ReadUInt16( Byte[] data) 
		{
			return (UInt16)((data[0] << 8) + data[1]);
		}

  		
		/// <summary>
		/// Converts an array of bytes into a string.
		/// </summary>
		/// <param name="data">array of bytes</param>
		/// <returns>string value</returns>
		internal String ReadUnicodeString( Byte[] data) 
		{
			// An odd trailing byte is ignored. For example, 5 bytes give 2 characters.
			Int32 count = data.Length / 2;
			StringBuilder builder = new StringBuilder(data.Length);
			for (Int32 i = 0; i < count; i++) 
			{
				Char c;
				// big endian
				c = (Char)((data[2 * i] << 8) + (data[2 * i + 1])); 
				
				builder.Append(c);
			}
			return builder.ToString();
		}


		/// <summary>
		/// Loads the font file or font as a Stream object. If a Font object was given, the font data is
		/// read through GDI and a MemoryStream is returned, otherwise a FileStream object is
		/// created and returned.
		/// </summary>
		/// <returns>MemoryStream or FileStream</returns>
		internal Stream OpenFontStream() 
		{
			if (this.font == null) 
			{
				// The comparison ignores case, so ".TTF" is also accepted.
				if (!this.fileName.ToLower().EndsWith(".ttf") && 
					!this.fileName.ToLower().EndsWith(".otf")) 
				{
					throw new Exception("The '" + this.fileName + "' file is not a TTF or OTF file.");
				}
				try 
				{
					FileStream stream = new FileStream(this.fileName, 
						System.IO.FileMode.Open, System.IO.FileAccess.Read, 
						System.IO.FileShare.Read);
					return stream;
				} 
				catch (System.Exception ex)
				{
					// Any failure to open the file is rethrown with only the original message
					// kept.
					throw new Exception("Can not open file '" + this.fileName + "' for reading. Error: "
						+ ex.Message);
				}
			} 
			else 
			{
				// GetFontData reads from the font currently selected into a device context, so the
				// font handle has to be selected into a display DC first.
				IntPtr dc = CreateDC("DISPLAY", null, null, IntPtr.Zero);
				IntPtr hFont = this.font.ToHfont();
				SelectObject(dc, hFont);

				// Table 0 asks for the whole font file, and a null buffer with length 0 returns
				// only the size required.
				UInt32 size = GetFontData(dc, 0, 0, null, 0);
				Byte[] data = new Byte[size + 1];
				GetFontData(dc, 0, 0, data, size);

				DeleteObject(hFont);
				DeleteDC(dc);
				// The stream is writable and publiclyVisible is true, so GetBuffer can be called
				// on it.
				MemoryStream stream = new MemoryStream(data, 0, data.Length, true, true);				
				return stream;
			}
		}


		/// <summary>
		/// Converts a 4-character table name into the table tag used by GetFontData.
		/// </summary>
		/// <param name="tag">string</param>
		/// <returns>UInt32 value</returns>
		private UInt32 GetTableTag( String tag) 
		{
			Byte[] bytes = Encoding.ASCII.GetBytes(tag);
			// The tag is packed with its first character in the low byte, which is the form
			// GetFontData takes. For example, "head" becomes 0x64616568.
			return (UInt32)bytes[3] << 24 | (UInt32)bytes[2] << 16 | (UInt32)bytes[1] << 8 | (UInt32)bytes[0];
		}


		/// <summary>
		/// Returns an array of bytes from an existing array.
		/// </summary>
		/// <param name="data">source array</param>
		/// <param name="start">starting index</param>
		/// <param name="length">number of bytes to be extracted</param>
		/// <returns>array of bytes</returns>
		private Byte[] SubArray( Byte[] data, Int32 start, Int32 length) 
		{
			Byte[] result = new Byte[length];
			// Array.Copy throws if start + length runs past the end of data.
			System.Array.Copy(data, start, result, 0, length);
			return result;
		}


		/// <summary>
		/// Returns the specified table as an array of bytes.
		/// </summary>
		/// <param name="tag">table name</param>
		/// <returns>array of bytes</returns>
		private Byte[] GetFontTable( String tag) 
		{
			UInt32 tableTag = this.GetTableTag(tag);
			UInt32 size = GetFontData(this.hdc, tableTag, 0, null, 0);
	
			// GetFontData returns 0xFFFFFFFF when the selected font has no such table, and callers
			// treat the resulting null as "table absent".
			if (size != 0xffffffff) 
			{
				Byte[] data = new Byte[size];
				GetFontData(this.hdc, tableTag, 0, data, size);
				return data;
			}
			return null;
		}


		/// <summary>
		/// Loads the PdfFontMetrics object by parsing the font file or an existing Font object.
		/// </summary>
		/// <returns>PdfFontMetrics object</returns>
		/// <exception cref="Exception">invalid font file/object.</exception>
		internal PdfFontMetrics LoadMetrics() 
		{
			BinaryReader reader = null;
			IntPtr hFont = IntPtr.Zero;
			if (this.font == null) 
			{
				reader = new BinaryReader(this.OpenFontStream(), Encoding.ASCII);
			} 
			else 
			{
				this.hdc = CreateDC("DISPLAY", null, null, IntPtr.Zero);
				hFont = this.font.ToHfont();
				SelectObject(this.hdc, hFont);
			}

			// The GDI path has no header to read, so the version defaults to the TrueType value
			// and the check below passes.
			Int32 version = 0x10000;

			if (reader != null) 
			{
				// 0x00010000 or 'OTTO'
				version = this.ReadInt32(reader.ReadBytes(4));
			} 
			
			// Any other signature, including a font collection header, is rejected.
			if (version == 0x00010000 || version == 0x4F54544F) 
			{
				PdfFontMetrics output = new PdfFontMetrics();
				// The order of these calls matters. The table directory must be read first because
				// every stream-path reader looks up its offset in this.tables. The header comes
				// before OS/2 and hmtx because both need UnitsPerEm.
				this.ReadTableDirectory(reader);
				output.FontName = this.ReadFontName(reader);
				FontHeader header = this.ReadFontHeader(reader);
				HorizontalHeader horizontalHeader = this.ReadHorizontalHeader(reader);
				OS2Table os2 = this.ReadOS2Table(reader, header.UnitsPerEm);

				Single italicAngle = 0;
				Boolean isFixedPitch = false;

				// table post
				this.ReadPostTable(reader, ref italicAngle, ref isFixedPitch);
				// The value -9999 means ReadPostTable found no post table. In that case the angle
				// is derived from the hhea caret slope, measured from vertical. For example, rise
				// 1000 and run 212 give about -12 degrees.
				if (italicAngle == -9999) 
				{
					italicAngle = (Single)(-Math.Atan2(horizontalHeader.CaretSlopeRun, horizontalHeader.CaretSlopeRise) * 180 / Math.PI);
				}

				// Widths must be loaded before ReadCmapTable, because every cmap reader calls
				// GetWidth for each glyph it maps. ReadCmapTable in turn must run before
				// GetGlyphWidths, which needs fontSpecific and the cmaps.
				this.widths = this.ReadHorizontalMetrics(reader, horizontalHeader.NumberOfHMetrics, header.UnitsPerEm);
				this.ReadCmapTable(reader);

				output.IsFixedPitch = isFixedPitch;
				output.ItalicAngle = italicAngle;
				output.FontSpecific = this.fontSpecific;
				output.MacStyle = header.MacStyle;

				// All vertical metrics are scaled to 1000 units per em. For example, capHeight
				// 1433 with unitsPerEm 2048 gives about 700.
				output.CapHeight = (Single)(os2.CapHeight * 1000 / header.UnitsPerEm);
				output.Ascender = (Single)(os2.TypoAscender * 1000 / header.UnitsPerEm);
				// Some fonts leave the typographic ascender at zero, so the cap height stands in
				// for it.
				if (output.Ascender == 0) 
				{
					output.Ascender = output.CapHeight;
				}

				output.Descender = (Single)(os2.TypoDescender * 1000 / header.UnitsPerEm); 
				output.Leading = (Single)(os2.LineSpacing * 1000 / header.UnitsPerEm); 
				output.FontBBox = new PDFRect((Single)(header.XMin * 1000 / header.UnitsPerEm), 
					(Single)(header.YMin * 1000 / header.UnitsPerEm), (Single)(header.XMax * 1000 / header.UnitsPerEm), 
					(Single)(header.YMax * 1000 / header.UnitsPerEm));

				// it's just an approximation
				output.StdVW = 80;
				output.GlyphWidths = this.GetGlyphWidths();

				if (reader != null) 
				{
					// The tag "CFF " includes a trailing space to fill four bytes. Its presence is
					// what marks OpenType CFF outlines.
					output.IsCff = this.tables["CFF "] != null;
				} 
				else 
				{
					Byte[] cffTable = this.GetFontTable("CFF ");
					output.IsCff = cffTable != null;
				}
				if (reader != null)
					reader.Close();
				
				if (hFont != IntPtr.Zero) 
				{
					DeleteObject(hFont);
				}
				
				if (this.hdc != IntPtr.Zero) 
				{
					DeleteDC(this.hdc);
				}

				return output;
			} 
			else 
			{
				throw new Exception("The '" + this.fileName + "' file is not a valid TTF/OTF font.");
			}
		}


		/// <summary>
		/// Parses the Table Directory of the font (TTF or OTF) file.
		/// </summary>
		/// <param name="reader">BinaryReader object</param>
		/// <exception cref="Exception">invalid font file.</exception>
		protected void ReadTableDirectory( BinaryReader reader) 
		{
			if (reader == null) 
			{
				return;
			}

			this.tables = new Hashtable();
			UInt16 tableCount = this.ReadUInt16(reader.ReadBytes(2));
			// After numTables, this skips searchRange, entrySelector and rangeShift (6 bytes) to
			// reach the first table record.
			reader.BaseStream.Seek(6, SeekOrigin.Current);

			for (Int32 i = 0; i < tableCount; i++) 
			{
				Byte[] tagBytes = reader.ReadBytes(4);
				String tag = Encoding.ASCII.GetString(tagBytes);
				// checksum
				reader.BaseStream.Seek(4, SeekOrigin.Current);
				
				TableRecord record = new TableRecord();
				
				record.Offset = this.ReadInt32(reader.ReadBytes(4));
				record.Length = this.ReadInt32(reader.ReadBytes(4));

				// Hashtable.Add throws on a duplicate tag, so a directory that lists the same
				// table twice fails here.
				this.tables.Add(tag, record);
				
			}
		}


		/// <summary>
		/// Parses the Font Header table of the font file.
		/// </summary>
		/// <param name="reader">BinaryReader object</param>
		/// <returns>FontHeader object</returns>
		/// <exception cref="Exception">invalid font file.</exception>
		internal FontHeader ReadFontHeader( BinaryReader reader) 
		{
			FontHeader header = new FontHeader();

			if (reader != null) 
			{
				TableRecord record = (TableRecord)this.tables["head"];
				if (record == null) 
				{
					throw new Exception("Invalid font file: " + this.fileName + ". Table 'head' does not exist.");
				}
				// The +16 skips version, fontRevision, checkSumAdjustment and magicNumber, leaving
				// flags at offset 16 and unitsPerEm at 18.
				reader.BaseStream.Seek(record.Offset + 16, SeekOrigin.Begin);
				header.Flags = this.ReadUInt16(reader.ReadBytes(2));
				header.UnitsPerEm = this.ReadUInt16(reader.ReadBytes(2));

				// This skips the created and modified dates (16 bytes), which places xMin at table
				// offset 36, matching the GDI path.
				reader.BaseStream.Seek(16, SeekOrigin.Current);
				header.XMin = this.ReadInt16(reader.ReadBytes(2)); 
				header.YMin = this.ReadInt16(reader.ReadBytes(2)); 
				header.XMax = this.ReadInt16(reader.ReadBytes(2)); 
				header.YMax = this.ReadInt16(reader.ReadBytes(2));
				header.MacStyle = this.ReadUInt16(reader.ReadBytes(2));
			} 
			else 
			{
				Byte[] table = this.GetFontTable("head");
				header.Flags = this.ReadUInt16(this.SubArray(table, 16, 2));
				header.UnitsPerEm = this.ReadUInt16(this.SubArray(table, 18, 2));
				header.XMin = this.ReadInt16(this.SubArray(table, 36, 2)); 
				header.YMin = this.ReadInt16(this.SubArray(table, 38, 2)); 
				header.XMax = this.ReadInt16(this.SubArray(table, 40, 2)); 
				header.YMax = this.ReadInt16(this.SubArray(table, 42, 2)); 
				header.MacStyle = this.ReadUInt16(this.SubArray(table, 44, 2));
			}

			return header;
		}

		
		/// <summary>
		/// Parses the Horizontal Header table of the font file.
		/// </summary>
		/// <param name="reader">BinaryReader object</param>
		/// <returns>HorizontalHeader object</returns>
		/// <exception cref="Exception">invalid font file.</exception>
		internal HorizontalHeader ReadHorizontalHeader(BinaryReader reader) 
		{
			HorizontalHeader header = new HorizontalHeader();
			
			if ( reader != null) 
			{
				TableRecord record = (TableRecord)this.tables["hhea"];
				if (record == null) 
				{
					throw new Exception("Invalid font file: " + this.fileName + ". Table 'hhea' does not exist.");
				}

				// The +4 skips the table version, so ascender is at offset 4.
				reader.BaseStream.Seek(record.Offset + 4, System.IO.SeekOrigin.Begin);
				header.Ascender = this.ReadInt16(reader.ReadBytes(2));
				header.Descender = this.ReadInt16(reader.ReadBytes(2));
				header.LineGap = this.ReadInt16(reader.ReadBytes(2));
				header.AdvanceWidthMax = this.ReadUInt16(reader.ReadBytes(2));
				header.MinLeftSideBearing = this.ReadInt16(reader.ReadBytes(2));
				header.MinRightSideBearing = this.ReadInt16(reader.ReadBytes(2));
				header.XMaxExtent = this.ReadInt16(reader.ReadBytes(2));
				header.CaretSlopeRise = this.ReadInt16(reader.ReadBytes(2));
				header.CaretSlopeRun = this.ReadInt16(reader.ReadBytes(2));
				// This skips caretOffset, four reserved fields and metricDataFormat (12 bytes),
				// which brings the stream to numberOfHMetrics at offset 34.
				reader.BaseStream.Seek(12, System.IO.SeekOrigin.Current);
				header.NumberOfHMetrics = this.ReadUInt16(reader.ReadBytes(2));
			} 
			else 
			{
				Byte[] table = this.GetFontTable("hhea");
				header.Ascender = this.ReadInt16(this.SubArray(table, 4, 2));
				header.Descender = this.ReadInt16(this.SubArray(table, 6, 2));
				header.LineGap = this.ReadInt16(this.SubArray(table, 8, 2));
				header.AdvanceWidthMax = this.ReadUInt16(this.SubArray(table, 10, 2));
				header.MinLeftSideBearing = this.ReadInt16(this.SubArray(table, 12, 2));
				header.MinRightSideBearing = this.ReadInt16(this.SubArray(table, 14, 2));
				header.XMaxExtent = this.ReadInt16(this.SubArray(table, 16, 2));
				header.CaretSlopeRise = this.ReadInt16(this.SubArray(table, 18, 2));
				header.CaretSlopeRun = this.ReadInt16(this.SubArray(table, 20, 2));
				header.NumberOfHMetrics = this.ReadUInt16(this.SubArray(table, 34, 2));
			}

			return header;
		}


		/// <summary>
		/// Parses the OS/2 table of the font file.
		/// </summary>
		/// <param name="reader">BinaryReader object</param>
		/// <param name="unitsPerEm">units per em, used to estimate the capital height (if not present in file)</param>
		/// <returns>OS2Table object</returns>
		internal OS2Table ReadOS2Table(System.IO.BinaryReader reader, Int32 unitsPerEm) 
		{
			OS2Table output = new OS2Table();
			if (reader != null) 
			{
				TableRecord record = (TableRecord)this.tables["OS/2"];
				if (record == null) 
				{
					throw new Exception("Invalid font file: " + this.fileName + "." +
						" Table 'os/2' does not exist.");
				}

				reader.BaseStream.Seek(record.Offset, System.IO.SeekOrigin.Begin);
				int version = this.ReadUInt16(reader.ReadBytes(2)); // version

				output.AvgCharWidth = this.ReadInt16(reader.ReadBytes(2));
				output.WeightClass = this.ReadUInt16(reader.ReadBytes(2));
				output.WidthClass = this.ReadUInt16(reader.ReadBytes(2));
				output.FsType = this.ReadInt16(reader.ReadBytes(2));
				output.SubscriptXSize = this.ReadInt16(reader.ReadBytes(2));
				output.SubscriptYSize = this.ReadInt16(reader.ReadBytes(2));
				output.SubscriptXOffset = this.ReadInt16(reader.ReadBytes(2));
				output.SubscriptYOffset = this.ReadInt16(reader.ReadBytes(2));
				output.SuperscriptXSize = this.ReadInt16(reader.ReadBytes(2));
				output.SuperscriptYSize = this.ReadInt16(reader.ReadBytes(2));
				output.SuperscriptXOffset = this.ReadInt16(reader.ReadBytes(2));
				output.SuperscriptYOffset = this.ReadInt16(reader.ReadBytes(2));
				output.StrikeoutSize = this.ReadInt16(reader.ReadBytes(2));
				output.StrikeoutPosition = this.ReadInt16(reader.ReadBytes(2));
				output.FamilyClass = this.ReadInt16(reader.ReadBytes(2));
				output.Panose = reader.ReadBytes(10);

				// This skips the four Unicode range fields (16 bytes), so the vendor id is at
				// table offset 58, as on the GDI path.
				reader.BaseStream.Seek(16, System.IO.SeekOrigin.Current);
				output.VendorId = reader.ReadBytes(4);
				output.FsSelection = this.ReadUInt16(reader.ReadBytes(2));
				output.FirstCharIndex = this.ReadUInt16(reader.ReadBytes(2));
				output.LastCharIndex = this.ReadUInt16(reader.ReadBytes(2));
				output.TypoAscender = this.ReadInt16(reader.ReadBytes(2));
				output.TypoDescender = this.ReadInt16(reader.ReadBytes(2));
				output.TypoLineGap = this.ReadInt16(reader.ReadBytes(2));
				// TypoDescender is normally negative, so subtracting it adds the depth below the
				// baseline. For example, 800 - (-200) + 90 = 1090.
				output.LineSpacing = (short)(output.TypoAscender - output.TypoDescender + output.TypoLineGap);
				output.WinAscent = this.ReadUInt16(reader.ReadBytes(2));
				output.WinDescent = this.ReadUInt16(reader.ReadBytes(2));

				// A version 0 table ends after usWinDescent. Code page ranges exist only from
				// version 1, and xHeight and capHeight only from version 2.
				if (version > 0) 
				{
					output.CodePageRange1 = this.ReadInt32(reader.ReadBytes(4));
					output.CodePageRange2 = this.ReadInt32(reader.ReadBytes(4));
				} 
				else 
				{
					output.CodePageRange1 = 0;
					output.CodePageRange2 = 0;
				}

				if (version > 1) 
				{
					output.XHeight = this.ReadInt16(reader.ReadBytes(2));
					output.CapHeight = this.ReadInt16(reader.ReadBytes(2));
				} 
				else 
				{
					// With no capHeight in the table, 70% of the em is assumed. For example,
					// unitsPerEm 2048 gives 1433.
					output.CapHeight = (Int32)(0.7 * unitsPerEm);
				}
			} 
			else 
			{
				Byte[] table = this.GetFontTable("OS/2");

				Int32 version = this.ReadUInt16(this.SubArray(table, 0, 2)); 
				// version

				output.AvgCharWidth = this.ReadInt16(this.SubArray(table, 2, 2));
				output.WeightClass = this.ReadUInt16(this.SubArray(table, 4, 2));
				output.WidthClass = this.ReadUInt16(this.SubArray(table, 6, 2));
				output.FsType = this.ReadInt16(this.SubArray(table, 8, 2));
				output.SubscriptXSize = this.ReadInt16(this.SubArray(table, 10, 2));
				output.SubscriptYSize = this.ReadInt16(this.SubArray(table, 12, 2));
				output.SubscriptXOffset = this.ReadInt16(this.SubArray(table, 14, 2));
				output.SubscriptYOffset = this.ReadInt16(this.SubArray(table, 16, 2));
				output.SuperscriptXSize = this.ReadInt16(this.SubArray(table, 18, 2));
				output.SuperscriptYSize = this.ReadInt16(this.SubArray(table, 20, 2));
				output.SuperscriptXOffset = this.ReadInt16(this.SubArray(table, 22, 2));
				output.SuperscriptYOffset = this.ReadInt16(this.SubArray(table, 24, 2));
				output.StrikeoutSize = this.ReadInt16(this.SubArray(table, 26, 2));
				output.StrikeoutPosition = this.ReadInt16(this.SubArray(table, 28, 2));
				output.FamilyClass = this.ReadInt16(this.SubArray(table, 30, 2));
				output.Panose = this.SubArray(table, 32, 10);
				output.VendorId = this.SubArray(table, 58, 4);
				output.FsSelection = this.ReadUInt16(this.SubArray(table, 62, 2));
				output.FirstCharIndex = this.ReadUInt16(this.SubArray(table, 64, 2));
				output.LastCharIndex = this.ReadUInt16(this.SubArray(table, 66, 2));
				output.TypoAscender = this.ReadInt16(this.SubArray(table, 68, 2));
				output.TypoDescender = this.ReadInt16(this.SubArray(table, 70, 2));
				output.TypoLineGap = this.ReadInt16(this.SubArray(table, 72, 2));
				output.LineSpacing = (short)(output.TypoAscender - output.TypoDescender + output.TypoLineGap);
				output.WinAscent = this.ReadUInt16(this.SubArray(table, 74, 2));
				output.WinDescent = this.ReadUInt16(this.SubArray(table, 76, 2));
				
				if (version > 0) 
				{
					output.CodePageRange1 = this.ReadInt32(this.SubArray(table, 78, 4));
					output.CodePageRange2 = this.ReadInt32(this.SubArray(table, 82, 4));
				} 
				else 
				{
					output.CodePageRange1 = 0;
					output.CodePageRange2 = 0;
				}

				if (version > 1) 
				{
					output.XHeight = this.ReadInt16(this.SubArray(table, 86, 2));
					output.CapHeight = this.ReadInt16(this.SubArray(table, 88, 2));
				} 
				else 
				{
					output.CapHeight = (Int32)(0.7 * unitsPerEm);
				}
			}

			return output;
		}


		/// <summary>
		/// Parses the PostScript table of the font file.
		/// </summary>
		/// <param name="reader">BinaryReader object</param>
		/// <param name="italicAngle">italic angle</param>
		/// <param name="isFixedPitch">flag indicating whether the font is monowidth</param>
		/// <exception cref="Exception">invalid font file.</exception>
		protected void ReadPostTable( System.IO.BinaryReader reader, ref Single italicAngle, ref Boolean isFixedPitch) 
		{
			if (reader != null) 
			{
				// section is optional

				// 'post'
				TableRecord record = (TableRecord)this.tables["post"]; 
				
				if (record == null) 
				{
					// This sentinel tells LoadMetrics to derive the angle from the caret slope
					// instead.
					italicAngle = -9999;
					return;
				}
				
				// The +4 skips the 4-byte table version.
				reader.BaseStream.Seek(record.Offset + 4, System.IO.SeekOrigin.Begin);
				Int16 integerPart = this.ReadInt16(reader.ReadBytes(2));
				UInt16 fractionPart = this.ReadUInt16(reader.ReadBytes(2));
				// The angle is stored as a fixed-point number: a signed integer half followed by
				// an unsigned fractional half.
				italicAngle = integerPart + fractionPart / 16384f;
				// This skips underlinePosition and underlineThickness, which brings the stream to
				// isFixedPitch at table offset 12.
				reader.BaseStream.Seek(4, System.IO.SeekOrigin.Current);
				isFixedPitch = this.ReadInt32(reader.ReadBytes(4)) != 0;
			}
			else 
			{
				Byte[] table = this.GetFontTable("post");
				if ( table == null) 
				{
					italicAngle = -9999;
					return;
				}
				
				Int16 integerPart = this.ReadInt16(this.SubArray(table, 4, 2));
				UInt16 fractionPart = this.ReadUInt16(this.SubArray(table, 6, 2));
				italicAngle = integerPart + fractionPart / 16384f;
				isFixedPitch = this.ReadInt32(this.SubArray(table, 12, 4)) != 0;
			}
		}


		/// <summary>
		/// Parses the (v3.0) Naming table of the font file.
		/// </summary>
		/// <param name="reader">BinaryReader object</param>
		/// <returns>string with the PostScript name</returns>
		protected String ReadFontName( BinaryReader reader) 
		{
			if (reader != null) 
			{
				TableRecord record = (TableRecord)this.tables["name"];
				if (record == null) 
				{
					throw new PDFException("Invalid font file: " + this.fileName + 
						". Table 'name' does not exist.");
				}

				reader.BaseStream.Seek(record.Offset + 2, SeekOrigin.Begin);

				int recordCount = this.ReadUInt16(reader.ReadBytes(2));
				int stringOffset = this.ReadUInt16(reader.ReadBytes(2));

				for (int i = 0; i < recordCount; i++) 
				{
					int platformId = this.ReadUInt16(reader.ReadBytes(2)); // PlatformID
					
					this.ReadUInt16(reader.ReadBytes(2)); // PlatformSpecificID
					
					this.ReadUInt16(reader.ReadBytes(2)); // LanguageID
					
					int nameId = this.ReadUInt16(reader.ReadBytes(2)); // NameID
					
					int length = this.ReadUInt16(reader.ReadBytes(2)); // StringLength

					int offset = this.ReadUInt16(reader.ReadBytes(2)); // StringOffset
					// Name id 6 is the PostScript name. The first record with that id wins,
					// whatever its platform or language.
					if (nameId == 6) 
					{
						// Strings live at table offset + storage offset + record offset. Leaving
						// the record list here is harmless because the method returns straight
						// after.
						reader.BaseStream.Seek(record.Offset + stringOffset + offset, SeekOrigin.Begin);
						Byte[] nameBytes = reader.ReadBytes(length);
						string name;
						// Platforms 0 and 3 store UTF-16 big-endian text. An odd length cannot be
						// UTF-16, so such a name is read as ASCII instead.
						if (platformId == 0 || platformId == 3)
							name = (length % 2 == 0) ? this.ReadUnicodeString(nameBytes) : Encoding.ASCII.GetString(nameBytes);
						else
							name = Encoding.ASCII.GetString(nameBytes); // enusre we can continue

						return name;
					}
				}

				// When there is no PostScript name, the file name is used with spaces replaced by
				// hyphens, for example "My Font.ttf" becomes "My-Font.ttf".
				System.IO.FileInfo fileInfo = new FileInfo(this.fileName);
				return fileInfo.Name.Replace(' ', '-');

		
			} 
			else 
			{
				Byte[] table = this.GetFontTable("name");
				Int32 recordCount = this.ReadUInt16(this.SubArray(table, 2, 2));
				Int32 stringOffset = this.ReadUInt16(this.SubArray(table, 4, 2));
				Int32 recordSize = 12;

				for (Int32 i = 0; i < recordCount; i++) 
				{
					// Name records start at table offset 6 and are 12 bytes each.
					Int32 platformId = this.ReadUInt16(this.SubArray(table, 6 + recordSize * i, 2));
					this.ReadUInt16(this.SubArray(table, 8 + recordSize * i, 2));
					this.ReadUInt16(this.SubArray(table, 10 + recordSize * i, 2));
					Int32 nameId = this.ReadUInt16(this.SubArray(table, 12 + recordSize * i, 2));
					Int32 length = this.ReadUInt16(this.SubArray(table, 14 + recordSize * i, 2));
					Int32 offset = this.ReadUInt16(this.SubArray(table, 16 + recordSize * i, 2));
					if (nameId == 6) 
					{
						Byte[] nameBytes = this.SubArray(table, stringOffset + offset, length);
						String name;
						if (platformId == 0 || platformId == 3)
							name = (length % 2 == 0) ? this.ReadUnicodeString(nameBytes) : Encoding.ASCII.GetString(nameBytes);
						else
							name = Encoding.ASCII.GetString(nameBytes); // enusre we can continue

						return name;
					}
				}

				return this.font.Name.Replace(" ", "-");
			}
		}


		/// <summary>
		/// Parses the Horizontal Metrics table of the font file, and returns the array of widths for each glyph
		/// (also called advanced width).
		/// </summary>
		/// <param name="reader">BinaryReader object</param>
		/// <param name="glyphCount">number of glyphs</param>
		/// <param name="unitsPerEm">unitsPerEm</param>
		/// <returns>array of Int32 values</returns>
		/// <exception cref="Exception">invalid font file.</exception>
		protected Int32[] ReadHorizontalMetrics(System.IO.BinaryReader reader, Int32 glyphCount, Int32 unitsPerEm) 
		{
			Int32[] output = new Int32[glyphCount];
			if (reader != null)
			{
				TableRecord record = (TableRecord)this.tables["hmtx"];
				if (record == null) 
				{
					throw new PDFException(
						"Invalid font file: " + this.fileName + ". Table 'hmtx' does not exist.");
				}

				reader.BaseStream.Seek(record.Offset, System.IO.SeekOrigin.Begin);

				// Each hmtx long record is 4 bytes: the advance, then the left side bearing.
				for (Int32 i = 0; i < glyphCount; i++) 
				{
					// Each advance is scaled to 1000 units per em using integer division. For
					// example, 1229 * 1000 / 2048 = 600.
					output[i] = (this.ReadUInt16(reader.ReadBytes(2)) * 1000 / unitsPerEm);
					reader.ReadBytes(2); // left-side bearing
				}
			}
			else 
			{
				Byte[] table = this.GetFontTable("hmtx");
				if ( table == null) 
				{
					throw new PDFException("Invalid font: " + 
						this.font.Name + ". Table 'hmtx' does not exist.");
				}

				for (Int32 i = 0; i < glyphCount; i++) 
				{
					// The record stride is 4 bytes, and only the advance at the start of each
					// record is read.
					output[i] = (this.ReadUInt16(this.SubArray(table, i * 4, 2)) * 1000 / unitsPerEm);
				}
			}

			return output;
		}


		/// <summary>
		/// Returns the width of a glyph by its glyph index.
		/// </summary>
		/// <param name="glyphIndex">glyph index</param>
		/// <returns>the width of the glyph</returns>
		protected Int32 GetWidth(Int32 glyphIndex) 
		{
			// A negative glyph index, or a font with no horizontal metrics, yields width 0.
			if (glyphIndex < 0 || this.widths.Length == 0) 
			{
				return 0;
			}
			// Glyphs at or beyond numberOfHMetrics have no advance of their own and share the last
			// advance width. Clamping to the last entry gives them that width.
			if (glyphIndex >= this.widths.Length) 
			{
				glyphIndex = this.widths.Length - 1;
			}
			return this.widths[glyphIndex];
		}


		/// <summary>
		/// Parses the Cmap table of the font file.
		/// </summary>
		/// <param name="reader">BinaryReader object</param>
		/// <exception cref="Exception">invalid font file.</exception>
		protected void ReadCmapTable( System.IO.BinaryReader reader) 
		{
			if (reader != null) 
			{
				TableRecord record = (TableRecord)this.tables["cmap"]; 
				if (record == null) 
				{
					throw new Exception("Invalid font file: " + this.fileName + 
						". Table 'cmap' does not exist.");
				}

				reader.BaseStream.Seek(record.Offset, SeekOrigin.Begin);
				// This skips the cmap version.
				reader.BaseStream.Seek(2, SeekOrigin.Current);

				int subtableCount = this.ReadUInt16(reader.ReadBytes(2));

				this.fontSpecific = false;
				int macOffset = 0;
				int unicodeOffset = 0;

				for (int i = 0; i < subtableCount; i++) 
				{
					int platformId = this.ReadUInt16(reader.ReadBytes(2));
					int encodingId = this.ReadUInt16(reader.ReadBytes(2));
					int offset = this.ReadInt32(reader.ReadBytes(4));

					// Platform 3 encoding 0 is the Windows symbol cmap, and encoding 1 is Unicode
					// BMP. If several subtables match, the last offset read wins.
					if (platformId == 3 && encodingId == 0) 
					{
						this.fontSpecific = true;
					} 
					else if (platformId == 3 && encodingId == 1) 
					{
						unicodeOffset = offset;
					} 

					if (platformId == 1 && encodingId == 0) 
					{
						macOffset = offset;
					}
				}

				// Only formats 0, 4 and 6 are read for the Mac cmap. Any other format leaves
				// macCmap null.
				if (macOffset > 0) 
				{
					reader.BaseStream.Seek(record.Offset + macOffset, SeekOrigin.Begin);
					int format = this.ReadUInt16(reader.ReadBytes(2));

					switch (format) 
					{
						case 0:
							this.macCmap = this.ReadCmapFormat0(reader, null, 0);
							break;
						case 4:
							this.macCmap = this.ReadCmapFormat4(reader, null, 0);
							break;
						case 6:
							this.macCmap = this.ReadCmapFormat6(reader, null, 0);
							break;
					}	
				}

				if (unicodeOffset > 0) 
				{
					reader.BaseStream.Seek(record.Offset + unicodeOffset, SeekOrigin.Begin);
					int format = this.ReadUInt16(reader.ReadBytes(2));
					// Only format 4 is read for the Unicode cmap. Any other format leaves
					// unicodeCmap null.
					if (format == 4) 
					{
						this.unicodeCmap = this.ReadCmapFormat4(reader, null, 0);
					}
				}
			} 
			else 
			{
				Byte[] table = this.GetFontTable("cmap");
				if (table == null) 
				{
					throw new Exception("Invalid font file: " + this.fileName +
						". Table 'cmap' does not exist.");
				}

				Int32 subtableCount = this.ReadUInt16(this.SubArray(table, 2, 2));

				this.fontSpecific = false;
				Int32 macOffset = 0;
				Int32 unicodeOffset = 0;
				Int32 recordSize = 8;

				for (Int32 i = 0; i < subtableCount; i++) 
				{
					Int32 platformId = this.ReadUInt16(this.SubArray(table, 4 + recordSize * i, 2));
					Int32 encodingId = this.ReadUInt16(this.SubArray(table, 6 + recordSize * i, 2));
					Int32 offset = this.ReadInt32(this.SubArray(table, 8 + recordSize * i, 4));

					if (platformId == 3 && encodingId == 0) 
					{
						this.fontSpecific = true;
					} 
					else if (platformId == 3 && encodingId == 1) 
					{
						unicodeOffset = offset;
					} 

					if (platformId == 1 && encodingId == 0) 
					{
						macOffset = offset;
					}
				}

				if (macOffset > 0) 
				{
					// On the table path the format is read at the subtable start, so the readers
					// receive the position just after it.
					Int32 format = this.ReadUInt16(this.SubArray(table, macOffset, 2));
					switch (format)
					{
						case 0:
							this.macCmap = this.ReadCmapFormat0(null, table, macOffset + 2);
							break;
						case 4:
							this.macCmap = this.ReadCmapFormat4(null, table, macOffset + 2);
							break;
						case 6:
							this.macCmap = this.ReadCmapFormat6(null, table, macOffset + 2);
							break;
					}	
				}

				if (unicodeOffset > 0) 
				{
					Int32 format = this.ReadUInt16(this.SubArray(table, unicodeOffset, 2));
					if (format == 4) 
					{
						this.unicodeCmap = this.ReadCmapFormat4(null, table, unicodeOffset + 2);
					}
				}
			}
		}


		/// <summary>
		/// Parses a Format 0 Cmap subtable from the font file.
		/// </summary>
		/// <param name="reader">BinaryReader object</param>
		/// <param name="table">the specified table</param>
		/// <param name="offset">position of the subtable after its format field</param>
		/// <returns>Hashtable object</returns>
		internal Hashtable ReadCmapFormat0( System.IO.BinaryReader reader, Byte[] table, Int32 offset) 
		{
			Hashtable output = new Hashtable();
			if (reader != null) 
			{
				// This skips length and language, leaving 256 one-byte glyph ids, one per code
				// 0..255.
				reader.BaseStream.Seek(4, System.IO.SeekOrigin.Current);
				for (Int32 code = 0; code < 256; code++) 
				{
					GlyphInfo glyph = new GlyphInfo();

					glyph.Index = reader.ReadByte();
					glyph.Width = this.GetWidth( glyph.Index );
					output.Add(code.ToString(), glyph);
				}
			} 
			else 
			{
				// This skips length and language. Code n's glyph id is at offset + n.
				offset += 4;
				for (Int32 code = 0; code < 256; code++) 
				{
					GlyphInfo glyph = new GlyphInfo();
					Byte[] data = this.SubArray(table, offset + code, 1);
					glyph.Index = data[0];

					glyph.Width = this.GetWidth(glyph.Index);
					output.Add(code.ToString(), glyph);
				}
			}

			return output;
		}


		/// <summary>
		/// Parses a Format 4 Cmap subtable from the font file.
		/// </summary>
		/// <param name="reader">BinaryReader object</param>
		/// <param name="table">the specified table</param>
		/// <param name="offset">position of the subtable after its format field</param>
		/// <returns>Hasthable object</returns>
		internal Hashtable ReadCmapFormat4(System.IO.BinaryReader reader, Byte[] table, Int32 offset) 
		{
			Hashtable output = new Hashtable();
			
			if (reader != null) 
			{
				// The caller has already consumed the format field, so length comes first.
				Int32 length = this.ReadUInt16(reader.ReadBytes(2));

				// skip language
				reader.BaseStream.Seek(2, SeekOrigin.Current); 
				Int32 segCount = this.ReadUInt16(reader.ReadBytes(2)) / 2;

				// skip searchRange values
				reader.BaseStream.Seek(6, SeekOrigin.Current);

				Int32[] endCodes = new Int32[segCount];
				for (Int32 i = 0; i < segCount; i++) 
				{
					endCodes[i] = this.ReadUInt16(reader.ReadBytes(2));
				}

				// skip reservedPad
				reader.BaseStream.Seek(2, SeekOrigin.Current);

				Int32[] startCodes = new Int32[segCount];
				for (Int32 i = 0; i < segCount; i++) 
				{
					startCodes[i] = this.ReadUInt16(reader.ReadBytes(2));
				}

				Int32[] idDeltas = new Int32[segCount];
				for (Int32 i = 0; i < segCount; i++) 
				{
					idDeltas[i] = this.ReadUInt16(reader.ReadBytes(2));
				}

				Int32[] idRangeOffsets = new Int32[segCount];
				for (Int32 i = 0; i < segCount; i++) 
				{
					idRangeOffsets[i] = this.ReadUInt16(reader.ReadBytes(2));
				}

				// Length counts bytes, so length / 2 is a count of 16-bit words. Eight of those
				// words are the fixed fields, from format to reservedPad, and four per segment
				// belong to the endCode, startCode, idDelta and idRangeOffset arrays. The rest are
				// glyph ids. For example, length 64 with segCount 4 gives 32 - 8 - 16 = 8 ids.
				// Math.Max keeps a short length from giving a negative array size.
				Int32 glyphIdCount = Math.Max(0, length / 2 - 8 - segCount * 4);
				Int32[] glyphIds = new Int32[glyphIdCount];
				for (int i = 0; i < glyphIds.Length; i++) 
				{
					glyphIds[i] = this.ReadUInt16(reader.ReadBytes(2));
				}

				for (int segment = 0; segment < segCount; segment++) 
				{
					// The final segment conventionally ends at 0xFFFF, and that code is never
					// mapped. The check also keeps the loop from running past 0xFFFF.
					for (Int32 code = startCodes[segment]; code <= endCodes[segment] && code != 0xFFFF; code++) 
					{
						Int32 glyphIndex;
						if (idRangeOffsets[segment] == 0) 
						{
							// The idDelta was read unsigned, so adding it and masking with 0xffff
							// gives the same result as a signed delta. For example, code 65 with
							// idDelta 65507 gives (65 + 65507) & 0xffff = 36.
							glyphIndex = (code + idDeltas[segment]) & 0xffff;
						} 
						else 
						{
							// The idRangeOffset value is a byte distance from its own slot in the
							// idRangeOffsets array, and glyphIds starts right after that array, so
							// the glyphIds index is segment + idRangeOffset/2 - segCount + (code -
							// startCode). For example, with segCount 4, segment 1, idRangeOffset 8
							// and code equal to startCode, the index is 1 + 4 - 4 + 0 = 1.
							Int32 index = (segment + idRangeOffsets[segment] / 2 - segCount + code - startCodes[segment]);
							if (index >= 0 && index < glyphIds.Length)
								glyphIndex = (glyphIds[index] + idDeltas[segment]) & 0xffff;
							else
								glyphIndex = 0;
						}

						GlyphInfo glyph = new GlyphInfo();
						glyph.Index = glyphIndex;
						glyph.Width = this.GetWidth( glyph.Index);
						// This uses the indexer rather than Add, so a code covered by two segments
						// takes the later segment's glyph instead of throwing. Keys are decimal
						// strings because GetGlyph looks codes up with code.ToString().
						output[code.ToString()] = glyph;
					}
				}
			} 
			else 
			{
				Int32 length = this.ReadUInt16(this.SubArray(table, offset, 2));
				// Length was read at offset, and this skips length and language to reach
				// segCountX2.
				offset += 4;
				// The stored value is twice the segment count.
				Int32 segCount = this.ReadUInt16(this.SubArray(table, offset, 2)) / 2;
				offset += 2;

				// skip searchRange values
				offset += 6;

				Int32[] endCodes = new Int32[segCount];
				for (Int32 i = 0; i < segCount; i++) 
				{
					endCodes[i] = this.ReadUInt16(this.SubArray(table, offset, 2));
					offset += 2;
				}

				// skip reservedPad
				offset += 2;

				Int32[] startCodes = new Int32[segCount];
				for (Int32 i = 0; i < segCount; i++) 
				{
					startCodes[i] = this.ReadUInt16(this.SubArray(table, offset, 2));
					offset += 2;
				}

				Int32[] idDeltas = new Int32[segCount];
				for (Int32 i = 0; i < segCount; i++) 
				{
					idDeltas[i] = this.ReadUInt16(this.SubArray(table, offset, 2));
					offset += 2;
				}

				Int32[] idRangeOffsets = new Int32[segCount];
				for (Int32 i = 0; i < segCount; i++) 
				{
					idRangeOffsets[i] = this.ReadUInt16(this.SubArray(table, offset, 2));
					offset += 2;
				}

				Int32[] glyphIds = new Int32[Math.Max(0, length / 2 - 8 - segCount * 4)];
				for (int i = 0; i < glyphIds.Length; i++) 
				{
					glyphIds[i] = this.ReadUInt16(this.SubArray(table, offset, 2));
					offset += 2;
				}

				for (int segment = 0; segment < segCount; segment++) 
				{
					for (Int32 code = startCodes[segment]; code <= endCodes[segment] && code != 0xFFFF; code++) 
					{
						Int32 glyphIndex;
						if (idRangeOffsets[segment] == 0) 
						{
							glyphIndex = (code + idDeltas[segment]) & 0xffff;
						} 
						else 
						{
							// Same index rule as the stream path: idRangeOffset counts bytes from
							// its own slot, so halving it and subtracting the remaining segments
							// lands inside glyphIds. Indexes outside the array map to glyph 0.
							Int32 index = segment + idRangeOffsets[segment] / 2 - segCount + code - startCodes[segment];
							if (index >= 0 && index < glyphIds.Length)
								glyphIndex = (glyphIds[index] + idDeltas[segment]) & 0xffff;
							else
								glyphIndex = 0;
						}
						GlyphInfo glyph = new GlyphInfo();
						glyph.Index = glyphIndex;
						glyph.Width = this.GetWidth(glyph.Index);
						output[code.ToString()] = glyph;
					}
				}
			}

			return output;
		}


		/// <summary>
		/// Parses a Format 6 Cmap subtable from the font file.
		/// </summary>
		/// <param name="reader">BinaryReader object</param>
		/// <param name="table">the specified table</param>
		/// <param name="offset">position of the subtable after its format field</param>
		/// <returns>Hasthable object</returns>
		internal Hashtable ReadCmapFormat6(System.IO.BinaryReader reader, Byte[] table, Int32 offset) 
		{
			Hashtable output = new Hashtable();
			if (reader != null) 
			{
				// This skips length and language, leaving firstCode and entryCount.
				reader.BaseStream.Seek(4, System.IO.SeekOrigin.Current);

				Int32 firstCode = this.ReadUInt16(reader.ReadBytes(2));
				Int32 entryCount = this.ReadUInt16(reader.ReadBytes(2));

				for (Int32 i = 0; i < entryCount; i++) 
				{
					GlyphInfo glyph = new GlyphInfo();
					glyph.Index = this.ReadUInt16(reader.ReadBytes(2));
					glyph.Width = this.GetWidth(glyph.Index);
					// Codes run from firstCode for entryCount entries, so keys never repeat and
					// Add cannot throw.
					output.Add((i + firstCode).ToString(), glyph);
				}
			} 
			else 
			{
				offset += 4;
				Int32 firstCode = this.ReadUInt16(this.SubArray(table, offset, 2));
				offset += 2;
				Int32 entryCount = this.ReadUInt16(this.SubArray(table, offset, 2));
				offset += 2;

				for (Int32 i = 0; i < entryCount; i++) 
				{
					GlyphInfo glyph = new GlyphInfo();
					glyph.Index = this.ReadUInt16(this.SubArray(table, offset, 2));
					offset += 2;
					glyph.Width = this.GetWidth(glyph.Index);
					output.Add((i + firstCode).ToString(), glyph);
				}
			}

			return output;
		}


		/// <summary>
		/// Returns the font character widths as an array of Int32 values.
		/// </summary>
		/// <returns>array of Int32 values</returns>
		protected Int32[] GetGlyphWidths() 
		{
			Int32[] output = new Int32[256];
			this.codeToChar = new Char[256];

			// In a symbolic font, each byte code is looked up directly in the Mac cmap.
			if (this.fontSpecific) 
			{
				for (Int32 code = 0; code < 256; code++) 
				{
					GlyphInfo glyph = this.GetGlyph(code);
					output[code] = (glyph == null) ? 0 : (Int32)glyph.Width;
				}
			} 
			else 
			{
				Byte[] bytes = new Byte[1];

				for (Int32 code = 0; code < 256; code++) 
				{
					bytes[0] = (Byte)code;
					// In a non-symbolic font, each byte code is first mapped through code page
					// 1252. For example, 0x80 becomes U+20AC, which is then looked up as 8364.
					String text = Encoding.GetEncoding(1252).GetString(bytes);

					Char c;

					if (text.Length > 0) 
					{
						c = text[0];
					} 
					else 
					{
						// If the byte decodes to nothing, '?' stands in for it.
						c = '?';
					}

					this.codeToChar[code] = c;

					GlyphInfo glyph = this.GetGlyph((Int32)c);
					if (glyph != null)
					{
						output[code] = (Int32)glyph.Width;
						continue;
					}

					// A character with no glyph gets the width of the space character, or 0 if the
					// font has no space either.
					glyph = this.GetGlyph(32);
					output[code] = (glyph == null) ? 0 : (Int32)glyph.Width;
				}
			}

			return output;
		}


		/// <summary>
		/// Used for font subsetting.
		/// </summary>
		/// <param name="usedCharacters">used character codes; a value of 1 means the code is looked up in the font,
		/// any other value means the code is already a glyph index</param>
		/// <param name="isUnicode">flag indicating whether the character codes are used as Unicode values</param>
		/// <returns>Hashtable object whose elements have glyph indexes as keys and character codes as values.
		/// </returns>
		internal Hashtable BuildGlyphMap(Hashtable usedCharacters, Boolean isUnicode) 
		{
			Hashtable output = new Hashtable();
			foreach (DictionaryEntry entry in usedCharacters) 
			{
				int code = (int)entry.Key;
				GlyphInfo glyph;
				if (this.fontSpecific || isUnicode) 
				{
					// A value of 1 means the key is a character to look up. Any other value means
					// the key already is a glyph index.
					int lookup = (int)entry.Value;
					if (lookup == 1)
						glyph = this.GetGlyph(code);
					else 
					{
						glyph = new GlyphInfo();
						glyph.Index = code;
					}
				} 
				else 
				{
					// codeToChar covers only codes 0..255, so a larger code cannot come from a
					// single-byte encoding.
					if (code >= this.codeToChar.Length) 
					{
						throw new Exception("The text uses Unicode characters," +
							" but the font was not declared Unicode.");
					}

					glyph = this.GetGlyph((int)this.codeToChar[code]);
				}

				if (glyph != null) 
				{
					// The map is keyed by glyph index, so when two codes share a glyph the code
					// processed later replaces the earlier one.
					output[glyph.Index] = code;
				}
			}

			return output;
		}


		/// <summary>
		/// Used for subsetting.
		/// </summary>
		/// <param name="usedCharacters">a Hashtable object whose keys are character codes</param>
		/// <param name="isUnicode">flag indicating whether the character codes are used as Unicode values</param>
		/// <returns>a widths array listing each used glyph index followed by its width.</returns>
		internal String BuildWidthArray(Hashtable usedCharacters, Boolean isUnicode) 
		{
			// this iterates over used characters
			StringBuilder output = new StringBuilder("[");
			foreach (DictionaryEntry entry in usedCharacters) 
			{
				int code = (int)entry.Key;
				GlyphInfo glyph;
				if (this.fontSpecific || isUnicode)
					glyph = this.GetGlyph(code);
				else
					glyph = this.GetGlyph((int)this.codeToChar[code]);

				if (glyph != null)
				{
					// Each entry is a glyph index followed by a one-element width array. For
					// example, glyph 36 with width 600 adds "36 [600] ".
					output.AppendFormat("{0} [{1}] ", glyph.Index, glyph.Width);
				}
			}

			output.Append("]");
			return output.ToString();
		}


		/// <summary>
		/// Returns the corresponding string in terms of glyph indexes, one Char per glyph.
		/// </summary>
		/// <param name="text">text to convert</param>
		/// <param name="isUnicode">flag indicating whether the characters are used as Unicode values</param>
		/// <returns>string with glyph indexes</returns>
		internal String GetGlyphString(String text, Boolean isUnicode) 
		{
			StringBuilder output = new StringBuilder(text.Length);
			GlyphInfo glyph;

			for (int i = 0; i < text.Length; i++) 
			{
				if (this.fontSpecific || isUnicode)
					glyph = this.GetGlyph(text[i]);
				else
					glyph = this.GetGlyph(this.codeToChar[(int)text[i]]);

				if (glyph != null)
				{
					// Each glyph index is written as one char, so indexes up to 65535 fit. A
					// character with no glyph becomes a space.
					output.Append((char)glyph.Index);
				} 
				else 
				{
					output.Append(" ");
				}
			}

			return output.ToString();
		}


		/// <summary>
		/// Used to lookup certain unicode values in the font by either unicode cmap or mac roman cmap.
		/// </summary>
		/// <param name="code">unicode value</param>
		/// <returns>GlyphInfo object</returns>
		internal GlyphInfo GetGlyph(Int32 code) 
		{
			// Non-symbolic fonts are looked up only in the Unicode cmap and symbolic fonts only in
			// the Mac cmap. A non-symbolic font without a Unicode cmap therefore returns null even
			// when a Mac cmap exists.
			if (!this.fontSpecific && this.unicodeCmap != null)
			{
				return (GlyphInfo)this.unicodeCmap[code.ToString()];
			}

			if (this.fontSpecific && this.macCmap != null)
			{
				return (GlyphInfo)this.macCmap[code.ToString()];
			}

			return null;
		}
	}
}
