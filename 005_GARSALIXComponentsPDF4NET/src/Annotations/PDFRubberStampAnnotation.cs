using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;
using System;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Represents a rubber stamp annotation object.
    /// </summary>
    public class PDFRubberStampAnnotation : PDFMarkupAnnotation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFRubberStampAnnotation"/> class.
        /// </summary>
        public PDFRubberStampAnnotation()
        {
            // New stamps default to the standard Draft label, so StampName reads back as Draft
            // until it is set.
            cosDictionary[PDFNames.Subtype] = PDFNames.Stamp;
            cosDictionary[PDFNames.Name] = PDFNames.Draft;

            // Placeholder 1 by 1 rectangle so Rect exists before a real position is assigned
            // through Field.
            cosDictionary[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });

            // Default colour is red, written as three RGB components in the 0 to 1 range.
            cosDictionary[PDFNames.C] = new PDFCosArray(new double[] { 1, 0, 0 });

            annotationType = PDFAnnotationType.RubberStamp;
        }

        /// <summary>
        /// Used when loading an existing annotation; the stored dictionary is kept as is and no
        /// appearance is regenerated here.
        /// </summary>
        internal PDFRubberStampAnnotation(PDFCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            annotationType = PDFAnnotationType.RubberStamp;
        }

        /// <summary>
        /// Gets or sets the name of the stamp realisation.
        /// </summary>
        /// <remarks>The list of available names:
        /// <b>Approved, AsIs, Confidential, Departmental, Draft, Experimental, Expired, Final, ForComment, ForPublicRelease, NotApproved, NotForPublicRelease, Sold, TopSecret</b>.</remarks>
        /// <seealso cref="PDFRubberStampAnnotationName"/>
        public string StampName
        {
            get
            {
                // The stored name carries a leading slash, which is stripped before decoding; a
                // missing Name falls back to "/", which decodes from an empty string.
                return NameEncoder.Decode(cosDictionary.Get<string>(PDFNames.Name, "/").Substring(1));
            }
            set
            {
                // Both null and the empty string are rejected, with ArgumentNullException in
                // either case.
                if (value == null || value == "")
                {
                    throw new ArgumentNullException("StampName cannot be null or empty.");
                }
                // Assigning the current name again does nothing, so the appearance is not rebuilt
                // needlessly.
                if (value != StampName)
                {
                    if (PDFRubberStampAnnotationName.IsStandard(value))
                    {
                        // Only standard labels get a generated appearance; custom names are left
                        // for the viewer to render.
                        cosDictionary[PDFNames.Name] = PDFNames.GetMatchingName("/" + value);
                        ProcessStub();
                    }
                    else
                    {
                        // Custom names are encoded first so characters that are not valid in a PDF
                        // name survive the round trip through the getter.
                        cosDictionary[PDFNames.Name] = PDFNames.GetMatchingName("/" + PDFNameEncoder.Encode(value));
                    }
                }
            }
        }

        public override double Opacity
        {
            get
            {
                return base.Opacity;
            }
            set
            {
                // The appearance is rebuilt only on a real change, and only for standard labels,
                // because custom stamps carry no generated stream.
                if (Opacity != value)
                {
                    base.Opacity = value;
                    if (PDFRubberStampAnnotationName.IsStandard(StampName))
                    {
                        ProcessStub();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the color used for displaying of the annotation text.
        /// </summary>
        public PDFColor Color
        {
            get
            {
                PDFColor result = null;

                // A missing or non-array C entry yields null, which ProcessStub treats as no frame
                // and no text colour.
                PDFCosArray array = cosDictionary[PDFNames.C] as PDFCosArray;
                if (array != null)
                {
                    double[] values = array.ToArray();
                    // The component count selects the colour space: 1 is gray, 3 is RGB, 4 is
                    // CMYK; any other length returns null.
                    switch (values.Length)
                    {
                        case 1:
                            result = new PDFGrayColor(values[0]);
                            break;
                        case 3:
                            // Components in 0 to 1 are scaled to bytes with rounding, e.g. 0.5
                            // gives 255 * 0.5 + 0.5 = 128.
                            result = new PDFRgbColor((byte)(255 * values[0] + 0.5), (byte)(255 * values[1] + 0.5), (byte)(255 * values[2] + 0.5));
                            break;
                        case 4:
                            result = new PDFCmykColor(values[0], values[1], values[2], values[3]);
                            break;
                    }
                }
                return result;
            }
            set
            {
                if (value != null)
                {
                    // Only these three spaces map onto the 1, 3 or 4 component layout that the
                    // getter reads back.
                    if (value.ColorSpace.Type != PDFColorSpaceType.Gray && value.ColorSpace.Type != PDFColorSpaceType.Rgb && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                    {
                        throw new ArgumentOutOfRangeException("Color", "Color must be Gray, RGB or CMYK.");
                    }
                    double[] container = value.Components;

                    cosDictionary[PDFNames.C] = new PDFCosArray(container);
                }
                else
                {
                    // Null clears C; the appearance is still rebuilt below.
                    cosDictionary[PDFNames.C] = null;
                }
                // The appearance is rebuilt even for custom names, unlike the Opacity and Field
                // setters.
                ProcessStub();
            }
        }

        internal override PDFStandardRectangle ClearConnection
        {
            get
            {
                return base.ClearConnection;
            }
            set
            {
                base.ClearConnection = value;

                // The bounding box and scaling depend on the rectangle, so moving or resizing a
                // standard stamp redraws it.
                if (PDFRubberStampAnnotationName.IsStandard(StampName))
                {
                    ProcessStub();
                }
            }
        }

        internal override void ProcessStub()
        {
            isStandardAppearance = true;
            // The label is drawn in upper case, e.g. ForComment becomes FORCOMMENT.
            string temp = (StampName ?? " ").ToUpper();

            PDFStandardFont font = new PDFStandardFont(PDFStandardFontFace.HelveticaBold, 10);

            // The text form is sized to the measured string at 10 pt, and is later scaled to fill
            // the stamp box.
            PDFFormXObject stampText = new PDFFormXObject(font.GetStringWidth(temp), font.Size);

            PDFStringAppearanceOptions options = new PDFStringAppearanceOptions();
            options.Font = font;
            options.Brush = new PDFBrush(Color);

            PDFStringLayoutOptions layoutoptions = new PDFStringLayoutOptions();
            // Centred alignment at the midpoint places the text exactly in the middle of its own
            // form.
            layoutoptions.X = stampText.Width / 2.0;
            layoutoptions.Y = stampText.Height / 2.0;
            layoutoptions.HorizontalAlign = PDFStringHorizontalAlign.Center;
            layoutoptions.VerticalAlign = PDFStringVerticalAlign.Middle;

            stampText.Canvas.DrawString(temp, options, layoutoptions);
            stampText.Canvas.CompressAndClose();

            //create stream dictionary

            PDFCosStream normalAppearanceStream = new PDFCosStream();

            normalAppearanceStream[PDFNames.Type] = PDFNames.XObject;
            normalAppearanceStream[PDFNames.Subtype] = PDFNames.Form;

            //specify the required length and bounding box
            normalAppearanceStream[PDFNames.FormType] = new PDFCosNumber(1);

            //create an XObject dictionary
            PDFCosDictionary xObject = new PDFCosDictionary();
            // The name here has to match the name referenced by WriteSpaceState below.
            xObject["/StampText"] = stampText.ContentStreamContainer;

            //create a resource dictionary
            PDFCosArray procSet = new PDFCosArray();
            procSet.Add(PDFNames.PDF);

            PDFCosDictionary resources = new PDFCosDictionary();
            resources.Add(PDFNames.ProcSet, procSet);
            resources.Add(PDFNames.XObject, xObject);

            //specify graphic state parameters
            string appearance = "";
            // The graphics state is added only for opacity in [0, 1); a value of 1 or more needs
            // none, and negative values are ignored.
            if (Opacity < 1d)
            {
                if (Opacity >= 0d)
                {
                    PDFCosDictionaryContainer opacityState = new PDFCosDictionaryContainer();
                    opacityState[PDFNames.Type] = PDFNames.ExtGState;
                    opacityState[PDFNames.CA] = new PDFCosNumber(Opacity);
                    opacityState[PDFNames.ca] = new PDFCosNumber(Opacity);

                    PDFCosDictionary states = new PDFCosDictionary();
                    states["/Opacity"] = opacityState;

                    resources[PDFNames.ExtGState] = states;
                    // This operator must precede the drawing operators written below so that the
                    // opacity applies to them.
                    appearance = "/Opacity gs\r\n";
                }
            }
            normalAppearanceStream[PDFNames.Resources] = resources;

            normalAppearanceStream.InternalStream = new PDFBlockStream();
            PDFSyntaxWriter.WriteString(normalAppearanceStream.InternalStream, appearance);

            double[] bounds = Field.ToArray();
            // Field corners may be stored in either order, so Abs gives a positive width and
            // height.
            double[] group = new double[] { 0, 0, Math.Abs(bounds[2] - bounds[0]), Math.Abs(bounds[3] - bounds[1]) };

            // For quarter turns, width and height are swapped so the rotated box still fits the
            // annotation rectangle.
            if (Rotation == 90 || Rotation == -90 || Rotation == 270 || Rotation == -270)
            {
                double temp2 = group[2];
                group[2] = group[3];
                group[3] = temp2;
            }

            normalAppearanceStream[PDFNames.BBox] = new PDFCosArray(group);

            double[] matrix = CosFactory.RotateRectangle(group, Rotation);
            normalAppearanceStream[PDFNames.Matrix] = new PDFCosArray(matrix);

            // Without a colour, the stream keeps only the optional opacity operator: no frame and
            // no text.
            if (Color != null)
            {
                int mark = Color.CopyTo(doubleBuffer, 0);

                CosFactory.WriteColorSpace(normalAppearanceStream.InternalStream, Color.ColorSpace.ColorSpace);
                CosFactory.WriteColor(normalAppearanceStream.InternalStream, Color.ColorSpace, doubleBuffer, 0, mark);
                CosFactory.WriteStrokeColorSpace(normalAppearanceStream.InternalStream, Color.ColorSpace.ColorSpace);
                CosFactory.WriteStrokeColor(normalAppearanceStream.InternalStream, Color.ColorSpace, doubleBuffer, 0, mark);
                CosFactory.WriteLineWidth(normalAppearanceStream.InternalStream, 1);
                // The rounded frame is inset by 1 unit on each side so the 1-unit stroke stays
                // inside the bounding box.
                CosFactory.WriteRectangle(normalAppearanceStream.InternalStream, 1, 1, group[2] - 2, group[3] - 2, 5, 5, 0);
                CosFactory.WriteClosePath(normalAppearanceStream.InternalStream);
                CosFactory.WriteRotationType(normalAppearanceStream.InternalStream, 1, 0, 0, -1, 0, 10);
                // The text is stretched to the box less an 8-unit horizontal margin, e.g. a
                // 100-wide box and a 46-wide text give (100 - 8) / 46 = 2.
                CosFactory.WriteSpaceState(normalAppearanceStream.InternalStream, "/StampText", 4, 0, stampText.Width, stampText.Height, 0, (group[2] - 8) / stampText.Width, group[3] / stampText.Height, 1, 1, false);

                // Compression is applied only after every operator has been written, since the
                // stream is replaced by its filtered form.
                normalAppearanceStream.InternalStream = Filter.CreateStream(normalAppearanceStream.InternalStream);
                normalAppearanceStream[PDFNames.Filter] = PDFNames.FlateDecode;
            }

            PDFCosDictionary ap = new PDFCosDictionary();
            ap.Add(PDFNames.N, normalAppearanceStream);

            cosDictionary[PDFNames.AP] = ap;
            this.appearance = new PDFAnnotationAppearance(normalAppearanceStream);
        }
    }

    /// <summary>
    /// Represents standard stamp labels.
    /// </summary>
    public class PDFRubberStampAnnotationName
    {
        /// <summary>
        /// Indicates that the document has been accepted without major change.
        /// </summary>
        public const string Approved = "Approved";
        /// <summary>
        /// Indicates an annotation that has been used in place of a signature.
        /// </summary>
        public const string AsIs = "AsIs";
        /// <summary>
        /// Indicates a privileged document to be read only by those with specific authorization.
        /// </summary>
        public const string Confidential = "Confidential";
        /// <summary>
        /// Indicates that the document requires restricted or special handling within an organization.
        /// </summary>
        public const string Departmental = "Departmental";
        /// <summary>
        /// (Default) Indicates that the document is in a draft state. 
        /// </summary>
        public const string Draft = "Draft";
        /// <summary>
        /// Indicates that the document is submitted for review
        /// </summary>
        public const string Experimental = "Experimental";
        /// <summary>
        /// Indicates that the document is expired
        /// </summary>
        public const string Expired = "Expired";
        /// <summary>
        /// Indicates that the document is completed. 
        /// </summary>
        public const string Final = "Final";
        /// <summary>
        /// Indicates that the document is to be reviewed and tracked. 
        /// </summary>
        public const string ForComment = "ForComment";
        /// <summary>
        /// Indicates a zero-draft document ready for primetime. 
        /// </summary>
        public const string ForPublicRelease = "ForPublicRelease";
        /// <summary>
        /// Indicates that the document has not been accepted. 
        /// </summary>
        public const string NotApproved = "NotApproved";
        /// <summary>
        /// Indicates that a zero-draft document that is not yet ready for primetime. 
        /// </summary>
        public const string NotForPublicRelease = "NotForPublicRelease";
        /// <summary>
        /// Indicates that the document has been sold by the company.
        /// </summary>
        public const string Sold = "Sold";
        /// <summary>
        /// Indicates a classified document to be read only by those with specific authorization.
        /// </summary>
        public const string TopSecret = "TopSecret";

        private PDFRubberStampAnnotationName()
        {
        }

        internal static bool IsStandard(string label)
        {
            return label == Approved || label == AsIs || label == Confidential || label == Departmental || label == Draft || label == Experimental || label == Expired || label == Final || label == ForComment || label == ForPublicRelease || label == NotApproved || label == NotForPublicRelease || label == Sold || label == TopSecret;
        }
    }
}
