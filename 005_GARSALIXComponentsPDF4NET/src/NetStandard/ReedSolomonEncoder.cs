/*
 * Computes Reed-Solomon check words over a binary Galois field of fieldSize elements built from
 * primitivePolynomial. Each overload builds log and antilog tables, expands a generator
 * polynomial, then divides the data by it; the byte and short overloads differ only in element
 * type.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class ReedSolomonEncoder
	{
		protected ReedSolomonEncoder()
		{
		}

		private static int Multiply(int factor1, int factor2, int[] log, int[] exp, int fieldSize)
		{
			// Zero has no logarithm, since log[0] holds only a placeholder, so products with zero
			// are returned directly.
			if (factor1 == 0 || factor2 == 0)
			{
				return 0;
			}
			// Nonzero elements repeat with period fieldSize - 1, so the summed exponents wrap.
			// With fieldSize 256, logs 200 and 100 give exp[45].
			return exp[(log[factor1] + log[factor2]) % (fieldSize - 1)];
		}

		public static byte[] ComputeErrorCorrection(byte[] data, int eccCount, int fieldSize, int primitivePolynomial)
		{
			return ComputeErrorCorrection(data, data.Length, eccCount, fieldSize, primitivePolynomial);
		}

		public static byte[] ComputeErrorCorrection(byte[] data, int dataLength, int eccCount, int fieldSize, int primitivePolynomial)
		{
			int[] log = new int[fieldSize];
			int[] exp = new int[fieldSize];
			log[0] = 1 - fieldSize;
			exp[0] = 1;
			int i;
			for (i = 1; i < fieldSize; i++)
			{
				// Doubling multiplies by the primitive element. A result of fieldSize or more has
				// overflowed, and XOR with the polynomial brings it back into the field.
				exp[i] = exp[i - 1] * 2;
				if (exp[i] >= fieldSize)
				{
					exp[i] = exp[i] ^ primitivePolynomial;
				}
				log[exp[i]] = i;
			}
			int[] generator = new int[eccCount + 1];
			generator[0] = 1;
			for (i = 1; i <= eccCount; i++)
			{
				generator[i] = 0;
			}
			// Each pass multiplies the generator by (x + exp[i]), because addition in this field
			// is XOR.
			for (i = 1; i <= eccCount; i++)
			{
				generator[i] = generator[i - 1];
				for (int j = i - 1; j >= 1; j--)
				{
					generator[j] = generator[j - 1] ^ Multiply(generator[j], exp[i], log, exp, fieldSize);
				}
				generator[0] = Multiply(generator[0], exp[i], log, exp, fieldSize);
			}
			byte[] ecc = new byte[eccCount + 1];
			for (i = 0; i < dataLength; i++)
			{
				// The leading remainder term XOR the next data word scales the generator, and the
				// remainder shifts one place.
				int feedback = ecc[0] ^ data[i];
				for (int k = 0; k < eccCount; k++)
				{
					ecc[k] = (byte)(ecc[k + 1] ^ Multiply(feedback, generator[eccCount - k - 1], log, exp, fieldSize));
				}
			}
			return ecc;
		}

		public static short[] ComputeErrorCorrection(short[] data, int dataLength, int eccCount, int fieldSize, int primitivePolynomial)
		{
			int[] log = new int[fieldSize];
			int[] exp = new int[fieldSize];
			log[0] = 1 - fieldSize;
			exp[0] = 1;
			int i;
			for (i = 1; i < fieldSize; i++)
			{
				exp[i] = exp[i - 1] * 2;
				if (exp[i] >= fieldSize)
				{
					exp[i] = exp[i] ^ primitivePolynomial;
				}
				log[exp[i]] = i;
			}
			int[] generator = new int[eccCount + 1];
			generator[0] = 1;
			for (i = 1; i <= eccCount; i++)
			{
				generator[i] = 0;
			}
			for (i = 1; i <= eccCount; i++)
			{
				generator[i] = generator[i - 1];
				for (int j = i - 1; j >= 1; j--)
				{
					generator[j] = generator[j - 1] ^ Multiply(generator[j], exp[i], log, exp, fieldSize);
				}
				generator[0] = Multiply(generator[0], exp[i], log, exp, fieldSize);
			}
			// Short elements let fields hold values above 255.
			short[] ecc = new short[eccCount + 1];
			for (i = 0; i < dataLength; i++)
			{
				int feedback = ecc[0] ^ data[i];
				for (int k = 0; k < eccCount; k++)
				{
					ecc[k] = (short)(ecc[k + 1] ^ Multiply(feedback, generator[eccCount - k - 1], log, exp, fieldSize));
				}
			}
			return ecc;
		}
	}
}
