using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Reads an array of class and anchor records.
    /// </summary>
    internal class StoreService : ViewFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StoreService()
        {
        }

        /// <summary>
        /// Reads the records from the stream.
        /// </summary>
        /// <param name="stream">Source stream.</param>
        /// <returns>The records.</returns>
        internal static DriveDesigner[] UpdateXmlFile(Stream stream)
        {
            bool flag = QueueHelper.SearchFile(1666271) != 0;
            // Anchor offsets in each record are relative to the start of this array, which is
            // where the count is read.
            uint start = (uint)stream.Position;
            ushort count = ViewFactory.AllocateOptions(stream, ref flag);
            DriveDesigner[] records = new DriveDesigner[count];
            // Records are contiguous, so they must be read in order; each read leaves the stream
            // after its record.
            for (ushort i = (ushort)QueueHelper.SearchFile(1666275); i < count; i = (ushort)(i + QueueHelper.SearchFile(1666279)))
            {
                records[i] = DriveDesigner.UpdateXmlFile(stream, start);
            }
            return records;
        }
    }
}
