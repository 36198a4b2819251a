/*
 * Wraps a PDF file specification dictionary and exposes its file name, description and
 * embedded-file entry as properties, reading and writing the dictionary directly. The only cached
 * state is the embedded-file wrapper. It is built from an existing EF dictionary on construction
 * and kept in step with that entry by the SortIcon setter.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Represents a file specification dictionary.
    /// </summary>	
    internal class EditorOptions
    {
        #region Private Fields

        private PDFCosDictionary cancelToken;
        private ReferenceConverter firstWrapper;

        #endregion

        #region Constructor

        /// <summary>
        /// A new specification gets its Type entry set to Filespec; a wrapped existing dictionary
        /// is left as found.
        /// </summary>
        internal EditorOptions():this(new PDFCosDictionaryContainer())
        {
            cancelToken[GARSALIX.Components.PDF4NET.Core.PDFNames.Type] = PDFNames.Filespec;
        }

        internal EditorOptions(PDFCosDictionary cancelToken)
        {
            this.cancelToken = cancelToken;
            PDFCosDictionary containerSet = this.cancelToken[GARSALIX.Components.PDF4NET.Core.PDFNames.EF] as PDFCosDictionary;
            if (containerSet != null)
            {
                this.firstWrapper = new ReferenceConverter(containerSet);
            }
        }

        #endregion
       

        #region Public Properties

        internal PDFCosDictionary UpdateLine
        {
            get
            {
                return (this.cancelToken);
            }
        }

        internal string RegisterPath
        {
            get
            {
                // Tries one key with a null fallback first, so a missing entry can be told apart,
                // then a second key whose absence yields an empty string.
                string tempLoc = cancelToken.DetachIcon(StubEventArgs.EnableReference(501),null);
                if (tempLoc == null)
                {
                    tempLoc = cancelToken.DetachIcon(StubEventArgs.EnableReference(14),@"");
                }
                return tempLoc;
            }
            set
            {
                // Null and empty names are both rejected. A valid name is written to both F and UF
                // so the two entries agree.
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(StubEventArgs.EnableReference(508));
                }
                this.cancelToken[PDFNames.F] = new PDFCosString(value);
                this.cancelToken[PDFNames.UF] = new PDFCosString(value);
            }
        }

        internal string PrintDatabase
        {
            get
            {
                return (cancelToken.DetachIcon(StubEventArgs.EnableReference(525),@""));
            }
            set
            {
                if (null != value)
                {
                    this.cancelToken[PDFNames.Desc] = new PDFCosString(value);
                }
                else
                {
                    this.cancelToken[PDFNames.Desc] = null;
                }
            }
        }

        internal ReferenceConverter SortIcon
        {
            get
            {
                return (this.firstWrapper);
            }
            set
            {
                this.firstWrapper = value;
                if (this.firstWrapper != null)
                {
                    // Stores the converter's underlying dictionary, so after this set the EF entry
                    // and the cached converter refer to the same object.
                    this.cancelToken[PDFNames.EF] = this.firstWrapper.UpdateLine;
                }
                else
                {
                    this.cancelToken[PDFNames.EF] = null;
                }
            }
        }
        #endregion
    }
}
