/*
 * Keeps a rectangle of float samples in one flat array, sharing the position, size, offset and
 * row-step fields of the same base class; Data and DataFloat expose that one array.
 */
namespace evmelix_symbol041
{
	internal class evmelix_symbol09 : global::evmelix_symbol061.evmelix_symbol061
	{
		internal override int DataType
		{
			get { return 4; }
		}

		internal override object Data
		{
			get { return aso; }
			// Assigning anything other than a float array throws InvalidCastException.
			set { aso = (float[])value; }
		}

		internal evmelix_symbol09() { }

		/// <summary>
		/// The row step evmelix_symbol07 is set to the width, so w=3 and h=2 give six zeroed
		/// floats.
		/// </summary>
		internal evmelix_symbol09(int ulx, int uly, int w, int h)
		{
			this.evmelix_symbol08 = ulx;
			this.evmelix_symbol09 = uly;
			this.evmelix_symbol05 = w;
			this.evmelix_symbol04 = h;
			this.evmelix_symbol06 = 0;
			this.evmelix_symbol07 = w;
			aso = new float[w * h];
		}

		internal evmelix_symbol09(evmelix_symbol09 src)
		{
			this.evmelix_symbol08 = src.evmelix_symbol08;
			this.evmelix_symbol09 = src.evmelix_symbol09;
			this.evmelix_symbol05 = src.evmelix_symbol05;
			this.evmelix_symbol04 = src.evmelix_symbol04;
			this.evmelix_symbol06 = 0;
			this.evmelix_symbol07 = this.evmelix_symbol05;
			aso = new float[this.evmelix_symbol05 * this.evmelix_symbol04];

			for (int i = 0; i < this.evmelix_symbol04; i++)
			{
				// Source row i is read from i times the source row step, so with row step 5 and
				// width 3, row 1 copies elements 5 to 7 into positions 3 to 5.
				System.Array.Copy(src.aso, i * src.evmelix_symbol07,
					aso, i * this.evmelix_symbol07, this.evmelix_symbol05);
			}
		}

		internal virtual float[] DataFloat
		{
			set { aso = value; }
			get { return aso; }
		}
	}
}
