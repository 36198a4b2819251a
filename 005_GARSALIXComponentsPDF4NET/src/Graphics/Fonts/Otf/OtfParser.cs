using System;
using System.ComponentModel;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
	/// <summary>
	/// Represents base class for OpenType parsers.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class OtfParser
	{
		/// <summary>
		/// Specifies which tables, and which order, the parser will load from the font.
		/// </summary>
		protected int[] tableTags;

		/// <summary>
		/// Stream for the parser to open fonts from.
		/// </summary>
		protected Stream otfStream;

		protected OtfFont otfFont;

		/// <summary>
		/// Constructs a parser for OpenType fonts found in a stream.
		/// </summary>
		/// <param name="tableTags">Specifies which tables, and which order, the parser will load from the font.</param>
		protected OtfParser(params int[] tableTags)
		{
			this.tableTags = tableTags;
			otfFont = new OtfFont();
		}

		/// <summary>
		/// ResolveDisk reads tables in this order. Head must come before Hhea, Hmtx and Os2, Maxp
		/// before Loca and Post, and Hhea before Hmtx, because those readers take values from
		/// tables already loaded.
		/// </summary>
		internal static int[] activeManager = new int[]
			{ OtfTableTag.Cmap, OtfTableTag.Head, OtfTableTag.Hhea,
				OtfTableTag.Maxp, OtfTableTag.Os2, OtfTableTag.Loca,
				OtfTableTag.Post, OtfTableTag.Hmtx, OtfTableTag.Name,
				OtfTableTag.Glyf, OtfTableTag.Cff,
				OtfTableTag.Cvt, OtfTableTag.Fpgm, OtfTableTag.Prep };

		/// <summary>
		/// Does nothing in the base class. A derived parser overrides it to read the font directory
		/// and then call ResolveDisk.
		/// </summary>
		internal virtual void ResolvePartition(FontShapingOptions options)
		{
		}

		/// <summary>
		/// Parses font information from a font in the stream.
		/// </summary>
		/// <returns> <see cref="OtfFont"/> object representing information about this font read from the stream.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public OtfFont LoadFont()
		{
			return OpenIcon(new FontShapingOptions(), false);
		}

		/// <summary>
		/// When skipInitialization is true, AddConnection is not called and the font is returned
		/// with only its tables and FormatOptions set.
		/// </summary>
		internal OtfFont OpenIcon(FontShapingOptions options, bool skipInitialization)
		{
			ResolvePartition(options);
			otfFont.FormatOptions = options;
			if (!skipInitialization)
				otfFont.AddConnection();
			return otfFont;
		}

		/// <summary>
		/// Positions the stream at the start of a table and returns the table length.
		/// </summary>
		/// <returns>The length of the table in bytes.</returns>
		protected virtual uint PrepareOtfTableRead(int tableTag)
		{
			// Only called after IsOtfTableAvailable has returned true, so the base class never
			// reaches it.
			return 0;
		}

		/// <summary>
		/// Checks whether the font has a table with a tag.
		/// </summary>
		/// <param name="tableTag">Tag for the table to look for.</param>
		/// <returns><c>true</c> if the font has a table associated with
		/// <paramref name="tableTag"/>; otherwise <c>false</c>.</returns>
		protected virtual bool IsOtfTableAvailable(int tableTag)
		{
			// By default no table is available, so ResolveDisk on the base class loads nothing.
			return false;
		}

		internal void ResolveDisk(FontShapingOptions options)
		{
			// A reader that dereferences HeadTable or calls GetFontTable throws if its source
			// table is later in tableTags or missing from the font.
			for (int i = 0; i < tableTags.Length; i++)
			{
				if (IsOtfTableAvailable(tableTags[i]))
				{
					uint length = PrepareOtfTableRead(tableTags[i]);
					// PrepareOtfTableRead has already put the stream at the table start. Saving
					// this position lets the raw bytes be read again after parsing.
					long position = otfStream.Position;
					OtfTable newTable = null;
					switch (tableTags[i])
					{
						case OtfTableTag.Avar:
							newTable = OtfTable.Read(otfStream, length);
							break;
						case OtfTableTag.Cff:
							newTable = OtfCffTable.Read(otfStream, length);
							break;
						case OtfTableTag.Cvt:
							newTable = OtfTable.Read(otfStream, length);
							break;
						case OtfTableTag.Cbdt:
							newTable = OtfTable.Read(otfStream, length);
							break;
						case OtfTableTag.Cblc:
							newTable = OtfTable.Read(otfStream, length);
							break;
						case OtfTableTag.Cmap:
							newTable = OtfCmapTable.Read(otfStream, length);
							otfFont.CmapTable = newTable as OtfCmapTable;
							break;
						case OtfTableTag.Colr:
							newTable = OtfColrTable.Read(otfStream, length);
							break;
						case OtfTableTag.Cpal:
							newTable = OtfCpalTable.Read(otfStream, length);
							break;
						case OtfTableTag.Dsig:
							newTable = OtfDsigTable.Read(otfStream, length);
							break;
						case OtfTableTag.Fpgm:
							newTable = OtfTable.Read(otfStream, length);
							break;
						case OtfTableTag.Glyf:
							newTable = OtfGlyfTable.Read(otfStream, length);
							break;
						case OtfTableTag.Gsub:
							newTable = OtfGsubTable.Read(otfStream, length, options);
							otfFont.GlyphSubstitution = newTable as OtfGsubTable;
							break;
						case OtfTableTag.Head:
							newTable = OtfHeadTable.Read(otfStream, length);
							otfFont.HeadTable = newTable as OtfHeadTable;
							break;
						case OtfTableTag.Hhea:
							newTable = OtfHheaTable.Read(otfStream, length, otfFont.HeadTable.UnitsPerEm);
							otfFont.HheaTable = newTable as OtfHheaTable;
							break;
						case OtfTableTag.Hmtx:
							// The Hhea table is only stored in Tables at the end of its own
							// iteration, so it must come earlier in tableTags.
							OtfHheaTable hheaTable = otfFont.GetFontTable(OtfTableTag.Hhea) as OtfHheaTable;
							newTable = OtfHmtxTable.Read(otfStream, length, hheaTable.InsertVector,
								otfFont.HeadTable.UnitsPerEm);
							otfFont.HmtxTable = newTable as OtfHmtxTable;
							break;
						case OtfTableTag.Kern:
							newTable = OtfKernTable.Read(otfStream, length, otfFont.HeadTable.UnitsPerEm);
							break;
						case OtfTableTag.Loca:
							OtfMaxpTable maxpTable = otfFont.GetFontTable(OtfTableTag.Maxp) as OtfMaxpTable;
							newTable = OtfLocaTable.Read(otfStream, length, otfFont.HeadTable.ExitMenuItem,
								maxpTable.NumGlyphs);
							break;
						case OtfTableTag.Maxp:
							newTable = OtfMaxpTable.Read(otfStream, length);
							otfFont.MaxpTable = newTable as OtfMaxpTable;
							break;
						case OtfTableTag.Name:
							newTable = OtfNameTable.Read(otfStream, length);
							break;
						case OtfTableTag.Os2:
							newTable = OtfOS2Table.Read(otfStream, length, otfFont.HeadTable.UnitsPerEm);
							otfFont.Os2Table = newTable as OtfOS2Table;
							break;
						case OtfTableTag.Post:
							OtfMaxpTable maxsTable = otfFont.GetFontTable(OtfTableTag.Maxp) as OtfMaxpTable;
							newTable = OtfPostTable.Read(otfStream, length, maxsTable.NumGlyphs);
							otfFont.PostTable = newTable as OtfPostTable;
							break;
						case OtfTableTag.Prep:
							newTable = OtfTable.Read(otfStream, length);
							break;
						case OtfTableTag.Svg:
							newTable = QueueResolver.Read(otfStream, length);
							break;
					}

					// A tag with no case here leaves newTable null, and that table is not stored.
					if (newTable != null)
					{
						otfStream.Position = position;
						// The raw copy is cut to the bytes left in the stream. For example, with
						// position 1000, stream length 1200 and length 500, the copy is 200 bytes.
						long available = Math.Max(0L, otfStream.Length - position);
						var data = new byte[Math.Min(length, available)];
						int readBytes = otfStream.Read(data, 0, data.Length);
						newTable.TableData = data;
						otfFont.Tables[tableTags[i]] = newTable;
					}
				}
			}

			// If there is no usable cmap but a post table exists, a Unicode map is built from the
			// PostScript glyph names.
			if ((otfFont.CmapTable == null || (otfFont.CmapTable.EncodingRecords == null ||
			                                   otfFont.CmapTable.EncodingRecords.Length == 0)) &&
			    otfFont.PostTable != null)
			{
				var map = new OtfEncodingRecordTable();

				// use the ps names to build a faked unicode cmap
				OtfPostTable post = otfFont.PostTable;
				for (int i = 0; i < post.GlyphNames.Length; ++i)
				{
					if (post.GlyphNames[i] != null)
					{
						int unicode = PDFAdobeGlyphList.LookupGlyphCode(post.GlyphNames[i]);
						// A result of zero means the name is not in the glyph list and is skipped.
						// When two glyphs map to the same code, the later glyph index wins.
						if (unicode != 0) map.EncodingMap[unicode] = i;
					}
				}

				// The cmap is only replaced when at least one name resolved; otherwise it stays as
				// it was, which may be null.
				if (map.EncodingMap.Count > 0)
				{
					otfFont.CmapTable = new OtfCmapTable();
					otfFont.CmapTable.EncodingRecords = new OtfEncodingRecordTable[1];
					otfFont.CmapTable.EncodingRecords[0] = map;
				}
			}
		}

		internal static Stream ClearEditor(string name, int id)
		{
			return null;
		}
	}
}
