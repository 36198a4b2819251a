namespace GARSALIX.Applications.PDFXplorer
{
	public partial class ControlStream
	{
		/// <summary>
		/// The font's character-mapping tables, which BuildAssistant picks the active one from; a
		/// font kind that reads a font program supplies them (ActivitySettings, OptionsEventArgs,
		/// PluginDictionary). None here.
		/// </summary>
		internal virtual ConnectionInfo[] BatchBuildPciture
		{
			get { return null; }
		}

		/// <summary>
		/// Builds the glyph object for a code, which ChangeConfig caches; the font kinds that
		/// read a font program build it from their outlines. None here.
		/// </summary>
		protected virtual GroupManager ProcessActivity(int keywordsID, double windowAvailable, PathBuilder firstCategory)
		{
			return null;
		}
	}
}
