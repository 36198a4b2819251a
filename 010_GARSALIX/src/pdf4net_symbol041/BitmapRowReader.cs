/*
 * Reads bitmap values one after another along a row from a chosen start, returning 0 outside the
 * bitmap.
 */
namespace pdf4net_symbol041 {
	internal class BitmapRowReader {

		private int column;
		private int row;

		private int width;
		private int height;

		private pdf4net_symbol061.pdf4net_symbol031 bitmap;

		internal BitmapRowReader (pdf4net_symbol061.pdf4net_symbol031 bitmap) {
			this.bitmap = bitmap;
			height = bitmap.Height;
			width = bitmap.Width;
		}

		internal void SetPosition (int x, int y) {
			column = x;
			row = y;
		}

		internal int ReadNext () {

			// Off-row or past the right edge, the column stops advancing.
			if (row < 0 || row >= height || column >= width) {
				return 0;
			}

			// Negative columns still advance: starting at x = -2 gives two zeros, then the value
			// at column 0.
			if(column < 0) {
				column++;
				return 0;
			}

			int value = bitmap.pdf4net_symbol00 (column, row);
			column++;

			return value;
		}
	}
}
