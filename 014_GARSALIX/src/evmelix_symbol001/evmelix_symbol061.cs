/*
 * Keeps a rectangle of int samples in one flat array, using the base class's position, size,
 * offset and row-step fields to locate each row; Data and DataInt expose that same array.
 */
namespace evmelix_symbol001
{
	internal class evmelix_symbol061 : global::evmelix_symbol061.evmelix_symbol061
	{
		
		internal override int DataType
		{
			get { return 3; }
		}

		internal override object Data
		{
			get { return asp; }
			// The cast means that assigning anything other than an int array throws
			// InvalidCastException.
			set { asp = (int[])value; }
		}

		internal virtual int[] DataInt
		{
			get { return asp; }
			set { asp = value; }
		}

		internal evmelix_symbol061() { }

		/// <summary>
		/// The row step evmelix_symbol07 is set to the width, so w=4 and h=2 give eight zeroed
		/// ints.
		/// </summary>
		internal evmelix_symbol061(int ulx , int uly , int w , int h)
		{
			this.evmelix_symbol08 = ulx;
			this.evmelix_symbol09 = uly;
			this.evmelix_symbol05 = w;
			this.evmelix_symbol04 = h;
			this.evmelix_symbol06 = 0;
			this.evmelix_symbol07 = w;
			asp = new int[w * h];
		}

		internal evmelix_symbol061(evmelix_symbol061 src)
		{
			this.evmelix_symbol08 = src.evmelix_symbol08;
			this.evmelix_symbol09 = src.evmelix_symbol09;
			this.evmelix_symbol05 = src.evmelix_symbol05;
			this.evmelix_symbol04 = src.evmelix_symbol04;
			this.evmelix_symbol06 = 0;
			// A copy always starts at offset zero with a row step equal to its width, whatever the
			// source used, so its rows sit end to end.
			this.evmelix_symbol07 = this.evmelix_symbol05;
			asp = new int[this.evmelix_symbol05 * this.evmelix_symbol04];

			for (int i = 0; i < this.evmelix_symbol04; i++)
			{
				// Source row i begins at the source offset plus i times the source row step; with
				// offset 2, row step 10 and width 4, row 1 copies elements 12 to 15 into positions
				// 4 to 7.
				System.Array.Copy(src.asp, src.evmelix_symbol06 + i * src.evmelix_symbol07,
				asp, i * this.evmelix_symbol07, this.evmelix_symbol05);
			}
		}
	}
}
