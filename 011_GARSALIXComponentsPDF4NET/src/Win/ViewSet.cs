/*
 * Reads a uint multiplier, an ActionHelper record and a counted ushort list. EnableCondition then
 * maps a value to its list index times the multiplier. The ActionHelper is parsed with a zero
 * length and keeps its own validity flag, separate from this object's.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ViewSet : MemoryEditor
	{
		private uint namesDisposed;
		private ActionHelper parentPropStore;
		private ushort[] previousWrapper;

		internal ViewSet () { }

		internal static ViewSet ExtractToolbox (Stream lastTimer)
		{
			ViewSet instance = new ViewSet ();

			instance.namesDisposed = OtfTable.CloseImage (lastTimer, ref instance.isValid);
			instance.parentPropStore = ActionHelper.ExtractToolbox (lastTimer, 0);

			uint reasonMethod = OtfTable.CloseImage (lastTimer, ref instance.isValid);
			long available = (lastTimer.Length - lastTimer.Position) / 2;

			if (reasonMethod > available)
			{
				instance.isValid = false;
				reasonMethod = (uint)(available > 0 ? available : 0);
			}

			instance.previousWrapper = new ushort[reasonMethod];

			OtfTable.DeployDomain (lastTimer, instance.previousWrapper, ref instance.isValid);

			return instance;
		}

		/// <summary>
		/// Only the first argument is used. A value at index 3 with multiplier 20 gives 60, while a
		/// missing value and one at index 0 both give 0.
		/// </summary>
		internal override uint EnableCondition (ushort lastTimer, ushort reasonCount)
		{
			int l = System.Array.IndexOf (previousWrapper, lastTimer);

			return (uint)(l != -1 ? l * namesDisposed : 0);
		}
	}
}
