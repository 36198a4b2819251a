/*
 * Wraps a PDF collection (portfolio) dictionary, pairing it with wrapper objects for the Sort,
 * Schema and Folders entries and a separately held cover-sheet item. The wrapping constructor
 * builds a wrapper only for entries that are dictionaries, and it substitutes a new root folder
 * when Folders is absent. The wrapper setters keep field and dictionary in step: they store the
 * field, then write the wrapper's underlying dictionary, or null, under the matching key. The
 * display mode is kept only in the dictionary, as a one-letter name.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Portfolios;


namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// The portfolio.
    /// </summary>
    internal class DomainConverter
    {
        /// <summary>
        /// The collection dictionary.
        /// </summary>
        private PDFCosDictionary collectionDictionary;

        /// <summary>
        /// The cover sheet item.
        /// </summary>
        private PDFPortfolioItem coverSheetItem;

        /// <summary>
        /// The sort_information.
        /// </summary>
        private PDFPortfolioSortInformation sortInformation;

        /// <summary>
        /// The attribute definitions.
        /// </summary>
        private PDFPortfolioAttributeDefinitions attributeDefinitions;

        /// <summary>
        /// The folder.
        /// </summary>
        private PDFPortfolioFolder rootFolder;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:DomainConverter"/> class.
        /// </summary>
        internal DomainConverter()
        {
            // A new collection starts with only Type = Collection plus the root folder added
            // below.
            this.collectionDictionary = new PDFCosDictionary();
            this.collectionDictionary[PDFNames.Type] = PDFNames.Collection;
            // Set through the property so the new folder's dictionary is written under Folders.
            // rootFolder is still null here, so the change check passes.
            this.BuildImage = new PDFPortfolioFolder();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:DomainConverter"/> class.
        /// </summary>
        /// <param name="collectionDictionary">The collection dictionary.</param>
        internal DomainConverter(PDFCosDictionary collectionDictionary)
        {
            this.collectionDictionary = collectionDictionary;
            // A Sort entry that is missing or not a dictionary leaves sortInformation null.
            PDFCosDictionary sort_information = this.collectionDictionary[PDFNames.Sort]
                                                    as PDFCosDictionary;
            if (sort_information != null)
            {
                this.sortInformation = new PDFPortfolioSortInformation(
                                                                sort_information);
            }
            PDFCosDictionary attribute_definitions =
                this.collectionDictionary[PDFNames.Schema] as PDFCosDictionary;
            if (attribute_definitions != null)
            {
                this.attributeDefinitions =
                    new PDFPortfolioAttributeDefinitions(
                                                            attribute_definitions);
            }
            PDFCosDictionary folder = this.collectionDictionary[PDFNames.Folders]
                                                    as PDFCosDictionary;
            if (folder != null)
            {
                // Assigned to the field, not the property, because this folder's dictionary
                // already sits under Folders.
                this.rootFolder = new PDFPortfolioFolder(folder);
            }
            else
            {
                // The property stores the new folder's dictionary under Folders, replacing any
                // non-dictionary value there.
                this.BuildImage = new PDFPortfolioFolder();
            }
        }

        /// <summary>
        /// Gets the collection dictionary.
        /// </summary>
        /// <returns>CollectionDictionary.</returns>
        internal PDFCosDictionary SortIcon
        {
            get { return this.collectionDictionary; }
        }

        /// <summary>
        /// Gets or sets the initial view.
        /// </summary>
        /// <returns>InitialView.</returns>
        internal PDFPortfolioDisplayMode RebuildControl
        {
            get
            {
                // Details is the result when View is missing or holds a letter other than D, T or
                // H.
                PDFPortfolioDisplayMode initial_view =
                    PDFPortfolioDisplayMode.Details;
                string view = this.collectionDictionary.DetachIcon("View", "D");
                switch (view)
                {
                    case "D":
                        initial_view = PDFPortfolioDisplayMode.Details;
                        break;
                    case "T":
                        initial_view = PDFPortfolioDisplayMode.Tile;
                        break;
                    case "H":
                        initial_view = PDFPortfolioDisplayMode.Hidden;
                        break;
                }
                return initial_view;
            }
            set
            {
                // The first letter of the enum name gets a "/" prefix: Details gives "/D", Tile
                // "/T" and Hidden "/H", which are the letters the getter maps back.
                string view = "/"
                              + value.ToString().Substring(0, 1);
                this.collectionDictionary[PDFNames.View] =
                    PDFNames.GetMatchingName(view);
            }
        }

        /// <summary>
        /// Gets or sets the cover sheet item.
        /// </summary>
        /// <returns>CoverSheetItem.</returns>
        internal PDFPortfolioItem ReduceWindow
        {
            // The cover-sheet item lives only in this field. Nothing here writes it into the
            // collection dictionary.
            get { return this.coverSheetItem; }
            set { this.coverSheetItem = value; }
        }


        /// <summary>
        /// Gets or sets the sort_information.
        /// </summary>
        /// <returns>SortInformation.</returns>
        internal PDFPortfolioSortInformation AllocateBuilder
        {
            get { return this.sortInformation; }
            set
            {
                // Assigning the current value again writes nothing. A new value stores its
                // EnableReference under Sort, and null clears Sort.
                if (this.sortInformation != value)
                {
                    this.sortInformation = value;
                    if (this.sortInformation != null)
                    {
                        this.collectionDictionary[PDFNames.Sort] =
                            this.sortInformation.EnableReference;
                    }
                    else
                    {
                        this.collectionDictionary[PDFNames.Sort] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the attribute definitions.
        /// </summary>
        /// <returns>AttributeDefinitions.</returns>
        internal PDFPortfolioAttributeDefinitions HideMenu
        {
            get { return this.attributeDefinitions; }
            set
            {
                // The same pattern as the sort setter, with the schema wrapper's UpdateLine stored
                // under Schema.
                if (this.attributeDefinitions != value)
                {
                    this.attributeDefinitions = value;
                    if (this.attributeDefinitions != null)
                    {
                        this.collectionDictionary[PDFNames.Schema] =
                            this.attributeDefinitions.UpdateLine;
                    }
                    else
                    {
                        this.collectionDictionary[PDFNames.Schema] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the folder.
        /// </summary>
        /// <returns>Folder.</returns>
        internal PDFPortfolioFolder BuildImage
        {
            get { return this.rootFolder; }
            set
            {
                // The same pattern again, with the folder's SortIcon dictionary stored under
                // Folders.
                if (this.rootFolder != value)
                {
                    this.rootFolder = value;
                    if (this.rootFolder != null)
                    {
                        this.collectionDictionary[PDFNames.Folders] =
                            this.rootFolder.SortIcon;
                    }
                    else
                    {
                        this.collectionDictionary[PDFNames.Folders] = null;
                    }
                }
            }
        }
    }
}
