namespace GARSALIX.Applications.PDFXplorer
{
	public class NodeDictionary
	{
		private bool switchReference;

		/// <summary>
		/// Initializes a new instance of the <see cref="NodeDictionary"/> class.
		/// </summary>
		public NodeDictionary()
		{
			this.switchReference = AspectSettings.DisposeTreeNode(19805) != 0;
		}

		public bool ShowBuilder
		{
			get { return this.switchReference; }
			set { this.switchReference = value; }
		}
	}
}
