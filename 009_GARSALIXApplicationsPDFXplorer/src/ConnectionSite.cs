namespace GARSALIX.Applications.PDFXplorer
{
	public class ConnectionSite : PageToken
	{
		/// <summary>
		/// Initializes a new instance of the ConnectionSite class.
		/// </summary>
		public ConnectionSite(double width, double height)
            : base(width, height)
		{
            // This entry is written after the base constructor has built the page, so it overrides
            // any value set there.
            PublishPciture.PublishOutline[ConfigDictionary.sessionPosition] = new LineTable(AspectSettings.AllocateQueue(1421683));
		}
	}
}
