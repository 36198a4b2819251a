/*
 * Plain holder pairing a double with an unsigned 32-bit value.
 */
namespace pdfrender4net_symbol06
{
	internal class pdfrender4net_symbol041
	{
		public double pdfrender4net_symbol00;

		public uint sr;
	}
}
