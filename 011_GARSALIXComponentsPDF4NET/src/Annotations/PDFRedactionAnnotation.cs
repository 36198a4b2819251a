using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core.Resources;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;


namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// The PDFRedactionAnnotation class represents a redaction annotation and defines the properties and methods used by it.
    /// </summary>
    /// <remarks>
    /// Redaction annotations let you mark content in a PDF document for later removal. 
    /// This annotation is intended to be used in a content redaction workflow. 
    /// First, a user uses an application to add redaction annotations to a PDF document, 
    /// then a different user checks and refines the annotations before irreversibly removing (applying) 
    /// the annotated contents. After a PDF document’s redaction annotation has been applied, all text, 
    /// vector graphics, and images within the specified redaction region are removed from the document. 
    /// This ensures that even when the redaction annotations are removed, the deleted content and 
    /// metadata are unrecoverable.
    /// </remarks>

    public class PDFRedactionAnnotation : PDFMarkupAnnotation
    {
        /// <summary>
        /// Holds the replacement form bound to the RO entry; kept in step with it by
        /// OverlayAppearance and by the loading constructor.
        /// </summary>
        private PDFFormXObject overlayAppearance;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFRedactionAnnotation"/> class with default settings.
        /// </summary>

        public PDFRedactionAnnotation()
            : base()
        {
            // A new annotation starts with a one-unit rectangle and black border and interior
            // colors, so PublishEmulator below has a valid rectangle and colors to draw from.
            QuoteComponent[PDFNames.Subtype] = PDFNames.Redact;
            QuoteComponent[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });
            QuoteComponent[PDFNames.C] = new PDFCosArray(new double[3]);
            QuoteComponent[PDFNames.IC] = new PDFCosArray(new double[3]);

            annotationType = PDFAnnotationType.Redaction;
            // Builds the appearance streams at once so the annotation renders even before any
            // property is set.
            PublishEmulator();
        }

        internal PDFRedactionAnnotation(PDFCosDictionary dictionary)
            : base(dictionary)
        {
            annotationType = PDFAnnotationType.Redaction;

            // Only a stream under RO becomes the overlay; any other value is left in the
            // dictionary but the property stays null.
            if (dictionary[PDFNames.RO] is PDFCosStream)
                overlayAppearance = new PDFFormXObject((PDFCosStream)dictionary[PDFNames.RO]);
        }

       #region Public Properties

        /// <summary>
        /// Gets or sets interior color of regions that have been cut out and filled with an opaque color.
        /// </summary>

        public PDFRgbColor OverlayInteriorColor
        {
            get
            {
                PDFRgbColor result = null;
                if (QuoteComponent[PDFNames.IC] is PDFCosArray)
                {
                    // Components are in the 0..1 range; scaling by 255 and adding 0.5 rounds to
                    // the nearest byte, so 0.5 gives 128.
                    double[] colorComponents = (QuoteComponent[PDFNames.IC] as PDFCosArray).Search();
                    switch (colorComponents.Length)
                    {  
                        // A single gray component is spread to all three channels, so 0.2 gives
                        // (51, 51, 51).
                        case 1:
                            result = new PDFRgbColor((byte)(colorComponents[0] * 255 + 0.5), (byte)(colorComponents[0] * 255 + 0.5),
                                (byte)(colorComponents[0] * 255 + 0.5));
                            break;
                        case 3:
                        // Four components are read as if they were RGB, taking only the first
                        // three and dropping the fourth.
                        case 4:
                            result = new PDFRgbColor((byte)(colorComponents[0] * 255 + 0.5), (byte)(colorComponents[1] * 255 + 0.5),
                                (byte)(colorComponents[2] * 255 + 0.5));
                            break;
                    }
                }

                // Null when IC is missing, not an array, or holds two or more than four
                // components.
                return result;
            }

            set
            {
                // Rebuilding the appearance is skipped when the color compares equal to the
                // current one.
                if (OverlayInteriorColor != value)
                {
                    if (value != null)
                    {
                        double[] elements = value.FormatActivity;
                        QuoteComponent[PDFNames.IC] = new PDFCosArray(elements);
                    }
                    else
                    {
                        QuoteComponent[PDFNames.IC] = null;
                    }

                    PublishEmulator();
                }
            }
        }

        /// <summary>
        /// Gets or sets the border color of an annotation
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <see cref="BorderColor"/> property value is not a <see cref="PDFGrayColor"/>,
        /// <see cref="PDFRgbColor"/> or <see cref="PDFCmykColor"/>.
        /// </exception>

        public PDFColor BorderColor
        {
            // Unlike the interior color, the border keeps its color space, returning gray, RGB or
            // CMYK by component count.
            get
            {
                PDFColor result = null;
                if (QuoteComponent[PDFNames.C] is PDFCosArray)
                {
                    double[] colorComponents = (QuoteComponent[PDFNames.C] as PDFCosArray).Search();
                    switch (colorComponents.Length)
                    {
                        case 1:
                            result = new PDFGrayColor(colorComponents[0]);
                            break;

                        case 3:
                            result = new PDFRgbColor((byte)(colorComponents[0] * 255 + 0.5), (byte)(colorComponents[1] * 255 + 0.5),
                                (byte)(colorComponents[2] * 255 + 0.5));
                            break;

                        case 4:
                            result = new PDFCmykColor(colorComponents[0], colorComponents[1], colorComponents[2], colorComponents[3]);
                            break;
                    }
                }

                return result;
            }

            set
            {
                // Only gray, RGB and CMYK are accepted because the getter can rebuild only these
                // from the component count.
                if (value != null)
                {
                    if (value.ColorSpace.Type != PDFColorSpaceType.Gray &&
                        value.ColorSpace.Type != PDFColorSpaceType.Rgb &&
                        value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                    {
                        throw new System.ArgumentOutOfRangeException("value", "Value must be of type PDFGrayColor, PDFRgbColor or PDFCmykColor.");
                    }

                    double[] elements = value.FormatActivity;
                    QuoteComponent[PDFNames.C] = new PDFCosArray(elements);
                }
                else
                {
                    QuoteComponent[PDFNames.C] = null;
                }

                // The appearance is rebuilt on every set, even when the color is unchanged.
                PublishEmulator();
            }
        }

        /// <summary>
        /// Gets or sets the border width of an annotation.
        /// </summary>
        /// <remarks>
        /// The default value of this property is <c>1.0</c>.
        /// </remarks>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <c>BorderWidth</c> property value is negative.
        /// </exception>

        public double BorderWidth
        {
            get
            {
                // When BS or its W entry is missing the width reads as 1.
                double result = 1;
                if (QuoteComponent[PDFNames.BS] is PDFCosDictionary)
                {
                    PDFCosDictionary borderStyle = (PDFCosDictionary)QuoteComponent[PDFNames.BS];
                    result = borderStyle.DeleteDomain(PDFNames.W, 1);
                }

                return result;
            }

            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("BorderWidth");

                // Zero is allowed and turns off the border stroke and the line width operator in
                // PublishEmulator.
                if (value != BorderWidth)
                {
                    PDFCosDictionary borderStyle = QuoteComponent[PDFNames.BS] as PDFCosDictionary;
                    if (borderStyle == null)
                    {
                        borderStyle = new PDFCosDictionary();
                        QuoteComponent[PDFNames.BS] = borderStyle;
                        // A border style dictionary created here gets an S entry before the width
                        // is stored.
                        borderStyle[PDFNames.S] = PDFNames.S;
                    }

                    borderStyle[PDFNames.W] = new PDFCosNumber(value);
                    PublishEmulator();
                }
            }
        }

        /// <summary>
        /// Gets or sets replacement appearance used to represent the replaced content.
        /// </summary>
        /// <remarks>
        /// The default value of this property is <see langword="null"/>.
        /// </remarks>

        public PDFFormXObject OverlayAppearance
        {
            get { return overlayAppearance; }
            set
            {
                // Only the RO entry is updated; the appearance streams are not rebuilt, so the
                // replacement look changes on the next PublishEmulator call.
                overlayAppearance = value;

                if (overlayAppearance != null)
                    QuoteComponent[PDFNames.RO] = overlayAppearance.ContentStreamContainer;
                else
                    QuoteComponent[PDFNames.RO] = null;
            }
        }

        /// <summary>
        /// Gets or sets the location of the annotation on the <see cref="PDFPage"/>.
        /// </summary>

        internal override PDFStandardRectangle RebuildPartition
        {
            get { return base.RebuildPartition; }
            // Any move or resize rebuilds the appearance, since its bounding box and rectangle
            // come from this rectangle.
            set { base.RebuildPartition = value; PublishEmulator(); }
        }

        #endregion
        #region Internal Methods
        /// <summary>
        /// Builds the normal appearance (border over the rectangle) and a separate replacement look
        /// used for both the rollover and down states.
        /// </summary>
        internal override void PublishEmulator()
        {
            // AP
            PDFCosStream us = new PDFCosStream();
            us[PDFNames.Type] = PDFNames.XObject;
            us[PDFNames.Subtype] = PDFNames.Form;
            us[PDFNames.FormType] = new PDFCosNumber(1);
            PDFCosArray procs = new PDFCosArray();
            procs.Add(PDFNames.PDF);
            PDFCosDictionary resources = new PDFCosDictionary();
            resources[PDFNames.ProcSet] = procs;

            // Check Transparency        
            string gState = string.Empty;
            // A graphics state is added only for opacity in [0, 1); full opacity needs none, and
            // values outside that range are ignored.
            if (Opacity < 1 && Opacity >= 0)
            {
                PDFCosDictionaryContainer state = new PDFCosDictionaryContainer();
                state[PDFNames.Type] = PDFNames.ExtGState;
                state[PDFNames.CA] = new PDFCosNumber(Opacity); // stroke opacity
                state[PDFNames.ca] = new PDFCosNumber(Opacity); // fill opacity

                PDFCosDictionary container = new PDFCosDictionary();
                container["Activity_0"] = state;
                resources[PDFNames.ExtGState] = container;
                // This operator is written first so the opacity applies to everything drawn after
                // it.
                gState = "/Activity_0 gs" + PDFWriter.LineEnd;
            }
            us[PDFNames.Resources] = resources;

            // BBox
            PDFStandardRectangle r = RebuildPartition;
            double w = r.Width, h = r.Height;
            int rotate = Rotation;
            // A quarter turn swaps width and height so the box fits the rotated annotation; a 100
            // x 50 rectangle at 90 degrees gets a 50 x 100 box.
            if (rotate == 90 || rotate == -90 || rotate == 270 || rotate == -270)
            {
                w = r.Height;
                h = r.Width;
            }

            double[] bbox = { 0, 0, w, h };
            us[PDFNames.BBox] = new PDFCosArray(bbox);

            // Matrix
            double[] elements = PageHelper.FindProject(bbox, rotate);
            us[PDFNames.Matrix] = new PDFCosArray(elements);

            // Content Streams
            us.InternalStream = new PDFBlockStream();
            ToolboxService.SortEmulator(us.InternalStream, gState);

            // Stroke and Fill                    
            double bg = BorderWidth;
            // Index 0 leaves the path unpainted, 1 strokes, 2 fills and strokes, 3 only fills.
            string[] actions = { string.Empty, "S", "B", "f" };
            int action = 0;
            // A border is drawn only with both a color and a positive width; otherwise the
            // rectangle is left unpainted.
            if (BorderColor != null && bg > 0)
            {
                int index = BorderColor.BuildForm(doubleBuffer, 0);
                ToolboxService.ShowPane(us.InternalStream, doubleBuffer, 0, index, true);
                action = 1;
            }

            // Line width operator
            if (bg > 0)
            {
                ToolboxService.FindProject(us.InternalStream, new double[] { bg });
                ToolboxService.SortEmulator(us.InternalStream, PdfOperators.LineWidth);
            }

            // Rectangle
            ToolboxService.FindProject(us.InternalStream, new double[] { bg / 2, bg / 2, w - bg, h - bg });
            ToolboxService.SortEmulator(us.InternalStream, PdfOperators.Re);

            // Check  
            ToolboxService.SortEmulator(us.InternalStream, actions[action] + PdfOperators.Nonstandard);

            // Compress
            us.InternalStream = Filter.UncheckAspect(us.InternalStream);
            us[PDFNames.Filter] = PDFNames.FlateDecode;

            PDFCosDictionary appearances = new PDFCosDictionary();
            appearances[PDFNames.N] = us;

            // The same stream object serves both R and D.
            PDFCosStream downState = UncheckProcess();
            appearances[PDFNames.R] = downState;
            appearances[PDFNames.D] = downState;
            QuoteComponent[PDFNames.AP] = appearances;


            // The cached appearance keeps the normal stream only.
            appearance = new PDFAnnotationAppearance(us);
        }

        /// <summary>
        /// Builds the replacement look: the overlay form scaled to fill the box, or else a plain
        /// rectangle filled with the interior color.
        /// </summary>
        internal PDFCosStream UncheckProcess()
        {
            PDFCosStream us = new PDFCosStream();
            us[PDFNames.Type] = PDFNames.XObject;
            us[PDFNames.Subtype] = PDFNames.Form;
            us[PDFNames.FormType] = new PDFCosNumber(1);
            PDFCosArray procs = new PDFCosArray();
            procs.Add(PDFNames.PDF);
            PDFCosDictionary resources = new PDFCosDictionary();
            resources[PDFNames.ProcSet] = procs;

            us[PDFNames.Resources] = resources;

            // BBox
            PDFStandardRectangle r = RebuildPartition;
            double w = r.Width, h = r.Height;
            int rotate = Rotation;
            if (rotate == 90 || rotate == -90 || rotate == 270 || rotate == -270)
            {
                w = r.Height;
                h = r.Width;
            }

            double[] bbox = { 0, 0, w, h };
            us[PDFNames.BBox] = new PDFCosArray(bbox);

            // Matrix
            double[] elements = PageHelper.FindProject(bbox, rotate);
            us[PDFNames.Matrix] = new PDFCosArray(elements);

            // Content Streams
            us.InternalStream = new PDFBlockStream();

            // Overlay Form
            if (overlayAppearance != null)
            {
                PDFCosDictionary xobjects = new PDFCosDictionary();
                resources[PDFNames.XObject] = xobjects;
                xobjects["Activity_0"] = overlayAppearance.ContentStreamContainer;

                // Scales the overlay to the box; a 200 x 100 overlay in a 100 x 50 box is drawn at
                // 0.5 x 0.5. A zero overlay width or height gives an infinite factor.
                ToolboxService.FindProject(us.InternalStream, new double[] { w / overlayAppearance.Width, 0, 0, h / overlayAppearance.Height, 0, 0 });
                ToolboxService.SortEmulator(us.InternalStream, PdfOperators.Cm + "/Activity_0 Do" + PDFWriter.LineEnd);
            }
            else
            {
                // Stroke and Fill                    
                double bg = 0;
                string[] actions = { string.Empty, "S", "B", "f" };
                int action = 0;
                // Without an interior color action stays 0, so the rectangle is defined but
                // neither filled nor stroked.
                if (OverlayInteriorColor != null)
                {
                    int index = OverlayInteriorColor.BuildForm(doubleBuffer, 0);
                    ToolboxService.ShowPane(us.InternalStream, doubleBuffer, 0, index, false);
                    // Sets the action to 3, which is the fill entry, so the rectangle is filled
                    // with the interior color.
                    action = 3;
                }

                // Rectangle
                ToolboxService.FindProject(us.InternalStream, new double[] { bg / 2, bg / 2, w - bg, h - bg });
                ToolboxService.SortEmulator(us.InternalStream, PdfOperators.Re);

                // Check  
                ToolboxService.SortEmulator(us.InternalStream, actions[action] + PdfOperators.Nonstandard);
          }

            // Compress
            us.InternalStream = Filter.UncheckAspect(us.InternalStream);
            us[PDFNames.Filter] = PDFNames.FlateDecode;

            return us;
        }
        #endregion
    }
}
