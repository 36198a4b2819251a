/*
 * Packs short or byte arrays into big-endian integers, and shifts a value, then masks it to its
 * low 32 or 8 bits.
 */
namespace pdfrender4net_symbol01
{
    class pdfrender4net_symbol07
    {
		internal static readonly int afc = 0;
		internal static readonly int afd = 1;

		internal static int pdfrender4net_symbol00(short[] values)
		{
			// Each element fills one byte slot, so {1,2,3,4} gives 0x01020304; an element above
			// 255 spills into the next-higher slot.
			return (((ushort)values[0]) << 24) | (((ushort)values[1]) << 16) | (((ushort)values[2]) << 8) | (((ushort)values[3]));
		}

		internal static int pdfrender4net_symbol01(short[] values)
		{
			return (((ushort)values[0]) << 8) | (((ushort)values[1]));
		}

		internal static long pdfrender4net_symbol00(long value, int shift, int direction)
        {
		    if (direction == afc)
                value <<= shift;
            else
                value >>= shift;

            long op1 = 0x00000000ffffffff;
            return value & op1;
        }

        internal static int pdfrender4net_symbol00(int value, int shift, int direction)
        {
		    // afc selects a left shift and any other direction a right shift; (0x1234, 4, afc)
		    // gives 0x12340, masked to 0x40.
		    if (direction == afc)
                value <<= shift;
            else
                value >>= shift;

            int op1 = 0xFF;
            return value & op1;
        }

		internal static int pdfrender4net_symbol00(byte[] values)
        {
            return ((values[0] << 24) | (values[1] << 16) | (values[2] << 8) | values[3]);
        }
    }
}
