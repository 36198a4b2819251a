/*
 * Wraps an embedded-files dictionary whose F entry is a stream, exposing that stream through a
 * BookmarkSet. The constructor wraps an existing F stream if there is one. The setter writes the
 * BookmarkSet's stream back to F, or assigns null to it, keeping the wrapper and the dictionary in
 * step.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class PathProvider
    {
        private PDFCosDictionary dictionary;
        private BookmarkSet embeddedFile;

        internal PathProvider()
        {
            this.dictionary = new PDFCosDictionary();
        }

        internal PathProvider(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;

            PDFCosStream fileStream = dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.F] as PDFCosStream;

            // If F is absent or is not a stream, UncheckAssembly returns null until a BookmarkSet
            // is assigned.
            if (null != fileStream) embeddedFile = new BookmarkSet(fileStream);
        }

        internal PDFCosDictionary FreePciture
        {
            get { return dictionary; }
        }

        internal BookmarkSet UncheckAssembly
        {
            get { return this.embeddedFile; }

            set
            {
                this.embeddedFile = value;

                if (null != this.embeddedFile)
                {
                    dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.F] = this.embeddedFile.ToggleFile;
                }
                else
                {
                    dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.F] = null;
                }
            }
        }
    }
}
