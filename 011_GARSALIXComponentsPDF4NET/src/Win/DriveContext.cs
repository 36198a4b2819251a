using System;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Holds one form field entry read from FDF data: its full name, its value as either a single
    /// string or an array of strings, six numeric entries and a PDF array.
    /// PageEventArgs.ExtractPackage creates one entry for each field with no kids. It joins parent
    /// names into the field name and fills in the value and the numeric entries.
    /// </summary>
    internal class DriveContext
    {
        private String fieldName;
        private String fieldValue;
        /// <summary>
        /// PageEventArgs.ExtractPackage sets fieldValues when the field's value is an array and
        /// sets fieldValue otherwise, so for a given entry one of the two stays null.
        /// </summary>
        private String[] fieldValues;

        private PDFCosArray properties;

        /// <summary>
        /// Each numeric entry starts at long.MaxValue, and PageEventArgs.ExtractPackage passes the
        /// same value as the default when reading, so long.MaxValue stands for a missing key.
        /// </summary>
        private long loadBookmarkValue = long.MaxValue;

        private long cleanDriveValue = long.MaxValue;

        private long addAspectValue = long.MaxValue;

        private long reduceActionValue = long.MaxValue;

        private long quoteSymbolValue = long.MaxValue;

        private long freeComponentValue = long.MaxValue;

        internal DriveContext()
        {
        }

        /// <summary>
        /// This will contains the name of the field.
        /// </summary>
        internal String ExtractPackage
        {
            get
            {
                return fieldName;
            }
            set
            {
                fieldName = value;
            }
        }

        /// <summary>
        /// This will contains the value string of the field.
        /// </summary>
        internal String ViewRegistry
        {
            get
            {
                return fieldValue;
            }
            set
            {
                fieldValue = value;
            }
        }

        /// <summary>
        /// This will contains the array of value string.
        /// </summary>
        internal String[] ListPciture
        {
            get
            {
                return fieldValues;
            }
            set
            {
                fieldValues = value;
            }
        }

        /// <summary>
        /// A value of long.MaxValue here means no number was found, not a real setting, and should
        /// be checked before the value is used as a number.
        /// </summary>
        internal long LoadBookmark
        {
            get
            {
                return loadBookmarkValue;
            }
            set
            {
                loadBookmarkValue = value;
            }
        }

        internal long CleanDrive
        {
            get
            {
                return cleanDriveValue;
            }
            set
            {
                cleanDriveValue = value;
            }
        }

        internal long AddAspect
        {
            get
            {
                return addAspectValue;
            }
            set
            {
                addAspectValue = value;
            }
        }

        internal long ReduceAction
        {
            get
            {
                return reduceActionValue;
            }
            set
            {
                reduceActionValue = value;
            }
        }

        internal long QuoteSymbol
        {
            get
            {
                return quoteSymbolValue;
            }
            set
            {
                quoteSymbolValue = value;
            }
        }

        internal long FreeComponent
        {
            get
            {
                return freeComponentValue;
            }
            set
            {
                freeComponentValue = value;
            }
        }

        internal PDFCosArray BatchBuildVector
        {
            get
            {
                return properties;
            }
            set
            {
                properties = value;
            }
        }
    }
}
