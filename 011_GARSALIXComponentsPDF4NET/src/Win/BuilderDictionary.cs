using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Core.Sorting;
using GARSALIX.Components.PDF4NET.Graphics.Geometry;
using GARSALIX.Components.PDF4NET.Graphics.Images;
using GARSALIX.Components.PDF4NET.Graphics.Shading;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Cmap;
using GARSALIX.Components.PDF4NET.Core.Encodings;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Reads a header of two ushorts, two counts and a uint offset, then two arrays. The first
	/// array, sized by the third ushort, follows the header directly. The second, of uints, is
	/// sized by the fourth ushort and read after a seek to the offset. NavigateFile combines the
	/// two: the first array gives a base index into the second.
	/// </summary>
	internal class BuilderDictionary : OtfTable
	{
		private ushort namesInstance;
		private ushort versionCollection;
		private UInt32[] propStoreSet;
		private ushort[] propStoreCache;

		internal BuilderDictionary()
		{
			tag = 0x4350414C;
		}

		internal UInt32[] DeployOutline
		{
			get { return propStoreSet; }
		}

		internal static BuilderDictionary SortDevice(Stream lastHandler, UInt32 managerMap)
		{
			long offset = lastHandler.Position;

			BuilderDictionary ulValue = new BuilderDictionary();

			// The length check is skipped for 0; `offset` is still kept, because the offset to the
			// uint values is counted from the start of this record.
			if (managerMap > 0)
			{
				ulValue.IsValid = (offset + (long)managerMap) <= lastHandler.Length;
			}

			ulValue.namesInstance = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			ulValue.versionCollection = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			ushort kernValueCount = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			ulValue.propStoreCache = new ushort[kernValueCount];
			ushort glyphCount = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			ulValue.propStoreSet = new UInt32[glyphCount];

			UInt32 offsetToKernValues = OtfTable.DeployPackage(lastHandler, ref ulValue.isValid);

			// The ushort array must be read before the seek, because it sits directly after the
			// header.
			OtfTable.PrintComponent(lastHandler, ulValue.propStoreCache, ref ulValue.isValid);
			long lastOffset = lastHandler.Seek(offset + offsetToKernValues, SeekOrigin.Begin);

			OtfTable.ViewStream(lastHandler, ulValue.propStoreSet, ref ulValue.isValid);

			return ulValue;
		}

		/// <summary>
		/// For example, if propStoreCache[2] is 10 and managerMap is 3, the result is
		/// propStoreSet[13]. Neither index is range-checked here, so both must fit the arrays read
		/// by SortDevice.
		/// </summary>
		internal uint NavigateFile(int lastHandler, int managerMap)
		{
			int offset = this.propStoreCache[lastHandler] + managerMap;
			return this.propStoreSet[offset];
		}
	}
}
