/*
 * Computes Reed-Solomon style check symbols over a binary extension field. Each
 * UnregisterPartition overload first builds exponent and logarithm tables from the given
 * polynomial. It then multiplies out a generator polynomial whose roots are the first eccLength
 * powers of 2, and divides the data through it, returning the remainder. Multiply does every field
 * product through those tables. The byte and short overloads differ only in the element type of
 * the data and the result.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class FormSite
    {
        protected FormSite()
        {
        }

        /// <summary>
        /// Field product through logarithms: adds the two logarithms modulo fieldSize - 1 and looks
        /// up that power. Zero has no logarithm, so it is handled first.
        /// </summary>
        private static int Multiply(int x, int y, int[] logTable, int[] expTable, int fieldSize)
        {
            if (x == 0 || y == 0)
            {
                return 0;
            }
            return expTable[(logTable[x] + logTable[y]) % (fieldSize - 1)];
        }

        public static byte[] UnregisterPartition(byte[] data, int eccLength, int fieldSize, int polynomial)
        {
            return UnregisterPartition(data, data.Length, eccLength, fieldSize, polynomial);
        }

        public static byte[] UnregisterPartition(byte[] data, int dataLength, int eccLength, int fieldSize, int polynomial)
        {
            int[] logTable = new int[fieldSize];
            int[] expTable = new int[fieldSize];
            // logTable[0] is only a placeholder, because Multiply never looks up the logarithm of
            // zero.
            logTable[0] = 1 - fieldSize;
            expTable[0] = 1;

            for (int i = 1; i < fieldSize; i++)
            {
                expTable[i] = expTable[i - 1] * 2;
                // polynomial must contain the bit worth fieldSize, so the XOR brings the doubled
                // value back below fieldSize. For a primitive polynomial the last pass wraps back
                // to 1 and sets logTable[1] to fieldSize - 1, which the modulo in Multiply treats
                // as 0.
                if (expTable[i] >= fieldSize)
                {
                    expTable[i] = expTable[i] ^ polynomial;
                }
                logTable[expTable[i]] = i;
            }
            int[] generator = new int[eccLength + 1];
            generator[0] = 1;
            for (int j = 1; j <= eccLength; j++)
            {
                generator[j] = 0;
            }

            // Multiplies the generator by (x + 2^i) in place, with array index equal to degree.
            // Starting from [1], i = 1 gives [2, 1] and i = 2 gives [8, 6, 1], since 2·4 = 8 and 2
            // XOR 4 = 6.
            for (int i = 1; i <= eccLength; i++)
            {
                generator[i] = generator[i - 1];
                for (int j = i - 1; j >= 1; j--)
                {
                    generator[j] = generator[j - 1] ^ Multiply(generator[j], expTable[i], logTable, expTable, fieldSize);
                }
                generator[0] = Multiply(generator[0], expTable[i], logTable, expTable, fieldSize);
            }

            // Long division run as a shift register: remainder[0] is the highest remainder
            // coefficient, and the extra last slot is never written, so it shifts in zeros.
            byte[] remainder = new byte[eccLength + 1];
            for (int i = 0; i < dataLength; i++)
            {
                int feedback = remainder[0] ^ data[i];
                for (int j = 0; j < eccLength; j++)
                {
                    remainder[j] = (byte)(remainder[j + 1] ^ Multiply(feedback, generator[eccLength - j - 1], logTable, expTable, fieldSize));
                }
            }

            return remainder;
        }

        public static short[] UnregisterPartition(short[] data, int dataLength, int eccLength, int fieldSize, int polynomial)
        {
            int[] logTable = new int[fieldSize];
            int[] expTable = new int[fieldSize];
            logTable[0] = 1 - fieldSize;
            expTable[0] = 1;
            for (int i = 1; i < fieldSize; i++)
            {
                expTable[i] = expTable[i - 1] * 2;
                if (expTable[i] >= fieldSize)
                {
                    expTable[i] = expTable[i] ^ polynomial;
                }
                logTable[expTable[i]] = i;
            }
            int[] generator = new int[eccLength + 1];
            generator[0] = 1;
            for (int j = 1; j <= eccLength; j++)
            {
                generator[j] = 0;
            }

            for (int i = 1; i <= eccLength; i++)
            {
                generator[i] = generator[i - 1];
                for (int j = i - 1; j >= 1; j--)
                {
                    generator[j] = generator[j - 1] ^ Multiply(generator[j], expTable[i], logTable, expTable, fieldSize);
                }
                generator[0] = Multiply(generator[0], expTable[i], logTable, expTable, fieldSize);
            }
            short[] remainder = new short[eccLength + 1];
            for (int i = 0; i < dataLength; i++)
            {
                int feedback = remainder[0] ^ data[i];
                for (int j = 0; j < eccLength; j++)
                {
                    remainder[j] = (short)(remainder[j + 1] ^ Multiply(feedback, generator[eccLength - j - 1], logTable, expTable, fieldSize));
                }
            }
            return remainder;
        }
    }
}
