/*
 * Reads big-endian integers from the wrapped stream. Each method loops over Read until all 2 or 4
 * bytes arrive, and throws EndOfStreamException if the stream ends first.
 */
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win 
{
	internal class DialogTable:AssistantQueue 
	{
		/// <summary>
		/// Scratch buffer shared by every reader; only its first 2 or 4 bytes are used, so calls
		/// must not overlap.
		/// </summary>
		private byte [] eventArray;

		internal DialogTable(Stream stream):base(stream)
		{eventArray = new byte[8];}



		internal override short BatchBuildPath()
		{
			for (int read = 0, n; read < 2; read += n)
			{
				n = uriDisposed.Read(eventArray, read, 2 - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
			}
			// The first byte is most significant, so bytes 0x01,0x02 give 258; the cast to short
			// turns 0xFF,0xFF into -1.
			return (short)(eventArray[1] + eventArray[0] * 256);
		}

		internal override ushort DeployMenu()
		{
			for (int read = 0, n; read < 2; read += n)
			{
				n = uriDisposed.Read(eventArray, read, 2 - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
			}
			return (ushort)(eventArray[1] + eventArray[0] * 256);
		}

		internal override int CheckPlugin()
		{
			for (int read = 0, n; read < 4; read += n)
			{
				n = uriDisposed.Read(eventArray, read, 4 - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
			}
			// The sum is computed as an int, so a first byte of 0x80 or more wraps to a negative
			// result; SortWindow casts the same sum to uint to keep it unsigned.
			return (eventArray[3] + eventArray[2] * 256 + eventArray[1] * 256 * 256 + eventArray[0] * 256 * 256 * 256);
		}

		internal override uint SortWindow()
		{
			for (int read = 0, n; read < 4; read += n)
			{
				n = uriDisposed.Read(eventArray, read, 4 - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
			}
			return (uint)(eventArray[3] + eventArray[2] * 256 + eventArray[1] * 256 * 256 + eventArray[0] * 256 * 256 * 256);
		}
	}
}
