namespace GARSALIX.Applications.PDFXplorer
{
	public partial class DatabaseEditor
	{
		/// <summary>
		/// The node type a serializer keeps (m_NodeType, RebuildMethod, GenerateDialog; PathProvider
		/// casts it from hidden numbers). The DatabaseEditor family names it FileScope, which elsewhere
		/// in 009 is an operator class (PropertiesHelper.cs), so the enum is nested here.
		/// </summary>
		// The member names come from the callers; no file shows their values.
		public enum FileScope
		{
			None
		}
	}
}
