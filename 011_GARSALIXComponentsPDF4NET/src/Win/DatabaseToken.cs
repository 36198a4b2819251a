/*
 * Reads a structure made of an optional offset to a MethodTable and a counted list of
 * TemplateEditor records, with every offset relative to this structure's start. DeviceTree calls
 * ExtractToolbox after seeking here. The optional MethodTable is read out of line and the stream
 * position restored, so the record count and records that follow are read in sequence.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// DatabaseToken
    /// </summary>
    internal class DatabaseToken : OtfTable
    {
        private ushort containerToken;
        private MethodTable activeQuery;
        private ushort logInitialized;
        private TemplateEditor[] handlerCount;

        /// <summary>
        /// DatabaseToken constructor
        /// </summary>
        internal DatabaseToken()
        {
        }

        /// <summary>
        /// Offset to the optional table, 0 if there is none
        /// </summary>
        internal ushort FreeAddin
        {
            get { return containerToken; }
            set { containerToken = value; }
        }

        internal MethodTable RemoveDatabase
        {
            get { return activeQuery; }
            set { activeQuery = value; }
        }

        /// <summary>
        /// Number of records
        /// </summary>
        internal ushort RegisterContext
        {
            get { return logInitialized; }
            set { logInitialized = value; }
        }

        internal TemplateEditor[] HideFile
        {
            get { return handlerCount; }
            set { handlerCount = value; }
        }

        /// <summary>
        /// Read DatabaseToken table from stream
        /// </summary>
        internal static DatabaseToken ExtractToolbox(Stream lastTimer, int reasonCount)
        {
            // Start of this structure, used as the base for the optional offset and handed to
            // every TemplateEditor as the base for its own offset.
            long offset = lastTimer.Position;
            DatabaseToken thisInstance = new DatabaseToken();
            if (reasonCount > 0)
            {
                thisInstance.IsValid = offset + reasonCount <= lastTimer.Length;
            }

            thisInstance.containerToken = ExtractView(lastTimer, ref thisInstance.isValid);
            // Zero means there is no optional table, and activeQuery stays null.
            if (thisInstance.containerToken != 0)
            {
                // The position after the offset field is saved and restored so that the count is
                // read from where the header left off.
                long preOffset = lastTimer.Position;
                long ret = lastTimer.Seek(offset + thisInstance.containerToken, SeekOrigin.Begin);
                thisInstance.activeQuery = MethodTable.ExtractToolbox(lastTimer, 0);
                lastTimer.Position = preOffset;
            }

            thisInstance.logInitialized = ExtractView(lastTimer, ref thisInstance.isValid);
            // A count of 0 gives an empty array and no records are read.
            thisInstance.handlerCount = new TemplateEditor[thisInstance.logInitialized];
            for (int i = 0; i < thisInstance.logInitialized; i++)
            {
                // Each TemplateEditor jumps out to its own MethodTable and comes back, which keeps
                // the records contiguous.
                thisInstance.handlerCount[i] = TemplateEditor.ExtractToolbox(lastTimer, 0, offset);
            }
            return thisInstance;
        }
    }
}
