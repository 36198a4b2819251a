using System;
using System.Text;
using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix;
using AnnotationAppearance;

namespace GARSALIX.Components.EvmeLix.Annotations
{
    /// <summary>
    /// The PolyMeasure annotation is similar to the Measure annotation, but it is used for perimeters and areas (can have multiple vertices).
    /// </summary>
    public class PDFPolyMeasureAnnotation : PDFPolyLineAnnotation
    {
        /// <summary>
        /// Constructor for a new poly measure annotation.
        /// </summary>
        public PDFPolyMeasureAnnotation()
            : base()
        {
            annotationType = PDFAnnotationType.PolyMeasure;
            // Intent, scale text and unit formats are set together so the measurement code finds a
            // complete /Measure dictionary.
            InternalDictionary["/IT"] = new PDFName("/PolyLineDimension"); // set the polyline dimension intent
            PDFDictionary measureDict = new PDFDictionary();
            InternalDictionary["/Measure"] = measureDict; // defines the scaling constant, actively used to calculate or measure the perimeter and area of the polyline annotation
            measureDict["/Type"] = new PDFName("/Measure");
            // The default scale is one to one in points, so the perimeter is shown unchanged.
            measureDict["/R"] = new PDFString("1 pt = 1 pt"); // The representative text string
            PDFDictionary pdict = new PDFDictionary();
            pdict["/U"] = new PDFString("pt"); // user unit
            pdict["/C"] = new PDFNumber(1); // units per user units
            PDFArray pdfarray = new PDFArray();
            pdfarray.Add(pdict);
            measureDict["/X"] = pdfarray; // A number format dictionary specifying how PDF user unit distances in the x direction (x axis is horizontal) are to be converted to text strings for presentation to the user.
            PDFDictionary ddict = new PDFDictionary();
            ddict["/U"] = new PDFString("pt"); // user unit
            ddict["/C"] = new PDFNumber(1); // units per user units
            PDFArray ddictarr = new PDFArray();
            ddictarr.Add(ddict);
            measureDict["/D"] = ddictarr; // A number format dictionary specifying how PDF user unit distances not in the x direction (that is, in the y direction or at an angle) are to be converted to strings for presentation to the user.
            PDFDictionary adict = new PDFDictionary();
            adict["/U"] = new PDFString("sq pt"); // user unit
            adict["/C"] = new PDFNumber(1); // units per user units
            PDFArray atarr = new PDFArray();
            atarr.Add(adict);
            measureDict["/A"] = atarr; // An array of number format dictionaries specifying how PDF user unit areas are to be converted to strings for presentation to the user.
        }

        /// <summary>
        /// Internal constructor for a new annotation.
        /// </summary>
        /// <param name="obj">PDF primitive object.</param>
        internal PDFPolyMeasureAnnotation(PDFCosObject obj)
            : base(obj)
        {
            annotationType = PDFAnnotationType.PolyMeasure;
        }

        /// <summary>
		/// Polygon vertices property.
		/// </summary>
        public override double[] Points
        {
			get
			{
				return base.Points;
			}
			set
			{
				 base.Points = value;
                 // The measurement text is refreshed after every vertex change so /Contents
                 // matches the geometry.
                 UpdateMeasurement();
			}
		}

        /// <summary>
        /// Scale and Units property.
        /// </summary>
        public string ScaleAndUnit
        {
            get
            {
                string scaleAndUnit = "";
                PDFDictionary d = InternalDictionary.GetDictionary("/Measure", null);
                if (d != null)
                {
                    // An empty string means there is no /Measure dictionary; a missing /R defaults
                    // to a one to one point scale.
                    scaleAndUnit = d.GetText("/R", "1 pt = 1 pt");
                }
                return scaleAndUnit;
            }
            set
            {
                PDFDictionary d = InternalDictionary.GetDictionary("/Measure", null);
                // Without a /Measure dictionary the new scale is ignored and no notification is
                // raised.
                if (d != null)
                {
                    d["/R"] = new PDFString(value);
                    string unit = "pt";
                    // Only the unit is taken from the scale text; the conversion factor stays 1
                    // and scaling is applied when the perimeter is computed.
                    PdfAppearance.AnnotationAppearance.ConvertToPoints(value, 1, out unit);
                    PDFDictionary sdict = new PDFDictionary();
                    sdict["/U"] = new PDFString(unit);
                    sdict["/C"] = new PDFNumber(1);
                    PDFArray sarr = new PDFArray();
                    sarr.Add(sdict);
                    d["/X"] = sarr;
                    PDFDictionary ddict = new PDFDictionary();
                    ddict["/U"] = new PDFString(unit);
                    ddict["/C"] = new PDFNumber(1);
                    PDFArray darr = new PDFArray();
                    darr.Add(ddict);
                    d["/D"] = darr;
                    PDFDictionary adict = new PDFDictionary();
                    // Area uses the square of the same unit, for example "sq cm".
                    adict["/U"] = new PDFString("sq " + unit);
                    adict["/C"] = new PDFNumber(1);
                    PDFArray aarr = new PDFArray();
                    aarr.Add(adict);
                    d["/A"] = aarr;
                    UpdateMeasurement(); // force distance recalculation
                    NotifyPropertyChanged("ScaleAndUnit", true);
                }
            }
        }

        /// <summary>
        /// Updates the measurement text.
        /// </summary>
        private void UpdateMeasurement()
        {
            double perimeter = 0;
            double[] vertices = Points;
            // The sum runs over consecutive vertices only, so the closing edge from last to first
            // is not added; fewer than two points give zero.
            for (int i = 0; i < vertices.Length - 2; i += 2)
            {
                // Example: vertices (0,0), (3,4), (3,10) give edges 5 and 6, a perimeter of 11.
                perimeter += Math.Sqrt((vertices[i] - vertices[i + 2]) * (vertices[i] - vertices[i + 2]) + (vertices[i + 1] - vertices[i + 3]) * (vertices[i + 1] - vertices[i + 3]));
            }
            string unit = "pt";
            PDFDictionary d = InternalDictionary.GetDictionary("/Measure", null);
            if (d != null)
            {
                string scaleAndUnit = d.GetText("/R", "1 pt = 1 pt");
                perimeter = PdfAppearance.AnnotationAppearance.ConvertToPoints(scaleAndUnit, perimeter, out unit);
            }
            // Invariant culture keeps a dot as decimal separator; up to three decimals are shown,
            // so 11.25 reads "11.25 pt".
            string distance = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.###} {1}", perimeter, unit);
            InternalDictionary.SetString("/Contents", distance);
        }
    }
}
