namespace GARSALIX.Applications.PDFXplorer
{
	internal partial class ConfigService
	{
		/// <summary>
		/// Last index of the items that LoadOutline walks (an inclusive end); EmulatorType overrides it.
		/// </summary>
		internal virtual int ListActivity
		{
			get { return windowAvailable.Count - 1; }
		}
	}
}
