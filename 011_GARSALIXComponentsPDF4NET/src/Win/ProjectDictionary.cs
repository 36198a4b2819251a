/*
 * Wraps a collection dictionary and keeps typed wrappers for its Sort, Schema and Folders entries
 * in step with it. It also holds an item reference that is kept only in a field and never written
 * to the dictionary. The three setters write the wrapper's own dictionary into the collection, or
 * null when the wrapper is null, and do nothing when the same reference is assigned again. The
 * view mode is not cached; it is read from and written to the View name each time.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Portfolios;

    internal class ProjectDictionary
    {
        private PDFCosDictionary collection;
        private PDFPortfolioItem item;
        private PDFPortfolioSortInformation sortInformation;
        private PDFPortfolioAttributeDefinitions attributeDefinitions;
        private PDFPortfolioFolder rootFolder;

        internal ProjectDictionary()
        {
            this.collection = new PDFCosDictionary();
            this.collection[PDFNames.Type] = PDFNames.Collection;
            // Going through the setter stores the new root folder's dictionary under Folders, not
            // just in the field.
            this.CloseWindow = new PDFPortfolioFolder();
        }

        /// <summary>
        /// Each wrapper is built only when its entry is a dictionary; otherwise the sort and schema
        /// fields stay null.
        /// </summary>
        internal ProjectDictionary(PDFCosDictionary collection)
        {
            this.collection = collection;
            PDFCosDictionary sort = collection[PDFNames.Sort] as PDFCosDictionary;
            if (sort != null)
            {
                this.sortInformation = new PDFPortfolioSortInformation(sort);
            }
            PDFCosDictionary schema = collection[PDFNames.Schema] as PDFCosDictionary;
            if (schema != null)
            {
                this.attributeDefinitions = new PDFPortfolioAttributeDefinitions(schema);
            }
            PDFCosDictionary folders = collection[PDFNames.Folders] as PDFCosDictionary;
            if (folders != null)
            {
                this.rootFolder = new PDFPortfolioFolder(folders);
            }
            else
            {
                // When Folders is missing, a new root folder is created and written into the
                // loaded dictionary, so reading a collection can change it.
                this.CloseWindow = new PDFPortfolioFolder();
            }
        }

        internal PDFCosDictionary DetachDeployment
        {
            get
            {
                return this.collection;
            }
        }

        internal PDFPortfolioDisplayMode ViewSelection
        {
            get
            {
                PDFPortfolioDisplayMode displayMode = PDFPortfolioDisplayMode.Details;
                // The fallback passed to TestFile is the same string as the first comparison, so a
                // missing entry maps to Details. An unrecognized value also stays Details.
                string str = this.collection.TestFile(NetworkStream.PrintReference(0x5afe), NetworkStream.PrintReference(0x3ae));
                if (str == NetworkStream.PrintReference(0x3ae))
                {
                    displayMode = PDFPortfolioDisplayMode.Details;
                }
                else if (str == NetworkStream.PrintReference(0x5749))
                {
                    displayMode = PDFPortfolioDisplayMode.Tile;
                }
                else if (str == NetworkStream.PrintReference(0x5b09))
                {
                    displayMode = PDFPortfolioDisplayMode.Hidden;
                }
                return displayMode;
            }
            set
            {
                // Builds the name from a fixed prefix plus the first letter of the enum member's
                // name. For example, Tile gives prefix + "T", and Hidden gives prefix + "H". The
                // result is then resolved through GetMatchingName.
                string name = NetworkStream.PrintReference(0xb1) + value.ToString().Substring(0, 1);
                this.collection[PDFNames.View] = PDFNames.GetMatchingName(name);
            }
        }

        internal PDFPortfolioItem QuoteDirectory
        {
            get
            {
                return this.item;
            }
            set
            {
                this.item = value;
            }
        }

        internal PDFPortfolioSortInformation CheckOutline
        {
            get
            {
                return this.sortInformation;
            }
            set
            {
                // The check compares references, so assigning the current object again skips the
                // write to Sort.
                if (this.sortInformation != value)
                {
                    this.sortInformation = value;
                    if (this.sortInformation != null)
                    {
                        this.collection[PDFNames.Sort] = this.sortInformation.PrintReference;
                    }
                    else
                    {
                        this.collection[PDFNames.Sort] = null;
                    }
                }
            }
        }

        internal PDFPortfolioAttributeDefinitions ChangeNetwork
        {
            get
            {
                return this.attributeDefinitions;
            }
            set
            {
                if (this.attributeDefinitions != value)
                {
                    this.attributeDefinitions = value;
                    if (this.attributeDefinitions != null)
                    {
                        this.collection[PDFNames.Schema] = this.attributeDefinitions.DetachIcon;
                    }
                    else
                    {
                        this.collection[PDFNames.Schema] = null;
                    }
                }
            }
        }

        internal PDFPortfolioFolder CloseWindow
        {
            get
            {
                return this.rootFolder;
            }
            set
            {
                if (this.rootFolder != value)
                {
                    this.rootFolder = value;
                    if (this.rootFolder != null)
                    {
                        this.collection[PDFNames.Folders] = this.rootFolder.DetachDeployment;
                    }
                    else
                    {
                        this.collection[PDFNames.Folders] = null;
                    }
                }
            }
        }
    }
}
