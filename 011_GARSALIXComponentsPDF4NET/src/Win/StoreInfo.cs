namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// This class holds only static Reed-Solomon routines. The protected constructor stops outside
    /// code from creating it directly.
    /// </summary>
    internal class StoreInfo
    {
        protected StoreInfo() { }

        /// <summary>
        /// Computes the result of multiplying x by y in the finite field GF(2^m).
        /// </summary>
        /// <param name="x">The first field element.</param>
        /// <param name="y">The second field element.</param>
        /// <param name="log">The logarithm table of the field.</param>
        /// <param name="alog">The antilogarithm table of the field.</param>
        /// <param name="fieldSize">The size of the field.</param>
        /// <returns>The product of x and y.</returns>
        static private int Multiply(int x, int y, int[] log, int[] alog, int fieldSize)
        {
            // Zero has no logarithm, so a product involving zero has to be handled before the
            // table lookup.
            if (x == 0 || y == 0)
                return 0;
            // Exponents wrap modulo fieldSize - 1. For example, with fieldSize 256, log values 200
            // and 100 give alog[300 % 255], which is alog[45].
            return alog[(log[x] + log[y]) % (fieldSize - 1)];
        }

        /// <summary>
        /// Computes the Reed-Solomon redundancy for all the given data.
        /// </summary>
        /// <param name="data">The input data coefficients.</param>
        /// <param name="eccLength">The number of redundant coefficients.</param>
        /// <param name="fieldSize">The size of the field.</param>
        /// <param name="polynomial">The primitive polynomial of the field.</param>
        /// <returns>The redundancy coefficients.</returns>
        public static byte[] SortEmulator(byte[] data, int eccLength, int fieldSize, int polynomial)
        {
            // This overload processes the whole array.
            return SortEmulator(data, data.Length, eccLength, fieldSize, polynomial);
        }

        /// <summary>
        /// Computes the Reed-Solomon redundancy for the given data.
        /// </summary>
        /// <param name="data">The input data coefficients.</param>
        /// <param name="dataLength">The number of input data coefficients.</param>
        /// <param name="eccLength">The number of redundant coefficients.</param>
        /// <param name="fieldSize">The size of the field.</param>
        /// <param name="polynomial">The primitive polynomial of the field.</param>
        /// <returns>The redundancy coefficients.</returns>
        public static byte[] SortEmulator(byte[] data, int dataLength, int eccLength, int fieldSize, int polynomial)
        {
            // build the logarithm and antilogarithm tables
            int[] log = new int[fieldSize];
            int[] alog = new int[fieldSize];
            // Zero has no real logarithm. This placeholder is never used as an index, because
            // Multiply returns early for zero.
            log[0] = 1 - fieldSize;
            alog[0] = 1;
            int i;
            for (i = 1; i < fieldSize; i++)
            {
                // Each step multiplies by 2. When the result goes out of range, polynomial is
                // XORed in to reduce it back into the field. This only works if polynomial
                // includes the top bit fieldSize.
                alog[i] = alog[i - 1] * 2;
                if (alog[i] >= fieldSize)
                {
                    alog[i] = alog[i] ^ polynomial;
                }
                // The table loop assumes fieldSize is a power of two and polynomial is primitive.
                // Otherwise alog values repeat and some log entries are never filled.
                log[alog[i]] = i;
            }
            int j;
            int[] generator = new int[eccLength + 1];
            generator[0] = 1; // lead co-efficient is always 1
            for (i = 1; i <= eccLength; i++)
            {
                generator[i] = 0;
            }
            // Each pass multiplies the generator by (x + alog[i]). Going through j from high to
            // low reads each old coefficient before it is overwritten.
            for (i = 1; i <= eccLength; i++)
            {
                generator[i] = generator[i - 1];
                for (j = i - 1; j >= 1; j--)
                {
                    generator[j] = generator[j - 1] ^ StoreInfo.Multiply(generator[j], alog[i], log, alog, fieldSize);
                }
                generator[0] = StoreInfo.Multiply(generator[0], alog[i], log, alog, fieldSize);
            }
            // The array has eccLength + 1 slots, but only the first eccLength hold redundancy. The
            // last slot is always 0 and is read as the zero that shifts in.
            byte[] result = new byte[eccLength + 1];
            for (i = 0; i < dataLength; i++)
            {
                // Division in an LFSR: the leading remainder coefficient XOR the next data value
                // feeds back through the generator taps.
                int feedback = result[0] ^ data[i];
                for (j = 0; j < eccLength; j++)
                {
                    // The byte cast drops high bits, so byte results are only correct when
                    // fieldSize is at most 256.
                    result[j] = (byte)(result[j + 1] ^
                        StoreInfo.Multiply(feedback, generator[eccLength - j - 1], log, alog, fieldSize));
                }
            }
            return result;
        }

        /// <summary>
        /// Computes the Reed-Solomon redundancy for the given data.
        /// </summary>
        /// <param name="data">The input data coefficients.</param>
        /// <param name="dataLength">The number of input data coefficients.</param>
        /// <param name="eccLength">The number of redundant coefficients.</param>
        /// <param name="fieldSize">The size of the field.</param>
        /// <param name="polynomial">The primitive polynomial of the field.</param>
        /// <returns>The redundancy coefficients.</returns>
        public static short[] SortEmulator(short[] data, int dataLength, int eccLength, int fieldSize, int polynomial)
        {
            // build the logarithm and antilogarithm tables
            int[] log = new int[fieldSize];
            int[] alog = new int[fieldSize];
            log[0] = 1 - fieldSize;
            alog[0] = 1;
            int i;
            for (i = 1; i < fieldSize; i++)
            {
                alog[i] = alog[i - 1] * 2;
                if (alog[i] >= fieldSize)
                {
                    alog[i] = alog[i] ^ polynomial;
                }
                log[alog[i]] = i;
            }
            int j;
            int[] generator = new int[eccLength + 1];
            generator[0] = 1; // lead co-efficient is always 1
            for (i = 1; i <= eccLength; i++)
            {
                generator[i] = 0;
            }
            for (i = 1; i <= eccLength; i++)
            {
                generator[i] = generator[i - 1];
                for (j = i - 1; j >= 1; j--)
                {
                    generator[j] = generator[j - 1] ^ StoreInfo.Multiply(generator[j], alog[i], log, alog, fieldSize);
                }
                generator[0] = StoreInfo.Multiply(generator[0], alog[i], log, alog, fieldSize);
            }
            short[] result = new short[eccLength + 1];
            for (i = 0; i < dataLength; i++)
            {
                int feedback = result[0] ^ data[i];
                for (j = 0; j < eccLength; j++)
                {
                    // The short cast keeps up to 16 bits of each remainder coefficient.
                    result[j] = (short)(result[j + 1] ^
                        StoreInfo.Multiply(feedback, generator[eccLength - j - 1], log, alog, fieldSize));
                }
            }
            return result;
        }
    }
}
