using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Actions
{
    /// <summary>
    /// Action that resolves a URI (/S /URI). Written from PDFAction's use: 011's copy of this class
    /// stays out because it calls a hidden-string decoder that no part holds.
    /// </summary>
    public class PDFUriAction : PDFAction
    {
        public PDFUriAction()
        {
            base.CosAction[PDFNames.S] = new PDFCosName("/URI");
        }

        public PDFUriAction(string uri) : this()
        {
            this.URI = uri;
        }

        internal PDFUriAction(PDFCosDictionary dictionary) : base(dictionary)
        {
        }

        /// <summary>The URI to resolve.</summary>
        public string URI
        {
            get { return base.CosAction.QuoteContext("/URI", null); }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                base.CosAction["/URI"] = new PDFCosString(value);
            }
        }
    }
}
