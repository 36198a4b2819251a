/*
 * Reads bitmap values one by one along a row, starting from a position set by SetPosition, and
 * yields 0 outside the bitmap.
 */
namespace evmelix_symbol02
{
    internal class BitmapRowReader
    {
        int column, row, width, height;
        global::evmelix_symbol001.evmelix_symbol081 source;


        internal BitmapRowReader(global::evmelix_symbol001.evmelix_symbol081 bitmap)
        {
            source = bitmap;
            height = bitmap.Height;
            width = bitmap.Width;
        }


        internal void SetPosition(int x, int y)
        {
            column = x;
            row = y;
        }


        internal int ReadNext()
        {
           // Rows out of range, or columns past the right edge, return 0 without advancing.
           if (row < 0 || row >= height || column >= width)
            {
                return 0;
            }

            // Negative columns still advance, so starting at x = -2 gives two zeros before column
            // 0 is read.
            if (column < 0)
            {
                column++;
                return 0;
            }

            int b = source.evmelix_symbol00(column, row);

            column++;
            return b;
        }

    }
}
