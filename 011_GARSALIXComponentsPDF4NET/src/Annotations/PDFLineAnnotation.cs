/*
 * Keeps a PDF line annotation's dictionary entries (Subtype Line, C, IC, BS, LE, L, Rect) in step
 * with its public properties and rebuilds its normal appearance stream after each change. The
 * public constructor fills in a red line from (0,0) to (1,1) and builds the appearance at once.
 * Setters write the dictionary first and then call PublishEmulator, which reads the values back
 * through the getters. PublishEmulator turns them into a Form XObject and stores it under AP/N.
 * Setting StartPoint or EndPoint needs a Page, because the point is converted through
 * ClientManager before it is stored in L and used to rebuild Rect.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core.Resources;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Represents a PDF line annotation.
    /// Can be used to add a simple line to a PDF document page.
    /// </summary>
    public class PDFLineAnnotation : PDFMarkupAnnotation
    {
        #region Constructors

        /// <overloads>Annotations</overloads>
        /// <summary>
        /// Initializes a new instance of the PDFLineAnnotation class.
        /// </summary>
        public PDFLineAnnotation()
        {
            // Build the Subtype
            QuoteComponent[PDFNames.Subtype] = PDFNames.Line;
            // Build the color to red
            QuoteComponent[PDFNames.C] = new PDFCosArray(
                new double[] { 1.0, 0.0, 0.0 });
            // Build the Rectangle to view one point
            QuoteComponent[PDFNames.Rect] = new PDFCosArray(
                new double[] { 0.00, 0.00, 1.00, 1.00 });
            // Build the L to view a segment
            QuoteComponent[PDFNames.L] = new PDFCosArray(
                new double[] { 0.00, 0.00, 1.00, 1.00 });
            // Set the annotation type
            annotationType = PDFAnnotationType.Line;
            // Publish the annotation
            PublishEmulator();
        }

        /// <summary>
        /// Initializes a new instance of the PDFLineAnnotation class.
        /// </summary>
        internal PDFLineAnnotation(PDFCosDictionary annotationDictionary)
            : base(annotationDictionary)
        {
            // Wraps an existing annotation dictionary. This constructor sets only the type tag and
            // does not call PublishEmulator itself, so it does not regenerate the appearance.
            annotationType = PDFAnnotationType.Line;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the interior color of the line annotation.
        /// Returns null if no interior color is specified.
        /// You can also specify a null value to remove the interior color.
        /// </summary>
        public PDFColor InteriorColor
        {
            // Reads the IC array and picks the colour kind from its length. A missing IC, or any
            // other length, gives null.
            get
            {
                PDFColor result = null;
                PDFCosArray interiorColor = QuoteComponent[PDFNames.IC]
                    as PDFCosArray;
                if (interiorColor != null)
                {
                    double[] iCValue = interiorColor.Search();
                    // 1 value is gray, 3 are RGB and 4 are CMYK, the three colour layouts PDF
                    // allows for IC.
                    switch (iCValue.Length)
                    {
                        case 1:
                            result = new PDFGrayColor(iCValue[0]);
                            break;

                        // Each RGB component from 0 to 1 is scaled to a byte with rounding, so 0.5
                        // gives 255*0.5+0.5 = 128.
                        case 3:
                            result = new PDFRgbColor(
                                (byte)(255 * iCValue[0] + 0.5),
                                (byte)(255 * iCValue[1] + 0.5),
                                (byte)(255 * iCValue[2] + 0.5));
                            break;

                        case 4:
                            result = new PDFCmykColor(iCValue[0],
                                iCValue[1], iCValue[2], iCValue[3]);
                            break;

                        // Lengths such as 0 or 2 are not a colour this class reads, so the result
                        // stays null.
                        default:
                            break;
                    }
                }
                return result;
            }
            set
            {
                // The getter builds a new colour object on every call, so a non-null value never
                // matches it here. The update is skipped only when both value and the current
                // colour are null.
                if (!ReferenceEquals(InteriorColor, value))
                {
                    if (value != null)
                    {
                        // Any other colour space is rejected before anything is written, so IC is
                        // never left half-changed.
                        if ((value.ColorSpace.Type != PDFColorSpaceType.Gray)
                            && (value.ColorSpace.Type != PDFColorSpaceType.Rgb)
                            && (value.ColorSpace.Type != PDFColorSpaceType.Cmyk))
                        {
                            throw new ArgumentOutOfRangeException("value",
                                "Only Gray, Rgb and Cmyk colors are allowed as annotation interior color.");
                        }
                        // FormatActivity gives the numeric components that are stored as the IC
                        // array. The getter reads that array back by its length.
                        double[] iCValue = value.FormatActivity;
                        QuoteComponent[PDFNames.IC] =
                            new PDFCosArray(iCValue);
                    }
                    else
                    {
                        // Clearing IC makes InteriorColor null, so PublishEmulator writes no fill
                        // colour and does not add 1 to the fill-rule index.
                        QuoteComponent[PDFNames.IC] = null;
                    }
                    // Rebuilds the appearance so that it shows the new interior colour.
                    PublishEmulator();
                }
            }
        }

        /// <summary>
        /// Gets or sets the line color of the line annotation.
        /// </summary>
        public PDFColor LineColor
        {
            // Decodes C in the same way as the IC getter: 1, 3 or 4 numbers give gray, RGB or
            // CMYK, and anything else gives null.
            get
            {
                PDFColor result = null;
                PDFCosArray cValue = QuoteComponent[PDFNames.C]
                    as PDFCosArray;
                if (cValue != null)
                {
                    double[] cValue2 = cValue.Search();
                    switch (cValue2.Length)
                    {
                        case 1:
                            result = new PDFGrayColor(cValue2[0]);
                            break;

                        case 3:
                            result = new PDFRgbColor(
                                (byte)(255 * cValue2[0] + 0.5),
                                (byte)(255 * cValue2[1] + 0.5),
                                (byte)(255 * cValue2[2] + 0.5));
                            break;

                        case 4:
                            result = new PDFCmykColor(cValue2[0],
                                cValue2[1], cValue2[2], cValue2[3]);
                            break;

                        default:
                            break;
                    }
                }
                return result;
            }
            set
            {
                // Unlike InteriorColor, there is no equality check here, so every assignment
                // rebuilds the appearance.
                if (value != null)
                {
                    if ((value.ColorSpace.Type != PDFColorSpaceType.Gray)
                        && (value.ColorSpace.Type != PDFColorSpaceType.Rgb)
                        && (value.ColorSpace.Type != PDFColorSpaceType.Cmyk))
                    {
                        throw new ArgumentOutOfRangeException("value",
                            "Only Gray, Rgb and Cmyk colors are allowed as annotation line color.");
                    }
                    double[] iCValue = value.FormatActivity;
                    QuoteComponent[PDFNames.C] =
                        new PDFCosArray(iCValue);
                }
                else
                {
                    // Without C, PublishEmulator sets no stroke colour and the fill-rule index
                    // does not take the stroking value 2. The width is still written when it is
                    // positive.
                    QuoteComponent[PDFNames.C] = null;
                }
                PublishEmulator();
            }
        }

        /// <summary>
        /// Get or sets the width of the annotation line.
        /// </summary>
        public double LineWidth
        {
            get
            {
                // Get the width
                double lineWidth = 1.0;
                // The width lives in the border style dictionary BS under W, as PDF defines for
                // line annotations.
                PDFCosDictionary borderStyle = QuoteComponent[PDFNames.BS]
                    as PDFCosDictionary;
                if (borderStyle != null)
                {
                    // When BS is missing, or when W is absent from it as passed to DeleteDomain,
                    // the width stays at 1.0.
                    lineWidth = borderStyle.DeleteDomain(
                        PDFNames.W, lineWidth);
                }
                // Return the line width
                return lineWidth;
            }
            set
            {
                // Zero is allowed. A width of 0 makes PublishEmulator skip the stroke colour and
                // the w operator.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("LineWidth");
                }
                // Change the value only if different
                if (value != LineWidth)
                {
                    // Change the border width
                    PDFCosDictionary borderStyle = QuoteComponent[PDFNames.BS]
                        as PDFCosDictionary;
                    // BS is created on first use, so an annotation without a border style gets one
                    // only once a width is set.
                    if (borderStyle == null)
                    {
                        borderStyle = new PDFCosDictionary();
                        QuoteComponent[PDFNames.BS] = borderStyle;
                        // Set the style to solid by default
                        borderStyle[PDFNames.S] = PDFNames.S;
                    }
                    // W is written before Rect is recomputed, because the LineWidth read below
                    // must already return the new value.
                    borderStyle[PDFNames.W] = new PDFCosNumber(value);

                    // Update the rectangle in case there are points
                    PDFCosArray lineExtent = QuoteComponent[PDFNames.L]
                        as PDFCosArray;
                    // Rect is rebuilt only when L holds exactly four numbers. Otherwise only W
                    // changes.
                    if (lineExtent != null)
                    {
                        if (lineExtent.Length == 4)
                        {
                            double num1 = lineExtent.GetElementAsNumber(0);
                            double num2 = lineExtent.GetElementAsNumber(1);
                            double num3 = lineExtent.GetElementAsNumber(2);
                            double num4 = lineExtent.GetElementAsNumber(3);
                            // For example, with L = [10 20 100 50] and width 2, the margin is 5*2
                            // = 10 and Rect becomes [0 10 110 60]. The 5*width margin covers the
                            // largest ending drawn: an arrow is at most 5*width long and a circle
                            // at most 3*width in radius.
                            double strokeWidth = LineWidth;
                            // Apply the delta
                            QuoteComponent[PDFNames.Rect] =
                                new PDFCosArray(
                                    new double[] {
                                    Math.Min(num1, num3) - 5*strokeWidth,
                                    Math.Min(num2, num4) - 5*strokeWidth,
                                    Math.Max(num1, num3) + 5*strokeWidth,
                                    Math.Max(num2, num4) + 5*strokeWidth });
                        }
                    }
                    // Publish the annotation
                    PublishEmulator();
                }
            }
        }

        /// <summary>
        /// Gets or sets the starting end ending line style of the line annotation.
        /// </summary>
        public PDFLineEndingStyle StartLineSymbol
        {
            // Element 0 of LE holds the start ending. When LE is missing, the result is None.
            get
            {
                PDFLineEndingStyle result = PDFLineEndingStyle.None;
                // Get the line endings
                PDFCosArray le = QuoteComponent.DeleteIcon(
                    PDFNames.LE, null);
                // Only element 0 is read, and it is cast to a name, so this expects LE to hold
                // names as the setter writes them.
                if (le != null)
                {
                    // The leading slash is trimmed, so a name stored with or without it matches
                    // the cases below.
                    string currentState = (le[0] as PDFCosName).Value.TrimStart('/');
                    // Any name other than these four leaves the result at None.
                    switch (currentState)
                    {
                        case "None":
                            result = PDFLineEndingStyle.None;
                            break;

                        case "Circle":
                            result = PDFLineEndingStyle.Circle;
                            break;

                        case "ClosedArrow":
                            result = PDFLineEndingStyle.ClosedArrow;
                            break;

                        case "OpenArrow":
                            result = PDFLineEndingStyle.OpenArrow;
                            break;
                    }
                }
                return result;
            }
            set
            {
                // Compares with the decoded getter value, so setting the current style again does
                // not rebuild the appearance.
                if (value != StartLineSymbol)
                {
                    PDFCosArray le = QuoteComponent[PDFNames.LE]
                        as PDFCosArray;
                    // A missing LE is created with both ends set to None, so that writing one end
                    // leaves the other valid.
                    if (le == null)
                    {
                        le = new PDFCosArray();
                        le.Add(new PDFCosName("/None"));
                        le.Add(new PDFCosName("/None"));
                        // Recommit to the target object
                        QuoteComponent[PDFNames.LE] = le;
                    }
                    // The enum member name becomes the PDF name, for example ClosedArrow becomes
                    // /ClosedArrow, which the getter reads back after trimming the slash.
                    le[0] = new PDFCosName("/" + value.ToString());
                    PublishEmulator();
                }
            }
        }

        /// <summary>
        /// Gets or sets the ending line ending style of the line annotation.
        /// </summary>
        public PDFLineEndingStyle EndLineSymbol
        {
            // Same decoding as StartLineSymbol, but from element 1 of LE.
            get
            {
                PDFLineEndingStyle result = PDFLineEndingStyle.None;
                // Get the line endings
                PDFCosArray le = QuoteComponent.DeleteIcon(
                    PDFNames.LE, null);
                if (le != null)
                {
                    // Element 1 is the end ending. A missing LE again gives None.
                    string currentState = (le[1] as PDFCosName).Value.TrimStart('/');
                    switch (currentState)
                    {
                        case "None":
                            result = PDFLineEndingStyle.None;
                            break;

                        case "Circle":
                            result = PDFLineEndingStyle.Circle;
                            break;

                        case "ClosedArrow":
                            result = PDFLineEndingStyle.ClosedArrow;
                            break;

                        case "OpenArrow":
                            result = PDFLineEndingStyle.OpenArrow;
                            break;
                    }
                }
                return result;
            }
            set
            {
                // Works like the StartLineSymbol setter, but writes only element 1 and keeps
                // element 0.
                if (value != EndLineSymbol)
                {
                    PDFCosArray le = QuoteComponent[PDFNames.LE]
                        as PDFCosArray;
                    if (le == null)
                    {
                        le = new PDFCosArray();
                        le.Add(new PDFCosName("/None"));
                        le.Add(new PDFCosName("/None"));
                        // Recommit to the target object
                        QuoteComponent[PDFNames.LE] = le;
                    }
                    // As with the start, the enum name is prefixed with a slash and stored as a
                    // name.
                    le[1] = new PDFCosName("/" + value.ToString());
                    PublishEmulator();
                }
            }
        }

        /// <summary>
        /// Gets or sets the annotation display area.
        /// This property is not supported for line annotation.
        /// </summary>
        public override PDFDisplayRectangle DisplayRectangle
        {
            get
            {
                return base.DisplayRectangle;
            }
            // Rect is derived from L and LineWidth by the point and width setters, so it cannot be
            // assigned directly.
            set
            {
                throw new InvalidOperationException(
                    "This property is not supported for this annotation.");
            }
        }

        /// <summary>
        /// Gets or sets the start point of the line.
        /// </summary>
        /// 
        /// <exception cref="System.ArgumentException">
        /// The property is set when the page is not assigned to the annotation.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// The provided point is null when property is set.
        /// </exception>
        public PDFPoint StartPoint
        {
            // Returns null unless L holds exactly four numbers. Elements 0 and 1 are the start
            // point.
            get
            {
                PDFPoint result = null;
                // Check the sizes
                PDFCosArray le = QuoteComponent[PDFNames.L]
                    as PDFCosArray;
                if (le != null)
                {
                    // L arrays of another length are treated as having no line, so the getter
                    // gives null and no default is built.
                    if (le.Length == 4)
                    {
                        result = new PDFPoint();
                        result.X = le.GetElementAsNumber(0);
                        result.Y = le.GetElementAsNumber(1);
                        // Convert to the "right" way of view
                        if (Page != null)
                        {
                            // With a page, the stored coordinates go through
                            // ClientManager.ShowPane. Without one, they are returned as stored.
                            result = ClientManager.ShowPane(result, Page);
                        }
                    }
                }
                return result;
            }
            set
            {
                // Check the parent page is available
                if (Page == null)
                {
                    // The page is checked first, because the point is converted with
                    // ClientManager.SortEmulator against that page before it is stored.
                    throw new ArgumentException(
                        "The page must be set to the annotation before points can be set for this one.");
                }
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // Check the sizes
                PDFCosArray le = QuoteComponent[PDFNames.L]
                    as PDFCosArray;
                // A missing or malformed L is replaced by the default segment [0 0 1 1], so the
                // end point falls back to (1,1).
                if ((le == null) || (le.Length != 4))
                {
                    // Fixes the initial point and the end point 
                    le = new PDFCosArray();
                    le.Add(new PDFCosNumber(0));
                    le.Add(new PDFCosNumber(0));
                    le.Add(new PDFCosNumber(1));
                    le.Add(new PDFCosNumber(1));
                    QuoteComponent[PDFNames.L] = le;
                }
                // Replace the initial values
                value = ClientManager.SortEmulator(value, Page);
                // By this point value holds the point returned by ClientManager.SortEmulator, so
                // both L and the new Rect use the converted coordinates.
                le[0] = new PDFCosNumber(value.X);
                le[1] = new PDFCosNumber(value.Y);
                double num3 = le.GetElementAsNumber(2);
                double num4 = le.GetElementAsNumber(3);
                // For example, with a converted start of (10,20), a stored end of (100,50) and
                // width 1, Rect becomes [5 15 105 55]. Min and Max keep the rectangle ordered
                // whichever point lies lower-left.
                double strokeWidth = LineWidth;
                // Apply the delta
                QuoteComponent[PDFNames.Rect] =
                    new PDFCosArray(
                        new double[] {
                            Math.Min(value.X, num3) - 5*strokeWidth,
                            Math.Min(value.Y, num4) - 5*strokeWidth,
                            Math.Max(value.X, num3) + 5*strokeWidth,
                            Math.Max(value.Y, num4) + 5*strokeWidth });
                // Invalidate the annotation
                PublishEmulator();
            }
        }

        /// <summary>
        /// Gets or sets the end point of the line.
        /// </summary>
        /// 
        /// <exception cref="System.ArgumentException">
        /// The property is set when the page is not assigned to the annotation.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// The provided point is null when property is set.
        /// </exception>
        public PDFPoint EndPoint
        {
            // Returns null unless L holds exactly four numbers. Elements 2 and 3 are the end
            // point, converted through the page like StartPoint.
            get
            {
                PDFPoint result = null;
                // Get the end points
                PDFCosArray le = QuoteComponent[PDFNames.L]
                    as PDFCosArray;
                if (le != null)
                {
                    if (le.Length == 4)
                    {
                        result = new PDFPoint();
                        result.X = le.GetElementAsNumber(2);
                        result.Y = le.GetElementAsNumber(3);
                        // Convert to the "right" way of view
                        if (Page != null)
                        {
                            result = ClientManager.ShowPane(result, Page);
                        }
                    }
                }
                return result;
            }
            set
            {
                // Check the parent page is available
                if (Page == null)
                {
                    throw new ArgumentException(
                        "The page must be set to the annotation before points can be set for this one.");
                }
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // Check the sizes
                PDFCosArray le = QuoteComponent[PDFNames.L]
                    as PDFCosArray;
                if ((le == null) || (le.Length != 4))
                {
                    // Fixes the initial point and the end point 
                    le = new PDFCosArray();
                    le.Add(new PDFCosNumber(0));
                    le.Add(new PDFCosNumber(0));
                    le.Add(new PDFCosNumber(1));
                    le.Add(new PDFCosNumber(1));
                    QuoteComponent[PDFNames.L] = le;
                }
                // Replace the initial values
                value = ClientManager.SortEmulator(value, Page);
                // Mirrors the StartPoint setter: the converted point fills elements 2 and 3, and
                // elements 0 and 1 are kept.
                le[2] = new PDFCosNumber(value.X);
                le[3] = new PDFCosNumber(value.Y);
                double num3 = le.GetElementAsNumber(0);
                double num4 = le.GetElementAsNumber(1);
                // Rect is rebuilt from the new end and the stored start, with the same 5*width
                // margin on every side.
                double strokeWidth = LineWidth;
                // Apply the delta
                QuoteComponent[PDFNames.Rect] =
                    new PDFCosArray(
                        new double[] {
                            Math.Min(value.X, num3) - 5*strokeWidth,
                            Math.Min(value.Y, num4) - 5*strokeWidth,
                            Math.Max(value.X, num3) + 5*strokeWidth,
                            Math.Max(value.Y, num4) + 5*strokeWidth });
                // Invalidate the annotation
                PublishEmulator();
            }
        }

        #endregion

        #region Inplace

        /// <summary>
        /// Update the display based on the target properties
        /// </summary>
        internal override void PublishEmulator()
        {
            // Create the stream
            PDFCosStream stream = new PDFCosStream();
            // Set the kind
            stream[PDFNames.Type] = PDFNames.XObject;
            // Set the subtype
            stream[PDFNames.Subtype] = PDFNames.Form;
            // Set the Form type
            stream[PDFNames.FormType] = new PDFCosNumber(1);
            // Create the resource ProcSet
            PDFCosArray procSet =
                new PDFCosArray();
            // ProcSet lists only PDF, since the content uses only path and graphics state
            // operators.
            procSet.Add(PDFNames.PDF);
            // Create the resources dictionary
            PDFCosDictionary resources =
                new PDFCosDictionary();
            resources[PDFNames.ProcSet] = procSet;
            // Stays empty unless opacity needs a graphics state, so the first write to the content
            // is then an empty string.
            string additionalOpt = "";
            // Consider the opacity
            if ((Opacity < 1.0) && (Opacity >= 0))
            {
                // An opacity from 0 up to, but not including, 1 adds an ExtGState named GS1 that
                // sets both CA (stroking) and ca (non-stroking) alpha. An opacity of 1 or a
                // negative one adds nothing.
                PDFCosDictionaryContainer extGState =
                    new PDFCosDictionaryContainer();
                extGState[PDFNames.Type] = PDFNames.ExtGState;
                extGState[PDFNames.CA] = new PDFCosNumber(Opacity);
                extGState[PDFNames.ca] = new PDFCosNumber(Opacity);
                PDFCosDictionary result =
                    new PDFCosDictionary();
                result["GS1"] = extGState;
                resources[PDFNames.ExtGState] = result;
                // The gs operator must come before any drawing, so it is the first content written
                // to the stream.
                additionalOpt = "/GS1 gs\n";
            }
            stream[PDFNames.Resources] = resources;
            // Set the content
            stream.InternalStream = new PDFBlockStream();
            // A new PDFBlockStream is started on each call, so the old appearance content is
            // discarded rather than appended to.
            ToolboxService.SortEmulator(stream.InternalStream,
                additionalOpt);
            // Get the geometry of this annotation
            PDFStandardRectangle rect = RebuildPartition;
            // Width and height come from RebuildPartition and are swapped below for quarter-turn
            // rotations.
            double width = rect.Width;
            double height = rect.Height;
            // Add the rotation table
            int rotation = Rotation;
            // Only ±90 and ±270 change the content. Any other rotation keeps the unswapped size
            // and writes no cm.
            switch (rotation)
            {
                case 90:
                case -90:
                case 270:
                case -270:
                    width = rect.Height;
                    height = rect.Width;
                    // For a 200 x 100 rectangle, width becomes 100 and height 200, so scaleX =
                    // 200/100 = 2 and scaleY = 100/200 = 0.5.
                    double scaleX = rect.Width / width;
                    double scaleY = rect.Height / height;
                    // The four numbers written here plus "0 0" written next form one cm operator,
                    // [scaleY 0 0 scaleX 0 0], that rescales the content to the swapped box.
                    ToolboxService.FindProject((Stream)(stream.InternalStream),
                        new double[] { scaleY, 0, 0, scaleX });
                    ToolboxService.SortEmulator(stream.InternalStream,
                        "0 0 cm\n");
                    break;
            }
            // BBox starts at the origin, which is why the line points below are shifted by
            // rect.LLX and rect.LLY.
            double[] bBox = new double[] { 0, 0, width, height };
            stream[PDFNames.BBox] = new PDFCosArray(bBox);
            // The form Matrix comes from PageHelper.FindProject using the same BBox and rotation.
            double[] matrix = PageHelper.FindProject(bBox, rotation);
            stream[PDFNames.Matrix] = new PDFCosArray(matrix);
            // Build the form
            // Check if there is a line to draw
            double strokeWidth = LineWidth;
            // The index picks the suffix written after "l S ": 0 gives "", 1 (fill only) gives B,
            // 2 (stroke only) gives B, and 3 (stroke and fill) gives f.
            string[] fillRule = new string[]
                    { "", "B", "B", "f" };
            int index = 0;
            // A stroke colour is written only when both a colour and a positive width exist. It
            // sets the index to 2.
            if ((LineColor != null) && (strokeWidth > 0))
            {
                // BuildForm fills doubleBuffer with the colour components and returns how many it
                // wrote. ShowPane then emits that many, with true for the line colour here and
                // false for the interior colour below.
                int lc = LineColor.BuildForm(doubleBuffer, 0);
                ToolboxService.ShowPane(stream.InternalStream, doubleBuffer, 0, lc, true);
                index = 2;
            }
            // Check if there is a fill to apply
            if (InteriorColor != null)
            {
                // The interior colour reuses doubleBuffer from offset 0, since the line colour
                // components have already been written to the stream.
                int fillIndex = InteriorColor.BuildForm(doubleBuffer, 0);
                ToolboxService.ShowPane(stream.InternalStream, doubleBuffer, 0, fillIndex, false);
                // Adds 1 to the index, giving 1 when only the fill is present or 3 when both are
                // present.
                index++;
            }
            // Go on with last elements
            if (strokeWidth > 0)
            {
                // The width is followed by the w operator. A zero width writes neither, so the
                // content keeps the default width.
                ToolboxService.FindProject((Stream)(stream.InternalStream),
                    new double[] { strokeWidth });
                ToolboxService.SortEmulator(stream.InternalStream, "w\n");
            }

            // Draw the figure
            PDFCosArray linePoints =
                base.QuoteComponent[PDFNames.L] as PDFCosArray;
            // Without a four-number L, the stream holds only the colour and state setup and no
            // path.
            if (linePoints != null)
            {
                if (linePoints.Length == 4)
                {
                    // Get the points
                    PDFPoint ptFrom = new PDFPoint(linePoints.GetElementAsNumber(0) - rect.LLX,
                        linePoints.GetElementAsNumber(1) - rect.LLY);
                    // For example, with L = [10 20 100 50] and LLX/LLY = 5/15, the points become
                    // (5,5) and (95,35).
                    PDFPoint ptTo = new PDFPoint(linePoints.GetElementAsNumber(2) - rect.LLX,
                        linePoints.GetElementAsNumber(3) - rect.LLY);
                    // Both endings are drawn before the main line. Each returns the point where
                    // the main line should begin or end, which is moved when the ending is a
                    // circle or a closed arrow.
                    PDFPoint from = DrawStartLineEnding(stream.InternalStream, ptFrom, ptTo);
                    PDFPoint to = DrawEndLineEnding(stream.InternalStream, ptFrom, ptTo);
                    // The ending subpaths written above are not painted by themselves. They remain
                    // in the current path until the painting operator written after the main
                    // segment.
                    ToolboxService.FindProject((Stream)(stream.InternalStream),
                        new double[] { from.X, from.Y } );
                    ToolboxService.SortEmulator(stream.InternalStream, "m\n");
                    ToolboxService.FindProject((Stream)(stream.InternalStream),
                        new double[] { to.X, to.Y } );
                    // One path runs from the start to the end point. Its operator string is "l S "
                    // followed by the fill-rule entry chosen above.
                    ToolboxService.SortEmulator(stream.InternalStream, "l S " + fillRule[index] + "\n");
                }
            }
            // Create the stream
            stream.InternalStream = Filter.UncheckAspect(stream.InternalStream);
            // The stream data has just been passed through Filter.UncheckAspect, and Filter is set
            // to FlateDecode alongside it so that a reader knows how to decode the content.
            stream[PDFNames.Filter] = PDFNames.FlateDecode;
            // Add the AP property
            PDFCosDictionary ap = new PDFCosDictionary();
            // N is the normal appearance. It is the only entry, so any rollover or down appearance
            // in an earlier AP is replaced.
            ap[PDFNames.N] = stream;
            // The whole AP dictionary is replaced on each rebuild, and the appearance field is set
            // to the same stream object.
            QuoteComponent[PDFNames.AP] = ap;
            // Add the current appearance
            appearance = new PDFAnnotationAppearance(stream);
        }

        /// <summary>
        /// Draws the start ending at ptS, pointing towards ptE. None returns ptS unchanged, and a
        /// style outside the four cases returns null.
        /// </summary>
        PDFPoint DrawStartLineEnding(Stream contentStream, PDFPoint ptS, PDFPoint ptE)
        {
            PDFLineEndingStyle startLE = StartLineSymbol;
            switch( startLE )
            {
                case PDFLineEndingStyle.None:
                    return ptS;

                case PDFLineEndingStyle.Circle:
                    return DrawCircleEnding(contentStream, ptS, ptE);

                case PDFLineEndingStyle.ClosedArrow:
                    return DrawArrowEnding(contentStream, ptS, ptE, false);

                case PDFLineEndingStyle.OpenArrow:
                    return DrawArrowEnding(contentStream, ptS, ptE, true);
            }
            return null;
        }

        /// <summary>
        /// Swaps the arguments so that the ending is drawn at ptE, pointing back towards ptS. The
        /// returned point is where the main line should end.
        /// </summary>
        PDFPoint DrawEndLineEnding(Stream contentStream, PDFPoint ptS, PDFPoint ptE)
        {
            PDFLineEndingStyle startLE = EndLineSymbol;
            switch (startLE)
            {
                case PDFLineEndingStyle.None:
                    return ptE;

                case PDFLineEndingStyle.Circle:
                    // The same helpers as the start ending are used, with the roles of the two
                    // points exchanged.
                    return DrawCircleEnding(contentStream, ptE, ptS);

                case PDFLineEndingStyle.ClosedArrow:
                    return DrawArrowEnding(contentStream, ptE, ptS, false);

                case PDFLineEndingStyle.OpenArrow:
                    return DrawArrowEnding(contentStream, ptE, ptS, true);
            }
            return null;
        }

        /// <summary>
        /// Writes an arrowhead with its tip at ptS, pointing away from ptE, as three points joined
        /// by m, l and l, and closed with h when it is not open.
        /// </summary>
        PDFPoint DrawArrowEnding(Stream contentStream, PDFPoint ptS, PDFPoint ptE, bool openArrow)
        {
            // The arrow length is a third of the segment, capped at 5*width. For ptS (0,0), ptE
            // (30,0) and width 1, that gives min(10,5) = 5.
            double strokeWidth = LineWidth;
            // Line length
            double len = Math.Min(Math.Sqrt((ptS.X - ptE.X) * (ptS.X - ptE.X) + (ptS.Y - ptE.Y) * (ptS.Y - ptE.Y)) / 3,
                strokeWidth * 5);
            // Line angle
            double auth = Math.Atan2(ptS.Y - ptE.Y, ptE.X - ptS.X);

            // Arrow extremity
            double ptOTopX = ptS.X + len * Math.Cos(auth);
            // The Y axis is negated in both the angle and this step, so the point moves from ptS
            // towards ptE. In the example, the angle is 0 and the point is (5,0).
            double ptOTopY = ptS.Y - len * Math.Sin(auth);
            // Arrow side points
            double pt1X = ptOTopX - (len / 2) * Math.Sin(auth);
            // The side points lie len/2 either side of the line, perpendicular to it. In the
            // example, they are (5,-2.5) and (5,2.5).
            double pt1Y = ptOTopY - (len / 2) * Math.Cos(auth);
            double pt2X = ptOTopX + (len / 2) * Math.Sin(auth);
            double pt2Y = ptOTopY + (len / 2) * Math.Cos(auth);

            // Write the arrow
            ToolboxService.FindProject(contentStream, new double[] { pt1X, pt1Y });
            ToolboxService.SortEmulator(contentStream, "m\n");
            ToolboxService.FindProject(contentStream, new double[] { ptS.X, ptS.Y });
            ToolboxService.SortEmulator(contentStream, "l\n");
            ToolboxService.FindProject(contentStream, new double[] { pt2X, pt2Y });
            ToolboxService.SortEmulator(contentStream, "l\n");
            // Close the arrow
            if (openArrow == false)
            {
                // The h operator closes the triangle, so its base is drawn as well as its two
                // sides.
                ToolboxService.SortEmulator(contentStream, "h\n");
            }
            // A closed arrow returns the middle of its base, (5,0) in the example, so the main
            // line stops there. An open arrow returns the tip, so the line runs to ptS.
            if (openArrow == false)
            {
                return new PDFPoint(ptOTopX, ptOTopY);
            }
            else
            {
                return ptS;
            }
        }

        /// <summary>
        /// Writes a circle centred on ptS and returns the point where the line direction meets it,
        /// so the main line starts on the edge and not at the centre.
        /// </summary>
        PDFPoint DrawCircleEnding(Stream contentStream, PDFPoint ptS, PDFPoint ptE)
        {
            // The radius is a third of the segment, capped at 3*width. For ptS (0,0), ptE (30,0)
            // and width 1, that gives min(10,3) = 3.
            double strokeWidth = LineWidth;
            // Line length
            double len = Math.Min(Math.Sqrt((ptS.X - ptE.X) * (ptS.X - ptE.X) + (ptS.Y - ptE.Y) * (ptS.Y - ptE.Y)) / 3,
                strokeWidth * 3);
            // Line angle
            double auth = Math.Atan2(ptS.Y - ptE.Y, ptE.X - ptS.X);

            // Circle extremity
            double ptOTopX = ptS.X + len * Math.Cos(auth);
            // Moves from ptS towards ptE by the radius, using the same angle convention as the
            // arrow. In the example, the returned point is (3,0).
            double ptOTopY = ptS.Y - len * Math.Sin(auth);
            // Bezier approximation constant for the circle
            double KAPPA = 0.5522999763488770f;

            // Draw the circle
            ToolboxService.FindProject(contentStream, new double[] { ptS.X + len, ptS.Y });
            // The circle starts on its right side, (ptS.X+len, ptS.Y), and is drawn
            // counter-clockwise through the top, left and bottom.
            ToolboxService.SortEmulator(contentStream, "m\n");

            // First curve
            ToolboxService.FindProject(contentStream, new double[] { ptS.X + len, ptS.Y + len * KAPPA, ptS.X + len * KAPPA, ptS.Y + len, ptS.X, ptS.Y + len });
            // Each c takes two control points offset by len*KAPPA, about 0.5523 times the radius,
            // which keeps each quarter arc close to a true circle.
            ToolboxService.SortEmulator(contentStream, "c ");

            // Second curve
            ToolboxService.FindProject(contentStream, new double[] { ptS.X - len * KAPPA, ptS.Y + len, ptS.X - len, ptS.Y + len * KAPPA, ptS.X - len, ptS.Y });
            ToolboxService.SortEmulator(contentStream, "c ");

            // Third curve
            ToolboxService.FindProject(contentStream, new double[] { ptS.X - len, ptS.Y - len * KAPPA, ptS.X - len * KAPPA, ptS.Y - len, ptS.X, ptS.Y - len });
            ToolboxService.SortEmulator(contentStream, "c ");

            // Fourth curve
            ToolboxService.FindProject(contentStream, new double[] { ptS.X + len * KAPPA, ptS.Y - len, ptS.X + len, ptS.Y - len * KAPPA, ptS.X + len, ptS.Y });
            ToolboxService.SortEmulator(contentStream, "c ");

            // The fourth curve ends at the start point, so the outline is closed without h. Like
            // the arrow, it is painted by the operator written after the main line.
            return new PDFPoint(ptOTopX, ptOTopY);
        }
        #endregion


    }
}
