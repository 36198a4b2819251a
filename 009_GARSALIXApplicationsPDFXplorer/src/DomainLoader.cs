namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Loader that sets its defaults in the constructors and hands out DialogDictionary objects
    /// tied to itself.
    /// </summary>
    public class DomainLoader : BitmapInvoker
    {
        private MenuItemAttribute logCount;
        /// <summary>
        /// The public constructor also registers two settings on the shared PdfArray; the
        /// internal one below does not.
        /// </summary>
        public DomainLoader(MenuItemAttribute keywordsID) : base(new PdfArray())
        {
            logCount = keywordsID;
            urlLength = (StoreStream)QueueHelper.SearchFile(1379962);
            lastHandler = LineManager.ExtractControl(372348);
            previousLock = LineManager.ExtractControl(372355);
            JoinTextFile.CheckDeployment(AspectSettings.addressEnabled);
            JoinTextFile.CheckDeployment(AspectSettings.idToken);
        }
        /// <summary>
        /// Sets the same three defaults as the public constructor, but keeps the passed
        /// PdfArray and stores no MenuItemAttribute.
        /// </summary>
        internal DomainLoader(PdfArray keywordsID) : base(keywordsID) { urlLength = (StoreStream)QueueHelper.SearchFile(1379966); lastHandler = LineManager.ExtractControl(372348); previousLock = LineManager.ExtractControl(372355); }
        /// <summary>
        /// Null when the base object is not a PdfArray, because of the "as" cast.
        /// </summary>
        internal PdfArray JoinTextFile { get { return DisconnectBitmap as PdfArray; } }
        public MenuItemAttribute FindDialog { get { return logCount; } }
        /// <summary>
        /// The argument is not used; every call returns a new object tied to this loader.
        /// </summary>
        internal override MethodSerializer BatchBuildToolbar(double[] keywordsID) { return new DialogDictionary(this); }
    }
}
