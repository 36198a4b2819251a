/*
 * Parses a header tagged Dsig, made of a uint and two ushorts, then reads as many GroupQueue
 * records as the first ushort gives. Each GroupQueue is given the header's start position, so the
 * offset inside it counts from there. The records are read one after another, each starting from
 * wherever the previous GroupQueue call left the stream.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class SymbolEditor : OtfTable
	{
		private uint colorLength;
		private ushort firstName;
		private ushort wrapperDisposed;
		private GroupQueue[] firstLock;

		internal SymbolEditor () : base ()
		{
			tag = OtfTableTag.Dsig;
		}

		#region ReadWrite Properties

		internal uint DisconnectReference
		{
			get { return colorLength; }
			set { colorLength = value; }
		}

		internal ushort ConnectView
		{
			get { return firstName; }
			set { firstName = value; }
		}

		internal ushort ReplaceSelection
		{
			get { return wrapperDisposed; }
			set { wrapperDisposed = value; }
		}

		internal GroupQueue[] UncheckDockingPane
		{
			get { return firstLock; }
			set { firstLock = value; }
		}

		#endregion

		internal static SymbolEditor ExtractToolbox (Stream lastTimer, uint reasonCount)
		{
			SymbolEditor instance = new SymbolEditor ();

			if (reasonCount > 0)
				instance.IsValid = ((lastTimer.Position + reasonCount) <= lastTimer.Length);

			// Captured after the bounds check but before any read, so it marks the header's first
			// byte.
			long l = lastTimer.Position;

			instance.colorLength = OtfTable.CloseImage (lastTimer, ref instance.isValid);
			instance.firstName = OtfTable.ExtractView (lastTimer, ref instance.isValid);
			instance.wrapperDisposed = OtfTable.ExtractView (lastTimer, ref instance.isValid);
			// A count of zero gives an empty array, not null.
			instance.firstLock = new GroupQueue[instance.firstName];

			for (int m = 0; m < instance.firstName; m++)
				instance.firstLock [m] = GroupQueue.ExtractToolbox (lastTimer, 0, l);

			return instance;
		}
	}
}
