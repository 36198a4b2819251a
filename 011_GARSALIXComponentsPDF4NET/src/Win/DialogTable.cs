using System.IO;

namespace GARSALIX.Components.PDF4NET.Win 
{
	internal class DialogTable:AssistantQueue 
	{
		private byte [] eventArray;

		internal DialogTable(Stream stream):base(stream)
		{eventArray = new byte[8];}



		/// <summary>
		/// Big-endian: bytes 0x01 0x02 give 1*256+2 = 258.
		/// </summary>
		internal override short BatchBuildPath()
		{
			uriDisposed.Read(eventArray,0, 2);
			return (short)(eventArray[1] + eventArray[0] * 256);
		}

		internal override ushort DeployMenu()
		{
			int bytesRead = uriDisposed.Read(eventArray,0, 2);
			return (ushort)(eventArray[1] + eventArray[0] * 256);
		}

		internal override int CheckPlugin()
		{
			uriDisposed.Read(eventArray,0, 4);
			// When the first byte is 128 or more, the int arithmetic wraps. The result is then the
			// negative two's-complement value.
			return (eventArray[3] + eventArray[2] * 256 + eventArray[1] * 256 * 256 + eventArray[0] * 256 * 256 * 256);
		}

		internal override uint SortWindow()
		{
			int bytesRead = uriDisposed.Read(eventArray,0, 4);
			// The cast to uint keeps the same 32 bits as an unsigned value.
			return (uint)(eventArray[3] + eventArray[2] * 256 + eventArray[1] * 256 * 256 + eventArray[0] * 256 * 256 * 256);
		}
	}
}
