using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
	/// <summary>
	/// Represents parser for OpenType fonts with <see cref="Stream"/> as a resource.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class OtfStreamParser : OtfParser
	{
		private int fontIndex;

		private System.Collections.Generic.Dictionary<int, OtfStreamParser.TableRecord> tableDirectory;

		internal OtfStreamParser(Stream stream)
			: this(stream, 0, OtfParser.activeManager)
		{
		}

		internal OtfStreamParser(Stream stream, int fontIndex)
			: this(stream, fontIndex, OtfParser.activeManager)
		{
		}

		/// <summary>
		/// Constructs the object with previously opened font stream.
		/// </summary>
		/// <param name="otfStream">Stream containing the whole font program.</param>
		/// <param name="fontIndex">In case of OTF collection, an integer value
		///  specifying which font to parse. (In fonts other than OTF Collection 
		///  fonts, only a single option is possible: index 0.)</param>
		/// <param name="tableTags">Specifies which tables, and which order,
		///  the parser will load from the font.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public OtfStreamParser(Stream otfStream, int fontIndex, params int[] tableTags)
			: base(tableTags)
		{
			this.otfStream = otfStream;
			this.fontIndex = fontIndex;
			tableDirectory = new System.Collections.Generic.Dictionary<int, OtfStreamParser.TableRecord>();
		}

		internal override void ResolvePartition(FontShapingOptions options)
		{
			bool isValid = true;
			uint otfTag = OtfTable.SaveFunction(otfStream, ref isValid);

			// handle otf ttc
			if (otfTag == 0x74746366)
			{
				OtfTable.SaveFunction(otfStream, ref isValid);
				uint numFonts = OtfTable.SaveFunction(otfStream, ref isValid);
				// fontIndex is checked before the offsets array is allocated, so an out-of-range
				// index never causes a seek.
				if (this.fontIndex < 0 || this.fontIndex >= numFonts)
					throw new ArgumentOutOfRangeException("fontIndex", "Font index cannot be less than zero or greater than " +
					                                                   "number of fonts in the collection.");
				
				var offsets = new uint[numFonts];
				for (int i = 0; i < numFonts; i++)
					offsets[i] = OtfTable.SaveFunction(otfStream, ref isValid);

				// The tag is read again at the chosen font's offset, so the single-font check
				// below applies to that font.
				otfStream.Seek(offsets[this.fontIndex], SeekOrigin.Begin);
				otfTag = OtfTable.SaveFunction(otfStream, ref isValid);
			}

			// A high word of 1 accepts version 0x00010000. Any other tag marks the stream invalid,
			// and no tables are loaded.
			if ((otfTag >> 16) == 1 || otfTag == 0x74727565 || otfTag == 0x4F54544F)
			{
				ushort numTables = OtfTable.QuoteComponent(otfStream, ref isValid);
				// ignore searchRange (uint16)
				OtfTable.QuoteComponent(otfStream, ref isValid);
				// ignore entrySelector (uint16)
				OtfTable.QuoteComponent(otfStream, ref isValid);
				// ignore rangeShift (uint16)
				OtfTable.QuoteComponent(otfStream, ref isValid);

				int tagIndex = 0;

				// With no caller order, the array has numTables slots. Head, Maxp and Hhea go
				// first so that dependent readers find them. This assumes at least three tables.
				if (tableTags == null)
				{
					tableTags = new int[numTables];
					tableTags[0] = OtfTableTag.Head;
					tableTags[1] = OtfTableTag.Maxp;
					tableTags[2] = OtfTableTag.Hhea;
					tagIndex = 3;
				}

				for (int i = 0; i < numTables; i++)
				{
					var entry = new TableRecord();
					// 4-byte table name
					entry.tag = (int) OtfTable.SaveFunction(otfStream, ref isValid);
					// 4-byte checksum
					entry.checksum = OtfTable.SaveFunction(otfStream, ref isValid);
					// 4-byte offset
					entry.offset = OtfTable.SaveFunction(otfStream, ref isValid);
					// 4-byte length
					entry.length = OtfTable.SaveFunction(otfStream, ref isValid);

					// Store tags in the dictionary for easy and quick look-up
					tableDirectory[entry.tag] = entry;
					// tagIndex is only nonzero when the order is being built here, so a list
					// supplied by the caller is never changed. A duplicate tag overwrites the
					// earlier directory entry.
					if (tagIndex > 0)
						if ((entry.tag != OtfTableTag.Head) &&
						    (entry.tag != OtfTableTag.Hhea) &&
						    (entry.tag != OtfTableTag.Maxp))
						{
							tableTags[tagIndex] = entry.tag;
							tagIndex++;
						}
				}
			}
			else
				isValid = false;

			if (isValid) ResolveDisk(options);

			// Runs even when reading failed. Only tables that were actually loaded get their
			// directory checksum.
			foreach (System.Collections.Generic.KeyValuePair<int, TableRecord> entry in tableDirectory)
			{
				if (otfFont.Tables.ContainsKey(entry.Key))
					otfFont.Tables[entry.Key].Show = entry.Value.checksum;
			}
		}

		protected override uint PrepareOtfTableRead(int tableTag)
		{
			// Throws if the tag is absent; callers check IsOtfTableAvailable first.
			TableRecord entry = tableDirectory[tableTag];

			otfStream.Seek(entry.offset, SeekOrigin.Begin);

			return entry.length;
		}

		protected override bool IsOtfTableAvailable(int tableTag)
		{
			return tableDirectory.ContainsKey(tableTag);
		}

		private class TableRecord
		{
			internal int tag;
			internal uint checksum;
			internal uint offset;
			internal uint length;

			internal string TagName
			{
				get
				{
					// Unpacks the four tag bytes most significant first. For example, 0x41424344
					// gives "ABCD".
					int value = tag;
					return string.Format("{0}{1}{2}{3}", (char)((value >> 24) & 0xFF),
						(char)((value >> 16) & 0xFF), (char)((value >> 8) & 0xFF), (char)(value & 0xFF));
				}
			}

			public virtual string Describe()
			{
				return string.Format(CultureInfo.InvariantCulture, "{0}; Tag: {1}; Offset: {2}; Length: {3}",
					TagName, tag, offset, length);
			}
		}
	}
}
