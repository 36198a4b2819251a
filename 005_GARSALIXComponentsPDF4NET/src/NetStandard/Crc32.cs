/*
 * Computes a table-driven CRC-32 over bytes fed in blocks, one at a time or as a run of the same
 * byte, keeping the running value in crc. Each constructor builds the 256-entry lookup table from
 * the polynomial before any update can run. The reflected flag picks both how the table is laid
 * out and which way each update shifts. Crc32Result reads the finished checksum at any point,
 * Reset restarts the running value, and Combine folds in a second value by advancing the state
 * across a given number of zero bytes with GF(2) matrix powers.
 */
using System;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
  internal class Crc32
  {

        // CRC-32 polynomial (reversed representation)
        const Int32 POLY_TABLE_CRC32 = unchecked((int)0xEDB88320);

        /// <summary>
        /// Polynomial in the LSB-first form used by the table loop and by the one-bit operator that
        /// Combine builds.
        /// </summary>
        UInt32 Poly;

        long _current; // Number of bytes processed so far
        /// <summary>
        /// When true, the table is stored bit-reversed and each update shifts left, taking its
        /// index from the top byte of crc.
        /// </summary>
        bool reflectedAlgorithm;
        UInt32[] _table;
        const int BufferSize = 8192;


        internal Crc32() : this(false) { }
        internal Crc32(bool reflectedAlgorithm) : this(POLY_TABLE_CRC32, reflectedAlgorithm)
        {
        }

        /// <summary>
        /// Starts at all ones; Crc32Result returns the complement, the usual final XOR for CRC-32.
        /// </summary>
        UInt32 crc = 0xFFFFFFFFu;

        internal Crc32(int polynomial, bool reflectedAlgorithm)
        {
            this.reflectedAlgorithm = reflectedAlgorithm;
            this.Poly = (UInt32)polynomial;
            ComputeLookupTable();
        }

        internal long TotalBytesRead
        {
            get { return _current; }
        }
        internal int Crc32Result
        {
            get
            {
				unchecked
				{
					return (int)~crc;
				}
            }
        }

        internal int ComputeCrc32(int init_value, byte data_byte)
        {
            return InternalComputeCrc32((uint)init_value, data_byte);
        }

        /// <summary>
        /// A single stateless step that XORs the byte into the low byte of init_value, looks the
        /// result up, and XORs in the remaining shifted bits; the crc field is not touched.
        /// </summary>
        internal int InternalComputeCrc32(UInt32 init_value, byte data_byte)
        {
            return (int)(_table[(init_value ^ data_byte) & 0xff] ^ (init_value >> 8));
        }



        internal void SlurpBlock(byte[] buf, int offset, int count)
        {
            if (buf == null)
            {
                throw new Exception("The data buffer must not be null.");
            }
			unchecked {
	            for (int i = 0; i < count; i++)
				{
	                // Get the byte at the specified position
	                int currentPosition = offset + i;
	                byte byteAt = buf[currentPosition];
					
	                // In the else branch & binds tighter than ^, so the index is (crc & 0xff) ^
	                // byte, which always falls between 0 and 255.
	                if (reflectedAlgorithm)
						crc = (crc << 8) ^ _table[crc >> 24 ^ byteAt];
					else
						crc = (crc >> 8) ^ _table[crc & 0xff ^ byteAt];
	            }
			}

            // Only SlurpBlock adds to the byte count; the single-byte and repeated-byte updates
            // do not.
            _current += count;
        }

        internal void UpdateCRC(byte b)
        {
			unchecked
			{
	            if (reflectedAlgorithm)
					crc = (crc << 8) ^ _table[crc >> 24 ^ b];
				else
					crc = (crc >> 8) ^ _table[crc & 0xff ^ b];
			}
        }

        internal void UpdateCRC(byte b, int repeats)
        {
			unchecked
			{
	            // A repeats value of zero or less leaves crc unchanged.
	            while (repeats-- > 0)
	            {
		            if (reflectedAlgorithm)
						crc = (crc << 8) ^ _table[crc >> 24 ^ b];
					else
						crc = (crc >> 8) ^ _table[crc & 0xff ^ b];
				}
			}
        }

        /// <summary>
        /// Swaps neighbouring bits, then 2-bit pairs, then nibbles, and finally reverses the order
        /// of the four bytes.
        /// </summary>
        static uint ReverseBits(uint v)
        {
            UInt32 temp = v;
            temp = (temp & 0x55555555) << 1 | (temp >> 1) & 0x55555555;
            temp = (temp & 0x33333333) << 2 | (temp >> 2) & 0x33333333;
            temp = (temp & 0x0f0f0f0f) << 4 | (temp >> 4) & 0x0f0f0f0f;
            temp = temp << 24 | (temp & 0xff00) << 8 | (temp >> 8) & 0xff00 | temp >> 24;
            return temp;
        }

        static byte ReverseBits(byte v)
        {
            int temp = v * 0x20202;
            uint mbitmask = 0x01044010;
            uint m1 = (uint)temp & mbitmask;
            uint m0 = (uint)(temp << 2) & mbitmask << 1;
            return (byte)((0x01001001 * (m0 + m1)) >> 24);
        }

        private void ComputeLookupTable()
        {
            _table = new UInt32[256];

            byte b = 0;
            // b is a byte, so the do-while stops when ++b wraps from 255 to 0, filling all 256
            // entries; each entry is b run through eight shift-and-XOR steps, so entry 0 is 0.
            do
            {
                var tmc = (UInt32)b;
                for (byte bitIndex = 8; bitIndex > 0; bitIndex--)
				{
                    if ((tmc & 1) == 1)
                        tmc = (tmc >> 1) ^ Poly;
                    else
                        tmc >>= 1;
				}

                if (reflectedAlgorithm)
                    _table[ReverseBits(b)] = ReverseBits(tmc);
                else _table[b] = tmc;
            } while (++b != 0);
        }

        private UInt32 MultiplyMatrix(UInt32[] matrix, UInt32 vector)
        {
            UInt32 result = 0;
            int i = 0;
            // Carry-less product over GF(2) that XORs together the columns picked by the set bits
            // of vector, so a vector of 5 gives matrix[0] ^ matrix[2].
            while (vector != 0)
            {
                if ((vector & 1) == 1)
                    result ^= matrix[i];
                vector >>= 1;
                i++;
            }

            return result;
        }

        private void SquareMatrix(UInt32[] square, UInt32[] matrix)
        {
            // Writes matrix times matrix into square, which must be a separate array of at least
            // 32 entries.
            for (int i = 0; i < 32; i++)
                square[i] = MultiplyMatrix(matrix, matrix[i]);
        }


        internal void Combine(int bytesToSubtract, int numBytes)
        {
            UInt32[] matrix1 = new UInt32[32];
            UInt32[] CRCStorage = new UInt32[32];
            // With numBytes of 0, crc is left as it is.
            if (numBytes == 0)
                return;

			unchecked
			{
				UInt32 finalData = ~crc;

				UInt32 matrix2Head = (uint) bytesToSubtract;

				// CRCStorage starts as the operator for one zero bit; the two squarings below turn
				// it into the operators for two and then four zero bits.
				CRCStorage[0] = Poly;

				UInt32 n = 1;
				for (int i = 1; i < 32; i++)
				{
					CRCStorage[i] = n;
					n <<= 1;
				}

				SquareMatrix(matrix1, CRCStorage);
				SquareMatrix(CRCStorage, matrix1);

				unchecked
				{
					UInt32 length = (uint)numBytes;

					// Each squaring doubles the zero run, starting at one byte, while the two
					// arrays swap roles; for numBytes 3 the one-byte operator is applied and then
					// the two-byte operator.
					do
					{
						SquareMatrix(matrix1, CRCStorage);

						if ((length & 1) == 1)
							finalData = MultiplyMatrix(matrix1, finalData);

						length >>= 1;
						if (length == 0)
							break;

						SquareMatrix(CRCStorage, matrix1);

						if ((length & 1) == 1)
							finalData = MultiplyMatrix(CRCStorage, finalData);

						length >>= 1;
					} while (length != 0);
				}
				// After the state has advanced over numBytes zero bytes, bytesToSubtract is XORed
				// in and the result is stored complemented, matching the all-ones start.
				finalData = finalData ^ matrix2Head;

				crc = ~finalData;
			}

        }

		internal void Reset()
		{
			// Only the running value is reset; TotalBytesRead keeps its count.
			crc = 0xFFFFFFFFu;
		}
  }
}
