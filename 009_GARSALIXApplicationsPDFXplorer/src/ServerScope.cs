using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    #region ServerScope class
    /// <summary>
    /// This class models a JPX stream and provides a mechanism for writing the stream to a file or another stream outside of
    /// the approved API for writing PDF streams.
    /// </summary>
    public class ServerScope : DialogStack
    {
        /// <summary>
        /// The decoded JPX file, created by ResolveToolbar.
        /// </summary>
        private BitmapResolver wrapperSet;

        /// <summary>
        /// The number of levels found in the JPX file.
        /// </summary>
        private int colorInitialized;

        /// <summary>
        /// Index of the currently selected level.
        /// </summary>
        private int childCaption;

        /// <summary>
        /// Creates a new JPX stream from a file.
        /// </summary>
        /// <param name="wrapperSet">The path of the relevant file</param>
        public ServerScope(string wrapperSet) : this(wrapperSet, FileStream.ProcessOutline(1411946))
        {

        }
        /// <summary>
        /// Creates a new JPX stream from a file and selects a level.
        /// </summary>
        /// <param name="wrapperSet">The path of the relevant file</param>
        /// <param name="colorInitialized">The index of the level to select</param>
        public ServerScope(string wrapperSet, int colorInitialized)
        {
            // The file is opened with FileShare.ReadWrite so a file that another program holds
            // open for writing can still be read; the stream is closed as soon as decoding
            // finishes, so nothing keeps the file open afterwards.
            using (System.IO.FileStream fileIn = new System.IO.FileStream(wrapperSet, System.IO.FileMode.Open,
                System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                ResolveToolbar(fileIn, colorInitialized);
            }
        }

        /// <summary>
        /// Creates a new JPX stream from a stream.
        /// </summary>
        /// <param name="wrapperSet">A stream that provides read access to the relevant file</param>
        public ServerScope(System.IO.Stream wrapperSet) : this(wrapperSet, FileStream.ProcessOutline(1411962))
        {

        }

        /// <summary>
        /// Creates a new JPX stream from a stream and selects a level.
        /// </summary>
        /// <param name="wrapperSet">A stream that provides read access to the relevant file</param>
        /// <param name="colorInitialized">The index of the level to select</param>
        public ServerScope(System.IO.Stream wrapperSet, int colorInitialized)
        {
            // The caller keeps ownership of the stream; this constructor neither closes it nor
            // rewinds it.
            ResolveToolbar(wrapperSet, colorInitialized);
        }

        /// <summary>
        /// Decodes the whole JPX stream and then selects a level. The order matters: the level
        /// count and the decoder must exist before OrderClient is assigned, because its setter
        /// indexes into the decoded level list.
        /// </summary>
        internal void ResolveToolbar(System.IO.Stream wrapperSet, int colorInitialized)
        {
            this.wrapperSet = new BitmapResolver();
            this.wrapperSet.ResolveControl(wrapperSet);
            this.colorInitialized = this.wrapperSet.ReplaceFunction.Count;
            // childCaption is reset before OrderClient is assigned. The setter does nothing when
            // the new value equals the current one, so if the requested level matched the stale
            // value, no image data would be loaded.
            childCaption = FileStream.ProcessOutline(1411890);
            OrderClient = colorInitialized;
        }

        /// <summary>
        /// Gets the number of levels found in the file.
        /// </summary>
        public int LoadDrive
        {
            get {
                return colorInitialized;
            }
        }

        /// <summary>
        /// Gets or sets the index describing which layer is currently selected
        /// </summary>
        public int OrderClient
        {
            get {
                return childCaption;
            }
            set {
                // Assigning the current index again is a no-op, so the image data is not decoded a
                // second time.
                if (value != childCaption)
                {
                    childCaption = value;

                    //Check it is a valid value
                    if (childCaption > wrapperSet.ReplaceFunction.Count - 1)
                    {
                        childCaption = wrapperSet.ReplaceFunction.Count - 1;
                    }
                    if (childCaption < 0)
                    {
                        childCaption = 0;
                    }

                    ConnectionSettings ls = wrapperSet.ReplaceFunction[childCaption];

                    int w = ls.DisableVector;
                    int h = ls.FindStore;

                    // A level with a zero width or height has no pixels, so it is refused before
                    // any image data is requested.
                    if (w * h == 0)
                    {
                        throw new TextFileSerializer(DeploymentProvider.FindCondition(405220));
                    }

                    //Get the image data for this resolution level
                    FormatConfig = ls.AttachControl(true);

                    //Load Bitmap
                    containerHandle = DatabaseEditor.ToggleCommand(FormatConfig[ActivitySite.uriDisposed]);
                }
            }
        }

        /// <summary>
        /// The width of the JPEG2000 image.
        /// </summary>
        public override int DetachEmulator
        {
            get {
                return FormatConfig.PublishAddin(DeploymentProvider.FindCondition(342383), FileStream.ProcessOutline(1411922));
            }
            set {
                // Zero and negative sizes are rejected. The value is stored as a double in the
                // image dictionary.
                if (value <= 0)
                {
                    throw new System.ArgumentOutOfRangeException(DeploymentProvider.FindCondition(14901), DeploymentProvider.FindCondition(405044));
                }
                FormatConfig[ActivitySite.messageHeader] = new SelectionService((double)value);
            }
        }

        /// <summary>
        /// The height of the JPEG2000 image.
        /// </summary>
        public override int AttachControl
        {
            get {
                return FormatConfig.PublishAddin(DeploymentProvider.FindCondition(342396), FileStream.ProcessOutline(1411934));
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
        /// Determines if the stream holds a JPX file.
        /// </summary>
        /// <param name="wrapperSet">stream thats postition we are to peek at.</param>
        /// <returns>true if the stream is a JPX stream, false otherwise</returns>
        internal static bool UpdateAction(System.IO.Stream wrapperSet)
        {
            // Peeks at the stream: the position is saved and restored, so the caller can hand the
            // same stream to a decoder afterwards. The stream must support seeking.
            long i = wrapperSet.Position;
            bool b = BitmapResolver.AddPage(wrapperSet);
            wrapperSet.Position = i;
            return b;
        }
    }
    #endregion
}
