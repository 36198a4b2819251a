/*
 * Keeps a block's data bytes together with its error-correction bytes, holding both buffers by
 * reference as given.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal sealed class BlockPair
	{
		private ByteBuffer dataBytes;
		private ByteBuffer errorCorrectionBytes;
		internal BlockPair(ByteBuffer dataBytes, ByteBuffer errorCorrectionBytes)
		{
			this.dataBytes = dataBytes;
			this.errorCorrectionBytes = errorCorrectionBytes;
		}
		internal ByteBuffer GetDataBytes()
		{
			return this.dataBytes;
		}
		internal ByteBuffer GetErrorCorrectionBytes()
		{
			return this.errorCorrectionBytes;
		}
	}
}
