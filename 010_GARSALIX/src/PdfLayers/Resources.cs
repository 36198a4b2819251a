/*
 * Owns one ColorSpaces collection, created empty at construction and exposed read-only.
 */
using PdfGraphicStates;

namespace PdfLayers
{
	internal class Resources
	{
		ColorSpaces colorSpaces;

		internal Resources ()
		{
			colorSpaces = new ColorSpaces ();
		}

		public ColorSpaces ColorSpaces
		{
			get { return colorSpaces; }
		}
	}
}
