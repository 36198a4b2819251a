using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Mark information dictionary.
    /// </summary>
    public class PDFMarkInformation
    {
        private PDFCosDictionary dictionary = null;

        /// <summary>
        /// Creates new empty instance of mark information
        /// </summary>
        public PDFMarkInformation()
        {
            // Unlike the other structure classes, this creates a plain PDFCosDictionary, not a
            // container.
            dictionary = new PDFCosDictionary();
        }

        internal PDFMarkInformation(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
        }


        internal PDFCosDictionary CosDictionary
        {
            get
            {
                return dictionary;
            }
        }

        /// <summary>
        /// Key for accessing the Marked boolean
        /// </summary>
        public bool IsTaggedPDF
        {
            get
            {
                // A missing Marked key reads as false, and reading never adds the key.
                return dictionary.GetKeyValueAsBool(PDFNames.Marked, false);
            }
            set
            {
                // Every set writes an explicit boolean, so setting false adds a Marked false entry
                // instead of removing the key.
                dictionary[PDFNames.Marked] = new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Key for accessing the UserProperties boolean
        /// </summary>
        public bool HasUserProperties
        {
            get
            {
                // A missing UserProperties key reads as false.
                return dictionary.GetKeyValueAsBool(PDFNames.UserProperties, false);
            }
            set
            {
                dictionary[PDFNames.UserProperties] = new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Key for accessing the Suspects boolean
        /// </summary>
        public bool HasTagSuspects
        {
            get
            {
                // A missing Suspects key reads as false; setting writes the key even when the
                // value is false.
                return dictionary.GetKeyValueAsBool(PDFNames.Suspects, false);
            }
            set
            {
                dictionary[PDFNames.Suspects] = new PDFCosBoolean(value);
            }
        }
    }
}
