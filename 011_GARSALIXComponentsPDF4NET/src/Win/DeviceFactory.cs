namespace GARSALIX.Components.PDF4NET.Win
{
    class DeviceFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected DeviceFactory() { }

        /// <summary>
        /// Multiplies two Galois field elements using a logarithm table
        /// and an antilogarithm (exponentiation) table.
        /// </summary>
        /// <param name="x">first field element.</param>
        /// <param name="y">second field element.</param>
        /// <param name="log">logarithm table.</param>
        /// <param name="alog">antilogarithm table.</param>
        /// <param name="fieldSize">number of elements in the field.</param>
        /// <returns>product of the two elements.</returns>
        private static int DisconnectAssistant(int x, int y, int[] log, int[] alog, int fieldSize)
        {
            // Zero has no logarithm, so a zero factor must short-circuit here; log[0] holds a
            // placeholder and would give a wrong product.
            if (x == 0 || y == 0)
            {
                return 0;
            }
            // Exponents add modulo fieldSize - 1, the order of the multiplicative group. For
            // example, with fieldSize 256, log 200 + log 100 = 300 wraps to 45.
            return alog[(log[x] + log[y]) % (fieldSize - 1)];
        }

        /// <summary>
        /// Computes Reed-Solomon error correction (ECC) words for
        /// all the words of an input byte array.
        /// </summary>
        /// <param name="data">input data words.</param>
        /// <param name="eccLength">number of ECC words to generate.</param>
        /// <param name="fieldSize">number of elements in the field.</param>
        /// <param name="primitive">primitive polynomial of the field.</param>
        /// <returns>array of ECC bytes.</returns>
        public static byte[] RemoveWindow(byte[] data, int eccLength, int fieldSize, int primitive)
        {
            // Treats the whole array as data; passing a shorter dataLength to the other overload
            // ignores the trailing words.
            return RemoveWindow(data, data.Length, eccLength, fieldSize, primitive);
        }

        /// <summary>
        /// Computes Reed-Solomon error correction (ECC) words for
        /// an input byte array.
        /// </summary>
        /// <param name="data">input data words.</param>
        /// <param name="dataLength">number of input data words.</param>
        /// <param name="eccLength">number of ECC words to generate.</param>
        /// <param name="fieldSize">number of elements in the field.</param>
        /// <param name="primitive">primitive polynomial of the field.</param>
        /// <returns>array of ECC bytes.</returns>
        public static byte[] RemoveWindow(byte[] data, int dataLength, int eccLength, int fieldSize, int primitive)
        {
            // Both tables are sized to the field. Every value alog produces must stay below
            // fieldSize, which holds only when primitive is a primitive polynomial of matching
            // degree.
            int[] log = new int[fieldSize];
            int[] alog = new int[fieldSize];

            // initialize log and antilog tables
            log[0] = 1 - fieldSize;
            // alog[i] is alpha^i with alpha = 2. Doubling is a shift, and once the value reaches
            // fieldSize it is reduced by XOR with the primitive polynomial.
            alog[0] = 1;
            int i = 1;
            for (; i < fieldSize; i++)
            {
                alog[i] = alog[i - 1] * 2;
                if (alog[i] >= fieldSize)
                {
                    alog[i] = alog[i] ^ primitive;
                }
                // Each nonzero element is visited once per cycle. alog[fieldSize - 1] wraps back
                // to 1, so log[1] ends up as fieldSize - 1, which is the same as 0 modulo
                // fieldSize - 1.
                log[alog[i]] = i;
            }

            // initialize generator polynomial
            int[] generator = new int[eccLength + 1];
            generator[0] = 1;

            // clear the remaining coefficients
            i = 1;
            for (; i <= eccLength; i++)
            {
                generator[i] = 0;
            }

            // for each of the m powers of alpha
            i = 1;
            // Builds the product of (x - alpha^i) for i = 1..eccLength. In characteristic 2,
            // subtraction is XOR, so the minus sign needs no special handling.
            for (; i <= eccLength; i++)
            {
                // multiply the current product by (x - alpha ^ i)
                generator[i] = generator[i - 1];

                // Coefficients are updated from the top down, so each generator[j - 1] is still
                // the previous round's value when it is read.
                int j = i - 1;
                for (; j >= 1; j--)
                {
                    generator[j] = generator[j - 1] ^ DisconnectAssistant(generator[j],
                        alog[i], log, alog, fieldSize);
                }
                generator[0] =
                    DisconnectAssistant(generator[0], alog[i], log, alog, fieldSize);
            }
            // One extra slot is allocated so ecc[k + 1] is readable at k = eccLength - 1. Because
            // this slot is always zero, the last word shifts in as zero, and the returned array is
            // one longer than eccLength.
            byte[] ecc = new byte[eccLength + 1];

            // for each input symbol
            i = 0;
            for (; i < dataLength; i++)
            {
                // Each data word is combined with the leading remainder word, as in a
                // polynomial-division shift register. The feedback is a field element and must be
                // below fieldSize for the log lookup.
                int feedback = ecc[0] ^ data[i];

                // shift over the per-symbol ECC word and add to the
                // next ECC word multiplied by feedback
                int k = 0;
                for (; k < eccLength; k++)
                {
                    // The generator is read in reverse order, because generator[eccLength - 1] is
                    // the coefficient that pairs with the first remainder word. The cast to byte
                    // assumes fieldSize is at most 256.
                    ecc[k] = (byte)(ecc[k + 1] ^ DisconnectAssistant(feedback,
                        generator[eccLength - k - 1], log, alog, fieldSize));
                }
            }
            return ecc;
        }

        /// <summary>
        /// Computes Reed-Solomon error correction (ECC) words for
        /// an input array of 16-bit words.
        /// </summary>
        /// <param name="data">input data words.
        ///</param>
        /// <param name="dataLength">number of input data words.
        ///</param>
        /// <param name="eccLength">number of ECC words to generate.
        ///</param>
        /// <param name="fieldSize">number of elements in the field.
        ///</param>
        /// <param name="primitive">primitive polynomial of the field.
        ///</param>
        /// <returns>array of ECC words.
        ///</returns>
        public static short[] RemoveWindow(short[] data, int dataLength, int eccLength, int fieldSize, int primitive)
        {
            // This is the same algorithm as the byte overload, but with 16-bit words, for fields
            // larger than 256 elements.
            int[] log = new int[fieldSize];
            int[] alog = new int[fieldSize];

            // initialize log and antilog tables
            log[0] = 1 - fieldSize;
            alog[0] = 1;
            int i = 1;
            for (; i < fieldSize; i++)
            {
                alog[i] = alog[i - 1] * 2;
                if (alog[i] >= fieldSize)
                {
                    alog[i] = alog[i] ^ primitive;
                }

                log[alog[i]] = i;
            }

            // initialize generator polynomial
            int[] generator = new int[eccLength + 1];
            generator[0] = 1;

            // clear the remaining coefficients
            i = 1;
            for (; i <= eccLength; i++)
            {
                generator[i] = 0;
            }

            // for each of the m powers of alpha
            i = 1;
            for (; i <= eccLength; i++)
            {
                // multiply the current product by (x - alpha ^ i)
                generator[i] = generator[i - 1];

                int j = i - 1;
                for (; j >= 1; j--)
                {
                    generator[j] = generator[j - 1]
                                           ^ DisconnectAssistant(generator[j], alog[i], log, alog, fieldSize);
                }

                generator[0] = DisconnectAssistant(generator[0], alog[i], log, alog, fieldSize);
            }

            // As in the byte version, the extra trailing slot stays zero, so the result holds
            // eccLength + 1 words.
            short[] ecc = new short[eccLength + 1];

            // for each input symbol
            i = 0;
            for (; i < dataLength; i++)
            {
                // A short that is sign-extended from a negative value would index log out of
                // range, so the input words must be nonnegative and below fieldSize.
                int feedback = ecc[0] ^ data[i];

                // shift over the per-symbol ECC word and add to the
                // next ECC word multiplied by feedback
                int k = 0;
                for (; k < eccLength; k++)
                {
                    ecc[k] = (short)(ecc[k + 1] ^
                                                    DisconnectAssistant(feedback, generator[eccLength - k - 1],
                                                        log, alog, fieldSize));
                }
            }
            return ecc;
        }
    }
}
