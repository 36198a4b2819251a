/*
 * Wraps a PDF collection dictionary and exposes its sort information, schema, folder tree and view
 * mode. Each object setter stores the new wrapper and writes its underlying dictionary into the
 * collection dictionary, or null when cleared, so the wrapper and the dictionary stay in step. The
 * default constructor builds a new dictionary typed as a collection with an empty root folder.
 * PrintQueue is held only in this object and is never written to the dictionary.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Portfolios;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class MethodLayout
    {
        PDFCosDictionary subcategories;
        PDFPortfolioItem documentInformation;
        PDFPortfolioSortInformation sortTemplate;
        PDFPortfolioAttributeDefinitions attributeTemplate;
        PDFPortfolioFolder folder;

        /// <summary>
        /// Assigning ExtractPackage through its setter also stores the new folder's dictionary in
        /// the collection.
        /// </summary>
        internal MethodLayout()
        {
            subcategories = new PDFCosDictionary();
            subcategories[PDFNames.Type] = PDFNames.Collection;
            ExtractPackage = new PDFPortfolioFolder();
        }
        /// <summary>
        /// Sort, schema and folders are wrapped only when their entries are dictionaries. An
        /// existing folder tree is stored directly without rewriting the dictionary, while a
        /// missing one is created through the setter and so added to it.
        /// </summary>
        internal MethodLayout(PDFCosDictionary dict)
        {
            subcategories = dict;
            PDFCosDictionary srt = dict[PDFNames.Sort] as PDFCosDictionary;
            if (srt != null)
            {
                sortTemplate = new PDFPortfolioSortInformation(srt);
            }
            PDFCosDictionary schema = dict[PDFNames.Schema] as PDFCosDictionary;
            if (schema != null)
            {
                attributeTemplate = new PDFPortfolioAttributeDefinitions(schema);
            }
            PDFCosDictionary fld = dict[PDFNames.Folders] as PDFCosDictionary;
            if (fld != null)
            {
                folder = new PDFPortfolioFolder(fld);
            }
            else
            {
                ExtractPackage = new PDFPortfolioFolder();
            }
        }

        internal PDFCosDictionary ListBuilder
        {
            get
            {
                return subcategories;
            }
        }

        /// <summary>
        /// Any value that matches none of the known strings reads back as Details, as does the
        /// default used when the entry is missing. The setter stores a name made of a fixed prefix
        /// plus the first letter of the enum member's name, for example the prefix plus "T" for
        /// Tile.
        /// </summary>
        internal PDFPortfolioDisplayMode QuoteAssistant
        {
            get
            {
                PDFPortfolioDisplayMode mode = PDFPortfolioDisplayMode.Details;
                string str = subcategories.CheckDrive(FileAttribute.DisablePackage(23721),FileAttribute.DisablePackage(932));
                if (str == FileAttribute.DisablePackage(932))
                {
                    mode = PDFPortfolioDisplayMode.Details;
                }
                else if (str == FileAttribute.DisablePackage(22723))
                {
                    mode = PDFPortfolioDisplayMode.Tile;
                }
                else if(str == FileAttribute.DisablePackage(23732))
                {
                    mode = PDFPortfolioDisplayMode.Hidden;
                }
                
                return mode;
            }
            set
            {
                string str = FileAttribute.DisablePackage(177) + value.ToString().Substring(0, 1);
                subcategories[PDFNames.View] = PDFNames.GetMatchingName(str);
            }
        }

        internal PDFPortfolioItem PrintQueue
        {
            get
            {
                return documentInformation;
            }
            set
            {
                documentInformation = value;
            }
        }

        internal PDFPortfolioSortInformation ConnectTemplate
        {
            get
            {
                return sortTemplate;
            }
            set
            {
                // Assigning the instance already held does nothing; a new instance or null updates
                // both the field and the dictionary entry.
                if (sortTemplate != value)
                {
                    sortTemplate = value;
                    if (sortTemplate != null)
                    {
                        subcategories[PDFNames.Sort] = sortTemplate.DisablePackage;
                    }
                    else
                    {
                        subcategories[PDFNames.Sort] = null;
                    }
                }
            }
        }

        internal PDFPortfolioAttributeDefinitions ConnectForm
        {
            get
            {
                return attributeTemplate;
            }
            set
            {
                if (attributeTemplate != value)
                {
                    attributeTemplate = value;
                    if (attributeTemplate != null)
                    {
                        subcategories[PDFNames.Schema] = attributeTemplate.ConnectBuilder;
                    }
                    else
                    {
                        subcategories[PDFNames.Schema] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Holds the folder tree; the same setter rule applies, writing folder.ListBuilder or null
        /// into the folders entry.
        /// </summary>
        internal PDFPortfolioFolder ExtractPackage
        {
            get
            {
                return folder;
            }
            set
            {
                if (folder != value)
                {
                    folder = value;
                    if (folder != null)
                    {
                        subcategories[PDFNames.Folders] = folder.ListBuilder;
                    }
                    else
                    {
                        subcategories[PDFNames.Folders] = null;
                    }
                }
            }
        }
    }
}
