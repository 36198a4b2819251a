/*
 * Geographic coordinate system: a new instance tags its dictionary with the GEOGCS type, and the
 * internal constructor adopts a dictionary already read from a document.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Spatial
{
	public class PDFGeographicCoordinateSystem : PDFCoordinateSystem
	{
		public PDFGeographicCoordinateSystem()
		{
			cosCoodinateSystem[PDFNames.Type] = PDFNames.GEOGCS;
		}

		internal PDFGeographicCoordinateSystem(PDFCosDictionary dictionary)
		{
			cosCoodinateSystem = dictionary;
		}
	}
}
