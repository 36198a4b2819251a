/*
 * Reads bitmap values one by one along a row from a set start position, returning 0 for any
 * position outside the bitmap's bounds.
 */
namespace pdfrender4net_symbol02
{
	internal class pdfrender4net_symbol09
	{
		private int x;
		private int y;
		
		private int width;
		private int height;
		
		private global::pdfrender4net_symbol07.pdfrender4net_symbol05 bitmap;

		internal pdfrender4net_symbol09(global::pdfrender4net_symbol07.pdfrender4net_symbol05 bitmap)
		{
			this.bitmap = bitmap;
			
			this.height = bitmap.pdfrender4net_symbol01();
			this.width = bitmap.pdfrender4net_symbol00();
		}
		
		internal void pdfrender4net_symbol00(int x, int y)
		{
			this.x = x;
			this.y = y;
		}
		
		internal int pdfrender4net_symbol00()
		{
			if (y < 0 || y >= height || x >= width)
				return 0;
				
			// A negative x still advances, so a run started left of the bitmap reaches column 0.
			// Rows out of range and x past the right edge return 0 without advancing.
			if (x < 0)
			{
				x++;
				return 0;
			}
	    
		    int output = bitmap.pdfrender4net_symbol00(x, y);
		    x++;
		
			return output;
		}

	}
}
