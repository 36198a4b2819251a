using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// The catalog's /ViewerPreferences dictionary: how a viewer shows the document window.
	/// </summary>
	public class PDFViewerPreferences
	{
		private PDFDictionary dictionary;

		public PDFViewerPreferences()
			: this(new PDFDictionary())
		{
		}

		internal PDFViewerPreferences(PDFDictionary dictionary)
		{
			this.dictionary = dictionary;
		}

		internal PDFDictionary GetDictionary()
		{
			return this.dictionary;
		}

		public bool HideToolbar
		{
			get { return this.dictionary.GetBool("/HideToolbar", false); }
			set { this.dictionary.SetBool("/HideToolbar", value); }
		}

		public bool HideMenubar
		{
			get { return this.dictionary.GetBool("/HideMenubar", false); }
			set { this.dictionary.SetBool("/HideMenubar", value); }
		}

		public bool HideWindowUI
		{
			get { return this.dictionary.GetBool("/HideWindowUI", false); }
			set { this.dictionary.SetBool("/HideWindowUI", value); }
		}

		public bool FitWindow
		{
			get { return this.dictionary.GetBool("/FitWindow", false); }
			set { this.dictionary.SetBool("/FitWindow", value); }
		}

		public bool CenterWindow
		{
			get { return this.dictionary.GetBool("/CenterWindow", false); }
			set { this.dictionary.SetBool("/CenterWindow", value); }
		}

		public bool DisplayDocTitle
		{
			get { return this.dictionary.GetBool("/DisplayDocTitle", false); }
			set { this.dictionary.SetBool("/DisplayDocTitle", value); }
		}
	}
}
