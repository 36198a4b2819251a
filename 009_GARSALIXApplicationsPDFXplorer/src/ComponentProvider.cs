/*
 * Turns each pair of input bytes into one output byte. Before that, the input may get a fixed lead
 * byte so that its length fits the pairing. Every byte is range-checked before it is combined, and
 * a byte outside its range raises SolutionInvoker with the byte's position in the message. Null
 * input returns null.
 */
using System;
namespace GARSALIX.Applications.PDFXplorer
{
	public class ComponentProvider : BookmarkLoader
	{
		internal ComponentProvider()
		{
		}

		internal override byte[] ExtractControl(byte[] data)
		{
			if (data == null)
				return null;
			byte[] source = data;
			// When the length leaves a set remainder, the input goes into a larger copy that
			// starts with a fixed lead byte, and the original data follows at an offset. The
			// caller's array is not modified.
			if (source.Length % QueueHelper.SearchFile(1274145) == QueueHelper.SearchFile(1274149))
			{
				source = new byte[data.Length + QueueHelper.SearchFile(1274153)];
				source[QueueHelper.SearchFile(1274157)] = (byte)QueueHelper.SearchFile(1274161);
				System.Array.Copy(data, QueueHelper.SearchFile(1274165), source, QueueHelper.SearchFile(1274169), data.Length);
			}
			// The output holds one entry per group of source bytes, with any partial group at the
			// end dropped by integer division.
			byte[] result = new byte[source.Length / QueueHelper.SearchFile(1274173)];
			for (int i = QueueHelper.SearchFile(1274177); i < result.Length; i += QueueHelper.SearchFile(1274269))
			{
				// The first byte of a pair fails the check when it is below the lower bound (with
				// a looked-up flag deciding the result) or above the upper bound. The exception
				// message adds that byte's index.
				if (source[QueueHelper.SearchFile(1274181) * i] < QueueHelper.SearchFile(1274185)
					? QueueHelper.SearchFile(1274197) != 0
					: source[QueueHelper.SearchFile(1274189) * i] > QueueHelper.SearchFile(1274193))
					throw new SolutionInvoker(LineManager.ExtractControl(367075) + (QueueHelper.SearchFile(1274201) * i).ToString());
				// The second byte of the pair gets the same range check at its own index.
				if (source[QueueHelper.SearchFile(1274205) * i + QueueHelper.SearchFile(1274209)] < QueueHelper.SearchFile(1274213)
					? QueueHelper.SearchFile(1274229) != 0
					: source[QueueHelper.SearchFile(1274217) * i + QueueHelper.SearchFile(1274221)] > QueueHelper.SearchFile(1274225))
					throw new SolutionInvoker(LineManager.ExtractControl(367075) + (QueueHelper.SearchFile(1274233) * i + QueueHelper.SearchFile(1274237)).ToString());
				// The first byte's distance from its base is scaled and added to the second byte's
				// distance and an offset. The sum is then truncated to a byte.
				result[i] = (byte)((source[QueueHelper.SearchFile(1274241) * i] - QueueHelper.SearchFile(1274245)) * QueueHelper.SearchFile(1274249) + (source[QueueHelper.SearchFile(1274253) * i + QueueHelper.SearchFile(1274257)] - QueueHelper.SearchFile(1274261)) + QueueHelper.SearchFile(1274265));
			}
			return result;
		}

	}
}
