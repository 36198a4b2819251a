/*
 * Geographic kind of coordinate system: new instances tag their dictionary with the GEOGCS type,
 * while the internal constructor wraps a parsed dictionary as it stands.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Spatial
{
    public class PDFGeographicCoordinateSystem : PDFCoordinateSystem
    {
        public PDFGeographicCoordinateSystem()
        {
            cosCoodinateSystem[PDFNames.Type] = PDFNames.GEOGCS;
        }

        internal PDFGeographicCoordinateSystem(PDFCosDictionary cosObject)
        {
            cosCoodinateSystem = cosObject;
        }
    }
}
