using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Reads a header of a uint and two ushorts, then a number of GroupDictionary records given by
	/// the first ushort, read back to back.
	/// </summary>
	internal class PackageSet : OtfTable
	{
		private uint namesInstance;
		private ushort keywordsSet;
		private ushort query;
		private GroupDictionary[] userDataDisposed;

		internal PackageSet()
			: base()
		{
			tag = 0x44534947; // field tag
		}

		internal uint ExtractPciture
		{
			get { return this.namesInstance; }
			set { this.namesInstance = value; }
		}

		internal ushort DisableAction
		{
			get { return this.keywordsSet; }
			set { this.keywordsSet = value; }
		}

		internal ushort BuildStream
		{
			get { return this.query; }
			set { this.query = value; }
		}

		internal GroupDictionary[] EditComponent
		{
			get { return userDataDisposed; }
			set { userDataDisposed = value; }
		}

		internal static PackageSet SortDevice(Stream lastHandler, uint managerMap)
		{
			PackageSet ulValue = new PackageSet();

			if (managerMap > 0)
			{
				ulValue.IsValid = (lastHandler.Position + (long)managerMap) <= lastHandler.Length;
			}

			// This is taken before the header is read, so every GroupDictionary gets the position
			// where this record starts, not where its own entry starts.
			long offset = lastHandler.Position;

			ulValue.namesInstance = OtfTable.DeployPackage(lastHandler, ref ulValue.isValid);
			ulValue.keywordsSet = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			ulValue.query = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);

			// A count of 0 yields an empty array, and no entries are read.
			ulValue.userDataDisposed = new GroupDictionary[ulValue.keywordsSet];
			for (int i = 0; i < ulValue.keywordsSet; i++)
			{
				// The entries are read one after another with length 0, so their own length checks
				// are skipped.
				ulValue.userDataDisposed[i] = GroupDictionary.SortDevice(lastHandler, 0, offset);
			}
			return ulValue;
		}
	}
}
