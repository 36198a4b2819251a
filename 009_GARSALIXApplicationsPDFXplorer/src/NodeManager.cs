using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Base of the pair subtables; reads the format and the matching subtable.
    /// </summary>
    internal class NodeManager : ImageDesigner
    {
        #region Fields

        protected ushort lastWindow;
        protected short propStorePosition;
        protected short sessionAvailable;
        protected BuilderDesigner filterAvailable;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public NodeManager()
        {
        }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        internal ushort OrderControl
        {
            get
            {
                return lastWindow;
            }
            set
            {
                lastWindow = value;
            }
        }

        /// <summary>
        /// Reads the subtable from the stream.
        /// </summary>
        /// <param name="stream">Source stream.</param>
        /// <returns>The subtable, or null.</returns>
        internal static NodeManager UpdateXmlFile(Stream stream)
        {
            NodeManager table = null;
            bool flag = QueueHelper.SearchFile(1666483) != 0;
            // The format is read first to choose a reader; if the flag is false the result stays
            // null.
            ushort format = ViewFactory.AllocateOptions(stream, ref flag);
            if (flag)
            {
                // The stream is moved back before the chosen reader runs, since that reader reads
                // the format again and takes its own start position from there.
                stream.Seek(QueueHelper.SearchFile(1666487), (SeekOrigin)QueueHelper.SearchFile(1666491));
                // Only two formats are known; any other format gives null.
                if (format == QueueHelper.SearchFile(1666495))
                {
                    table = PackageDesigner.SortToolbox(stream);
                }
                else if (format == QueueHelper.SearchFile(1666499))
                {
                    table = RegistryStream.NavigateView(stream);
                }
            }
            return table;
        }

        internal override bool AttachMenuItem(int glyph)
        {
            return filterAvailable.AttachMenuItem(glyph);
        }

        internal int JoinResource(int glyph)
        {
            // Returns the coverage index of the glyph, used to select a pair set.
            return filterAvailable.SearchTreeNode(glyph);
        }
    }
}
