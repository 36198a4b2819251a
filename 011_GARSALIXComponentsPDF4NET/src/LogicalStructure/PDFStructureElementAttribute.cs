using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// An attribute that completes the information necessary to interpret and present document content.
    /// </summary>
    /// <remarks>
    /// The <see cref="PDFStructureElementAttribute"/> class is a base class and implements the PDF specifications for attribute (Table 338). 
    /// Should be used for custom or unknown attributes.
    /// </remarks>
    public class PDFStructureElementAttribute
    {
        /// <summary>
        /// Subclasses read and write all of their values through this dictionary, so it holds the
        /// only state of an attribute.
        /// </summary>
        private PDFCosDictionary cosDict;

        /// <summary>
        /// Initializes a new instance of the PDFStructureElementAttribute class.
        /// </summary>
        public PDFStructureElementAttribute()
        {
            // A new attribute starts empty, and subclasses set their owner entry in their own
            // constructors.
            cosDict = new PDFCosDictionaryContainer();
        }

        /// <summary>
        /// Wraps a dictionary that already exists in a document, so changes go straight into it.
        /// </summary>
        internal PDFStructureElementAttribute(PDFCosDictionary cosDict)
        {
            this.cosDict = cosDict;
        }

        /// <summary>
        /// The <see cref="PDFCosDictionary"/> representing this PDFStructureElementAttribute
        /// </summary>
        public PDFCosDictionary CosDictionary
        {
            get { return cosDict; }
        }
    }
}
