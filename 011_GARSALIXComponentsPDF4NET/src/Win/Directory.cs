using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Holds the version numbers of the product.
    /// </summary>
    internal class VersionInfo
    {
        /// <summary>
        /// The three version strings are kept as separate constants, so a version change has to
        /// update each of them.
        /// </summary>
        private const string ShortVersion = "10.0.0";
        internal const string AssemblyVersion = "10.0.0.1";
        internal const string ProductVersion = "10.0.0";

        public VersionInfo()
        {
        }
    }

    /// <summary>
    /// Represents the dictionary that references the stream of an embedded file.
    /// </summary>
    class EmbeddedFileDictionary
    {
        /// <summary>
        /// The file object. The embedded file stream is associated with this object, so it can be accessed through this one.
        /// </summary>
        private PDFCosDictionary dictionary;
        private EmbeddedFileStream fileStream;

        /// <summary>
        /// Creates a new, empty embedded file dictionary.
        /// </summary>
        internal EmbeddedFileDictionary()
        {
            // A dictionary made here starts with no F entry and no stream until EmbeddedFile is
            // set.
            dictionary = new PDFCosDictionary();
        }
        /// <summary>
        /// Creates a new instance of EmbeddedFileDictionary.
        /// </summary>
        /// <param name="dictionary">The named embedded file object.</param>
        internal EmbeddedFileDictionary(PDFCosDictionary dictionary)
        {
            // The given dictionary is kept by reference, so later changes through EmbeddedFile
            // write into the caller's dictionary.
            this.dictionary = dictionary;
            // An F entry that is missing or is not a stream leaves fileStream null, and
            // EmbeddedFile then returns null.
            PDFCosStream data = dictionary[PDFNames.F] as PDFCosStream;
            if (data != null)
            {
                fileStream = new EmbeddedFileStream(data);
            }
        }

        /// <summary>
        /// Gets the cos file object.
        /// </summary>
        /// <value>The cos file object.</value>
        internal PDFCosDictionary CosDictionary
        {
            get { return dictionary; }
        }
        /// <summary>
        /// Gets or sets the stream of the embedded file.
        /// </summary>
        internal EmbeddedFileStream EmbeddedFile
        {
            get { return fileStream; }
            set
            {
                fileStream = value;
                if (fileStream != null)
                {
                    // Keeps the F entry pointing at the same cos stream that the wrapper edits, so
                    // data written through the wrapper ends up in the dictionary.
                    dictionary[PDFNames.F] = fileStream.CosStream;
                }
                else
                {
                    // Setting null also clears the F entry, so the dictionary never points at a
                    // stream the wrapper no longer holds.
                    dictionary[PDFNames.F] = null;
                }
            }
        }
    }
}
