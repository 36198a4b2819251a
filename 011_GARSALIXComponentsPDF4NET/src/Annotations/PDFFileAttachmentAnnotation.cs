/*
 * Models a file-attachment annotation. It keeps the attached file's bytes, name and description
 * behind a file-specification object and writes its annotation entries into the dictionary exposed
 * as QuoteComponent. The public constructor builds a new specification chain (IconEditor holding a
 * CommandConverter holding a ConnectionEditor), fills in the entries and draws a default
 * appearance. The internal constructor wraps an existing dictionary instead. The colour setters
 * and standard-icon changes call PublishEmulator, which rebuilds the /AP normal appearance from
 * the current icon, colours and opacity. The display rectangle is fixed at 20 by 20 and can only
 * be moved through Location.
 */
using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    public class PDFFileAttachmentAnnotation : PDFMarkupAnnotation
    {
        /// <summary>
        /// Stays null when a loaded dictionary has no FS dictionary; the Payload setter creates it
        /// on demand in that case.
        /// </summary>
        private IconEditor fileSpecification;

        /// <summary>
        /// Icon drawing fragments, fetched once when the type is initialized; PublishEmulator
        /// splices them between colour operators in a fixed order.
        /// </summary>
        private static string GraphContent = TreeNodeStack.SortEmulator(570182);
        private static string GraphContent2 = TreeNodeStack.SortEmulator(570384);
        private static string GraphContent3 = TreeNodeStack.SortEmulator(570936);
        private static string PaperclipContent = TreeNodeStack.SortEmulator(571486);
        private static string PushPinContent = TreeNodeStack.SortEmulator(573548);
        private static string TagContent = TreeNodeStack.SortEmulator(574378);
        private static string TagContent2 = TreeNodeStack.SortEmulator(576112);

        #region Constructors

        public PDFFileAttachmentAnnotation()
            : base()
        {
            ConnectionEditor connection = new ConnectionEditor();
            CommandConverter command = new CommandConverter();
            // The inner object is attached before the specification is created, so the chain is
            // complete when FS is filled from it below.
            command.ToggleFunction = connection;
            fileSpecification = new IconEditor();
            fileSpecification.AddBuilder = command;
            QuoteComponent[PDFNames.Subtype] = PDFNames.FileAttachment;
            QuoteComponent[PDFNames.Name] = PDFNames.PushPin;
            QuoteComponent[PDFNames.FS] = fileSpecification.FindProject;
            // The default Rect matches the 20 by 20 BBox that PublishEmulator gives the appearance
            // stream.
            QuoteComponent[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 20, 20 });
            // White in RGB: InteriorColor reads it back as 255,255,255, since 255 * 1 + 0.5 =
            // 255.5 truncates to 255.
            QuoteComponent[PDFNames.C] = new PDFCosArray(new double[] { 1, 1, 1 });
            NoZoom = true;
            NoRotate = true;
            Print = true;
            annotationType = PDFAnnotationType.FileAttachment;
            // Runs last because it reads Icon, InteriorColor, OutlineColor and Opacity, which must
            // already be in the dictionary.
            PublishEmulator();
        }

        internal PDFFileAttachmentAnnotation(PDFCosDictionary dictionary)
            : base(dictionary)
        {
            // This constructor does not call PublishEmulator, so whatever appearance the loaded
            // dictionary carries is left as it is.
            annotationType = PDFAnnotationType.FileAttachment;
            PDFCosDictionary fs = dictionary[PDFNames.FS] as PDFCosDictionary;
            if (fs != null)
            {
                fileSpecification = new IconEditor(fs);
            }
        }

        #endregion

        #region Properties

        public string Icon
        {
            get
            {
                // Looks up an entry through UpdateDevice with "/" as its fallback, drops the first
                // character (the name's leading slash) and passes the rest through
                // ReferenceSettings.CleanMemory.
                return ReferenceSettings.CleanMemory(QuoteComponent.UpdateDevice(TreeNodeStack.SortEmulator(22908), "/").Substring(1));
            }
            set
            {
                // Both null and empty are rejected with ArgumentNullException.
                if (value == null || value == "")
                {
                    throw new ArgumentNullException("Icon");
                }
                // Assigning the current icon again writes nothing and does not redraw.
                if (value != Icon)
                {
                    // Only the four standard names trigger a redraw. Any other name is stored
                    // after ReferenceSettings.AddBuilder, and the appearance is left unchanged.
                    if (PDFFileAttachmentAnnotationIcon.ShowPane(value))
                    {
                        QuoteComponent[PDFNames.Name] = new PDFCosName("/" + value);
                        PublishEmulator();
                    } else
                    {
                        QuoteComponent[PDFNames.Name] = new PDFCosName("/" + ReferenceSettings.AddBuilder(value));
                    }
                }
            }
        }

        public byte[] Payload
        {
            get
            {
                // Returns null when any link in the specification chain is missing, for example on
                // a loaded annotation without FS.
                byte[] content = null;
                if (fileSpecification != null)
                {
                    if (fileSpecification.AddBuilder != null)
                    {
                        if (fileSpecification.AddBuilder.ToggleFunction != null)
                        {
                            content = fileSpecification.AddBuilder.ToggleFunction.FindProject;
                        }
                    }
                }
                return content;
            }
            set
            {
                // Missing links are built from the outside in. A newly created specification is
                // also registered under FS, so an annotation loaded without an attachment can gain
                // one.
                if (fileSpecification == null)
                {
                    fileSpecification = new IconEditor();
                    QuoteComponent[PDFNames.FS] = fileSpecification.FindProject;
                }
                if (fileSpecification.AddBuilder == null)
                {
                    fileSpecification.AddBuilder = new CommandConverter();
                }
                if (fileSpecification.AddBuilder.ToggleFunction == null)
                {
                    fileSpecification.AddBuilder.ToggleFunction = new ConnectionEditor();
                }
                fileSpecification.AddBuilder.ToggleFunction.FindProject = value;
                // Both date fields of the inner object are set to the local current time on every
                // assignment, even when the bytes are unchanged.
                fileSpecification.AddBuilder.ToggleFunction.SaveConfig = DateTime.Now;
                fileSpecification.AddBuilder.ToggleFunction.AddBuilder = DateTime.Now;
            }
        }

        public string FileName
        {
            get
            {
                // Reads and writes fileSpecification directly, so it needs the specification to
                // exist, either from FS at load time or from an earlier Payload assignment.
                return fileSpecification.ToggleFunction;
            }
            set
            {
                if (value != FileName)
                {
                    fileSpecification.ToggleFunction = value;
                }
            }
        }

        public int Size
        {
            get
            {
                // The byte count of Payload, so it needs Payload to be non-null.
                return Payload.Length;
            }
        }

        public string Description
        {
            get
            {
                // Like FileName, this needs fileSpecification to exist.
                return fileSpecification.SaveConfig;
            }
            set
            {
                if (value != Description)
                {
                    fileSpecification.SaveConfig = value;
                }
            }
        }

        public PDFColor InteriorColor
        {
            get
            {
                PDFColor pdfColor = null;
                // The number of components in C chooses the colour type: 1 gives gray, 3 gives RGB
                // and 4 gives CMYK. Any other count, or a missing entry, returns null.
                PDFCosArray colorArray = QuoteComponent[PDFNames.C] as PDFCosArray;
                if (colorArray != null)
                {
                    double[] colors = colorArray.Search();
                    switch (colors.Length)
                    {
                        case 1:
                            pdfColor = new PDFGrayColor(colors[0]);
                            break;

                        case 3:
                            // Components in 0..1 are scaled to bytes and rounded, e.g. 0.5 gives
                            // 255 * 0.5 + 0.5 = 128.0, which becomes 128.
                            pdfColor = new PDFRgbColor((byte)(255 * colors[0] + 0.5), (byte)(255 * colors[1] + 0.5), (byte)(255 * colors[2] + 0.5));
                            break;

                        case 4:
                            pdfColor = new PDFCmykColor(colors[0], colors[1], colors[2], colors[3]);
                            break;
                    } /* switch */
                }
                return pdfColor;
            }
            set
            {
                // Null removes the C entry, so PublishEmulator then skips the interior colour.
                if (value != null)
                {
                    // Only gray, RGB and CMYK colour spaces are accepted.
                    if (value.ColorSpace.Type != PDFColorSpaceType.Gray && value.ColorSpace.Type != PDFColorSpaceType.Rgb && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                    {
                        throw new ArgumentOutOfRangeException("InteriorColor", "Invalid base color.");
                    }
                    // The colour's component array is stored as-is, so its length decides how the
                    // getter reads it back.
                    double[] colors = value.FormatActivity;
                    QuoteComponent[PDFNames.C] = new PDFCosArray(colors);
                }
                else
                {
                    QuoteComponent[PDFNames.C] = null;
                }
                PublishEmulator();
            }
        }

        public PDFColor OutlineColor
        {
            get
            {
                // Defaults to black when the entry is missing or its component count is not 1, 3
                // or 4.
                PDFColor pdfColor = new PDFRgbColor(0, 0, 0);
                PDFCosArray colorArray = QuoteComponent[TreeNodeStack.SortEmulator(569798)] as PDFCosArray;
                if (colorArray != null)
                {
                    double[] colors = colorArray.Search();
                    switch (colors.Length)
                    {
                        case 1:
                            pdfColor = new PDFGrayColor(colors[0]);
                            break;

                        case 3:
                            pdfColor = new PDFRgbColor((byte)(255 * colors[0] + 0.5), (byte)(255 * colors[1] + 0.5), (byte)(255 * colors[2] + 0.5));
                            break;

                        case 4:
                            pdfColor = new PDFCmykColor(colors[0], colors[1], colors[2], colors[3]);
                            break;
                    } /* switch */
                }
                return pdfColor;
            }
            set
            {
                // Unlike InteriorColor, null is rejected, because PublishEmulator always writes
                // the outline colour.
                if (value == null)
                {
                    throw new ArgumentNullException("OutlineColor");
                }
                if (value.ColorSpace.Type != PDFColorSpaceType.Gray && value.ColorSpace.Type != PDFColorSpaceType.Rgb && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                {
                    throw new ArgumentOutOfRangeException("OutlineColor", "Invalid base color.");
                }
                double[] colors = value.FormatActivity;
                QuoteComponent[TreeNodeStack.SortEmulator(569798)] = new PDFCosArray(colors);
                PublishEmulator();
            }
        }

        public override PDFAnnotationAppearance NormalAppearance
        {
            get
            {
                // Returns the cached appearance, which is set either by PublishEmulator or by this
                // setter.
                return appearance;
            }
            set
            {
                // Compares references, so assigning the same object again does nothing.
                if (appearance != value)
                {
                    appearance = value;
                    if (appearance != null)
                    {
                        PDFCosDictionary ap = new PDFCosDictionary();
                        ap[PDFNames.N] = appearance.ContentStreamContainer;
                        QuoteComponent[PDFNames.AP] = ap;
                        isStandardAppearance = false;
                        // Resizes the display rectangle to the appearance's width and height. Rect
                        // is rewritten in page coordinates only when the annotation has a page.
                        PDFDisplayRectangle rect = this.DisplayRectangle;
                        if (rect != null)
                        {
                            rect.Width = appearance.Width;
                            rect.Height = appearance.Height;
                            if (page != null)
                            {
                                PDFStandardRectangle pdfRect = ClientManager.ToggleFunction(rect, page);
                                QuoteComponent[PDFNames.Rect] = pdfRect.SortEmulator;
                            } /* if */
                        } /* if */
                    }
                    else
                    {
                        // Removing the appearance clears AP but leaves Rect and the cached size as
                        // they were.
                        QuoteComponent[PDFNames.AP] = null;
                    }
                }
            }
        }

        public PDFPoint Location
        {
            get
            {
                if (this.DisplayRectangle != null)
                {
                    // The top-left corner of the display rectangle, or null when there is none.
                    return new PDFPoint(this.DisplayRectangle.Left, this.DisplayRectangle.Top);
                }
                return null;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Location");
                }
                // Goes through the base setter because this class's override throws; the size is
                // always reset to 20 by 20.
                base.DisplayRectangle = new PDFDisplayRectangle(value.X, value.Y, 20, 20);
            }
        }

        public override PDFDisplayRectangle DisplayRectangle
        {
            get
            {
                return base.DisplayRectangle;
            }
            set
            {
                // Direct assignment is blocked, so Location is the only way to move the annotation
                // through this class.
                throw new InvalidOperationException("Invalid operation.");
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Builds a Form XObject with a 20 by 20 BBox and writes the optional graphics-state
        /// prefix, the outline and interior colours and the icon's drawing fragments. It then
        /// stores the stream as the AP normal entry and caches it as the appearance.
        /// </summary>
        internal override void PublishEmulator()
        {
            PDFCosStream stream = new PDFCosStream();
            stream[PDFNames.Type] = PDFNames.XObject;
            stream[PDFNames.Subtype] = PDFNames.Form;
            stream[PDFNames.FormType] = new PDFCosNumber(1);
            PDFCosArray procSets = new PDFCosArray();
            procSets.Add(PDFNames.PDF);
            PDFCosDictionary resources = new PDFCosDictionary();
            resources[PDFNames.ProcSet] = procSets;
            string prefix = "";
            // An Opacity in [0, 1) adds an ExtGState named Gs with stroking (CA) and non-stroking
            // (ca) alpha, and the prefix selects it. An Opacity of 1.0 or outside that range
            // writes no graphics state.
            if (Opacity < 1.0 && Opacity >= 0.0)
            {
                PDFCosDictionaryContainer extGState = new PDFCosDictionaryContainer();
                extGState[PDFNames.Type] = PDFNames.ExtGState;
                extGState[PDFNames.CA] = new PDFCosNumber(Opacity);
                extGState[PDFNames.ca] = new PDFCosNumber(Opacity);
                PDFCosDictionary gstates = new PDFCosDictionary();
                gstates["Gs"] = extGState;
                resources[PDFNames.ExtGState] = gstates;
                prefix = "/Gs gs ";
            }
            stream[PDFNames.Resources] = resources;
            double[] bound = { 0.0, 0.0, 20, 20 };
            stream[PDFNames.BBox] = new PDFCosArray(bound);
            stream.InternalStream = new PDFBlockStream();
            ToolboxService.SortEmulator(stream.InternalStream, prefix);
            int length;
            // doubleBuffer is a shared scratch array: BuildForm fills it with the colour's
            // operands and returns how many were written. The final flag to ShowPane is true for
            // the outline colour here and false for the interior colour.
            length = OutlineColor.BuildForm(doubleBuffer, 0);
            ToolboxService.ShowPane(stream.InternalStream, doubleBuffer, 0, length, true);
            if (InteriorColor != null)
            {
                length = InteriorColor.BuildForm(doubleBuffer, 0);
                ToolboxService.ShowPane(stream.InternalStream, doubleBuffer, 0, length, false);
            }
            // An icon outside the four standard names matches no case, so only the prefix and
            // colour setup are written.
            switch (Icon)
            {
                // Graph interleaves its three fragments with the outline colour and then, if
                // present, the interior colour, so the order of these calls matters.
                case PDFFileAttachmentAnnotationIcon.Graph:
                    length = OutlineColor.BuildForm(doubleBuffer, 0);
                    ToolboxService.SortEmulator(stream.InternalStream, GraphContent);
                    ToolboxService.ShowPane(stream.InternalStream, doubleBuffer, 0, length, false);
                    ToolboxService.SortEmulator(stream.InternalStream, GraphContent2);
                    ToolboxService.ShowPane(stream.InternalStream, doubleBuffer, 0, length, true);
                    if (InteriorColor != null)
                    {
                        length = InteriorColor.BuildForm(doubleBuffer, 0);
                        ToolboxService.ShowPane(stream.InternalStream, doubleBuffer, 0, length, false);
                    }
                    ToolboxService.SortEmulator(stream.InternalStream, GraphContent3);
                    break;
                case PDFFileAttachmentAnnotationIcon.Paperclip:
                    ToolboxService.SortEmulator(stream.InternalStream, PaperclipContent);
                    break;
                case PDFFileAttachmentAnnotationIcon.PushPin:
                    ToolboxService.SortEmulator(stream.InternalStream, PushPinContent);
                    break;
                case PDFFileAttachmentAnnotationIcon.Tag:
                    // Tag sets the outline colour once more, between its two fragments.
                    length = OutlineColor.BuildForm(doubleBuffer, 0);
                    ToolboxService.SortEmulator(stream.InternalStream, TagContent);
                    ToolboxService.ShowPane(stream.InternalStream, doubleBuffer, 0, length, false);
                    ToolboxService.SortEmulator(stream.InternalStream, TagContent2);
                    break;
            }

            // The stream content is replaced by the output of Filter.UncheckAspect and tagged
            // FlateDecode, so readers must decode it with that filter.
            stream.InternalStream = Core.Filters.Filter.UncheckAspect(stream.InternalStream);
            stream[PDFNames.Filter] = PDFNames.FlateDecode;
            PDFCosDictionary ap = new PDFCosDictionary();
            ap[PDFNames.N] = stream;
            // Replaces any AP, including one set through NormalAppearance, so changing a colour or
            // a standard icon discards a custom appearance.
            QuoteComponent[PDFNames.AP] = ap;
            appearance = new PDFAnnotationAppearance(stream);
        }
        #endregion

    }
}
