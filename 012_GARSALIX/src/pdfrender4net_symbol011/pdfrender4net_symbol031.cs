/*
 * Exposes a single method typed to return a two-dimensional int array, which returns null.
 */
namespace pdfrender4net_symbol011
{
	using System.Drawing.Imaging;
	using System.Xml.Serialization;
	using pdfrender4net_symbol01;
	using pdfrender4net_symbol05;

	internal class pdfrender4net_symbol031
	{
        internal int[,] pdfrender4net_symbol00()
        {
            return null;
        }
    }
}
