/*
 * Wraps a collection sort dictionary: a new one typed CollectionSort, or one that was loaded. /A
 * holds the ascending flags and /S the sort field names. Each may be stored as a single value or
 * as an array. The getters turn either form into a C# array, and the setters always write arrays
 * back.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
    /// <summary>
    /// A Portfolio sort information which is 
    /// used for sorting the portfolio items.
    /// </summary>
    public class PDFPortfolioSortInformation
    {        private PDFCosDictionary sortInformationDict;        /// <summary>
        /// Initializes a new instance of the <see cref="PDFPortfolioSortInformation"/> class.
        /// </summary>
        public PDFPortfolioSortInformation()
        {            sortInformationDict = new PDFCosDictionary();
            // Only newly created dictionaries get the type entry; a loaded dictionary is used as
            // it is.
            sortInformationDict[PDFNames.Type] = PDFNames.CollectionSort;
        }		/// <summary>
        /// Initializes a new instance of the <see cref="PDFPortfolioSortInformation"/> class.
        /// </summary>
        /// <param name="sortInformationDict">The sort information dict.</param>
        internal PDFPortfolioSortInformation(PDFCosDictionary sortInformationDict)
        {			this.sortInformationDict = sortInformationDict;
        }		/// <summary>
        internal PDFCosDictionary CosDictionary { get { return CloneServer; } }
        /// Gets the clone server.
        /// </summary>
        /// <value>The clone server.</value>
        internal PDFCosDictionary CloneServer
        {			get { return sortInformationDict; }
        }		/// <summary>
        /// Gets or sets the collection fields sorting order.
        /// </summary>
        /// <value>The ascending.</value>
        public bool[] Ascending
        {
            get
            {
                // Stays null, not an empty array, when /A is absent.
                bool[] ascending = null;
                PDFCosArray ascendingArray = sortInformationDict[PDFNames.A] as PDFCosArray;
                if (ascendingArray == null)
                {
                    // A lone boolean is wrapped so that callers always get an array. For example,
                    // /A false reads as {false}.
                    PDFCosBoolean ascendingBoolean = sortInformationDict[PDFNames.A] as PDFCosBoolean;
                    if (ascendingBoolean != null)
                    {
                        ascendingArray = new PDFCosArray();
                        ascendingArray.Add(ascendingBoolean);
                    }
                }

                if (ascendingArray != null)
                {
                    ascending = new bool[ascendingArray.Length];
                    for (int i = 0; i < ascending.Length; ++i)
                    {
                        PDFCosBoolean b = ascendingArray[i] as PDFCosBoolean;
                        if (b != null)
                        {
                            ascending[i] = b.Value;
                        }
                        else
                        {
                            // Entries that are not booleans read as true, so [true 5 false]
                            // becomes {true, true, false}.
                            ascending[i] = true;
                        }
                    }
                }

                return ascending;
            }
            set
            {
                // Null or empty removes /A instead of throwing, unlike SortFields.
                if (value == null || value.Length == 0)
                {
                    sortInformationDict[PDFNames.A] = null;
                    return;
                }

                // Always written as an array. A single boolean read from a file comes back as a
                // one-element array once it is set.
                PDFCosArray ascendingArray = new PDFCosArray();
                for (int i = 0; i < value.Length; ++i)
                {
                    ascendingArray.Add(new PDFCosBoolean(value[i]));
                }

                sortInformationDict[PDFNames.A] = ascendingArray;

            }
        }		/// <summary>
        /// Gets or sets the collection fields by which it is sorted.
        /// </summary>
        /// <value>The sort fields.</value>
        public string[] SortFields
        {
            get
            {
                // Null when /S is absent.
                string[] sortFields = null;
                PDFCosArray sortFieldsArray = sortInformationDict[PDFNames.S] as PDFCosArray;
                if (sortFieldsArray == null)
                {
                    // A lone name is wrapped the same way Ascending wraps a lone boolean.
                    PDFCosName sortFieldsName = sortInformationDict[PDFNames.S] as PDFCosName;
                    if (sortFieldsName != null)
                    {
                        sortFieldsArray = new PDFCosArray();
                        sortFieldsArray.Add(sortFieldsName);
                    }
                }

                if (sortFieldsArray != null)
                {
                    sortFields = new string[sortFieldsArray.Length];
                    for (int i = 0; i < sortFields.Length; ++i)
                    {
                        string name = sortFieldsArray.GetElementAsString(i);

                        // The leading slash is stripped before DirectoryLoader.ClearEditor runs,
                        // which mirrors the setter's "/" plus ResolveDisk.
                        if (name.StartsWith("/"))
                        {
                            name = name.Substring(1);
                        }

                        name = DirectoryLoader.ClearEditor(name);

                        sortFields[i] = name;
                    }
                }

                return sortFields;
            }
            set
            {
                // Null or empty throws here, whereas Ascending clears its entry instead.
                if (value == null || value.Length == 0)
                {
                    throw new ArgumentNullException("SortFields", "SortFields property cannot be null or empty.");
                }

                PDFCosArray sortFieldsArray = new PDFCosArray();
                for (int i = 0; i < value.Length; ++i)
                {
                    // Each field is stored as a name built from "/" and
                    // DirectoryLoader.ResolveDisk, the same way the attributes indexer builds its
                    // keys.
                    string name = "/" + DirectoryLoader.ResolveDisk(value[i]);

                    sortFieldsArray.Add(new PDFCosName(name));
                }

                sortInformationDict[PDFNames.S] = sortFieldsArray;
            }
        }
    }
}
