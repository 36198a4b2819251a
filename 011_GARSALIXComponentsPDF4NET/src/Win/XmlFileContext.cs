/*
 * Wraps a PDF file specification dictionary and exposes its file name, description and EF entry as
 * properties that read and write the dictionary directly. The parameterless constructor creates a
 * new container and sets its Type to Filespec. The other constructor wraps an existing dictionary
 * and builds a ReferenceFactory when an EF dictionary is present. Key names for reads come from
 * TextFileType.RemoveWindow offsets, while writes use PDFNames constants.
 */
using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    class XmlFileContext
    {
        /// <summary>
        /// Each property reads or writes this dictionary. It is set only in the constructor.
        /// </summary>
        private PDFCosDictionary containerStream;

        private ReferenceFactory efFactory;

        internal XmlFileContext()
            : this(new PDFCosDictionaryContainer())
        {
            containerStream[PDFNames.Type] = PDFNames.Filespec;
        }

        internal XmlFileContext(PDFCosDictionary containerStream)
        {
            this.containerStream = containerStream;
            // The as-cast yields null when EF is absent or is not a dictionary, which leaves
            // efFactory null.
            PDFCosDictionary efDictionary = containerStream[PDFNames.EF] as PDFCosDictionary;
            if (efDictionary != null)
            {
                this.efFactory = new ReferenceFactory(efDictionary);
            }
        }

        internal PDFCosDictionary UnregisterSolution
        {
            get { return this.containerStream; }
        }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        /// <value>The file name.</value>
        internal string ReduceGroup
        {
            get
            {
                // Passing null as the fallback lets a null result trigger a second lookup under
                // another key. That second lookup falls back to string.Empty instead.
                string fileName = this.containerStream.UpdateServer(TextFileType.RemoveWindow(501), null);
                if (fileName == null)
                {
                    fileName = this.containerStream.UpdateServer(TextFileType.RemoveWindow(14), string.Empty);
                }
                return fileName;
            }
            set
            {
                // Both null and empty values are rejected with ArgumentNullException.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(TextFileType.RemoveWindow(508));
                }
                // The same value goes to both F and UF, so the two entries stay equal after a set.
                this.containerStream[PDFNames.F] = new PDFCosString(value);
                this.containerStream[PDFNames.UF] = new PDFCosString(value);
            }
        }

        /// <summary>
        /// Gets or sets the internal description.
        /// </summary>
        /// <value>The internal description.</value>
        internal string FindMenu
        {
            get { return this.containerStream.UpdateServer(TextFileType.RemoveWindow(525), string.Empty); }
            set
            {
                if (value != null)
                {
                    this.containerStream[PDFNames.Desc] = new PDFCosString(value);
                }
                else
                {
                    // A null value clears the Desc entry rather than storing an empty string.
                    this.containerStream[PDFNames.Desc] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the stream factory.
        /// </summary>
        /// <value>The stream factory.</value>
        internal ReferenceFactory GenerateStub
        {
            get { return this.efFactory; }
            set
            {
                this.efFactory = value;
                // This keeps the EF entry in step with the factory, and a null factory clears EF.
                if (this.efFactory != null)
                {
                    this.containerStream[PDFNames.EF] = this.efFactory.UnregisterSolution;
                }
                else
                {
                    this.containerStream[PDFNames.EF] = null;
                }
            }
        }
    }
}
