/*
 * Plain holder for a double and four unsigned 16-bit fields, with no behavior.
 */
namespace pdfrender4net_symbol07
{
	internal class pdfrender4net_symbol041
	{
		public double pdfrender4net_symbol00;

		public ushort sg;

		public ushort pdfrender4net_symbol01;

		public ushort pdfrender4net_symbol02;

		public ushort pdfrender4net_symbol03;
	}
}
