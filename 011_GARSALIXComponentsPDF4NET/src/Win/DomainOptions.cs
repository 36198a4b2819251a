using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Redaction;
using GARSALIX.Components.PDF4NET.Core.Encodings;


namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// The save options.
    /// </summary>
    internal class DomainOptions : DomainDesigner
    {
        /// <summary>
        /// The redact rectangles.
        /// </summary>
        private List<PDFStandardRectangle> redactRectangles;

        /// <summary>
        /// The redact types.
        /// </summary>
        private List<PDFContentRedactType> redactTypes;

        /// <summary>
        /// The redact flags.
        /// </summary>
        private List<bool> redactFlags;


        /// <summary>
        /// Initializes a new instance of the <see cref="T:DomainOptions"/> class.
        /// </summary>
        /// <param name="saveOptionsDictionary">The save options dictionary.</param>
        internal DomainOptions(PDFCosDictionary saveOptionsDictionary)
            :
            base(saveOptionsDictionary)
        {
            // The three redaction lists start empty and are exposed directly, so callers add to
            // them in place; entries at the same index are read together, so keep the lists the
            // same length.
            this.redactRectangles = new List<PDFStandardRectangle>();
            // SaveOptions is set here rather than by the base constructor, so it is never null
            // after construction.
            this.SaveOptions = new PDFEncodingCollection();
            this.redactTypes = new List<PDFContentRedactType>();
            this.redactFlags = new List<bool>();
        }

        /// <summary>
        /// Gets the redact rectangles.
        /// </summary>
        /// <returns>PDFRedactRectangles.</returns>
        internal List<PDFStandardRectangle> BuildImage
        {
            // The live list is returned, not a copy; changes made through it are seen by every
            // later reader.
            get { return this.redactRectangles; }
        }

        /// <summary>
        /// Gets the redact types.
        /// </summary>
        /// <returns>PDFRedactType.</returns>
        internal List<PDFContentRedactType> ReplaceComponent
        {
            get { return this.redactTypes; }
        }

        /// <summary>
        /// Gets the redact flags.
        /// </summary>
        /// <returns>RedactFlags.</returns>
        internal List<bool> OpenPane
        {
            get { return this.redactFlags; }
        }
    }
}
