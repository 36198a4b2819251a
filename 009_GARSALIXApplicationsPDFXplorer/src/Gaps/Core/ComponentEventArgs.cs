namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Annotation (widget) base held with its dictionary (CloseAddin, which StubTable reads as
	/// UpdateComponent) and the page that lists it (UnregisterDrive, set by MenuConverter).
	/// DeployFile builds the appearance; the kinds that draw their own (PluginContext and its
	/// subclasses, left out of the build) override it. Written from its callers in
	/// MenuConverter, BitmapManager and StubTable.
	/// </summary>
	public abstract class ComponentEventArgs
	{
		private readonly ConnectionList dictionary;

		protected ComponentEventArgs(ConnectionList dictionary)
		{
			this.dictionary = dictionary;
		}

		internal ConnectionList CloseAddin
		{
			get { return dictionary; }
		}

		internal ConnectionList UpdateComponent
		{
			get { return dictionary; }
		}

		internal DialogFactory UnregisterDrive { get; set; }

		internal virtual void DeployFile(bool flag)
		{
		}
	}
}
