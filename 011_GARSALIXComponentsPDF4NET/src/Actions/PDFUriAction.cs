using System;

using System.Text;

using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Actions
{
	/// <summary>
	/// The URI action.
	/// </summary>
    public class PDFUriAction:PDFAction
    {
		/// <summary>
		/// Creates a new instance of <see cref="PDFUriAction"/>.
		/// </summary>
        public PDFUriAction()
        {
			// This sets the action type. A missing target reads back as an empty string until URI
			// is assigned.
			CosAction[PDFNames.S] = PDFNames.URI;
        }
		/// <summary>
		/// Creates an instance of PDFUriAction using specified uri.
		/// </summary>
		/// <param name="uri">The uri to be associated with the action.</param>
        public PDFUriAction(string uri):this()
        {
            // This goes through the property setter, so a null uri throws here.
            URI = uri;
        }
		/// <summary>
		/// Creates an instance of PDFUriAction from an existing PDFCosDictiornary object.
		/// </summary>
        internal PDFUriAction(PDFCosDictionary lastHandler):base(lastHandler)
        {

        }
		/// <summary>
		/// Gets or sets URI.
		/// </summary>
		/// <exception cref="ArgumentNullException">The value is a null reference in a set operation.</exception>
        public string URI
        {
            get
            {
                // The getter never returns null. A missing or non-string entry gives an empty
                // string.
                string uri = "";
                PDFCosString uriString = CosAction[PDFNames.URI] as PDFCosString;
                if (uriString != null)
                {
                    // Raw bytes are used first and decoded as UTF-8. Value is used only when there
                    // are no bytes.
                    if (uriString.BinaryValue != null)
                    {
                        uri = Encoding.UTF8.GetString(uriString.BinaryValue,
                            0, uriString.BinaryValue.Length);
                    }
                    else
                    {
                        uri = uriString.Value;
                    }
                }
                return uri;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(TreeNodeStack.SortEmulator(11571));
                }
                // The string is wrapped as given. An empty string is accepted; only null is
                // rejected.
                CosAction[PDFNames.URI] = new PDFCosString(value);
            }
        }
    }
}
