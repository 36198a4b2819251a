/*
 * Wraps a portfolio collection dictionary and keeps typed objects for its sort, schema and folder
 * entries in step with it. It either builds a new dictionary typed as a collection, or wraps a
 * parsed one and turns its Sort, Schema and Folders sub-dictionaries into wrapper objects. The
 * sort, schema and folder setters store each wrapper's own dictionary under its key, so changes
 * made through a wrapper show up in the collection. The item lives only in a field, while the view
 * mode is read from and written to the dictionary on every access.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Portfolios;


namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class IconLoader
    {
        /// <summary>
        /// Backing dictionary that the view mode and the sort, schema and folder setters read and
        /// write.
        /// </summary>
        private PDFCosDictionary cosDictionary;

        private PDFPortfolioItem item;
        private PDFPortfolioSortInformation pdfPortfolioSort;
        private PDFPortfolioAttributeDefinitions attributeDefinitions;
        private PDFPortfolioFolder folder;

        internal IconLoader()
        {
            this.cosDictionary = new PDFCosDictionary();
            this.cosDictionary[PDFNames.Type] = PDFNames.Collection;
            // Goes through the setter rather than the field, so the new folder's dictionary is
            // also written under the Folders key; the field starts as null, so the inequality
            // check passes.
            this.PDFPortfolioFolder = new PDFPortfolioFolder();
        }

        internal IconLoader(PDFCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;

            // Parsed entries are assigned to the fields directly, not through the setters, so the
            // existing dictionary is not rewritten; a missing entry, or one that is not a
            // dictionary, leaves its field null.
            PDFCosDictionary dict = cosDictionary[PDFNames.Sort] as PDFCosDictionary;
            if (dict != null)
                this.pdfPortfolioSort = new PDFPortfolioSortInformation(dict);

            dict = cosDictionary[PDFNames.Schema] as PDFCosDictionary;
            if (dict != null)
                this.attributeDefinitions = new PDFPortfolioAttributeDefinitions(dict);

            dict = cosDictionary[PDFNames.Folders] as PDFCosDictionary;
            if (dict != null)
            {
                this.folder = new PDFPortfolioFolder(dict);
                return;
            }

            // Reached only when there is no Folders dictionary: a fresh root folder is created
            // and, through the setter, added to the wrapped dictionary, so loading changes it.
            this.PDFPortfolioFolder = new PDFPortfolioFolder();
        }

        // The collection parts under the names PDFPortfolio uses.
        internal PDFCosDictionary ResolveDisk { get { return CosDictionary; } }
        internal PDFPortfolioDisplayMode ClearEditor { get { return InitialViewMode; } set { InitialViewMode = value; } }
        internal PDFPortfolioItem UncheckForm { get { return PDFPortfolioItem; } set { PDFPortfolioItem = value; } }
        internal PDFPortfolioSortInformation AddProcess { get { return PDFPortfolioSort; } set { PDFPortfolioSort = value; } }
        internal PDFPortfolioAttributeDefinitions ConnectQueue { get { return AttributeDefinitions; } set { AttributeDefinitions = value; } }
        internal PDFPortfolioFolder BuildTextFile { get { return PDFPortfolioFolder; } set { PDFPortfolioFolder = value; } }
        internal PDFCosDictionary CosDictionary
        {
            get { return this.cosDictionary; }
        }

        internal PDFPortfolioDisplayMode InitialViewMode
        {
            get
            {
                PDFPortfolioDisplayMode dispMode = PDFPortfolioDisplayMode.Details;
                // A missing /View entry and any value other than D, T or H all yield Details.
                string mod = this.cosDictionary.GetString("/View", "/D");
                if (mod == "/D")
                    dispMode = PDFPortfolioDisplayMode.Details;
                else if (mod == "/T")
                    dispMode = PDFPortfolioDisplayMode.Tile;
                else if (mod == "/H")
                    dispMode = PDFPortfolioDisplayMode.Hidden;
                return dispMode;
            }
            set
            {
                // Takes the first letter of the enum member's name, so Tile gives "/T", Hidden
                // gives "/H" and Details gives "/D", which are the values the getter recognizes.
                string mode = "/" + value.ToString().Substring(0, 1);
                this.cosDictionary[PDFNames.View] = PDFNames.GetMatchingName(mode);
            }
        }

        internal PDFPortfolioItem PDFPortfolioItem
        {
            // Kept only in this field; nothing in this class writes it to the dictionary.
            get { return this.item; }
            set { this.item = value; }
        }

        internal PDFPortfolioSortInformation PDFPortfolioSort
        {
            get { return this.pdfPortfolioSort; }
            set 
            {
                // Compares references, so assigning the same object again does nothing; a
                // different object has its dictionary stored under Sort, and null assigns null
                // under that key.
                if (this.pdfPortfolioSort != value)
                {
                    this.pdfPortfolioSort = value;
                    if (this.pdfPortfolioSort != null)
                        this.cosDictionary[PDFNames.Sort] = this.pdfPortfolioSort.CosDictionary;
                    else
                        this.cosDictionary[PDFNames.Sort] = null;
                }
            }
        }

        internal PDFPortfolioAttributeDefinitions AttributeDefinitions
        {
            get { return this.attributeDefinitions; }
            set 
            {
                if (this.attributeDefinitions != value)
                {
                    this.attributeDefinitions = value;
                    if (this.attributeDefinitions != null)
                        this.cosDictionary[PDFNames.Schema] = this.attributeDefinitions.CosDictionary;
                    else
                        this.cosDictionary[PDFNames.Schema] = null;
                }
            }
        }

        internal PDFPortfolioFolder PDFPortfolioFolder
        {
            get { return this.folder; }
            set 
            {
                if (this.folder != value)
                {
                    this.folder = value;
                    if (this.folder != null)
                        this.cosDictionary[PDFNames.Folders] = this.folder.CosDictionary;
                    else
                        this.cosDictionary[PDFNames.Folders] = null;
                }
            }
        }
    }
}
