/*
 * Reads a format number and hands the stream to one of two format-specific readers, returning
 * whatever that reader builds. The format read reports back through a local flag, and nothing
 * further happens unless that flag is true afterwards. This class never assigns its protected
 * fields; only derived classes can, and AttachMenuItem relies on filterAvailable having been set
 * by them.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Base of the single subtables; reads the format and the matching subtable.
    /// </summary>
    public class DomainContext : ImageDesigner
    {
        #region Fields

        protected short lastWindow;
        protected short containerList;
        protected BuilderDesigner filterAvailable;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public DomainContext()
        {
        }

        #region Properties

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        internal short OrderControl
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

        internal short SaveImage
        {
            get
            {
                return containerList;
            }
        }

        internal BuilderDesigner EnableEditor
        {
            get
            {
                return filterAvailable;
            }
        }

        #endregion

        /// <summary>
        /// Reads the subtable from the stream.
        /// </summary>
        /// <param name="stream">Source stream.</param>
        /// <returns>The subtable, or null.</returns>
        internal static DomainContext UpdateXmlFile(Stream stream)
        {
            DomainContext table = null;
            bool flag = QueueHelper.SearchFile(1666587) != 0;
            ushort format = ViewFactory.AllocateOptions(stream, ref flag);
            if (flag)
            {
                // After the format has been consumed, the stream is repositioned with a position
                // and origin taken from QueueHelper.SearchFile before either reader starts.
                stream.Seek(QueueHelper.SearchFile(1666591), (SeekOrigin)QueueHelper.SearchFile(1666595));
                // A format matching neither QueueHelper.SearchFile value, or a false flag, leaves
                // table null.
                if (format == QueueHelper.SearchFile(1666599))
                {
                    table = PcitureSettings.SortToolbox(stream);
                }
                else if (format == QueueHelper.SearchFile(1666603))
                {
                    table = SingleAdjustmentFormat2.NavigateView(stream);
                }
            }
            return table;
        }

        internal override bool AttachMenuItem(int glyph)
        {
            return filterAvailable.AttachMenuItem(glyph);
        }
    }
}
