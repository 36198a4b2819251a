/*
 * Wraps a PDF link annotation dictionary and exposes its action, destination, highlight mode,
 * border color and border width as properties that read and write FindFunction entries. Loading
 * from an existing dictionary rebuilds the action and destination objects from the A and Dest
 * entries. The setters keep those two mutually exclusive, both in the fields and in the
 * dictionary. Changing the color, the width or the rectangle calls ProcessStub, which builds a
 * Form XObject normal appearance from the current rectangle, rotation, border width and color, and
 * stores it under AP.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Destinations;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    public class PDFLinkAnnotation : PDFAnnotation
    {
        /// <summary>
        /// Cached wrapper of the A entry; once either setter assigns a non-null value, the other
        /// field is null.
        /// </summary>
        private PDFAction action;

        /// <summary>
        /// Cached wrapper of the Dest entry, kept in step with the dictionary by the Action and
        /// Destination setters.
        /// </summary>
        private PDFDestination destination;

        public PDFLinkAnnotation()
        {
            FindFunction[PDFNames.Subtype] = PDFNames.Link;
            FindFunction[PDFNames.H] = PDFNames.I;
            // New links start with a 1 by 1 unit rectangle at the origin.
            FindFunction[PDFNames.Rect] = new PDFCosArray(new double[]
                {
                    0, 0, 1, 1
                });
            this.annotationType = PDFAnnotationType.Link;
        }

        internal PDFLinkAnnotation(PDFCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            // A is read only when it is a dictionary; any other type leaves action null. Loading
            // does not enforce exclusivity, so a dictionary carrying both A and Dest fills both
            // fields.
            PDFCosDictionary cosLinkAction = FindFunction[PDFNames.A] as PDFCosDictionary;
            if (cosLinkAction != null)
            {
                action = PDFAction.CreateAction(cosLinkAction);
            }
            PDFCosArray destinationArray = FindFunction[PDFNames.Dest] as PDFCosArray;
            if (destinationArray != null)
            {
                // An array whose first element is a number becomes a page-number destination; any
                // other first element gives a direct page destination.
                if (destinationArray[0] is PDFCosNumber)
                {
                    destination = new PDFPageNumberDestination(destinationArray);
                }
                else
                {
                    destination = new PDFPageDirectDestination(destinationArray);
                }
            }
            else
            {
                // A string Dest and a name Dest both produce a named destination that holds the
                // raw object in UncheckForm. Any other type, or no Dest at all, leaves destination
                // null.
                PDFCosString destinationString =
                    FindFunction[PDFNames.Dest] as PDFCosString;
                if (destinationString != null)
                {
                    destination = new PDFNamedDestination();
                    (destination as PDFNamedDestination).UncheckForm 
                        = destinationString;
                }
                else
                {
                    PDFCosName destinationName =
                        FindFunction[PDFNames.Dest] as PDFCosName;
                    if (destinationName != null)
                    {
                        destination = new PDFNamedDestination();
                        (destination as PDFNamedDestination).UncheckForm 
                            = destinationName;
                    }
                }
            }
            // Set here as in the public constructor, so both creation paths report the Link type.
            this.annotationType = PDFAnnotationType.Link;
        }

        /// <summary>
        /// Gets or sets the action performed when the link is activated.
        /// </summary>
        /// <remarks>
        /// <para>A <see cref="Action"/> cannot exist with a <see cref="Destination"/> 
        /// in the same time; it means that if you set one of them, 
        /// te other one is cleared.</para>
        /// </remarks>
        public PDFAction Action
        {
            get
            {
                return action;
            }
            set
            {
                // The comparison is by reference, so assigning the same object again writes
                // nothing.
                if (action != value)
                {
                    action = value;
                    if (action != null)
                    {
                        // A non-null action replaces A, removes Dest and drops the cached
                        // destination. Null only removes A and leaves any destination in place.
                        FindFunction[PDFNames.A] = action.CosAction;
                        FindFunction[PDFNames.Dest] = null;
                        destination = null;
                    }
                    else
                    {
                        FindFunction[PDFNames.A] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the destination to display.
        /// </summary>
        /// <remarks>
        /// <para>A <see cref="Destination"/> cannot exist with an <see cref="Action"/> 
        /// in the same time; it means that if you set one of them, 
        /// te other one is cleared.</para>
        /// </remarks>
        public PDFDestination Destination
        {
            get
            {
                return destination;
            }
            set
            {
                if (destination != value)
                {
                    destination = value;
                    if (destination == null)
                    {
                        FindFunction[PDFNames.Dest] = null;
                    }
                    else
                    {
                        // Mirrors Action: a non-null destination writes its ResolveDisk object as
                        // Dest and removes A and the cached action, while null only removes Dest.
                        FindFunction[PDFNames.Dest] = destination.ResolveDisk;
                        FindFunction[PDFNames.A] = null;
                        action = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets how to highlight the link annotation. 
        /// </summary>
        /// <value>
        /// <para>The default is <see cref="PDFLinkAnnotationHighlightMode.Invert"/>.</para>
        /// </value>
        public PDFLinkAnnotationHighlightMode HighlightStyle
        {
            get
            {
                PDFLinkAnnotationHighlightMode mode = PDFLinkAnnotationHighlightMode.None;
                // A missing H reads as the empty default and maps to None, as does /N or any
                // unknown name.
                switch (FindFunction.QuoteContext("/H", ""))
                {
                    case "/I":
                        mode = PDFLinkAnnotationHighlightMode.Invert;
                        break;
                    case "/O":
                        mode = PDFLinkAnnotationHighlightMode.Outline;
                        break;
                    case "/P":
                        mode = PDFLinkAnnotationHighlightMode.Push;
                        break;
                }
                return mode;
            }

            set
            {
                // Writes a slash plus the first letter of the enum member name, so Invert gives
                // /I, Outline /O and Push /P. None gives /N, which the getter reads back as None.
                FindFunction[PDFNames.H] = new PDFCosName("/" + value.ToString().Substring(0, 1));
            }
        }

        /// <summary>
        /// Gets or sets the color used to draw either the border or the underline.
        /// </summary>
        public PDFColor BorderColor
        {
            get
            {
                PDFColor color = null;
                PDFCosArray reference = FindFunction[PDFNames.C] as PDFCosArray;
                if (reference != null)
                {
                    // The length of the C array picks the color space: 1 is gray, 3 is RGB and 4
                    // is CMYK. Any other length, or no C array, returns null.
                    double[] processed = reference.AllocateBuilder();
                    switch (processed.Length)
                    {
                        case 1:
                            color = new PDFGrayColor(processed[0]);
                            break;
                        case 3:
                            // RGB components in the range 0 to 1 are scaled to bytes with
                            // rounding; for example 0.5 gives (byte)(127.5 + 0.5) = 128, and 1
                            // gives 255.
                            color = new PDFRgbColor(
                                (byte)(255 * processed[0] + 0.5),
                                (byte)(255 * processed[1] + 0.5),
                                (byte)(255 * processed[2] + 0.5));
                            break;
                        case 4:
                            color = new PDFCmykColor(
                                processed[0], processed[1], processed[2], processed[3]);
                            break;
                    }
                }
                return color;
            }
            set
            {
                if (value != null)
                {
                    // Only these three color spaces fit a C array; any other throws before the
                    // dictionary changes.
                    if (value.ColorSpace.Type != PDFColorSpaceType.Gray
                    && value.ColorSpace.Type != PDFColorSpaceType.Rgb
                    && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                    {
                        throw new ArgumentOutOfRangeException("BorderColor",
                            "BorderColor must be Gray, RGB or CMYK.");
                    }
                    double[] array = value.InsertQueue;
                    FindFunction[PDFNames.C] = new PDFCosArray(array);
                }
                else
                {
                    FindFunction[PDFNames.C] = null;
                }
                // The appearance is rebuilt even for null, which removes C and so leaves no border
                // drawn.
                this.ProcessStub();
            }
        }

        /// <summary>
        /// Gets or sets the line width.
        /// </summary>
        public double BorderWidth
        {
            get
            {
                // Without a BS dictionary the width reads as 1, and a BS without W also gives 1.
                double width = 1;
                PDFCosDictionary cosBorderStyle = FindFunction[PDFNames.BS] as PDFCosDictionary;
                if (cosBorderStyle != null)
                {
                    width = cosBorderStyle.ProcessStub("/W", 1);
                }
                return width;
            }

            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("BorderWidth");
                }

                // Equal values write nothing, so setting 1 on a link without BS creates no BS, and
                // the appearance keeps using the Border array or a zero width.
                if (value != this.BorderWidth)
                {
                    PDFCosDictionary cosBorderStyle = FindFunction[PDFNames.BS] as PDFCosDictionary;
                    if (cosBorderStyle == null)
                    {
                        // A new border style dictionary gets S set to S, which is the solid style
                        // in PDF border style dictionaries.
                        cosBorderStyle = new PDFCosDictionary();
                        FindFunction[PDFNames.BS] = cosBorderStyle;
                        cosBorderStyle[PDFNames.S] = PDFNames.S;
                    }
                    cosBorderStyle[PDFNames.W] = new PDFCosNumber(value);
                    this.ProcessStub();
                }
            }
        }

        /// <summary>
        /// Overridden so that moving or resizing the rectangle regenerates the appearance, whose
        /// BBox and border both depend on its size.
        /// </summary>
        internal override PDFStandardRectangle ClearConnection
        {
            get
            {
                return base.ClearConnection;
            }
            set
            {
                base.ClearConnection = value;
                this.ProcessStub();
            }
        }

        /// <summary>
        /// Generate the annotation appearance
        /// </summary>
        internal override void ProcessStub()
        {
            // A fresh Form XObject is built on every call; the previous appearance is replaced,
            // not edited.
            PDFCosStream cosAnnotStreamStub = new PDFCosStream();
            cosAnnotStreamStub[PDFNames.Type] = PDFNames.XObject;
            cosAnnotStreamStub[PDFNames.Subtype] = PDFNames.Form;
            cosAnnotStreamStub[PDFNames.FormType] = new PDFCosNumber(1);

            PDFCosArray cosAnnotBBoxArray = new PDFCosArray();
            // This array holds the single name PDF and becomes the ProcSet of the resources.
            cosAnnotBBoxArray.Add(PDFNames.PDF);

            PDFCosDictionary cosAnnotResourcesDict = new PDFCosDictionary();
            cosAnnotResourcesDict[PDFNames.ProcSet] = cosAnnotBBoxArray;
            cosAnnotStreamStub[PDFNames.Resources] = cosAnnotResourcesDict;

            PDFStandardRectangle rect = this.ClearConnection;
            double width = rect.Width;
            double height = rect.Height;
            int rotate = this.Rotation;

            // For quarter-turn rotations the box is laid out in unrotated space, so width and
            // height swap; a 100 by 20 rectangle at rotation 90 gives a BBox of 0 0 20 100.
            if (rotate == 90 || rotate == -90 || rotate == 270 || rotate == -270)
            {
                width = rect.Height;
                height = rect.Width;
            }

            double[] annotBBox = new double[]{ 0, 0, width, height };
            cosAnnotStreamStub[PDFNames.BBox] = new PDFCosArray(annotBBox);

            // The Matrix comes from SelectionLoader.AddAddin, applied to the BBox and the
            // rotation, and is stored beside the BBox.
            double[] matrix = SelectionLoader.AddAddin(annotBBox, rotate);
            cosAnnotStreamStub[PDFNames.Matrix] = new PDFCosArray(matrix);

            cosAnnotStreamStub.InternalStream = new PDFBlockStream();

            // The width comes from BS when it is present, otherwise from the third element of the
            // Border array. With neither, or with a Border shorter than three elements, it stays 0
            // and no border is drawn.
            double borderWidth = 0;
            if (FindFunction[PDFNames.BS] != null)
            {
                borderWidth = this.BorderWidth;
            }
            else
            {
                PDFCosArray cosBorder = FindFunction[PDFNames.Border]
                    as PDFCosArray;
                if (cosBorder != null)
                {
                    if (cosBorder.Length >= 3)
                    {
                        borderWidth = cosBorder.GetElementAsNumber(2);
                    }
                }
            }

            int num;
            // A border needs both a color and a positive width. IncreaseDirectory fills
            // doubleBuffer from the color, and its result num is passed with the buffer to
            // GenerateContext.
            if (this.BorderColor != null && borderWidth > 0)
            {
                num = this.BorderColor.IncreaseDirectory(doubleBuffer, 0);
                AspectType.GenerateContext(cosAnnotStreamStub.InternalStream,
                    doubleBuffer, 0, num, true);
                AspectType.ResolvePartition(cosAnnotStreamStub.InternalStream, 
                    new double[] { borderWidth });
                AspectType.CloneServer(cosAnnotStreamStub.InternalStream, "w\n");

                // The rectangle is inset by half the width because a stroke is centered on its
                // path. With a 100 by 20 box and a width of 2, the path is 1 1 98 18, so the outer
                // edge of the stroke meets the box edges.
                AspectType.ResolvePartition(cosAnnotStreamStub.InternalStream,
                    new double[] { borderWidth / 2, borderWidth / 2, 
                        width - borderWidth, height - borderWidth });
                AspectType.CloneServer(cosAnnotStreamStub.InternalStream, "re S\n");
            }

            // Filtering runs after all content is written, and the Filter entry is set to
            // FlateDecode to match the stream returned by Filter.ConnectQueue.
            cosAnnotStreamStub.InternalStream = Filter.ConnectQueue(
                cosAnnotStreamStub.InternalStream as PDFBlockStream);
            cosAnnotStreamStub[PDFNames.Filter] = PDFNames.FlateDecode;

            PDFCosDictionary cosAnnotNormalDict = new PDFCosDictionary();
            cosAnnotNormalDict[PDFNames.N] = cosAnnotStreamStub;
            // AP holds only an N entry, so any other appearance states already there are dropped;
            // the appearance field is refreshed to wrap the same stream.
            FindFunction[PDFNames.AP] = cosAnnotNormalDict;
            appearance = new PDFAnnotationAppearance(cosAnnotStreamStub);
        }
    }
}
