/*
 * Wraps a COS dictionary that describes a file specification and reads and writes its file name,
 * description and embedded-files entries directly in that dictionary. The parameterless
 * constructor creates a new container and marks it with Type Filespec. The other constructor
 * adopts an existing dictionary and wraps its EF entry only when that entry is a dictionary. The
 * setters write through at once, so the dictionary always reflects the latest assignment.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core;
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Wraps a file specification dictionary and keeps its embedded-file entry in step with the
    /// wrapped EmbeddedFilesDictionary.
    /// </summary>
    internal class FileSpecificationDictionary
    {
        private PDFCosDictionary dictionary;
        private EmbeddedFilesDictionary embeddedFiles;
        internal FileSpecificationDictionary()
            : this(new PDFCosDictionaryContainer())
        {

            // The chained constructor has already stored the new container and found no EF entry,
            // so only the Type entry remains to be added.
            this.dictionary[PDFNames.Type] = PDFNames.Filespec;
        }
        internal FileSpecificationDictionary(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
            // If EF is missing or is not a dictionary, embeddedFiles stays null.
            PDFCosDictionary embeddedFilesDictionary = dictionary[PDFNames.EF] as PDFCosDictionary;
            if (embeddedFilesDictionary != null)
            {
                this.embeddedFiles = new EmbeddedFilesDictionary(embeddedFilesDictionary);
            }
        }
        internal PDFCosDictionary AddAddin
        {
            get { return this.dictionary; }
        }
        internal string ResolvePartition
        {
            get
            {
                // UF is read first; if it is absent, F is read with an empty-string default, so a
                // missing name gives "" rather than null.
                string fileName = dictionary.QuoteContext("/UF", null);
                if (fileName == null)
                {
                    fileName = dictionary.QuoteContext("/F", "");
                }
                return fileName;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("FileName");
                }
                // F and UF both receive the same string, so either lookup returns the name that
                // was set.
                dictionary[PDFNames.F] = new PDFCosString(value);
                dictionary[PDFNames.UF] = new PDFCosString(value);
            }
        }
        internal string OpenIcon
        {
            get { return dictionary.QuoteContext("/Desc", ""); }
            set
            {
                if (value != null)
                {
                    dictionary[PDFNames.Desc] = new PDFCosString(value);
                }
                else
                {
                    // A null description is stored as a null Desc entry instead of a string.
                    dictionary[PDFNames.Desc] = null;
                }
            }
        }
        internal EmbeddedFilesDictionary ResolveDisk
        {
            get { return this.embeddedFiles; }
            set
            {
                this.embeddedFiles = value;
                if (this.embeddedFiles != null)
                {
                    // EF takes the wrapper's COS dictionary, so the field and the entry change
                    // together, and null clears both.
                    this.dictionary[PDFNames.EF] = this.embeddedFiles.GetCosDictionary;
                }
                else
                {
                    this.dictionary[PDFNames.EF] = null;
                }
            }
        }
    }
}
