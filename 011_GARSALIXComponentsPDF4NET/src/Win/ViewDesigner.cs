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
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Reads a count of key/value ushort pairs and keeps them in a dictionary; UncheckConfig
	/// returns the value for a key, or 0 when the key is missing.
	/// </summary>
	internal class ViewDesigner : EmulatorSettings
	{
		private Dictionary<ushort, ushort> categoryCollection;

		internal ViewDesigner()
			: base()
		{
		}

		internal static ViewDesigner SortDevice(Stream lastHandler)
		{
			ViewDesigner ulValue = new ViewDesigner();
			uint DeployedPackage= OtfTable.DeployPackage(lastHandler, ref ulValue.isValid);
			// The stored value is one less than the pair count: a stored 2 means 3 pairs, or 6
			// ushorts. Widening to long keeps uint.MaxValue + 1 from wrapping to 0.
			long pairCount = (long)DeployedPackage + 1;
			// Each pair takes four bytes. A larger count marks the table invalid and is clamped to
			// the pairs that fit.
			long availablePairs = Math.Max((lastHandler.Length - lastHandler.Position) / 4, 0);
			if (pairCount > availablePairs)
			{
				ulValue.isValid = false;
				pairCount = availablePairs;
			}
			ushort[] data = new ushort[pairCount * 2];
			OtfTable.PrintComponent(lastHandler, data, ref ulValue.isValid);
			ulValue.categoryCollection = new Dictionary<ushort, ushort>();
			for (var i = 0; i < data.Length; i = i + 2)
			{
				// Later pairs overwrite earlier ones with the same key.
				ulValue.categoryCollection[data[i]] = data[i + 1];
			}
			return ulValue;
		}

		internal override uint UncheckConfig(ushort lastHandler, ushort managerMap)
		{
			// managerMap is unused. A key mapped to 0 and a missing key return the same result.
			if (!this.categoryCollection.ContainsKey(lastHandler))
				return 0;
			else
				return categoryCollection[lastHandler];
		}
	}
}
