/*
 * Sends input through a ContextSite built over the overflows stream with default codes and
 * lengths. DecodeData feeds it 16 KB chunks, and ComputeTable makes two finishing calls and then
 * rewinds overflows to 0.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class PartitionTable
	{
		private Stream overflows;
		private ContextSite acDctTable;
		private byte[] inputBuffer = new byte[16384];
		
		internal PartitionTable(Stream overflows)
		{
			this.overflows = overflows;
			this.acDctTable = new ContextSite(overflows, PaneCollection.DefaultCodes, PackageConverter.DefaultLengths);
		}

		internal void DecodeData(Stream data)
		{
			// decode
			int bytes = data.Read(inputBuffer, 0, inputBuffer.Length);
			while (bytes > 0)
			{
				// Only the bytes actually read are passed, and the returned count is not used.
				int decoded = this.acDctTable.channel_id_ptr_arr(inputBuffer, 0, bytes);
				bytes = data.Read(inputBuffer, 0, inputBuffer.Length);
			}
		}

		internal void ComputeTable()
		{
			this.acDctTable.ls_and_dbl_excl();
			this.acDctTable.pathfinder();
			overflows.Position = 0;
		}

	}
}
