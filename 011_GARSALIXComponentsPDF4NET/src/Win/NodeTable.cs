/*
 * Streams bytes into a NetworkType object built over the given output stream. Both ToggleFunction
 * overloads pass data to it through TestPartition, the first by reading an input stream in chunks.
 * SaveConfig then calls HideReference and DetachQueue on it and rewinds the output, so it belongs
 * after all data has been fed.
 */
using GARSALIX.Components.PDF4NET.Core.Filters;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class NodeTable
	{
		private Stream outputStream;
		private NetworkType encoder;
		/// <summary>
		/// One 16 KB buffer is reused for every read, so no chunk is larger than 16384 bytes.
		/// </summary>
		private byte[] buffer= new byte[16*1024];

		internal NodeTable(Stream outputStream)
		{ 
			this.outputStream = outputStream;
			encoder = new NetworkType(outputStream,DiskSite.lastHandler,DockingPaneContext.variableID);
		}

		internal void ToggleFunction(Stream input)
		{
			int num = input.Read(buffer,0,buffer.Length);
			// Stream.Read returns 0 at end of input, which ends the loop; an empty input feeds
			// nothing.
			while (num >0)
			{
				encoder.TestPartition(buffer,0,num);
				num = input.Read(buffer,0,buffer.Length);
			}
		}

		internal void ToggleFunction(byte[] data, int offset, int count)
		{
			int num = this.encoder.TestPartition(data,offset,count);
		}

		internal void SaveConfig()
		{
			encoder.HideReference();
			encoder.DetachQueue();
			// Needs a seekable output stream, so the caller can read the result from its start.
			outputStream.Position = 0;
		}
	}
}
