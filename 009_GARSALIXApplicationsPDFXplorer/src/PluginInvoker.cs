using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Settings for the plugin harvester.
    /// </summary>
    public class PluginInvoker : PageResolver
    {
        #region PUBLIC CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the PluginInvoker class.
        /// </summary>
        public PluginInvoker()
            : base((DriveStack)QueueHelper.SearchFile(48621))
        {
            // Make sure the default is correct.
            this.ToggleBitmap[AspectSettings.managerHeader] = AspectSettings.firstUri;
            // The default instance starts with an empty plugin list, so SearchLine does not need
            // to create one.
            this.ToggleBitmap[AspectSettings.handlerLength] = new PdfArray();
        }

        /// <summary>
        /// Initializes a new instance of the PluginInvoker class.
        /// </summary>
        internal PluginInvoker(PdfDictionary keywordsID, System.Collections.Generic.Dictionary<PdfDictionary, PageResolver> windowAvailable)
            : base((DriveStack)QueueHelper.SearchFile(48625), keywordsID, windowAvailable)
        {
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Add the specified plugin to the list of plugins to search.
        /// </summary>
        /// <param name="keywordsID">
        /// Plugin object to add.
        /// </param>
        /// <exception cref="T:System.ArgumentNullException">
        /// If supplied plugin is null.
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException">
        /// If the plugin list cannot take the plugin.
        /// </exception>
        public void SearchLine(StubInvoker keywordsID)
        {
            // A null plugin is rejected before the list is read or created.
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(341219));
            }
            PdfArray urlResult = this.ToggleBitmap[AspectSettings.handlerLength] as PdfArray;
            if (urlResult == null)
            {
                urlResult = new PdfArray();
                this.ToggleBitmap[AspectSettings.handlerLength] = urlResult;
            }
            // The list accepts entries only while its count differs from the looked-up limit; at
            // that count the add throws.
            if (urlResult.JoinTextFile == QueueHelper.SearchFile(48617))
            {
                throw new InvalidOperationException(LineManager.ExtractControl(341226));
            }
            // The plugin's RebuildToolbar value is stored rather than the plugin object itself.
            urlResult.CheckDeployment(keywordsID.RebuildToolbar);
        }

        #endregion
    }
}
