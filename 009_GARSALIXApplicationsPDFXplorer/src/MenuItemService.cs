/*
 * Re-encodes a byte array into a MemoryStream of variable length. A byte below a threshold that
 * falls in a range is merged with a following in-range byte into one output byte, and the loop
 * skips that partner. Any other low byte is written with an offset. A byte at or above the
 * threshold becomes two bytes: a fixed marker and an adjusted value. Null input returns null.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal class MenuItemService : BookmarkLoader
	{
		internal MenuItemService()
		{
		}

		internal override byte[] ExtractControl(byte[] data)
		{
			if (data == null)
				return null;
			System.IO.MemoryStream outputStream = new System.IO.MemoryStream();
			for (int i = QueueHelper.SearchFile(1273217); i < data.Length; i += QueueHelper.SearchFile(1273325))
			{
				if (data[i] < QueueHelper.SearchFile(1273221))
				{
					// Starts from a looked-up flag and is changed only when a pair is merged. That
					// decides whether the single-byte write below still runs.
					bool combined = QueueHelper.SearchFile(1273225) != 0;
					bool firstInRange;
					if (data[i] < QueueHelper.SearchFile(1273229))
						firstInRange = QueueHelper.SearchFile(1273241) != 0;
					else
						firstInRange = (data[i] > QueueHelper.SearchFile(1273233) ? 1 : 0) == QueueHelper.SearchFile(1273237);
					if (firstInRange)
					{
						bool secondInRange;
						// At the last byte there is no partner. The test then takes a looked-up
						// flag instead of reading past the end of the array.
						if (i + QueueHelper.SearchFile(1273245) >= data.Length)
							secondInRange = QueueHelper.SearchFile(1273273) != 0;
						else if (data[i + QueueHelper.SearchFile(1273249)] < QueueHelper.SearchFile(1273253))
							secondInRange = QueueHelper.SearchFile(1273269) != 0;
						else
							secondInRange = (data[i + QueueHelper.SearchFile(1273257)] > QueueHelper.SearchFile(1273261) ? 1 : 0) == QueueHelper.SearchFile(1273265);
						if (secondInRange)
						{
							// The merged byte is a base plus the first byte's offset times a
							// multiplier plus the second byte's offset, truncated to a byte.
							byte result = (byte)(QueueHelper.SearchFile(1273277) + (data[i] - QueueHelper.SearchFile(1273281)) * QueueHelper.SearchFile(1273285) + (data[i + QueueHelper.SearchFile(1273289)] - QueueHelper.SearchFile(1273293)));
							outputStream.WriteByte(result);
							// Moves i past the partner so that the outer loop's own increment does
							// not emit the partner a second time.
							i += QueueHelper.SearchFile(1273297);
							combined = QueueHelper.SearchFile(1273301) != 0;
						}
					}
					if ((combined ? 1 : 0) == QueueHelper.SearchFile(1273305))
						outputStream.WriteByte((byte)(data[i] + QueueHelper.SearchFile(1273309)));
				}
				else
				{
					// High bytes are escaped with a fixed marker byte, and a shifted copy of the
					// value follows it.
					outputStream.WriteByte((byte)QueueHelper.SearchFile(1273313));
					outputStream.WriteByte((byte)(data[i] - QueueHelper.SearchFile(1273317) + QueueHelper.SearchFile(1273321)));
				}
			}
			return outputStream.ToArray();
		}

	}
}
