/*
 * Computes Reed-Solomon error-correction symbols over a binary Galois field. The field is given by
 * its size and a reducing polynomial. Each Encode builds log and antilog tables, forms the
 * generator polynomial from them, and then divides the data by it with a shift-register loop. The
 * remainder is returned. A byte overload and a short overload are provided for symbols of
 * different widths.
 */
namespace pdf4net_symbol00010
{
	internal class ReedSolomonEncoder
	{
		protected ReedSolomonEncoder()
		{
		}

		/// <summary>
		/// Multiplies in the field by adding logarithms modulo fieldSize-1. Zero has no logarithm,
		/// so it is handled before any table lookup.
		/// </summary>
		private static int Multiply(int a, int b, int[] log, int[] exp, int fieldSize)
		{
			if (a == 0 || b == 0)
			{
				return 0;
			}
			return exp[(log[a] + log[b]) % (fieldSize - 1)];
		}

		public static byte[] Encode(byte[] data, int eccLength, int fieldSize, int polynomial)
		{
			return Encode(data, data.Length, eccLength, fieldSize, polynomial);
		}

		public static byte[] Encode(byte[] data, int length, int eccLength, int fieldSize, int polynomial)
		{
			int i;
			int j;
			int feedback;
			int[] log = new int[fieldSize];
			int[] exp = new int[fieldSize];
			// log[0] is only a placeholder, because Multiply never looks up the log of zero.
			log[0] = 1 - fieldSize;
			exp[0] = 1;
			i = 1;
			while (i < fieldSize)
			{
				// Each step doubles the value and reduces it with the polynomial once it leaves
				// the field. For example, with fieldSize 8 and polynomial 11, exp runs 1, 2, 4, 3,
				// 6, 7, 5.
				exp[i] = exp[i - 1] * 2;
				if (exp[i] >= fieldSize)
				{
					exp[i] = exp[i] ^ polynomial;
				}
				log[exp[i]] = i;
				i++;
			}
			int[] generator = new int[eccLength + 1];
			generator[0] = 1;
			i = 1;
			while (i <= eccLength)
			{
				generator[i] = 0;
				i++;
			}
			i = 1;
			// Multiplies in one factor per round, using exp[i] for i from 1 to eccLength. Addition
			// in the field is XOR, so the coefficients are updated with ^.
			while (i <= eccLength)
			{
				generator[i] = generator[i - 1];
				j = i - 1;
				while (j >= 1)
				{
					generator[j] = generator[j - 1] ^ Multiply(generator[j], exp[i], log, exp, fieldSize);
					j--;
				}
				generator[0] = Multiply(generator[0], exp[i], log, exp, fieldSize);
				i++;
			}
			// The array has eccLength+1 slots. The last slot is never written and stays 0, feeding
			// zeros into the shift. Only the first eccLength values are check symbols.
			byte[] ecc = new byte[eccLength + 1];
			i = 0;
			while (i < length)
			{
				// The feedback is the incoming data symbol XOR the leading remainder symbol. Each
				// step shifts the remainder left by one and adds feedback times the generator
				// coefficients.
				feedback = ecc[0] ^ data[i];
				j = 0;
				while (j < eccLength)
				{
					ecc[j] = (byte)(ecc[j + 1] ^ Multiply(feedback, generator[eccLength - j - 1], log, exp, fieldSize));
					j++;
				}
				i++;
			}
			return ecc;
		}

		/// <summary>
		/// Same algorithm with short symbols, for fields whose elements do not fit in a byte.
		/// </summary>
		public static short[] Encode(short[] data, int length, int eccLength, int fieldSize, int polynomial)
		{
			int i;
			int j;
			int feedback;
			int[] log = new int[fieldSize];
			int[] exp = new int[fieldSize];
			log[0] = 1 - fieldSize;
			exp[0] = 1;
			i = 1;
			while (i < fieldSize)
			{
				exp[i] = exp[i - 1] * 2;
				if (exp[i] >= fieldSize)
				{
					exp[i] = exp[i] ^ polynomial;
				}
				log[exp[i]] = i;
				i++;
			}
			int[] generator = new int[eccLength + 1];
			generator[0] = 1;
			i = 1;
			while (i <= eccLength)
			{
				generator[i] = 0;
				i++;
			}
			i = 1;
			while (i <= eccLength)
			{
				generator[i] = generator[i - 1];
				j = i - 1;
				while (j >= 1)
				{
					generator[j] = generator[j - 1] ^ Multiply(generator[j], exp[i], log, exp, fieldSize);
					j--;
				}
				generator[0] = Multiply(generator[0], exp[i], log, exp, fieldSize);
				i++;
			}
			short[] ecc = new short[eccLength + 1];
			i = 0;
			while (i < length)
			{
				feedback = ecc[0] ^ data[i];
				j = 0;
				while (j < eccLength)
				{
					ecc[j] = (short)(ecc[j + 1] ^ Multiply(feedback, generator[eccLength - j - 1], log, exp, fieldSize));
					j++;
				}
				i++;
			}
			return ecc;
		}
	}

}
