/*
 * Wraps a ViewEditor dictionary that holds an editor's stored data: binary content, a name, and
 * two timestamps kept in a nested dictionary under idInstance. The binary setter converts the
 * bytes through TemplateResolver into the ViewEditor, records their length in two places and
 * refreshes the last-update time. The binary getter reads the bytes back through the Enable
 * property cast to BitmapEventArgs. The name passes through ToolboxSettings when it is written and
 * read, timestamps are converted to and from strings by TreeNodeAttribute, and the nested
 * dictionary is created on the first write that needs it.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{

    /// <summary>
    /// Represents a view preferences instance.
    /// </summary>
    internal class EditorInfo
    {
        /// <summary>
        /// Never replaced after construction; ActivatorSettings stores this same object under its
        /// previousVersion key.
        /// </summary>
        private ViewEditor workspace;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="EditorInfo"/> class.
        /// </summary>
        internal EditorInfo()
        {
            this.workspace = new ViewEditor();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="EditorInfo"/> class, using
        /// a specific entity store.
        /// </summary>
        /// <param name="configuration">The preferences.</param>
        internal EditorInfo(ViewEditor configuration)
        {
            this.workspace = configuration;
        }

        /// <summary>
        /// Gets the stored preferences.
        /// </summary>
        /// <value>The stored preferences.</value>
        internal ViewEditor ExtractControl
        {
            get { return this.workspace; }
        }

        /// <summary>
        /// Gets or sets the stored binary data.
        /// </summary>
        internal byte[] SearchFile
        {
            get
            {
                // Enable must hold a BitmapEventArgs here, because with as any other type gives
                // null and the call then throws.
                byte[] byteArray = (
                    this.workspace.Enable 
                        as BitmapEventArgs).
                            DisconnectBitmap();
                return byteArray;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(
                        LineManager.ExtractControl(2256),
                        LineManager.ExtractControl(2273));
                }

                // The bytes are wrapped in a MemoryStream for TemplateResolver, and the result
                // becomes the ViewEditor's UnregisterActivator. The entries written after it
                // describe this same data.
                this.workspace.UnregisterActivator = 
                    TemplateResolver.ToggleBitmap(
                        new MemoryStream(
                            value));
                this.workspace[
                    AspectSettings.outputInitialized] =
                        AspectSettings.fontMap;
                // The length is stored as a double; for example, 1024 bytes are stored as 1024.0.
                // The same number is also written under idInstance with the uriEnabled key.
                this.workspace[AspectSettings.activeSyncObject] = 
                    new PdfNumber((double)value.Length);

                PdfDictionary parserInfo = 
                    this.workspace[AspectSettings.idInstance] 
                        as PdfDictionary;
                // The nested dictionary is created only when it is missing and is reused
                // otherwise, so timestamps already stored in it survive.
                if (parserInfo == null)
                {
                    parserInfo = new PdfDictionary();
                    this.workspace[AspectSettings.idInstance] = 
                        parserInfo;
                }

                parserInfo[AspectSettings.uriEnabled] = 
                    new PdfNumber((double)value.Length);

                // Every binary write refreshes the last-update time.
                this.ToggleAssistant = DateTime.Now;
            }
        }

        /// <summary>
        /// Gets or sets the stored name.
        /// </summary>
        /// <value>The stored name.</value>
        internal string RebuildToolbar
        {
            get
            {
                string result = this.workspace.BuildEmulator(
                    LineManager.ExtractControl(2322), "");
                // Text longer than the QueueHelper.SearchFile(2944) threshold has its start cut
                // off at the QueueHelper.SearchFile(2948) index before ToolboxSettings.BuildFile
                // decodes it. Shorter text, including "", is returned as read.
                if (result.Length > 
                    QueueHelper.SearchFile(2944))
                {
                    result = ToolboxSettings.BuildFile(result.Substring(
                        QueueHelper.SearchFile(2948)));
                }

                return result;
            }

            set
            {
                string text = ToolboxSettings.ToggleAssistant(value);

                // Stored as a GroupEditor after the ExtractControl(2002) prefix, the same form
                // DirectoryInfo uses for its mode.
                this.workspace[AspectSettings.logDisposed] = 
                    new GroupEditor(
                        LineManager.ExtractControl(2002) + text);
            }
        }

        /// <summary>
        /// Gets or sets the first stored timestamp.
        /// </summary>
        /// <value>The first stored timestamp.</value>
        internal DateTime ToggleDialog
        {
            get
            {
                DateTime result = DateTime.MinValue;
                PdfDictionary information = 
                    this.workspace[AspectSettings.idInstance] 
                        as PdfDictionary;

                if (information != null)
                {
                    string text = information.BuildEmulator(
                        LineManager.ExtractControl(2121), "");
                    // An empty string means no timestamp was stored and gives DateTime.MinValue
                    // without parsing.
                    if (text != "")
                    {
                        result = TreeNodeAttribute.IncreaseXmlFile(text);
                    }
                }

                return result;
            }

            set
            {
                PdfDictionary information = 
                    this.workspace[AspectSettings.idInstance] 
                        as PdfDictionary;
                if (information == null)
                {
                    information = new PdfDictionary();
                    this.workspace[AspectSettings.idInstance] = 
                        information;
                }

                // Stored under urlID, the same key ActivityAttribute uses for its first timestamp.
                information[AspectSettings.urlID] =
                    new SolutionService(
                        TreeNodeAttribute.ToggleBitmap(
                            value));
            }
        }

        /// <summary>
        /// Gets or sets the last update timestamp.
        /// </summary>
        /// <value>The last update timestamp.</value>
        public DateTime ToggleAssistant
        {
            get
            {
                DateTime result = DateTime.MinValue;
                PdfDictionary information = 
                    this.workspace[AspectSettings.idInstance] 
                        as PdfDictionary;

                if (information != null)
                {
                    string text = information.BuildEmulator(
                        LineManager.ExtractControl(2148), "");
                    if (text != "")
                    {
                        result = TreeNodeAttribute.IncreaseXmlFile(text);
                    }
                }

                return result;
            }

            set
            {
                PdfDictionary information = 
                    this.workspace[AspectSettings.idInstance] 
                        as PdfDictionary;
                if (information == null)
                {
                    information = new PdfDictionary();
                    this.workspace[AspectSettings.idInstance] = 
                        information;
                }

                // Stored under uriToken, the same key ActivityAttribute uses for its last-update
                // timestamp.
                information[AspectSettings.uriToken] =
                    new SolutionService(
                        TreeNodeAttribute.ToggleBitmap(
                            value));
            }
        }
    }
}
