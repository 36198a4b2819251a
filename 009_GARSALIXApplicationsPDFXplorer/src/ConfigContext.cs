namespace GARSALIX.Applications.PDFXplorer
{
    using System.ComponentModel;

    /// <exclude/>
    [
    EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class ConfigContext
    {
        /// <summary>
        /// Indicates whether samples are written as four-byte pixels with an 
        /// opacity byte rather than as single samples.
        /// </summary>
        protected bool uriSet;

        /// <summary>
        /// The image whose samples are read.
        /// </summary>
        protected global::GARSALIX.Applications.PDFXplorer.DriveLayout urlCollection;


        /// <summary>
        /// Assigns the argument to urlCollection
        /// </summary>
        protected ConfigContext(
                global::GARSALIX.Applications.PDFXplorer.DriveLayout keywordsID)
        {
            urlCollection = keywordsID;
            uriSet = 0 != 0;
        }

        /// <summary>
        /// Indicates whether samples are written as four-byte pixels 
        /// </summary>
        internal bool LoadOutline
        {
            get
            {
                return uriSet;
            }
        }

        /// <summary>
        /// Gets or sets the image rendering path
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Never)]
        public global::GARSALIX.Applications.PDFXplorer.DriveLayout ToggleBitmap
        {
            get
            {
                return urlCollection;
            }
            set
            {
                urlCollection = value;
            }
        }

        /// <summary>
        /// Writes raster data for the given pixel set
        /// </summary>
        /// <param name="keywordsID">pixel buffer index for the MCU x-position</param> 
        /// <param name="windowAvailable">pixel buffer index for the y-position of the MCU</param> 
        /// <param name="firstCategory">array of bytes in component buffer to be sorted</param> 
        /// <param name="lastHandler">index into line buffer for the current input line</param> 
        internal virtual void DeleteDomain(
                int keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler)
        {
            // Subclasses that write single pixels must override this.
            throw new global::System.NotImplementedException();
        }


        /// <summary>
        /// Writes raster data for the given pixel set 
        /// </summary>
        /// <param name="keywordsID">pixel buffer index for the MCU x-position</param> 
        /// <param name="windowAvailable">pixel buffer index for the y-position of the MCU</param> 
        /// <param name="firstCategory">the# of pixels to set in the component buffer</param> 
        /// <param name="lastHandler">array to which pixel data will be added</param> 
        /// <param name="previousLock">offset into component array where data will be stored </param> 
        internal virtual void DeployEditor(int keywordsID, 
                        int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock)
        {
            // Subclasses that write runs of pixels must override this.
            throw new global::System.NotImplementedException();
        }


        /// <summary>
        /// Writes the raster data of the pixel with the given index 
        /// </summary>
        /// <param name="keywordsID">index of the pixel in the image</param> 
        /// <param name="windowAvailable">array to which pixel data will be added</param> 
        /// <param name="firstCategory">offset into the array where data will be stored</param> 
        internal void IncreaseXmlFile(int keywordsID, byte[] windowAvailable, int firstCategory)
        {
            // Splits a linear pixel index into column and row; with width 100, index 250 gives
            // column 50, row 2. IncreaseForm must not be 0.
            int a = keywordsID % urlCollection.IncreaseForm;
            int b = keywordsID / urlCollection.IncreaseForm;
            DeleteDomain(a, b, windowAvailable, firstCategory);
        }


        /// <summary>
        /// Returns an IndexTable object whose indexing method matches the 
        /// given encoding method.
        /// </summary>
        internal static global::GARSALIX.Applications.PDFXplorer.ConfigContext OpenNetwork(global::GARSALIX.Applications.PDFXplorer.DriveLayout keywordsID, bool windowAvailable)
        {
            // Picks the reader from the colour space type; indexed spaces are resolved by their
            // base space and, for automatic ones, by the component count 1, 3 or 4.
            global::GARSALIX.Applications.PDFXplorer.ConfigContext a = null;

            global::GARSALIX.Applications.PDFXplorer.StoreStream b = global::GARSALIX.Applications.PDFXplorer.StoreStream.VerifySettings;

            if (keywordsID.DeleteEditor != null)
            {
                b = keywordsID.DeleteEditor.ExitDevice;
                if (b == global::GARSALIX.Applications.PDFXplorer.StoreStream.UnsetCertificate)
                {
                    // The as cast yields null if DeleteEditor is not a ToolboxResolver, and the
                    // next line then throws.
                    global::GARSALIX.Applications.PDFXplorer.ToolboxResolver c = keywordsID.DeleteEditor as global::GARSALIX.Applications.PDFXplorer.ToolboxResolver;
                    b = c.ToggleMenu.ExitDevice;
                    if (b == global::GARSALIX.Applications.PDFXplorer.StoreStream.AutomaticCertStore)
                    {
                        int d = c.AttachProcess;
                        switch (d)
                        {
                            case 1:
                                b = global::GARSALIX.Applications.PDFXplorer.StoreStream.ConfigurationStack;
                                break;

                            case 3:
                                b = global::GARSALIX.Applications.PDFXplorer.StoreStream.UsingTrustedList;
                                break;

                            case 4:
                                b = global::GARSALIX.Applications.PDFXplorer.StoreStream.BuiltInOnlyCertStore;
                                break;
                        }
                    }
                }
            }

            switch (b)
            {
                case global::GARSALIX.Applications.PDFXplorer.StoreStream.NullObject:
                case global::GARSALIX.Applications.PDFXplorer.StoreStream.trustCertStore:
                    a = new global::GARSALIX.Applications.PDFXplorer.TemplateQueue(keywordsID);
                    break;
                case global::GARSALIX.Applications.PDFXplorer.StoreStream.NullArray:
                    a = new global::GARSALIX.Applications.PDFXplorer.TreeNodeProvider(keywordsID);
                    break;

                case global::GARSALIX.Applications.PDFXplorer.StoreStream.Unauthenticated:
                case global::GARSALIX.Applications.PDFXplorer.StoreStream.MaxIterations:
                    a = new global::GARSALIX.Applications.PDFXplorer.MemoryTree(keywordsID, windowAvailable);
                    break;
                case global::GARSALIX.Applications.PDFXplorer.StoreStream.InvalidAccessOp:
                    a = new global::GARSALIX.Applications.PDFXplorer.BuilderHelper(keywordsID);
                    break;
                case global::GARSALIX.Applications.PDFXplorer.StoreStream.SecurityEnvironment:
                    a = new global::GARSALIX.Applications.PDFXplorer.SymbolStack(keywordsID);
                    break;
                case global::GARSALIX.Applications.PDFXplorer.StoreStream.NullDateEnvironment:
                    a = new global::GARSALIX.Applications.PDFXplorer.ContextService(keywordsID);
                    break;
                // This type leaves a null, so the assignment below throws NullReferenceException.
                case global::GARSALIX.Applications.PDFXplorer.StoreStream.NullOtherElement:
                    break;
                case global::GARSALIX.Applications.PDFXplorer.StoreStream.BadProcessedEnvironmentContext:
                    a = new global::GARSALIX.Applications.PDFXplorer.TemplateQueue(keywordsID);
                    break;
                default:
                    throw new global::System.NotImplementedException(global::GARSALIX.Applications.PDFXplorer.LineManager.ExtractControl(350956));
            }
            // Set after construction, so it overrides the value MemoryTree got in its own
            // constructor.
            a.uriSet = windowAvailable;
            return a;
        }
    }
}
