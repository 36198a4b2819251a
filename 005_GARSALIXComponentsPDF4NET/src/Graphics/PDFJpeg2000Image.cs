/*
 * Embeds a JPEG 2000 file unchanged as a JPXDecode image. ReadImage copies the whole input into a
 * PDFBlockStream held by the base's image stream. It then reads width, height and component count
 * from that copy through ServerSettings, and writes Width, Height, BitsPerComponent 8 and a device
 * color space name into the dictionary. IsJpeg2000Image is the byte-signature probe used by
 * PDFImage.Load.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFJpeg2000Image : PDFImage
    {
        public PDFJpeg2000Image(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                this.ReadImage(stream);
            }
        }

        public PDFJpeg2000Image(Stream stream)
        {
            this.ReadImage(stream);
        }

        private void ReadImage(Stream stream)
        {
            // Copies in 64 KiB chunks until Read returns 0, so the caller's stream can be closed
            // afterwards. The base constructor's stream, with Subtype already set, is kept.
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
            // Rewinds the copy before header parsing, and rewinds it again afterwards so the
            // stored data starts at its first byte.
            ImageStream.InternalStream.Position = 0;
            ServerSettings jpxReader = new ServerSettings();
            // These are the values used when header parsing fails. Any exception from
            // GenerateContext is swallowed, leaving width and height at 0 and three components,
            // which maps to DeviceRGB.
            int width = 0, height = 0, components = 3;
            try
            {
                jpxReader.GenerateContext(ImageStream.InternalStream, out width, out height, out components);
            }
            catch
            {
            }
            ImageStream.InternalStream.Position = 0;

            ImageStream[PDFNames.Filter] = PDFNames.JPXDecode;
            // Written directly instead of through the Width and Height setters, so their zero-size
            // check does not apply here.
            ImageStream[PDFNames.Width] = new PDFCosNumber(width);
            ImageStream[PDFNames.Height] = new PDFCosNumber(height);
            ImageStream[PDFNames.BitsPerComponent] = new PDFCosNumber(8);

            // Component counts other than 1, 3 and 4 leave ColorSpace unset. In every case only
            // the dictionary entry is written, and the colorSpace field stays null.
            switch (components)
            {
                case 1:
                    ImageStream[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                    break;
                case 3:
                    ImageStream[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
                    break;
                case 4:
                    ImageStream[PDFNames.ColorSpace] = PDFNames.DeviceCMYK;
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

        internal static bool IsJpeg2000Image(Stream stream)
        {
            bool isJpeg2000 = false;
            // Compares against the total Length, not the bytes left after Position, and needs a
            // seekable stream. It seeks back 8 even if Read returned fewer bytes.
            if (stream.Length > 8)
            {
                byte[] buffer = new byte[8];
                stream.Read(buffer, 0, 8);
                stream.Seek(0 - 8, SeekOrigin.Current);
                // Bytes 4 to 7 must be j, P, then 2 or a space, then a space. Bytes 0 to 3 are not
                // checked.
                isJpeg2000 = (buffer[4] == 'j' && buffer[5] == 'P' && (buffer[6] == '2' || buffer[6] == ' ') && buffer[7] == ' ');
            }
            return isJpeg2000;
        }
    }
}
