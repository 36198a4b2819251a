/*
 * Reads one record made of a tag and an offset, then follows the offset from a base the caller
 * passes in to read a DatabaseToken, and returns to the point just after the record.
 * ResourceInvoker reads its records one after another this way, so restoring the position is what
 * keeps the next record aligned.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// DeviceTree
    /// </summary>
    internal class DeviceTree : OtfTable
    {
        private TreeNodeStack valuesDisposed;
        private ushort managerAvailable;
        private DatabaseToken parentUserData;

        /// <summary>
        /// DeviceTree constructor
        /// </summary>
        internal DeviceTree()
        {
        }

        internal TreeNodeStack SearchImage
        {
            get { return valuesDisposed; }
            set { valuesDisposed = value; }
        }

        /// <summary>
        /// Offset to the subtable
        /// </summary>
        internal ushort UncheckAddin
        {
            get { return managerAvailable; }
            set { managerAvailable = value; }
        }

        /// <summary>
        /// Subtable read at the offset
        /// </summary>
        internal DatabaseToken ShowProject
        {
            get { return parentUserData; }
            set { parentUserData = value; }
        }

        /// <summary>
        /// Read DeviceTree table from stream
        /// </summary>
        internal static DeviceTree ExtractToolbox(Stream lastTimer, int reasonCount, long sessionList)
        {
            DeviceTree thisInstance = new DeviceTree();
            if (reasonCount > 0)
            {
                // The fit is checked from the current position because this record keeps no start
                // offset of its own.
                thisInstance.IsValid = lastTimer.Position + reasonCount <= lastTimer.Length;
            }

            // The 32-bit tag is stored as a TreeNodeStack value, which ToString prints.
            thisInstance.valuesDisposed = (TreeNodeStack)(int)CloseImage(lastTimer, ref thisInstance.isValid);
            thisInstance.managerAvailable = ExtractView(lastTimer, ref thisInstance.isValid);

            long offset = lastTimer.Position;
            // sessionList is the start of the enclosing list, not of this record, so a base of 500
            // and an offset of 26 read the subtable at 526.
            long ret = lastTimer.Seek( sessionList + thisInstance.managerAvailable, SeekOrigin.Begin); //Goto subtable
            thisInstance.parentUserData = DatabaseToken.ExtractToolbox(lastTimer, 0);
            lastTimer.Position = offset;
            return thisInstance;
        }

        public override string ToString()
        {
            return valuesDisposed.ToString();
        }
    }
}
