namespace GARSALIX.Components.PDF4NET.Spatial {
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    
    /// <summary>
    /// Represents the projected coordinate system for a geospatial referencing dictionary.
    /// </summary>
    public class PDFProjectedCoordinateSystem : PDFCoordinateSystem {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:GARSALIX.Components.PDF4NET.Spatial.PDFProjectedCoordinateSystem" />.
        /// </summary>
        public PDFProjectedCoordinateSystem() {
            // The base class supplies the dictionary; only its type is set here, which marks it as
            // a projected system.
            this.cosCoodinateSystem[PDFNames.Type] = PDFNames.PROJCS;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:GARSALIX.Components.PDF4NET.Spatial.PDFProjectedCoordinateSystem" />.
        /// </summary>
        /// <param name="baseProjectedCoordinateSystem">The associated dictionary.</param>
        internal PDFProjectedCoordinateSystem(PDFCosDictionary baseProjectedCoordinateSystem) {
            // Replaces the dictionary the base constructor made, so this instance wraps the parsed
            // one.
            this.cosCoodinateSystem = baseProjectedCoordinateSystem;
        }
    }
}
