/*
 * Holds fixed-size arrays with no behavior: three of 17 elements and one of 256.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class QueueToken

	{	
		internal int[] lastHandler = new int[17];
		internal short[] managerMap = new short[17];
		internal short[] messageCount = new short[17];
		internal int[] managerPosition = new int[256];
		public QueueToken()
		{
		}
	}
}
