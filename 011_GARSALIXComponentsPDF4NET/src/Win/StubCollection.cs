/*
 * Turns an image's encoded bytes into a stream of uncompressed pixel rows. The constructor reads
 * the color-space and height facts from the image dictionary once, and both ClearDatabase
 * overloads then use them; the stream-returning overload only supplies a fresh PDFBlockStream to
 * the other. Input held in a PDFBlockStream first has any bytes before its first 0xFF byte
 * dropped. Images that are not four-component go through System.Drawing unless the HideAssistant
 * flag or the call's argument asks otherwise, and everything else goes to AssemblyScope together
 * with the cached flag and height.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win {
    /// <summary>
    /// Decodes compressed image data into raw pixel rows
    /// </summary>
    internal class StubCollection {

        /// <summary>
        /// Create a new decoder for the given image dictionary
        /// </summary>
        internal StubCollection(PDFCosDictionary imageDictionary) {

            this.imageDictionary = imageDictionary;

            // With a null dictionary the color-space flag stays false and the height stays 0, so
            // the System.Drawing path remains available.
            if (this.imageDictionary != null) {

                this.imageDictionary.AllocateVector(AddinList.ToggleFile(1185), "");
                // Computed once here; ClearDatabase reads this cached flag rather than the
                // dictionary.
                isCmyk = IsCmykColorSpace(this.imageDictionary);
                imageHeight = this.imageDictionary.ExitDisk(PDFNames.Height, -1);
            }
        }

        // the dictionary of the image being decoded
        private PDFCosDictionary imageDictionary;

        /// <summary>
        /// Gets or sets whether the system image decoder must be skipped
        /// </summary>
        internal bool HideAssistant {
            get { return useCustomDecoder; }
            set { useCustomDecoder = value; }
        }

        // indicates if the image color space has four components
        private bool isCmyk;

        // the image height read from the dictionary
        private int imageHeight;

        // indicates if the system image decoder must be skipped
        private bool useCustomDecoder;


        /// <summary>
        /// Checks whether the image color space has four components
        /// </summary>
        private bool IsCmykColorSpace(PDFCosDictionary imageDictionary) {

            bool result = false;

            // The color space can be a single name or an array; the name form is tested first, and
            // the array form only when the entry is not a name.
            PDFCosName name = imageDictionary[PDFNames.ColorSpace] as PDFCosName;
            if (name != null) {

                // Compares against two encoded names from AddinList.ToggleFile; any other name
                // leaves the result false.
                result = name.Value == AddinList.ToggleFile(14089)
                    || name.Value == AddinList.ToggleFile(34033);
            }
            else {

                PDFCosArray array = imageDictionary[PDFNames.ColorSpace] as PDFCosArray;
                if (array != null) {
                    if (array.Length > 0) {

                        name = array[0] as PDFCosName;
                        if (name != null) {

                            // For the array form, the second element is read as a stream only when
                            // the first element equals this encoded name, and that stream's N
                            // entry compared with 4 decides the result.
                            if (name.Value == AddinList.ToggleFile(34049)) {

                                PDFCosStream profile = array[1] as PDFCosStream;
                                if (profile != null) {

                                    result = profile.ExitDisk(PDFNames.N, 0) == 4;
                                }
                            }
                        }
                    }
                }
            }

            // A missing entry or any other shape of color space yields false.
            return result;
        }

        /// <summary>
        /// Decodes the image data into a new stream
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal PDFStream ClearDatabase(Stream imageStream, bool writeToStrips, bool forceCustomDecoder) {

            // If decoding stops early because no 0xFF byte is found or System.Drawing rejects the
            // data, this stream is still returned, just empty.
            PDFBlockStream output = new PDFBlockStream();

            ClearDatabase(imageStream, output, writeToStrips, forceCustomDecoder);

            return output;
        }

        /// <summary>
        /// Decodes the image data into the given stream
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal void ClearDatabase(Stream imageStream, PDFStream output, bool writeToStrips,
            bool forceCustomDecoder) {

            PDFBlockStream blockStream = imageStream as PDFBlockStream;
            if (blockStream != null) {

                // Drops every byte before the first 0xFF; the loop also consumes the 0xFF itself,
                // so Position is stepped back by one below. Example: bytes 00 00 FF D8 give
                // skipped = 3 and Position 3, and the rewind to 2 makes the copy start at FF.
                int skipped = 0;
                int current = blockStream.Peek();
                while (current != 255) {
                    current = blockStream.ReadByte();
                    skipped++;

                    // Reaching the end of the stream without an 0xFF returns without writing
                    // anything to output.
                    if (current == -1) {
                        return;
                    }
                }

                // When the first byte is already 0xFF nothing was consumed, so the original stream
                // is used as is.
                if (skipped > 0) {

                    blockStream.Position = blockStream.Position - 1;
                    // The remainder is copied in 64 KB chunks into a fresh stream so that both
                    // decoders see the 0xFF at position 0.
                    byte[] buffer = new byte[65536];
                    PDFBlockStream copy = new PDFBlockStream();
                    for (int read = blockStream.Read(buffer, 0, buffer.Length); read > 0; ) {
                        copy.Write(buffer, 0, read);
                        read = blockStream.Read(buffer, 0, buffer.Length);
                    }

                    imageStream = copy;
                    imageStream.Position = 0;
                }
            }

            if (!this.isCmyk && !this.useCustomDecoder && !forceCustomDecoder) {
                Bitmap bitmap = null;
                try {
                    bitmap = new System.Drawing.Bitmap(imageStream);
                } catch {

                    // Any failure to load the data as a bitmap returns silently, leaving output
                    // unwritten.
                    return;
                }

                // Every format other than 8bpp indexed is treated as three bytes per pixel; the
                // 8bpp case copies palette indices through unchanged.
                int bytesPerPixel = bitmap.PixelFormat == PixelFormat.Format8bppIndexed ? 1 : 3;
                int width = bitmap.Width;
                int height = bitmap.Height;

                Rectangle rect = new Rectangle(0, 0, width, height);
                System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
                int stride = data.Stride;
                // The row buffer is a full stride long because LockBits rows can be padded, and
                // that padding is never written to output. Example: a 24bpp row of width 10 holds
                // 30 pixel bytes, padded to a stride of 32.
                byte[] row = new byte[stride];

                System.IntPtr scanLine = data.Scan0;
                if (bytesPerPixel == 3) {

                    if (writeToStrips) {

                        // output must be a PDFImageStream whose first strip already holds at least
                        // width * height * 3 bytes; pixels go straight into it and output.Write is
                        // not called.
                        byte[] strip = (output as PDFImageStream).Strips[0];

                        for (int line = 0; line < height; line++) {

                            System.Runtime.InteropServices.Marshal.Copy(scanLine, row, 0, row.Length);

                            for (int column = 0; column < width; column++) {

                                int offset = 3 * (line * width + column);

                                // Bytes are taken in reverse order, turning the blue-green-red
                                // layout of GDI+ into red-green-blue.
                                strip[offset] = row[bytesPerPixel * column + 2];
                                strip[offset + 1] = row[bytesPerPixel * column + 1];
                                strip[offset + 2] = row[bytesPerPixel * column];
                            }

                            // Advancing by stride rather than width * 3 skips each row's padding;
                            // ToInt64 keeps the pointer arithmetic valid in 64-bit processes.
                            scanLine = new System.IntPtr(scanLine.ToInt64() + stride);
                        }
                    }
                    else {

                        for (int line = 0; line < height; line++) {

                            System.Runtime.InteropServices.Marshal.Copy(scanLine, row, 0, row.Length);

                            for (int column = 0; column < width; column++) {

                                // Swaps the first and third byte in place for the same
                                // blue-green-red to red-green-blue conversion.
                                byte temp = row[bytesPerPixel * column];
                                row[bytesPerPixel * column] = row[bytesPerPixel * column + 2];
                                row[bytesPerPixel * column + 2] = temp;
                            }

                            // Only width * 3 bytes are written, so the stride's padding bytes are
                            // dropped.
                            output.Write(row, 0, width * bytesPerPixel);

                            scanLine = new System.IntPtr(scanLine.ToInt64() + stride);
                        }
                    }
                }
                else {

                    for (int line = 0; line < height; line++) {

                        // 8bpp rows are written unchanged: width bytes of palette indices per row,
                        // with no palette written.
                        System.Runtime.InteropServices.Marshal.Copy(scanLine, row, 0, stride);
                        output.Write(row, 0, width * bytesPerPixel);

                        scanLine = new System.IntPtr(scanLine.ToInt64() + stride);
                    }
                }

                bitmap.UnlockBits(data);
                bitmap.Dispose();
                return;
            }

            // Four-component images and any call with the custom decoder requested end up here,
            // using the stream as possibly re-based above.
            AssemblyScope decoder = new AssemblyScope(imageStream);

            // The cached color-space flag and height go to SaveTemplate; when it returns false,
            // output is truncated to zero length so none of its earlier content remains.
            if (decoder.SaveTemplate(this.isCmyk, this.imageHeight)) {

                decoder.ListWindow(output, writeToStrips);
            }
            else {

                output.SetLength(0);
            }
        }
    }
}
