/*
 * Reads JPEG 2000 data through BitMiracle.Jpeg2k and turns it into an interleaved byte buffer in a
 * PDFImageStream. DisconnectAssistant only opens the image to report its size and raw component
 * count, while RemoveWindow decodes the pixels. The two-argument RemoveWindow makes a placeholder
 * stream and hands it to the overload that fills a caller-supplied stream. Both entry points set
 * the library license before opening an image. Width and height travel by ref, so the caller's
 * known size decides whether the target's strips are rebuilt, and the caller gets the decoded size
 * back.
 */
using System;
using System.IO;
using System.Linq;

using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Decodes JPEG 2000 images.
    /// </summary>
    internal class PcitureFactory
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PcitureFactory"/> class.
        /// </summary>
        public PcitureFactory()
        {
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Reads the size and the number of components of the image.
        /// </summary>
        /// <param name="input">Input stream.</param>
        /// <param name="width">Width of image.</param>
        /// <param name="height">Height of image.</param>
        /// <param name="components">Number of components.</param>
        internal void DisconnectAssistant(Stream input, out int width, out int height, out int components)
        {
            // The license is set from values returned by TextFileType.RemoveWindow, and this
            // happens before the J2kImage is constructed.
            BitMiracle.Jpeg2k.LicenseManager.SetLicense(TextFileType.RemoveWindow(461492),
            TextFileType.RemoveWindow(461551));

            using (BitMiracle.Jpeg2k.J2kImage j2ki =
                new BitMiracle.Jpeg2k.J2kImage(input))
            {
                BitMiracle.Jpeg2k.J2kDecodingOptions options = new BitMiracle.Jpeg2k.J2kDecodingOptions();
                options.UpsampleComponents = true;

                width = j2ki.Width;
                height = j2ki.Height;
                // This is the raw count, so an alpha or other extra channel is included here even
                // though RemoveWindow may drop it.
                components = j2ki.ComponentsInfo.Count;
            }
        }

        /// <summary>
        /// Decodes input image.
        /// </summary>
        /// <param name="input">Input stream.</param>
        /// <param name="removeExtraChannel">If true the extra channel is removed.</param>
        /// <param name="width">Width of image.</param>
        /// <param name="height">Height of image.</param>
        /// <returns>Image stream.</returns>
        internal PDFImageStream RemoveWindow(Stream input, bool removeExtraChannel, ref int width, ref int height)
        {
            // The 1x1 placeholder is resized by the overload whenever the caller's width and
            // height differ from the image or the stream is empty.
            PDFImageStream stream = new PDFImageStream(1, 1);
            this.RemoveWindow(input, stream, removeExtraChannel, ref width, ref height);
            return stream;
        }

        /// <summary>
        /// Decodes input image.
        /// </summary>
        /// <param name="input">Input stream.</param>
        /// <param name="image">Image stream where output is written.</param>
        /// <param name="removeExtraChannel">If true the extra channel is removed.</param>
        /// <param name="width">Width of image.</param>
        /// <param name="height">Height of image.</param>
        internal void RemoveWindow(Stream input, PDFImageStream image, bool removeExtraChannel, ref int width, ref int height)
        {
            BitMiracle.Jpeg2k.LicenseManager.SetLicense(TextFileType.RemoveWindow(461594),
            TextFileType.RemoveWindow(461551));

            BitMiracle.Jpeg2k.J2kOpenOptions oopt = new BitMiracle.Jpeg2k.J2kOpenOptions();
            // Embedded colour information is ignored, so the pixels are copied as the codestream's
            // own components.
            oopt.IgnoreColorInformation = true;

            using (BitMiracle.Jpeg2k.J2kImage j2ki =
                new BitMiracle.Jpeg2k.J2kImage(input, oopt))
            {
                // Upsample all components before reading the pixels.
                BitMiracle.Jpeg2k.J2kDecodingOptions options =
                    new BitMiracle.Jpeg2k.J2kDecodingOptions();
                options.UpsampleComponents = true;

                // Dropping an extra channel only lowers this count, and the trailing component is
                // never copied. For example, an sRGB image with 4 components and
                // removeExtraChannel set ends up with 3 bytes per pixel.
                int comps = j2ki.ComponentsInfo.Count;
                BitMiracle.Jpeg2k.J2kColorSpace space = j2ki.ColorSpace;

                // Colour spaces without a case, and the listed ones with any other component
                // count, keep every component.
                switch (space)
                {
                    case BitMiracle.Jpeg2k.J2kColorSpace.Srgb:
                        if (comps == 4 && removeExtraChannel)
                        {
                            comps = 3;
                        }
                        break;

                    case BitMiracle.Jpeg2k.J2kColorSpace.Cmyk:
                        if (comps == 5 && removeExtraChannel)
                        {
                            comps = 4;
                        }
                        break;

                    case BitMiracle.Jpeg2k.J2kColorSpace.Gray:
                        if (comps == 2 && removeExtraChannel)
                        {
                            comps = 1;
                        }
                        break;
                }

                // A fresh PDFImageStream is built only to borrow its strips, sized to rows of
                // width*comps bytes. For example, a 100x50 image with 3 kept components gets
                // 300-byte rows and 50 of them.
                if (width != j2ki.Width ||
                    height != j2ki.Height || image.Length == 0)
                {
                    width = j2ki.Width;
                    height = j2ki.Height;
                    PDFImageStream imageStream = new PDFImageStream(
                        width * comps, height);
                    image.SetStrips(width * comps, height, imageStream.Strips);
                }

                try
                {
                    // The decode reads the components selected above. pixels has one entry per
                    // kept component, and component 0 sets the number of samples.
                    BitMiracle.Jpeg2k.J2kImageData data = j2ki.Decode(options);
                    BitMiracle.Jpeg2k.J2kPixels[] pixels =
                        new BitMiracle.Jpeg2k.J2kPixels[comps];

                    int i;
                    for (i = 0; i < pixels.Length; i++)
                    {
                        pixels[i] = data.Components[i].GetPixels();
                    }

                    int pixelCount = pixels[0].Count;
                    byte[] strip = image.Strips[0];
                    int position = 0;

                    // Samples are interleaved per pixel, so with three components the bytes run
                    // c0,c1,c2,c0,c1,c2. They are written one after another into the first strip.
                    for (int cellIndex = 0; cellIndex < pixelCount; ++cellIndex)
                    {
                        for (i = 0; i < pixels.Length; ++i, ++position)
                        {
                            // Each sample is narrowed to a byte by this cast.
                            strip[position] = (byte)pixels[i][cellIndex];
                        }
                    }
                }
                catch
                {
                    throw;
                }

                // The length is checked against the image's full component count, not comps, and
                // can only grow. For a 100x50 image with 4 components, it becomes at least 20000.
                if (image.Length < width * height *
                    j2ki.ComponentsInfo.Count)
                {
                    image.SetLength(width * height *
                        j2ki.ComponentsInfo.Count);
                }

                // The stream is rewound so the caller can read the pixels from the start.
                image.Position = 0;
            }
        }

        #endregion
    }
}
