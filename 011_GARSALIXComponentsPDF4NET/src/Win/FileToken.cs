using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;


namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// This class wraps a <see cref="PDFCosDictionary"/> object used for embedded file streams
    /// in a file specification dictionary.
    /// </summary>
    internal class FileToken
    {
        private PDFCosDictionary dictionary;
        private SymbolSerializer embeddedStream;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileToken"/> class.
        /// </summary>
        internal FileToken()
        {
            this.dictionary = new PDFCosDictionary();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileToken"/> class.
        /// </summary>
        /// <param name="dictionary">A dictionary which stores an embedded file specification data.</param>
        internal FileToken(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
            // The F entry may hold something other than a stream; in that case no serializer is
            // created and Stream stays null.
            PDFCosStream stream = this.dictionary[PDFNames.F] as PDFCosStream;
            if (stream != null)
            {
                embeddedStream = new SymbolSerializer(stream);
            }
        }

        /// <summary>
        /// Gets a dictionary which stores the data related to managing embedded file specification.
        /// </summary>
        internal PDFCosDictionary Dictionary
        {
            get
            {
                return this.dictionary;
            }
        }

        /// <summary>
        /// Gets or sets an embedded file stream associated with this specification.
        /// </summary>
        internal SymbolSerializer Stream
        {
            get 
            { 
                return embeddedStream; 
            }
            set
            {
                embeddedStream = value;
                if (embeddedStream != null)
                {
                    // The dictionary entry is kept in step with the field, so the stream written
                    // out always matches what Stream returns.
                    dictionary[PDFNames.F] = embeddedStream.UnregisterPartition;
                }
                else
                {
                    // Assigning null to the entry clears the embedded stream, so a null Stream
                    // never leaves a stale F entry behind.
                    dictionary[PDFNames.F] = null;
                }
            }
        }
    }
}
