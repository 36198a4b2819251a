namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Holds the icon names offered for a file-attachment annotation as string constants; the
    /// private constructor means it is never instantiated.
    /// </summary>
    public class XmlFileConverter
    {
        /// <summary>
        /// The const graph.
        /// </summary>
        public const string wrapperSet = "Graph";
        /// <summary>
        /// The const paperclip.
        /// </summary>
        public const string colorInitialized = "Paperclip";
        /// <summary>
        /// The const pushpin.
        /// </summary>
        public const string childCaption = "PushPin";
        /// <summary>
        /// The const tag.
        /// </summary>
        public const string idInstance = "Tag";
        /// <summary>
        /// Prevents a default instance of the <see cref="XmlFileConverter"/> class from being created.
        /// </summary>
        private XmlFileConverter()
        {
        }
    }
}
