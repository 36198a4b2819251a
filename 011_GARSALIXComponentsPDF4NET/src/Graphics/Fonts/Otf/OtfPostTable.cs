/*
 * Reads a font's 'post' table from a stream into an object that holds its header values and one
 * name per glyph. Parse notes where the table starts, checks that the declared length fits in the
 * stream, and then reads the nine header values in a fixed order. Each read goes through an
 * OtfTable helper that gets the table's validity flag by reference. The version value then picks
 * how GlyphNames is filled: from the built-in name table alone, from an index per glyph plus
 * strings that follow the indexes, or from a value per glyph added to the glyph's own index. Any
 * glyph that gets no name keeps an empty string, and the properties get and set the fields without
 * checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class OtfPostTable : OtfTable
	{
		/// <summary>
		/// Parse fills version through maxMemType1 from consecutive positions in the stream, one
		/// read after another, so reordering those reads would move every later value into the
		/// wrong field.
		/// </summary>
		private uint version;
		private double italicAngle;
		private short underlinePosition;
		private short underlineThickness;
		private uint isFixedPitch;
		private uint minMemType42;
		private uint maxMemType42;
		private uint minMemType1;
		private uint maxMemType1;
		private ushort numberOfGlyphs;
		private ushort[] glyphNameIndex;
		/// <summary>
		/// Indexed by glyph id; Parse gives it exactly as many slots as the glyph count it is
		/// passed.
		/// </summary>
		private string[] glyphNames;
		/// <summary>
		/// Built-in table of 258 names, indexed 0 through 257, each produced once at type
		/// initialization by TreeNodeStack.SortEmulator from an integer key; every branch of Parse
		/// clamps or range-checks its index so it never reaches past 257.
		/// </summary>
		private static string[] CGlyphName = new string[]
		{
			TreeNodeStack.SortEmulator(86656),
			TreeNodeStack.SortEmulator(86671),
			TreeNodeStack.SortEmulator(86682),
			TreeNodeStack.SortEmulator(86715),
			TreeNodeStack.SortEmulator(86726),
			TreeNodeStack.SortEmulator(86739),
			TreeNodeStack.SortEmulator(86756),
			TreeNodeStack.SortEmulator(86777),
			TreeNodeStack.SortEmulator(86790),
			TreeNodeStack.SortEmulator(86805),
			TreeNodeStack.SortEmulator(86824),
			TreeNodeStack.SortEmulator(86847),
			TreeNodeStack.SortEmulator(86866),
			TreeNodeStack.SortEmulator(86887),
			TreeNodeStack.SortEmulator(86904),
			TreeNodeStack.SortEmulator(86913),
			TreeNodeStack.SortEmulator(86924),
			TreeNodeStack.SortEmulator(86937),
			TreeNodeStack.SortEmulator(86950),
			TreeNodeStack.SortEmulator(86961),
			TreeNodeStack.SortEmulator(86970),
			TreeNodeStack.SortEmulator(86977),
			TreeNodeStack.SortEmulator(86984),
			TreeNodeStack.SortEmulator(86995),
			TreeNodeStack.SortEmulator(87004),
			TreeNodeStack.SortEmulator(87013),
			TreeNodeStack.SortEmulator(87020),
			TreeNodeStack.SortEmulator(87031),
			TreeNodeStack.SortEmulator(87042),
			TreeNodeStack.SortEmulator(87051),
			TreeNodeStack.SortEmulator(87062),
			TreeNodeStack.SortEmulator(87081),
			TreeNodeStack.SortEmulator(87090),
			TreeNodeStack.SortEmulator(87101),
			TreeNodeStack.SortEmulator(87116),
			TreeNodeStack.SortEmulator(87133),
			TreeNodeStack.SortEmulator(14188),
			TreeNodeStack.SortEmulator(12053),
			TreeNodeStack.SortEmulator(31891),
			TreeNodeStack.SortEmulator(87138),
			TreeNodeStack.SortEmulator(87141),
			TreeNodeStack.SortEmulator(86122),
			TreeNodeStack.SortEmulator(34616),
			TreeNodeStack.SortEmulator(30317),
			TreeNodeStack.SortEmulator(87144),
			TreeNodeStack.SortEmulator(86146),
			TreeNodeStack.SortEmulator(33977),
			TreeNodeStack.SortEmulator(30308),
			TreeNodeStack.SortEmulator(30311),
			TreeNodeStack.SortEmulator(34096),
			TreeNodeStack.SortEmulator(87147),
			TreeNodeStack.SortEmulator(87150),
			TreeNodeStack.SortEmulator(30314),
			TreeNodeStack.SortEmulator(87153),
			TreeNodeStack.SortEmulator(86186),
			TreeNodeStack.SortEmulator(87156),
			TreeNodeStack.SortEmulator(14191),
			TreeNodeStack.SortEmulator(87159),
			TreeNodeStack.SortEmulator(86260),
			TreeNodeStack.SortEmulator(22857),
			TreeNodeStack.SortEmulator(33974),
			TreeNodeStack.SortEmulator(87162),
			TreeNodeStack.SortEmulator(87165),
			TreeNodeStack.SortEmulator(87188),
			TreeNodeStack.SortEmulator(87207),
			TreeNodeStack.SortEmulator(87232),
			TreeNodeStack.SortEmulator(87255),
			TreeNodeStack.SortEmulator(87276),
			TreeNodeStack.SortEmulator(87287),
			TreeNodeStack.SortEmulator(86022),
			TreeNodeStack.SortEmulator(86064),
			TreeNodeStack.SortEmulator(81615),
			TreeNodeStack.SortEmulator(87290),
			TreeNodeStack.SortEmulator(86119),
			TreeNodeStack.SortEmulator(81150),
			TreeNodeStack.SortEmulator(86135),
			TreeNodeStack.SortEmulator(73298),
			TreeNodeStack.SortEmulator(86143),
			TreeNodeStack.SortEmulator(86149),
			TreeNodeStack.SortEmulator(86152),
			TreeNodeStack.SortEmulator(73301),
			TreeNodeStack.SortEmulator(86160),
			TreeNodeStack.SortEmulator(87293),
			TreeNodeStack.SortEmulator(87296),
			TreeNodeStack.SortEmulator(86163),
			TreeNodeStack.SortEmulator(81538),
			TreeNodeStack.SortEmulator(73209),
			TreeNodeStack.SortEmulator(87299),
			TreeNodeStack.SortEmulator(87302),
			TreeNodeStack.SortEmulator(86254),
			TreeNodeStack.SortEmulator(86257),
			TreeNodeStack.SortEmulator(81490),
			TreeNodeStack.SortEmulator(81493),
			TreeNodeStack.SortEmulator(87305),
			TreeNodeStack.SortEmulator(87308),
			TreeNodeStack.SortEmulator(87327),
			TreeNodeStack.SortEmulator(87334),
			TreeNodeStack.SortEmulator(87355),
			TreeNodeStack.SortEmulator(87376),
			TreeNodeStack.SortEmulator(87395),
			TreeNodeStack.SortEmulator(87406),
			TreeNodeStack.SortEmulator(87423),
			TreeNodeStack.SortEmulator(87436),
			TreeNodeStack.SortEmulator(87449),
			TreeNodeStack.SortEmulator(87468),
			TreeNodeStack.SortEmulator(87487),
			TreeNodeStack.SortEmulator(87500),
			TreeNodeStack.SortEmulator(87513),
			TreeNodeStack.SortEmulator(87536),
			TreeNodeStack.SortEmulator(87555),
			TreeNodeStack.SortEmulator(87568),
			TreeNodeStack.SortEmulator(87579),
			TreeNodeStack.SortEmulator(87596),
			TreeNodeStack.SortEmulator(87609),
			TreeNodeStack.SortEmulator(87622),
			TreeNodeStack.SortEmulator(87645),
			TreeNodeStack.SortEmulator(87664),
			TreeNodeStack.SortEmulator(87677),
			TreeNodeStack.SortEmulator(87690),
			TreeNodeStack.SortEmulator(87713),
			TreeNodeStack.SortEmulator(87732),
			TreeNodeStack.SortEmulator(87745),
			TreeNodeStack.SortEmulator(87758),
			TreeNodeStack.SortEmulator(87771),
			TreeNodeStack.SortEmulator(87794),
			TreeNodeStack.SortEmulator(87813),
			TreeNodeStack.SortEmulator(87826),
			TreeNodeStack.SortEmulator(87839),
			TreeNodeStack.SortEmulator(87852),
			TreeNodeStack.SortEmulator(87875),
			TreeNodeStack.SortEmulator(87894),
			TreeNodeStack.SortEmulator(87907),
			TreeNodeStack.SortEmulator(87920),
			TreeNodeStack.SortEmulator(87929),
			TreeNodeStack.SortEmulator(87946),
			TreeNodeStack.SortEmulator(87961),
			TreeNodeStack.SortEmulator(87974),
			TreeNodeStack.SortEmulator(87993),
			TreeNodeStack.SortEmulator(88014),
			TreeNodeStack.SortEmulator(88035),
			TreeNodeStack.SortEmulator(88054),
			TreeNodeStack.SortEmulator(88073),
			TreeNodeStack.SortEmulator(88084),
			TreeNodeStack.SortEmulator(88101),
			TreeNodeStack.SortEmulator(88118),
			TreeNodeStack.SortEmulator(88123),
			TreeNodeStack.SortEmulator(88136),
			TreeNodeStack.SortEmulator(88153),
			TreeNodeStack.SortEmulator(88172),
			TreeNodeStack.SortEmulator(88191),
			TreeNodeStack.SortEmulator(88216),
			TreeNodeStack.SortEmulator(88223),
			TreeNodeStack.SortEmulator(88228),
			TreeNodeStack.SortEmulator(88251),
			TreeNodeStack.SortEmulator(88270),
			TreeNodeStack.SortEmulator(88285),
			TreeNodeStack.SortEmulator(88290),
			TreeNodeStack.SortEmulator(88307),
			TreeNodeStack.SortEmulator(88330),
			TreeNodeStack.SortEmulator(88355),
			TreeNodeStack.SortEmulator(88366),
			TreeNodeStack.SortEmulator(88371),
			TreeNodeStack.SortEmulator(88384),
			TreeNodeStack.SortEmulator(88409),
			TreeNodeStack.SortEmulator(88430),
			TreeNodeStack.SortEmulator(88451),
			TreeNodeStack.SortEmulator(88466),
			TreeNodeStack.SortEmulator(88479),
			TreeNodeStack.SortEmulator(88502),
			TreeNodeStack.SortEmulator(88513),
			TreeNodeStack.SortEmulator(88540),
			TreeNodeStack.SortEmulator(88569),
			TreeNodeStack.SortEmulator(88586),
			TreeNodeStack.SortEmulator(88619),
			TreeNodeStack.SortEmulator(88632),
			TreeNodeStack.SortEmulator(88645),
			TreeNodeStack.SortEmulator(88658),
			TreeNodeStack.SortEmulator(88663),
			TreeNodeStack.SortEmulator(88668),
			TreeNodeStack.SortEmulator(88681),
			TreeNodeStack.SortEmulator(88694),
			TreeNodeStack.SortEmulator(88719),
			TreeNodeStack.SortEmulator(88746),
			TreeNodeStack.SortEmulator(88765),
			TreeNodeStack.SortEmulator(88786),
			TreeNodeStack.SortEmulator(88799),
			TreeNodeStack.SortEmulator(88814),
			TreeNodeStack.SortEmulator(88833),
			TreeNodeStack.SortEmulator(88852),
			TreeNodeStack.SortEmulator(88869),
			TreeNodeStack.SortEmulator(88886),
			TreeNodeStack.SortEmulator(88913),
			TreeNodeStack.SortEmulator(88942),
			TreeNodeStack.SortEmulator(88947),
			TreeNodeStack.SortEmulator(88952),
			TreeNodeStack.SortEmulator(88971),
			TreeNodeStack.SortEmulator(89000),
			TreeNodeStack.SortEmulator(89029),
			TreeNodeStack.SortEmulator(89054),
			TreeNodeStack.SortEmulator(89077),
			TreeNodeStack.SortEmulator(89100),
			TreeNodeStack.SortEmulator(89123),
			TreeNodeStack.SortEmulator(89136),
			TreeNodeStack.SortEmulator(89155),
			TreeNodeStack.SortEmulator(89168),
			TreeNodeStack.SortEmulator(89181),
			TreeNodeStack.SortEmulator(89204),
			TreeNodeStack.SortEmulator(89223),
			TreeNodeStack.SortEmulator(89236),
			TreeNodeStack.SortEmulator(89249),
			TreeNodeStack.SortEmulator(89272),
			TreeNodeStack.SortEmulator(89283),
			TreeNodeStack.SortEmulator(89296),
			TreeNodeStack.SortEmulator(89309),
			TreeNodeStack.SortEmulator(89332),
			TreeNodeStack.SortEmulator(89345),
			TreeNodeStack.SortEmulator(89362),
			TreeNodeStack.SortEmulator(89383),
			TreeNodeStack.SortEmulator(89394),
			TreeNodeStack.SortEmulator(89407),
			TreeNodeStack.SortEmulator(89418),
			TreeNodeStack.SortEmulator(89437),
			TreeNodeStack.SortEmulator(89446),
			TreeNodeStack.SortEmulator(89461),
			TreeNodeStack.SortEmulator(89486),
			TreeNodeStack.SortEmulator(89499),
			TreeNodeStack.SortEmulator(89510),
			TreeNodeStack.SortEmulator(89523),
			TreeNodeStack.SortEmulator(89536),
			TreeNodeStack.SortEmulator(89549),
			TreeNodeStack.SortEmulator(89562),
			TreeNodeStack.SortEmulator(89575),
			TreeNodeStack.SortEmulator(89588),
			TreeNodeStack.SortEmulator(89607),
			TreeNodeStack.SortEmulator(89614),
			TreeNodeStack.SortEmulator(89621),
			TreeNodeStack.SortEmulator(89634),
			TreeNodeStack.SortEmulator(89647),
			TreeNodeStack.SortEmulator(89658),
			TreeNodeStack.SortEmulator(89669),
			TreeNodeStack.SortEmulator(89680),
			TreeNodeStack.SortEmulator(89697),
			TreeNodeStack.SortEmulator(89720),
			TreeNodeStack.SortEmulator(89743),
			TreeNodeStack.SortEmulator(89770),
			TreeNodeStack.SortEmulator(89785),
			TreeNodeStack.SortEmulator(89806),
			TreeNodeStack.SortEmulator(89833),
			TreeNodeStack.SortEmulator(89844),
			TreeNodeStack.SortEmulator(89857),
			TreeNodeStack.SortEmulator(89870),
			TreeNodeStack.SortEmulator(89891),
			TreeNodeStack.SortEmulator(89908),
			TreeNodeStack.SortEmulator(89925),
			TreeNodeStack.SortEmulator(89938),
			TreeNodeStack.SortEmulator(89951),
			TreeNodeStack.SortEmulator(89964),
			TreeNodeStack.SortEmulator(89977)
		};
		internal uint Version
		{
			get
			{
				return this.version;
			}
			set
			{
				this.version = value;
			}
		}
		internal double ItalicAngle
		{
			get
			{
				return this.italicAngle;
			}
			set
			{
				this.italicAngle = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public short UnderlinePosition
		{
			get
			{
				return this.underlinePosition;
			}
			set
			{
				this.underlinePosition = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public short UnderlineThickness
		{
			get
			{
				return this.underlineThickness;
			}
			set
			{
				this.underlineThickness = value;
			}
		}
		internal uint IsFixedPitch
		{
			get
			{
				return this.isFixedPitch;
			}
			set
			{
				this.isFixedPitch = value;
			}
		}
		internal uint MinMemType42
		{
			get
			{
				return this.minMemType42;
			}
			set
			{
				this.minMemType42 = value;
			}
		}
		internal uint MaxMemType42
		{
			get
			{
				return this.maxMemType42;
			}
			set
			{
				this.maxMemType42 = value;
			}
		}
		internal uint MinMemType1
		{
			get
			{
				return this.minMemType1;
			}
			set
			{
				this.minMemType1 = value;
			}
		}
		internal uint MaxMemType1
		{
			get
			{
				return this.maxMemType1;
			}
			set
			{
				this.maxMemType1 = value;
			}
		}
		internal ushort NumberOfGlyphs
		{
			get
			{
				return this.numberOfGlyphs;
			}
			set
			{
				this.numberOfGlyphs = value;
			}
		}
		internal ushort[] GlyphNameIndex
		{
			get
			{
				return this.glyphNameIndex;
			}
			set
			{
				this.glyphNameIndex = value;
			}
		}
		/// <summary>
		/// After Parse, no entry is null: glyphs that get no name hold an empty string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GlyphNames
		{
			get
			{
				return this.glyphNames;
			}
			set
			{
				this.glyphNames = value;
			}
		}
		/// <summary>
		/// Only sets the tag; the other fields are filled by Parse, so a table built here directly
		/// keeps zero values and a null GlyphNames.
		/// </summary>
		internal OtfPostTable()
		{
			this.tag = 1886352244u;
		}
		/// <summary>
		/// Expects inStream to sit at the first byte of the table. entryLength is the declared byte
		/// length and totalNumGlyphs sets the size of the name array. The table is returned even
		/// when its validity flag ends up false, so callers must check it.
		/// </summary>
		internal static OtfPostTable Parse(Stream inStream, uint entryLength, int totalNumGlyphs)
		{
			// Taken before any read so that the length check measures from the start of the table.
			long position = inStream.Position;
			OtfPostTable otfPostTable = new OtfPostTable();
			// A zero length skips the check and leaves IsValid as the base class set it. Example:
			// start 1000, length 200 and a stream of 1150 bytes give 1200 > 1150, so the table is
			// marked invalid.
			if (entryLength > 0u)
			{
				otfPostTable.IsValid = (position + (long)((ulong)entryLength) <= inStream.Length);
			}
			// Every read helper gets isValid by reference, so a read that clears it is seen by
			// every read after it.
			otfPostTable.version = OtfTable.DeployPackage(inStream, ref otfPostTable.isValid);
			otfPostTable.italicAngle = OtfTable.ReplaceVector(inStream, ref otfPostTable.isValid);
			otfPostTable.underlinePosition = OtfTable.SplitClient(inStream, ref otfPostTable.isValid);
			otfPostTable.underlineThickness = OtfTable.SplitClient(inStream, ref otfPostTable.isValid);
			otfPostTable.isFixedPitch = OtfTable.DeployPackage(inStream, ref otfPostTable.isValid);
			otfPostTable.minMemType42 = OtfTable.DeployPackage(inStream, ref otfPostTable.isValid);
			otfPostTable.maxMemType42 = OtfTable.DeployPackage(inStream, ref otfPostTable.isValid);
			otfPostTable.minMemType1 = OtfTable.DeployPackage(inStream, ref otfPostTable.isValid);
			otfPostTable.maxMemType1 = OtfTable.DeployPackage(inStream, ref otfPostTable.isValid);
			// Sized from the caller's glyph count and not from the table, so every index below
			// totalNumGlyphs can be written without a bounds check.
			otfPostTable.GlyphNames = new string[totalNumGlyphs];
			int i;
			for (i = 0; i < otfPostTable.GlyphNames.Length; i++)
			{
				otfPostTable.GlyphNames[i] = "";
			}
			int num = 0;
			// Version 0x00010000 has no data for each glyph; glyph i simply takes built-in name i.
			// Example: with 300 glyphs, glyphs 0 to 257 get names and 258 to 299 stay empty,
			// because only the local count is clamped and the array keeps its length.
			if (otfPostTable.version == 65536u)
			{
				if (totalNumGlyphs > 258)
				{
					totalNumGlyphs = 258;
				}
				for (int j = 0; j < totalNumGlyphs; j++)
				{
					otfPostTable.GlyphNames[j] = OtfPostTable.CGlyphName[j];
				}
			}
			else
			{
				// Version 0x00020000 stores a count, then one name index per glyph, then the extra
				// name strings.
				if (otfPostTable.version == 131072u)
				{
					num = OtfTable.LoadResource(inStream, ref otfPostTable.isValid);
					// The clamp keeps GlyphNames[i] in bounds when the table claims more glyphs
					// than the caller has.
					if (num > totalNumGlyphs)
					{
						num = totalNumGlyphs;
					}
					Dictionary<int, int> dictionary = new Dictionary<int, int>();
					for (i = 0; i < num; i++)
					{
						int num2 = OtfTable.LoadResource(inStream, ref otfPostTable.isValid);
						// Indexes 0 to 257 name the glyph straight from the built-in table;
						// negative values are ignored.
						if (num2 >= 0 && num2 <= 257)
						{
							otfPostTable.GlyphNames[i] = OtfPostTable.CGlyphName[num2];
						}
						// An index above 257 points at the (index − 258)th string after the index
						// list, so the dictionary maps that string number to the glyph. Example:
						// glyph 7 with index 260 is stored as 2 → 7 and later gets list[2]. When
						// two glyphs share an index, the later glyph replaces the entry, so only
						// it gets the name and the earlier one stays empty.
						if (num2 > 257)
						{
							dictionary[num2 - 258] = i;
						}
					}
					List<string> list = new List<string>();
					byte[] workBuffer = OtfTable.WorkBuffer;
					// Reads strings until the validity flag turns false; the loop has no other
					// exit, so it depends on a read clearing the flag at the end of the data. The
					// value from BuildLine is used as the byte count for ShowPartition, and those
					// bytes are decoded as ASCII. WorkBuffer is shared, so each string is copied
					// out before the next read overwrites the buffer.
					while (otfPostTable.isValid)
					{
						int num3 = OtfTable.BuildLine(inStream, ref otfPostTable.isValid);
						OtfTable.ShowPartition(inStream, workBuffer, 0, num3, ref otfPostTable.isValid);
						list.Add(Encoding.ASCII.GetString(workBuffer, 0, num3));
					}
					using (Dictionary<int, int>.Enumerator enumerator = dictionary.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							KeyValuePair<int, int> current = enumerator.Current;
							// A string number past the end of the list is skipped, and that glyph
							// keeps its empty name.
							if (current.Key < list.Count)
							{
								otfPostTable.glyphNames[current.Value] = list[current.Key];
							}
						}
					}
				}
				// Version 0x00025000 stores a count, then one value per glyph that is added to the
				// glyph's index to choose a built-in name. Example: glyph 3 with value 5 gives 8,
				// so it takes CGlyphName[8]. A sum of 0 or one outside 1 to 257 leaves the name
				// empty.
				if (otfPostTable.version == 151552u)
				{
					num = OtfTable.LoadResource(inStream, ref otfPostTable.isValid);
					if (num > totalNumGlyphs)
					{
						num = totalNumGlyphs;
					}
					for (i = 0; i < num; i++)
					{
						int num4 = OtfTable.BuildLine(inStream, ref otfPostTable.isValid) + i;
						if (num4 > 0 && num4 <= 257)
						{
							otfPostTable.GlyphNames[i] = OtfPostTable.CGlyphName[num4];
						}
					}
				}
			}
			// Fields read after the validity flag was cleared hold whatever the helpers returned,
			// so they are only meaningful when the table is still valid.
			return otfPostTable;
		}
	}
}
