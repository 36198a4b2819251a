/*
 * Plain holder for four int and four double fields, with no methods or logic.
 */
namespace pdfrender4net_symbol011
{
	internal class pdfrender4net_symbol02
	{
		public int pdfrender4net_symbol00;

		public int pdfrender4net_symbol01;

		public int ss;

		public int pdfrender4net_symbol03;

		public double st;

		public double su;

		public double sv;

		public double sw;
	}
}
