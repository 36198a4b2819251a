using System;

namespace GARSALIX.Applications.PDFXplorer
{

    /// <summary>
    /// Represents the view type preferences.
    /// </summary>
    public class ActivityAttribute
    {
        /// <summary>
        /// All values live in this one store; each property reads and writes one key in it.
        /// </summary>
        private ReferenceManager workspace;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ActivityAttribute"/> class.
        /// </summary>
        public ActivityAttribute()
            : this(new ReferenceManager())
        {
            // The public constructor fills two text values with the same default and stamps both
            // times with now; the internal one takes the store as is.
            this.DeleteDomain =
                LineManager.ExtractControl(2165);
            this.DeployEditor =
                LineManager.ExtractControl(2165);
            this.LoadOutline = DateTime.Now;
            this.ToggleBitmap = DateTime.Now;
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ActivityAttribute"/> class.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        internal ActivityAttribute(ReferenceManager preferences)
        {
            this.workspace = preferences;
        }

        /// <summary>
        /// Gets the current preferences.
        /// </summary>
        /// <value>The current preferences.</value>
        internal ReferenceManager ExtractControl
        {
            get { return this.workspace; }
        }

        /// <summary>
        /// Gets the stored settings.
        /// </summary>
        /// <value>The stored settings.</value>
        public PdfDictionary SearchFile
        {
            get { return this.workspace; }
        }

        /// <summary>
        /// Gets or sets a stored text value.
        /// </summary>
        /// <value>The stored text value.</value>
        public string RebuildToolbar
        {
            get
            {
                // Missing entries read as an empty string, never null.
                return this.workspace.BuildEmulator(
                    LineManager.ExtractControl(2021), "");
            }

            set
            {
                this.AddDeployment(
                    AspectSettings.idCount, value);
            }
        }

        /// <summary>
        /// Gets or sets a stored text value.
        /// </summary>
        /// <value>The stored text value.</value>
        public string ToggleDialog
        {
            get
            {
                return this.workspace.BuildEmulator(
                    LineManager.ExtractControl(2034), "");
            }
            set
            {
                this.AddDeployment(
                    AspectSettings.variableInstance, value);
            }
        }

        /// <summary>
        /// Gets or sets a stored text value.
        /// </summary>
        /// <value>The stored text value.</value>
        public string ToggleAssistant
        {
            get
            {
                return this.workspace.BuildEmulator(
                    LineManager.ExtractControl(2049), "");
            }
            set
            {
                this.AddDeployment(
                    AspectSettings.currentPath, value);
            }
        }

        /// <summary>
        /// Gets or sets a stored text value.
        /// </summary>
        /// <value>The stored text value.</value>
        public string BuildFile
        {
            get
            {
                return this.workspace.BuildEmulator(
                    LineManager.ExtractControl(2066), "");
            }
            set
            {
                this.AddDeployment(
                    AspectSettings.previousKeywords, value);
            }
        }

        /// <summary>
        /// Gets or sets a stored text value.
        /// </summary>
        /// <value>The stored text value.</value>
        public string DeleteDomain
        {
            get
            {
                return this.workspace.BuildEmulator(
                    LineManager.ExtractControl(2085), "");
            }
            set
            {
                this.AddDeployment(
                    AspectSettings.propStorePosition, value);
            }
        }

        /// <summary>
        /// Gets or sets a stored text value.
        /// </summary>
        /// <value>The stored text value.</value>
        public string DeployEditor
        {
            get
            {
                return this.workspace.BuildEmulator(
                    LineManager.ExtractControl(2102), "");
            }
            set
            {
                this.AddDeployment(
                    AspectSettings.lastMessage, value);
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
                string image = this.workspace.BuildEmulator(
                    LineManager.ExtractControl(2121), "");
                // An empty stored text means no timestamp and reads back as DateTime.MinValue.
                if (image.Length == 
                    QueueHelper.SearchFile(2936))
                {
                    return DateTime.MinValue;
                }
                else
                {
                    return TreeNodeAttribute.IncreaseXmlFile(image);
                }
            }

            set
            {
                // DateTime.MinValue is written as null, which removes the entry, so it round-trips
                // with the getter above.
                string text = value == DateTime.MinValue ?
                    null : TreeNodeAttribute.ToggleBitmap(value);
                this.AddDeployment(
                    AspectSettings.urlID, text);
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
                string image = this.workspace.BuildEmulator(
                    LineManager.ExtractControl(2148), "");
                if (image.Length == 
                    QueueHelper.SearchFile(2940))
                {
                    return DateTime.MinValue;
                }
                else
                {
                    return TreeNodeAttribute.IncreaseXmlFile(image);
                }
            }
            set
            {
                string baseArray = value == DateTime.MinValue ?
                    null : TreeNodeAttribute.ToggleBitmap(value);
                this.AddDeployment(
                    AspectSettings.uriToken, baseArray);
            }
        }

        /// <summary>
        /// Adds an entry to this instance's store.
        /// </summary>
        /// <param name="helper">The key.</param>
        /// <param name="outputPath">The actual value.</param>
        private void AddDeployment(GroupEditor helper, string outputPath)
        {
            // A null value clears the key rather than storing an empty entry.
            if (outputPath == null)
            {
                this.workspace[helper] = null;
            }
            else
            {
                this.workspace[helper] = new SolutionService(outputPath);
            }
        }
    }
}
