using System;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class ProcessInvoker
    {
        /// <summary>
        /// Whether the image dictionary sends the data to the System.Drawing path (written from the
        /// constructor's call). Which entries decide it is in no file, so it throws.
        /// </summary>
        private static bool BuildFile(PdfDictionary dictionary)
        {
            throw new NotSupportedException("The DCT decoder's choice of path is in no file.");
        }
    }

    /// <summary>
    /// The fallback DCT decoding that ProcessInvoker.DeleteDomain starts when System.Drawing is not
    /// used (written from that caller). What the flag and the two numbers select, and where the
    /// pixels go in a layer buffer, are in no file, so both members throw.
    /// </summary>
    internal partial class JpegReader
    {
        internal bool FindDialog(bool flag, int first, int second)
        {
            throw new NotSupportedException("The fallback DCT decoding settings are in no file.");
        }

        internal void CheckDeployment(StreamBuffer output, bool toLayer)
        {
            throw new NotSupportedException("The fallback DCT decoding settings are in no file.");
        }
    }
}
