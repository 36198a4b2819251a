/*
 * Parses a header tagged Cpal, an inline ushort array sized by the header, and a uint array found
 * at an offset from the header's first byte. FindStream combines them: the ushort array supplies a
 * starting index into the uint array.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class WindowCollection : OtfTable
	{
		private ushort colorLength;
		private ushort logList;
		private uint[] captionHandle;
		private ushort[] rootMessage;

		internal WindowCollection() : base () {  tag = OtfTableTag.Cpal; }

		#region ReadOnly Properties

		internal uint[] ReplaceToolbox => captionHandle;

		#endregion

		internal static WindowCollection ExtractToolbox (Stream lastTimer, uint reasonCount)
		{
			long l = lastTimer.Position;
			WindowCollection instance = new WindowCollection ();

			if (reasonCount > 0)
				instance.IsValid = ((l + reasonCount) <= lastTimer.Length);

			instance.colorLength = OtfTable.ExtractView (lastTimer, ref instance.isValid);
			instance.logList = OtfTable.ExtractView (lastTimer, ref instance.isValid);

			ushort reasonMethod = OtfTable.ExtractView (lastTimer, ref instance.isValid);

			instance.rootMessage = new ushort[reasonMethod];

			ushort sessionList = OtfTable.ExtractView (lastTimer, ref instance.isValid);

			instance.captionHandle = new uint[sessionList];

			uint scope = OtfTable.CloseImage (lastTimer, ref instance.isValid);

			// The ushort array directly follows the header, so it must be read before the Seek to
			// the uint array.
			OtfTable.DeployDomain (lastTimer, instance.rootMessage, ref instance.isValid);

			lastTimer.Seek (l + scope, SeekOrigin.Begin);

			OtfTable.ReplaceLine (lastTimer, instance.captionHandle, ref instance.isValid);

			return instance;
		}

		internal uint FindStream (int lastTimer, int reasonCount)
		{
			// With rootMessage[1] equal to 4, FindStream(1, 2) returns captionHandle[6]. Either
			// index out of range returns 0, which cannot be told apart from a stored 0.
			if (lastTimer < 0 || lastTimer >= rootMessage.Length)
				return 0;

			int reasonMethod = rootMessage [lastTimer] + reasonCount;

			if (reasonMethod < 0 || reasonMethod >= captionHandle.Length)
				return 0;

			return captionHandle [reasonMethod];
		}
	}
}
