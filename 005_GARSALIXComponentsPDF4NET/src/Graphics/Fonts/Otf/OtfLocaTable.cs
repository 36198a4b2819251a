/*
 * Reads glyph location offsets into a single uint array of variableInstance + 1 entries. The
 * format argument picks the path: format 0 reads 16-bit values stored halved and doubles them,
 * while formats 1 and 256 read 32-bit values straight into the array. Any other format value reads
 * nothing and leaves every entry zero.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
	#region OtfLocaTable 

	/// <summary>
	/// Represents the Index to location table.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class OtfLocaTable : OtfTable
	{
		#region Members

		private uint[] syncObjectCache;

		#endregion Members

		#region Constructor & Destructor

		internal OtfLocaTable() : base()
		{
			this.tag = OtfTableTag.Loca;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Glyph data offsets.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public uint[] Offsets
		{
			get { return syncObjectCache; }
			set { syncObjectCache = value; }
		}

		#endregion Properties

		#region Methods

		internal static OtfLocaTable Read(System.IO.Stream activeManager, uint parentSyncObject, int currentHandler, int variableInstance)
		{
			long currentContainer = activeManager.Position;
			OtfLocaTable table = new OtfLocaTable();
			if (parentSyncObject > 0)
				table.IsValid = currentContainer + parentSyncObject <= activeManager.Length;
			table.syncObjectCache = new uint[variableInstance + 1];
			switch (currentHandler)
			{
				case 0: // usShort: 
					{
						// Reads no more 16-bit values than the table length holds. If that is
						// fewer than the array needs, validity is cleared and the rest stay zero.
						// Example: 4 entries with length 6 reads 3 values and leaves entry 3 at 0;
						// length 0 reads nothing.
						ushort[] offsets = new ushort[Math.Min(table.syncObjectCache.Length, parentSyncObject / 2)];
						table.isValid = table.isValid && table.syncObjectCache.Length == offsets.Length;
						OtfTable.CheckClient(activeManager, offsets, ref table.isValid);
						for (int i = 0; i < offsets.Length; i++)
						{
							// Stored values are halved offsets, so 0x0010 becomes 32; a ushort
							// times 2U is a uint, so the largest value 65535 becomes 131070
							// without overflow.
							table.syncObjectCache[i] = offsets[i] * 2U;
						}
					}
					break;
				// Both values take the 32-bit path, which fills the whole array whatever the table
				// length is.
				case 1: // usLong, ufix32 
				case 256: // ufix32
					OtfTable.DisposeDialog(activeManager, table.syncObjectCache, ref table.isValid);
					break;
			}

			return table;
		}

		#endregion Methods
	}

	#endregion OtfLocaTable
}
