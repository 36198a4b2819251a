/*
 * Builds a lookup from a stream: a uint multiplier, an embedded DeviceAttribute record and a
 * counted ushort array; UncheckConfig then maps a value to its array position times the
 * multiplier.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class AspectLayout : EmulatorSettings
	{
		private uint namesInitialized;
		private DeviceAttribute currentNode;
		private ushort[] dataEnabled;

		internal AspectLayout()
			: base()
		{
		}

		internal static AspectLayout SortDevice(Stream lastHandler)
		{
			AspectLayout ulValue = new AspectLayout();			
			ulValue.namesInitialized = OtfTable.DeployPackage(lastHandler, ref ulValue.isValid);

			ulValue.currentNode = DeviceAttribute.SortDevice(lastHandler,0);
			uint dataLength=OtfTable.DeployPackage(lastHandler, ref ulValue.isValid);
			// A count larger than what the remaining bytes could hold, at two per ushort, marks
			// the table invalid and is clamped rather than allocated.
			long availableCount = Math.Max((lastHandler.Length - lastHandler.Position) / 2, 0);
			if (dataLength > availableCount)
			{
				ulValue.isValid = false;
				dataLength = (uint)availableCount;
			}
			ulValue.dataEnabled = new ushort[dataLength];
			OtfTable.PrintComponent(lastHandler, ulValue.dataEnabled, ref ulValue.isValid);
			return ulValue;
		}

		internal override uint UncheckConfig(ushort lastHandler, ushort managerMap)
		{
			// This is a linear search, and managerMap is unused. With a multiplier of 12, a match
			// at index 3 gives 36; a match at index 0 and a miss both give 0.
			int index = Array.IndexOf(dataEnabled,lastHandler);			
			return index != -1? (uint)(index * this.namesInitialized) : 0;
		}
	}
}
