using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// A byte buffer backed by a target stream.
	/// </summary>
	internal class CommandLoader
	{
		/// <summary>
		/// Construct a new buffer using the specified target stream
		/// </summary>
		/// <param name="outStream">The target stream.</param>
		internal CommandLoader(Stream outStream)
		{
			// Capacity is fixed at 65536 bytes. Writers index lastTimer directly, so they must
			// call ListBuilder before sessionList reaches reasonCount.
			output = outStream;
			reasonCount = 65536;
			lastTimer = new byte[reasonCount];
			sessionList = 0;
			categoryList = 0;
		}
		/// <summary>
		/// Write the buffered bytes to the target stream.
		/// </summary>
		/// <returns></returns>
		internal bool ListBuilder()
		{
			// Writes the first categoryList bytes, then resets both counters so filling restarts
			// at index 0. It always returns true.
			if (categoryList > 0)
			{
				output.Write(lastTimer, 0, categoryList);
				categoryList = 0;
				sessionList = 0;
			}
			return true;
		}

		internal byte[] lastTimer;
		internal int reasonCount;
		internal int sessionList;
		internal int categoryList;
		Stream output;
	}
}
