/*
 * Reads a record of two ushort values in sequence from the current stream position. ViewStack
 * builds its array of these records by calling ExtractToolbox repeatedly, and each call continues
 * where the last one ended.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ActivatorAttribute : OtfTable
	{
		private ushort childQuery;
		private ushort captionCache;

		internal ActivatorAttribute () : base () { }

		#region ReadOnly Properties

		internal ushort InsertDisk => childQuery;

		internal ushort SplitTreeNode => captionCache; 

		#endregion

		internal static ActivatorAttribute ExtractToolbox (Stream lastTimer, uint reasonCount)
		{
			ActivatorAttribute instance = new ActivatorAttribute ();

			// Zero skips this bounds check, as ViewStack's calls do.
			if (reasonCount > 0) 
				instance.IsValid = ((lastTimer.Position + reasonCount) <= lastTimer.Length);

			instance.childQuery = OtfTable.ExtractView (lastTimer, ref instance.isValid);
			instance.captionCache = OtfTable.ExtractView (lastTimer, ref instance.isValid);

			return instance;
		}
	}
}
