/*
 * Wraps an AddinType preferences tree together with a SolutionService key, and exposes a mode,
 * binary data, a name, a content string and two timestamps. The binary data, the name and the
 * timestamps live in the EditorInfo reached through AddinType.ToggleAssistant, which is an
 * ActivatorSettings, and then its RebuildToolbar. Their getters fall back to null or
 * DateTime.MinValue when that EditorInfo is absent, and their setters first create any missing
 * AddinType, ActivatorSettings or EditorInfo. The public constructor builds the whole chain, the
 * internal one wraps a dictionary read by AssistantSet, and the byte[] constructor runs the public
 * one and then stores the data.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{

    /// <summary>
    /// Represents the preferences for a single editor view.
    /// </summary>
    public class DirectoryInfo
    {
        /// <summary>
        /// Preferences tree. The setters for data, name and timestamps recreate it if it is
        /// missing, but the BuildFile, DeployEditor and ToggleDialog accessors need it to be
        /// non-null.
        /// </summary>
        private AddinType workspace;
        /// <summary>
        /// Holds the EditPage key that AssistantSet uses for lookup and ordering; the BuildFile
        /// setter keeps it equal to the AddinType key.
        /// </summary>
        private SolutionService key;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="DirectoryInfo"/> class.
        /// </summary>
        public DirectoryInfo()
        {
            // Built from the inside out, so each parent's setter links an already-built child into
            // that parent's dictionary.
            EditorInfo image = new EditorInfo();
            ActivatorSettings data = new ActivatorSettings();
            data.RebuildToolbar = image;
            workspace = new AddinType();
            workspace.ToggleAssistant = data;
            this.ToggleDialog = (AssemblyQueue)QueueHelper.SearchFile(2768);
            key = new SolutionService();
            // DateTime.Now is read once, so both timestamps of a new entry are identical.
            DateTime now = DateTime.Now;
            this.LoadOutline = now;
            this.ToggleBitmap = now;
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="DirectoryInfo"/> class.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        internal DirectoryInfo(PdfDictionary preferences)
        {
            // Only the given dictionary is wrapped and nothing beneath it is created, so the
            // EditorInfo chain may be incomplete. AssistantSet replaces this key right after
            // construction.
            this.key = new SolutionService();
            this.workspace = new AddinType(preferences);
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="DirectoryInfo"/> class.
        /// </summary>
        /// <param name="byteArray">The binary data.</param>
        public DirectoryInfo(byte[] byteArray)
            : this()
        {
            // This runs after this(), so the bytes go into the EditorInfo that the default
            // constructor built.
            this.ToggleAssistant = byteArray;
        }

        /// <summary>
        /// Gets or sets the preferences.
        /// </summary>
        internal AddinType SearchFile
        {
            get { return this.workspace; }
            set { this.workspace = value; }
        }

        /// <summary>
        /// Gets or sets the node store.
        /// </summary>
        /// <value>The node store.</value>
        internal SolutionService RebuildToolbar
        {
            get { return this.key; }
            set { this.key = value; }
        }

        /// <summary>
        /// Gets or sets the mode stored in the preferences.
        /// </summary>
        /// <value>The stored mode.</value>
        public AssemblyQueue ToggleDialog
        {
            get
            {
                // Reads the text stored under the LineManager.ExtractControl(1872) key, passing
                // ExtractControl(1903) as the fallback argument. Each of four known strings maps
                // to its own AssemblyQueue value; any other text keeps the
                // QueueHelper.SearchFile(2732) value set here.
                AssemblyQueue result = 
                    (AssemblyQueue)QueueHelper.SearchFile(2732);
                string text = this.workspace.SearchFile.BuildEmulator(
                    LineManager.ExtractControl(1872), 
                    LineManager.ExtractControl(1903));
                if (text == LineManager.ExtractControl(1928))
                {
                    result = (AssemblyQueue)QueueHelper.SearchFile(2736);
                }
                else if (text == LineManager.ExtractControl(1943))
                {
                    result = (AssemblyQueue)QueueHelper.SearchFile(2740);
                }
                else if (text == LineManager.ExtractControl(1954))
                {
                    result = (AssemblyQueue)QueueHelper.SearchFile(2744);
                }
                else if (text == LineManager.ExtractControl(1979))
                {
                    result = (AssemblyQueue)QueueHelper.SearchFile(2748);
                }

                return result;
            }

            set
            {
                // Stores the enum's ToString name after the ExtractControl(2002) prefix, under the
                // same key the getter reads.
                this.workspace.SearchFile[
                    LineManager.ExtractControl(1872)] = 
                        new GroupEditor(
                            LineManager.ExtractControl(2002) + value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets the stored binary data.
        /// </summary>
        /// <value>The stored binary data.</value>
        public byte[] ToggleAssistant
        {
            get
            {
                byte[] baseArray = null;
                int x;
                // When AddinType and ActivatorSettings are both present, the flag is 1 exactly
                // when an EditorInfo exists; otherwise it comes from QueueHelper.SearchFile(2752).
                if (this.workspace != null && this.workspace.ToggleAssistant != null)
                {
                    x = this.workspace.ToggleAssistant.RebuildToolbar != null ? 1 : 0;
                }
                else
                {
                    x = QueueHelper.SearchFile(2752);
                }

                if ((byte)x != 0)
                {
                    baseArray = this.workspace.ToggleAssistant.RebuildToolbar.SearchFile;
                }

                return baseArray;
            }

            set
            {
                // Null is rejected before anything is created, so a failed call leaves the tree
                // unchanged. Missing links are then created from the top down, each assigned
                // through its parent's setter so it is also stored in the parent's dictionary.
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(2005));
                }

                if (this.workspace == null)
                {
                    this.workspace = new AddinType();
                }

                if (this.workspace.ToggleAssistant == null)
                {
                    this.workspace.ToggleAssistant = new ActivatorSettings();
                }

                if (this.workspace.ToggleAssistant.RebuildToolbar == null)
                {
                    this.workspace.ToggleAssistant.RebuildToolbar = new EditorInfo();
                }

                // Storing the bytes already refreshes EditorInfo's last-update time. The next two
                // lines also set the first-stored time, so new data counts as both first stored
                // and last updated.
                this.workspace.ToggleAssistant.RebuildToolbar.SearchFile = value;
                this.workspace.ToggleAssistant.RebuildToolbar.ToggleDialog = DateTime.Now;
                this.workspace.ToggleAssistant.RebuildToolbar.ToggleAssistant = DateTime.Now;
            }
        }

        /// <summary>
        /// Gets or sets the key of this entry.
        /// </summary>
        /// <value>The key of this entry.</value>
        public string BuildFile
        {
            get
            {
                return this.workspace.RebuildToolbar;
            }

            set
            {
                // Setting the current key again writes nothing. Otherwise AddinType, which rejects
                // null or empty values, is updated first, so a rejected value leaves EditPage
                // unchanged too.
                if (value != this.BuildFile)
                {
                    this.workspace.RebuildToolbar = value;
                    this.key.EditPage = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the stored name.
        /// </summary>
        /// <value>The stored name.</value>
        public string DeleteDomain
        {
            get
            {
                string result = null;
                int u;
                if (this.workspace != null && this.workspace.ToggleAssistant != null)
                {
                    u = this.workspace.ToggleAssistant.RebuildToolbar != null ? 1 : 0;
                }
                else
                {
                    u = QueueHelper.SearchFile(2756);
                }

                if ((byte)u != 0)
                {
                    result = this.workspace.ToggleAssistant.RebuildToolbar.RebuildToolbar;
                }

                return result;
            }

            set
            {
                if (this.workspace == null)
                {
                    this.workspace = new AddinType();
                }

                if (this.workspace.ToggleAssistant == null)
                {
                    this.workspace.ToggleAssistant = new ActivatorSettings();
                }

                if (this.workspace.ToggleAssistant.RebuildToolbar == null)
                {
                    this.workspace.ToggleAssistant.RebuildToolbar = new EditorInfo();
                }

                // Renaming refreshes only the last-update time; the first-stored time is kept.
                this.workspace.ToggleAssistant.RebuildToolbar.RebuildToolbar = value;
                this.workspace.ToggleAssistant.RebuildToolbar.ToggleAssistant = DateTime.Now;
            }
        }

        /// <summary>
        /// Gets or sets the stored content value.
        /// </summary>
        /// <value>The stored content value.</value>
        public string DeployEditor
        {
            get
            {
                return this.workspace.ToggleDialog;
            }

            set
            {
                // Changing the content refreshes the last-update time through ToggleBitmap, which
                // also creates the EditorInfo chain if it is missing.
                this.workspace.ToggleDialog = value;
                this.ToggleBitmap = DateTime.Now;
            }
        }

        /// <summary>
        /// Gets or sets the first stored timestamp.
        /// </summary>
        /// <value>The first stored timestamp.</value>
        public DateTime LoadOutline
        {
            get
            {
                DateTime result = DateTime.MinValue;
                int t;
                if (this.workspace != null && this.workspace.ToggleAssistant != null)
                {
                    t = this.workspace.ToggleAssistant.RebuildToolbar != null ? 1 : 0;
                }
                else
                {
                    t = QueueHelper.SearchFile(2760);
                }

                if ((byte)t != 0)
                {
                    // The first-stored time comes from EditorInfo.ToggleDialog.
                    result = this.workspace.ToggleAssistant.RebuildToolbar.ToggleDialog;
                }

                return result;
            }

            set
            {
                if (this.workspace == null)
                {
                    this.workspace = new AddinType();
                }

                if (this.workspace.ToggleAssistant == null)
                {
                    this.workspace.ToggleAssistant = new ActivatorSettings();
                }

                if (this.workspace.ToggleAssistant.RebuildToolbar == null)
                {
                    this.workspace.ToggleAssistant.RebuildToolbar = new EditorInfo();
                }

                // Within this class, the first-stored time is written only here and in the
                // ToggleAssistant setter; the constructors set it through this property.
                this.workspace.ToggleAssistant.RebuildToolbar.ToggleDialog = value;
            }
        }

        /// <summary>
        /// Gets or sets the last update timestamp.
        /// </summary>
        /// <value>The last update timestamp.</value>
        public DateTime ToggleBitmap
        {
            get
            {
                DateTime result = DateTime.MinValue;
                int v;
                if (this.workspace != null && this.workspace.ToggleAssistant != null)
                {
                    v = this.workspace.ToggleAssistant.RebuildToolbar != null ? 1 : 0;
                }
                else
                {
                    v = QueueHelper.SearchFile(2764);
                }

                if ((byte)v != 0)
                {
                    result = this.workspace.ToggleAssistant.RebuildToolbar.ToggleAssistant;
                }

                return result;
            }

            set
            {
                if (this.workspace == null)
                {
                    this.workspace = new AddinType();
                }

                if (this.workspace.ToggleAssistant == null)
                {
                    this.workspace.ToggleAssistant = new ActivatorSettings();
                }

                if (this.workspace.ToggleAssistant.RebuildToolbar == null)
                {
                    this.workspace.ToggleAssistant.RebuildToolbar = new EditorInfo();
                }

                // Also called by DeployEditor, so content changes refresh this value as well.
                this.workspace.ToggleAssistant.RebuildToolbar.ToggleAssistant = value;
            }
        }
    }
}
