/*
 * Turns a JBIG2 image stream into bytes in a PDFBlockStream. The constructor optionally prepares a
 * globals object from the JBIG2Globals stream in the decode parameters. PrintReference reads the
 * whole input, then builds a fresh object through ActivityTable chained to those globals and takes
 * the picture from TemplateSet. Finally it inverts every bit and writes the bytes to output, so
 * one instance serves several inputs with the same globals.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class Pciture
    {
        private BitmapSettings globals;

        internal Pciture(PDFCosDictionary decodeParms)
        {
            this.globals = null;

            if (decodeParms != null)
            {
                // check if the jbig2 image has global dictionary
                PDFCosStream jbig2Globals = decodeParms[PDFNames.JBIG2Globals] as PDFCosStream;
                // When decodeParms is null, has no JBIG2Globals entry, or that entry is not a
                // stream, globals stays null and each image is built without a globals object.
                if (jbig2Globals != null)
                {
                    // get globals data 
                    byte[] globalsData = (jbig2Globals.DecodedStream as PDFBlockStream).ViewBookmark();

                    // build decoding filter for globals stream
                    this.globals = ActivityTable.ExitWindow(ToolbarResolver.pathDisposed, null);
                    // The globals bytes are loaded once here, and every later PrintReference call
                    // passes this same object.
                    ActivityTable.CloneFile(this.globals, globalsData);
                }
            }
        }

        internal void PrintReference(Stream input, PDFBlockStream output)
        {
            // read all image bytes
            byte[] image = new byte[input.Length];
            int read = 0;
            while (read < image.Length)
            {
                int count = input.Read(image, read, image.Length - read);
                // Read may return fewer bytes than asked, so the loop continues until the buffer
                // is full or Read returns zero. In the zero case the tail stays zero. The buffer
                // is sized from input.Length, so the stream must report a length.
                if (count <= 0)
                {
                    break;
                }
                read += count;
            }

            // build image
            BitmapSettings refinment = ActivityTable.ExitWindow(ToolbarResolver.pathDisposed, this.globals);
            int retVal = ActivityTable.CloneFile(refinment, image);

            // create image picture
            int iref = TemplateSet.ConnectCommand(refinment);
            ActivatorEditor pci = TemplateSet.FreeDirectory(refinment);

            byte[] result = pci.fontEnabled;

            // invert bits of the image
            for (int i = 0; i < result.Length; i++)
            {
                // invert bits
                result[i] = (byte)(result[i] ^ 0xFF);
            }

            output.Write(result, 0, result.Length);
        }
    }
}
