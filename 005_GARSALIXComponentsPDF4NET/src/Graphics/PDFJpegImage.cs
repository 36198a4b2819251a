/*
 * Embeds a JPEG unchanged as a DCTDecode image. ReadImage gets the bytes into a PDFBlockStream,
 * reusing one that is passed in and otherwise copying the input. It then parses the header with
 * FileList and uses the results to write the Decode array, orientation, size, bit depth and color
 * space. IsJpegImage runs the same parser as a probe and restores the stream position.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFJpegImage : PDFImage
    {
        public PDFJpegImage(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                this.ReadImage(stream);
            }
        }

        public PDFJpegImage(Stream stream)
        {
            this.ReadImage(stream);
        }

        private void ReadImage(Stream stream)
        {
            // Starts from a fresh dictionary, so Subtype must be set again here. Anything set on
            // the base constructor's stream is discarded.
            ImageStream = new PDFCosStream();
            ImageStream[PDFNames.Subtype] = PDFNames.Image;
            PDFBlockStream blockStream = stream as PDFBlockStream;

            if (blockStream != null)
            {
                // A PDFBlockStream is used as is, without copying or rewinding. Parsing therefore
                // starts at its current Position, and the image shares that stream object with the
                // caller.
                ImageStream.InternalStream = blockStream;
            }
            else
            {
                // Any other stream is copied in 64 KiB chunks and rewound, which lets the
                // file-name constructor close its FileStream afterwards.
                byte[] buffer = new byte[65536];
                ImageStream.InternalStream = new PDFBlockStream();
                {
                    int bytesRead = stream.Read(buffer, 0, buffer.Length);
                    while (bytesRead > 0)
                    {
                        ImageStream.InternalStream.Write(buffer, 0, bytesRead);
                        bytesRead = stream.Read(buffer, 0, buffer.Length);
                    }
                }
                ImageStream.InternalStream.Position = 0;
            }
            ImageStream[PDFNames.Filter] = PDFNames.DCTDecode;
            FileList jpegDecoder = new FileList(ImageStream.InternalStream);
            // Invalid data throws JpegDecodeException before Decode, size or color space are
            // written.
            if (!jpegDecoder.OpenBookmark())
            {
                throw new JpegDecodeException("Invalid JPEG image");
            }
            int decodeMinValue = 0, decodeMaxValue = 1;
            // When ReplaceAction is true and UncheckAddin is 4, each component's range is
            // inverted. A value of 4 gives Decode [1 0 1 0 1 0 1 0], while 3 gives [0 1 0 1 0 1].
            if (jpegDecoder.ReplaceAction && jpegDecoder.UncheckAddin == 4)
            {
                decodeMinValue = 1;
                decodeMaxValue = 0;
            }
            PDFCosArray decodeArray = new PDFCosArray();
            for (int i = 0; i < jpegDecoder.UncheckAddin; i++)
            {
                decodeArray.Add(new PDFCosNumber(decodeMinValue));
                decodeArray.Add(new PDFCosNumber(decodeMaxValue));
            }
            ImageStream[PDFNames.Decode] = decodeArray;
            // Cast directly, so a value outside the enum still converts, and LogicalWidth then
            // falls back to Width.
            Orientation = (PDFImageOrientation)jpegDecoder.DetachResource;
            // These go through the validating setters, so a zero width or height from the header
            // throws ArgumentOutOfRangeException.
            Width = jpegDecoder.ExtractIcon;
            Height = jpegDecoder.AllocateBuilder;
            ImageStream[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            // Unlike the JPEG 2000 path, this goes through the ColorSpace property, so both the
            // field and the dictionary entry are set. Other component counts leave both unset.
            switch (jpegDecoder.UncheckAddin)
            {
                case 1:
                    ColorSpace = new PDFGrayColorSpace();
                    break;
                case 3:
                    ColorSpace = new PDFRgbColorSpace();
                    break;
                case 4:
                    ColorSpace = new PDFCmykColorSpace();
                    break;
            }
        }

        public override int Width
        {
            get
            {
                return ImageStream.RegisterWindow("/Width", 0);
            }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("Width", "Width cannot be less than or equal to zero.");
                }

                ImageStream[Core.PDFNames.Width] = new PDFCosNumber(value);
            }
        }

        public override int Height
        {
            get
            {
                return ImageStream.RegisterWindow("/Height", 0);
            }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("Height", "Height cannot be less than or equal to zero.");
                }

                ImageStream[Core.PDFNames.Height] = new PDFCosNumber(value);
            }
        }

        internal static bool IsJpegImage(Stream stream)
        {
            long position = stream.Position;
            // Position is restored after a normal return. An exception from OpenBookmark
            // propagates without the position being restored.
            FileList decoder = new FileList(stream);
            bool isJpeg = decoder.OpenBookmark();
            stream.Position = position;
            return isJpeg;
        }
    }
}
