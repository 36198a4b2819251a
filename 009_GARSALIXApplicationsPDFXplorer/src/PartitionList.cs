/*
 * Keeps a project pane's settings in one ReferenceManager store and exposes a caption, a
 * visibility flag, an image index and the pane's status bar settings as properties over it. The
 * visibility flag and image index live in nested dictionaries, first under lockCollection and then
 * under generatorSet. Their setters create any missing level on demand and write nothing when the
 * new value equals what the getter already returns. The status bar settings are a
 * NetworkDictionary whose own store is linked under namesCache when it is assigned. The
 * parameterless constructor fills a fresh store with defaults, while the other constructor only
 * wraps an existing store.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class PartitionList
    {
        /// <summary>
        /// The store that every property reads and writes; SearchFile returns this same instance.
        /// </summary>
        private ReferenceManager keywordsID;
        /// <summary>
        /// Set only through ToggleDialog, so it stays null for an instance built from an existing
        /// store until ToggleDialog is assigned.
        /// </summary>
        private NetworkDictionary windowAvailable;

        /// <summary>
        /// Initializes an instance of PartitionList.
        /// </summary>
        internal PartitionList() : this(new ReferenceManager())
        {
            // The chained constructor has already stored the new ReferenceManager, so these writes
            // land in it.
            this.keywordsID[AspectSettings.dataCount] =
                (PdfObject)AspectSettings.currentGenerator;
            this.keywordsID[AspectSettings.managerHeader] =
                (PdfObject)AspectSettings.containerCollection;
            // Assigning through the property rather than the field also links the
            // NetworkDictionary's store under namesCache.
            this.ToggleDialog = new NetworkDictionary();
            // On a fresh store this writes nothing: with no lockCollection entry the getter
            // already returns false, so the setter's change check does not pass.
            this.ToggleAssistant = false;
        }
        /// <summary>
        /// Initializes an instance of PartitionList.
        /// </summary>
        internal PartitionList(ReferenceManager keywordsID)
        {
            // Only the store is kept; no nested entry is read or created here.
            this.keywordsID = keywordsID;
        }

        /// <summary>
        /// Gets the property store for this PartitionList.
        /// </summary>
        internal ReferenceManager SearchFile
        {
            get
            {
                return this.keywordsID;
            }
        }
        /// <summary>
        /// Gets or sets an alternate caption for the project pane.  If the field
        /// is null, the default caption is used.
        /// </summary>
        internal string RebuildToolbar
        {
            get
            {
                // Reads the ".Caption" entry, with "" passed as the fallback value.
                return this.keywordsID.BuildEmulator(".Caption", "");
            }
            set
            {
                // A null caption assigns null to the entry instead of wrapping it in a
                // SolutionService.
                if (value != null)
                {
                    this.keywordsID[AspectSettings.containerDisposed] =
                        (PdfObject)new SolutionService(value);
                }
                else
                {
                    this.keywordsID[AspectSettings.containerDisposed] = null;
                }
            }
        }
        /// <summary>
        /// Gets the status bar options for the project pane.
        /// </summary>
        internal NetworkDictionary ToggleDialog
        {
            get
            {
                return this.windowAvailable;
            }
            set
            {
                this.windowAvailable = value;
                // A non-null value links its SearchFile store into this store, while null assigns
                // null to the namesCache entry.
                if (this.windowAvailable != null)
                {
                    this.keywordsID[AspectSettings.namesCache] =
                        (PdfObject)this.windowAvailable.SearchFile;
                }
                else
                {
                    this.keywordsID[AspectSettings.namesCache] = null;
                }
            }
        }
        /// <summary>
        /// Gets or sets a value indicating if the project is visible.
        /// </summary>
        internal bool ToggleAssistant
        {
            get
            {
                // The result stays false when either nested dictionary is missing. When both
                // dictionaries exist, SelectFile is given true as the fallback for ".Visible".
                bool visible = false;
                PdfDictionary opts = this.keywordsID[AspectSettings.lockCollection]
                    as PdfDictionary;
                if (opts != null)
                {
                    PdfDictionary opts2 = opts[AspectSettings.generatorSet]
                        as PdfDictionary;
                    if (opts2 != null)
                    {
                        visible = opts2.SelectFile(".Visible", true);
                    }
                }
                return visible;
            }
            set
            {
                // The new value is compared with the current one first, so setting false on a
                // store without the nested dictionaries adds nothing.
                if (value != this.ToggleAssistant)
                {
                    PdfDictionary opts = this.keywordsID[AspectSettings.lockCollection]
                        as PdfDictionary;
                    // Each missing level is created and linked into its parent before the flag is
                    // written, so the getter's path exists afterwards.
                    if (opts == null)
                    {
                        opts = new PdfDictionary();
                        this.keywordsID[AspectSettings.lockCollection] = (PdfObject)opts;
                    }
                    PdfDictionary opts2 = opts[AspectSettings.generatorSet]
                        as PdfDictionary;
                    if (opts2 == null)
                    {
                        opts2 = new PdfDictionary();
                        opts[AspectSettings.generatorSet] = (PdfObject)opts2;
                    }
                    // Written under ".Visible", the key the getter reads.
                    opts2[".Visible"] = (PdfObject)new PdfBoolean(value);
                }
            }
        }
        /// <summary>
        /// Gets or sets the index for the image to display for the project pane
        /// caption.  If the value is -1 the default image is used.
        /// </summary>
        internal double BuildFile
        {
            get
            {
                // The result stays -1 unless ".ImageType" is "Explicit" and the currentFilter
                // dictionary exists; "None" and any other type also give -1.
                double imageIndex = -1;
                PdfDictionary opts = this.keywordsID[AspectSettings.lockCollection]
                    as PdfDictionary;
                if (opts != null)
                {
                    PdfDictionary opts2 = opts[AspectSettings.generatorSet]
                        as PdfDictionary;
                    if (opts2 != null)
                    {
                        PdfDictionary opts3 = opts2[AspectSettings.generatorHeader]
                            as PdfDictionary;
                        if (opts3 != null)
                        {
                            string imageType = opts3.BuildEmulator(".ImageType", "");
                            if (imageType == "Explicit")
                            {
                                PdfDictionary opts4 = opts3[AspectSettings.currentFilter]
                                    as PdfDictionary;
                                if (opts4 != null)
                                {
                                    imageIndex = opts4.EnableSelection(".Index", -1);
                                }
                            }
                            else
                            {
                                if (imageType == "None")
                                {
                                    imageIndex = -1;
                                }
                            }
                        }
                    }
                }
                return imageIndex;
            }
            set
            {
                // Accepted values are -2 and anything from -1 upward. For example, -3 and -1.5
                // throw, while -0.5 passes.
                if ((value < (double)-1)&&(value != (double)-2))
                {
                    throw new System.ArgumentOutOfRangeException("ProjectPane.ImageIndex");
                }
                // All writes are skipped when the value matches the getter, so setting -1 on a
                // store without image settings changes nothing.
                if (value != this.BuildFile)
                {
                    PdfDictionary opts = this.keywordsID[AspectSettings.lockCollection]
                        as PdfDictionary;
                    if (opts == null)
                    {
                        opts = new PdfDictionary();
                        this.keywordsID[AspectSettings.lockCollection] = (PdfObject)opts;
                    }
                    PdfDictionary opts2 = opts[AspectSettings.generatorSet]
                        as PdfDictionary;
                    if (opts2 == null)
                    {
                        opts2 = new PdfDictionary();
                        opts[AspectSettings.generatorSet] = (PdfObject)opts2;
                    }
                    PdfDictionary opts3 = opts2[AspectSettings.generatorHeader]
                        as PdfDictionary;
                    if (opts3 == null)
                    {
                        // The image dictionary is only created for a value other than -1, so
                        // resetting to the default never adds it.
                        if (value != (double)-1)
                        {
                            opts3 = new PdfDictionary();
                            opts2[AspectSettings.generatorHeader] = (PdfObject)opts3;
                        }
                    }
                    else
                    {
                        if (value == (double)-1)
                        {
                            // Setting -1 removes the ".ImageType" key from the image store and
                            // drops the reference. The image store itself stays in place.
                            opts3.ExitIcon(".ImageType");
                            opts3 = null;
                        }
                    }
                    // Reached for -2 and for any accepted value other than -1; a -1 reset has
                    // already set opts3 to null by this point.
                    if (opts3 != null)
                    {
                        // For -2, previousVersion is stored under managerHeader and the
                        // currentFilter entry is assigned null, so no index is kept.
                        if (value == -2)
                        {
                            opts3[AspectSettings.managerHeader] =
                                (PdfObject)AspectSettings.previousVersion;
                            opts3[AspectSettings.currentFilter] = null;
                        }
                        else
                        {
                            // Any other accepted value stores currentFilter under managerHeader
                            // and keeps the number in a currentFilter dictionary that is created
                            // on first use.
                            opts3[AspectSettings.managerHeader] =
                                (PdfObject)AspectSettings.currentFilter;
                            PdfDictionary opts4 = opts3[AspectSettings.currentFilter]
                                as PdfDictionary;
                            if (opts4 == null)
                            {
                                opts4 = new PdfDictionary();
                                opts4[AspectSettings.managerHeader] =
                                    (PdfObject)AspectSettings.managerHeader;
                                opts3[AspectSettings.currentFilter] = (PdfObject)opts4;
                            }
                            // For example, setting 3 on a fresh store creates lockCollection,
                            // generatorSet, the image dictionary and the currentFilter dictionary,
                            // then stores 3 under propStoreCollection.
                            opts4[AspectSettings.propStoreCollection] =
                                (PdfObject)new PdfNumber(value);
                        }
                    }
                }
            }
        }
    }
}
