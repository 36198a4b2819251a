/*
 * Wraps a PDF GoToR action that jumps into another PDF file. The target is either a page-number
 * destination, kept as a typed object mirrored in /D, or a named destination string. That string
 * is read from /D at load time and exposed only internally. The file is named through a /Filespec
 * dictionary, whose /UF and /F entries the setter fills with the same string.
 */
namespace GARSALIX.Components.PDF4NET.Actions
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Destinations;
    using System;

    public class PDFRemoteGoToAction : PDFAction
    {
        /// <summary>
        /// Holds only page-number destinations, because every /D array loaded here is treated as
        /// one.
        /// </summary>
        private PDFPageNumberDestination destination;
        /// <summary>
        /// Set only by the loading constructor; no public member changes it.
        /// </summary>
        private string namedDestination;

        public PDFRemoteGoToAction()
        {
            base.CosAction[PDFNames.S] = PDFNames.GoToR;
        }

        internal PDFRemoteGoToAction(PDFCosDictionary dictionary) : base(dictionary)
        {
            // Unlike the local GoTo action, the first array element is not inspected, so any /D
            // array becomes a page-number destination. A string /D is kept as the named
            // destination, and any other value leaves both fields null.
            PDFCosArray array = dictionary[PDFNames.D] as PDFCosArray;
            if (array != null)
            {
                this.destination = new PDFPageNumberDestination(array);
            }
            else
            {
                PDFCosString name = dictionary[PDFNames.D] as PDFCosString;
                if (name != null)
                {
                    this.namedDestination = name.Value;
                }
            }
        }


        internal string UncheckForm
        {
            get
            {
                return this.namedDestination;
            }
        }

        public PDFPageNumberDestination Destination
        {
            get
            {
                return this.destination;
            }
            set
            {
                // Assigning the same instance does nothing. Null stores null under /D; otherwise
                // the destination's ResolveDisk value is written.
                if (this.destination != value)
                {
                    this.destination = value;
                    if (this.destination == null)
                    {
                        base.CosAction[PDFNames.D] = null;
                    }
                    else
                    {
                        base.CosAction[PDFNames.D] = this.destination.ResolveDisk;
                    }
                }
            }
        }

        public string FileName
        {
            get
            {
                // Inside a file specification dictionary, /UF is preferred over /F, and an empty
                // /UF falls back to /F.
                PDFCosDictionary dictionary = base.CosAction[PDFNames.F] as PDFCosDictionary;
                string keyValueAsString = "";
                if (dictionary != null)
                {
                    keyValueAsString = dictionary.GetKeyValueAsString(PDFNames.UF, "");
                    if (keyValueAsString == "")
                    {
                        keyValueAsString = dictionary.GetKeyValueAsString(PDFNames.F, "");
                    }
                }
                else
                {
                    // Without a file specification dictionary, a /UF entry on the action
                    // itself is read, then a plain string /F.
                    keyValueAsString = base.CosAction.GetKeyValueAsString(PDFNames.UF, "");
                    if (keyValueAsString == "")
                    {
                        keyValueAsString = base.CosAction.GetKeyValueAsString(PDFNames.F, "");
                    }
                }
                return keyValueAsString;
            }
            set
            {
                // A plain-string /F is replaced by a new /Filespec dictionary. /F and /UF receive
                // the same value, so readers of either entry agree.
                PDFCosDictionary dictionary = base.CosAction[PDFNames.F] as PDFCosDictionary;
                if (dictionary == null)
                {
                    dictionary = new PDFCosDictionary();
                    dictionary[PDFNames.Type] = PDFNames.Filespec;
                    base.CosAction[PDFNames.F] = dictionary;
                }
                dictionary[PDFNames.F] = new PDFCosString(value);
                dictionary[PDFNames.UF] = new PDFCosString(value);
            }
        }

        public bool NewWindow
        {
            get
            {
                return base.CosAction.DisposePartition("/NewWindow", false);
            }
            set
            {
                base.CosAction[PDFNames.NewWindow] = new PDFCosBoolean(value);
            }
        }
    }
}
