/*
 * Models a sound annotation as a COS dictionary whose /Sound entry is a separate stream, held in
 * valuesToken, which carries the audio bytes and their format entries. Both constructors make sure
 * that stream exists and has /Type /Sound, so the sampling-rate, channel, bit-depth, encoding and
 * payload properties can read and write it without null checks. The icon, colour and appearance
 * properties write to the annotation dictionary itself. The colour setters call ProcessStub after
 * each change, and Icon calls it for a recognised name. The public constructor fills in defaults
 * for a new annotation, while the internal one wraps a dictionary that already exists.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;
using System;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// This class represents a Sound annotation.
    /// This annotation represents a speaker icon.
    /// </summary>
    public class PDFSoundAnnotation : PDFMarkupAnnotation
    {
        /// <summary>
        /// Sound stream that the annotation dictionary holds under /Sound. The format properties
        /// write their entries here and SoundPayload replaces its data, so it must stay the same
        /// object that /Sound refers to.
        /// </summary>
        private PDFCosStream valuesToken;

        /// <summary>
        /// Creates a new instance of the PDFSoundAnnotation class.
        /// </summary>
        public PDFSoundAnnotation()
        {
            FindFunction[PDFNames.Subtype] = PDFNames.Sound;
            FindFunction[PDFNames.Name] = PDFNames.Note;
            // The default rectangle is 20 by 20 units, with its lower-left corner at the origin.
            FindFunction[PDFNames.Rect] = new PDFCosArray(new double[4] { 0.0, 0.0, 20.0, 20.0 });
            // A three-element array of zeros, which InteriorColor reads back as RGB black (0, 0,
            // 0).
            FindFunction[PDFNames.C] = new PDFCosArray(new double[3]);

            // The sound stream is created empty and linked into /Sound before any payload exists;
            // SoundPayload fills it later.
            valuesToken = new PDFCosStream();
            FindFunction[PDFNames.Sound] = valuesToken;
            valuesToken[PDFNames.Type] = PDFNames.Sound;
            annotationType = PDFAnnotationType.Sound;
            NoZoom = true;
            NoRotate = true;
            Print = true;
            ProcessStub();
        }

        internal PDFSoundAnnotation(PDFCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            annotationType = PDFAnnotationType.Sound;
            // A /Sound entry that is missing or is not a stream yields null here, and a fresh
            // empty stream replaces it so the sound properties always have a target.
            valuesToken = FindFunction[PDFNames.Sound] as PDFCosStream;
            if (valuesToken == null)
            {
                valuesToken = new PDFCosStream();
                FindFunction[PDFNames.Sound] = valuesToken;
            }
            // /Type is written in both branches, so a loaded stream that lacked it gains it.
            valuesToken[PDFNames.Type] = PDFNames.Sound;
        }

        /// <summary>
        /// Gets or sets the name of an icon that shall be used in displaying the annotation.
        /// </summary>
        /// <value>The icon name.</value>
        /// <exception cref="System.ArgumentNullException">Name</exception>
        public string Icon
        {
            get
            {
                // Reads /Name, drops the leading slash with Substring(1) and passes the rest
                // through DirectoryLoader.ClearEditor.
                return DirectoryLoader.ClearEditor(FindFunction.QuoteContext("/Name", "/").Substring(1));
            }
            set
            {
                // Both null and the empty string raise ArgumentNullException.
                if (value == null || value == "")
                {
                    throw new ArgumentNullException("Name");
                }
                // Assigning the name that is already set does nothing.
                if (value != Icon)
                {
                    // A name accepted by PDFTextAnnotationIcon.GenerateContext is stored unchanged
                    // and ProcessStub runs. Any other name is first passed through
                    // DirectoryLoader.ResolveDisk and stored without calling ProcessStub.
                    if (PDFTextAnnotationIcon.GenerateContext(value))
                    {
                        FindFunction[PDFNames.Name] = new PDFCosName("/" + value);
                        ProcessStub();
                        return;
                    }
                    FindFunction[PDFNames.Name] = new PDFCosName("/" + DirectoryLoader.ResolveDisk(value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the annotation's background color.
        /// </summary>
        /// <value>
        /// The annotation's background color.
        /// </value>
        public PDFColor InteriorColor
        {
            get
            {
                PDFColor result = null;
                // The colour is read from /C, the same entry the constructor fills.
                if (FindFunction[PDFNames.C] is PDFCosArray pDFCosArray)
                {
                    double[] array = pDFCosArray.AllocateBuilder();
                    // The array length picks the colour space: 1 is gray, 3 is RGB and 4 is CMYK.
                    // Any other length, including an empty array, returns null.
                    switch (array.Length)
                    {
                        case 1:
                            result = new PDFGrayColor(array[0]);
                            break;
                        case 3:
                            // RGB components in 0..1 are scaled to bytes and rounded to nearest:
                            // 0.5 gives 255*0.5+0.5 = 128, and 1.0 gives 255.5, which truncates to
                            // 255.
                            result = new PDFRgbColor((byte)(255.0 * array[0] + 0.5), (byte)(255.0 * array[1] + 0.5), (byte)(255.0 * array[2] + 0.5));
                            break;
                        case 4:
                            result = new PDFCmykColor(array[0], array[1], array[2], array[3]);
                            break;
                    }
                }
                return result;
            }
            set
            {
                if (value != null)
                {
                    // Only gray, RGB and CMYK are accepted, because the getter can only rebuild
                    // those three from the array length.
                    if (value.ColorSpace.Type != PDFColorSpaceType.Gray && value.ColorSpace.Type != PDFColorSpaceType.Rgb && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                    {
                        throw new ArgumentOutOfRangeException("InteriorColor", "InteriorColor must be Gray, RGB or CMYK.");
                    }
                    double[] values = value.InsertQueue;
                    FindFunction[PDFNames.C] = new PDFCosArray(values);
                }
                else
                {
                    // Null removes /C instead of throwing, so the getter then returns null.
                    FindFunction[PDFNames.C] = null;
                }
                ProcessStub();
            }
        }

        /// <summary>
        /// Gets or sets the annotation's outline color.
        /// </summary>
        /// <value>
        /// The annotation's outline color.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException">OutlineColor</exception>
        public PDFColor OutlineColor
        {
            get
            {
                // Black is returned when the entry is absent or its array length is not 1, 3 or 4.
                PDFColor result = new PDFRgbColor(0, 0, 0);
                // The outline colour is kept under the "/XFPDF:OC" key, apart from /C, which
                // InteriorColor uses.
                if (FindFunction["/XFPDF:OC"] is PDFCosArray pDFCosArray)
                {
                    double[] array = pDFCosArray.AllocateBuilder();
                    switch (array.Length)
                    {
                        case 1:
                            result = new PDFGrayColor(array[0]);
                            break;
                        case 3:
                            result = new PDFRgbColor((byte)(255.0 * array[0] + 0.5), (byte)(255.0 * array[1] + 0.5), (byte)(255.0 * array[2] + 0.5));
                            break;
                        case 4:
                            result = new PDFCmykColor(array[0], array[1], array[2], array[3]);
                            break;
                    }
                }
                return result;
            }
            set
            {
                if (value == null)
                {
                    // Unlike InteriorColor, null is rejected here rather than clearing the entry.
                    throw new ArgumentNullException("OutlineColor");
                }
                if (value.ColorSpace.Type != PDFColorSpaceType.Gray && value.ColorSpace.Type != PDFColorSpaceType.Rgb && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                {
                    throw new ArgumentOutOfRangeException("OutlineColor", "OutlineColor must be Gray, RGB or CMYK.");
                }
                double[] values = value.InsertQueue;
                FindFunction["/XFPDF:OC"] = new PDFCosArray(values);
                ProcessStub();
            }
        }

        /// <summary>
        /// Gets or sets the annotation's appearance.
        /// </summary>
        /// <value>The annotation's appearance.</value>
        public override PDFAnnotationAppearance NormalAppearance
        {
            get
            {
                return appearance;
            }
            set
            {
                // Assigning the same appearance object again does nothing.
                if (appearance != value)
                {
                    appearance = value;
                    if (appearance != null)
                    {
                        // The new appearance's content stream becomes the /N entry of a fresh /AP
                        // dictionary, which replaces any earlier one.
                        PDFCosDictionary pDFCosDictionary = new PDFCosDictionary
                        {
                            [PDFNames.N] = appearance.ContentStreamContainer
                        };
                        FindFunction[PDFNames.AP] = pDFCosDictionary;
                        // Marks the appearance as supplied from outside rather than standard.
                        isStandardAppearance = false;
                        PDFDisplayRectangle displayRectangle = DisplayRectangle;
                        if (displayRectangle != null)
                        {
                            // The display rectangle takes the appearance's size. /Rect is
                            // rewritten only when the annotation has a page, after
                            // NodeHelper.ResolvePartition converts the rectangle against that
                            // page.
                            displayRectangle.Width = appearance.Width;
                            displayRectangle.Height = appearance.Height;
                            if (page != null)
                            {
                                PDFStandardRectangle pDFStandardRectangle = NodeHelper.ResolvePartition(displayRectangle, page);
                                FindFunction[PDFNames.Rect] = pDFStandardRectangle.CloneServer;
                            }
                        }
                    }
                    else
                    {
                        // Setting null drops /AP entirely.
                        FindFunction[PDFNames.AP] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the sampling rate of the sound.
        /// </summary>
        public double SamplingRate
        {
            get
            {
                return valuesToken.ProcessStub("/R", 0.0);
            }
            set
            {
                // Zero is allowed here, unlike SoundChannels and BitsPerSample, which require at
                // least 1.
                if (value < 0.0)
                {
                    throw new ArgumentOutOfRangeException("SamplingRate", "SamplingRate cannot be less than zero.");
                }
                valuesToken[PDFNames.R] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets the number of channels of the sound.
        /// </summary>
        public int SoundChannels
        {
            get
            {
                return valuesToken.RegisterWindow("/C", 0);
            }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("SoundChannels", "SoundChannels cannot be less than 1.");
                }
                valuesToken[PDFNames.C] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets the number of bits per sample value.
        /// </summary>
        public int BitsPerSample
        {
            get
            {
                return valuesToken.RegisterWindow("/B", 0);
            }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("BitsPerSample", "BitsPerSample cannot be less than 1.");
                }
                valuesToken[PDFNames.B] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets the data encoding method for the sound.
        /// </summary>
        public PDFSoundAnnotationDataEncoding SoundEncoding
        {
            get
            {
                // A missing /E or any unrecognised name maps to Raw. Matching is case-sensitive,
                // so the stored name must be exactly "/muLaw".
                switch (valuesToken.QuoteContext("/E", ""))
                {
                    default:
                        return PDFSoundAnnotationDataEncoding.Raw;
                    case "/Signed":
                        return PDFSoundAnnotationDataEncoding.Signed;
                    case "/muLaw":
                        return PDFSoundAnnotationDataEncoding.MuLaw;
                    case "/ALaw":
                        return PDFSoundAnnotationDataEncoding.ALaw;
                }
            }
            set
            {
                // Raw, and any enum value not listed below, is written as "/Raw".
                string text = "/Raw";
                switch (value)
                {
                    case PDFSoundAnnotationDataEncoding.ALaw:
                        text = "/ALaw";
                        break;
                    case PDFSoundAnnotationDataEncoding.Signed:
                        text = "/Signed";
                        break;
                    case PDFSoundAnnotationDataEncoding.MuLaw:
                        text = "/muLaw";
                        break;
                }
                valuesToken[PDFNames.E] = new PDFCosName(text);
            }
        }

        /// <summary>
        /// Gets or sets the sound payload.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">SoundPayload</exception>
        public byte[] SoundPayload
        {
            get
            {
                // Reads through DecodedStream, so the bytes come back with the stream's /Filter
                // undone.
                return (valuesToken.DecodedStream as PDFBlockStream).ToArray();
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("SoundPayload", "SoundPayload cannot be null.");
                }
                // The bytes are wrapped in a MemoryStream and passed through Filter.ConnectQueue.
                // /Filter is set to /FlateDecode so the stored data is read back through Flate
                // decoding, and the MemoryStream is disposed once the filtered stream exists.
                MemoryStream stream = new MemoryStream(value);
                valuesToken.InternalStream = Filter.ConnectQueue(stream);
                valuesToken[PDFNames.Filter] = PDFNames.FlateDecode;
                stream.Dispose();
                stream = null;
            }
        }
    }
}
