namespace pdfrender4net_symbol001
{
	using System.Runtime;

	using pdfrender4net_symbol05;

	internal class pdfrender4net_symbol041
    {
        private byte[,] pixels;
        private int pixelWidth, pixelHeight, rowLength;

		// Constructs a new pixel buffer given a width and a height
        internal pdfrender4net_symbol041(int width, int height)
        {
            // Rows are padded to whole bytes, so a width of 10 gives 2 bytes per row.
            pixels = new byte[height, (width + 7) / 8];
            rowLength = (width + 7) / 8;
            pixelWidth = width;
            pixelHeight = height;
        }

		// Reads 8 row-specific pixel data starting at x
        internal byte pdfrender4net_symbol00(int row, int x)
        {
            // Byte index and bit offset of x; indices outside the buffer throw
            // IndexOutOfRangeException.
            int bitIndex = x / 8;
            int shiftAmount = x % 8;

            if (shiftAmount == 0)
            {
                return (pixels[row, bitIndex]);
            }
            else
            {
                byte inputDataMask = (byte)(0xff >> shiftAmount);
                byte dataMask = (byte)(0xff << (8 - shiftAmount));

                // With offset 3, the top 5 bits come from this byte's low 5 bits and the low 3
                // from the next byte's top 3.
                byte leftData = (byte)((pixels[row, bitIndex] & inputDataMask) << shiftAmount);
                // At the row's last byte the low bits stay zero.
                if ((bitIndex + 1) >= rowLength)
                {
					if (pdfrender4net_symbol051.pdfrender4net_symbol05.abc)
						pdfrender4net_symbol051.pdfrender4net_symbol05.abe.WriteLine("returning");
					return leftData;
                }
                byte rightData = (byte)((pixels[row, bitIndex + 1] & dataMask) >> (8 - shiftAmount));

                return (byte)(leftData | rightData);
            }
        }

		// Writes the 8 row-specific pixel data to the given row starting at x
        internal void pdfrender4net_symbol00(int row, int x, byte value)
        {
            int bitIndex = x / 8;
            int shiftAmount = x % 8;

            if (shiftAmount == 0)
            {
                pixels[row, bitIndex] = value;
                return;
            }

            // right part
            byte rightData = (byte)(value >> shiftAmount);
            // Keeps this byte's top shift bits; the value's high bits fill the rest.
            byte rightMask = (byte)(0xff << (8 - shiftAmount));
            pixels[row, bitIndex] &= rightMask;
            pixels[row, bitIndex] |= rightData;

            // At the row's last byte the value's low shift bits are dropped.
            if ((bitIndex + 1) >= rowLength)
            {
                return;
            }

            // left part
            byte leftData = (byte)(value << (8 - shiftAmount));
            byte leftMask = (byte)(0xff >> shiftAmount);
            pixels[row, bitIndex + 1] &= leftMask;
            pixels[row, bitIndex + 1] |= leftData;
        }

		// Sets the pixel data at (row, col) to 1
        internal void cfu(int row, int col)
        {
            // Single pixels use bit col % 8 counted from the high end, so col 10 is mask 0x20 in
            // byte 1.
            byte mask = (byte)(0x80 >> (col % 8));
            pixels[row, col / 8] |= mask;
        }

		// Clears the pixel data at (row, col) to 0
        internal void pdfrender4net_symbol01(int row, int col)
        {
            byte mask = (byte)(0x80 >> (col % 8));
            pixels[row, col / 8] &= (byte)~mask;
        }

		// Returns pixel data at (row, col)
        internal bool cfv(int row, int col)
        {
            byte mask = (byte)(0x80 >> (col % 8));
            return (pixels[row, col / 8] & mask) != 0;
        }

		// Fills the pixel data with the value
        internal void pdfrender4net_symbol00(bool value)
        {
            // Padding bits past the width are filled too.
            byte fill = (byte)(value ? 0xff : 0x00);
            for (int row = 0; row < pixels.GetLength(0); row++)
            {
                for (int i = 0; i < rowLength; i++)
                {
                    pixels[row, i] = fill;
                }
            }
        }
    }
}
