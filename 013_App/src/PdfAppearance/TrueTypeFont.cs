/*
 * Loads a TrueType or OpenType font, either from a stream holding a single font or a collection,
 * or from an installed system font read through GDI, and turns a fixed set of its tables into
 * parsed table objects and font metrics. For a stream, LoadFace reads the collection header, the
 * chosen face's table header and table records, and the raw bytes of up to ten tables. ParseTables
 * then parses them in a fixed order, and InitializeMetrics derives the metrics. LoadInstalledFont
 * gathers the same tables from a device context and passes them to LoadFromTables. When a CFF
 * table is present, its raw bytes are returned instead of parsed, unless LoadFace is asked to read
 * the other tables too. Every read goes through the shared readBuffer, and the static family-name
 * map is built once before the first use of the class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using App.Fonts;
using App.Graphics;
using App.Pdf.PageMerging;
using App.Primitives;
using App.Resources;
using ClipAndBlendOperations;
using Compression.Filters;
using Compression.Levels;
using Compression.Symbols;
using Compression.Trees;
using Fonts.Parsing;
using Fonts.Tables;
using PageModel;
using PdfEncryption;

namespace PdfAppearance
{
	internal class TrueTypeFont : FontProgram
	{
		/// <summary>
		/// Scratch buffer passed to every CidGidReader call in this class, so all parsing on one
		/// instance shares it.
		/// </summary>
		private byte[] readBuffer;

		private TableDirectory tableDirectory;

		private TableHeader tableHeader;

		private HeadTable headTable;

		private MaxpTable maxpTable;

		private CmapTable cmapTable;

		private PostTable postTable;

		private HheaTable hheaTable;

		private HmtxTable hmtxTable;

		private Os2Table os2Table;

		/// <summary>
		/// Records keyed by tag; a later record with the same tag overwrites an earlier one, and
		/// records whose offset plus length pass the end of the stream are left out.
		/// </summary>
		private Dictionary<FontTableTag, TableRecord> tableRecords;

		/// <summary>
		/// Holds maxp glyph count plus one entries from loca, so glyph i spans glyphOffsets[i] to
		/// glyphOffsets[i + 1] in GlyphStream; stays null when loca or hhea is absent.
		/// </summary>
		private int[] glyphOffsets;

		private MemoryStream glyphStream;

		/// <summary>
		/// Maps a lowercased family name with spaces removed to the installed family name, plus a
		/// few fixed aliases; filled once by the static constructor and read by LoadInstalledFont.
		/// </summary>
		private static Dictionary<string, string> fontFamilyNames;

		internal HmtxTable HmtxTable
		{
			get
			{
				return hmtxTable;
			}
		}

		internal PostTable PostTable
		{
			get
			{
				return postTable;
			}
		}

		internal Os2Table Os2Table
		{
			get
			{
				return os2Table;
			}
		}

		internal int[] GlyphOffsets
		{
			get
			{
				return glyphOffsets;
			}
		}

		internal MemoryStream GlyphStream
		{
			get
			{
				return glyphStream;
			}
		}

		/// <summary>
		/// Null until a cmap is parsed, or until ParsePost builds one from glyph names because no
		/// usable cmap was found.
		/// </summary>
		internal override CharMap[] CharMaps
		{
			get
			{
				if (cmapTable == null)
				{
					return null;
				}
				return cmapTable.charMaps;
			}
		}

		/// <summary>
		/// These GDI imports are used only by LoadInstalledFont and GetFontTable to read table
		/// bytes from a selected font.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "CreateDC")]
		internal static extern IntPtr CreateDC(string driver, string device, string output, IntPtr initData);

		[DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
		internal static extern int DeleteDC(IntPtr deviceContext);

		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		internal static extern int DeleteObject(IntPtr handle);

		[DllImport("gdi32.dll", EntryPoint = "SelectObject")]
		internal static extern IntPtr SelectObject(IntPtr deviceContext, IntPtr handle);

		[DllImport("gdi32.dll", EntryPoint = "GetFontData")]
		internal static extern uint GetFontData(IntPtr deviceContext, uint table, uint offset, [In] [Out] byte[] buffer, uint length);

		internal TrueTypeFont()
		{
			readBuffer = new byte[1024];
			tableDirectory = new TableDirectory();
			// Starts with no filter kind; nothing else is set until a Load method runs.
			fontType = FilterKind.None;
		}

		internal static bool IsSfntSignature(Stream stream)
		{
			// Reads one 32-bit value from the current position and accepts it only if it equals
			// one of six signature values; the stream is not rewound here, so callers must seek
			// back before loading.
			long signature = CidGidReader.ReadUInt32(stream, new byte[8]);
			return signature == 65536 || signature == 1953784678 || signature == 1330926671 || signature == 1953658213 || signature == 1954115633 || signature == 131072;
		}

		/// <summary>Returns the CFF data of an OpenType face (then its other tables are read only with readCffFaceTables), else null.</summary>
		internal byte[] LoadFace(Stream stream, int faceIndex, bool readCffFaceTables = false)
		{
			// Fills tableDirectory.Offsets: one entry per collection face, or a single entry
			// holding the stream position where the font starts.
			ReadCollectionHeader(stream);
			// A negative index is treated as face 0, while an index past the last face throws. For
			// a single font, Offsets has one entry, so only indexes of 0 or less are accepted.
			if (faceIndex < 0)
			{
				faceIndex = 0;
			}
			if ((long)faceIndex >= (long)tableDirectory.Offsets.Length)
			{
				throw new ArgumentOutOfRangeException("faceIndex");
			}
			// Collection offsets are used as absolute positions from the start of the stream.
			stream.Seek(tableDirectory.Offsets[faceIndex], SeekOrigin.Begin);
			ReadTableHeader(stream);
			ReadTableRecords(stream);
			NumberOfFaces = tableDirectory.Offsets.Length;
			FaceIndex = faceIndex;
			Dictionary<FontTableTag, byte[]> tables = ReadTables(stream);
			// With CFF data and no request for the other tables, nothing is parsed, so metrics and
			// table fields keep their previous values.
			if (tables.ContainsKey(FontTableTag.Cff) && !readCffFaceTables)
			{
				return tables[FontTableTag.Cff];
			}
			ParseTables(tables);
			InitializeMetrics();
			// Reached for TrueType outlines, which return null, or for CFF fonts when
			// readCffFaceTables is true; then the metrics are set and the CFF bytes are also
			// returned.
			return tables.ContainsKey(FontTableTag.Cff) ? tables[FontTableTag.Cff] : null;
		}

		/// <summary>
		/// Used by LoadInstalledFont with tables gathered from GDI; a CFF table short-circuits
		/// parsing in the same way LoadFace does by default.
		/// </summary>
		internal byte[] LoadFromTables(Dictionary<FontTableTag, byte[]> tables)
		{
			if (tables.ContainsKey(FontTableTag.Cff))
			{
				return tables[FontTableTag.Cff];
			}
			ParseTables(tables);
			InitializeMetrics();
			return null;
		}

		/// <summary>
		/// Requires ParseTables to have set headTable, hheaTable and maxpTable; os2Table and
		/// postTable are optional and only used when present.
		/// </summary>
		private void InitializeMetrics()
		{
			NumberOfGlyphs = maxpTable.glyphCount;
			boundingBox = new BoundingBox(headTable.fontBox[0], headTable.fontBox[1], headTable.fontBox[2], headTable.fontBox[3]);
			emUnits = headTable.unitsPerEm;
			fontAscender = hheaTable.ascender;
			fontDescender = hheaTable.descender;
			// Height counts the line gap. For example, ascender 1854, descender -434 and line gap
			// 67 give 2355.
			Height = (short)(fontAscender - fontDescender + hheaTable.lineGap);
			// The OS/2 values are used only when hhea gives both ascender and descender as zero.
			// If the typo values are zero too, the win values are used, with the descent negated:
			// winAscent 1900 and winDescent 500 give ascender 1900, descender -500 and height
			// 2400.
			if (fontAscender == 0 && fontDescender == 0 && os2Table != null)
			{
				if (os2Table.typoAscender == 0 && os2Table.typoDescender == 0)
				{
					fontAscender = (short)os2Table.winAscent;
					fontDescender = (short)(-os2Table.winDescent);
					fontHeight = (short)(fontAscender - fontDescender);
				}
				else
				{
					fontAscender = os2Table.typoAscender;
					fontDescender = os2Table.typoDescender;
					fontHeight = (short)(fontAscender - fontDescender + os2Table.typoLineGap);
				}
			}
			fontMaxAdvanceWidth = (short)hheaTable.advanceWidthMax;
			fontMaxAdvanceHeight = fontHeight;
			if (postTable != null)
			{
				// The stored underline position is moved down by half the thickness using integer
				// division: position -217 and thickness 150 give -217 - 75 = -292.
				fontUnderlinePosition = (short)(postTable.underlinePosition - postTable.underlineThickness / 2);
				fontUnderlineThickness = postTable.underlineThickness;
			}
			transformMatrix = new App.Primitives.AffineMatrix();
			SelectBestCharMap();
		}

		/// <summary>
		/// Records the start position first, because for a single font that position becomes the
		/// only face offset.
		/// </summary>
		private void ReadCollectionHeader(Stream stream)
		{
			// Tag and version are set to fixed values whether or not the stream is a collection.
			tableDirectory.Tag = 1953784678;
			long position = stream.Position;
			ulong signature = CidGidReader.ReadUInt32(stream, readBuffer);
			tableDirectory.Version = 65536;
			// For a collection, one 32-bit value is skipped, then the face count and that many
			// 32-bit offsets are read.
			if (signature == 1953784678)
			{
				CidGidReader.ReadUInt32(stream, readBuffer);
				uint faceCount = CidGidReader.ReadUInt32(stream, readBuffer);
				// Each offset takes 4 bytes, so a face count of 30 with only 100 bytes left (120 >
				// 100) throws before any array is allocated.
				if (faceCount * 4L > stream.Length - stream.Position)
				{
					throw new InvalidOperationException("Invalid TrueType collection. Face count exceeds font data.");
				}
				tableDirectory.Offsets = new long[faceCount];
				for (long face = 0; face < (long)(ulong)faceCount; face++)
				{
					tableDirectory.Offsets[face] = CidGidReader.ReadUInt32(stream, readBuffer);
				}
				return;
			}
			tableDirectory.Offsets = new long[1];
			tableDirectory.Offsets[0] = position;
		}

		/// <summary>
		/// Reads the 12-byte table header: one 32-bit version followed by four 16-bit fields. Only
		/// tableCount is used afterwards, as the record count.
		/// </summary>
		private void ReadTableHeader(Stream stream)
		{
			tableHeader = new TableHeader();
			tableHeader.version = CidGidReader.ReadUInt32(stream, readBuffer);
			tableHeader.tableCount = CidGidReader.ReadUInt16(stream, readBuffer);
			tableHeader.searchRange = CidGidReader.ReadUInt16(stream, readBuffer);
			tableHeader.entrySelector = CidGidReader.ReadUInt16(stream, readBuffer);
			tableHeader.rangeShift = CidGidReader.ReadUInt16(stream, readBuffer);
		}

		/// <summary>
		/// Each record is four 32-bit values (16 bytes). Out-of-range records are dropped without
		/// an error, so a later ReadTable treats that table as missing.
		/// </summary>
		private void ReadTableRecords(Stream stream)
		{
			tableRecords = new Dictionary<FontTableTag, TableRecord>();
			for (int i = 0; i < tableHeader.tableCount; i++)
			{
				TableRecord record = new TableRecord();
				record.tag = CidGidReader.ReadUInt32(stream, readBuffer);
				record.checksum = CidGidReader.ReadUInt32(stream, readBuffer);
				record.offset = CidGidReader.ReadUInt32(stream, readBuffer);
				record.length = CidGidReader.ReadUInt32(stream, readBuffer);
				if ((long)record.offset + (long)record.length <= stream.Length)
				{
					tableRecords[(FontTableTag)record.tag] = record;
				}
			}
		}

		/// <summary>
		/// Missing tables are left out of the dictionary rather than stored as null, so callers
		/// test them with ContainsKey. Each ReadTable seeks on its own, so the read order does not
		/// matter.
		/// </summary>
		private Dictionary<FontTableTag, byte[]> ReadTables(Stream stream)
		{
			Dictionary<FontTableTag, byte[]> tables = new Dictionary<FontTableTag, byte[]>();
			byte[] tableData = ReadTable(stream, FontTableTag.Head);
			if (tableData != null)
			{
				tables[FontTableTag.Head] = tableData;
			}
			tableData = ReadTable(stream, FontTableTag.Maxp);
			if (tableData != null)
			{
				tables[FontTableTag.Maxp] = tableData;
			}
			tableData = ReadTable(stream, FontTableTag.Cmap);
			if (tableData != null)
			{
				tables[FontTableTag.Cmap] = tableData;
			}
			tableData = ReadTable(stream, FontTableTag.Post);
			if (tableData != null)
			{
				tables[FontTableTag.Post] = tableData;
			}
			tableData = ReadTable(stream, FontTableTag.Hhea);
			if (tableData != null)
			{
				tables[FontTableTag.Hhea] = tableData;
			}
			tableData = ReadTable(stream, FontTableTag.Hmtx);
			if (tableData != null)
			{
				tables[FontTableTag.Hmtx] = tableData;
			}
			tableData = ReadTable(stream, FontTableTag.Os2);
			if (tableData != null)
			{
				tables[FontTableTag.Os2] = tableData;
			}
			tableData = ReadTable(stream, FontTableTag.Loca);
			if (tableData != null)
			{
				tables[FontTableTag.Loca] = tableData;
			}
			tableData = ReadTable(stream, FontTableTag.Glyf);
			if (tableData != null)
			{
				tables[FontTableTag.Glyf] = tableData;
			}
			tableData = ReadTable(stream, FontTableTag.Cff);
			if (tableData != null)
			{
				tables[FontTableTag.Cff] = tableData;
			}
			return tables;
		}

		/// <summary>
		/// record.offset is treated as an absolute stream position, which also holds for faces
		/// inside a collection. The returned array's length is the record length.
		/// </summary>
		private byte[] ReadTable(Stream stream, FontTableTag tag)
		{
			if (tableRecords.ContainsKey(tag))
			{
				TableRecord record = tableRecords[tag];
				stream.Seek(record.offset, SeekOrigin.Begin);
				byte[] tableData = new byte[record.length];
				stream.Read(tableData, 0, tableData.Length);
				return tableData;
			}
			return null;
		}

		/// <summary>
		/// The order matters. head comes first because hmtx, OS/2 and loca use its unitsPerEm and
		/// indexToLocFormat. maxp precedes post and loca, which size arrays by glyph count. cmap
		/// precedes post, which only builds a cmap when none exists. hhea must precede hmtx, whose
		/// entry count it supplies.
		/// </summary>
		private void ParseTables(Dictionary<FontTableTag, byte[]> tables)
		{
			if (tables.ContainsKey(FontTableTag.Head))
			{
				ParseHead(new MemoryStream(tables[FontTableTag.Head]));
				if (tables.ContainsKey(FontTableTag.Maxp))
				{
					ParseMaxp(new MemoryStream(tables[FontTableTag.Maxp]));
				}
				if (tables.ContainsKey(FontTableTag.Cmap))
				{
					ParseCmap(new MemoryStream(tables[FontTableTag.Cmap]));
				}
				if (tables.ContainsKey(FontTableTag.Post))
				{
					ParsePost(new MemoryStream(tables[FontTableTag.Post]));
				}
				// A missing hhea throws only after maxp, cmap and post were already parsed into
				// this instance's fields.
				if (tables.ContainsKey(FontTableTag.Hhea))
				{
					ParseHhea(new MemoryStream(tables[FontTableTag.Hhea]));
					if (tables.ContainsKey(FontTableTag.Hmtx))
					{
						ParseHmtx(new MemoryStream(tables[FontTableTag.Hmtx]));
					}
					if (tables.ContainsKey(FontTableTag.Os2))
					{
						ParseOs2(new MemoryStream(tables[FontTableTag.Os2]));
					}
					if (tables.ContainsKey(FontTableTag.Loca))
					{
						ParseLoca(new MemoryStream(tables[FontTableTag.Loca]));
					}
					if (tables.ContainsKey(FontTableTag.Glyf))
					{
						SetGlyphData(new MemoryStream(tables[FontTableTag.Glyf]));
					}
				}
				else
				{
					throw new InvalidOperationException("Invalid TrueType font. hhea table is missing.");
				}
				return;
			}
			throw new InvalidOperationException("Invalid TrueType font. head table is missing.");
		}

		/// <summary>
		/// Reads the fixed head layout field by field; the two 32-bit values after fontRevision and
		/// the 16-bit value after macStyle are skipped.
		/// </summary>
		private void ParseHead(Stream stream)
		{
			headTable = new HeadTable();
			headTable.version = CidGidReader.ReadUInt32(stream, readBuffer);
			headTable.fontRevision = CidGidReader.ReadUInt32(stream, readBuffer);
			CidGidReader.ReadUInt32(stream, readBuffer);
			CidGidReader.ReadUInt32(stream, readBuffer);
			headTable.flags = CidGidReader.ReadUInt16(stream, readBuffer);
			headTable.unitsPerEm = CidGidReader.ReadUInt16(stream, readBuffer);
			// A zero units-per-em is rejected because ParseHmtx divides by it and ParseOs2 scales
			// by it.
			if (headTable.unitsPerEm == 0)
			{
				throw new InvalidOperationException("Invalid UnitsPerEm entry in head table in TrueType font.");
			}
			headTable.createdHigh = CidGidReader.ReadInt32(stream, readBuffer);
			headTable.createdLow = CidGidReader.ReadInt32(stream, readBuffer);
			headTable.modifiedHigh = CidGidReader.ReadInt32(stream, readBuffer);
			headTable.modifiedLow = CidGidReader.ReadInt32(stream, readBuffer);
			// Stored as xMin, yMin, xMax, yMax, which is the argument order InitializeMetrics
			// passes to BoundingBox.
			headTable.fontBox = new double[4];
			headTable.fontBox[0] = CidGidReader.ReadInt16(stream, readBuffer);
			headTable.fontBox[1] = CidGidReader.ReadInt16(stream, readBuffer);
			headTable.fontBox[2] = CidGidReader.ReadInt16(stream, readBuffer);
			headTable.fontBox[3] = CidGidReader.ReadInt16(stream, readBuffer);
			headTable.macStyle = CidGidReader.ReadUInt16(stream, readBuffer);
			CidGidReader.ReadUInt16(stream, readBuffer);
			headTable.fontDirectionHint = CidGidReader.ReadInt16(stream, readBuffer);
			headTable.indexToLocFormat = CidGidReader.ReadInt16(stream, readBuffer);
			headTable.glyphDataFormat = CidGidReader.ReadInt16(stream, readBuffer);
		}

		/// <summary>
		/// Only the version and glyph count are read; glyph count sizes the post name array and the
		/// loca offsets.
		/// </summary>
		private void ParseMaxp(Stream stream)
		{
			maxpTable = new MaxpTable();
			maxpTable.version = CidGidReader.ReadInt32(stream, readBuffer);
			maxpTable.glyphCount = CidGidReader.ReadUInt16(stream, readBuffer);
		}

		/// <summary>
		/// Works in two passes. First it reads every encoding record (platform, encoding, offset)
		/// and resolves its encoding. Then it seeks to each subtable. Offsets count from the start
		/// of the cmap bytes, because the stream holds only that table.
		/// </summary>
		private void ParseCmap(Stream stream)
		{
			cmapTable = new CmapTable();
			cmapTable.version = CidGidReader.ReadUInt16(stream, readBuffer);
			cmapTable.tableCount = CidGidReader.ReadUInt16(stream, readBuffer);
			cmapTable.charMaps = new CharMap[cmapTable.tableCount];
			for (int i = 0; i < cmapTable.tableCount; i++)
			{
				cmapTable.charMaps[i] = new CharMap();
				cmapTable.charMaps[i].platformId = CidGidReader.ReadUInt16(stream, readBuffer);
				cmapTable.charMaps[i].encodingId = CidGidReader.ReadUInt16(stream, readBuffer);
				cmapTable.charMaps[i].offset = CidGidReader.ReadInt32(stream, readBuffer);
				cmapTable.charMaps[i].encoding = ResolveEncoding(cmapTable.charMaps[i].platformId, cmapTable.charMaps[i].encodingId);
			}
			for (int j = 0; j < cmapTable.tableCount; j++)
			{
				// A subtable with an out-of-range offset is skipped, and so is any format not
				// handled below; its glyphMap then stays empty.
				if (cmapTable.charMaps[j].offset < 0 || cmapTable.charMaps[j].offset >= stream.Length)
				{
					continue;
				}
				stream.Seek(cmapTable.charMaps[j].offset, SeekOrigin.Begin);
				cmapTable.charMaps[j].format = CidGidReader.ReadUInt16(stream, readBuffer);
				switch (cmapTable.charMaps[j].format)
				{
				// Format 0 maps the 256 single-byte codes directly, reading one byte per glyph id.
				case 0:
					CidGidReader.ReadUInt16(stream, readBuffer);
					cmapTable.charMaps[j].language = CidGidReader.ReadUInt16(stream, readBuffer);
					for (ushort code = 0; code < 256; code = unchecked((ushort)(code + 1)))
					{
						cmapTable.charMaps[j].glyphMap[code] = CidGidReader.ReadUInt8(stream);
					}
					break;
				case 2:
				{
					CidGidReader.ReadUInt16(stream, readBuffer);
					cmapTable.charMaps[j].language = CidGidReader.ReadUInt16(stream, readBuffer);
					// Each key is a byte offset into the 8-byte subheaders, so key / 8 is the
					// subheader index; key 16 selects subheader 2. The arrays are sized to the
					// highest index plus one.
					ushort[] subHeaderKeys = new ushort[256];
					int maxSubHeader = 0;
					for (int key = 0; key < subHeaderKeys.Length; key++)
					{
						subHeaderKeys[key] = CidGidReader.ReadUInt16(stream, readBuffer);
						maxSubHeader = Math.Max(maxSubHeader, subHeaderKeys[key] / 8);
					}
					ushort[] firstCodes = new ushort[maxSubHeader + 1];
					ushort[] entryCounts = new ushort[maxSubHeader + 1];
					short[] idDeltas = new short[maxSubHeader + 1];
					ushort[] idRangeOffsets = new ushort[maxSubHeader + 1];
					long[] rangeOffsetPositions = new long[maxSubHeader + 1];
					for (int header = 0; header <= maxSubHeader; header++)
					{
						firstCodes[header] = CidGidReader.ReadUInt16(stream, readBuffer);
						entryCounts[header] = CidGidReader.ReadUInt16(stream, readBuffer);
						idDeltas[header] = CidGidReader.ReadInt16(stream, readBuffer);
						// The position of each idRangeOffset field is saved because the offset
						// counts from that field. A field at 530 with idRangeOffset 10 makes the
						// glyph ids start at 540.
						rangeOffsetPositions[header] = stream.Position;
						idRangeOffsets[header] = CidGidReader.ReadUInt16(stream, readBuffer);
					}
					for (int subHeader = 0; subHeader <= maxSubHeader; subHeader++)
					{
						int firstCode = firstCodes[subHeader];
						for (int highByte = 0; highByte < subHeaderKeys.Length; highByte++)
						{
							// Subheader 0 handles only high byte 0, the single-byte codes. Every
							// other subheader handles each high byte whose key maps to it, and the
							// stream is sought back to its glyph ids for each such byte.
							if (subHeader == 0 ? highByte != 0 : subHeaderKeys[highByte] / 8 != subHeader)
							{
								continue;
							}
							stream.Seek(rangeOffsetPositions[subHeader] + idRangeOffsets[subHeader], SeekOrigin.Begin);
							for (int entry = 0; entry < entryCounts[subHeader]; entry++)
							{
								// Two-byte code = high byte * 256 + firstCode + entry; high byte
								// 129, firstCode 64 and entry 2 give 33090.
								int charCode = (highByte << 8) + (firstCode + entry);
								int glyphId = CidGidReader.ReadUInt16(stream, readBuffer);
								// idDelta is added to every glyph id read, including zero.
								glyphId += (int)(idDeltas[subHeader] % 65536L);
								cmapTable.charMaps[j].glyphMap[(ushort)charCode] = glyphId;
							}
						}
					}
					break;
				}
				case 4:
				{
					// Format 4: length covers the whole subtable, and the segment count is the
					// stored doubled value halved. The three 16-bit values after it are skipped.
					int length = CidGidReader.ReadUInt16(stream, readBuffer);
					cmapTable.charMaps[j].language = CidGidReader.ReadUInt16(stream, readBuffer);
					ushort segmentCount = (ushort)(CidGidReader.ReadUInt16(stream, readBuffer) / 2);
					CidGidReader.ReadUInt16(stream, readBuffer);
					CidGidReader.ReadUInt16(stream, readBuffer);
					CidGidReader.ReadUInt16(stream, readBuffer);
					ushort[] startCodes = new ushort[segmentCount];
					ushort[] endCodes = new ushort[segmentCount];
					int[] idDeltas = new int[segmentCount];
					ushort[] idRangeOffsets = new ushort[segmentCount];
					for (int segment = 0; segment < segmentCount; segment++)
					{
						endCodes[segment] = CidGidReader.ReadUInt16(stream, readBuffer);
					}
					// Skips the 16-bit value between the end codes and the start codes.
					CidGidReader.ReadUInt16(stream, readBuffer);
					ushort mappedCount = 0;
					for (int segment = 0; segment < segmentCount; segment++)
					{
						startCodes[segment] = CidGidReader.ReadUInt16(stream, readBuffer);
						if (endCodes[segment] != 65535)
						{
							mappedCount = (ushort)(mappedCount + (endCodes[segment] - startCodes[segment] + 1));
						}
					}
					for (int segment = 0; segment < segmentCount; segment++)
					{
						idDeltas[segment] = CidGidReader.ReadInt16(stream, readBuffer);
					}
					for (int segment = 0; segment < segmentCount; segment++)
					{
						idRangeOffsets[segment] = CidGidReader.ReadUInt16(stream, readBuffer);
					}
					// Whatever follows the 16 header bytes and the four segment arrays (8 bytes
					// per segment) is the glyph id array. Length 100 with 5 segments leaves 44
					// bytes, giving 22 entries; a negative remainder gives an empty array.
					length -= segmentCount * 8 + 16;
					if (length <= 0)
					{
						length = 0;
					}
					ushort[] glyphIdArray = new ushort[length / 2];
					for (int index = 0; index < glyphIdArray.Length; index++)
					{
						glyphIdArray[index] = CidGidReader.ReadUInt16(stream, readBuffer);
					}
					for (int segment = 0; segment < segmentCount; segment++)
					{
						// Segments ending at 65535 are skipped, including the usual terminating
						// segment. This also keeps the ushort loop below from wrapping past 65535
						// forever.
						if (endCodes[segment] == 65535)
						{
							continue;
						}
						for (ushort code = startCodes[segment]; code <= endCodes[segment]; code = unchecked((ushort)(code + 1)))
						{
							ushort glyphId = 0;
							if (idRangeOffsets[segment] > 0)
							{
								// Turns idRangeOffset, a byte distance from this segment's own
								// idRangeOffsets entry, into an index into glyphIdArray. With 4
								// segments, segment 1, idRangeOffset 8 and code = start + 3: (8 +
								// 4) / 2 - 5 + 3 = 4.
								int glyphIndex = ((idRangeOffsets[segment] + (segment + 1) * 2) / 2 - (segmentCount + 1) + (code - startCodes[segment])) % 65536;
								if (glyphIndex >= 0 && glyphIndex < glyphIdArray.Length)
								{
									glyphId = glyphIdArray[glyphIndex];
									// The delta is applied only to non-zero ids, so a glyph id of
									// 0 read from the array stays 0; out-of-range indexes also
									// give 0.
									if (glyphId != 0)
									{
										glyphId = (ushort)((glyphId + idDeltas[segment]) % 65536);
									}
								}
							}
							else
							{
								// Without a range offset, the glyph is the code plus the delta,
								// wrapped to 16 bits: code 65 with delta -29 gives 36.
								glyphId = (ushort)((code + idDeltas[segment]) % 65536);
							}
							cmapTable.charMaps[j].glyphMap[code] = glyphId;
							// Codes from 61441 to 63743 are also stored under their low byte
							// unless that key is already mapped; code 61505 also fills key 65.
							if (code >= 61441 && code < 63744)
							{
								ushort lowByte = (ushort)(code & 0xFFu);
								if (!cmapTable.charMaps[j].glyphMap.ContainsKey(lowByte))
								{
									cmapTable.charMaps[j].glyphMap[lowByte] = glyphId;
								}
							}
						}
					}
					break;
				}
				// Format 6 maps entryCount consecutive codes starting at firstCode; the ushort
				// cast wraps keys past 65535 back to 0.
				case 6:
				{
					CidGidReader.ReadUInt16(stream, readBuffer);
					cmapTable.charMaps[j].language = CidGidReader.ReadUInt16(stream, readBuffer);
					ushort firstCode = CidGidReader.ReadUInt16(stream, readBuffer);
					ushort entryCount = CidGidReader.ReadUInt16(stream, readBuffer);
					for (ushort entry = 0; entry < entryCount; entry = unchecked((ushort)(entry + 1)))
					{
						cmapTable.charMaps[j].glyphMap[(ushort)(entry + firstCode)] = CidGidReader.ReadUInt16(stream, readBuffer);
					}
					break;
				}
				// Format 12 skips a 16-bit value and reads a 32-bit length; when that length is
				// zero, no groups are read. Otherwise it skips one more 32-bit value before the
				// group count.
				case 12:
				{
					CidGidReader.ReadUInt16(stream, readBuffer);
					if (CidGidReader.ReadUInt32(stream, readBuffer) > 0)
					{
						CidGidReader.ReadUInt32(stream, readBuffer);
						uint groupCount = CidGidReader.ReadUInt32(stream, readBuffer);
						// The group count is clamped to the number of 12-byte groups left in the
						// stream: 120 bytes remaining and a count of 50 give 10.
						long availableGroups = (stream.Length - stream.Position) / 12L;
						if (groupCount > availableGroups)
						{
							groupCount = (uint)Math.Max(0L, availableGroups);
						}
						for (long group = 0L; group < (long)(ulong)groupCount; group++)
						{
							// Start codes are capped at 1114112 and end codes at 1114111. A group
							// starting beyond that range therefore maps nothing, and within a
							// group the glyph id rises by one for each code.
							uint startCharCode = Math.Min(CidGidReader.ReadUInt32(stream, readBuffer), 1114112u);
							int endCharCode = (int)Math.Min(CidGidReader.ReadUInt32(stream, readBuffer), 1114111u);
							int glyphId = (int)CidGidReader.ReadUInt32(stream, readBuffer);
							for (int charCode = (int)startCharCode; charCode <= endCharCode; charCode++)
							{
								cmapTable.charMaps[j].glyphMap[charCode] = glyphId;
								glyphId++;
							}
						}
					}
					break;
				}
				}
			}
		}

		/// <summary>
		/// Needs maxpTable already parsed, because the names array has one slot per glyph. The four
		/// 32-bit values after fixedPitch are skipped.
		/// </summary>
		private void ParsePost(Stream stream)
		{
			postTable = new PostTable();
			postTable.glyphNames = new string[maxpTable.glyphCount];
			postTable.version = CidGidReader.ReadFixed(stream, readBuffer);
			postTable.italicAngle = CidGidReader.ReadUInt32(stream, readBuffer);
			postTable.underlinePosition = CidGidReader.ReadInt16(stream, readBuffer);
			postTable.underlineThickness = CidGidReader.ReadInt16(stream, readBuffer);
			postTable.fixedPitch = CidGidReader.ReadUInt32(stream, readBuffer);
			CidGidReader.ReadUInt32(stream, readBuffer);
			CidGidReader.ReadUInt32(stream, readBuffer);
			CidGidReader.ReadUInt32(stream, readBuffer);
			CidGidReader.ReadUInt32(stream, readBuffer);
			if (postTable.version == 1.0)
			{
				// Version 1.0 gives the first glyphs, up to 258 of them, the standard names in
				// order.
				uint standardCount = ((maxpTable.glyphCount > 258) ? 258u : maxpTable.glyphCount);
				for (long glyph = 0L; glyph < (long)(ulong)standardCount; glyph++)
				{
					postTable.glyphNames[glyph] = EncodingTables.MacGlyphNames[glyph];
				}
			}
			else if (postTable.version == 2.0)
			{
				uint glyphCount = CidGidReader.ReadUInt16(stream, readBuffer);
				if (glyphCount > maxpTable.glyphCount)
				{
					glyphCount = maxpTable.glyphCount;
				}
				int customNameCount = 0;
				for (long glyph = 0L; glyph < (long)(ulong)glyphCount; glyph++)
				{
					int nameIndex = CidGidReader.ReadUInt16(stream, readBuffer);
					// Indexes 0 to 257 pick a standard name. Higher indexes get a "new:"
					// placeholder holding index - 258 and raise customNameCount to the highest
					// custom index plus one; index 260 gives "new:2" and a count of at least 3.
					if (nameIndex >= 0 && nameIndex <= 257)
					{
						postTable.glyphNames[glyph] = EncodingTables.MacGlyphNames[nameIndex];
					}
					if (nameIndex > 257)
					{
						postTable.glyphNames[glyph] = "new:" + (nameIndex - 258);
						if (nameIndex - 257 > customNameCount)
						{
							customNameCount = nameIndex - 257;
						}
					}
				}
				// Custom names are length-prefixed byte strings decoded as UTF-8. Reading stops
				// early at a zero length or at the end of the stream (ReadByte gives -1), leaving
				// later names null.
				string[] customNames = new string[customNameCount];
				for (int i = 0; i < customNameCount; i++)
				{
					int nameLength = stream.ReadByte();
					if (nameLength <= 0)
					{
						break;
					}
					byte[] nameBytes = new byte[nameLength];
					stream.Read(nameBytes, 0, nameLength);
					customNames[i] = global::System.Text.Encoding.UTF8.GetString(nameBytes);
				}
				// Replaces each placeholder with its custom name; if the number cannot be parsed
				// or indexed, the first custom name is used instead.
				for (int j = 0; j < postTable.glyphNames.Length; j++)
				{
					if (postTable.glyphNames[j] != null && postTable.glyphNames[j].StartsWith("new:"))
					{
						try
						{
							int customIndex = int.Parse(postTable.glyphNames[j].Substring(4));
							postTable.glyphNames[j] = customNames[customIndex];
						}
						catch
						{
							postTable.glyphNames[j] = customNames[0];
						}
					}
				}
			}
			else if (postTable.version == 2.5)
			{
				uint glyphCount = CidGidReader.ReadUInt16(stream, readBuffer);
				if (glyphCount > maxpTable.glyphCount)
				{
					glyphCount = maxpTable.glyphCount;
				}
				for (long glyph = 0L; glyph < (long)(ulong)glyphCount; glyph++)
				{
					int offset = stream.ReadByte() + (int)glyph;
					if (offset > 0 && offset <= 257)
					{
						postTable.glyphNames[glyph] = EncodingTables.MacGlyphNames[(int)glyph + offset];
					}
				}
			}
			else if (postTable.version == 3.0)
			{
				// Version 3.0 carries no names, so GetGlyphIdByName finds no match and goes on to
				// the glyph-list lookup.
				postTable.glyphNames = new string[0];
			}
			// When no cmap subtable exists, one character map is built from glyph names through
			// the glyph-list lookup. A later glyph with the same code overwrites an earlier one,
			// and the map is installed only if at least one name resolved.
			if (cmapTable == null || cmapTable.charMaps == null || cmapTable.charMaps.Length == 0)
			{
				CharMap charMap = new CharMap();
				for (int k = 0; k < postTable.glyphNames.Length; k++)
				{
					if (postTable.glyphNames[k] != null)
					{
						int unicode = Mivoza.Pdf.Core.Encodings.PdfAdobeGlyphList.LookupGlyphCode(postTable.glyphNames[k]);
						if (unicode != 0)
						{
							charMap.glyphMap[unicode] = k;
						}
					}
				}
				if (charMap.glyphMap.Count > 0)
				{
					cmapTable = new CmapTable();
					cmapTable.charMaps = new CharMap[1];
					cmapTable.charMaps[0] = charMap;
				}
			}
		}

		/// <summary>
		/// Four reserved 16-bit fields before metricDataFormat are skipped; horizontalMetricCount
		/// sets how many entries ParseHmtx reads.
		/// </summary>
		private void ParseHhea(Stream stream)
		{
			hheaTable = new HheaTable();
			hheaTable.version = CidGidReader.ReadUInt32(stream, readBuffer);
			hheaTable.ascender = CidGidReader.ReadInt16(stream, readBuffer);
			hheaTable.descender = CidGidReader.ReadInt16(stream, readBuffer);
			hheaTable.lineGap = CidGidReader.ReadInt16(stream, readBuffer);
			hheaTable.advanceWidthMax = CidGidReader.ReadUInt16(stream, readBuffer);
			hheaTable.minLeftSideBearing = CidGidReader.ReadInt16(stream, readBuffer);
			hheaTable.minRightSideBearing = CidGidReader.ReadInt16(stream, readBuffer);
			hheaTable.maxExtent = CidGidReader.ReadInt16(stream, readBuffer);
			hheaTable.caretSlopeRise = CidGidReader.ReadInt16(stream, readBuffer);
			hheaTable.caretSlopeRun = CidGidReader.ReadInt16(stream, readBuffer);
			hheaTable.caretOffset = CidGidReader.ReadInt16(stream, readBuffer);
			CidGidReader.ReadInt16(stream, readBuffer);
			CidGidReader.ReadInt16(stream, readBuffer);
			CidGidReader.ReadInt16(stream, readBuffer);
			CidGidReader.ReadInt16(stream, readBuffer);
			hheaTable.metricDataFormat = CidGidReader.ReadInt16(stream, readBuffer);
			hheaTable.horizontalMetricCount = CidGidReader.ReadUInt16(stream, readBuffer);
		}

		/// <summary>
		/// Reads only the full advance and bearing pairs counted by hhea; glyphs past that count
		/// get no entry here.
		/// </summary>
		private void ParseHmtx(Stream stream)
		{
			hmtxTable = new HmtxTable();
			hmtxTable.scaledAdvanceWidths = new ushort[hheaTable.horizontalMetricCount];
			hmtxTable.advanceWidths = new ushort[hheaTable.horizontalMetricCount];
			hmtxTable.leftSideBearings = new short[hheaTable.horizontalMetricCount];
			for (int i = 0; i < hmtxTable.scaledAdvanceWidths.Length; i++)
			{
				ushort advanceWidth = CidGidReader.ReadUInt16(stream, readBuffer);
				// Widths are scaled to a 1000-unit em and rounded: 1229 units with 2048 per em
				// gives 600.098 + 0.5, truncated to 600.
				hmtxTable.scaledAdvanceWidths[i] = (ushort)((int)advanceWidth * 1000.0 / (int)headTable.unitsPerEm + 0.5);
				hmtxTable.advanceWidths[i] = advanceWidth;
				hmtxTable.leftSideBearings[i] = CidGidReader.ReadInt16(stream, readBuffer);
			}
		}

		/// <summary>
		/// Reads the OS/2 fields in order, skipping 16 bytes between panose and the vendor id. The
		/// version decides the optional tail: code page ranges from version 1, and x-height and cap
		/// height from version 2.
		/// </summary>
		private void ParseOs2(Stream stream)
		{
			os2Table = new Os2Table();
			ushort version = CidGidReader.ReadUInt16(stream, readBuffer);
			os2Table.averageCharWidth = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.weightClass = CidGidReader.ReadUInt16(stream, readBuffer);
			os2Table.widthClass = CidGidReader.ReadUInt16(stream, readBuffer);
			os2Table.typeFlags = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.subscriptXSize = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.subscriptYSize = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.subscriptXOffset = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.subscriptYOffset = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.superscriptXSize = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.superscriptYSize = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.superscriptXOffset = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.superscriptYOffset = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.strikeoutSize = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.strikeoutPosition = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.familyClass = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.panose = new byte[10];
			stream.Read(os2Table.panose, 0, 10);
			stream.Seek(16L, SeekOrigin.Current);
			os2Table.vendorId = new byte[4];
			stream.Read(os2Table.vendorId, 0, 4);
			os2Table.selectionFlags = CidGidReader.ReadUInt16(stream, readBuffer);
			os2Table.firstCharIndex = CidGidReader.ReadUInt16(stream, readBuffer);
			os2Table.lastCharIndex = CidGidReader.ReadUInt16(stream, readBuffer);
			os2Table.typoAscender = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.typoDescender = CidGidReader.ReadInt16(stream, readBuffer);
			os2Table.typoLineGap = CidGidReader.ReadInt16(stream, readBuffer);
			// Derived, not read: ascender 1491, descender -431 and line gap 307 give a line height
			// of 2229.
			os2Table.typoLineHeight = (short)(os2Table.typoAscender - os2Table.typoDescender + os2Table.typoLineGap);
			os2Table.winAscent = CidGidReader.ReadUInt16(stream, readBuffer);
			os2Table.winDescent = CidGidReader.ReadUInt16(stream, readBuffer);
			os2Table.codePageRange1 = 0;
			os2Table.codePageRange2 = 0;
			if (version > 0)
			{
				os2Table.codePageRange1 = (int)CidGidReader.ReadUInt32(stream, readBuffer);
				os2Table.codePageRange2 = (int)CidGidReader.ReadUInt32(stream, readBuffer);
			}
			if (version > 1)
			{
				os2Table.xHeight = CidGidReader.ReadInt16(stream, readBuffer);
				os2Table.capHeight = CidGidReader.ReadInt16(stream, readBuffer);
			}
			else
			{
				// Before version 2, cap height is estimated as 0.7 em and truncated: 2048 units
				// per em give 1433.
				os2Table.capHeight = (int)(0.7 * (int)headTable.unitsPerEm);
			}
		}

		/// <summary>
		/// The array has glyphCount + 1 entries so the last glyph's end is known. Equal
		/// neighbouring offsets mark an empty glyph.
		/// </summary>
		private void ParseLoca(Stream stream)
		{
			glyphOffsets = new int[maxpTable.glyphCount + 1];
			if (headTable.indexToLocFormat == 0)
			{
				for (int i = 0; i < glyphOffsets.Length; i++)
				{
					// The short format stores offsets halved, so a stored 150 becomes byte offset
					// 300.
					glyphOffsets[i] = CidGidReader.ReadUInt16(stream, readBuffer) * 2;
				}
			}
			else if (headTable.indexToLocFormat == 1 || headTable.indexToLocFormat == 256)
			{
				// Any other format value leaves every offset zero.
				for (int j = 0; j < glyphOffsets.Length; j++)
				{
					glyphOffsets[j] = (int)CidGidReader.ReadUInt32(stream, readBuffer);
				}
			}
		}

		/// <summary>
		/// Keeps the glyf bytes as a MemoryStream exposed through GlyphStream; its position is not
		/// reset here.
		/// </summary>
		private void SetGlyphData(MemoryStream stream)
		{
			glyphStream = stream;
		}

		/// <summary>
		/// Reads the CFF table straight from the font stream, or returns null when the record is
		/// absent.
		/// </summary>
		private byte[] ReadCffTable(Stream stream)
		{
			byte[] tableData = null;
			if (tableRecords.ContainsKey(FontTableTag.Cff))
			{
				TableRecord record = tableRecords[FontTableTag.Cff];
				tableData = new byte[record.length];
				stream.Seek(record.offset, SeekOrigin.Begin);
				stream.Read(tableData, 0, tableData.Length);
			}
			return tableData;
		}

		/// <summary>
		/// Platform 0 always maps to Unicode, while platform 1 maps only with encoding 0. Platform
		/// 3 maps by encoding id, and any other pair gives None: (3, 1) gives Unicode, (1, 1) gives
		/// None.
		/// </summary>
		internal static Mivoza.Pdf.Core.Encodings.PdfFontEncoding ResolveEncoding(int platformId, int encodingId)
		{
			if (platformId == 2 && encodingId == -1)
			{
				return Mivoza.Pdf.Core.Encodings.PdfFontEncoding.Unicode;
			}
			if (platformId == 0)
			{
				return Mivoza.Pdf.Core.Encodings.PdfFontEncoding.Unicode;
			}
			if (platformId == 1 && encodingId == 0)
			{
				return Mivoza.Pdf.Core.Encodings.PdfFontEncoding.MacRoman;
			}
			if (platformId == 3 && encodingId == 0)
			{
				return Mivoza.Pdf.Core.Encodings.PdfFontEncoding.MicrosoftSymbol;
			}
			if (platformId == 3 && encodingId == 10)
			{
				return Mivoza.Pdf.Core.Encodings.PdfFontEncoding.Unicode;
			}
			if (platformId == 3 && encodingId == 1)
			{
				return Mivoza.Pdf.Core.Encodings.PdfFontEncoding.Unicode;
			}
			if (platformId == 3 && encodingId == 2)
			{
				return Mivoza.Pdf.Core.Encodings.PdfFontEncoding.ShiftJis;
			}
			if (platformId == 3 && encodingId == 3)
			{
				return Mivoza.Pdf.Core.Encodings.PdfFontEncoding.GB2312;
			}
			if (platformId == 3 && encodingId == 4)
			{
				return Mivoza.Pdf.Core.Encodings.PdfFontEncoding.Big5;
			}
			if (platformId == 3 && encodingId == 5)
			{
				return Mivoza.Pdf.Core.Encodings.PdfFontEncoding.Wansung;
			}
			if (platformId == 3 && encodingId == 6)
			{
				return Mivoza.Pdf.Core.Encodings.PdfFontEncoding.Johab;
			}
			return Mivoza.Pdf.Core.Encodings.PdfFontEncoding.None;
		}

		/// <summary>
		/// Creates a new GlyphLoader for each call. For a font that is not embedded and whose flags
		/// lack bit 4, glyph 0 is passed on as -1.
		/// </summary>
		protected override GlyphOutline CreateGlyph(int glyphId, double size)
		{
			GlyphLoader loader = new GlyphLoader(this);
			if ((Font.Flags & 4) != 4 && glyphId == 0 && !Font.IsEmbedded)
			{
				glyphId = -1;
			}
			return loader.GetGlyph(glyphId, Font.IsEmbedded, size);
		}

		/// <summary>
		/// Looks for the first glyph whose post name matches. Failing that, it resolves the name to
		/// a code through the glyph list and maps that code through GetCharacterGlyph. Without a
		/// post table the result is always 0.
		/// </summary>
		internal override int GetGlyphIdByName(string glyphName)
		{
			int result = 0;
			if (postTable != null)
			{
				result = Array.IndexOf(postTable.glyphNames, glyphName);
				if (result == -1)
				{
					result = 0;
					int unicode = Mivoza.Pdf.Core.Encodings.PdfAdobeGlyphList.LookupGlyphCode(glyphName);
					if (unicode != 0)
					{
						result = (ushort)GetCharacterGlyph(unicode);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Switches both thread cultures to invariant while listing installed families, so the
		/// names and their ToLower keys do not depend on the user's culture; the finally block
		/// restores both even if listing throws.
		/// </summary>
		static TrueTypeFont()
		{
			global::System.Globalization.CultureInfo currentUICulture = global::System.Threading.Thread.CurrentThread.CurrentUICulture;
			global::System.Globalization.CultureInfo currentCulture = global::System.Threading.Thread.CurrentThread.CurrentCulture;
			fontFamilyNames = new Dictionary<string, string>();
			try
			{
				global::System.Threading.Thread.CurrentThread.CurrentUICulture = global::System.Globalization.CultureInfo.InvariantCulture;
				global::System.Threading.Thread.CurrentThread.CurrentCulture = global::System.Globalization.CultureInfo.InvariantCulture;
				InstalledFontCollection installedFontCollection = new InstalledFontCollection();
				FontFamily[] families = installedFontCollection.Families;
				foreach (FontFamily fontFamily in families)
				{
					// Keys drop spaces and are lowercased, so a family named "Times New Roman" is
					// stored under "timesnewroman".
					fontFamilyNames[fontFamily.Name.Replace(" ", "").ToLower()] = fontFamily.Name;
				}
				// The fixed aliases are added after the installed families, so they overwrite any
				// installed entry with the same key, except the last one, which is added only when
				// absent.
				fontFamilyNames["times"] = "Times New Roman";
				fontFamilyNames["courierstd"] = "Courier New";
				fontFamilyNames["courier"] = "Courier New";
				fontFamilyNames["helvetica"] = "Arial";
				fontFamilyNames["stsong-light"] = "Microsoft YaHei";
				fontFamilyNames["adobesongstd-light"] = "Microsoft YaHei";
				if (!fontFamilyNames.ContainsKey("mspmincho"))
				{
					fontFamilyNames["mspmincho"] = "MS PGothic";
				}
			}
			finally
			{
				global::System.Threading.Thread.CurrentThread.CurrentUICulture = currentUICulture;
				global::System.Threading.Thread.CurrentThread.CurrentCulture = currentCulture;
			}
		}

		/// <summary>
		/// Turns a font name as written in a document into an installed family and style, then
		/// reads that font's tables through GDI. Take "/ABCDEF+Sample-BoldItalic": the leading
		/// slash goes, the style words set Bold and Italic, the text after the hyphen is cut, the
		/// prefix before "+" is dropped, and "sample" is looked up.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal void LoadInstalledFont(string fontName)
		{
			if (fontName.StartsWith("/"))
			{
				fontName = fontName.Substring(1);
			}
			// The three lookup keys are built from the name before it is trimmed, so they still
			// contain prefixes and style suffixes.
			string lowerName = fontName.ToLower();
			string nameWithoutHyphens = lowerName.Replace("-", "");
			string nameWithoutSpaces = lowerName.Replace(" ", "");
			// Hyphens become commas so the style part after a hyphen is cut off at the first comma
			// below. Bold and italic detection is case-sensitive.
			fontName = fontName.Replace('-', ',');
			bool isBold = ((fontName.IndexOf("Bold") != -1) ? true : false);
			bool isItalic = fontName.IndexOf("Italic") != -1 || fontName.IndexOf("Oblique") != -1;
			int separatorIndex = fontName.IndexOf(',');
			if (separatorIndex != -1)
			{
				fontName = fontName.Substring(0, separatorIndex);
			}
			separatorIndex = fontName.IndexOf('+');
			if (separatorIndex != -1)
			{
				fontName = fontName.Substring(separatorIndex + 1);
			}
			// The suffixes are removed in a fixed order, MT, PS, Italic, then Bold, so
			// "SampleBoldItalic" loses only "Italic" and then "Bold".
			if (fontName.EndsWith("MT"))
			{
				fontName = fontName.Remove(fontName.Length - 2, 2);
			}
			if (fontName.EndsWith("PS"))
			{
				fontName = fontName.Remove(fontName.Length - 2, 2);
			}
			if (fontName.EndsWith("Italic"))
			{
				fontName = fontName.Remove(fontName.Length - 6, 6).Trim();
			}
			if (fontName.EndsWith("Bold"))
			{
				fontName = fontName.Remove(fontName.Length - 4, 4).Trim();
			}
			string baseName = fontName.Replace(" ", "").ToLower();
			FontStyle fontStyle = FontStyle.Regular;
			if (isBold)
			{
				fontStyle |= FontStyle.Bold;
			}
			if (isItalic)
			{
				fontStyle |= FontStyle.Italic;
			}
			// Lookups run from the most literal key to the trimmed name. An empty name and a name
			// with no match each fall back to a fixed family name.
			if (fontName == "")
			{
				fontName = "Arial Unicode";
			}
			else if (fontFamilyNames.ContainsKey(lowerName))
			{
				fontName = fontFamilyNames[lowerName];
			}
			else if (fontFamilyNames.ContainsKey(nameWithoutHyphens))
			{
				fontName = fontFamilyNames[nameWithoutHyphens];
			}
			else if (fontFamilyNames.ContainsKey(nameWithoutSpaces))
			{
				fontName = fontFamilyNames[nameWithoutSpaces];
			}
			else if (fontFamilyNames.ContainsKey(baseName))
			{
				fontName = fontFamilyNames[baseName];
			}
			else if (fontFamilyNames.ContainsKey(fontName.ToLower()))
			{
				fontName = fontFamilyNames[fontName.ToLower()];
			}
			else
			{
				fontName = "Arial";
			}
			Font font = new Font(fontName, 10f, fontStyle);
			// Selects the font's HFONT into a display DC so GetFontData can read its tables. The
			// previous object is selected back before the HFONT is deleted, because a font still
			// selected into a DC should not be deleted.
			IntPtr deviceContext = CreateDC("DISPLAY", null, null, IntPtr.Zero);
			IntPtr fontHandle = font.ToHfont();
			IntPtr previousFont = SelectObject(deviceContext, fontHandle);
			Dictionary<FontTableTag, byte[]> tables = new Dictionary<FontTableTag, byte[]>();
			// Each 32-bit tag is passed to GDI as a number, and the bytes are stored under the
			// FontTableTag key used by ParseTables.
			byte[] tableData = GetFontTable(deviceContext, 1684104552u);
			if (tableData != null)
			{
				tables[FontTableTag.Head] = tableData;
			}
			tableData = GetFontTable(deviceContext, 1886937453u);
			if (tableData != null)
			{
				tables[FontTableTag.Maxp] = tableData;
			}
			tableData = GetFontTable(deviceContext, 1885433187u);
			if (tableData != null)
			{
				tables[FontTableTag.Cmap] = tableData;
			}
			tableData = GetFontTable(deviceContext, 1953722224u);
			if (tableData != null)
			{
				tables[FontTableTag.Post] = tableData;
			}
			tableData = GetFontTable(deviceContext, 1634035816u);
			if (tableData != null)
			{
				tables[FontTableTag.Hhea] = tableData;
			}
			tableData = GetFontTable(deviceContext, 2020896104u);
			if (tableData != null)
			{
				tables[FontTableTag.Hmtx] = tableData;
			}
			tableData = GetFontTable(deviceContext, 540177263u);
			if (tableData != null)
			{
				tables[FontTableTag.Os2] = tableData;
			}
			tableData = GetFontTable(deviceContext, 1633906540u);
			if (tableData != null)
			{
				tables[FontTableTag.Loca] = tableData;
			}
			tableData = GetFontTable(deviceContext, 1719233639u);
			if (tableData != null)
			{
				tables[FontTableTag.Glyf] = tableData;
			}
			tableData = GetFontTable(deviceContext, 543581795u);
			if (tableData != null)
			{
				tables[FontTableTag.Cff] = tableData;
			}
			SelectObject(deviceContext, previousFont);
			DeleteObject(fontHandle);
			DeleteDC(deviceContext);
			font.Dispose();
			// Parsing starts only after every GDI handle is released. If CFF data is present, no
			// tables are parsed, and the CFF bytes returned are not kept here.
			LoadFromTables(tables);
		}

		/// <summary>
		/// The first GetFontData call, with a null buffer and zero length, asks only for the table
		/// size; uint.MaxValue means the table could not be read, so null is returned. The array is
		/// one byte longer than the table, and that last byte stays zero.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		private byte[] GetFontTable(IntPtr deviceContext, uint tableTag)
		{
			byte[] tableData = null;
			uint size = GetFontData(deviceContext, tableTag, 0u, null, 0u);
			if (size != uint.MaxValue)
			{
				tableData = new byte[size + 1];
				GetFontData(deviceContext, tableTag, 0u, tableData, size);
			}
			return tableData;
		}
	}
}
