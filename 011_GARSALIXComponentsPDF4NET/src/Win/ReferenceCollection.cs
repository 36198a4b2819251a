using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// This class specifies a reference to external file. A reference may or may not embeds a file stream itself.
    /// This class is a wrapper defines PDF file specification data structure.
    /// </summary>
    internal class ReferenceCollection
    {
        private PDFCosDictionary dictionary;
        private FileToken embeddedFile;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceCollection"/> class.
        /// </summary>
        internal ReferenceCollection()
            : this(new PDFCosDictionaryContainer())
        {
            // The Type entry is set only for new specifications; wrapped dictionaries are left
            // exactly as they were read.
            dictionary[PDFNames.Type] = PDFNames.Filespec;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceCollection"/> class.
        /// </summary>
        /// <param name="dictionary">A dictionary object which hold information about file specification.</param>
        internal ReferenceCollection(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
            // An EF entry that is not a dictionary is ignored, and TokenModel then stays null.
            PDFCosDictionary efDict = this.dictionary[PDFNames.EF] as PDFCosDictionary;
            if (efDict != null)
            {
                embeddedFile = new FileToken(efDict);
            }
        }

        /// <summary>
        /// Gets a dictionary object which stores the file specification data.
        /// </summary>
        internal PDFCosDictionary Dictionary
        {
            get
            {
                return this.dictionary;
            }
        }

        /// <summary>
        /// Gets or sets a file specification.
        /// </summary>
        internal string FileName
        {
            get 
            {
                // UF is read first, with F used only when UF is absent; an empty string is
                // returned when neither exists.
                string fName = dictionary.EditNetwork(PDFNames.UF, null);
                if (fName == null)
                {
                    fName = dictionary.EditNetwork(PDFNames.F, "");
                }
                return fName;
            }
            set 
            {
                if (string.IsNullOrEmpty(value))
                {
                    // Both null and empty names are rejected here, because the getter treats an
                    // empty result as "no file name".
                    throw new ArgumentNullException("File name cannot be null or empty.");
                }
                // F and UF are always written together with the same value, so either key gives
                // the same name back to the getter.
                dictionary[PDFNames.F] = new PDFCosString(value);
                dictionary[PDFNames.UF] = new PDFCosString(value);
            }
        }

        /// <summary>
        /// Gets or sets a description which may be used to describe an external file specified by file specification.
        /// </summary>
        internal string Desc
        {
            get 
            {
                return dictionary.EditNetwork(PDFNames.Desc, "");
            }
            set 
            {
                // A null description removes the Desc entry, while an empty string is still stored
                // as an empty PDF string.
                if (value == null)
                {
                    dictionary[PDFNames.Desc] = null;
                }
                else
                {
                    dictionary[PDFNames.Desc] = new PDFCosString(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets an embedded file stream if exist.
        /// </summary>
        internal FileToken TokenModel
        {
            get 
            {
                return embeddedFile;                
            }
            set 
            { 
                embeddedFile = value;
                if (embeddedFile != null)
                {
                    // The EF entry shares the token's dictionary, so later changes made through
                    // the token show up in this specification.
                    dictionary[PDFNames.EF] = embeddedFile.Dictionary;
                }
                else
                {
                    // Clearing EF drops the embedded copy, leaving a reference to the external
                    // file only.
                    dictionary[PDFNames.EF] = null;
                }
            }
        }
    }
}
