using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace FontParsing
{
	/// <summary>
	/// One table of a TrueType font: tag, checksum, offset and length from the table directory,
	/// or its data when it was read on its own.
	/// </summary>
	internal class FontTable
	{
		internal uint Tag;

		internal uint Checksum;

		internal uint Offset;

		internal uint Length;

		internal byte[] Data;

		/// <summary>The tag as text ("head", "OS/2", ...).</summary>
		internal string GetTagName()
		{
			return new string(new char[] { (char)(this.Tag >> 24), (char)((this.Tag >> 16) & 0xff), (char)((this.Tag >> 8) & 0xff), (char)(this.Tag & 0xff) });
		}
	}

	/// <summary>
	/// A TrueType font program used to write text with a TrueType font: its names, glyphs (cmap),
	/// widths (hmtx) and metrics, the font dictionary that draws with it, and the program data that
	/// is embedded (/FontFile2) when the document is saved. Subclasses find its tables in a stream
	/// or in a Windows font.
	/// </summary>
	internal abstract class FontTableLoader
	{
		// The tables the font object and the embedded program are made of.
		private static readonly string[] tableTags = { "head", "hhea", "hmtx", "maxp", "cmap", "name", "post", "OS/2", "glyf", "loca", "cvt ", "fpgm", "prep" };

		protected Stream stream;

		protected BinaryReader reader;

		protected FontFileHeader header;

		protected Dictionary<string, FontTable> tableDirectory;

		private Dictionary<string, byte[]> tables = new Dictionary<string, byte[]>();

		private string fontName = "";

		private int unitsPerEm = 1000;

		private short[] bbox = new short[4];

		private int ascent, descent, capHeight;

		private double italicAngle;

		private bool fixedPitch, symbolic;

		// The tables as the renderer's TrueType parser reads them (cmap, hmtx and metrics).
		private PdfAppearance.TrueTypeFont font;

		private bool subset = true;

		private SortedDictionary<int, bool> usedGlyphs = new SortedDictionary<int, bool>();

		protected abstract FontTable GetTable(string tableName);

		protected virtual void LoadTables()
		{
		}

		internal Dictionary<string, FontTable> GetTableDirectory()
		{
			return this.tableDirectory;
		}

		/// <summary>The tag's four characters as a big-endian number.</summary>
		internal uint GetTagValue(string tag)
		{
			return (uint)tag[0] << 24 | (uint)tag[1] << 16 | (uint)tag[2] << 8 | tag[3];
		}

		internal uint ReadUInt32(BinaryReader reader)
		{
			byte[] b = reader.ReadBytes(4);
			return (uint)b[0] << 24 | (uint)b[1] << 16 | (uint)b[2] << 8 | b[3];
		}

		internal ushort ReadUInt16(BinaryReader reader)
		{
			byte[] b = reader.ReadBytes(2);
			return (ushort)(b[0] << 8 | b[1]);
		}

		internal void Parse()
		{
			if (this.tableDirectory == null)
			{
				this.tableDirectory = new Dictionary<string, FontTable>();
			}
			this.LoadTables();
		}

		/// <summary>
		/// Reads the tables once the directory is known: names, metrics, widths and the Unicode
		/// (3,1) or symbol (3,0) character map.
		/// </summary>
		internal void ReadTables()
		{
			foreach (string tag in tableTags)
			{
				FontTable table = this.GetTable(tag);
				if (table == null)
				{
					continue;
				}
				byte[] data = table.Data;
				if (data == null && this.stream != null)
				{
					data = new byte[table.Length];
					this.stream.Seek(table.Offset, SeekOrigin.Begin);
					this.stream.Read(data, 0, data.Length);
				}
				if (data != null)
				{
					this.tables[tag] = table.Data == null ? data : data.Length > table.Length ? Truncate(data, (int)table.Length) : data;
				}
			}
			Dictionary<App.Resources.FontTableTag, byte[]> sfntTables = new Dictionary<App.Resources.FontTableTag, byte[]>();
			foreach (KeyValuePair<string, byte[]> table in this.tables)
			{
				sfntTables[(App.Resources.FontTableTag)this.GetTagValue(table.Key)] = table.Value;
			}
			this.font = new PdfAppearance.TrueTypeFont();
			this.font.LoadFromTables(sfntTables);
			this.unitsPerEm = this.font.UnitsPerEm;
			this.bbox = new short[] { (short)this.font.Bbox.XMin, (short)this.font.Bbox.YMin, (short)this.font.Bbox.XMax, (short)this.font.Bbox.YMax };
			this.ascent = this.font.Ascender;
			this.descent = this.font.Descender;
			this.capHeight = this.font.Os2Table != null ? this.font.Os2Table.capHeight : this.ascent;
			if (this.font.PostTable != null)
			{
				this.italicAngle = (int)this.font.PostTable.italicAngle / 65536.0;
				this.fixedPitch = this.font.PostTable.fixedPitch != 0;
			}
			// Without a Unicode map, the Windows symbol map (3,0) finds the glyphs.
			foreach (PageModel.CharMap map in this.font.DefaultEncoding == null ? this.font.CharMaps ?? new PageModel.CharMap[0] : new PageModel.CharMap[0])
			{
				if (map != null && map.platformId == 3 && map.encodingId == 0)
				{
					this.font.DefaultEncoding = map;
					this.symbolic = true;
				}
			}
			this.fontName = this.ReadName(this.Table("name"));
		}

		internal string GetFontName()
		{
			return this.fontName;
		}

		/// <summary>The glyph of a character, -1 when the font has none.</summary>
		internal int GetGlyphId(char character)
		{
			int glyph = this.font == null ? 0 : this.font.GetCharacterGlyph(character);
			return glyph > 0 ? glyph : -1;
		}

		/// <summary>The advance of a glyph in thousandths of an em (hmtx; 0 for no glyph).</summary>
		internal double GetGlyphWidth(int glyphId)
		{
			ushort[] widths = this.font == null || this.font.HmtxTable == null ? new ushort[0] : this.font.HmtxTable.scaledAdvanceWidths;
			return glyphId < 0 || widths.Length == 0 ? 0.0 : widths[Math.Min(glyphId, widths.Length - 1)];
		}

		internal void SetSubset(bool value)
		{
			this.subset = value;
		}

		internal bool IsSubset()
		{
			return this.subset;
		}

		internal void AddUsedText(string text)
		{
			foreach (char character in text ?? "")
			{
				int glyph = this.GetGlyphId(character);
				if (glyph >= 0)
				{
					this.usedGlyphs[glyph] = true;
				}
			}
		}

		/// <summary>The CIDSet: a bit per glyph (most significant bit first) for the glyphs used.</summary>
		internal byte[] GetCidSetData()
		{
			int last = 0;
			foreach (int glyph in this.usedGlyphs.Keys)
			{
				last = glyph;
			}
			byte[] bits = new byte[last / 8 + 1];
			bits[0] |= 0x80;
			foreach (int glyph in this.usedGlyphs.Keys)
			{
				bits[glyph / 8] |= (byte)(0x80 >> (glyph % 8));
			}
			return bits;
		}

		/// <summary>The program to embed: a TrueType file of the font's tables.</summary>
		internal byte[] GetFontData()
		{
			List<string> tags = new List<string>(this.tables.Keys);
			tags.Sort(string.CompareOrdinal);
			MemoryStream output = new MemoryStream();
			int power = 1, log = 0;
			while (power * 2 <= tags.Count)
			{
				power *= 2;
				log++;
			}
			WriteU32(output, 0x00010000);
			WriteU16(output, tags.Count);
			WriteU16(output, power * 16);
			WriteU16(output, log);
			WriteU16(output, tags.Count * 16 - power * 16);
			long offset = 12 + 16 * tags.Count;
			foreach (string tag in tags)
			{
				byte[] data = this.tables[tag];
				WriteU32(output, this.GetTagValue(tag));
				WriteU32(output, CheckSum(data));
				WriteU32(output, (uint)offset);
				WriteU32(output, (uint)data.Length);
				offset += (data.Length + 3) & ~3;
			}
			foreach (string tag in tags)
			{
				byte[] data = this.tables[tag];
				output.Write(data, 0, data.Length);
				output.Write(new byte[(4 - data.Length % 4) % 4], 0, (4 - data.Length % 4) % 4);
			}
			return output.ToArray();
		}

		/// <summary>
		/// The font dictionary: a simple TrueType font in WinAnsiEncoding, or with unicode a Type0
		/// font (Identity-H) over a CIDFontType2 whose /W grows as text is written. With embed the
		/// program is written as /FontFile2 when the document is saved (/EVMELIX:TTP holds it until
		/// then), and a subset name gets a six-letter tag.
		/// </summary>
		internal PDFCosObject BuildFontObject(bool embed, bool unicode)
		{
			this.subset = embed && this.subset;
			string name = this.fontName.Replace(" ", "");
			if (this.subset)
			{
				char[] tag = new char[6];
				Random random = new Random();
				for (int i = 0; i < 6; i++)
				{
					tag[i] = (char)('A' + random.Next(26));
				}
				name = new string(tag) + "+" + name;
			}
			PDFDictionary descriptor = new PDFDictionary();
			descriptor.SetNameEntry("/Type", "/FontDescriptor");
			descriptor.SetNameEntry("/FontName", "/" + name);
			descriptor.SetInt("/Flags", (this.fixedPitch ? 1 : 0) | (this.symbolic ? 4 : 32) | (this.italicAngle != 0.0 ? 64 : 0));
			descriptor.SetNumberArray("/FontBBox", new double[] { this.Scale(this.bbox[0]), this.Scale(this.bbox[1]), this.Scale(this.bbox[2]), this.Scale(this.bbox[3]) });
			descriptor.SetReal("/ItalicAngle", this.italicAngle);
			descriptor.SetReal("/Ascent", this.Scale(this.ascent));
			descriptor.SetReal("/Descent", this.Scale(this.descent));
			descriptor.SetReal("/CapHeight", this.Scale(this.capHeight));
			descriptor.SetInt("/StemV", 80);
			PDFCosObject font = new PDFCosObject();
			font.Dictionary.SetNameEntry("/Type", "/Font");
			font.Dictionary.SetNameEntry("/BaseFont", "/" + name);
			if (unicode)
			{
				if (this.subset)
				{
					descriptor["/CIDSet"] = new PDFCosObject();
				}
				PDFCosObject descendant = new PDFCosObject();
				descendant.Dictionary.SetNameEntry("/Type", "/Font");
				descendant.Dictionary.SetNameEntry("/Subtype", "/CIDFontType2");
				descendant.Dictionary.SetNameEntry("/BaseFont", "/" + name);
				PDFDictionary systemInfo = new PDFDictionary();
				systemInfo.SetString("/Registry", "Adobe");
				systemInfo.SetString("/Ordering", "Identity");
				systemInfo.SetInt("/Supplement", 0);
				descendant.Dictionary.SetDictionary("/CIDSystemInfo", systemInfo);
				descendant.Dictionary.SetInt("/DW", 1000);
				descendant.Dictionary.SetArray("/W", new PDFArray());
				descendant.Dictionary.SetNameEntry("/CIDToGIDMap", "/Identity");
				descendant.Dictionary.SetDictionary("/FontDescriptor", descriptor);
				PDFArray descendants = new PDFArray();
				descendants.Add(descendant);
				font.Dictionary.SetNameEntry("/Subtype", "/Type0");
				font.Dictionary.SetNameEntry("/Encoding", "/Identity-H");
				font.Dictionary.SetArray("/DescendantFonts", descendants);
			}
			else
			{
				Encoding ansi = Encoding.GetEncoding(1252);
				double[] widths = new double[224];
				for (int code = 32; code < 256; code++)
				{
					widths[code - 32] = this.GetGlyphWidth(this.GetGlyphId(ansi.GetString(new byte[] { (byte)code })[0]));
				}
				font.Dictionary.SetNameEntry("/Subtype", "/TrueType");
				font.Dictionary.SetInt("/FirstChar", 32);
				font.Dictionary.SetInt("/LastChar", 255);
				font.Dictionary.SetNumberArray("/Widths", widths);
				font.Dictionary.SetNameEntry("/Encoding", "/WinAnsiEncoding");
				font.Dictionary.SetDictionary("/FontDescriptor", descriptor);
			}
			if (embed)
			{
				font.Dictionary["/EVMELIX:TTP"] = new PDFCustomObject(this);
			}
			return font;
		}

		private double Scale(int value)
		{
			return Math.Round(value * 1000.0 / this.unitsPerEm);
		}

		private byte[] Table(string tag)
		{
			byte[] data;
			return this.tables.TryGetValue(tag, out data) ? data : null;
		}

		// The PostScript name (name id 6), else the full name (4), from a Windows or Mac record.
		private string ReadName(byte[] name)
		{
			if (name == null || name.Length < 6)
			{
				return "";
			}
			int count = U16(name, 2), strings = U16(name, 4);
			string full = "";
			for (int i = 0; i < count && 6 + 12 * i + 12 <= name.Length; i++)
			{
				int record = 6 + 12 * i;
				int platform = U16(name, record), nameId = U16(name, record + 6), length = U16(name, record + 8), offset = strings + U16(name, record + 10);
				if ((nameId != 6 && nameId != 4) || offset + length > name.Length)
				{
					continue;
				}
				string text = platform == 3 || platform == 0 ? Encoding.BigEndianUnicode.GetString(name, offset, length) : Encoding.ASCII.GetString(name, offset, length);
				if (nameId == 6)
				{
					return text;
				}
				full = text;
			}
			return full;
		}

		private static byte[] Truncate(byte[] data, int length)
		{
			byte[] result = new byte[length];
			Array.Copy(data, result, length);
			return result;
		}

		private static int U16(byte[] data, int offset)
		{
			return offset + 1 < data.Length ? data[offset] << 8 | data[offset + 1] : 0;
		}

		private static uint CheckSum(byte[] data)
		{
			uint sum = 0;
			for (int i = 0; i < data.Length; i += 4)
			{
				sum += (uint)(data[i] << 24) | (uint)((i + 1 < data.Length ? data[i + 1] : 0) << 16) | (uint)((i + 2 < data.Length ? data[i + 2] : 0) << 8) | (uint)(i + 3 < data.Length ? data[i + 3] : 0);
			}
			return sum;
		}

		private static void WriteU32(Stream stream, uint value)
		{
			stream.Write(new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }, 0, 4);
		}

		private static void WriteU16(Stream stream, int value)
		{
			stream.Write(new byte[] { (byte)(value >> 8), (byte)value }, 0, 2);
		}
	}
}
