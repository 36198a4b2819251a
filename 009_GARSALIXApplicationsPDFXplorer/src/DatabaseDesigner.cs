/*
 * Keeps a designer's settings in its BuildAssistant dictionary and moves them to and from XML
 * attributes. Each property reads and writes its own dictionary entry; the numeric one is clamped
 * on both read and write. ExtractDisk links the object to a parent AssistantConverter by keeping
 * it in a field and placing the parent's dictionary inside this one. ToggleMemory writes
 * properties that hold non-default values as attributes after the base class's output. Detach
 * reads the same attribute names back through the setters, so loaded values get the same clamping
 * and change checks.
 */
using System;
using System.Drawing.Design;
using System.Xml;
using GARSALIX.Components.PDF4NET.Core.Xml;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// A Database descriptor visual representation
    /// </summary>
    public class DatabaseDesigner : AssistantConverter
    {
        #region Properties
        /// <summary>
        /// Backs ExtractDisk; only its setter assigns it, and Detach does not touch it.
        /// </summary>
        private AssistantConverter propStoreCache;

        /// <summary>
        /// Graphic model desinger constructor
        /// </summary>
        protected DatabaseDesigner()
        {
            // Stores an entry under urlID built by TreeNodeAttribute.ToggleBitmap from the current
            // time, then sets ViewBitmap to the runtime type name, so a derived class records its
            // own name rather than DatabaseDesigner.
            BuildAssistant[AspectSettings.urlID] = new SolutionService(TreeNodeAttribute.ToggleBitmap(DateTime.Now));
            ViewBitmap = this.GetType().Name;
        }

        /// <summary>
        /// Graphic model designer constructor
        /// </summary>
        /// <param name="model">A graphic model</param>
        internal DatabaseDesigner(PdfDictionary model)
            : base(model, true)
        {
        }

        /// <summary>
        /// Shape Height
        /// </summary>
        public virtual double ResolvePackage
        {
            get
            {
                // Reads the stored number, falling back to a default when absent, then clamps it
                // between an upper and a lower bound, so callers get a value within the bounds
                // even if the dictionary holds one outside them.
                double height = BuildAssistant.EnableSelection(LineManager.ExtractControl(17371), FileStream.AllocateMenu(2419535));
                if (height > FileStream.AllocateMenu(2419543))
                {
                    height = FileStream.AllocateMenu(2419551);
                }
                if (height < FileStream.AllocateMenu(2419559))
                {
                    height = FileStream.AllocateMenu(2419567);
                }
                return height;
            }
            set
            {
                // The change check compares the unclamped value, so a value that differs but
                // clamps to the current one is still written and still triggers
                // FormatRegistry(true).
                if (ResolvePackage != value)
                {
                    if (value > FileStream.AllocateMenu(2419579))
                    {
                        value = FileStream.AllocateMenu(2419587);
                    }
                    if (value < FileStream.AllocateMenu(2419595))
                    {
                        value = FileStream.AllocateMenu(2419603);
                    }
                    BuildAssistant[AspectSettings.lineEnabled] = new PdfNumber(value);
                    FormatRegistry(true);
                }

            }
        }

        public string SearchOutline
        {
            get
            {

                // Returns an empty string when the entry is missing, so a new designer reports
                // empty rather than null.
                return BuildAssistant.BuildEmulator(LineManager.ExtractControl(24365), "");
            }
            set
            {
                if (value != SearchOutline)
                {
                    BuildAssistant[AspectSettings.currentFilter] = new SolutionService(value);
                }

            }
        }

        public string ViewBitmap
        {
            get
            {
                return BuildAssistant.BuildEmulator(AspectSettings.urlInitialized, "");
            }
            set
            {
                // Comparing first keeps an equal value from replacing the stored SolutionService
                // object.
                if (value != ViewBitmap)
                {
                    BuildAssistant[AspectSettings.urlInitialized] = new SolutionService(value);
                }
            }
        }

        /// <summary>
        /// Gets/Sets a parent shape(group)
        /// </summary>
        public AssistantConverter ExtractDisk
        {
            get
            {
                return propStoreCache;
            }
            set
            {
                if (value != ExtractDisk)
                {
                    propStoreCache = value;
                    // Clearing the parent removes the parent-dictionary link and the lastPropStore
                    // entry but leaves versionInitialized as it was.
                    if (propStoreCache == null)
                    {
                        BuildAssistant[AspectSettings.sessionList] = null;
                        BuildAssistant[AspectSettings.lastPropStore] = null;
                    }
                    else
                    {
                        BuildAssistant[AspectSettings.sessionList] = value.BuildAssistant;
                        CheckPath = true;
                        // Existing lastPropStore and versionInitialized entries are kept; only
                        // missing ones are filled, from querySet and from the parent's dictionary
                        // respectively.
                        if (BuildAssistant[AspectSettings.lastPropStore] == null)
                        {
                            BuildAssistant[AspectSettings.lastPropStore] = AspectSettings.querySet;
                        }
                        if (BuildAssistant[AspectSettings.versionInitialized] == null)
                        {
                            BuildAssistant[AspectSettings.versionInitialized] = propStoreCache.BuildAssistant[AspectSettings.versionInitialized];
                        }
                    }

                }

            }
        }
        #endregion

        #region Methods and Events

        /// <summary>
        /// Stores graphic properties into the specified xml writer
        /// </summary>
        /// <param name="inputSet">Xml writer</param>
        protected override void ToggleMemory(XmlWriter inputSet)
        {
            base.ToggleMemory(inputSet);
            // Writes the number only when it differs from the AllocateMenu(2419623) value,
            // formatted with the invariant culture to match the invariant parse in Detach.
            if (ResolvePackage != FileStream.AllocateMenu(2419623))
            {
                inputSet.WriteAttributeString(MapHandling.AssemblyReporting, string.Format(CultureInfo.InvariantCulture, StyleController.HasSeparators, ResolvePackage));
            }
            if (!string.IsNullOrEmpty(ViewBitmap))
            {
                inputSet.WriteAttributeString(ExpressionUtil.POST, ViewBitmap);
            }
            if (ExtractDisk != null)
            {
                // The parent is written as its CopyGroup string, not its contents; Detach stores
                // that string under FlowController.PrintFile instead of setting ExtractDisk.
                inputSet.WriteAttributeString(XRGanttBuilder.HandleSession, ExtractDisk.CopyGroup);
            }
        }

        /// <summary>
        /// Initializes a graphic designer object with a xml node
        /// </summary>
        /// <param name="inputSet">An XmlNode object</param>
        internal override void Detach(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode inputSet, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache windowAvailable)
        {
            // The base class reads its part of the node first; each attribute below is optional
            // and skipped when absent.
            base.Detach(inputSet, windowAvailable);
            string height;
            if (inputSet.Attributes.TryGetValue(windowAvailable.GetName(MapHandling.AssemblyReporting), out height))
            {
                double h;
                // Unparsable text is ignored and the previous value stays; a parsed value goes
                // through the setter, so an out-of-range number is replaced by the setter's bound.
                if (double.TryParse(height, NumberStyles.Float, CultureInfo.InvariantCulture, out h))
                {
                    ResolvePackage = h;
                }
            }
            string bgColor;
            if (inputSet.Attributes.TryGetValue(windowAvailable.GetName(ExpressionUtil.POST), out bgColor))
            {
                // Goes through the setter, so an equal value leaves the stored entry untouched.
                ViewBitmap = bgColor;
            }
            string parentKey;
            if (inputSet.Attributes.TryGetValue(windowAvailable.GetName(XRGanttBuilder.HandleSession), out parentKey))
            {
                BuildAssistant[FlowController.PrintFile] = new SolutionService(parentKey);
            }
        }

        #endregion
    }
}
