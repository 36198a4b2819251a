/*
 * Two static lookup tables of sample routines. PlaneCopiers is indexed by component count and
 * splits interleaved int samples into separate planes. ByteUnpackers is indexed by bit depth and
 * expands packed samples, most significant bits first, into ints. Index 0 of both tables is null,
 * as are depths 3, 5 and 7, so callers must use only the filled slots.
 */
using System;
using BitMiracle.Jpeg2k;

internal class SampleUnpacker
{
	public delegate void PlaneCopyDelegate(int[] samples, int[][] planes, int offset, uint count);

	public delegate void ByteUnpackDelegate(byte[] source, uint position, int[] destination, uint count);

	public static readonly PlaneCopyDelegate[] PlaneCopiers;

	public static readonly ByteUnpackDelegate[] ByteUnpackers;

	static SampleUnpacker()
	{
		// The index equals the number of planes, 1 to 4.
		PlaneCopiers = new PlaneCopyDelegate[5]
		{
			null,
			CopyOnePlane,
			CopyTwoPlanes,
			CopyThreePlanes,
			CopyFourPlanes
		};
		ByteUnpackers = new ByteUnpackDelegate[9]
		{
			null,
			Unpack1Bit,
			Unpack2Bit,
			null,
			Unpack4Bit,
			null,
			Unpack6Bit,
			null,
			Unpack8Bit
		};
	}

	private static void CopyOnePlane(int[] samples, int[][] planes, int offset, uint count)
	{
		// A single plane needs no deinterleaving, so this is a block copy. Offset and count are in
		// ints while BlockCopy takes bytes, hence the factor 4.
		Buffer.BlockCopy(samples, 0, planes[0], offset * 4, (int)count * 4);
	}

	private static void CopyTwoPlanes(int[] samples, int[][] planes, int offset, uint count)
	{
		int[] first = planes[0];
		int[] second = planes[1];
		uint i = 0u;
		// i counts pixel groups in samples while j walks the planes from offset, e.g. with offset
		// 10, samples[4] and samples[5] land at index 12.
		for (uint j = (uint)offset; i < count; i++, j++)
		{
			first[j] = samples[2 * i];
			second[j] = samples[2 * i + 1];
		}
	}

	private static void CopyThreePlanes(int[] samples, int[][] planes, int offset, uint count)
	{
		int[] first = planes[0];
		int[] second = planes[1];
		int[] third = planes[2];
		uint i = 0u;
		for (uint j = (uint)offset; i < count; i++, j++)
		{
			first[j] = samples[3 * i];
			second[j] = samples[3 * i + 1];
			third[j] = samples[3 * i + 2];
		}
	}

	private static void CopyFourPlanes(int[] samples, int[][] planes, int offset, uint count)
	{
		int[] first = planes[0];
		int[] second = planes[1];
		int[] third = planes[2];
		int[] fourth = planes[3];
		uint i = 0u;
		for (uint j = (uint)offset; i < count; i++, j++)
		{
			first[j] = samples[4 * i];
			second[j] = samples[4 * i + 1];
			third[j] = samples[4 * i + 2];
			fourth[j] = samples[4 * i + 3];
		}
	}

	private static void Unpack1Bit(byte[] source, uint position, int[] destination, uint count)
	{
		uint i;
		// Whole bytes give eight samples each; count & 0xFFFFFFF8 rounds count down to a multiple
		// of 8, e.g. 13 gives 8.
		for (i = 0u; i < (count & 0xFFFFFFF8u); i += 8)
		{
			uint value = source[position++];
			destination[i] = (int)(value >> 7);
			destination[i + 1] = (int)((value >> 6) & 1);
			destination[i + 2] = (int)((value >> 5) & 1);
			destination[i + 3] = (int)((value >> 4) & 1);
			destination[i + 4] = (int)((value >> 3) & 1);
			destination[i + 5] = (int)((value >> 2) & 1);
			destination[i + 6] = (int)((value >> 1) & 1);
			destination[i + 7] = (int)(value & 1);
		}
		// The remaining samples come from the high bits of one more byte, e.g. count 13 takes 5
		// samples from bits 7 to 3 of the second byte.
		if ((count & 7) != 0)
		{
			uint last = source[position];
			count &= 7u;
			destination[i] = (int)(last >> 7);
			if (count > 1)
			{
				destination[i + 1] = (int)((last >> 6) & 1);
				if (count > 2)
				{
					destination[i + 2] = (int)((last >> 5) & 1);
					if (count > 3)
					{
						destination[i + 3] = (int)((last >> 4) & 1);
						if (count > 4)
						{
							destination[i + 4] = (int)((last >> 3) & 1);
							if (count > 5)
							{
								destination[i + 5] = (int)((last >> 2) & 1);
								if (count > 6)
								{
									destination[i + 6] = (int)((last >> 1) & 1);
								}
							}
						}
					}
				}
			}
		}
	}

	private static void Unpack2Bit(byte[] source, uint position, int[] destination, uint count)
	{
		uint i;
		// Each byte gives four 2-bit samples, highest pair first; byte 0xB4 yields 2, 3, 1, 0.
		for (i = 0u; i < (count & 0xFFFFFFFCu); i += 4)
		{
			uint value = source[position++];
			destination[i] = (int)(value >> 6);
			destination[i + 1] = (int)((value >> 4) & 3);
			destination[i + 2] = (int)((value >> 2) & 3);
			destination[i + 3] = (int)(value & 3);
		}
		if ((count & 3) != 0)
		{
			uint last = source[position];
			count &= 3u;
			destination[i] = (int)(last >> 6);
			if (count > 1)
			{
				destination[i + 1] = (int)((last >> 4) & 3);
				if (count > 2)
				{
					destination[i + 2] = (int)((last >> 2) & 3);
				}
			}
		}
	}

	private static void Unpack4Bit(byte[] source, uint position, int[] destination, uint count)
	{
		uint i;
		for (i = 0u; i < (count & 0xFFFFFFFEu); i += 2)
		{
			uint value = source[position++];
			destination[i] = (int)(value >> 4);
			destination[i + 1] = (int)(value & 0xF);
		}
		// An odd count takes its last sample from the high nibble of one more byte.
		if ((count & 1) != 0)
		{
			byte last = source[position];
			destination[i] = last >> 4;
		}
	}

	private static void Unpack6Bit(byte[] source, uint position, int[] destination, uint count)
	{
		uint i;
		// Four 6-bit samples fill three bytes, with the middle two straddling byte boundaries,
		// e.g. bytes FC 0F C0 give 63, 0, 63, 0.
		for (i = 0u; i < (count & 0xFFFFFFFCu); i += 4)
		{
			uint first = source[position++];
			uint second = source[position++];
			uint third = source[position++];
			destination[i] = (int)(first >> 2);
			destination[i + 1] = (int)(((first & 3) << 4) | (second >> 4));
			destination[i + 2] = (int)(((second & 0xF) << 2) | (third >> 6));
			destination[i + 3] = (int)(third & 0x3F);
		}
		// A tail of one, two or three samples reads only as many bytes as it needs.
		if ((count & 3) != 0)
		{
			uint first = source[position++];
			count &= 3u;
			destination[i] = (int)(first >> 2);
			if (count > 1)
			{
				uint second = source[position++];
				destination[i + 1] = (int)(((first & 3) << 4) | (second >> 4));
				if (count > 2)
				{
					uint third = source[position];
					destination[i + 2] = (int)(((second & 0xF) << 2) | (third >> 6));
				}
			}
		}
	}

	private static void Unpack8Bit(byte[] source, uint position, int[] destination, uint count)
	{
		uint i = 0u;
		// Each byte is copied from position onward and widened to int.
		uint j = position;
		while (i < count)
		{
			destination[i] = source[j];
			i++;
			j++;
		}
	}
}
