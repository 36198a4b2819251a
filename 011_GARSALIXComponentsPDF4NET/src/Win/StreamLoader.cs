/*
 * Reads a counted list of ushort pairs into a dictionary and answers lookups from it through its
 * EnableCondition override of MemoryEditor.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class StreamLoader : MemoryEditor
	{
		private Dictionary<ushort, ushort> parentName;

		internal StreamLoader () { }

		internal static StreamLoader ExtractToolbox (Stream lastTimer)
		{
			StreamLoader instance = new StreamLoader ();

			// The stored uint is one less than the pair count, so a stored 2 means 3 pairs, or 6
			// ushorts. Widening to long before adding 1 keeps the largest uint from wrapping to
			// zero. Each pair takes four bytes, hence the division.
			long reasonCount = (long)OtfTable.CloseImage (lastTimer, ref instance.isValid) + 1;
			long available = (lastTimer.Length - lastTimer.Position) / 4;

			if (reasonCount > available)
			{
				instance.isValid = false;
				reasonCount = available > 0 ? available : 0;
			}

			ushort[] reasonMethod = new ushort[reasonCount * 2];

			OtfTable.DeployDomain (lastTimer, reasonMethod, ref instance.isValid);

			instance.parentName = new Dictionary<ushort, ushort> ();

			// A repeated key keeps the later pair's value.
			for (int l = 0; l < reasonMethod.Length; l += 2)
				instance.parentName [reasonMethod [l]] = reasonMethod [l + 1];

			return instance;
		}

		internal override uint EnableCondition (ushort lastTimer, ushort reasonCount)
		{
			// A missing key yields 0, and the second argument is never consulted.
			if (!(parentName.ContainsKey (lastTimer)))
				return 0;

			return parentName [lastTimer];
		}
	}
}
