/*
 * Parses a header tagged Colr, then two lists found by offsets from the header's first byte.
 * AspectList records are gathered into a dictionary keyed by their first value, and
 * ActivatorAttribute records are kept in order. The dictionary is created in the constructor, so
 * RegisterVector is never null even when the count is zero.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ViewStack : OtfTable
	{
		private ushort colorLength;
		private Dictionary<ushort, AspectList> activeUri;
		private ActivatorAttribute[] outputID;

		internal ViewStack () : base ()
		{
			tag = OtfTableTag.Colr;
			activeUri = new Dictionary<ushort, AspectList> ();
		}

		#region ReadOnly Properties

		internal Dictionary<ushort, AspectList> RegisterVector => activeUri; 

		internal ActivatorAttribute[] AttachCondition => outputID; 

		#endregion

		internal static ViewStack ExtractToolbox (Stream lastTimer, uint reasonCount)
		{
			long l = lastTimer.Position,
				 reasonMethod;
			ViewStack instance = new ViewStack ();

			if (reasonCount > 0)
				instance.IsValid = ((l + reasonCount) <= lastTimer.Length);

			instance.colorLength = OtfTable.ExtractView (lastTimer, ref instance.isValid);

			// The header continues with the AspectList count, that list's offset, the
			// ActivatorAttribute offset and then that array's count.
			ushort sessionList = OtfTable.ExtractView (lastTimer, ref instance.isValid);
			uint scope = OtfTable.CloseImage (lastTimer, ref instance.isValid);
			uint replaceMessage = OtfTable.CloseImage (lastTimer, ref instance.isValid);
			ushort exitHandle = OtfTable.ExtractView (lastTimer, ref instance.isValid);

			reasonMethod = lastTimer.Seek (l + scope, SeekOrigin.Begin);

			// Records sharing a key overwrite each other, so the dictionary can hold fewer entries
			// than the count read.
			for (int m = 0; m < sessionList; m++)
			{
				AspectList golden = AspectList.ExtractToolbox (lastTimer, 0);

				instance.activeUri [golden.InsertDisk] = golden;
			}

			instance.outputID = new ActivatorAttribute[exitHandle];

			reasonMethod = lastTimer.Seek (l + replaceMessage, SeekOrigin.Begin);

			for (int m = 0; m < exitHandle; m++)
				instance.outputID [m] = ActivatorAttribute.ExtractToolbox (lastTimer, 0);

			return instance;
		}
	}
}
