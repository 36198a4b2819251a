/*
 * Reads three uint values, then treats the third as an offset to a MethodCollection record, which
 * it parses and keeps. The offset is added to the base position the caller passes in, not to this
 * record's own start; SymbolEditor passes its table start. After the call the stream sits at the
 * end of the MethodCollection data, not after the three uints.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class GroupQueue : OtfTable
	{
		private uint valuesInitialized;
		private uint uriHeader;
		private uint containerID;
		private MethodCollection filterDisposed;

		internal GroupQueue() : base () { }

		#region ReadWrite Poperties

		internal uint SortTextFile
		{
			get { return valuesInitialized; }
			set { valuesInitialized = value; }
		}

		internal uint ClearPage
		{
			get { return uriHeader; }
			set { uriHeader = value; }
		}

		internal uint FindXmlFile
		{
			get { return containerID; }
			set { containerID = value; }
		}

		internal MethodCollection EditPlugin
		{
			get { return filterDisposed; }
			set { filterDisposed = value; }
		}

		#endregion

		internal static GroupQueue ExtractToolbox (Stream lastTimer, int reasonCount, long sessionList)
		{
			GroupQueue instance = new GroupQueue ();

			if (reasonCount > 0)
				instance.IsValid = ((lastTimer.Position + reasonCount) <= lastTimer.Length);

			instance.valuesInitialized = OtfTable.CloseImage (lastTimer, ref instance.isValid);
			instance.uriHeader = OtfTable.CloseImage (lastTimer, ref instance.isValid);
			instance.containerID = OtfTable.CloseImage (lastTimer, ref instance.isValid);

			// Seeking from Begin makes the target absolute: base 40 plus offset 100 lands at byte
			// 140.
			long l = lastTimer.Seek (sessionList + instance.containerID, SeekOrigin.Begin);

			instance.filterDisposed = MethodCollection.ExtractToolbox (lastTimer, 0);

			return instance;
		}
	}
}
