/*
 * Declares three plain field holders with no behavior of their own; the arrays are allocated at
 * fixed sizes of 4, 17 and 256 entries when an instance is created, and every other field starts
 * at zero or false.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class EmulatorOptions
	{
		internal int A;
		internal int Alpha;
		internal int B;
		internal int bgr;
		internal int G;
	}

	internal class DiskOptions
	{
		internal bool[] activity_done = new bool[4];
		internal int activity_state;
		internal int[] activity_skip = new int[4];
		internal int depth;
		internal int[] indexes = new int[4];
		internal int indexSize;
		internal int offset;
		internal int length;
	}

	internal class AssemblyCollection
	{
		internal int[] color_range = new int[17];
		internal short[] dMax = new short[17];
		internal short[] dMin = new short[17];
		internal int[] ReverseLookup = new int[256];
	}
}
