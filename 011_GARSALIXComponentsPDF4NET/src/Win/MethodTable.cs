/*
 * Reads three ushort header fields followed by an array of ushorts whose length is the third
 * field, leaving the stream right after the array. DatabaseToken and TemplateEditor seek here
 * before calling ExtractToolbox and restore their own position afterwards.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// MethodTable
    /// </summary>
    internal class MethodTable : OtfTable
    {
        /// <summary>
        /// Raw header values exposed as SplitCommand and ListPackage; nothing here interprets them.
        /// </summary>
        private ushort parentSyncObject;
        private ushort node;
        private ushort dataInitialized;
        private ushort[] lastOutput;

        /// <summary>
        /// MethodTable constructor
        /// </summary>
        internal MethodTable()
        {
        }

        internal ushort SplitCommand
        {
            get { return parentSyncObject; }
            set { parentSyncObject = value; }
        }

        internal ushort ListPackage
        {
            get { return node; }
            set { node = value; }
        }

        /// <summary>
        /// Number of entries in the array
        /// </summary>
        internal ushort CopyDatabase
        {
            get { return dataInitialized; }
            set { dataInitialized = value; }
        }

        internal ushort[] FreeServer
        {
            get { return lastOutput; }
            set { lastOutput = value; }
        }

        /// <summary>
        /// Read MethodTable table from stream
        /// </summary>
        internal static MethodTable ExtractToolbox(Stream lastTimer, int reasonCount)
        {
            long offset = lastTimer.Position;
            MethodTable thisInstance = new MethodTable();
            if (reasonCount > 0)
            {
                // Both callers pass 0, so nested reads skip this length check.
                thisInstance.IsValid = offset + reasonCount <= lastTimer.Length;
            }
            thisInstance.parentSyncObject = ExtractView(lastTimer, ref thisInstance.isValid);
            thisInstance.node = ExtractView(lastTimer, ref thisInstance.isValid);
            thisInstance.dataInitialized = ExtractView(lastTimer, ref thisInstance.isValid);
            // The array is sized from the count just read, so a count of 0 gives an empty array;
            // DeployDomain then fills it from the stream.
            thisInstance.lastOutput = new ushort[thisInstance.dataInitialized];

            DeployDomain(lastTimer, thisInstance.lastOutput, ref thisInstance.isValid);
            return thisInstance;
        }
    }
}
