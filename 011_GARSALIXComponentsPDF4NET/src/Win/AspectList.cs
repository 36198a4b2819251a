/*
 * Reads three ushort values in sequence from the current stream position and exposes them
 * read-only. ViewStack stores each parsed record in a dictionary keyed by the first value,
 * InsertDisk. If two records share that value, only the later one is kept.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class AspectList : OtfTable
	{
		private ushort childQuery;
		private ushort namesPosition;
		private ushort dataCache;

		internal AspectList () : base () { }

		#region ReadOnly Properties

		internal ushort InsertDisk => childQuery; 

		internal ushort JoinSolution => namesPosition; 

		internal ushort ListNode => dataCache; 

		#endregion

		internal static AspectList ExtractToolbox (Stream lastTimer, uint reasonCount)
		{
			AspectList instance = new AspectList ();

			if (reasonCount > 0)
				instance.IsValid = ((lastTimer.Position + reasonCount) <= lastTimer.Length);

			instance.childQuery = OtfTable.ExtractView (lastTimer, ref instance.isValid);
			instance.namesPosition = OtfTable.ExtractView (lastTimer, ref instance.isValid);
			instance.dataCache = OtfTable.ExtractView (lastTimer, ref instance.isValid);

			return instance;
		}
	}
}
