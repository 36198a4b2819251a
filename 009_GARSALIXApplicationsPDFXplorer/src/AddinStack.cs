namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Dictionary object as its callers name it: the entries and typed readers of PdfDictionary
	/// under the names these callers use.
	/// </summary>
	public class AddinStack : PdfDictionary
	{
		/// <summary>The key names.</summary>
		public string[] ReplaceAssembly
		{
			get { return HideNode; }
		}

		/// <summary>Number of entries.</summary>
		public int DeleteBookmark
		{
			get { return PublishImage; }
		}

		/// <summary>True when the dictionary is written in place.</summary>
		public bool QuoteBitmap
		{
			get { return NavigateStub; }
			set { NavigateStub = value; }
		}

		public string GenerateDrive(GroupEditor key, string defaultValue)
		{
			return BuildEmulator(key, defaultValue);
		}

		public string GenerateDrive(string key, string defaultValue)
		{
			return BuildEmulator(key, defaultValue);
		}

		public int CopyIcon(GroupEditor key, int defaultValue)
		{
			return (int)EnableSelection(key, defaultValue);
		}

		public int CopyIcon(string key, int defaultValue)
		{
			return (int)EnableSelection(key, defaultValue);
		}

		public double ResolveNode(GroupEditor key, double defaultValue)
		{
			return EnableSelection(key, defaultValue);
		}

		public double ResolveNode(string key, double defaultValue)
		{
			return EnableSelection(key, defaultValue);
		}

		public bool DeleteEditor(GroupEditor key, bool defaultValue)
		{
			return SelectFile(key, defaultValue);
		}

		public bool DeleteEditor(string key, bool defaultValue)
		{
			return SelectFile(key, defaultValue);
		}

		/// <summary>Removes a key.</summary>
		public void LoadView(GroupEditor key)
		{
			ExitIcon(key);
		}

		public void LoadView(string key)
		{
			ExitIcon(key);
		}
	}
}
