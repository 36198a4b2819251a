/*
 * Holds two doubles, two ushorts, two uints, an int array, a third ushort and two ints.
 */
namespace pdfrender4net_symbol08
{
	internal class pdfrender4net_symbol00
	{
		public double sj;

		public double pdfrender4net_symbol01;

		public ushort sk;

		public ushort sl;

		public uint sm;

		public uint sn;

		public int[] so;

		public ushort pdfrender4net_symbol02;

		public int sp;

		public int sq;
	}
}
