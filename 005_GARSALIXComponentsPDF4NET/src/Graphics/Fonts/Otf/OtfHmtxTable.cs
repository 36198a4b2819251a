/*
 * Reads a run of horizontal metric records, each made of an unsigned advance width followed by a
 * signed side bearing. It keeps each width twice: raw in ClearStore and scaled to a 1000-unit em
 * in SortCondition. Read takes the record count and the scale divisor as parameters and fills both
 * arrays in one pass.
 */
using System.IO;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
	#region OtfHmtxTable

	/// <summary>
	/// Represents the Horizontal metrics table.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class OtfHmtxTable : OtfTable
	{
		#region Members

		private ushort[] managerEnabled;
		private ushort[] dataCache;

		#endregion Members

		#region Constructor & Destructor

		internal OtfHmtxTable() : base()
		{
			this.tag = OtfTableTag.Hmtx;
		}

		#endregion Constructor

		#region Properties

		internal ushort[] SortCondition
		{
			get { return managerEnabled; }
			set { managerEnabled = value; }
		}

		internal ushort[] ClearStore
		{
			get { return dataCache; }
			set { dataCache = value; }
		}

		#endregion Properties

		#region Methods

		internal static OtfHmtxTable Read(System.IO.Stream activeManager, uint parentSyncObject, int currentHandler, int variableInstance)
		{
			long currentContainer = activeManager.Position;
			OtfHmtxTable table = new OtfHmtxTable();
			if (parentSyncObject > 0)
				table.IsValid = currentContainer + parentSyncObject <= activeManager.Length;
			// Both arrays get exactly currentHandler entries; a count of 0 gives empty arrays and
			// no reads.
			table.managerEnabled = new ushort[currentHandler];
			table.dataCache = new ushort[currentHandler];
			for (int i = 0; i < currentHandler; i++)
			{
				ushort advWidth = table.dataCache[i] = QuoteComponent(activeManager, ref table.isValid);
				// Floating-point division, then +0.5 and a cast, rounds to the nearest unit.
				// Example: width 1026 with divisor 2048 gives 500.98 + 0.5, stored as 501.
				table.managerEnabled[i] = (ushort)(advWidth * 1000.0 / variableInstance + 0.5);
				short leftSideBearing = QuoteView(activeManager, ref table.isValid);
			}
			return table;
		}
		#endregion Methods
	}

	#endregion OtfHmtxTable
}
