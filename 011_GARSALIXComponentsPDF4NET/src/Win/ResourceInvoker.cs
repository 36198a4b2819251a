/*
 * Reads a counted list of DeviceTree records and hands each one the start of this list as the base
 * for its offset. Every record seeks away to read its subtable and then restores the position, so
 * the loop reads the records back to back.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// ResourceInvoker
    /// </summary>
    internal class ResourceInvoker : OtfTable
    {
        private ushort firstUserData;
        private DeviceTree[] namesInitialized;

        /// <summary>
        /// ResourceInvoker constructor
        /// </summary>
        internal ResourceInvoker()
        {
        }

        /// <summary>
        /// Number of records
        /// </summary>
        internal ushort CloneDatabase
        {
            get { return firstUserData; }
            set { firstUserData = value; }
        }

        /// <summary>
        /// Records
        /// </summary>
        internal DeviceTree[] ViewXmlFile
        {
            get { return namesInitialized; }
            set { namesInitialized = value; }
        }

        /// <summary>
        /// Read ResourceInvoker table from stream
        /// </summary>
        internal static ResourceInvoker ExtractToolbox(Stream lastTimer, int reasonCount)
        {
            // List start, from which every record's offset is measured.
            long offset = lastTimer.Position;
            ResourceInvoker thisInstance = new ResourceInvoker();
            if (reasonCount > 0)
            {
                // Only a positive reasonCount checks that the declared length fits in the stream.
                thisInstance.IsValid = offset + reasonCount <= lastTimer.Length;
            }

            thisInstance.firstUserData = ExtractView(lastTimer, ref thisInstance. isValid);
            // A count of 0 yields an empty array and no records are read.
            thisInstance.namesInitialized = new DeviceTree[thisInstance.firstUserData];
            for (int i = 0; i < thisInstance.firstUserData; i++)
            {
                thisInstance.namesInitialized[i] = DeviceTree.ExtractToolbox(lastTimer, 0, offset);
            }
            return thisInstance ;
        }
    }
}
