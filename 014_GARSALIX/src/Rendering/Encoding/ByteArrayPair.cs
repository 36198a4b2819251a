namespace Rendering.Encoding
{
	/// <summary>
	/// Represents a pair of byte arrays.
	/// Means to be used to contain interleaved byte blocks.
	/// </summary>
	internal sealed class ByteArrayPair
	{
		private ByteArray first;

		private ByteArray second;

		internal ByteArrayPair(ByteArray firstArray, ByteArray secondArray)
		{
			// Stores the references as given; both arrays stay shared with the caller.
			first = firstArray;
			second = secondArray;
		}

		/// <returns>First byte array.</returns>
		internal ByteArray GetFirst()
		{
			return first;
		}

		/// <returns>Second byte array.</returns>
		internal ByteArray GetSecond()
		{
			return second;
		}
	}
}
