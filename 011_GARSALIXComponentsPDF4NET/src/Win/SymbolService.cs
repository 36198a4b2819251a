using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Reads a counted list of WindowEventArgs records
    /// </summary>

    internal class EditorDictionary : OtfTable
    {
        /// <summary>
        /// Constructor
        /// </summary>

        public EditorDictionary() { }

        /// <summary>
        /// Creates an array of WindowEventArgs objects from the stream
        /// </summary>
        /// <param name="lastHandler">A stream object containing the OTF file data</param>
        /// <returns>An array of WindowEventArgs objects</returns>
        ///

        internal static WindowEventArgs[] SortDevice(Stream lastHandler)
        {
            WindowEventArgs[] result = null;
            bool isValid = true;

            // The list start is taken before the count, so record offsets are measured from the
            // count field.
            uint originalLocation = (uint)lastHandler.Position;

            // Reading count
            ushort count = OtfTable.LoadResource(lastHandler, ref isValid);

            // A count of 0 gives an empty array, not null.
            result = new WindowEventArgs[count];
            for (ushort index = 0; index < count; index++)
            {
                // Records are read back to back. Each record restores the stream position after
                // following its offset.
                result[index] = WindowEventArgs.SortDevice(
                    lastHandler, originalLocation);
            }

            return result;
        }

    }



    /// <summary>
    /// Implements a record of the list read by EditorDictionary
    /// </summary>
    /// <remarks>
    /// The record holds a value and an offset, from the beginning of the list,
    /// to an EmulatorType table.
    /// </remarks>
    internal class WindowEventArgs : OtfTable
    {
        /// <summary>
        /// Value read before the offset
        /// </summary>
        private ushort captionInitialized;

        /// <summary>
        /// EmulatorType object read at the offset of the record
        /// </summary>
        private EmulatorType lockList;

        /// <summary>
        /// Constructor
        /// </summary>
        ///

        public WindowEventArgs() { }

        /// <summary>
        /// Creates a WindowEventArgs object from the stream
        /// </summary>
        /// <param name="lastHandler">A stream object containing the OTF file data</param>
        /// <param name="managerMap">Position of the beginning of the list</param>
        /// <returns>A WindowEventArgs object</returns>
        ///

        internal static WindowEventArgs SortDevice(Stream lastHandler, uint managerMap) {
            WindowEventArgs result = new WindowEventArgs();

            result.captionInitialized = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort offset = OtfTable.LoadResource(lastHandler, ref result.isValid);

            // A zero offset means no table. lockList stays null and the stream is not moved.
            if (offset != 0) {
                // The position is saved so the next record is read right after this one.
                var originalLocation = lastHandler.Position;
                // Because the offset is from beginning of table, so they are added
                long positon = lastHandler.Seek(managerMap + offset, System.IO.SeekOrigin.Begin);
                result.lockList = EmulatorType.SortDevice(lastHandler);
                // The position is restored so the caller's sequential read resumes at the next
                // record. For example, a list at 2000 with offset 12 read the table at 2012.
                lastHandler.Position = originalLocation;
            }
            return result;
        }
    }
}
