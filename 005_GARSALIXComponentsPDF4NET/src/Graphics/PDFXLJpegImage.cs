/*
 * Builds a DCTDecode image from the caller's stream, with no copy of the bytes made here.
 * ReadImage wraps the stream in a DatabaseQueue that becomes the image dictionary and hooks
 * WriteImageData to its addressInitialized event. It then parses the header with FileList to fill
 * Decode, orientation, size, bit depth and color space, much as PDFJpegImage does.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFXLJpegImage : PDFImage
    {
        public PDFXLJpegImage(System.IO.Stream stream)
            : this(stream, false)
        {
        }

        public PDFXLJpegImage(System.IO.Stream stream, bool disposeStream)
        {
            // Null is rejected up front, before Position is read.
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            this.ReadImage(stream, disposeStream);
        }

        private void ReadImage(System.IO.Stream stream, bool disposeStream)
        {
            // Getting and setting Position, plus the parser's reads, require a seekable stream.
            // Parsing starts at this position rather than at 0, and the stream is returned here
            // afterwards.
            long startPosition = stream.Position;
            DatabaseQueue queueStream = new DatabaseQueue(stream, disposeStream);
            // The handler receives a stream, a QueueOptions and a length when the event fires.
            queueStream.addressInitialized += new ClientFactory(WriteImageData);
            ImageStream = queueStream;
            ImageStream[PDFNames.Subtype] = PDFNames.Image;
            ImageStream[PDFNames.Filter] = PDFNames.DCTDecode;
            FileList jpegDecoder = new FileList(stream);
            // The result is not checked, so invalid data does not throw here. A width or height of
            // 0 still throws in the setters below.
            jpegDecoder.OpenBookmark();
            // Rewinds to the starting point so the bytes the parser consumed are available again
            // when the data is written out.
            stream.Position = startPosition;
            int decodeMinValue = 0, decodeMaxValue = 1;

            // Same inversion rule as PDFJpegImage: with ReplaceAction set and four components,
            // each pair is 1 0 instead of 0 1.
            if (jpegDecoder.ReplaceAction)
            {
                if (jpegDecoder.UncheckAddin == 4)
                {
                    decodeMinValue = 1;
                    decodeMaxValue = 0;
                }
            }

            PDFCosArray decodeArray = new PDFCosArray();
            for (int i = 0; i < jpegDecoder.UncheckAddin; i++)
            {
                decodeArray.Add(new PDFCosNumber(decodeMinValue));
                decodeArray.Add(new PDFCosNumber(decodeMaxValue));
            }
            ImageStream[PDFNames.Decode] = decodeArray;
            Orientation = (PDFImageOrientation)jpegDecoder.DetachResource;
            Width = jpegDecoder.ExtractIcon;
            Height = jpegDecoder.AllocateBuilder;
            ImageStream[PDFNames.BitsPerComponent] = new PDFCosNumber(8);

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

        private void WriteImageData(System.IO.Stream stream, QueueOptions options, long length)
        {
            // The length is narrowed to int; in an unchecked context, a length above int.MaxValue
            // wraps to a negative value.
            options.BuildTextFile.EnableFunction(stream, options.ConnectQueue, (int)length, 0);
        }
    }
}
