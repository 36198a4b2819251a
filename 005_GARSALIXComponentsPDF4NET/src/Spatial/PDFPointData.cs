/*
 * Wraps a point-data dictionary and turns two of its entries into typed values. The Names array of
 * names maps to PDFPointDataType values, and the XPTS array of arrays maps to double[][]. The
 * getters read the dictionary each time they are called, and the setters replace the whole entry.
 * CloneServer hands out the same dictionary instance, which PDFViewport stores under its PtData
 * key.
 */
namespace GARSALIX.Components.PDF4NET.Spatial {
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    
    /// <summary>
    /// Represents the point data for a geospatial referencing dictionary.
    /// </summary>
    public class PDFPointData
    {
        /// <summary>
        /// Holds the associated dictionary.
        /// </summary>
        PDFCosDictionary cosPointData;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:GARSALIX.Components.PDF4NET.Spatial.PDFPointData" />.
        /// </summary>
        public PDFPointData() {
            // A newly built dictionary starts with only the Type and Subtype entries. Names and
            // XPTS appear only when their setters run.
            this.cosPointData = new PDFCosDictionaryContainer();
            this.cosPointData[PDFNames.Type] = PDFNames.PtData;
            this.cosPointData[PDFNames.Subtype] = PDFNames.Cloud;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:GARSALIX.Components.PDF4NET.Spatial.PDFPointData" />.
        /// </summary>
        /// <param name="basePointData">The associated dictionary.</param>
        internal PDFPointData(PDFCosDictionary basePointData) {
            // The given dictionary is wrapped without copying, so later setter calls write
            // straight into it.
            this.cosPointData = basePointData;
        }
        
        internal PDFCosDictionary CloneServer {
            get {
                // This is the live dictionary, not a copy; edits made through it show up in this
                // object's getters.
                return this.cosPointData;
            }
        }
        
        /// <summary>
        /// Gets or sets the point types of the ExtendedPoints property. Each element
        /// of this array corresponds to an element of the ExtendedPoints array.
        /// </summary>
        public PDFPointDataType[] PointTypes {
            get {
                // The result is null when Names is absent or not an array. Otherwise it has one
                // slot per array element.
                PDFPointDataType[] arrdpointDataType = null;
                PDFCosArray pDFCosArray = this.cosPointData[PDFNames.Names] as PDFCosArray;
                if (pDFCosArray != null) {
                    arrdpointDataType = new PDFPointDataType[pDFCosArray.Length];
                    for (int i = 0; i < arrdpointDataType.Length; i++) {
                        // Elements are compared as names with a leading slash. Anything other than
                        // /LAT, /LON or /ALT leaves its slot at the default PDFPointDataType
                        // value; for example, [/LAT /FOO] reads as [Latitude, default].
                        string text = pDFCosArray.GetElementAsString(i);
                        if (text == "/LAT") {
                            arrdpointDataType[i] = PDFPointDataType.Latitude;
                        }
                        else {
                            if (text == "/LON") {
                                arrdpointDataType[i] = PDFPointDataType.Longitude;
                            }
                            else {
                                if (text == "/ALT") {
                                    arrdpointDataType[i] = PDFPointDataType.Altitude;
                                }
                            }
                        }
                    }
                }
                return arrdpointDataType;
            }
            set {
                // A null value throws, while an empty array writes an empty Names array.
                if (value == null) {
                    throw new System.ArgumentNullException("PointTypes");
                }
                PDFCosArray pDFCosArray = new PDFCosArray();
                // Values other than the three known types are skipped, so the written array can be
                // shorter than the input. For example, {Latitude, other, Altitude} writes [/LAT
                // /ALT], and reading it back gives two elements.
                for (int i = 0; i < value.Length; i++) {
                    if (value[i] == PDFPointDataType.Latitude) {
                        pDFCosArray.Add(PDFNames.LAT);
                    }
                    else {
                        if (value[i] == PDFPointDataType.Longitude) {
                            pDFCosArray.Add(PDFNames.LON);
                        }
                        else {
                            if (value[i] == PDFPointDataType.Altitude) {
                                pDFCosArray.Add(PDFNames.ALT);
                            }
                        }
                    }
                }
                this.cosPointData[PDFNames.Names] = pDFCosArray;
            }
        }
        
        /// <summary>
        /// Gets or sets the supplemental point data.
        /// </summary>
        public double[][] ExtendedPoints {
            get {
                // The result is null when XPTS is absent or not an array. An element that is not
                // itself an array leaves its row null, and inner arrays are turned into double[]
                // through AllocateBuilder.
                double[][] arrPoint = null;
                PDFCosArray pDFCosArray = this.cosPointData[PDFNames.XPTS] as PDFCosArray;
                if (pDFCosArray != null) {
                    arrPoint = new double[pDFCosArray.Length][];
                    for (int i = 0; i < pDFCosArray.Length; i++) {
                        if (pDFCosArray[i] is PDFCosArray) {
                            arrPoint[i] = ((PDFCosArray)pDFCosArray[i]).AllocateBuilder();
                        }
                    }
                }
                return arrPoint;
            }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException("ExtendedPoints");
                }
                PDFCosArray pDFCosArray = new PDFCosArray();
                // The array goes into the dictionary before it is filled and is then filled in
                // place, so it already holds every row when the setter returns.
                this.cosPointData[PDFNames.XPTS] = pDFCosArray;
                for (int i = 0; i < value.Length; i++) {
                    // Null rows are skipped, so {a, null, b} writes two inner arrays and reads
                    // back with length 2.
                    if (value[i] != null) {
                        pDFCosArray.Add(new PDFCosArray(value[i]));
                    }
                }
            }
        }
    }
}
