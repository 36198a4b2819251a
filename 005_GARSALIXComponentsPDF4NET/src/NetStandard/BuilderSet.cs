using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// This class can be used when you want to play media clips only when 
    /// an additional software component is set. It can also be used when 
    /// you want to select between various software components under the user's 
    /// preferences.
    /// </summary>
    internal class BuilderSet 
    {
        /// <summary>
        /// Backing dictionary; the rendition options hold a reference to it, so edits here reach
        /// the file.
        /// </summary>
        private PDFCosDictionaryContainer softwareDict;
        private FileSpecificationDictionary softwareAssembly;        /// <summary>
        /// Initializes a new instance of the <see cref="BuilderSet"/> class.
        /// </summary>
        internal BuilderSet()
        {
            softwareDict = new PDFCosDictionaryContainer();
            // Marks the dictionary as a media clip data entry, with the TF permission preset to
            // "TEMPACCESS" below.
            softwareDict[PDFNames.S] = PDFNames.MCD;

            PDFCosDictionary pDict = new PDFCosDictionary();
            pDict[PDFNames.TF] = new PDFCosString("TEMPACCESS");

            softwareDict[PDFNames.P] = pDict;
        }		/// <summary>
        /// Gets or sets the assembler dict.
        /// </summary>
        /// <value>The assembler dict.</value>
        internal PDFCosDictionaryContainer AddAddin
        {			get { return softwareDict; }
            set { softwareDict = value; }
        }		/// <summary>
        /// Gets or sets the name that will be displayed to the user for 
        /// possible selection. This allows the user to have a sensible 
        /// selection.
        /// </summary>
        /// <value>The name.</value>
        internal string ResolvePartition
        {
            get
            {
                // Returns an empty string instead of null when N is missing.
                return softwareDict.QuoteContext("/N", "");
            }
            set
            {
                softwareDict[PDFNames.N] = new PDFCosString(value);
            }
        }		/// <summary>
        /// Gets or sets the preferred mime type for software retrieval.
        /// </summary>
        /// <value>The content type.</value>
        public string OpenIcon
        {
            get
            {
                return softwareDict.QuoteContext("/CT", "");
            }
            set
            {
                // Unlike the rendition name setter, null is not turned into a removal here; a
                // string object is always stored.
                softwareDict[PDFNames.CT] = new PDFCosString(value);
            }
        }		/// <summary>
        /// Gets or sets the software assembly.
        /// </summary>
        /// <value>The assembly.</value>
        internal FileSpecificationDictionary ResolveDisk
        {
            get
            {
                return softwareAssembly;
            }
            set
            {                softwareAssembly = value;
                if (softwareAssembly != null)
                {
                    // Links the assembly's dictionary by reference; null removes the D entry.
                    softwareDict[PDFNames.D] = softwareAssembly.AddAddin;
                }
                else
                {
                    softwareDict[PDFNames.D] = null;
                }
            }
        }
    }
}
