/*
 * Reads the table directory of a TrueType or OpenType stream into EnableConfig, keyed by table
 * tag. For a collection, it reads the one font selected by ProcessGroup. ReduceMenu, an override
 * of the Queue base, does the reading, and UncheckBuilder looks tables up afterwards. The font
 * index is used only inside ReduceMenu, so it must be set before that runs.
 */
using System;
using System.IO;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueType;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Used for reading the table directory of TrueType/OpenType font files and collections.
	/// </summary>
	internal class OutlineResolver : Queue
	{

		#region members
		private int fontIndex = 0;
		#endregion

		#region contructor/destructor
		internal OutlineResolver(Stream stream)
		{
			firstWrapper = stream;
		}
		#endregion

		#region methods
		protected override void ReduceMenu()
		{

			bool ret = true;
			if (firstWrapper != null)
			{
				containerSet = new BinaryReader(firstWrapper);

				uint TAG_TRUE = 0x74727565; //'t','r','u','e'
				uint TAG_OTTO = 0x4F54544F; //'O','T','T','O'
				uint TAG_TTCF = 0x74746366; //'t','t','c','f'
				uint TAG = TogglePath(containerSet);

				// A collection gives a font count and then one offset per font. The code seeks to
				// the chosen font's offset and reads that font's own tag, so the steps below treat
				// both cases the same way.
				if (TAG == TAG_TTCF) //See TTC header http://www.microsoft.com/typography/otspec/ttch.htm
				{
					TogglePath(containerSet); //Jump over version (used for ttch tag)

					uint ttcount = (uint)TogglePath(containerSet); //table count
					// An out-of-range index, such as 2 in a collection of 2 fonts, throws before
					// any offsets are read.
					if ((fontIndex < 0) || (fontIndex >= ttcount))
					{
						throw new ArgumentOutOfRangeException("index", "Font index not found in TTF file");
					}
					uint[] offset = new uint[ttcount];
					//Offset table of the fonts in the collection
					for (int i = 0; i < ttcount; i++)
						offset[i] = (uint)TogglePath(containerSet);

					long pos = containerSet.BaseStream.Seek(offset[fontIndex], SeekOrigin.Begin);
					TAG = (uint)TogglePath(containerSet);
				}
				activeSyncObject = new OffsetTable();
				// Version 0x00010000 divided by 65536 is 1; that value or one of the two tags is
				// accepted. Anything else sets ret to false, which skips DetachIcon and keeps
				// containerSet.
				activeSyncObject.SfntVersion = (float)TAG / 65536;
				if ((activeSyncObject.SfntVersion == 1) || (TAG == TAG_TRUE) || (TAG == TAG_OTTO))
				{
					activeSyncObject.NumTables = AttachStub(containerSet);
					activeSyncObject.SearchRange = AttachStub(containerSet);
					activeSyncObject.EntryRange = AttachStub(containerSet);
					activeSyncObject.RangeShift = AttachStub(containerSet);
					address = new Dictionary<string, DirectoryEntry>();
					for (int i = 0; i < activeSyncObject.NumTables; i++)
					{
						DirectoryEntry entry = new DirectoryEntry();
						entry.Tag = (uint)TogglePath(containerSet);
						entry.CheckSum = (uint)TogglePath(containerSet);
						entry.Offset = (uint)TogglePath(containerSet);
						entry.Length = (uint)TogglePath(containerSet);
						// Entries are keyed by tag name, so if a tag repeats only its last entry
						// is kept.
						EnableConfig[entry.TagName] = entry;
					}
				}
				else
				{
					ret = false;
				}
			}

			// A null stream also reaches this point, so DetachIcon runs even when nothing was
			// read.
			if (ret)
			{
				DetachIcon();
				containerSet = null;
			}
		}

		protected override DirectoryEntry UncheckBuilder(string tagName)
		{
			DirectoryEntry dirEntry = null;
			if (EnableConfig.ContainsKey(tagName))
			{
				dirEntry = EnableConfig[tagName];
			}
			// Null when the table is absent.
			return dirEntry;
		}
		#endregion
		#region properties

		internal int ProcessGroup
		{
			get
			{
				return fontIndex;
			}
			set
			{
				fontIndex = value;
			}
		}

		#endregion

	}
}
