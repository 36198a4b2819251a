/*
 * Wraps one optional content group's Cos dictionary and exposes its settings as properties. The
 * public constructor builds a new dictionary with Type set to OCG, and the internal one wraps a
 * dictionary that already exists. Name and the three usage states are read from and written to
 * that dictionary. DefaultState, Locked and UniqueId live only in fields here. VisibilityState,
 * PrintState and ExportState each map to a subdictionary of the Usage entry (View, Print or
 * Export) that holds ON or OFF. When the subdictionary is missing, the property reads as its "when
 * on" or "when visible" value.
 */
namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
    using System;

    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary>
    /// Represents content that is drawn in a graphical rendered surface.
    /// </summary>
    public class PDFOptionalContentGroup
    {
        /// <summary>
        /// Keeps the cos container.
        /// </summary>
        private PDFCosDictionary container;

        /// <summary>
        /// Keeps the optional content group unique identifier.
        /// </summary>
        private string uniqueString;

        /// <summary>
        /// Keeps the default rendering state.
        /// </summary>
        private PDFOptionalContentGroupDefaultState defaultState;

        /// <summary>
        /// Keeps a flag of whether the visibility state could be changed by Viewer applications' user interface.
        /// </summary>
        private bool locked;

        /// <summary>
        /// Initialize new instance of the class;
        /// </summary>
        public PDFOptionalContentGroup()
        {
            // The identifier is a fixed prefix followed by Guid.NewGuid() in its default text
            // form, so each group built here gets a different value.
            this.uniqueString = "GARSALIX.Components.PDF4NET  " + Guid.NewGuid().ToString();

            this.container = new PDFCosDictionaryContainer();
            // Only the Type entry is written; Name and Usage are added later, when their setters
            // run.
            this.container[PDFNames.Type] = PDFNames.OCG;

            // A new group starts on and unlocked. The Usage entry is absent, so all three
            // usage-state getters return their "when visible" values.
            this.defaultState = PDFOptionalContentGroupDefaultState.On;
            this.locked = false;
        }

        /// <summary>
        /// Initialize new instance of the class;
        /// </summary>
        /// <param name="container">The associated Cos container.</param>
        internal PDFOptionalContentGroup(PDFCosDictionary container)
        {
            this.container = container;
            // A group loaded from an existing dictionary starts at None. uniqueString stays null
            // and locked stays false until something sets them; for example,
            // PDFOptionalContentProperties sets On, Off or Locked from the ON, OFF and Locked
            // arrays.
            this.defaultState = PDFOptionalContentGroupDefaultState.None;
        }

        /// <summary>
        /// Gets/sets the associated Cos container.
        /// </summary>
        internal PDFCosDictionary Container
        {
            get { return this.container; }
            set { this.container = value; }
        }

        /// <summary>
        /// Gets/sets unique identifier.
        /// </summary>
        internal string UniqueId
        {
            get { return this.uniqueString; }
            set { this.uniqueString = value; }
        }

        /// <summary>
        /// Gets/sets the optional content group name.
        /// </summary>
        public string Name
        {
            // The getter passes the key "Name" and null to UpdateDevice. The setter stores a
            // PDFCosString under PDFNames.Name.
            get { return this.container.UpdateDevice("Name", null); }
            set
            {
                // Empty strings are rejected together with null, and both raise
                // ArgumentNullException.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }

                this.container[PDFNames.Name] = new PDFCosString(value);
            }
        }

        /// <summary>
        /// Gets/sets the optional content group default state.
        /// </summary>
        public PDFOptionalContentGroupDefaultState DefaultState
        {
            get { return this.defaultState; }
            set { this.defaultState = value; }
        }

        /// <summary>
        /// Gets/sets whether the visibility state could be changed by Viewer applications' user interface.
        /// </summary>
        public bool Locked
        {
            get { return this.locked; }
            set { this.locked = value; }
        }

        /// <summary>
        /// Gets/sets the visibility state only for viewing.
        /// </summary>
        public PDFOptionalContentGroupVisibilityState VisibilityState
        {
            get
            {
                // This is the result when there is no Usage dictionary, no View dictionary inside
                // it, or a state string other than "ON" or "OFF".
                PDFOptionalContentGroupVisibilityState result = PDFOptionalContentGroupVisibilityState.VisibleWhenOn;
                PDFCosDictionary usageDictionary = this.container[PDFNames.Usage] as PDFCosDictionary;
                if (usageDictionary != null)
                {
                    PDFCosDictionary viewState = usageDictionary[PDFNames.View] as PDFCosDictionary;
                    if (viewState != null)
                    {
                        // The state is read through UpdateDevice with the key "ViewState" and an
                        // empty default. An empty result fails both comparisons below and keeps
                        // VisibleWhenOn.
                        string state = viewState.UpdateDevice("ViewState", string.Empty);
                        if (state == "ON")
                        {
                            result = PDFOptionalContentGroupVisibilityState.AlwaysVisible;
                        }
                        else if (state == "OFF")
                        {
                            result = PDFOptionalContentGroupVisibilityState.NeverVisible;
                        }
                    }
                }

                return result;
            }
            set
            {
                // Comparing against the current value first means that assigning the value already
                // in effect leaves the dictionary untouched. When Usage is missing, the getter
                // yields VisibleWhenOn, so a differing value reaches the code below that creates
                // Usage.
                if (value != this.VisibilityState)
                {
                    PDFCosDictionary usageDictionary = this.container[PDFNames.Usage] as PDFCosDictionary;
                    if (usageDictionary == null)
                    {
                        // A Usage dictionary is created only for the two explicit states.
                        // VisibleWhenOn is stored by removing View rather than by writing an
                        // entry.
                        if ((value == PDFOptionalContentGroupVisibilityState.AlwaysVisible) || (value == PDFOptionalContentGroupVisibilityState.NeverVisible))
                        {
                            usageDictionary = new PDFCosDictionary();
                            this.container[PDFNames.Usage] = usageDictionary;
                        }
                    }

                    if (value == PDFOptionalContentGroupVisibilityState.VisibleWhenOn)
                    {
                        // Setting View to null drops the explicit state, so the getter falls back
                        // to VisibleWhenOn. The Usage dictionary itself stays in place, even if it
                        // is now empty.
                        usageDictionary[PDFNames.View] = null;
                    }
                    else
                    {
                        PDFCosDictionary viewState = usageDictionary[PDFNames.View] as PDFCosDictionary;
                        if (viewState == null)
                        {
                            viewState = new PDFCosDictionary();
                            usageDictionary[PDFNames.View] = viewState;
                        }

                        // Example: on a new group, setting NeverVisible finds no Usage, creates
                        // Usage and View, and writes OFF. The getter then reads "OFF" and returns
                        // NeverVisible. Setting it back to VisibleWhenOn removes View.
                        viewState[PDFNames.ViewState] = value == PDFOptionalContentGroupVisibilityState.AlwaysVisible ? PDFNames.ON : PDFNames.OFF;
                    }
                }
            }
        }

        /// <summary>
        /// Gets/sets the visibility state only for printing.
        /// </summary>
        public PDFOptionalContentGroupPrintState PrintState
        {
            get
            {
                // The print state follows the same rules as VisibilityState, but under the Print
                // subdictionary; the key "PrintState" is passed to UpdateDevice when reading.
                PDFOptionalContentGroupPrintState result = PDFOptionalContentGroupPrintState.PrintWhenVisible;
                PDFCosDictionary usageDictionary = this.container[PDFNames.Usage] as PDFCosDictionary;
                if (usageDictionary != null)
                {
                    PDFCosDictionary printState = usageDictionary[PDFNames.Print] as PDFCosDictionary;
                    if (printState != null)
                    {
                        string state = printState.UpdateDevice("PrintState", string.Empty);
                        if (state == "ON")
                        {
                            result = PDFOptionalContentGroupPrintState.AlwaysPrint;
                        }
                        else if (state == "OFF")
                        {
                            result = PDFOptionalContentGroupPrintState.NeverPrint;
                        }
                    }
                }

                return result;
            }
            set
            {
                // As with VisibilityState, an unchanged value is skipped, and Usage is created
                // only for AlwaysPrint or NeverPrint.
                if (value != this.PrintState)
                {
                    PDFCosDictionary usageDictionary = this.container[PDFNames.Usage] as PDFCosDictionary;
                    if (usageDictionary == null)
                    {
                        if ((value == PDFOptionalContentGroupPrintState.AlwaysPrint) || (value == PDFOptionalContentGroupPrintState.NeverPrint))
                        {
                            usageDictionary = new PDFCosDictionary();
                            this.container[PDFNames.Usage] = usageDictionary;
                        }
                    }

                    if (value == PDFOptionalContentGroupPrintState.PrintWhenVisible)
                    {
                        // Removing the Print entry restores PrintWhenVisible without touching the
                        // View or Export entries that share the same Usage dictionary.
                        usageDictionary[PDFNames.Print] = null;
                    }
                    else
                    {
                        PDFCosDictionary printState = usageDictionary[PDFNames.Print] as PDFCosDictionary;
                        if (printState == null)
                        {
                            printState = new PDFCosDictionary();
                            usageDictionary[PDFNames.Print] = printState;
                        }

                        // AlwaysPrint is written as ON and NeverPrint as OFF, and these match the
                        // strings the getter compares against.
                        printState[PDFNames.PrintState] = value == PDFOptionalContentGroupPrintState.AlwaysPrint ? PDFNames.ON : PDFNames.OFF;
                    }
                }
            }
        }

        /// <summary>
        /// Gets/sets the visibility state only for exporting.
        /// </summary>
        public PDFOptionalContentGroupExportState ExportState
        {
            get
            {
                // The export state mirrors the other two usage states, under the Export
                // subdictionary and the key "ExportState".
                PDFOptionalContentGroupExportState result = PDFOptionalContentGroupExportState.ExportWhenVisible;
                PDFCosDictionary usageDictionary = this.container[PDFNames.Usage] as PDFCosDictionary;
                if (usageDictionary != null)
                {
                    PDFCosDictionary exportState = usageDictionary[PDFNames.Export] as PDFCosDictionary;
                    if (exportState != null)
                    {
                        string state = exportState.UpdateDevice("ExportState", string.Empty);
                        if (state == "ON")
                        {
                            result = PDFOptionalContentGroupExportState.AlwaysExport;
                        }
                        else if (state == "OFF")
                        {
                            result = PDFOptionalContentGroupExportState.NeverExport;
                        }
                    }
                }

                return result;
            }
            set
            {
                // An unchanged value is skipped. Usage is created only when AlwaysExport or
                // NeverExport is requested and none exists.
                if (value != this.ExportState)
                {
                    PDFCosDictionary usageDictionary = this.container[PDFNames.Usage] as PDFCosDictionary;
                    if (usageDictionary == null)
                    {
                        if ((value == PDFOptionalContentGroupExportState.AlwaysExport) || (value == PDFOptionalContentGroupExportState.NeverExport))
                        {
                            usageDictionary = new PDFCosDictionary();
                            this.container[PDFNames.Usage] = usageDictionary;
                        }
                    }

                    if (value == PDFOptionalContentGroupExportState.ExportWhenVisible)
                    {
                        // Clearing Export returns the getter to ExportWhenVisible. The sibling
                        // View and Print entries are kept.
                        usageDictionary[PDFNames.Export] = null;
                    }
                    else
                    {
                        PDFCosDictionary exportState = usageDictionary[PDFNames.Export] as PDFCosDictionary;
                        if (exportState == null)
                        {
                            exportState = new PDFCosDictionary();
                            usageDictionary[PDFNames.Export] = exportState;
                        }

                        // AlwaysExport is stored as ON and NeverExport as OFF, which the getter
                        // maps back to the same two values.
                        exportState[PDFNames.ExportState] = value == PDFOptionalContentGroupExportState.AlwaysExport ? PDFNames.ON : PDFNames.OFF;
                    }
                }
            }
        }
    }
}
