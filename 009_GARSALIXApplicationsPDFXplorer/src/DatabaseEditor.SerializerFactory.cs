namespace GARSALIX.Applications.PDFXplorer
{
    public partial class DatabaseEditor
    {
        /// <summary>
        /// Creates a serializer for a descriptor: the one subclass whose descriptor is a plain name
        /// (PathProvider, under the name its constructor passes); any other descriptor gives null.
        /// </summary>
        public static DatabaseEditor ToggleCommand(PdfObject descriptor, int cacheCount)
        {
            GroupEditor name = descriptor as GroupEditor;
            return name != null && name.Equals(AspectSettings.captionHeader) ? new PathProvider() : null;
        }
    }
}
