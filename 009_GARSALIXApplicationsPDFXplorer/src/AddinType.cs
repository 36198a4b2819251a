using System;

namespace GARSALIX.Applications.PDFXplorer
{

    /// <summary>
    /// Represents the global preferences.
    /// </summary>
    internal class AddinType
    {
        private PdfDictionary workspace;
        private ActivatorSettings key;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddinType"/> class.
        /// </summary>
        internal AddinType()
            : this(new ReferenceManager())
        {
            // A new instance marks its store with a fixed type value; instances built from an
            // existing store keep whatever it holds.
            this.workspace[AspectSettings.dataCount] = 
                AspectSettings.wrapperAvailable;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddinType"/> class,
        /// using a specific entity store.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        internal AddinType(PdfDictionary preferences)
        {
            this.workspace = preferences;
            // The nested preferences are only wrapped if present; otherwise they stay null until
            // assigned.
            PdfDictionary preferencesData = preferences[
                AspectSettings.categoryList] as PdfDictionary;
            if (preferencesData != null)
            {
                this.key = new ActivatorSettings(preferencesData);
            }
        }

        /// <summary>
        /// Gets the stored preferences.
        /// </summary>
        /// <value>The stored preferences.</value>
        internal PdfDictionary SearchFile
        {
            get { return this.workspace; }
        }

        /// <summary>
        /// Gets or sets the key of the entry.
        /// </summary>
        /// <value>The key of the entry.</value>
        internal string RebuildToolbar
        {
            get
            {
                string preferencesData;
                // Reads the primary key entry first and falls back to a second one, then to an
                // empty string.
                preferencesData = this.workspace.BuildEmulator(
                    LineManager.ExtractControl(2339), (string)null);
                if (preferencesData == null)
                {
                    preferencesData = this.workspace.BuildEmulator(
                        LineManager.ExtractControl(2346), "");
                }

                return preferencesData;
            }

            set
            {
                // Null and empty keys both throw, so a stored key is never empty.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(
                        LineManager.ExtractControl(2351));
                }

                // The key is written under two entries so that either lookup in the getter finds
                // it.
                this.workspace[AspectSettings.previousVersion] =
                    new SolutionService(
                        value);
                this.workspace[AspectSettings.firstSession] =
                    new SolutionService(
                        value);
            }
        }

        /// <summary>
        /// Gets or sets the stored content value.
        /// </summary>
        /// <value>The stored content value.</value>
        internal string ToggleDialog
        {
            get
            {
                return this.workspace.BuildEmulator(
                    LineManager.ExtractControl(2368), "");
            }

            set
            {
                // Null removes the content entry instead of storing an empty value.
                if (value != null)
                {
                    this.workspace[AspectSettings.nameAvailable] =
                        new SolutionService(value);
                }
                else
                {
                    this.workspace[AspectSettings.nameAvailable] = null;
                }
            }
        }

        internal ActivatorSettings ToggleAssistant
        {
            get
            {
                return key;
            }
            set 
            { 
                key = value;
                // Keeps the store and the wrapped nested preferences in step; null removes the
                // nested entry.
                if (key != null)
                {
                    this.workspace[AspectSettings.categoryList] =
                        key.SearchFile;
                }
                else
                {
                    this.workspace[AspectSettings.categoryList] = null;
                }
            }
        }
    }
}
