/*
 * Parses a subtable made of a coverage plus a flat list of anchors, each found through a 16-bit
 * offset added to the subtable start. UpdateXmlFile reads the header and the whole offset list in
 * one pass, then seeks to the coverage and to each anchor in turn. An entry whose offset fails the
 * QueueHelper.SearchFile check stays null in messageCache, and AttachMenuItem answers from the
 * coverage alone.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Subtable with a coverage and a list of anchor pairs.
    /// </summary>
    internal class ImageSerializer : ImageDesigner
    {
        #region Fields

        protected ushort lastWindow;
        protected BuilderDesigner filterAvailable;
        protected TextFileResolver[] messageCache;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ImageSerializer()
        {
        }

        #endregion

        #region Properties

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
        /// Gets the coverage.
        /// </summary>
        internal BuilderDesigner EnableEditor
        {
            get
            {
                return filterAvailable;
            }
        }

        /// <summary>
        /// Gets the anchors.
        /// </summary>
        internal TextFileResolver[] OrderMenu
        {
            get
            {
                return messageCache;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the subtable from the stream.
        /// </summary>
        /// <param name="stream">Source stream.</param>
        /// <returns>The subtable.</returns>
        internal static ImageSerializer UpdateXmlFile(Stream stream)
        {
            long start = stream.Position;
            ImageSerializer table = new ImageSerializer();
            table.lastWindow = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort coverageOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort recordCount = ViewFactory.AllocateOptions(stream, ref table.logToken);
            // Both arrays grow with recordCount by factors taken from QueueHelper.SearchFile; the
            // loop below indexes messageCache with positions from anchorOffsets, so the first must
            // be at least as long as the second.
            table.messageCache = new TextFileResolver[recordCount * QueueHelper.SearchFile(1666179)];
            ushort[] anchorOffsets = new ushort[recordCount * QueueHelper.SearchFile(1666183)];
            // The offset list follows the header directly, so it has to be read before the
            // coverage Seek moves the stream.
            ViewFactory.HideRegistry(stream, anchorOffsets, ref table.logToken);
            if (coverageOffset > QueueHelper.SearchFile(1666187))
            {
                stream.Seek(start + coverageOffset, (SeekOrigin)QueueHelper.SearchFile(1666191));
                // filterAvailable stays null when the coverage offset fails the check.
                table.filterAvailable = BuilderDesigner.UpdateXmlFile(stream);
            }
            for (int i = QueueHelper.SearchFile(1666195); i < anchorOffsets.Length; i += QueueHelper.SearchFile(1666207))
            {
                if (anchorOffsets[i] > QueueHelper.SearchFile(1666199))
                {
                    // Here anchors are located from start itself, not from a separate anchor block
                    // position as in the matrix readers.
                    stream.Seek(start + anchorOffsets[i], (SeekOrigin)QueueHelper.SearchFile(1666203));
                    table.messageCache[i] = TextFileResolver.UpdateXmlFile(stream);
                }
            }
            return table;
        }

        internal override bool AttachMenuItem(int glyph)
        {
            return filterAvailable.AttachMenuItem(glyph);
        }

        public override string ToString()
        {
            return LineManager.ExtractControl(495023);
        }

        #endregion
    }
}
