using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Holds a pair of ushort values read in order by SortDevice; PageContext reads an array of
	/// these records.
	/// </summary>
	internal class ProjectTree : OtfTable
	{
		private ushort nextOptions;
		private ushort categoryCache;

		internal ProjectTree()
			: base()
		{
		}

		internal ushort AddForm
		{
			get 
			{
				return nextOptions; 
			}
		}

		internal ushort ConnectPackage
		{
			get 
			{
				return categoryCache; 
			}
		}

		internal static ProjectTree SortDevice(Stream lastHandler, uint managerMap)
		{
			ProjectTree ulValue = new ProjectTree();

			if (managerMap > 0)
			{
				// PageContext passes length 0, so this check is skipped for its entries.
				ulValue.IsValid = (lastHandler.Position + managerMap) <= lastHandler.Length;
			}
			ulValue.nextOptions = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			ulValue.categoryCache = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			return ulValue;
		}
	}
}
