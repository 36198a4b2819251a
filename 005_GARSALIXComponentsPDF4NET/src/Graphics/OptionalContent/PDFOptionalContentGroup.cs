/*
 * Wraps one optional content group dictionary and exposes its name and usage settings as
 * properties. The public constructor builds a fresh dictionary typed OCG. Its key is "/OCG_"
 * followed by the 32 hex digits of a new GUID, its default state is On and it starts unlocked. The
 * internal constructor wraps an existing dictionary and leaves DefaultState as None, for
 * PDFOptionalContentProperties to set. Visibility, print and export each live under the Usage
 * dictionary, in a View, Print or Export sub-dictionary whose state entry ON or OFF maps to the
 * "always" or "never" value. When that entry is missing, the "when visible" default is returned.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;

namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
    /// <summary>
    /// Represents the PDF optional content group
    /// </summary>
    public class PDFOptionalContentGroup
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public PDFOptionalContentGroup()
        {
            // -------------------------------
            // THE UNIQUE KEY REPRESENTING THE LAYER.
            this.ocgKey = "/OCG_" + Guid.NewGuid().ToString("N");

            // THE COS DICTIONARY OF THE GROUP.
            this.cosOCG = new PDFCosDictionaryContainer();

            // CLASSIFY WE WORK WITH AN OPTIONAL CONTENT GROUP.
            this.cosOCG[PDFNames.Type] = PDFNames.OCG;

            // INITIALIZATION
            this.groupDefaultState = PDFOptionalContentGroupDefaultState.On;

            // New groups start unlocked. PDFOptionalContentProperties sets Locked to true for
            // loaded groups found in the Locked array.
            this.locked = false;
        }

        #endregion

        #region INTERNAL CONSTRUCTORS

        /// <summary>
        /// Internal Constructor.
        /// </summary>
        internal PDFOptionalContentGroup(PDFCosDictionary cosOptionalContentGroup)
        {
            // -------------------------------
            this.cosOCG = cosOptionalContentGroup;

            // THE DEFAULT STATE WILL BE INITIALIZED IN THE PDFOPTIONALCONTENTPROPERIES CLASS.
            this.groupDefaultState = PDFOptionalContentGroupDefaultState.None;
        }

        #endregion

        #region INTERNAL PROPERTIES

        /// <summary>
        /// This is the optional content group object.
        /// </summary>
        internal PDFCosDictionary OpenIcon { get => this.cosOCG; set => this.cosOCG = value; }

        /// <summary>
        /// Identifier and ResolveDisk share the ocgKey field, so assigning either one changes both.
        /// The internal constructor never sets the field, so it stays null for wrapped groups until
        /// assigned.
        /// </summary>
        internal string Identifier { get => this.ocgKey; set => this.ocgKey = value; }
        /// <summary>
        /// Represents the unique key used when storing the OCG in a PDF document.
        /// </summary>
        internal string ResolveDisk { get => this.ocgKey; set => this.ocgKey = value; }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Represents the PDF optional content group name.
        /// </summary>
        public string Name
        {
            // ----------------------------
            get => this.cosOCG.QuoteContext("/Name", null);
            // Both null and empty names throw ArgumentNullException. A valid name is stored as a
            // cos string under Name, replacing any previous value.
            set
            {
                // ------------------------
                if (string.IsNullOrEmpty(value))
                {
                    // ------------------
                    throw new ArgumentNullException(nameof(Name));
                }

                // ------------------------
                this.cosOCG[PDFNames.Name] = new PDFCosString(value);
            }
        }

        /// <summary>
        /// Represents the PDF optional content group default state.
        /// </summary>
        public PDFOptionalContentGroupDefaultState DefaultState { get => this.groupDefaultState; set => this.groupDefaultState = value; }

        /// <summary>
        /// Check for lock status.
        /// </summary>
        public bool Locked { get => this.locked; set => this.locked = value; }

        /// <summary>
        /// Represents the PDF optional content group visibility state.
        /// </summary>
        public PDFOptionalContentGroupVisibilityState VisibilityState
        {
            // ---------------------
            get
            {
                // -------------------------
                var result = PDFOptionalContentGroupVisibilityState.VisibleWhenOn;

                // -------------------------
                if (this.cosOCG[PDFNames.Usage] is PDFCosDictionary cosUsageDictionary &&
                    cosUsageDictionary[PDFNames.View] is PDFCosDictionary cosViewDictionary)
                {
                    // Only the names /ON and /OFF change the result. Any other value, or the ""
                    // passed to QuoteContext, keeps VisibleWhenOn.
                    switch (cosViewDictionary.QuoteContext("/ViewState", ""))
                    {
                        // -------------------------
                        case "/ON":
                            result = PDFOptionalContentGroupVisibilityState.AlwaysVisible;
                            break;
                        // -------------------------
                        case "/OFF":
                            result = PDFOptionalContentGroupVisibilityState.NeverVisible;
                            break;
                    }
                }

                // -------------------------
                return result;
            }
            set
            {
                // The setter compares against the getter first, so writing the current value
                // changes nothing and never leaves an empty Usage dictionary behind.
                if (value != this.VisibilityState)
                {
                    // -------------------------
                    var cosUsageDictionary = this.cosOCG[PDFNames.Usage] as PDFCosDictionary;
                    // Usage is created only when a View dictionary will be needed. The getter
                    // reports a non-default state only when Usage holds a View dictionary, so
                    // reaching the VisibleWhenOn branch means Usage already exists. For example, a
                    // new group set to NeverVisible gets Usage, then View, then ViewState OFF.
                    if (cosUsageDictionary == null &&
                        (value == PDFOptionalContentGroupVisibilityState.AlwaysVisible || value == PDFOptionalContentGroupVisibilityState.NeverVisible))
                    {
                        // -------------------------
                        cosUsageDictionary = new PDFCosDictionary();
                        this.cosOCG[PDFNames.Usage] = cosUsageDictionary;
                    }

                    // -------------------------
                    if (value == PDFOptionalContentGroupVisibilityState.VisibleWhenOn)
                    {
                        // Assigning null to View is how the default is restored. Usage itself is
                        // kept, along with any Print or Export entries it holds.
                        cosUsageDictionary[PDFNames.View] = null;
                    }
                    else
                    {
                        // -------------------------
                        var cosViewDictionary = cosUsageDictionary[PDFNames.View] as PDFCosDictionary;
                        // An existing View dictionary is reused so that its other entries survive.
                        // A new one is created only when none is present.
                        if (cosViewDictionary == null)
                        {
                            cosViewDictionary = new PDFCosDictionary();
                            cosUsageDictionary[PDFNames.View] = cosViewDictionary;
                        }

                        // -------------------------
                        cosViewDictionary[PDFNames.ViewState] = value == PDFOptionalContentGroupVisibilityState.AlwaysVisible ? PDFNames.ON : PDFNames.OFF;
                    }
                }
            }
        }

        /// <summary>
        /// Represents the PDF optional content group print state.
        /// </summary>
        public PDFOptionalContentGroupPrintState PrintState
        {
            // ---------------------
            get
            {
                // -------------------------
                var result = PDFOptionalContentGroupPrintState.PrintWhenVisible;

                // -------------------------
                if (this.cosOCG[PDFNames.Usage] is PDFCosDictionary cosUsageDictionary &&
                    cosUsageDictionary[PDFNames.Print] is PDFCosDictionary cosViewDictionary)
                {
                    // Uses the same /ON and /OFF mapping as the visibility getter, read from the
                    // Print sub-dictionary's PrintState entry. A missing or unmatched entry gives
                    // PrintWhenVisible.
                    switch (cosViewDictionary.QuoteContext("/PrintState", ""))
                    {
                        // -------------------------
                        case "/ON":
                            result = PDFOptionalContentGroupPrintState.AlwaysPrint;
                            break;
                        // -------------------------
                        case "/OFF":
                            result = PDFOptionalContentGroupPrintState.NeverPrint;
                            break;
                    }
                }

                // -------------------------
                return result;
            }
            set
            {
                // As with VisibilityState, setting an unchanged value does nothing.
                if (value != this.PrintState)
                {
                    // -------------------------
                    var cosUsageDictionary = this.cosOCG[PDFNames.Usage] as PDFCosDictionary;
                    // Usage is created only for AlwaysPrint or NeverPrint. The value
                    // PrintWhenVisible can reach this point only when the getter found Usage with
                    // a Print dictionary.
                    if (cosUsageDictionary == null &&
                        (value == PDFOptionalContentGroupPrintState.AlwaysPrint || value == PDFOptionalContentGroupPrintState.NeverPrint))
                    {
                        // -------------------------
                        cosUsageDictionary = new PDFCosDictionary();
                        this.cosOCG[PDFNames.Usage] = cosUsageDictionary;
                    }

                    // -------------------------
                    if (value == PDFOptionalContentGroupPrintState.PrintWhenVisible)
                    {
                        // Clearing Print leaves Usage and any View or Export entries in place,
                        // because all three states share one Usage dictionary.
                        cosUsageDictionary[PDFNames.Print] = null;
                    }
                    else
                    {
                        // -------------------------
                        var cosViewDictionary = cosUsageDictionary[PDFNames.Print] as PDFCosDictionary;
                        // An existing Print dictionary is reused so that its other entries are
                        // kept.
                        if (cosViewDictionary == null)
                        {
                            cosViewDictionary = new PDFCosDictionary();
                            cosUsageDictionary[PDFNames.Print] = cosViewDictionary;
                        }

                        // -------------------------
                        cosViewDictionary[PDFNames.PrintState] = value == PDFOptionalContentGroupPrintState.AlwaysPrint ? PDFNames.ON : PDFNames.OFF;
                    }
                }
            }
        }

        /// <summary>
        /// Represents the PDF optional content group export state.
        /// </summary>
        public PDFOptionalContentGroupExportState ExportState
        {
            // ---------------------
            get
            {
                // -------------------------
                var result = PDFOptionalContentGroupExportState.ExportWhenVisible;

                // -------------------------
                if (this.cosOCG[PDFNames.Usage] is PDFCosDictionary cosUsageDictionary &&
                    cosUsageDictionary[PDFNames.Export] is PDFCosDictionary cosViewDictionary)
                {
                    // Export follows the same /ON and /OFF mapping, read from the Export
                    // sub-dictionary's ExportState entry, with ExportWhenVisible as the fallback.
                    switch (cosViewDictionary.QuoteContext("/ExportState", ""))
                    {
                        // -------------------------
                        case "/ON":
                            result = PDFOptionalContentGroupExportState.AlwaysExport;
                            break;
                        // -------------------------
                        case "/OFF":
                            result = PDFOptionalContentGroupExportState.NeverExport;
                            break;
                    }
                }

                // -------------------------
                return result;
            }
            set
            {
                // Setting the current export state does nothing, so no Usage dictionary is created
                // for it.
                if (value != this.ExportState)
                {
                    // -------------------------
                    var cosUsageDictionary = this.cosOCG[PDFNames.Usage] as PDFCosDictionary;
                    // A missing Usage is created only for AlwaysExport or NeverExport. The value
                    // ExportWhenVisible differs from the current state only if Usage already holds
                    // an Export dictionary.
                    if (cosUsageDictionary == null &&
                        (value == PDFOptionalContentGroupExportState.AlwaysExport || value == PDFOptionalContentGroupExportState.NeverExport))
                    {
                        // -------------------------
                        cosUsageDictionary = new PDFCosDictionary();
                        this.cosOCG[PDFNames.Usage] = cosUsageDictionary;
                    }

                    // -------------------------
                    if (value == PDFOptionalContentGroupExportState.ExportWhenVisible)
                    {
                        // Back to the default: the Export entry is cleared, and the View and Print
                        // settings are left untouched.
                        cosUsageDictionary[PDFNames.Export] = null;
                    }
                    else
                    {
                        // -------------------------
                        var cosViewDictionary = cosUsageDictionary[PDFNames.Export] as PDFCosDictionary;
                        // An existing Export dictionary is reused, and one is created only when
                        // missing, before ExportState is written to it.
                        if (cosViewDictionary == null)
                        {
                            cosViewDictionary = new PDFCosDictionary();
                            cosUsageDictionary[PDFNames.Export] = cosViewDictionary;
                        }

                        // -------------------------
                        cosViewDictionary[PDFNames.ExportState] = value == PDFOptionalContentGroupExportState.AlwaysExport ? PDFNames.ON : PDFNames.OFF;
                    }
                }
            }
        }

        #endregion

        #region INTERNAL FIELDS

        /// <summary>
        /// The optional content group dictionary.
        /// </summary>
        private PDFCosDictionary cosOCG;

        /// <summary>
        /// The unique key of the group.
        /// </summary>
        private string ocgKey;

        /// <summary>
        /// The default state of the group.
        /// </summary>
        private PDFOptionalContentGroupDefaultState groupDefaultState;

        /// <summary>
        /// True in case the optional content group is locked.
        /// </summary>
        private bool locked;

        #endregion
    }
}
