using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Imaging;

using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	/// <summary>
	/// Encapsulates an internal encoder.
	/// </summary>
	internal class DataMatrixEncoder
	{
		/// <summary>
		/// Creates a new instance of DataMatrixEncoder class.
		/// </summary>
		public DataMatrixEncoder()
		{
		}

		/// <summary>
		/// Encode the given data using current algorithm.
		/// </summary>
		/// <param name="input">The data to be encoded.</param>
		/// <returns>Encoded data.</returns>
		internal virtual byte[] Encode(byte[] input)
		{
			return null;
		}
	}
}
