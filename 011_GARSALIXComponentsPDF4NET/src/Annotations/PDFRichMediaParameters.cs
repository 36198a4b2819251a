using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Encapsulates a <see cref="PDFRichMediaParameters"/> object.
    /// </summary>
    public class PDFRichMediaParameters
    {
        PDFCosDictionary dictionary;

        /// <summary>
        /// Creates a new <see cref="PDFRichMediaParameters"/> instance.
        /// </summary>
        public PDFRichMediaParameters()
        {
            dictionary = new PDFCosDictionaryContainer();
            dictionary[PDFNames.Type] = PDFNames.RichMediaParams;
            // A new parameters object defaults to the Background binding with empty Flash
            // variables.
            dictionary[PDFNames.Binding] = PDFNames.Background;
            dictionary[PDFNames.FlashVars] = new PDFCosString("");
        }

        /// <summary>
        /// Creates a new <see cref="PDFRichMediaParameters"/> instance.
        /// </summary>
        /// <param name="dictionary">Parameters dictionary.</param>
        internal PDFRichMediaParameters(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
        }

        /// <summary>
        /// Gets or sets underlying COS object.
        /// </summary>
        internal PDFCosDictionary Dictionary
        {
            get { return dictionary; }
            set { dictionary = value; }
        }

        /// <summary>
        /// Gets or sets the variables passed to the Flash content of the rich media instance.
        /// </summary>
        public string Variables
        {
            // A missing entry reads back as an empty string.
            get { return dictionary.GetValue(PDFNames.FlashVars, ""); }
            // Null is stored as an empty string, so FlashVars is never removed by this setter.
            set { dictionary[PDFNames.FlashVars] = new PDFCosString(value != null ? value : ""); }
        }
    }
}
