using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The table directory (SaveComponent) and the table data (NavigateAssembly) that UncheckTextFile
	/// writes after the font header (IncreaseForm). The kept tables are the ones the header counts;
	/// the glyph and location tables are BatchBuildToolbar's rebuilt copies when it ran. Written from
	/// UncheckTextFile and the members beside it.
	/// </summary>
	internal partial class ResourceEventArgs
	{
		private int[] KeptTags
		{
			get { return rootVariable ? firstCategory : windowAvailable; }
		}

		private byte[] TableData(int tag)
		{
			if (rootVariable && activePropStore != null && tag == QueueHelper.SearchFile(1660307))
				return activePropStore;
			if (rootVariable && nextUrl != null && tag == QueueHelper.SearchFile(1660299))
				return nextUrl;
			return keywordsID.ReplaceFunction(tag).LoadQueue;
		}

		/// <summary>The data padded with zeros to a whole number of 4-byte words.</summary>
		private static byte[] Padded(byte[] data)
		{
			byte[] padded = new byte[(data.Length + 3) / 4 * 4];
			Array.Copy(data, padded, data.Length);
			return padded;
		}

		/// <summary>One entry per kept table: tag, checksum, offset from the start of the font, length.</summary>
		private void SaveComponent(Stream output)
		{
			int[] tags = KeptTags;
			int offset = 12 + 16 * tags.Length;
			for (int i = 0; i < tags.Length; i++)
			{
				byte[] data = TableData(tags[i]);
				byte[] padded = Padded(data);
				JoinStub(output, tags[i]);
				JoinStub(output, DisableOutline(padded));
				JoinStub(output, offset);
				JoinStub(output, data.Length);
				offset += padded.Length;
			}
		}

		/// <summary>The kept tables' data in directory order, each padded to a 4-byte boundary.</summary>
		private void NavigateAssembly(Stream output)
		{
			foreach (int tag in KeptTags)
			{
				byte[] padded = Padded(TableData(tag));
				output.Write(padded, 0, padded.Length);
			}
		}
	}
}
