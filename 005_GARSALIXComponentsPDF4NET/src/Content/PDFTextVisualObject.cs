using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Content {
    /// <summary>
    /// The PDF text visual object class.
    /// </summary>
    public class PDFTextVisualObject : PDFVisualObject {
        // Text run.
        private PDFTextRun textRun;
        // Text rendering mode.
        private PDFTextRenderingMode renderingMode;
        // Character spacing.
        private double characterSpacing;
        // Word spacing.
        private double wordSpacing;
        // Horizontal scaling.
        private double horizontalScaling;
        // Text leading.
        private double textLeading;
        // Text rise.
        private double textRise;
        // Text matrix.
        private PDFMatrix textMatrix;

        private string tag;
        private PDFCosDictionary properties;

        /// <summary>
        /// The text run may be null. ToString allows for that, but DisplayBounds does not check it.
        /// </summary>
        internal PDFTextVisualObject(PDFTextRun textRun, PDFContentStreamContainer visualObjectOwner) : base(visualObjectOwner) {
            this.textRun = textRun;
            this.type = PDFVisualObjectType.Text;
        }

        /// <summary>
        /// Gets the text run.
        /// </summary>
        public PDFTextRun TextFragment {
            // The property name differs from the field it returns. Callers use TextFragment.
            get { return this.textRun; }
        }

        /// <summary>
        /// Gets the text rendering mode.
        /// </summary>
        public PDFTextRenderingMode RenderingMode {
            get { return this.renderingMode; }
            internal set { this.renderingMode = value; }
        }

        /// <summary>
        /// Gets the character spacing.
        /// </summary>
        public double CharacterSpacing {
            get { return this.characterSpacing; }
            internal set { this.characterSpacing = value; }
        }

        /// <summary>
        /// Gets the word spacing.
        /// </summary>
        public double WordSpacing {
            get { return this.wordSpacing; }
            internal set { this.wordSpacing = value; }
        }

        /// <summary>
        /// Gets the horizontal scaling.
        /// </summary>
        public double HorizontalScaling {
            // The value is stored as parsed, with no scaling or range check applied here.
            get { return this.horizontalScaling; }
            internal set { this.horizontalScaling = value; }
        }

        /// <summary>
        /// Gets the text leading.
        /// </summary>
        public double TextLeading {
            get { return this.textLeading; }
            internal set { this.textLeading = value; }
        }

        /// <summary>
        /// Gets the text rise.
        /// </summary>
        public double TextRise {
            get { return this.textRise; }
            internal set { this.textRise = value; }
        }

        /// <summary>
        /// Gets the text matrix.
        /// </summary>
        public PDFMatrix TextMatrix {
            get { return this.textMatrix; }
            internal set { this.textMatrix = value; }
        }

        /// <summary>
        /// Gets the visual object's display bounds.
        /// </summary>
        /// <returns>The visual object's display bounds.</returns>
        public override PDFDisplayRectangle DisplayBounds {
            // Here we effectively return the corner points bounds.
            get { return MenuItemSet.AddAddin(this.textRun.Corners); }
        }

        /// <summary>
        /// Tag and properties of the marked-content sequence that holds the text, kept as read from
        /// the content stream.
        /// </summary>
        // Font dictionary and its resource name, as the content parser records them.
        internal PDFCosDictionary CleanConnection { get; set; }
        internal string EnableFunction { get; set; }

        internal string MarkedContentTag {
            get { return this.tag; }
            set { this.tag = value; }
        }

        internal PDFCosDictionary MarkedContentProperties  {
            get { return this.properties; }
            set { this.properties = value; }
        }

        /// <summary>
        /// Gets a string representing the current object.
        /// </summary>
        /// <returns>A string representing the current object.</returns>
        public override string ToString() {
            // With no run, an empty string is returned instead of throwing.
            if (this.textRun == null) {
                return "";
            }
            return this.textRun.ToString();
        }
    }
}
