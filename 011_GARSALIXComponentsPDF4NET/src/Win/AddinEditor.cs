/*
 * Holds plain state with no behavior: three four-element arrays, one of bool and two of int, plus
 * five integer fields.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class AddinEditor 
	{
		internal int managerMap;
		internal bool [] lastHandler = new bool[4];
		internal int[] messageCount = new int [4]; 
		internal int[] managerPosition = new int [4]; 
		internal int activeWindow;
		internal int urlDisposed;
		internal int propStoreDisposed;
		internal int previousAddress;
		public AddinEditor()
		{
		}
	}
}
