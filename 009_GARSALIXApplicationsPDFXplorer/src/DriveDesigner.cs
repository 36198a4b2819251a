using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Class and anchor record.
    /// </summary>
    internal class DriveDesigner : ViewFactory
    {
        #region Fields

        private int classValue;
        private TextFileResolver anchor;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public DriveDesigner()
        {
        }

        #region Properties

        /// <summary>
        /// Gets the class.
        /// </summary>
        internal int FindServer
        {
            get
            {
                return classValue;
            }
        }

        /// <summary>
        /// Gets the anchor.
        /// </summary>
        internal TextFileResolver CloseClient
        {
            get
            {
                return anchor;
            }
        }

        #endregion

        /// <summary>
        /// Reads the record from the stream.
        /// </summary>
        /// <param name="stream">Source stream.</param>
        /// <param name="baseOffset">Offset the anchor offset is relative to.</param>
        /// <returns>The record.</returns>
        internal static DriveDesigner UpdateXmlFile(Stream stream, uint baseOffset)
        {
            DriveDesigner record = new DriveDesigner();
            // The class is read as an unsigned 16-bit value and widened to int.
            record.classValue = ViewFactory.AllocateOptions(stream, ref record.logToken);
            ushort anchorOffset = ViewFactory.AllocateOptions(stream, ref record.logToken);
            // A zero anchor offset leaves the anchor null.
            if (anchorOffset > QueueHelper.SearchFile(1666283))
            {
                // The position is saved and restored so the caller can read the next record
                // straight after this one.
                long position = stream.Position;
                // Seeks from the stream origin using the array start plus the offset, e.g. array
                // at 200 and offset 12 gives 212.
                stream.Seek(baseOffset + anchorOffset, (SeekOrigin)QueueHelper.SearchFile(1666287));
                record.anchor = TextFileResolver.UpdateXmlFile(stream);
                stream.Position = position;
            }
            return record;
        }
    }
}
