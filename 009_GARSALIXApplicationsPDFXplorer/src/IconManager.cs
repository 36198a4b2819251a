using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// This class models a BMP stream and provides a mechanism for writing the stream to a file or another stream
    /// outside of the approved API for writing PDF streams.
    /// </summary>
    public class IconManager : DialogStack
    {
        /// <summary>
        /// Creates a new BMP stream from a file.
        /// </summary>
        /// <param name="wrapperSet">The path of the relevant file</param>
        public IconManager(string wrapperSet)
        {
            // FileShare.ReadWrite lets a file that is still open elsewhere be read. The file is
            // released once its bytes have been copied into memory.
            using (System.IO.FileStream fileIn = new System.IO.FileStream(wrapperSet, System.IO.FileMode.Open,
                System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                ResolveToolbar(fileIn);
            }
        }

        /// <summary>
        /// Creates a new BMP stream from a stream (note this will only work for memory streams,
        /// it will not work for stream objects that do not support seek operations, as the BMP
        /// file format requires seek operations on the stream to be supported in order to read information
        /// from the file header.
        /// </summary>
        /// <param name="wrapperSet">A stream which provides read access to an BMP file.</param>
        public IconManager(System.IO.Stream wrapperSet)
        {
            ResolveToolbar(wrapperSet);
        }

        /// <summary>
        /// Copies the whole input into an in-memory buffer in 2048-byte chunks, then parses the
        /// header from that copy. Because of this, the caller's stream only needs to support Read
        /// from its current position.
        /// </summary>
        private void ResolveToolbar(System.IO.Stream wrapperSet)
        {
            byte[] fileData = new byte[2048];
            FormatConfig.DisposeProcess = new DiskContext();
            int i = wrapperSet.Read(fileData, 0, fileData.Length);
            while (i > 0)
            {
                FormatConfig.DisposeProcess.Write(fileData, 0, i);
                i = wrapperSet.Read(fileData, 0, fileData.Length);
            }
            // Rewinds the buffer so header parsing starts at its first byte.
            FormatConfig.DisposeProcess.Position = 0;

            //Parse File
            ActionDictionary rb = new ActionDictionary();
            int w = FileStream.ProcessOutline(1412114);
            int h = FileStream.ProcessOutline(1412118);
            int bpp = FileStream.ProcessOutline(1412122);
            // A header that cannot be parsed is ignored. The width, height and bits-per-pixel keep
            // the defaults assigned just above, so a bad file still produces an image object
            // instead of an exception.
            try
            {
                rb.DisconnectBookmark(FormatConfig.DisposeProcess, out w, out h, out bpp);
            }
            catch { }

            // Parsing moved the position, so the buffer is rewound again before the data is used
            // as the image stream.
            FormatConfig.DisposeProcess.Position = 0;

            FormatConfig[ActivitySite.lineID] = ActivitySite.containerToken;
            FormatConfig[ActivitySite.messageHeader] = new SelectionService(w);
            FormatConfig[ActivitySite.nodeInstance] = new SelectionService(h);
            FormatConfig[ActivitySite.managerInstance] = new SelectionService(FileStream.AllocateMenu(1412130));

            // Only the offsets 0, 2 and 3 set a colour space entry. Any other bits-per-pixel value
            // leaves that entry unset.
            switch (bpp - FileStream.ProcessOutline(1412138))
            {
                case 0:
                    FormatConfig[ActivitySite.uriDisposed] = ActivitySite.rootOutput;
                    break;
                case 2:
                    FormatConfig[ActivitySite.uriDisposed] = ActivitySite.captionHeader;
                    break;
                case 3:
                    FormatConfig[ActivitySite.uriDisposed] = ActivitySite.userDataHandle;
                    break;
            }
        }

        /// <summary>
        /// The width of the BMP image.
        /// </summary>
        public override int DetachEmulator
        {
            get {
                return FormatConfig.PublishAddin(DeploymentProvider.FindCondition(342383), FileStream.ProcessOutline(1412142));
            }
            set {
                if (value <= 0)
                {
                    throw new System.ArgumentOutOfRangeException(DeploymentProvider.FindCondition(14901), DeploymentProvider.FindCondition(405044));
                }
                FormatConfig[ActivitySite.messageHeader] = new SelectionService((double)value);
            }
        }

        /// <summary>
        /// The height of the BMP image.
        /// </summary>
        public override int AttachControl
        {
            get {
                return FormatConfig.PublishAddin(DeploymentProvider.FindCondition(342396), FileStream.ProcessOutline(1412154));
            }
            set {
                if (value <= 0)
                {
                    throw new System.ArgumentOutOfRangeException(DeploymentProvider.FindCondition(14912), DeploymentProvider.FindCondition(405131));
                }
                FormatConfig[ActivitySite.nodeInstance] = new SelectionService((double)value);
            }
        }

        /// <summary>
        /// Reads the contents of a file, to determine if it is a BMP file or not.
        /// </summary>
        /// <param name="wrapperSet">The input stream (that will be peekd at).</param>
        /// <returns>true if the stream is a BMP stream, or false otherwise.</returns>
        internal static bool IncreaseStub(System.IO.Stream wrapperSet)
        {
            bool retVal = false;
            // Streams of two bytes or fewer are never reported as BMP. Length is read before
            // anything else, so the stream must support seeking.
            if (wrapperSet.Length > 2)
            {
                byte[] twoBytes = new byte[2];
                int i = wrapperSet.Read(twoBytes, 0, 2);
                // Steps back over the two bytes just read, so the caller's position is unchanged
                // after the check.
                long j = wrapperSet.Seek(-2, System.IO.SeekOrigin.Current);
                retVal = (twoBytes[FileStream.ProcessOutline(1412194)] == FileStream.ProcessOutline(1412198)
                    && twoBytes[FileStream.ProcessOutline(1412202)] == FileStream.ProcessOutline(1412206)
                    && (twoBytes[FileStream.ProcessOutline(1412210)] == FileStream.ProcessOutline(1412214)
                        || twoBytes[FileStream.ProcessOutline(1412218)] == FileStream.ProcessOutline(1412222)))
                    ? twoBytes[FileStream.ProcessOutline(1412226)] == FileStream.ProcessOutline(1412230)
                    : FileStream.ProcessOutline(1412234) != 0;
            }
            return retVal;
        }

    }
}
