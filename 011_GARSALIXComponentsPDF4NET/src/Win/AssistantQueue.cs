/*
 * Wraps a stream for byte-level reading. The virtual integer readers return fixed values (-1 or 0)
 * here without touching the stream, and a subclass such as DialogTable overrides them to decode
 * real values.
 */
using System;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win 
{
	
	internal class AssistantQueue 
	{
		protected Stream uriDisposed;
		internal AssistantQueue(Stream stream)
		{
			uriDisposed = stream;
		}

		internal System.IO.Stream DisposeRegistry
		{
			get { return uriDisposed; }
		}

		internal virtual int ExtractLine()
		{
			return uriDisposed.ReadByte();
		}

		internal byte[] FreePackage(int count)
		{
			byte [] buffer = new byte[count];
			// A single Read call is made, so fewer than count bytes may come back before the
			// stream ends; for example, count 8 with 3 bytes read yields a 3-byte array.
			int readCount = uriDisposed.Read(buffer, 0, buffer.Length);
			if (readCount <= 0)
				// No more data to read
				return null; 
			if (readCount != count)
			{
				// Copy the data read to an approprate sized buffer
				byte[] tmpBuffer = new byte[readCount];
				Buffer.BlockCopy(buffer, 0, tmpBuffer, 0, readCount);
				buffer = tmpBuffer;
			}

			return buffer;
		}

		internal virtual short BatchBuildPath()
		{
			return -1;
		}

		internal virtual ushort DeployMenu()
		{
			return 0;
		}

		internal virtual int CheckPlugin()
		{
			return -1;
		}

		internal virtual uint SortWindow()
		{
			return 0;
		}

	}
}
