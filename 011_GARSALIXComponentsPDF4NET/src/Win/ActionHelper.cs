/*
 * Parses a fixed record of eight single-byte values from the current stream position into
 * read-only fields, four of them reinterpreted as signed. ExtractToolbox is the only code that
 * fills the fields. ViewSet calls it in the middle of reading its own header, so the stream is
 * left just past these bytes for the caller's next read.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ActionHelper : OtfTable
	{
		private byte queryLength;
		private byte childPropStore;
		private sbyte parentMessage;
		private sbyte captionID;
		private byte currentPropStore;
		private sbyte namesHandle;
		private sbyte pathCache;
		private byte messageLength;

		internal ActionHelper() : base () { tag = OtfTableTag.Cblc; }

		#region ReadOnly Properties

		internal byte ExtractControl => queryLength;

		internal byte SaveFunction => childPropStore;

		internal sbyte ReplaceOptions => parentMessage;

		internal sbyte FindEmulator => captionID;

		internal byte ViewStore => currentPropStore;

		internal sbyte ReplaceActivity => namesHandle;

		internal sbyte ExitFile => pathCache;

		internal byte ViewOutline => messageLength; 

		#endregion

		internal static ActionHelper ExtractToolbox (Stream lastTimer, uint reasonCount)
		{
			long l = lastTimer.Position;
			ActionHelper instance = new ActionHelper ();

			// A zero length skips the bounds check. Otherwise, position 100 with length 12 on a
			// 110-byte stream sets IsValid false, and all eight reads still run.
			if (reasonCount > 0)
				instance.IsValid = ((l + (long)reasonCount) <= lastTimer.Length);

			instance.queryLength = OtfTable.UnregisterMethod (lastTimer, ref instance.isValid);
			instance.childPropStore = OtfTable.UnregisterMethod (lastTimer, ref instance.isValid);
			// The cast keeps the bit pattern, so a stored byte of 200 becomes -56.
			instance.parentMessage = (sbyte)OtfTable.UnregisterMethod (lastTimer, ref instance.isValid);
			instance.captionID = (sbyte)OtfTable.UnregisterMethod (lastTimer, ref instance.isValid);
			instance.currentPropStore = OtfTable.UnregisterMethod (lastTimer, ref instance.isValid);
			instance.namesHandle = (sbyte)OtfTable.UnregisterMethod (lastTimer, ref instance.isValid);
			instance.pathCache = (sbyte)OtfTable.UnregisterMethod (lastTimer, ref instance.isValid);
			instance.messageLength = OtfTable.UnregisterMethod (lastTimer, ref instance.isValid);

			return instance;
		}
	}
}
