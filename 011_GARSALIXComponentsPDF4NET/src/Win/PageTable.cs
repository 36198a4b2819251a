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
	/// Holds three ushort values read in order by SortDevice. PageContext reads these records in
	/// sequence and uses the first value, AddForm, as the dictionary key, so it decides which entry
	/// survives when two share a key. The other two values are exposed only as read-only
	/// properties.
	/// </summary>
	internal class PageTable : OtfTable
	{
		private ushort nextOptions;
		private ushort colorSet;
		private ushort firstColor;

		internal PageTable()
		{
		}

		internal ushort AddForm
		{
			get 
			{
				return nextOptions; 
			}
		}

		internal ushort FreeBuilder
		{
			get
			{
				return colorSet;
			}
		}

		internal ushort ReplaceServer
		{
			get
			{
				return firstColor;
			}
		}

		internal static PageTable SortDevice(Stream lastHandler, uint managerMap)
		{
			PageTable ulValue = new PageTable();

			if (managerMap > 0)
			{
				// The check uses the current position directly, because no separate start offset
				// is needed. It runs only for a positive length, and PageContext always passes 0.
				ulValue.IsValid = (lastHandler.Position + managerMap) <= lastHandler.Length;
			}

			// The three fields are read in declaration order, and the next record starts right
			// after the third.
			ulValue.nextOptions = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			ulValue.colorSet = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			ulValue.firstColor = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			return ulValue;
		}
	}
}
