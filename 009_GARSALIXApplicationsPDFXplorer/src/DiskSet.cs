/*
 * Encodes a byte array by writing a lead byte and a one- or two-byte length field, copying the
 * data after them, and then shifting bytes by a key that depends only on each byte's position.
 * Null input returns null. The header bytes also pass through the shift loop when the loop's start
 * index reaches them.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal class DiskSet : BookmarkLoader
	{
		internal DiskSet()
		{
		}

		private byte RandomizeByte(int value, int position)
		{
			// The key is a looked-up multiplier times (position + offset), taken modulo a
			// looked-up value and then shifted. The same input byte therefore encodes differently
			// at different positions.
			int key = ((QueueHelper.SearchFile(1273329) * (position + QueueHelper.SearchFile(1273333))) % QueueHelper.SearchFile(1273337)) + QueueHelper.SearchFile(1273341);
			int result = value + key;
			// When value plus key passes a threshold, the sum is wrapped back by a fixed amount
			// before the cast to byte.
			if ((result > QueueHelper.SearchFile(1273345) ? 1 : 0) == QueueHelper.SearchFile(1273349))
				return (byte)result;
			else
				return (byte)(result - QueueHelper.SearchFile(1273353));
		}

		internal override byte[] ExtractControl(byte[] data)
		{
			if (data == null) return null;
			int lengthOffset = QueueHelper.SearchFile(1273357);
			// Longer inputs need an extra length byte, so the payload starts later.
			if (data.Length > QueueHelper.SearchFile(1273361))
				lengthOffset += QueueHelper.SearchFile(1273365);
			byte[] encoded = new byte[QueueHelper.SearchFile(1273369) + lengthOffset + data.Length];
			encoded[QueueHelper.SearchFile(1273373)] = (byte)QueueHelper.SearchFile(1273377);
			if ((data.Length > QueueHelper.SearchFile(1273381) ? 1 : 0) == QueueHelper.SearchFile(1273385))
				encoded[QueueHelper.SearchFile(1273389)] = (byte)data.Length;
			else
			{
				// Large lengths are split into two bytes: the quotient plus an offset goes in one
				// and the remainder in the next.
				encoded[QueueHelper.SearchFile(1273393)] = (byte)((data.Length / QueueHelper.SearchFile(1273397)) + QueueHelper.SearchFile(1273401));
				encoded[QueueHelper.SearchFile(1273405)] = (byte)(data.Length % QueueHelper.SearchFile(1273409));
			}
			System.Array.Copy(data, QueueHelper.SearchFile(1273413), encoded, QueueHelper.SearchFile(1273417) + lengthOffset, data.Length);
			// The step and start index are looked up, so the loop may skip some positions. Each
			// byte it visits is shifted by the key for that same index.
			for (int j = QueueHelper.SearchFile(1273421); j < encoded.Length; j += QueueHelper.SearchFile(1273425))
				encoded[j] = RandomizeByte(encoded[j], j);
			return encoded;
		}

	}
}
