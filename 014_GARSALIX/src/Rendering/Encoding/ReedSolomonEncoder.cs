namespace Rendering.Encoding
{
	/// <summary>
	/// This produces Reed-Solomon codes for a message.
	/// </summary>
	internal class ReedSolomonEncoder
	{
		protected ReedSolomonEncoder()
		{
		}

		/// <summary>
		/// Zero has no logarithm, so any zero factor returns 0 without a table lookup.
		/// </summary>
		private static int Multiply(int a, int b, int[] log, int[] antilog, int fieldSize)
		{
			if ((a != 0) && (b != 0))
			{
				return antilog[(log[a] + log[b]) % (fieldSize - 1)];
			}
			return 0;
		}

		/// <summary>
		/// Given input array of data and how many parity bytes to produce,
		/// it will return an array of the parity bytes for the whole input array.
		/// </summary>
		/// <param name="data">An array of bytes used to generate the parity bytes.</param>
		/// <param name="parityCount">The number of parity bytes to produce.</param>
		/// <param name="fieldSize">Field size.</param>
		/// <param name="primeModulus">Prime Modulus of the finite field.</param>
		/// <returns></returns>
		public static byte[] EncodeReedSolomon(byte[] data, int parityCount, int fieldSize, int primeModulus)
		{
			return GenerateCheckBytes(data, data.Length, parityCount, fieldSize, primeModulus);
		}

		/// <summary>
		/// Given an array of data and how many parity bytes to produce 
		/// will return an array of the performed parity bytes.
		/// </summary>
		/// <param name="data">An array of bytes used to generate the parity bytes.</param>
		/// <param name="length">The number of bytes to be encoded. This may be a subset of
		/// <c>data</c>.</param>
		/// <param name="parityCount">The number of parity bytes to produce.</param>
		/// <param name="fieldSize">Field size.</param>
		/// <param name="primeModulus">Prime Modulus of the finite field.</param>
		/// <returns></returns>
		public static byte[] GenerateCheckBytes(byte[] data, int length,
			int parityCount, int fieldSize, int primeModulus)
		{
			int i;
			int j;
			int k;
			int[] log = new int[fieldSize];
			int[] antilog = new int[fieldSize];
			// log[0] is a placeholder; Multiply never looks it up. The loop ends by setting log[1]
			// to fieldSize-1, which the modulo in Multiply treats the same as 0.
			log[0] = 1 - fieldSize;
			antilog[0] = 1;
			for (i = 1; i < fieldSize; i++)
			{
				antilog[i] = antilog[i - 1] * 2;
				if (antilog[i] >= fieldSize)
				{
					antilog[i] = antilog[i] ^ primeModulus;
				}
				log[antilog[i]] = i;
			}
			int[] polynomial = new int[parityCount + 1];
			polynomial[0] = 1;
			for (i = 1; i <= parityCount; i++)
			{
				polynomial[i] = 0;
			}
			// Builds the generator as the product of (x + 2^i) for i = 1..parityCount, using the
			// antilog table.
			for (i = 1; i <= parityCount; i++)
			{
				polynomial[i] = polynomial[i - 1];
				for (j = i - 1; j >= 1; j--)
				{
					polynomial[j] = polynomial[j - 1] ^
						Multiply(polynomial[j], antilog[i], log, antilog, fieldSize);
				}
				polynomial[0] = Multiply(polynomial[0], antilog[i], log, antilog, fieldSize);
			}
			// One byte longer than parityCount. The last slot is never written, so it is always 0.
			byte[] result = new byte[parityCount + 1];
			// Only the first length bytes are encoded, which lets callers leave out a trailing
			// slot.
			for (i = 0; i < length; i++)
			{
				k = result[0] ^ data[i];
				for (j = 0; j < parityCount; j++)
				{
					result[j] = (byte)(result[j + 1] ^
						Multiply(k, polynomial[parityCount - j - 1],
						log, antilog, fieldSize));
				}
			}
			return result;
		}
	}
}
