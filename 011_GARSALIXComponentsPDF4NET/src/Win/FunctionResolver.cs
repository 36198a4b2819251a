/*
 * Wraps a PDF file specification dictionary, covering its file name, its description and its
 * embedded-files dictionary, which is exposed as a PathProvider. Each setter writes straight into
 * the dictionary given to the constructor, so the wrapper and the underlying dictionary stay in
 * step.
 */
using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class FunctionResolver
    {
        private PDFCosDictionary dictionary;
        private PathProvider embeddedFiles;

        /// <summary>
        /// A new specification gets a fresh container dictionary with Type set to Filespec.
        /// </summary>
        internal FunctionResolver()
            : this(new PDFCosDictionaryContainer())
        {
            dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Type] = GARSALIX.Components.PDF4NET.Core.PDFNames.Filespec;
        }

        internal FunctionResolver(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;

            PDFCosDictionary embeddedFilesDictionary = dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.EF] as PDFCosDictionary;

            // embeddedFiles stays null when the dictionary has no EF dictionary.
            if (null != embeddedFilesDictionary) embeddedFiles = new PathProvider(embeddedFilesDictionary);
        }

        internal PDFCosDictionary FreePciture
        {
            get { return dictionary; }
        }

        /// <summary>
        /// The getter prefers one table key and falls back to a second one, returning the empty
        /// string when both are absent. The setter rejects null or empty names and writes the same
        /// value to both F and UF.
        /// </summary>
        internal string UncheckAssembly
        {
            get
            {
                string fileName = dictionary.AllocateVector(AddinList.ToggleFile(501), null);

                if (fileName == null) fileName = dictionary.AllocateVector(AddinList.ToggleFile(14), "");

                return fileName;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(AddinList.ToggleFile(508));
                }

                dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.F] = new PDFCosString(value);
                dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.UF] = new PDFCosString(value);
            }
        }

        /// <summary>
        /// Setting null assigns null to the Desc entry instead of storing an empty string.
        /// </summary>
        internal string HideAssistant
        {
            get { return dictionary.AllocateVector(AddinList.ToggleFile(525), ""); }

            set
            {
                if (value != null)
                {
                    dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Desc] = new PDFCosString(value);
                }
                else
                {
                    dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Desc] = null;
                }
            }
        }

        /// <summary>
        /// Keeps the EF entry pointing at the dictionary of the assigned PathProvider, or assigns
        /// null to it when the provider is cleared.
        /// </summary>
        internal PathProvider ConnectAssistant
        {
            get { return embeddedFiles; }

            set
            {
                embeddedFiles = value;

                if (embeddedFiles != null)
                {
                    dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.EF] = embeddedFiles.FreePciture;
                }
                else
                {
                    dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.EF] = null;
                }
            }
        }
    }
}
