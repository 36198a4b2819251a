/*
 * Holds five scalar numeric fields and two ushort arrays, with no behavior of its own.
 */
namespace pdfrender4net_symbol00
{
	internal class pdfrender4net_symbol061
	{
		public ushort pdfrender4net_symbol00;

		public ushort pdfrender4net_symbol01;

		public int tf;

		public ushort pdfrender4net_symbol02;

		public ushort pdfrender4net_symbol03;

		public ushort[] tg;

		public ushort[] th;
	}
}
