/*
 * Wraps a PDF Launch action that names a file to open and, for Windows, its parameters. The file
 * name is kept in two places, a /Filespec dictionary under /F and a /Win dictionary. The setter
 * writes both, while the getter prefers /Win. Parameters live only in /Win, and NewWindow is a
 * plain boolean entry; all of these are read straight from the action dictionary.
 */
namespace GARSALIX.Components.PDF4NET.Actions
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using System;

    public class PDFLaunchAction : PDFAction
    {

        public PDFLaunchAction()
        {
            base.CosAction[PDFNames.S] = PDFNames.Launch;
        }

        internal PDFLaunchAction(PDFCosDictionary dictionary) : base(dictionary)
        {
        }


        public string FileName
        {
            get
            {
                // Lookup order is /F inside /Win, then /F of a file specification dictionary, then
                // /F as a plain string on the action. An empty /F in /Win falls through to the
                // later sources.
                PDFCosDictionary winDictionary = base.CosAction[PDFNames.Win] as PDFCosDictionary;
                string str = "";
                if (winDictionary != null)
                {
                    str = winDictionary.QuoteContext("/F", "");
                }
                if (str == "")
                {
                    PDFCosDictionary fileSpec = base.CosAction[PDFNames.F] as PDFCosDictionary;
                    if (fileSpec != null)
                    {
                        str = fileSpec.QuoteContext("/F", "");
                    }
                    else
                    {
                        str = base.CosAction.QuoteContext("/F", "");
                    }
                }
                return str;
            }
            set
            {
                // A plain-string /F is not a dictionary, so it gets replaced by a new /Filespec
                // dictionary. Both dictionaries are created on first use and receive the same
                // string.
                PDFCosDictionary fileSpec = base.CosAction[PDFNames.F] as PDFCosDictionary;
                if (fileSpec == null)
                {
                    fileSpec = new PDFCosDictionary();
                    fileSpec[PDFNames.Type] = PDFNames.Filespec;
                    base.CosAction[PDFNames.F] = fileSpec;
                }
                fileSpec[PDFNames.F] = new PDFCosString(value);
                PDFCosDictionary winDictionary = base.CosAction[PDFNames.Win] as PDFCosDictionary;
                if (winDictionary == null)
                {
                    winDictionary = new PDFCosDictionary();
                    base.CosAction[PDFNames.Win] = winDictionary;
                }
                winDictionary[PDFNames.F] = new PDFCosString(value);
            }
        }

        public string Parameters
        {
            get
            {
                PDFCosDictionary winDictionary = base.CosAction[PDFNames.Win] as PDFCosDictionary;
                string str = "";
                if (winDictionary != null)
                {
                    str = winDictionary.QuoteContext("/P","");
                }
                return str;
            }
            set
            {
                // /Win is created on demand, so Parameters can be set before FileName; FileName
                // later reuses this dictionary.
                PDFCosDictionary winDictionary = base.CosAction[PDFNames.Win] as PDFCosDictionary;
                if (winDictionary == null)
                {
                    winDictionary = new PDFCosDictionary();
                    base.CosAction[PDFNames.Win] = winDictionary;
                }
                winDictionary[PDFNames.P] = new PDFCosString(value);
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
