/*
 * Reads a font's table directory from a Stream supplied by the caller. LoadTables checks the
 * leading version value, moves to one member when the stream is a collection, and records each
 * directory entry under its tag name before running the inherited ReadTables. GetTable answers
 * only from that directory. SetFontIndex must be called before LoadTables to choose a collection
 * member; the index defaults to 0.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace FontParsing
{
	internal class StreamFontTableLoader : FontTableLoader
	{
		private int fontIndex;

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFontIndex(int index)
		{
			this.fontIndex = index;
		}

		internal StreamFontTableLoader(Stream stream)
		{
			this.stream = stream;
		}

		protected override void LoadTables()
		{
			bool isValid = true;
			if (this.stream != null)
			{
				this.reader = new BinaryReader(this.stream);
				uint trueTag = 1953658213u;
				uint openTypeTag = 1330926671u;
				uint version = this.ReadUInt32(this.reader);
				bool isCollection = version == 1953784678u;
				if (isCollection)
				{
					// In a collection, this value is skipped; then come the font count and one
					// 32-bit offset per font, and the real version is read at the chosen offset.
					this.ReadUInt32(this.reader);
					uint fontCount = this.ReadUInt32(this.reader);
					bool indexInRange = this.fontIndex >= 0 && this.fontIndex < (long)((ulong)fontCount);
					if (indexInRange)
					{
						uint[] offsets = new uint[fontCount];
						for (int i = 0; i < (int)fontCount; i++)
						{
							offsets[i] = this.ReadUInt32(this.reader);
						}
						this.reader.BaseStream.Seek((long)((ulong)offsets[this.fontIndex]), SeekOrigin.Begin);
						version = this.ReadUInt32(this.reader);
					}
					else
					{
						throw new ArgumentOutOfRangeException("fontIndex", "Font index cannot be less than zero or greater than number of fonts in the collection.");
					}
				}
				this.header = new FontFileHeader();
				// Dividing by 65536 turns the 32-bit value into a version number: 65536 gives 1.0.
				this.header.Version = version / 65536f;
				bool unknownVersion = this.header.Version != 1.0 && version != trueTag;
				// An unrecognised version leaves isValid false, so no directory is built,
				// ReadTables is skipped and no exception is raised.
				if (unknownVersion)
				{
					bool notOpenType = version != openTypeTag;
					if (notOpenType)
					{
						isValid = false;
					}
				}
				if (isValid)
				{
					this.header.NumTables = this.ReadUInt16(this.reader);
					this.header.SearchRange = this.ReadUInt16(this.reader);
					this.header.EntrySelector = this.ReadUInt16(this.reader);
					this.header.RangeShift = this.ReadUInt16(this.reader);
					this.tableDirectory = new Dictionary<string, FontTable>();
					// Each entry is four 32-bit values; if a tag name repeats, the later entry
					// overwrites the earlier one.
					for (int j = 0; j < this.header.NumTables; j++)
					{
						FontTable table = new FontTable();
						table.Tag = this.ReadUInt32(this.reader);
						table.Checksum = this.ReadUInt32(this.reader);
						table.Offset = this.ReadUInt32(this.reader);
						table.Length = this.ReadUInt32(this.reader);
						this.GetTableDirectory()[table.GetTagName()] = table;
					}
				}
			}
			if (isValid)
			{
				this.ReadTables();
				this.reader = null;
			}
		}

		/// <summary>
		/// Returns null for a name that is not in the directory, without reading anything.
		/// </summary>
		protected override FontTable GetTable(string tableName)
		{
			FontTable result = null;
			bool found = this.GetTableDirectory().ContainsKey(tableName);
			if (found)
			{
				result = this.GetTableDirectory()[tableName];
			}
			return result;
		}
	}
}
