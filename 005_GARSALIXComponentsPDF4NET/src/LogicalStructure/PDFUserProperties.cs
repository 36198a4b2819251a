using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Represents a sequence of key-value pairs that may be used to record attributes
    /// associated with a structure element containing user properties.
    /// </summary>
    public class PDFUserProperties : PDFStructureElementAttribute
    {
        #region Members

        private PDFUserPropertyCollection properties;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFUserProperties"/> class.
        /// </summary>
        public PDFUserProperties()
            : base()
        {
            // Marks the attribute's owner as UserProperties; P holds the property array.
            CosDictionary[PDFNames.O] = PDFNames.UserProperties;
            properties = new PDFUserPropertyCollection();
            // The collection's live array is stored, so properties added later appear in P.
            CosDictionary[PDFNames.P] = this.properties.CloneServer;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFUserProperties"/> class based on existing <see cref="PDFCosObject"/> structures. 
        /// </summary>
        /// <param name="cosDictionary">The PDF dictionary containing the structure element attributes.</param>
        internal PDFUserProperties(PDFCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            properties = new PDFUserPropertyCollection(cosDictionary[PDFNames.P] as PDFCosArray);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the properties of <see cref="PDFUserProperties"/> attribute.
        /// </summary>
        public PDFUserPropertyCollection Properties
        {
            get
            {
                return properties;
            }
        }

        #endregion
    }
}
