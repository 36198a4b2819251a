/*
 * Declares the internal partial WindowContext class, whose public parameterless constructor does
 * no work.
 */
namespace GARSALIX.Components.PDF4NET.Win {
	internal partial class WindowContext
	{
		public WindowContext()
		{
		}
	}
}
