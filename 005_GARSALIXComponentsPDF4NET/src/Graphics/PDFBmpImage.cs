/*
 * Builds a PDF image from BMP data. ReadImage hands the stream to an OutlineInfo decoder, takes
 * the PDFCosStream it returns as the image dictionary, and derives the color space from that
 * dictionary's ColorSpace entry. IsBmpImage is the signature probe PDFImage.Load uses before
 * choosing this class.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFBmpImage : PDFImage
    {
        public PDFBmpImage(Stream stream)
        {
            this.ReadImage(stream);
        }

        public PDFBmpImage(string fileName)
        {
            // The file is closed when the using block ends, which is right after ReadImage
            // returns.
            using (FileStream stream = File.OpenRead(fileName))
            {
                this.ReadImage(stream);
            }
        }

        internal void ReadImage(Stream stream)
        {
            OutlineInfo decoder = new OutlineInfo();
            // ClearEditor receives the input first. UncheckForm then yields the PDFCosStream that
            // replaces the base constructor's stream, so any entries set on the old stream are
            // dropped.
            decoder.ClearEditor(stream);
            ImageStream = decoder.UncheckForm();
            // Reads the ColorSpace entry from the newly assigned stream, so this line has to come
            // after the assignment above.
            colorSpace = PDFColorSpace.CreateFromCosColorSpace(ImageStream[Core.PDFNames.ColorSpace]);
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

        internal static bool IsBmpImage(Stream stream)
        {
            byte[] buffer = new byte[2];
            int bytesRead = stream.Read(buffer, 0, 2);
            // Seeks back by the number of bytes actually read rather than by 2, so a 1-byte or
            // empty stream is left where it was. The stream must support seeking.
            stream.Seek(-bytesRead, SeekOrigin.Current);
            // Both bytes must have been read, and they must be the ASCII letters B and M.
            return (bytesRead == 2 && buffer[0] == 'B' && buffer[1] == 'M');
        }
    }
}
