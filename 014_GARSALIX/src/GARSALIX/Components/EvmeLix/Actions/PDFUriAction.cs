/*
 * Opens a web address. The target is stored as a /URI string, and executing passes it to
 * Process.Start only when it parses as an absolute http or https URI.
 */
namespace GARSALIX.Components.EvmeLix.Actions
{
	using GARSALIX.Components.PDFEngine.PDFObjects;
	using System;
	using System.Text;
	using System.Diagnostics;

	public class PDFUriAction : PDFAction
	{
		public PDFUriAction()
		{
			this.GetDictionary()["/S"] = new PDFName("/URI");

			this.actionType = PDFActionType.Uri;
		}

		public PDFUriAction(string uri)
			: this()
		{
			this.URI = uri;
		}

		internal PDFUriAction(PDFDictionary actionDictionary)
			: base(actionDictionary)
		{
			this.actionType = PDFActionType.Uri;
		}

		public string URI
		{
			get
			{
				return this.GetDictionary().GetText("/URI", "");
			}
			set
			{
				// Only null is rejected; an empty string is stored and later skipped by
				// ExecuteAction.
				if (value == null)
				{
					throw new ArgumentNullException("URI", "URI property of a PDFUriAction cannot be null");
				}
				this.GetDictionary().SetString("/URI", value);
			}
		}

		protected override void ExecuteAction(PDFDocument document, PDFPageView pageView)
		{
			string text = this.URI;
			Uri uri;
			// StartsWith alone would accept "httpx:foo"; the parsed scheme check rejects it.
			if (text.Length > 0 && text.StartsWith("http")
				&& Uri.TryCreate(text, UriKind.Absolute, out uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
			{
				Process.Start(text);
			}
		}
	}
}
