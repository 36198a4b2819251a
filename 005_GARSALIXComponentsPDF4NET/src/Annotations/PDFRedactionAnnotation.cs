/*
 * Builds and edits a PDF redaction annotation by reading and writing entries of the annotation's
 * COS dictionary and regenerating its appearance streams from them. Each setter that affects
 * drawing (interior color, border color, border width, the visible rectangle) writes its entry and
 * then calls ProcessStub. ProcessStub rebuilds the normal (N) appearance, which draws the border
 * rectangle. It gets the rollover (R) and down (D) appearance from CreateOverlayAppearance, which
 * either draws the assigned overlay form XObject scaled to the box or fills the box with the
 * interior color. Both streams share the same bounding box and rotation matrix, so the overlay
 * lines up with the normal appearance.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;

#region NameSpaces

using GARSALIX.Components.PDF4NET.Graphics;
using System;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core;

#endregion

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
	/// The PDFRedactionAnnotation class encapsulates redaction annotation
    /// properties stored in the PDF document.
	/// </summary>
    /// <remarks>
    /// <para>
    /// The PDFRedactionAnnotation class encapsulates the redaction annotation
    /// properties stored in the document.
    /// </para>
    /// </remarks>
    /// <example>
    /// This sample creates a document with a redaction annotation.
    /// <code>
    ///  C#:
    ///	
    ///    // create a pdf document
    ///    PDFDocument document = new PDFDocument();
    ///    // create a new page
    ///    PDFPage page = new PDFPage((float)PDFStandardPageSize.Letter.Width,
    ///        (float)PDFStandardPageSize.Letter.Height);
    ///    document.Pages.Add(page);
    ///
    ///    // create a redaction annotation
    ///    PDFRedactionAnnotation redaction = new PDFRedactionAnnotation();
    ///    redaction.DisplayRectangle = new PDFStandardRectangle(200, 10, 200, 200);
    ///    redaction.Author = "someone";
    ///    redaction.ModificationDate = DateTime.Now;
    ///    redaction.Contents = "Editor's notes";
    ///
    ///    // add the redaction annotation to the document
    ///    page.Annotations.Add(redaction);
    ///
    ///    // save the changes
    ///    document.Save("samplecode.pdf");
    /// </code>
    /// </example>
    public class PDFRedactionAnnotation : PDFMarkupAnnotation
    {
        /// <summary>
        /// The overlay appearance stream.
        /// </summary>
        private PDFFormXObject overlayAppearance;

        /// <summary>
        /// Initialized a new instance of the <see cref="PDFRedactionAnnotation"/> class.
        /// </summary>
        public PDFRedactionAnnotation()
        {
            // A new annotation starts with a placeholder 0 0 1 1 rectangle and with three-zero C
            // and IC arrays, so BorderColor and OverlayInteriorColor read back as black RGB until
            // they are changed.
            cosDictionary[PDFNames.Subtype] = PDFNames.Redact;
            cosDictionary[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });
            cosDictionary[PDFNames.C] = new PDFCosArray(new double[3]);
            cosDictionary[PDFNames.IC] = new PDFCosArray(new double[3]);
            annotationType = PDFAnnotationType.Redaction;
            // prepare the appearance state
            ProcessStub();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFRedactionAnnotation"/> class with a given
        /// <see cref="PDFCosDictionary"/> object.
        /// </summary>
        /// <param name="cosDictionary">A <see cref="PDFCosDictionary"/> object that represents the redaction 
        /// annotation dictionary.</param>
        internal PDFRedactionAnnotation(
            PDFCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            // This constructor does not call ProcessStub, so a loaded annotation keeps its stored
            // AP entry until one of the setters below rebuilds it.
            annotationType = PDFAnnotationType.Redaction;

            // Only an RO entry that is a stream gets wrapped; any other value leaves
            // overlayAppearance null, and CreateOverlayAppearance then falls back to the interior
            // color fill.
            PDFCosStream obj = this.cosDictionary[PDFNames.RO] as PDFCosStream;
            if (obj != null)
            {
                this.overlayAppearance = new PDFFormXObject(obj);
            }
        }

        /// <summary>
        /// Gets or sets the interior color used to fill the overlay of the redacted region.
        /// </summary>
        public PDFRgbColor OverlayInteriorColor
        {
            // Converts the IC components, in the 0..1 range, to bytes rounded to nearest by adding
            // 0.5 before truncation: 0.5 gives 127.5 + 0.5 = 128, and 1.0 gives 255.5, which
            // truncates to 255.
            get
            {
                PDFRgbColor color = null;
                PDFCosArray array = this.cosDictionary[PDFNames.IC] as PDFCosArray;
                if (array != null)
                {
                    double[] numbers = array.ToDoubleArray();
                    switch (numbers.Length)
                    {
                        // A single component is a gray level copied to all three channels, e.g.
                        // 0.2 gives 51 + 0.5 = 51.5, which truncates to 51 for red, green and
                        // blue.
                        case 1:
                            color = new PDFRgbColor((byte)(255 * numbers[0] + 0.5),
                                (byte)(255 * numbers[0] + 0.5), (byte)(255 * numbers[0] + 0.5));
                            break;
                        // Three components map directly to red, green and blue in order.
                        case 3:
                        case 4:
                            color = new PDFRgbColor((byte)(255 * numbers[0] + 0.5),
                                (byte)(255 * numbers[1] + 0.5), (byte)(255 * numbers[2] + 0.5));
                            break;
                    }
                }
                // A missing IC entry, or any other component count such as an empty array or two
                // values, returns null.
                return color;
            }
            set
            {
                // Nothing is written and no appearance is rebuilt when the comparison with the
                // color reconstructed from IC reports no change.
                if (this.OverlayInteriorColor != value)
                {
                    if (value != null)
                    {
                        double[] values = value.ColorComponents;
                        this.cosDictionary[PDFNames.IC] = new PDFCosArray(values);
                    }
                    else
                    {
                        this.cosDictionary[PDFNames.IC] = null;
                    }
                    // invalidate the appearance
                    ProcessStub();
                }
            }
        }

        /// <summary>
        /// Gets or sets the color used for the border line of this annotation.
        /// </summary>
        public PDFColor BorderColor
        {
            // Chooses the color type from the number of C components: one gives gray, three give
            // RGB bytes rounded like OverlayInteriorColor, and four give CMYK kept as doubles.
            // Missing C or any other count returns null.
            get
            {
                PDFColor color = null;

                PDFCosArray cosBorderColor = this.cosDictionary[PDFNames.C] as PDFCosArray;
                if (cosBorderColor != null)
                {
                    double[] bColorValues = cosBorderColor.ToDoubleArray();

                    switch (bColorValues.Length)
                    {
                        case 1:
                            color = new PDFGrayColor(bColorValues[0]);
                            break;
                        case 3:
                            // build the rgb color
                            color = new PDFRgbColor(
                                (byte)(255 * bColorValues[0] + 0.5),
                                (byte)(255 * bColorValues[1] + 0.5),
                                (byte)(255 * bColorValues[2] + 0.5));
                            break;
                        case 4:
                            // build the CMYK color
                            color = new PDFCmykColor(
                                bColorValues[0],
                                bColorValues[1],
                                bColorValues[2],
                                bColorValues[3]);
                            break;
                        default:
                            break;
                    }
                }
                return color;
            }
            set
            {
                // Only gray, RGB and CMYK are accepted because the getter can rebuild only these
                // three from the component count. The check throws before C is modified.
                if (value != null &&
                    value.ColorSpace.Type != PDFColorSpaceType.Gray &&
                    value.ColorSpace.Type != PDFColorSpaceType.Rgb &&
                    value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                {
                    throw new ArgumentOutOfRangeException("BorderColor",
                        @"BorderColor must be " +
                        @"Gray, RGB or CMYK.");
                }

                // Unlike OverlayInteriorColor, there is no change check here, so every assignment,
                // including the current color, rebuilds both appearance streams.
                if (value != null)
                {
                    double[] values = value.ColorComponents;
                    cosDictionary[PDFNames.C] = new PDFCosArray(values);
                }
                else
                {
                    cosDictionary[PDFNames.C] = null;
                }
                // invalidate the appearance
                ProcessStub();
            }
        }

        /// <summary>
        /// Gets or sets the border width. The default value is 1.
        /// </summary>
        public double BorderWidth
        {
            // Reads W from the BS border style dictionary and falls back to 1 when BS is absent;
            // the same 1 is passed to GetNumber as the default for a missing W.
            get
            {
                const double borderWidth = 1;
                PDFCosDictionary cosBorderStyle = this.cosDictionary[PDFNames.BS] as PDFCosDictionary;
                if (cosBorderStyle != null)
                {
                    return cosBorderStyle.GetNumber(PDFNames.W, borderWidth);
                }
                return borderWidth;
            }
            set
            {
                // Zero is allowed; ProcessStub then writes no line width and no stroke operator,
                // and its rectangle spans the whole bounding box.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("BorderWidth");
                }

                if (value != this.BorderWidth)
                {
                    // This local name shadows the field and refers to the BS dictionary, which is
                    // created the first time the width changes.
                    PDFCosDictionary cosDictionary =
                        this.cosDictionary[PDFNames.BS] as PDFCosDictionary;

                    if (cosDictionary == null)
                    {
                        cosDictionary = new PDFCosDictionary();
                        this.cosDictionary[PDFNames.BS] = cosDictionary;
                        // A newly created BS gets style S = /S, which the PDF border style
                        // dictionary defines as a solid border.
                        cosDictionary[PDFNames.S] = PDFNames.S;
                    }
                    // Only W is replaced, so the other entries of an existing BS dictionary are
                    // kept.
                    cosDictionary[PDFNames.W] = new PDFCosNumber(value);

                    // invalidate the appearance
                    ProcessStub();
                }
            }
        }

        /// <summary>
        /// Gets or sets the form XObject that defines the overlay appearance 
        /// of the redacted region.
        /// </summary>
        public PDFFormXObject OverlayAppearance
        {
            get
            {
                return this.overlayAppearance;
            }
            set
            {
                // This setter updates the field and RO but does not call ProcessStub. The R and D
                // streams built earlier keep the previous overlay until another setter, such as a
                // color, BorderWidth or ClearConnection, triggers a rebuild.
                this.overlayAppearance = value;
                if (this.overlayAppearance != null)
                {
                    // RO points at the same content stream container that CreateOverlayAppearance
                    // registers as the /OverlayAppearance XObject.
                    cosDictionary[PDFNames.RO] =
                        this.overlayAppearance.ContentStreamContainer;
                }
                else
                {
                    cosDictionary[PDFNames.RO] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the visible rectangle.
        /// </summary>
        internal override PDFStandardRectangle ClearConnection
        {
            get
            {
                return base.ClearConnection;
            }
            set
            {
                // The base setter runs first so that the rebuilt appearances see the new value.
                base.ClearConnection = value;
                ProcessStub();
            }
        }

        /// <summary>
        /// Updates the annotation appearance.
        /// </summary>
        /// <remarks>This method builds the redaction annotation normal 
        /// appearance stream.</remarks>
        internal override void ProcessStub()
        {
            // Runs from the constructor and from each drawing-related setter. It replaces the
            // whole AP dictionary each time instead of editing the previous streams.
            PDFCosStream normalAppearance = new PDFCosStream();

            // Type
            normalAppearance[PDFNames.Type] = PDFNames.XObject;
            //Subtype
            normalAppearance[PDFNames.Subtype] = PDFNames.Form;
            //FormType
            normalAppearance[PDFNames.FormType] = new PDFCosNumber(1);
            // Resources
            PDFCosArray procSets = new PDFCosArray();
            procSets.Add(PDFNames.PDF);
            PDFCosDictionary resources = new PDFCosDictionary();
            resources[PDFNames.ProcSet] = procSets;
            // Stays empty unless opacity is below 1, so the stream then starts directly with the
            // drawing operators.
            StringBuilder opacity = new StringBuilder();
            PDFCosDictionaryContainer extGStateA;
            PDFCosDictionary extGState;
            // Any opacity from 0 up to but not including 1 adds an ExtGState with CA (stroking)
            // and ca (non-stroking) alpha, e.g. 0.5 makes the border half transparent. An opacity
            // of 1 or a value outside that range writes nothing, leaving the drawing opaque.
            if (this.Opacity < 1 && this.Opacity >= 0)
            {
                extGStateA = new PDFCosDictionaryContainer();
                extGStateA[PDFNames.Type] = PDFNames.ExtGState;
                extGStateA[PDFNames.CA] = new PDFCosNumber(this.Opacity);
                extGStateA[PDFNames.ca] = new PDFCosNumber(this.Opacity);
                extGState = new PDFCosDictionary();
                // The resource name /Opacity must match the "/Opacity gs" operator appended below,
                // or the graphics state would not resolve.
                extGState["/Opacity"] = extGStateA;
                resources[PDFNames.ExtGState] = extGState;
                opacity.Append("/Opacity gs\r\n");
            }
            normalAppearance[PDFNames.Resources] = resources;

            // BoundingBox
            PDFStandardRectangle redactionRectangle = this.VisibleRectangle;
            double width = redactionRectangle.Width;
            double height = redactionRectangle.Height;

            // For quarter-turn rotations the box is built in unrotated orientation: a rectangle
            // 200 wide and 100 high with Rotation 90 gets BBox 0 0 100 200. The Matrix computed
            // from that BBox and the rotation then maps it onto the page.
            int rotation = this.Rotation;
            if (rotation == 90 || rotation == -90 ||
                rotation == 270 || rotation == -270)
            {
                width = redactionRectangle.Height;
                height = redactionRectangle.Width;
            }

            double[] bBox = new double[] { 0, 0, width, height };
            normalAppearance[PDFNames.BBox] = new PDFCosArray(bBox);

            // Matrix
            double[] matrix = CosFactory.RotateRectangle(bBox, rotation);
            normalAppearance[PDFNames.Matrix] = new PDFCosArray(matrix);

            // Every rebuild starts from an empty stream, so the content of the previous appearance
            // is discarded.
            normalAppearance.InternalStream = new PDFBlockStream();

            // append graphic state operations
            ContentWriter.WriteText(
                normalAppearance.InternalStream,
                opacity.ToString());

            // The operator index selects 0 for no painting, 1 for f (fill), 2 for S (stroke) and 3
            // for B (fill and stroke). This stream only ever adds 2, so it ends with either "" or
            // "S".
            double border = this.BorderWidth;
            string[] operators = new string[] { @"", @"f", @"S", @"B" };
            int index = 0;

            // The border is stroked only when it has both a color and a positive width.
            // GetComponents fills the shared doubleBuffer and returns the component count, and
            // passing true to WriteColor sets the stroking color, matching the fill case in
            // CreateOverlayAppearance, which passes false.
            if (BorderColor != null && border > 0)
            {
                // stroke color
                int length = BorderColor.GetComponents(
                    doubleBuffer, 0);
                ContentWriter.WriteColor(
                    normalAppearance.InternalStream,
                    doubleBuffer, 0, length, true);

                // enable stroke operator
                index = index + 2;
            }

            // The w operator is written only for a positive width; with zero the viewer's default
            // width applies, but nothing is stroked anyway.
            if (border > 0)
            {
                // line width
                ContentWriter.WriteNumbers(
                    normalAppearance.InternalStream, new double[] { border });
                ContentWriter.WriteText(
                        normalAppearance.InternalStream, "w\n");
            }

            // bounding box
            ContentWriter.WriteNumbers(
                normalAppearance.InternalStream,
                new double[] { border / 2, border / 2, width - border, height - border });
            // The re path written above is inset by half the border width. Width 200, height 100
            // and border 2 give 1 1 198 98, so a stroke centred on the path stays inside the BBox.
            ContentWriter.WriteText(
                normalAppearance.InternalStream, "re\n");

            // draw the specified operators
            ContentWriter.WriteText(
                normalAppearance.InternalStream, operators[index] + "\n");

            // Compression happens after all content is written, and the Filter entry must name
            // FlateDecode to match it.
            normalAppearance.InternalStream =
                Filter.Compress(normalAppearance.InternalStream);
            normalAppearance[PDFNames.Filter] = PDFNames.FlateDecode;

            // build the appearance dictionary
            PDFCosDictionary appearanceDict = new PDFCosDictionary();
            // N is the appearance shown normally, which here is the border rectangle.
            appearanceDict[PDFNames.N] = normalAppearance;

            // R and D share one stream object, so the overlay appears both on hover and while
            // pressed.
            PDFCosStream rollover = CreateOverlayAppearance();

            appearanceDict[PDFNames.R] = rollover;
            appearanceDict[PDFNames.D] = rollover;

            // Write the appearance state references
            this.cosDictionary[PDFNames.AP] = appearanceDict;

            // The appearance field wraps the same normal stream stored under N, keeping the two
            // consistent.
            this.appearance = new PDFAnnotationAppearance(normalAppearance);
        }

        /// <summary>
        /// Creates the rollover and down state appearance.
        /// </summary>
        /// <returns>A <see cref="PDFCosStream"/> object that represents the
        /// rollover and down state appearance.</returns>
        internal PDFCosStream CreateOverlayAppearance()
        {
            // Uses the same BBox and Matrix computation as ProcessStub, so the overlay covers
            // exactly the area of the normal appearance.
            PDFCosStream appearance = new PDFCosStream();
            // Type
            appearance[PDFNames.Type] = PDFNames.XObject;

            //Subtype
            appearance[PDFNames.Subtype] = PDFNames.Form;

            //FormType
            appearance[PDFNames.FormType] = new PDFCosNumber(1);

            // Resources
            PDFCosArray procSets = new PDFCosArray();
            procSets.Add(PDFNames.PDF);

            PDFCosDictionary resources = new PDFCosDictionary();
            resources[PDFNames.ProcSet] = procSets;
            appearance[PDFNames.Resources] = resources;

            // BoundingBox
            PDFStandardRectangle redactionRectangle = this.VisibleRectangle;
            double width = redactionRectangle.Width;
            double height = redactionRectangle.Height;

            int rotation = this.Rotation;
            if (rotation == 90 || rotation == -90 ||
                rotation == 270 || rotation == -270)
            {
                width = redactionRectangle.Height;
                height = redactionRectangle.Width;
            }

            double[] bBox = new double[] { 0, 0, width, height };
            appearance[PDFNames.BBox] = new PDFCosArray(bBox);

            // Matrix
            double[] matrix = CosFactory.RotateRectangle(bBox, rotation);
            appearance[PDFNames.Matrix] = new PDFCosArray(matrix);

            appearance.InternalStream = new PDFBlockStream();
            // When an overlay form is assigned, it is registered in this stream's XObject
            // resources under /OverlayAppearance and painted with Do.
            if (this.overlayAppearance != null)
            {
                // connect the overlay appearance
                PDFCosDictionary xobjects = new PDFCosDictionary();
                resources[PDFNames.XObject] = xobjects;

                xobjects["/OverlayAppearance"] =
                    this.overlayAppearance.ContentStreamContainer;

                // resize the appearance
                ContentWriter.WriteNumbers(
                    appearance.InternalStream, new double[] { 
                width / this.overlayAppearance.Width, 0, 0,
                height / this.overlayAppearance.Height, 0, 0 });
                // The cm matrix written above stretches the form to the box on each axis
                // separately. A 200 by 100 box with a 50 by 25 overlay gives 4 0 0 4 0 0, and with
                // a 50 by 50 overlay gives 4 0 0 2 0 0, a non-uniform scale.
                ContentWriter.WriteText(
                    appearance.InternalStream, " cm\n" + 
                    "/OverlayAppearance Do");
            }
            else
            {
                // The overlay has no border, so the rectangle is 0 0 width height and covers the
                // full box.
                double borderWidth = 0; 
                string[] operators = new string[] { @"", @"f", @"S", @"B" };
                int index = 0;

                // Only the interior color is used here. It sets the non-stroking color and selects
                // f; without it the index stays 0 and the path is written with no painting
                // operator.
                if (this.OverlayInteriorColor != null)
                {
                    // fill color
                    int length = this.OverlayInteriorColor.GetComponents(
                        doubleBuffer, 0);
                    ContentWriter.WriteColor(
                        appearance.InternalStream,
                        doubleBuffer, 0, length, false);

                    // enable fill operator
                    index++;
                }

                // bounding box
                ContentWriter.WriteNumbers(
                    appearance.InternalStream,
                    new double[] { borderWidth / 2, borderWidth / 2, width - borderWidth, 
                        height - borderWidth });
                ContentWriter.WriteText(
                    appearance.InternalStream, "re\n");

                // draw the specified operators
                ContentWriter.WriteText(
                    appearance.InternalStream, operators[index] + "\n"); 
            }

            // Compressed like the normal appearance, with a matching FlateDecode Filter entry.
            appearance.InternalStream =
                Filter.Compress(appearance.InternalStream);
            appearance[PDFNames.Filter] = PDFNames.FlateDecode;

            return appearance;
        }
    }
}
