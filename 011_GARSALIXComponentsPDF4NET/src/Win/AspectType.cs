/*
 * Parses a five-byte record into read-only fields and reads the third and fourth values as signed.
 * It tags itself Cblc, like ActionHelper, whose first two fields are read the same way.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class AspectType : OtfTable
	{
		private byte queryLength;
		private byte childPropStore;
		private sbyte variableCount;
		private sbyte lineLength;
		private byte outputPosition;

		internal AspectType () : base () { tag = OtfTableTag.Cblc; }

		#region ReadOnly Properties

		internal byte ExtractControl => queryLength; 

		internal byte SaveFunction => childPropStore; 

		internal sbyte RegisterProcess => variableCount; 

		internal sbyte CloneEmulator => lineLength; 

		internal byte RebuildActivator => outputPosition; 

		#endregion

		internal static AspectType ExtractToolbox (Stream lastTimer, uint reasonCount)
		{
			long l = lastTimer.Position;
			AspectType instance = new AspectType ();

			// The check runs only when a length is given. The position is captured before any byte
			// is consumed, so the bound counts from the record's first byte; for example, start 50
			// with length 5 needs a stream of at least 55 bytes.
			if (reasonCount > 0)
				instance.IsValid = ((l + reasonCount) <= lastTimer.Length);

			instance.queryLength = OtfTable.UnregisterMethod (lastTimer, ref instance.isValid);
			instance.childPropStore = OtfTable.UnregisterMethod (lastTimer, ref instance.isValid);
			instance.variableCount = (sbyte)OtfTable.UnregisterMethod (lastTimer, ref instance.isValid);
			instance.lineLength = (sbyte)OtfTable.UnregisterMethod (lastTimer, ref instance.isValid);
			instance.outputPosition = OtfTable.UnregisterMethod (lastTimer, ref instance.isValid);

			return instance;
		}
	}
}
