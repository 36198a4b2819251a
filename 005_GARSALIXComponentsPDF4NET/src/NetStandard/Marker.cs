/*
 * The private constructor allows only the two instances First and Second, which compare by
 * reference.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal sealed class Marker
	{
		internal static readonly Marker First = new Marker();
		internal static readonly Marker Second = new Marker();
		private Marker()
		{
		}
	}
}
