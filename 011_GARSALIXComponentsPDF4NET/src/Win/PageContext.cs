/*
 * Reads a header, then two lists found at offsets from the start of the record: PageTable entries,
 * which go into a dictionary keyed by their AddForm value, and an array of ProjectTree entries.
 * The second seek returns to the record start plus its own offset, so the position reached after
 * the first list does not matter.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class PageContext : OtfTable
	{
		private ushort namesInstance;
		private Dictionary<ushort, PageTable> parentColor;
		private ProjectTree[] addressAvailable;

		internal PageContext()
			: base()
		{
			tag = 0x434F4C52;
			parentColor=new Dictionary<ushort,PageTable>();
		}

		internal Dictionary<ushort, PageTable> IncreaseVector
		{
			get { return parentColor; }
		}

		internal ProjectTree[] RemoveDockingPane
		{
			get 
			{
				return addressAvailable; 
			}
		}

		internal static PageContext SortDevice(Stream lastHandler, uint managerMap)
		{
			long offset = lastHandler.Position;

			PageContext ulValue = new PageContext();

			if (managerMap > 0)
			{
				ulValue.IsValid = (offset + managerMap) <= lastHandler.Length;
			}

			// The first ushort is stored but exposed by no property here. The two uint offsets are
			// relative to `offset`, the record start.
			ulValue.namesInstance = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			ushort axisCount= OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			uint tupleVariationDataOffset = OtfTable.DeployPackage(lastHandler, ref ulValue.isValid);
			uint axisValuesOffset = OtfTable.DeployPackage(lastHandler, ref ulValue.isValid);
			ushort cellsCount = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			long noUse = lastHandler.Seek(offset + tupleVariationDataOffset, SeekOrigin.Begin);

			for (int i = 0; i < axisCount; i++)
			{
				PageTable tupleVariation = PageTable.SortDevice(lastHandler,0);
				// Entries with equal AddForm values overwrite each other, so the dictionary can
				// hold fewer entries than axisCount.
				ulValue.parentColor[tupleVariation.AddForm] = tupleVariation;
			}

			ulValue.addressAvailable = new ProjectTree[cellsCount];
			// The value Seek returns is not used; only the new stream position matters.
			long noUse2 = lastHandler.Seek(offset+axisValuesOffset, SeekOrigin.Begin);
			for (int i = 0; i < cellsCount; i++)
			{
				ulValue.addressAvailable[i] = ProjectTree.SortDevice(lastHandler, 0);
			}
			
			return ulValue;
		}
	}
}
