/*
 * Declares part of an internal partial class with an empty parameterless constructor.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal partial class DiskSerializer
	{
		public DiskSerializer()
		{
		}
	}
}
