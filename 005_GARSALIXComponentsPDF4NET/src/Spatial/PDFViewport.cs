namespace GARSALIX.Components.PDF4NET.Spatial {
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Graphics;
    
    /// <summary>
    /// Represents a viewport dictionary.
    /// </summary>
    public class PDFViewport {
        /// <summary>
        /// Holds the associated dictionary.
        /// </summary>
        PDFCosDictionary cosViewport;
        
        /// <summary>
        /// Holds the associated bounding box.
        /// </summary>
        PDFStandardRectangle recttBox;
        
        /// <summary>
        /// Holds the associated measure.
        /// </summary>
        PDFMeasure measure;
        
        /// <summary>
        /// Holds the associated point data.
        /// </summary>
        PDFPointData pointData;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:GARSALIX.Components.PDF4NET.Spatial.PDFViewport" />.
        /// </summary>
        public PDFViewport() {
            this.cosViewport = new PDFCosDictionaryContainer();
            this.cosViewport[PDFNames.Type] = PDFNames.Viewport;
            // Goes through the Bounds setter so the new dictionary gets a BBox entry from the
            // start, a zero-size rectangle until replaced.
            this.Bounds = new PDFStandardRectangle(0, 0, 0, 0);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:GARSALIX.Components.PDF4NET.Spatial.PDFViewport" />.
        /// </summary>
        /// <param name="baseViewport">The associated dictionary.</param>
        internal PDFViewport(PDFCosDictionary baseViewport) {
            // Wrappers are built only for entries of the expected kind; missing or mistyped
            // entries leave those fields null.
            this.cosViewport = baseViewport;
            PDFCosArray pDFCosArray = this.cosViewport[PDFNames.BBox] as PDFCosArray;
            if (pDFCosArray != null) {
                this.recttBox = new PDFStandardRectangle();
                this.recttBox.CloneServer = pDFCosArray;
            }
            PDFCosDictionary pDFCosDictionary = this.cosViewport[PDFNames.Measure] as PDFCosDictionary;
            if (pDFCosDictionary != null) {
                // The factory picks the measure subclass from the dictionary.
                this.measure = PDFMeasure.ConnectQueue(pDFCosDictionary);
            }
            PDFCosDictionary pDFCosDictionary2 = this.cosViewport[PDFNames.PtData] as PDFCosDictionary;
            if (pDFCosDictionary2 != null) {
                this.pointData = new PDFPointData(pDFCosDictionary2);
            }
        }
        
        internal PDFCosDictionary OpenIcon {
            get {
                return this.cosViewport;
            }
        }
        
        /// <summary>
        /// Gets or sets the bounds.
        /// </summary>
        public PDFStandardRectangle Bounds {
            get {
                return this.recttBox;
            }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException("Bounds");
                }
                this.recttBox = value;
                // The rectangle's own array is stored, so later edits to the rectangle appear in
                // the dictionary.
                this.cosViewport[PDFNames.BBox] = this.recttBox.CloneServer;
            }
        }
        
        /// <summary>
        /// Gets or sets the name of the viewport.
        /// </summary>
        public string Name {
            get {
                return cosViewport.QuoteContext("/Name", null);
            }
            set {
                // Null removes the name entry.
                if (value != null) {
                    this.cosViewport[PDFNames.Name] = new PDFCosString(value);
                }
                else {
                    this.cosViewport[PDFNames.Name] = null;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the measure.
        /// </summary>
        public PDFMeasure Measure {
            get {
                return this.measure;
            }
            set {
                this.measure = value;
                if (this.measure != null) {
                    // Null removes the measure entry; otherwise the measure's dictionary is stored
                    // by reference.
                    this.cosViewport[PDFNames.Measure] = this.measure.AddProcess;
                }
                else {
                    this.cosViewport[PDFNames.Measure] = null;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the point data.
        /// </summary>
        public PDFPointData PointData {
            get {
                return this.pointData;
            }
            set {
                this.pointData = value;
                if (this.pointData != null) {
                    this.cosViewport[PDFNames.PtData] = this.pointData.CloneServer;
                }
                else {
                    this.cosViewport[PDFNames.PtData] = null;
                }
            }
        }
    }
}
