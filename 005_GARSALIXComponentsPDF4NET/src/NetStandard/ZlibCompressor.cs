using System.IO;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	/// <summary>
	/// Pushes raw input through ZlibCodec in 16 KB chunks into outputStream.
	/// </summary>
	internal class ZlibCompressor
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="outputStream">Output stream</param>
		internal ZlibCompressor(Stream outputStream)
		{
			this.outputStream = outputStream;
			this.encoder = new ZlibCodec(outputStream, ZlibDirection.Compress, ZlibLevel.Default);
		}

		internal void Compress(System.IO.Stream inputStream)
		{
			//Read the encoded data
			int readCount = inputStream.Read(this.buffer, 0, this.buffer.Length) ;
			// Only the counted bytes of each read go to the encoder, so a short read never passes
			// stale buffer data on. The loop ends when Read returns 0.
			while (readCount > 0)
			{
				encoder.Push(this.buffer, 0, readCount);
				//Read part of the encoded data
				readCount = inputStream.Read(this.buffer, 0, this.buffer.Length) ;
			}
		}

		/// <summary>
		/// Call once after all input has been passed. Rewinding afterwards requires a seekable
		/// output stream.
		/// </summary>
		internal void Finish()
		{
			encoder.Finish();
			encoder.End();
			this.outputStream.Position = 0;
		}

		#region private data member
		private System.IO.Stream outputStream;
		private ZlibCodec encoder;
		private byte[] buffer = new byte[16384];
		#endregion
	}
}
