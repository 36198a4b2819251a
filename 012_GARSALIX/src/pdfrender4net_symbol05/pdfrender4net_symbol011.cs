/*
 * Holds a double, a ushort and an array of the seven-field records.
 */
namespace pdfrender4net_symbol05
{
	internal class pdfrender4net_symbol011
	{
		public double pdfrender4net_symbol00;

		public ushort ti;

		public global::pdfrender4net_symbol00.pdfrender4net_symbol061[] tj;
	}
}
