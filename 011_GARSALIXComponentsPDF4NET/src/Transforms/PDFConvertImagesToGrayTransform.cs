/*
 * Rewrites the image XObjects a page draws into single-channel gray copies, replacing each one in
 * the page's resource dictionary under the same name. TransformOperator reacts only to
 * image-drawing operators, finds the referenced stream through the content stream container's
 * resources, decodes it with PDFImageDecoder.ShowPane and hands it to ConvertToGray. ConvertToGray
 * then dispatches on the colour space type to an RGB, indexed or generic converter, or a plain
 * relabel for CalGray. All converters use the same luminance weights 0.21/0.72/0.07 with +0.5
 * rounding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Transforms
{
    /// <summary>
    /// Converts all images from the current page to grayscale.
    /// </summary>
    public class PDFConvertImagesToGrayTransform : PDFPageTransform
    {
        /// <summary>
        /// Creates new <see cref="PDFConvertImagesToGrayTransform"/> instance.
        /// </summary>
        public PDFConvertImagesToGrayTransform(): base()
        {

        }

        /// <summary>
        /// Transforms the image to grayscale.
        /// </summary>
        /// <param name="input">The operator that should be transformed.</param>
        /// <param name="output">The list of transformed operators.</param>
        protected override void TransformOperator(PDFContentStreamOperator input, List<PDFContentStreamOperator> output)
        {
            PDFDisplayImageXObjectOperator op = input as PDFDisplayImageXObjectOperator;
            if (op != null)
            {
                // Each link of the chain (Resources, then XObject, then the named stream) is
                // checked for null, and any missing link leaves the resources untouched.
                PDFCosDictionary resources = Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
                if (resources != null)
                {
                    PDFCosDictionary xobject = resources[PDFNames.XObject] as PDFCosDictionary;
                    if (xobject != null)
                    {
                        PDFCosStream image = xobject[op.ImageID] as PDFCosStream;
                        if (image != null)
                        {
                            // The empty default means a missing entry yields "", which the next
                            // test uses to skip the image.
                            string subtype = image.UpdateDevice(TreeNodeStack.SortEmulator(1185), "");
                            if (subtype != "")
                            {
                                // Images whose entry equals this one value are left as they are.
                                if (subtype != TreeNodeStack.SortEmulator(14006))
                                {
                                    PDFVisualImage pi = PDFImageDecoder.ShowPane(image);

                                    PDFCosStream gi = ConvertToGray(pi);
                                    // The resource entry is replaced in place, so every later draw
                                    // of the same name on this page sees the gray stream.
                                    xobject[op.ImageID] = gi;
                                }
                            }
                        }
                    }
                }
            }

            // Every operator, image or not, is passed through unchanged; only the resources it
            // points to change.
            output.Add(input);
        }

        private PDFCosStream ConvertToGray(PDFVisualImage visualImage)
        {
            PDFCosStream image = null;

            if (visualImage.ColorSpace.Type == PDFColorSpaceType.Rgb || visualImage.ColorSpace.Type == PDFColorSpaceType.CalRgb)
            {
                image = ConvertRgbToGray(visualImage);
            }
            else if (visualImage.ColorSpace.Type == PDFColorSpaceType.CalGray)
            {
                // CalGray data is already one gray component per pixel, so the samples are copied
                // and only the dictionary is relabelled DeviceGray.
                image = new PDFCosStream(visualImage.CosStream.ListMemory);
                image[PDFNames.Filter] = PDFNames.FlateDecode;
                image[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                image.InternalStream = Filter.UncheckAspect(visualImage.ImageStream);
            }
            else if (visualImage.ColorSpace.Type == PDFColorSpaceType.Indexed)
            {
                image = ConvertIndexedToGray(visualImage);
            }
            else
            {
                image = ConvertOtherToGray(visualImage);
            }

            return image;
        }

        private PDFCosStream ConvertRgbToGray(PDFVisualImage visualImage)
        {
            PDFBlockStream ms = new PDFBlockStream();

            if (visualImage.BitsPerComponent == 8)
            {
                byte[] buf = new byte[3];
                // Reads whole RGB triplets; a trailing partial triplet ends the loop and is
                // dropped.
                while (visualImage.ImageStream.Read(buf, 0, 3) == 3)
                {
                    // The weights sum to 1.0, so white (255,255,255) gives 255.5, cast to 255, and
                    // pure red (255,0,0) gives 53.55 + 0.5, cast to 54.
                    byte R = (byte)(0.21 * buf[0] + 0.72 * buf[1] + 0.07 * buf[2] + 0.5);
                    ms.WriteByte(R);
                }
            }
            else if (visualImage.BitsPerComponent == 4)
            {
                // With 4-bit samples one pixel takes 12 bits, so two pixels share three bytes: the
                // first pixel reads two bytes and keeps the second in bb, and the next pixel reads
                // one more.
                bool f = true;
                byte bb = 0;
                byte R0 = 0;
                byte G0 = 0;
                byte B0 = 0;
                for (int Row = 0; Row < visualImage.Height; Row++)
                {
                    // Resetting the toggle per row makes each row start on a byte boundary; a
                    // 3-pixel row consumes 2 + 1 + 2 = 5 bytes.
                    f = true;
                    for (int Width = 0; Width < visualImage.Width; Width++)
                    {
                        if (f)
                        {
                            byte a = (byte)visualImage.ImageStream.ReadByte();
                            bb = (byte)visualImage.ImageStream.ReadByte();
                            R0 = (byte)(a | 0x0F);
                            G0 = (byte)(a << 4 | 0x0F);
                            B0 = (byte)(bb | 0x0F);
                        }
                        else
                        {
                            byte a = (byte)visualImage.ImageStream.ReadByte();
                            R0 = (byte)(bb << 4 | 0x0F);
                            G0 = (byte)(a | 0x0F);
                            B0 = (byte)(a << 4 | 0x0F);
                        }

                        byte R = (byte)(0.21 * R0 + 0.72 * G0 + 0.07 * B0 + 0.5);
                        ms.WriteByte(R);
                        f = !f;
                    }
                }
            }
            ms.Position = 0;

            // BitsPerComponent is forced to 8 because both branches write one output byte per
            // pixel, whatever the input depth.
            return new PDFCosStream(visualImage.CosStream.ListMemory)
            {
                [PDFNames.Filter] = PDFNames.FlateDecode,
                [PDFNames.ColorSpace] = PDFNames.DeviceGray,
                [PDFNames.BitsPerComponent] = new PDFCosNumber(8),
                InternalStream = Filter.UncheckAspect(ms)
            };
        }

        /// <summary>
        /// Only the palette is converted; the index samples are reused as they are, so every index
        /// still selects the same entry, now holding a gray value.
        /// </summary>
        private PDFCosStream ConvertIndexedToGray(PDFVisualImage visualImage)
        {
            (visualImage.ColorSpace as PDFIndexedColorSpace).Init();
            byte[] rgb = (visualImage.ColorSpace as PDFIndexedColorSpace).RgbColorTable;

            // One gray byte per RGB palette entry, e.g. a 6-byte table gives two gray entries.
            byte[] buf = new byte[rgb.Length / 3];
            for (int num = 0; num < buf.Length; num++)
            {
                buf[num] = (byte)(0.21 * rgb[3 * num] + 0.72 * rgb[3 * num + 1] + 0.07 * rgb[3 * num + 2] + 0.5);
            }

            // The new indexed space has a gray base and the converted table, and its
            // ReplaceBuilder value becomes the stream's ColorSpace entry.
            PDFIndexedColorSpace cs = new PDFIndexedColorSpace();
            cs.BaseColorSpace = new PDFGrayColorSpace();
            cs.ColorCount = buf.Length;
            cs.ColorTable = buf;

            return new PDFCosStream(visualImage.CosStream.ListMemory)
            {
                [PDFNames.Filter] = PDFNames.FlateDecode,
                [PDFNames.ColorSpace] = cs.ReplaceBuilder,
                InternalStream = Filter.UncheckAspect(visualImage.ImageStream)
            };
        }

        /// <summary>
        /// Scratch buffer of this transform: it must hold componentCount bytes and at least three
        /// RGB bytes.
        /// </summary>
        private byte[] workBuffer = new byte[64];
        /// <summary>
        /// Handles any other colour space by converting each 8-bit pixel to RGB through the space's
        /// own ConvertToRgb and then to gray; only 8-bit samples are converted here.
        /// </summary>
        private PDFCosStream ConvertOtherToGray(PDFVisualImage visualImage)
        {
            PDFBlockStream ms = new PDFBlockStream();

            int componentCount = visualImage.ColorSpace.ColorComponentCount;
            if (visualImage.BitsPerComponent == 8)
            {
                double[] comps = new double[ componentCount];
                // The same buffer holds the raw components read from the stream and afterwards the
                // RGB result written by ConvertToRgb.
                while (visualImage.ImageStream.Read(workBuffer, 0, componentCount) == componentCount)
                {
                    for (int i = 0; i < componentCount; i++)
                    {
                        // Components are scaled to 0..1 before conversion, e.g. a byte of 255
                        // becomes 1.0.
                        comps[i] = workBuffer[i] / 255.0;
                    }

                    // The RGB result overwrites the first three bytes of workBuffer, and the next
                    // Read refills it with raw components.
                    visualImage.ColorSpace.ConvertToRgb(comps, 0, workBuffer, 0);
                    byte R = (byte)(0.21 * workBuffer[0] + 0.72 * workBuffer[1] + 0.07 * workBuffer[2] + 0.5);
                    ms.WriteByte(R);
                }
            }
            ms.Position = 0;

            return new PDFCosStream(visualImage.CosStream.ListMemory)
            {
                [PDFNames.Filter] = PDFNames.FlateDecode,
                [PDFNames.ColorSpace] = PDFNames.DeviceGray,
                [PDFNames.BitsPerComponent] = new PDFCosNumber(8),
                InternalStream = Filter.UncheckAspect(ms)
            };
        }
    }
}
