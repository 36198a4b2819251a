/*
 * Models highlight-style text markup annotations whose marked area is a list of quadrilaterals in
 * /QuadPoints. Setting the rectangle writes one matching quadrilateral. Setting the quad points
 * recomputes /Rect as their bounding box. DisplayQuadPoints converts between page display
 * coordinates and PDF user space through the attached page, and funnels writes through QuadPoints
 * so /Rect stays consistent. Rotation goes either to the base class or, when an appearance exists,
 * to that appearance plus /Rotate.
 */
using System;
using GARSALIX.Components.EvmeLix.Graphics;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using GARSALIX.Components.PDFEngine.PDFObjects;
using AnnotationAppearance;

namespace GARSALIX.Components.EvmeLix.Annotations
{
    /// <summary>
    /// Represents abstract text markup annotation
    /// </summary>
    [Serializable]
    public class PDFTextMarkupAnnotation : PDFMarkupAnnotation, ISerializable
    {
        /// <summary>
        /// Initializes a new instance of the PDFTextMarkupAnnotation class 
        /// </summary>
        protected PDFTextMarkupAnnotation()
        {
            // A new annotation starts with eight zeros, which is one empty quadrilateral, so
            // /QuadPoints is present from the start.
            GetAnnotationDictionary().SetNumberArray("/QuadPoints", new double[8]);
        }

        internal PDFTextMarkupAnnotation(PDFCosObject cosObject): base(cosObject)
        {
            // The type is set to Highlight whatever the real subtype is. MarkupType reads /Subtype
            // for the actual kind.
            this.annotationType = PDFAnnotationType.Highlight;
        }

        /// <summary>
        /// Represents the PDFTextMarkupAnnotation class constructor for serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected PDFTextMarkupAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.annotationType = PDFAnnotationType.Highlight;
        }


        /// <summary>
        /// Gets kind of markup
        /// </summary>
        public virtual PDFTextMarkupType MarkupType
        {
            get
            {
                PDFTextMarkupType type = PDFTextMarkupType.Highlight;
                string subtype = GetAnnotationDictionary().GetText("/Subtype", "");
                if (subtype.Length > 0)
                {
                    // The subtype is stored as a PDF name with a leading slash, so "/Underline"
                    // becomes "Underline" before matching it against the enum.
                    subtype = subtype.Substring(1);
                    try
                    {
                        // Parsing ignores case. An unknown name makes Enum.Parse throw, which is
                        // swallowed, so the result stays Highlight, as it also does for an empty
                        // subtype.
                        type = (PDFTextMarkupType)Enum.Parse(typeof(PDFTextMarkupType), subtype, true);
                    }
                    catch { }
                }

                return type;
            }
        }

        /// <summary>
        /// Gets/sets rectangle that represents annotation rectangle
        /// </summary>
        public override PDFRectangle PDFRectangle
        {
            get
            {
                return base.PDFRectangle;
            }
            set
            {
                PDFRectangle rec = value;
                // Corners go in the order lower-left, lower-right, upper-right, upper-left,
                // forming one quadrilateral that exactly covers the rectangle.
                double[] points = new double[] { rec.LLX, rec.LLY, rec.URX, rec.LLY, rec.URX, rec.URY, rec.LLX, rec.URY };
                 GetAnnotationDictionary().SetNumberArray("/QuadPoints", points);
                 base.PDFRectangle = value;
                 NotifyPropertyChanged("/PDFRectangle", true);
            }
        }

        /// <summary>
        /// Gets/sets quad points of annotation in default user space
        /// </summary>
        public double[] QuadPoints
        {
            get
            {
                double[] points = null;
                PDFArray p = GetAnnotationDictionary()["/QuadPoints"] as PDFArray;
                if (p != null)
                {
                    points = p.ToDoubleArray();
                }

                return points;
            }
            set
            {
                // Null removes the entry entirely, and in that case /Rect is left as it was.
                if (value == null)
                    GetAnnotationDictionary().RemoveEntry("/QuadPoints");
                else
                    GetAnnotationDictionary().SetNumberArray("/QuadPoints", value);

                //recalculate rect
                if (value != null)
                {
                    // Values are read as x,y pairs, so an odd trailing value is ignored. For
                    // example, length 9 is treated as 8.
                    int length = (value.Length % 2) == 0 ? value.Length : value.Length - 1;
                    if (length > 0)
                    {
                        double minX = 999999;
                        double minY = 999999;
                        double maxX = -999999;
                        double maxY = -999999;

                        // The loop builds a bounding box over all pairs. For [10 20 30 20 30 40 10
                        // 40] it yields /Rect [10 20 30 40].
                        for (int i = 0; i < length; i += 2)
                        {
                            if (value[i] < minX) 
                                minX = value[i];
                            if (value[i + 1] < minY) 
                                minY = value[i + 1];
                            if (value[i] > maxX)
                                maxX = value[i];
                            if (value[i + 1] > maxY) 
                                maxY = value[i + 1];
                        }
                        // /Rect is written directly here rather than through the PDFRectangle
                        // setter, which would overwrite the quad points with a single box.
                        GetAnnotationDictionary()["/Rect"] = new PDFArray(new double[] { minX, minY, maxX, maxY });
                    }
                }

                // The notification is raised even when the value was null and the entry was only
                // removed.
                NotifyPropertyChanged("/QuadPoints", true);
            }
        }

        /// <summary>
        /// Gets/sets quad points of annotation in current user space
        /// </summary>
        public PDFPoint[] DisplayQuadPoints
        {
            get
            {
                PDFPoint[] points = null;
                double[] p = QuadPoints;
                if (p != null)
                {
                    // Integer division pairs up the values, so an odd trailing coordinate is
                    // dropped.
                    points = new PDFPoint[p.Length / 2];
                    for (int i = 0; i < points.Length; i++)
                    {
                        // Without a page there is no display transform, so the raw user-space
                        // coordinates are returned unchanged.
                        if (page != null)
                        {
                            PDFPoint point = page.ToDisplayPoint(new PDFPoint(p[2 * i], p[2 * i + 1]));
                            points[i] = point;
                        }
                        else
                        {
                            points[i] = new PDFPoint(p[2 * i], p[2 * i + 1]);
                        }
                    }
                }

                return points;
            }
            set
            {
                // Null or empty input throws rather than clearing the points. Clearing is only
                // possible through QuadPoints.
                if (value != null && value.Length > 0)
                {
                    double[] points = new double[value.Length * 2];
                    for (int i = 0; i < value.Length; i++)
                    {
                        if (page != null)
                        {
                            PDFPoint p = page.ToPdfPoint(value[i]);
                            points[2 * i] = p.X;
                            points[2 * i + 1] = p.Y;
                        }
                        else
                        {
                            points[2 * i] = value[i].X;
                            points[2 * i + 1] = value[i].Y;
                        }
                    }

                    // Going through QuadPoints also recomputes /Rect and raises the notification.
                    this.QuadPoints = points;
                }
                else
                    throw new ArgumentException("DisplayQuadPoints cannot be null or empty.","DisplayQuadPoints");
            }
        }

        /// <summary>
        /// Gets/sets rotation of annotation
        /// </summary>
        public override PDFRotationMode Rotation
        {
            get
            {
                return base.Rotation;
            }

            set
            {
                if (value != Rotation)
                {
                    // With no appearance object, rotation is handled entirely by the base class.
                    if (appearance == null)
                        base.Rotation = value;
                    else
                    {
                        // The appearance rewrites its own matrix for the new angle. /Rotate is
                        // then updated separately, and hasAppearanceChanged marks the appearance
                        // as modified.
                        appearance.Rotation = value;
                        GetAnnotationDictionary().SetInt("/Rotate", (int)value);
                        hasAppearanceChanged = true;
                        NotifyPropertyChanged("Rotation", false);
                    }
                }
            }
        }

        /// <summary>
        /// Creates annotation appearance
        /// </summary>
        internal override void CreateAppearance()
        {
             // The appearance is generated from the current annotation dictionary, so quad points
             // and colour must already be set when this runs.
             PDFCosObject apObj = global::PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(GetAnnotationDictionary(), null, null);
             appearance = new PDFAnnotationAppearance(apObj);
             PDFDictionary apDict = new PDFDictionary();
             apDict["/N"] = appearance.GetCosObject();
             // A fresh /AP dictionary is created holding only the normal (/N) appearance, which
             // replaces any existing appearance entries.
             GetAnnotationDictionary()["/AP"] = apDict;
             this.isStandardAppearance = true;
        }

        /// <summary>
        /// Represents function that is called by serialization service
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // No extra state is added here, so serialization is left entirely to the base class.
            base.GetObjectData(info, context);
        }
    }
}
