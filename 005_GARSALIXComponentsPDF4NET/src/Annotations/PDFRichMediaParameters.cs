using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// The PDFRichMediaParameters class represents the parameters of a richmedia instance.
    /// </summary>
    public class PDFRichMediaParameters
    {
        private PDFCosDictionary cosParams;

        /// <summary>
        /// Creates a new instance of the PDFRichMediaParameters class.
        /// </summary>
        public PDFRichMediaParameters()
        {
            // New parameters bind to the background and carry an empty FlashVars string, so
            // Variables reads an empty string.
            cosParams = new PDFCosDictionaryContainer();
            cosParams[PDFNames.Type] = PDFNames.RichMediaParams;
            cosParams[PDFNames.Binding] = PDFNames.Background;
            cosParams[PDFNames.FlashVars] = new PDFCosString("");
        }

        /// <summary>
        /// Creates a new instance of the PDFRichMediaParameters class.
        /// </summary>
        /// <param name="props">The COS dictionary containing the media instance parameters.</param>
        internal PDFRichMediaParameters(PDFCosDictionary props)
        {
            // The dictionary is wrapped as is; entries it lacks are not filled in.
            cosParams = props;
        }

        /// <summary>
        /// Gets the cos dictionary for the parameters.
        /// </summary>
        internal PDFCosDictionary CosParams
        {
            get { return cosParams; }
            set { cosParams = value; }
        }

        /// <summary>
        /// Gets the string for the flash variables
        /// </summary>
        public string Variables 
        {
            // A missing FlashVars reads as an empty string.
            get { return cosParams.GetAsString("/FlashVars", ""); }
            // Null is stored as an empty string so the entry is always a string.
            set { cosParams[PDFNames.FlashVars] = new PDFCosString(value ?? ""); }
        }
    }
}
