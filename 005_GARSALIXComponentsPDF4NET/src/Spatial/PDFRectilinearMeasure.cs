namespace GARSALIX.Components.PDF4NET.Spatial {
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Graphics;
    
    /// <summary>
    /// Represents a rectilinear measure dictionary.
    /// </summary>
    public class PDFRectilinearMeasure : PDFMeasure {
        /// <summary>
        /// Holds the associated X array.
        /// </summary>
        PDFNumberFormatCollection xCollection;
        
        /// <summary>
        /// Holds the associated Y array.
        /// </summary>
        PDFNumberFormatCollection yCollection;
        
        /// <summary>
        /// Holds the associated distance array.
        /// </summary>
        PDFNumberFormatCollection distanceCollection;
        
        /// <summary>
        /// Holds the associated area array.
        /// </summary>
        PDFNumberFormatCollection areaCollection;
        
        /// <summary>
        /// Holds the associated angle array.
        /// </summary>
        PDFNumberFormatCollection angleCollection;
        
        /// <summary>
        /// Holds the associated slope array.
        /// </summary>
        PDFNumberFormatCollection slopeCollection;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:GARSALIX.Components.PDF4NET.Spatial.PDFRectilinearMeasure" />.
        /// </summary>
        public PDFRectilinearMeasure() {
            // Only the subtype is written here; the type entry is left to the base class.
            this.cosMeasure[PDFNames.Subtype] = PDFNames.RL;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:GARSALIX.Components.PDF4NET.Spatial.PDFRectilinearMeasure" />.
        /// </summary>
        /// <param name="baseRectilinearMeasure">The associated dictionary.</param>
        internal PDFRectilinearMeasure(PDFCosDictionary baseRectilinearMeasure) {
            // Each format array the dictionary holds gets its collection; a missing one leaves its
            // getter null.
            this.cosMeasure = baseRectilinearMeasure;
            if (baseRectilinearMeasure[PDFNames.X] is PDFCosArray x) this.xCollection = new PDFNumberFormatCollection(x);
            if (baseRectilinearMeasure[PDFNames.Y] is PDFCosArray y) this.yCollection = new PDFNumberFormatCollection(y);
            if (baseRectilinearMeasure[PDFNames.D] is PDFCosArray d) this.distanceCollection = new PDFNumberFormatCollection(d);
            if (baseRectilinearMeasure[PDFNames.A] is PDFCosArray a) this.areaCollection = new PDFNumberFormatCollection(a);
            if (baseRectilinearMeasure[PDFNames.T] is PDFCosArray t) this.angleCollection = new PDFNumberFormatCollection(t);
            if (baseRectilinearMeasure[PDFNames.S] is PDFCosArray s) this.slopeCollection = new PDFNumberFormatCollection(s);
        }
        
        /// <summary>
        /// Gets or sets the scale ratio.
        /// </summary>
        public string ScaleRatio {
            get {
                // Returns null when no ratio is stored.
                return cosMeasure.QuoteContext("/R", null);
            }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException("ScaleRatio");
                }
                // The ratio is written as text, for example "1 in = 10 ft".
                this.cosMeasure[PDFNames.R] = new PDFCosString(value);
            }
        }
        
        /// <summary>
        /// Gets or sets the X array.
        /// </summary>
        public PDFNumberFormatCollection X {
            get {
                return this.xCollection;
            }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException("X");
                }
                this.xCollection = value;
                // The collection's own array is stored, so later edits to the collection appear in
                // the dictionary.
                this.cosMeasure[PDFNames.X] = this.xCollection.CloneServer;
            }
        }
        
        /// <summary>
        /// Gets or sets the Y array.
        /// </summary>
        public PDFNumberFormatCollection Y {
            get {
                return this.yCollection;
            }
            set {
                // Y, Angle and Slope accept null and remove their entry; X, Distance and Area
                // reject null.
                this.yCollection = value;
                if (this.yCollection != null) {
                    this.cosMeasure[PDFNames.Y] = this.yCollection.CloneServer;
                }
                else {
                    this.cosMeasure[PDFNames.Y] = null;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the distance array.
        /// </summary>
        public PDFNumberFormatCollection Distance {
            get {
                return this.distanceCollection;
            }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException("Distance");
                }
                this.distanceCollection = value;
                this.cosMeasure[PDFNames.D] = this.distanceCollection.CloneServer;
            }
        }
        
        /// <summary>
        /// Gets or sets the area array.
        /// </summary>
        public PDFNumberFormatCollection Area {
            get {
                return this.areaCollection;
            }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException("Area");
                }
                this.areaCollection = value;
                this.cosMeasure[PDFNames.A] = this.areaCollection.CloneServer;
            }
        }
        
        /// <summary>
        /// Gets or sets the angle array.
        /// </summary>
        public PDFNumberFormatCollection Angle {
            get {
                return this.angleCollection;
            }
            set {
                this.angleCollection = value;
                if (this.angleCollection != null) {
                    this.cosMeasure[PDFNames.T] = this.angleCollection.CloneServer;
                }
                else {
                    this.cosMeasure[PDFNames.T] = null;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the slope array.
        /// </summary>
        public PDFNumberFormatCollection Slope {
            get {
                return this.slopeCollection;
            }
            set {
                this.slopeCollection = value;
                if (this.slopeCollection != null) {
                    this.cosMeasure[PDFNames.S] = this.slopeCollection.CloneServer;
                }
                else {
                    this.cosMeasure[PDFNames.S] = null;
                }
            }
        }
        
        /// <summary>
        /// Gets the origin.
        /// </summary>
        public PDFPoint Origin {
            get {
                PDFPoint ptOrigin = null;
                PDFCosArray pDFCosArray = this.cosMeasure[PDFNames.O] as PDFCosArray;
                if (pDFCosArray != null) {
                    // An origin counts only with exactly two numbers; any other count gives null.
                    double[] arrnum = pDFCosArray.AllocateBuilder();
                    if (arrnum.Length == 2) {
                        ptOrigin = new PDFPoint(arrnum[0], arrnum[1]);
                    }
                }
                return ptOrigin;
            }
        }
        
        /// <summary>
        /// Gets or sets a value that specifies the change in x for one unit in y.
        /// </summary>
        public double CXY {
            get {
                // Returns 0 when the entry is absent.
                return cosMeasure.ProcessStub("/CXY", 0d);
            }
            set {
                this.cosMeasure[PDFNames.CXY] = new PDFCosNumber(value);
            }
        }
    }
}
