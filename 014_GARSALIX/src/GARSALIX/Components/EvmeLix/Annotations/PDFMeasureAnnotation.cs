/*
 * Models a measured line annotation as entries in the inherited PDF dictionary: the line's end
 * points go in /L, a scale ratio and unit formats in /Measure, and the measured length as text in
 * /Contents. The public constructor seeds a full default dictionary, while the other two
 * constructors only restore the type and resizable flag. SetLinePoints and the ScaleAndUnit setter
 * both end in TransformCoordinates, which reads /R back and writes the converted length text. Line
 * direction is recomputed from /L and the rotation on each read. Rotation-specific helpers use it
 * either to derive end points from /Rect or to derive /Rect from /L.
 */
using System;
using System.Runtime.Serialization;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.PDFEngine.PDFObjects;
using AnnotationAppearance;

namespace GARSALIX.Components.EvmeLix.Annotations
{
    ///
    /// class to define the PDF measure annotation
    ///

    [Serializable]
    public class PDFMeasureAnnotation : PDFMarkupAnnotation, ISerializable
    {
        /// 
        /// Constructor
        /// 

        public PDFMeasureAnnotation()
            : base()
        {
            // The annotation is stored as a line annotation; what marks it as a measurement is the
            // /IT LineDimension intent and the /Measure dictionary added below.
            this.InternalDictionary.SetNameEntry("/Subtype", "/Line");
            // /L must exist before LineWidth is assigned on the next line, because that setter
            // calls GetLinePoints, which reads /L without a null check. With four zeros,
            // StartPoint and EndPoint both read as (0,0) until SetLinePoints is called.
            this.InternalDictionary["/L"] = new PDFArray(new double[]{0, 0, 0, 0});
            // Besides writing /BS /W, this assignment recomputes /Rect from the all-zero /L, so
            // the new annotation starts with a small rectangle around the origin.
            this.LineWidth = 1;
            // Stroke and interior both default to pure red; the interior goes to /IC as the
            // fractions [1, 0, 0].
            Color = new PDFRgbColor(255, 0, 0);
            InteriorColor = new PDFRgbColor(255, 0, 0);
            annotationType = PDFAnnotationType.Measure;
            // Both line endings are closed arrows, one per end of the line, in /LE order start
            // then end.
            PDFArray arrayLE = new PDFArray();
            arrayLE.Add(new PDFName("/ClosedArrow"));
            arrayLE.Add(new PDFName("/ClosedArrow"));
            this.InternalDictionary["/LE"] = arrayLE;
            // /IT LineDimension, /LL, /LLE and /Cap are the standard line-annotation entries for a
            // dimension line: a leader length of -30, a leader extension of 20, and a caption
            // shown with the line.
            this.InternalDictionary["/IT"] = new PDFName("/LineDimension");
            this.InternalDictionary["/LL"] = new PDFNumber(-30);
            this.InternalDictionary["/LLE"] = new PDFNumber(20);
            this.InternalDictionary["/Cap"] = new PDFBoolean(true);

            // The /Measure dictionary is built here and attached immediately, and the entries are
            // filled in afterwards on the same object. /R holds the same "1 pt = 1 pt" default
            // that ScaleAndUnit and TransformCoordinates fall back to when /R is missing.
            PDFDictionary dict = new PDFDictionary();
            this.InternalDictionary["/Measure"] = dict;
            dict["/Type"] = new PDFName("/Measure");
            dict["/R"] = new PDFString("1 pt = 1 pt");

            // The /X, /D and /A entries are each a one-element array of a format dictionary with a
            // unit /U and factor /C of 1. The ScaleAndUnit setter rebuilds all three the same way
            // with a parsed unit name.
            PDFDictionary scale = new PDFDictionary();
            scale["/U"] = new PDFString("pt");
            scale["/C"] = new PDFNumber(1);
            PDFArray x = new PDFArray();
            x.Add(scale);
            dict["/X"] = x;
            PDFDictionary distance = new PDFDictionary();
            distance["/U"] = new PDFString("pt");
            distance["/C"] = new PDFNumber(1);
            PDFArray d = new PDFArray();
            d.Add(distance);
            dict["/D"] = d;
            PDFDictionary area = new PDFDictionary();
            area["/U"] = new PDFString("sq pt");
            area["/C"] = new PDFNumber(1);
            PDFArray a = new PDFArray();
            a.Add(area);
            dict["/A"] = a;
            this.isResizable = true;
        }

        /// 
        /// Constructor
        /// 
        internal PDFMeasureAnnotation(PDFCosObject pdfcosObject)
            : base(pdfcosObject)
        {
            this.InternalDictionary.GetDictionary("/BS", null);
            // The annotation is loaded from an existing object, so no defaults are written; every
            // entry is taken as it already is in the dictionary, and /L or /Measure may be absent.
            annotationType = PDFAnnotationType.Measure;
            this.isResizable = true;
        }

        /// 
        /// ISerializable constructor.
        /// 

        protected PDFMeasureAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Deserialization leaves the dictionary to the base constructor and only restores the
            // two fields that this class sets in every constructor.
            annotationType = PDFAnnotationType.Measure;
            this.isResizable = true;
        }

        /// 
        /// Gets or sets scale ratio and unit
        /// 

        public string ScaleAndUnit
        {
            get
            {
                // Without a /Measure dictionary the getter returns an empty string. With one that
                // lacks /R, it returns the "1 pt = 1 pt" default.
                string ratio = string.Empty;
                PDFDictionary dict = this.InternalDictionary.GetDictionary("/Measure", null);
                if (dict != null)
                {
                    ratio = dict.GetText("/R", "1 pt = 1 pt");
                }
                return ratio;
            }
            set
            {
                // If there is no /Measure dictionary, the setter does nothing at all, and it
                // raises no change notification.
                PDFDictionary dict = this.InternalDictionary.GetDictionary("/Measure", null);
                if (dict != null)
                {
                    dict["/R"] = new PDFString(value);
                    string unitName = "pt";
                    // Only the unit name from ConvertToPoints is used here; the 1 passed as a
                    // length and the returned number are discarded. That unit then labels all
                    // three formats, so a ratio that yields "in" gives /X and /D the unit "in" and
                    // /A the unit "sq in".
                    PdfAppearance.AnnotationAppearance.ConvertToPoints(value, 1, out unitName);
                    PDFDictionary x = new PDFDictionary();
                    x["/U"] = new PDFString(unitName);
                    x["/C"] = new PDFNumber(1);
                    PDFArray xa = new PDFArray();
                    xa.Add(x);
                    dict["/X"] = xa;
                    PDFDictionary d = new PDFDictionary();
                    d["/U"] = new PDFString(unitName);
                    d["/C"] = new PDFNumber(1);
                    PDFArray da = new PDFArray();
                    da.Add(d);
                    dict["/D"] = da;
                    PDFDictionary a = new PDFDictionary();
                    a["/U"] = new PDFString("sq " + unitName);
                    a["/C"] = new PDFNumber(1);
                    PDFArray aa = new PDFArray();
                    aa.Add(a);
                    dict["/A"] = aa;
                    // This must follow the write of /R above, because TransformCoordinates reads
                    // /R back to convert the current line length into the new units for /Contents.
                    TransformCoordinates(this.StartPoint, this.EndPoint);
                    NotifyPropertyChanged("ScaleAndUnit", true);
                }
            }
        }

        /// 
        ///  Gets or sets the annotation rectangle
        /// 
        public override PDFRectangle PDFRectangle
        {
            get
            {
                // The rectangle is read fresh from /Rect on every access rather than cached, so
                // changes made through LineWidth or SetLinePoints show up immediately.
                return new PDFRectangle(this.InternalDictionary["/Rect"] as PDFArray);
            }
            set
            {
                // A null rectangle is rejected before anything is written, so /Rect is never
                // removed through this setter.
                if (value == null)
                {
                    throw new System.ArgumentNullException("PDFRectangle", "The annotation rectangle cannot be null.");
                }
                // Swapped corners are normalised in place on the caller's object before storing,
                // so LLX 100 and URX 40 are saved as 40 and 100. The same applies to Y.
                if (value.LLX > value.URX)
                {
                    double temp = value.LLX;
                    value.LLX = value.URX;
                    value.URX = temp;
                }
                if (value.LLY > value.URY)
                {
                    double temp = value.LLY;
                    value.LLY = value.URY;
                    value.URY = temp;
                }
                this.InternalDictionary["/Rect"] = value.RawRectArray;
                NotifyPropertyChanged("PDFRectangle", true);
            }
        }

        /// 
        /// Gets or sets the interior color of the annotation.
        /// 
        public PDFRgbColor InteriorColor
        {
            get
            {
                // The cast yields null when /IC is missing or holds a colour that is not RGB.
                return PDFDeviceColor.FromPdfArray(this.InternalDictionary["/IC"] as PDFArray) as PDFRgbColor;
            }
            set
            {
                // The comparison is by reference, not by component values, so assigning an equal
                // but different colour object still rewrites /IC and notifies.
                if ( !object.ReferenceEquals( InteriorColor, value))
                {
                    if (value != null)
                    {
                        // The 0 to 255 components become 0 to 1 fractions, as PDF colour arrays
                        // expect; for example, (255, 128, 0) is stored as [1, 0.50196, 0].
                        this.InternalDictionary.SetNumberArray("/IC", new double[] { value.R / 255.0f, value.G / 255.0f, value.B / 255.0f });
                    }
                    else
                    {
                        // A null colour removes /IC entirely, so the getter then returns null
                        // instead of a colour.
                        this.InternalDictionary.RemoveEntry("/IC");
                    }
                    NotifyPropertyChanged("InteriorColor", true);
                }
            }
        }

        /// 
        /// Gets or sets the line width of the annotation.
        /// 
        internal double LineWidth
        {
            get
            {
                // The width reads as 0 both when /BS is missing and when /BS has no /W.
                double width = 0;
                PDFDictionary bsdict = this.InternalDictionary.GetDictionary("/BS", null);
                if (bsdict != null)
                {
                    width = bsdict.GetNumber("/W", 0.0);
                }
                return width;
            }
            set
            {
                // Negative widths are clamped to 0, and 0 means "no width entry" rather than a
                // stored zero.
                if (value < 0)
                {
                    value = 0;
                }
                if (value != 0)
                {
                    PDFDictionary bsdict = this.InternalDictionary.GetDictionary("/BS", null);
                    if (bsdict == null)
                    {
                        bsdict = new PDFDictionary();
                        InternalDictionary.SetDictionary("/BS", bsdict);
                    }
                    bsdict.SetReal("/W", value);
                }
                else
                {
                    // For zero width, only /W is removed, and /BS itself is dropped only when that
                    // leaves it empty, so other border-style entries survive.
                    PDFDictionary bsdict = this.InternalDictionary.GetDictionary("/BS", null);
                    if (bsdict != null)
                    {
                        bsdict.RemoveEntry("/W");
                        if (bsdict.Count == 0)
                        {
                            this.InternalDictionary.RemoveEntry("/BS");
                        }
                    }
                }
                // After every width change, /Rect is rebuilt from /L through the rotation-specific
                // helpers. Any rectangle set earlier, including the 80-unit padding from
                // SetLinePoints, is replaced. This call also requires /L to exist.
                double[] linePoints = GetLinePoints();
                this.InternalDictionary.SetNumberArray("/Rect", linePoints);
                NotifyPropertyChanged("LineWidth", true);
            }
        }

        /// 
        /// Gets the measure annotation line direction.
        /// 
        internal PDFLineDirection LineDirection
        {
            get
            {
                PDFLineDirection direction = PDFLineDirection.BottomLeftToTopRight;
                // Direction depends on both the stored points and the rotation, so the same /L can
                // report a different direction after Rotation changes.
                PDFArray LPoints = this.InternalDictionary["/L"] as PDFArray;
                if (LPoints != null)
                {
                    double[] points = LPoints.ToFloatArray();
                    string dir = PdfAppearance.AnnotationAppearance.GetLineOrientationCode(points, (int)this.Rotation);
                    // The orientation codes must match exactly, including the spaces in the four
                    // axis-aligned codes. Any other code, or a missing /L, falls back to
                    // BottomLeftToTopRight.
                    switch (dir)
                    {
                        case "TLBR":
                            direction = PDFLineDirection.TopLeftToBottomRight;
                            break;
                        case "BLTR":
                            direction = PDFLineDirection.BottomLeftToTopRight;
                            break;
                        case "TRBL":
                            direction = PDFLineDirection.TopRightToBottomLeft;
                            break;
                        case "BRTL":
                            direction = PDFLineDirection.BottomRightToTopLeft;
                            break;
                        case " L R":
                            direction = PDFLineDirection.LeftToRight;
                            break;
                        case " R L":
                            direction = PDFLineDirection.RightToLeft;
                            break;
                        case "T B ":
                            direction = PDFLineDirection.TopToBottom;
                            break;
                        case "B T ":
                            direction = PDFLineDirection.BottomToTop;
                            break;
                    }
                }
                return direction;
            }
        }

        /// 
        /// Gets the start point of the measure line
        /// 
        internal PDFPoint StartPoint
        {
            get
            {
                double[] lines = null;
                // /L wins when present; otherwise the point is derived from /Rect. For example, at
                // 0 degrees with LLX 10, LLY 20, Width 100 and Height 50, the fallback direction
                // BottomLeftToTopRight gives a start of (10, 20).
                PDFArray entry = this.InternalDictionary["/L"] as PDFArray;
                if (entry != null)
                {
                    lines = entry.ToDoubleArray();
                }
                else
                {
                    lines = GetLinePointsForDirection(this.LineDirection);
                }
                return new PDFPoint(lines[0], lines[1]);
            }
        }

        /// 
        /// Gets the end point of the measure line
        /// 
        internal PDFPoint EndPoint
        {
            get
            {
                double[] lines = null;
                // This mirrors StartPoint but takes the second pair, so the same fallback example
                // gives an end of (110, 70).
                PDFArray entry = this.InternalDictionary["/L"] as PDFArray;
                if (entry != null)
                {
                    lines = entry.ToDoubleArray();
                }
                else
                {
                    lines = GetLinePointsForDirection(this.LineDirection);
                }
                return new PDFPoint(lines[2], lines[3]);
            }
        }

        /// 
        /// Gets or sets the text of the annotation.
        /// 
        public override string Contents
        {
            get
            {
                // A missing /Contents reads as an empty string, never null.
                return this.InternalDictionary.GetText("/Contents", "");
            }
            set
            {
                // Setting the current text again is a no-op without notification, and null removes
                // the entry. TransformCoordinates also overwrites this entry directly, without
                // going through this setter.
                if (value != this.Contents)
                {
                    if (value != null)
                    {
                        this.InternalDictionary.SetString("/Contents", value);
                    }
                    else
                    {
                        this.InternalDictionary.RemoveEntry("/Contents");
                    }
                    NotifyPropertyChanged("Contents", true);
                }
            }
        }

        /// 
        /// Gets or sets the measure annotation's rotation mode.
        /// 
        public override PDFRotationMode Rotation
        {
            get
            {
                // Reading defers to the base class, while writing stores /Rotate here. Neither /L
                // nor /Rect is touched, so only the derived LineDirection and the rectangle-based
                // point helpers see the change.
                return base.Rotation;
            }
            set
            {
                if (value != Rotation)
                {
                    PDFLineDirection lineDir = this.LineDirection;
                    this.InternalDictionary.SetInt("/Rotate", (int)value);
                    NotifyPropertyChanged("Rotation", false);
                }
            }
        }

        /// 
        /// Sets the start and end points of the measure line.
        /// 
        public void SetLinePoints(PDFPoint startPoint, PDFPoint endPoint)
        {
            // /L keeps the caller's order, start then end, which is what StartPoint, EndPoint and
            // LineDirection read back.
            double[] lines = new double[] { startPoint.X, startPoint.Y, endPoint.X, endPoint.Y };
            PDFArray arraylines = new PDFArray(lines);
            this.InternalDictionary["/L"] = arraylines;
            // The rectangle is the line's bounding box padded by 80 on every side. Start (100,
            // 200) and end (300, 150) give left 100, right 300, bottom 150 and top 200, so /Rect
            // becomes (20, 70, 380, 280).
            double left = startPoint.X < endPoint.X ? startPoint.X : endPoint.X;
            double right = startPoint.X > endPoint.X ? startPoint.X : endPoint.X;
            double bottom = startPoint.Y < endPoint.Y ? startPoint.Y : endPoint.Y;
            double top = startPoint.Y > endPoint.Y ? startPoint.Y : endPoint.Y;
            PDFRectangle rect = new PDFRectangle(left - 80, bottom - 80, right + 80, top + 80);
            this.InternalDictionary["/Rect"] = rect.RawRectArray;

            // The measured-length text is refreshed after /L is written. Only PDFRectangle is
            // announced, not Contents, even though /Contents changes too.
            this.TransformCoordinates(startPoint, endPoint);

            NotifyPropertyChanged("PDFRectangle", true);
        }

        private void TransformCoordinates(PDFPoint startPoint, PDFPoint endPoint)
        {
            // This is the plain Euclidean length in page units; (0, 0) to (100, 100) gives about
            // 141.4214.
            double length = Math.Sqrt((startPoint.X - endPoint.X) * (startPoint.X - endPoint.X) + (startPoint.Y - endPoint.Y) * (startPoint.Y - endPoint.Y));

            // The "pt" default only survives when there is no /Measure dictionary. Otherwise both
            // the length and the unit come from converting through the /R ratio.
            string unitName = "pt";

            PDFDictionary dict = this.InternalDictionary.GetDictionary("/Measure", null);
            if (dict != null)
            {
                string ratio = dict.GetText("/R", "1 pt = 1 pt");
                length = PdfAppearance.AnnotationAppearance.ConvertToPoints(ratio, length, out unitName);
            }

            // The invariant culture keeps a dot separator, and "0.###" allows up to three decimals
            // with trailing zeros dropped. The example above becomes "141.421 pt", and a length of
            // 50 becomes "50 pt".
            string text = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.###} {1}", length, unitName);
            // /Contents is written directly, bypassing the Contents setter, so no Contents change
            // notification is raised here.
            this.InternalDictionary.SetString("/Contents", text);
        }

        internal override bool HitTest(double x, double y)
        {
            bool result;
            // The base test acts as a gate: if it fails, the result is false and none of the line
            // geometry below runs.
            if (result = base.HitTest(x, y))
            {
                double[] points = null;
                // The same /L-or-derived rule as StartPoint and EndPoint supplies the four
                // coordinates tested against.
                PDFArray entry = this.InternalDictionary["/L"] as PDFArray;
                if (entry != null)
                {
                    points = entry.ToDoubleArray();
                }
                else
                {
                    points = GetLinePointsForDirection(this.LineDirection);
                }
                double lineWidth = (float)this.LineWidth;
                double startPointX = points[0];
                double startPointY = points[1];
                double endPointX = points[2];
                double endPointY = points[3];
                // End points and the mouse are all converted to display space through Page, so the
                // tolerance below is measured in display units and Page must be set.
                PDFPoint spoint = this.Page.ToDisplayPoint(new PDFPoint(startPointX, startPointY));
                PDFPoint epoint = this.Page.ToDisplayPoint(new PDFPoint(endPointX, endPointY));
                startPointX = spoint.X;
                startPointY = spoint.Y;
                endPointX = epoint.X;
                endPointY = epoint.Y;
                // Swapping makes the start the leftmost point, so the horizontal difference is
                // never negative and the angle below stays within plus or minus a right angle.
                if (startPointX > endPointX)
                {
                    double temp = startPointX;
                    startPointX = endPointX;
                    endPointX = temp;
                    temp = startPointY;
                    startPointY = endPointY;
                    endPointY = temp;
                }
                PDFPoint point = this.Page.ToDisplayPoint(new PDFPoint(x, y));
                double mouseX = point.X;
                double mouseY = point.Y;
                double d = 20.0;
                // The angle uses start Y minus end Y, with the Y difference inverted relative to
                // X. The shift (-d·sin, -d·cos) is therefore perpendicular to the line, and both
                // ends move 20 units sideways to give a parallel line. A horizontal line at y =
                // 100 is tested at y = 80.
                double angle = Math.Atan2(startPointY - endPointY, endPointX - startPointX);
                startPointX = startPointX - d * Math.Sin(angle);
                startPointY = startPointY - d * Math.Cos(angle);
                endPointX = endPointX - d * Math.Sin(angle);
                endPointY = endPointY - d * Math.Cos(angle);
                // For a non-vertical line, this is the point-to-line distance |m·x − y + b| / √(m²
                // + 1) to the infinite line through the shifted points. Only the base test bounds
                // the hit along the line. For a shifted line at y = 80 with width 1, a mouse at y
                // = 86 hits (6 ≤ 8), and one at y = 89 misses.
                if (Math.Abs(endPointX - startPointX) > 0.00001)
                {
                    double slope = ((startPointY - endPointY) / (startPointX - endPointX));
                    double yintercept = startPointY - slope * startPointX;
                    double distance = Math.Abs((slope * mouseX - mouseY + yintercept)) / (float)(Math.Sqrt(slope * slope + 1));
                    result = distance <= lineWidth + 7;
                }
                else
                {
                    // The vertical case compares the converted mouse X with the shifted start X, in
                    // the same page-converted space used above.
                    result = Math.Abs(mouseX - startPointX) <= lineWidth + 7;
                }
                // As a last resort, a 6×6 box around each original end point is tested with the
                // unconverted x and y. An end at (100, 200) accepts 97 to 103 horizontally and 197
                // to 203 vertically.
                if (!result)
                {
                    PDFRectangle rect1 = new PDFRectangle(points[0] - 3, points[1] - 3, points[0] + 3, points[1] + 3);
                    if (!(result = rect1.ContainsPoint(x, y)))
                    {
                        PDFRectangle rect2 = new PDFRectangle(points[2] - 3, points[3] - 3, points[2] + 3, points[3] + 3);
                        result = rect2.ContainsPoint(x, y);
                    }
                }
            }
            return result;
        }

        /// 
        /// PDF rotation has changed. Adjust the annotation attributes to the new PDF.
        /// 
        protected override void AdjustAnnotationAttributesToRotation(double[] oldRectangle, double[] newRectangle, PDFRotationMode oldRotation, int sweep)
        {
            // If /L is missing, it is first seeded from the old rectangle's four numbers, which
            // are read as two points and then rotated like any stored line.
            PDFArray jsatts = this.InternalDictionary["/L"] as PDFArray;
            if (jsatts == null)
            {
                jsatts = new PDFArray(oldRectangle);
                this.InternalDictionary["/L"] = jsatts;
            }

            double[] atts = jsatts.ToFloatArray();

            double x1 = oldRectangle[0];
            double y1 = oldRectangle[1];
            double x2 = oldRectangle[2];
            double y2 = oldRectangle[3];

            // The pivot is a corner of the old rectangle chosen by the old rotation. At 0 degrees
            // it is (x1, y2), at 90 degrees (x1, y1), at 180 degrees (x2, y1) and at 270 degrees
            // (x2, y2).
            double x = x1;
            double y = y2;
            switch (oldRotation)
            {
                case PDFRotationMode.Rotate270Degrees:
                    x = x2;
                    y = y2;
                    break;
                case PDFRotationMode.Rotate180Degrees:
                    x = x2;
                    y = y1;
                    break;
                case PDFRotationMode.Rotate90Degrees:
                    x = x1;
                    y = y1;
                    break;
            }

            // Both end points turn around the same pivot by the same sweep, so the line keeps its
            // length and only its position and angle change. The result replaces /L.
            PDFPoint p = RotatePoint(x, y, atts[0], atts[1], sweep);

            atts[0] = p.X;
            atts[1] = p.Y;

            p = RotatePoint(x, y, atts[2], atts[3], sweep);

            atts[2] = p.X;
            atts[3] = p.Y;

            this.InternalDictionary["/L"] = new PDFArray(atts);
        }

        internal double[] GetLinePointsForDirection(PDFLineDirection lineDirection)
        {
            double[] points = new double[4];
            // The end points are derived from /Rect, picked per rotation. A rotation outside the
            // four cases returns the initial four zeros.
            switch (this.Rotation)
            {
                case PDFRotationMode.Rotate0Degrees:
                    points = GetR0LinePoints(lineDirection);
                    break;
                case PDFRotationMode.Rotate90Degrees:
                    points = GetR90LinePoints(lineDirection);
                    break;
                case PDFRotationMode.Rotate180Degrees:
                    points = GetR180LinePoints(lineDirection);
                    break;
                case PDFRotationMode.Rotate270Degrees:
                    points = GetR270LinePoints(lineDirection);
                    break;
            }
            return points;
        }

        private double[] GetR0LinePoints(PDFLineDirection lineDirection)
        {
            // At 0 degrees the directions map to rectangle corners for diagonals and to edge
            // midpoints for straight lines. With LLX 0, LLY 0, Width 100 and Height 40,
            // LeftToRight gives (0, 20) to (100, 20), and TopToBottom gives (50, 40) to (50, 0).
            PDFRectangle rect = this.PDFRectangle;
            double[] points = new double[4];
            switch (lineDirection)
            {
                case PDFLineDirection.TopLeftToBottomRight:
                    points[0] = rect.LLX;
                    points[1] = rect.LLY + rect.Height;
                    points[2] = rect.LLX + rect.Width;
                    points[3] = rect.LLY;
                    break;
                case PDFLineDirection.BottomLeftToTopRight:
                    points[0] = rect.LLX;
                    points[1] = rect.LLY;
                    points[2] = rect.LLX + rect.Width;
                    points[3] = rect.LLY + rect.Height;
                    break;
                case PDFLineDirection.TopRightToBottomLeft:
                    points[0] = rect.LLX + rect.Width;
                    points[1] = rect.LLY + rect.Height;
                    points[2] = rect.LLX;
                    points[3] = rect.LLY;
                    break;
                case PDFLineDirection.BottomRightToTopLeft:
                    points[0] = rect.LLX + rect.Width;
                    points[1] = rect.LLY;
                    points[2] = rect.LLX;
                    points[3] = rect.LLY + rect.Height;
                    break;
                case PDFLineDirection.LeftToRight:
                    points[0] = rect.LLX;
                    points[1] = rect.LLY + rect.Height / 2;
                    points[2] = rect.LLX + rect.Width;
                    points[3] = rect.LLY + rect.Height / 2;
                    break;
                case PDFLineDirection.RightToLeft:
                    points[0] = rect.LLX + rect.Width;
                    points[1] = rect.LLY + rect.Height / 2;
                    points[2] = rect.LLX;
                    points[3] = rect.LLY + rect.Height / 2;
                    break;
                case PDFLineDirection.TopToBottom:
                    points[0] = rect.LLX + rect.Width / 2;
                    points[1] = rect.LLY + rect.Height;
                    points[2] = rect.LLX + rect.Width / 2;
                    points[3] = rect.LLY;
                    break;
                case PDFLineDirection.BottomToTop:
                    points[0] = rect.LLX + rect.Width / 2;
                    points[1] = rect.LLY;
                    points[2] = rect.LLX + rect.Width / 2;
                    points[3] = rect.LLY + rect.Height;
                    break;
            }
            return points;
        }

        private double[] GetR90LinePoints(PDFLineDirection lineDirection)
        {
            // This holds the same corner and midpoint pairs as at 0 degrees, shifted a quarter
            // turn, so here LeftToRight runs up the vertical centre line from bottom to top.
            PDFRectangle rect = this.PDFRectangle;
            double[] points = new double[4];
            switch (lineDirection)
            {
                case PDFLineDirection.TopLeftToBottomRight:
                    points[0] = rect.LLX;
                    points[1] = rect.LLY;
                    points[2] = rect.LLX + rect.Width;
                    points[3] = rect.LLY + rect.Height;
                    break;
                case PDFLineDirection.BottomLeftToTopRight:
                    points[0] = rect.LLX + rect.Width;
                    points[1] = rect.LLY;
                    points[2] = rect.LLX;
                    points[3] = rect.LLY + rect.Height;
                    break;
                case PDFLineDirection.TopRightToBottomLeft:
                    points[0] = rect.LLX;
                    points[1] = rect.LLY + rect.Height;
                    points[2] = rect.LLX + rect.Width;
                    points[3] = rect.LLY;
                    break;
                case PDFLineDirection.BottomRightToTopLeft:
                    points[0] = rect.LLX + rect.Width;
                    points[1] = rect.LLY + rect.Height;
                    points[2] = rect.LLX;
                    points[3] = rect.LLY;
                    break;
                case PDFLineDirection.LeftToRight:
                    points[0] = rect.LLX + rect.Width / 2;
                    points[1] = rect.LLY;
                    points[2] = rect.LLX + rect.Width / 2;
                    points[3] = rect.LLY + rect.Height;
                    break;
                case PDFLineDirection.RightToLeft:
                    points[0] = rect.LLX + rect.Width / 2;
                    points[1] = rect.LLY + rect.Height;
                    points[2] = rect.LLX + rect.Width / 2;
                    points[3] = rect.LLY;
                    break;
                case PDFLineDirection.TopToBottom:
                    points[0] = rect.LLX;
                    points[1] = rect.LLY + rect.Height / 2;
                    points[2] = rect.LLX + rect.Width;
                    points[3] = rect.LLY + rect.Height / 2;
                    break;
                case PDFLineDirection.BottomToTop:
                    points[0] = rect.LLX + rect.Width;
                    points[1] = rect.LLY + rect.Height / 2;
                    points[2] = rect.LLX;
                    points[3] = rect.LLY + rect.Height / 2;
                    break;
            }
            return points;
        }

        private double[] GetR180LinePoints(PDFLineDirection lineDirection)
        {
            // Here the mapping is a half turn from 0 degrees, so each direction gets the reverse
            // of its 0-degree pair; LeftToRight runs from the right edge midpoint to the left one.
            PDFRectangle rect = this.PDFRectangle;
            double[] points = new double[4];
            switch (lineDirection)
            {
                case PDFLineDirection.TopLeftToBottomRight:
                    points[0] = rect.LLX + rect.Width;
                    points[1] = rect.LLY;
                    points[2] = rect.LLX;
                    points[3] = rect.LLY + rect.Height;
                    break;
                case PDFLineDirection.BottomLeftToTopRight:
                    points[0] = rect.LLX + rect.Width;
                    points[1] = rect.LLY + rect.Height;
                    points[2] = rect.LLX;
                    points[3] = rect.LLY;
                    break;
                case PDFLineDirection.TopRightToBottomLeft:
                    points[0] = rect.LLX;
                    points[1] = rect.LLY;
                    points[2] = rect.LLX + rect.Width;
                    points[3] = rect.LLY + rect.Height;
                    break;
                case PDFLineDirection.BottomRightToTopLeft:
                    points[0] = rect.LLX;
                    points[1] = rect.LLY + rect.Height;
                    points[2] = rect.LLX + rect.Width;
                    points[3] = rect.LLY;
                    break;
                case PDFLineDirection.LeftToRight:
                    points[0] = rect.LLX + rect.Width;
                    points[1] = rect.LLY + rect.Height / 2;
                    points[2] = rect.LLX;
                    points[3] = rect.LLY + rect.Height / 2;
                    break;
                case PDFLineDirection.RightToLeft:
                    points[0] = rect.LLX;
                    points[1] = rect.LLY + rect.Height / 2;
                    points[2] = rect.LLX + rect.Width;
                    points[3] = rect.LLY + rect.Height / 2;
                    break;
                case PDFLineDirection.TopToBottom:
                    points[0] = rect.LLX + rect.Width / 2;
                    points[1] = rect.LLY;
                    points[2] = rect.LLX + rect.Width / 2;
                    points[3] = rect.LLY + rect.Height;
                    break;
                case PDFLineDirection.BottomToTop:
                    points[0] = rect.LLX + rect.Width / 2;
                    points[1] = rect.LLY + rect.Height;
                    points[2] = rect.LLX + rect.Width / 2;
                    points[3] = rect.LLY;
                    break;
            }
            return points;
        }

        private double[] GetR270LinePoints(PDFLineDirection lineDirection)
        {
            // Three quarter turns from 0 degrees, LeftToRight runs down the vertical centre line
            // from top to bottom.
            PDFRectangle rect = this.PDFRectangle;
            double[] points = new double[4];
            switch (lineDirection)
            {
                case PDFLineDirection.TopLeftToBottomRight:
                    points[0] = rect.LLX + rect.Width;
                    points[1] = rect.LLY + rect.Height;
                    points[2] = rect.LLX;
                    points[3] = rect.LLY;
                    break;
                case PDFLineDirection.BottomLeftToTopRight:
                    points[0] = rect.LLX;
                    points[1] = rect.LLY + rect.Height;
                    points[2] = rect.LLX + rect.Width;
                    points[3] = rect.LLY;
                    break;
                case PDFLineDirection.TopRightToBottomLeft:
                    points[0] = rect.LLX + rect.Width;
                    points[1] = rect.LLY;
                    points[2] = rect.LLX;
                    points[3] = rect.LLY + rect.Height;
                    break;
                case PDFLineDirection.BottomRightToTopLeft:
                    points[0] = rect.LLX;
                    points[1] = rect.LLY;
                    points[2] = rect.LLX + rect.Width;
                    points[3] = rect.LLY + rect.Height;
                    break;
                case PDFLineDirection.LeftToRight:
                    points[0] = rect.LLX + rect.Width / 2;
                    points[1] = rect.LLY + rect.Height;
                    points[2] = rect.LLX + rect.Width / 2;
                    points[3] = rect.LLY;
                    break;
                case PDFLineDirection.RightToLeft:
                    points[0] = rect.LLX + rect.Width / 2;
                    points[1] = rect.LLY;
                    points[2] = rect.LLX + rect.Width / 2;
                    points[3] = rect.LLY + rect.Height;
                    break;
                case PDFLineDirection.TopToBottom:
                    points[0] = rect.LLX + rect.Width;
                    points[1] = rect.LLY + rect.Height / 2;
                    points[2] = rect.LLX;
                    points[3] = rect.LLY + rect.Height / 2;
                    break;
                case PDFLineDirection.BottomToTop:
                    points[0] = rect.LLX;
                    points[1] = rect.LLY + rect.Height / 2;
                    points[2] = rect.LLX + rect.Width;
                    points[3] = rect.LLY + rect.Height / 2;
                    break;
            }
            return points;
        }

        private double[] GetLinePoints()
        {
            // /L must be present, because its array is dereferenced without a null check. A
            // rotation outside the four cases leaves the result null.
            double width = (float)this.LineWidth;
            PDFArray array = this.InternalDictionary["/L"] as PDFArray;
            double[] points = array.ToFloatArray();
            double[] rectPoints = null;

            switch (this.Rotation)
            {
                case PDFRotationMode.Rotate0Degrees:
                    rectPoints = GetR0LinePoints(points, width);
                    break;
                case PDFRotationMode.Rotate90Degrees:
                    rectPoints = GetR90LinePoints(points, width);
                    break;
                case PDFRotationMode.Rotate180Degrees:
                    rectPoints = GetR180LinePoints(points, width);
                    break;
                case PDFRotationMode.Rotate270Degrees:
                    rectPoints = GetR270LinePoints(points, width);
                    break;
            }
            return rectPoints;
        }

        /// <summary>
        /// Each case picks x1,y1 and x2,y2 so that, for points laid out as the direction says, the
        /// result reads left, bottom, right, top. Diagonal lines are padded by half the width,
        /// split between X and Y by the line's angle. Axis-aligned lines are padded across the line
        /// by the width plus a fixed 10, and not along it.
        /// </summary>
        private double[] GetR0LinePoints(double[] points, double width)
        {
            double x1 = 0.0;
            double y1 = 0.0;
            double x2 = 0.0;
            double y2 = 0.0;
            double deltaAngle = 0.0;
            double x = 0.0;
            double y = 0.0;
            double xx = 0.0;
            double yy = 0.0;
            double txtHeight = 10;
            double[] result;
            PDFLineDirection direction = this.LineDirection;
            switch (direction)
            {
                case PDFLineDirection.TopLeftToBottomRight:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    deltaAngle = Math.Atan2(y1 - y2, x2 - x1);
                    deltaAngle = (Math.PI / 2) - deltaAngle;
                    x = x1 - (width / 2) * Math.Cos(deltaAngle);
                    y = y2 - (width / 2) * Math.Sin(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos(deltaAngle);
                    yy = y1 + (width / 2) * Math.Sin(deltaAngle);
                    break;
                case PDFLineDirection.BottomLeftToTopRight:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    // For example, with points (0, 0) to (100, 100) and width 2, the angle is 45
                    // degrees and both offsets are about 0.707, giving roughly (−0.707, −0.707,
                    // 100.707, 100.707).
                    deltaAngle = Math.Atan2(y2 - y1, x2 - x1);
                    x = x1 - (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    y = y1 - (width / 2) * Math.Cos(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    yy = y2 + (width / 2) * Math.Cos(deltaAngle);
                    break;
                case PDFLineDirection.TopRightToBottomLeft:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    deltaAngle = Math.Atan2(y2 - y1, x2 - x1);
                    x = x1 - (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    y = y1 - (width / 2) * Math.Cos(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    yy = y2 + (width / 2) * Math.Cos(deltaAngle);
                    break;
                case PDFLineDirection.BottomRightToTopLeft:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    deltaAngle = Math.Atan2(y1 - y2, x2 - x1);
                    deltaAngle = (Math.PI / 2) - deltaAngle;
                    x = x1 - (width / 2) * Math.Cos(deltaAngle);
                    y = y2 - (width / 2) * Math.Sin(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos(deltaAngle);
                    yy = y1 + (width / 2) * Math.Sin(deltaAngle);
                    break;
                // For example, with (0, 50) to (100, 50) and width 1, the result is (0, 39, 100,
                // 61): 1 plus 10 below and above, and no padding at the ends.
                case PDFLineDirection.LeftToRight:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    x = x1;
                    y = y1 - width - txtHeight;
                    xx = x2;
                    yy = y2 + width + txtHeight;
                    break;
                case PDFLineDirection.RightToLeft:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    x = x1;
                    y = y1 - width - txtHeight;
                    xx = x2;
                    yy = y2 + width + txtHeight;
                    break;
                case PDFLineDirection.TopToBottom:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    x = x1 - width - txtHeight;
                    y = y1;
                    xx = x2 + width + txtHeight;
                    yy = y2;
                    break;
                case PDFLineDirection.BottomToTop:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    x = x1 - width - txtHeight;
                    y = y1;
                    xx = x2 + width + txtHeight;
                    yy = y2;
                    break;
            }
            // The values are rounded through float precision before being stored as the rectangle;
            // the same applies to the other three rotation helpers.
            result = new double[] { (float)x, (float)y, (float)xx, (float)yy };
            return result;
        }

        /// <summary>
        /// This uses the same padding rules as at 0 degrees, but because direction is relative to
        /// the page rotation, LeftToRight here is a vertical line and gets its 10-plus-width
        /// padding on X.
        /// </summary>
        private double[] GetR90LinePoints(double[] points, double width)
        {
            double x1 = 0.0;
            double y1 = 0.0;
            double x2 = 0.0;
            double y2 = 0.0;
            double deltaAngle = 0.0;
            double x = 0.0;
            double y = 0.0;
            double xx = 0.0;
            double yy = 0.0;
            double txtHeight = 10;
            double[] result;
            PDFLineDirection direction = this.LineDirection;


            switch (direction)
            {
                case PDFLineDirection.TopLeftToBottomRight:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    deltaAngle = Math.Atan2(y2 - y1, x2 - x1);
                    x = x1 - (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    y = y1 - (width / 2) * Math.Cos(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    yy = y2 + (width / 2) * Math.Cos(deltaAngle);
                    break;
                case PDFLineDirection.BottomLeftToTopRight:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    deltaAngle = Math.Atan2(y1 - y2, x2 - x1);
                    deltaAngle = (Math.PI / 2) - deltaAngle;
                    x = x1 - (width / 2) * Math.Cos(deltaAngle);
                    y = y2 - (width / 2) * Math.Sin(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos(deltaAngle);
                    yy = y1 + (width / 2) * Math.Sin(deltaAngle);
                    break;
                case PDFLineDirection.TopRightToBottomLeft:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    deltaAngle = Math.Atan2(y1 - y2, x2 - x1);
                    deltaAngle = (Math.PI / 2) - deltaAngle;
                    x = x1 - (width / 2) * Math.Cos(deltaAngle);
                    y = y2 - (width / 2) * Math.Sin(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos(deltaAngle);
                    yy = y1 + (width / 2) * Math.Sin(deltaAngle);
                    break;
                case PDFLineDirection.BottomRightToTopLeft:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    deltaAngle = Math.Atan2(y2 - y1, x2 - x1);
                    x = x1 - (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    y = y1 - (width / 2) * Math.Cos(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    yy = y2 + (width / 2) * Math.Cos(deltaAngle);
                    break;
                case PDFLineDirection.LeftToRight:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    x = x1 - width - txtHeight;
                    y = y1;
                    xx = x2 + width + txtHeight;
                    yy = y2;
                    break;
                case PDFLineDirection.RightToLeft:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    x = x1 - width - txtHeight;
                    y = y1;
                    xx = x2 + width + txtHeight;
                    yy = y2;
                    break;
                case PDFLineDirection.TopToBottom:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    x = x1;
                    y = y1 - width - txtHeight;
                    xx = x2;
                    yy = y2 + width + txtHeight;
                    break;
                case PDFLineDirection.BottomToTop:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    x = x1;
                    y = y1 - width - txtHeight;
                    xx = x2;
                    yy = y2 + width + txtHeight;
                    break;
            }
            result = new double[] { (float)x, (float)y, (float)xx, (float)yy };
            return result;
        }

        /// <summary>
        /// This is the 180-degree counterpart: each case swaps which stored pair is treated as the
        /// lower-left so the result still reads left, bottom, right, top.
        /// </summary>
        private double[] GetR180LinePoints(double[] points, double width)
        {
            double x1 = 0.0;
            double y1 = 0.0;
            double x2 = 0.0;
            double y2 = 0.0;
            double deltaAngle = 0.0;
            double x = 0.0;
            double y = 0.0;
            double xx = 0.0;
            double yy = 0.0;
            double txtHeight = 10;
            double[] result;
            PDFLineDirection direction = this.LineDirection;


            switch (direction)
            {
                case PDFLineDirection.TopLeftToBottomRight:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    deltaAngle = Math.Atan2(y1 - y2, x2 - x1);
                    deltaAngle = (Math.PI / 2) - deltaAngle;
                    x = x1 - (width / 2) * Math.Cos(deltaAngle);
                    y = y2 - (width / 2) * Math.Sin(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos(deltaAngle);
                    yy = y1 + (width / 2) * Math.Sin(deltaAngle);
                    break;
                case PDFLineDirection.BottomLeftToTopRight:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    deltaAngle = Math.Atan2(y2 - y1, x2 - x1);
                    x = x1 - (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    y = y1 - (width / 2) * Math.Cos(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    yy = y2 + (width / 2) * Math.Cos(deltaAngle);
                    break;
                case PDFLineDirection.TopRightToBottomLeft:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    deltaAngle = Math.Atan2(y2 - y1, x2 - x1);
                    x = x1 - (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    y = y1 - (width / 2) * Math.Cos(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    yy = y2 + (width / 2) * Math.Cos(deltaAngle);
                    break;
                case PDFLineDirection.BottomRightToTopLeft:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    deltaAngle = Math.Atan2(y1 - y2, x2 - x1);
                    deltaAngle = (Math.PI / 2) - deltaAngle;
                    x = x1 - (width / 2) * Math.Cos(deltaAngle);
                    y = y2 - (width / 2) * Math.Sin(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos(deltaAngle);
                    yy = y1 + (width / 2) * Math.Sin(deltaAngle);
                    break;
                case PDFLineDirection.LeftToRight:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    x = x1;
                    y = y1 - width - txtHeight;
                    xx = x2;
                    yy = y2 + width + txtHeight;
                    break;
                case PDFLineDirection.RightToLeft:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    x = x1;
                    y = y1 - width - txtHeight;
                    xx = x2;
                    yy = y2 + width + txtHeight;
                    break;
                case PDFLineDirection.TopToBottom:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    x = x1 - width - txtHeight;
                    y = y1;
                    xx = x2 + width + txtHeight;
                    yy = y2;
                    break;
                case PDFLineDirection.BottomToTop:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    x = x1 - width - txtHeight;
                    y = y1;
                    xx = x2 + width + txtHeight;
                    yy = y2;
                    break;
            }
            result = new double[] { (float)x, (float)y, (float)xx, (float)yy };
            return result;
        }

        /// <summary>
        /// This is the 270-degree counterpart, where LeftToRight and RightToLeft are vertical lines
        /// again and are padded on X.
        /// </summary>
        private double[] GetR270LinePoints(double[] points, double width)
        {
            double x1 = 0.0;
            double y1 = 0.0;
            double x2 = 0.0;
            double y2 = 0.0;
            double deltaAngle = 0.0;
            double x = 0.0;
            double y = 0.0;
            double xx = 0.0;
            double yy = 0.0;
            double txtHeight = 10;
            double[] result;
            PDFLineDirection direction = this.LineDirection;
            switch (direction)
            {
                case PDFLineDirection.TopLeftToBottomRight:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    deltaAngle = Math.Atan2(y2 - y1, x2 - x1);
                    x = x1 - (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    y = y1 - (width / 2) * Math.Cos(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    yy = y2 + (width / 2) * Math.Cos(deltaAngle);
                    break;
                case PDFLineDirection.BottomLeftToTopRight:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    deltaAngle = Math.Atan2(y1 - y2, x2 - x1);
                    deltaAngle = (Math.PI / 2) - deltaAngle;
                    x = x1 - (width / 2) * Math.Cos(deltaAngle);
                    y = y2 - (width / 2) * Math.Sin(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos(deltaAngle);
                    yy = y1 + (width / 2) * Math.Sin(deltaAngle);
                    break;
                case PDFLineDirection.TopRightToBottomLeft:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    deltaAngle = Math.Atan2(y1 - y2, x2 - x1);
                    deltaAngle = (Math.PI / 2) - deltaAngle;
                    x = x1 - (width / 2) * Math.Cos(deltaAngle);
                    y = y2 - (width / 2) * Math.Sin(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos(deltaAngle);
                    yy = y1 + (width / 2) * Math.Sin(deltaAngle);
                    break;
                case PDFLineDirection.BottomRightToTopLeft:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    deltaAngle = Math.Atan2(y2 - y1, x2 - x1);
                    x = x1 - (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    y = y1 - (width / 2) * Math.Cos(deltaAngle);
                    xx = x2 + (width / 2) * Math.Cos((Math.PI / 2) - deltaAngle);
                    yy = y2 + (width / 2) * Math.Cos(deltaAngle);
                    break;
                case PDFLineDirection.LeftToRight:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    x = x1 - width - txtHeight;
                    y = y1;
                    xx = x2 + width + txtHeight;
                    yy = y2;
                    break;
                case PDFLineDirection.RightToLeft:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    x = x1 - width - txtHeight;
                    y = y1;
                    xx = x2 + width + txtHeight;
                    yy = y2;
                    break;
                case PDFLineDirection.TopToBottom:
                    x1 = points[2];
                    y1 = points[3];
                    x2 = points[0];
                    y2 = points[1];
                    x = x1;
                    y = y1 - width - txtHeight;
                    xx = x2;
                    yy = y2 + width + txtHeight;
                    break;
                case PDFLineDirection.BottomToTop:
                    x1 = points[0];
                    y1 = points[1];
                    x2 = points[2];
                    y2 = points[3];
                    x = x1;
                    y = y1 - width - txtHeight;
                    xx = x2;
                    yy = y2 + width + txtHeight;
                    break;
            }
            result = new double[] { (float)x, (float)y, (float)xx, (float)yy };
            return result;
        }

        internal override void CreateAppearance()
        {
            // The appearance is built from the dictionary's current entries. It reflects the line,
            // colours and /Contents only as they are when this is called, since none of the
            // setters in this class call it.
            PDFCosObject appearanceReference = global::PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(InternalDictionary, null, null);
            appearance = new PDFAnnotationAppearance(appearanceReference);
            PDFDictionary dict = new PDFDictionary();
            // The built stream becomes the /N normal appearance, and any earlier /AP dictionary is
            // replaced as a whole.
            dict["/N"] = appearance.GetCosObject();
            InternalDictionary["/AP"] = dict;
            isStandardAppearance = true;
        }

        /// 
        /// ISerializable implementation
        /// 
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Nothing beyond the base data is added, matching the deserialization constructor,
            // which only resets the type and resizable flag.
            base.GetObjectData(info, context);
        }
    }
}
