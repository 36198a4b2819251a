using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents the settings that apply to all of the assistants of a PDFXplorer component.
    /// </summary>
    public class QueueScope
    {
        /// <summary>
        /// The wrapped settings store; every public property reads from and writes to it, so
        /// replacing it through RebuildToolbar changes all values at once.
        /// </summary>
        private PdfDictionary keywordsID;
        private AssistantConverter windowAvailable;
        private MethodSerializer firstCategory;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueScope"/> class.
        /// </summary>
        public QueueScope() { this.keywordsID = new PdfDictionary(); this.keywordsID[AspectSettings.dataCount] = AspectSettings.lockHeader; }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueScope"/> class.
        /// </summary>
        /// <param name="keywordsID">The <see cref="PdfDictionary"/> object to wrap.</param>
        internal QueueScope(PdfDictionary keywordsID) { this.keywordsID = keywordsID; }

        internal PdfDictionary RebuildToolbar { get { return keywordsID; } set { keywordsID = value; } }

        /// <summary>
        /// Assigning a new converter hands it the handler stored while none was attached, so a
        /// handler set earlier is not lost.
        /// </summary>
        internal AssistantConverter ToggleDialog { get { return windowAvailable; } set { if ((windowAvailable = value) != null && firstCategory != null) windowAvailable.CheckContext(firstCategory); } }

        /// <summary>
        /// Gets or sets the marker style of PDFXplorer's assistants.
        /// </summary>
        /// <value>One of the <see cref="VectorManager"/> values.</value>
        public VectorManager ToggleAssistant
        {
            get
            {
                VectorManager style = VectorManager.keywordsID;

                // An empty or unrecognised code falls through the switch and yields the default
                // VectorManager.keywordsID.
                string styleString = keywordsID.BuildEmulator(AspectSettings.managerHeader, string.Empty);

                switch (styleString)
                {
                    case "d": style = VectorManager.keywordsID; break;
                    case "rd": style = VectorManager.windowAvailable; break;
                    case "s": style = VectorManager.firstCategory; break;
                    case "b": style = VectorManager.lastHandler; break;
                    case "l": style = VectorManager.previousLock; break;
                }

                return style;
            }

            set
            {
                // Starting from "d" means any VectorManager value not listed below is written as
                // the default style.
                string styleString = "d";

                switch (value)
                {
                    case VectorManager.keywordsID: styleString = "d"; break;
                    case VectorManager.windowAvailable: styleString = "rd"; break;
                    case VectorManager.firstCategory: styleString = "s"; break;
                    case VectorManager.lastHandler: styleString = "b"; break;
                    case VectorManager.previousLock: styleString = "l"; break;
                }

                // The style is kept as a short code ("d", "rd", "s", "b" or "l"), and the getter
                // maps it back.
                keywordsID[AspectSettings.managerHeader] = new GroupEditor(styleString);
            }
        }

        /// <summary>
        /// Gets or sets the color components of PDFXplorer's assistants.
        /// </summary>
        /// <value>An array of color components, or null if no color is set.</value>
        public double[] BuildFile
        {
            get
            {
                double[] colorArray = null;

                // A missing entry, or one that is not a PdfArray, reads as null rather than
                // throwing.
                PdfArray rgbColor = keywordsID[AspectSettings.generatorHeader] as PdfArray;

                if (rgbColor != null) colorArray = rgbColor.IncreaseDomain();

                return colorArray;
            }
            set
            {
                // Setting null removes the stored entry rather than storing an empty array.
                if (value != null)
                    keywordsID[AspectSettings.generatorHeader] = new PdfArray(value);
                else
                    keywordsID.ExitIcon(AspectSettings.generatorHeader);
            }
        }

        /// <summary>
        /// Gets or sets the opacity of a PDFXplorer assistant.
        /// </summary>
        /// <value>A double that specifies the opacity of the assistant color.</value>
        /// <remarks>
        /// <para>
        /// <b>Opacity</b> is the degree of transparency of fill. The value range is 0 to 1:
        /// <list type="bullet">
        /// <item>
        /// <description>0 means fully transparent fill</description>
        /// </item>
        /// <item>
        /// <description>1 means fully opaque fill</description>
        /// </item>
        /// <item>
        /// <description>0 &lt; value &lt; 1 results in semi-transparent fill</description>
        /// </item>
        /// </list>
        /// </para>
        /// </remarks>
        public double DeleteDomain
        {
            get
            {
                // When no opacity is stored, 0.25 is returned.
                return keywordsID.EnableSelection("o", (double)0.25);
            }
            set
            {
                // Only negative values are rejected; values above 1 are stored as given.
                if (value < (double)0) throw new ArgumentOutOfRangeException("o");

                keywordsID[AspectSettings.firstSyncObject] = new PdfNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets the handler used by the assistants.
        /// </summary>
        /// <value>A <see cref="MethodSerializer"/> object. The default value is null.</value>
        public MethodSerializer DeployEditor
        {
            // While a converter is attached, the handler lives in the converter and the local
            // field is ignored; otherwise the local field holds it.
            get { return windowAvailable != null ? windowAvailable.BatchBuildPciture() : firstCategory; }
            set { if (windowAvailable != null) windowAvailable.CheckContext(value); else firstCategory = value; }
        }
    }
}
