/*
 * Reads one record made of a 32-bit tag and a 16-bit offset, follows the offset from the base
 * supplied by the caller to read a MethodTable, then restores the stream to just after the record.
 * DatabaseToken passes its own start as that base and reads these records in sequence.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// TemplateEditor
    /// </summary>
    internal class TemplateEditor : OtfTable
    {
        private DomainTable previousHandler;
        private ushort currentWindow;
        private MethodTable parentFilter;

        /// <summary>
        /// TemplateEditor constructor
        /// </summary>
        internal TemplateEditor()
        {
        }

        /// <summary>
        /// 范围
        /// </summary>
        internal DomainTable CleanServer
        {
            get { return previousHandler; }
            set { previousHandler = value; }
        }

        /// <summary>
        /// 范围偏移
        /// </summary>
        internal ushort TestForm
        {
            get { return currentWindow; }
            set { currentWindow = value; }
        }

        internal MethodTable PublishAssembly
        {
            get { return parentFilter; }
            set { parentFilter = value; }
        }

        /// <summary>
        /// Read TemplateEditor table from stream
        /// </summary>
        internal static TemplateEditor ExtractToolbox(Stream lastTimer, int reasonCount, long sessionList)
        {
            TemplateEditor thisInstance = new TemplateEditor();
            if (reasonCount > 0)
            {
                thisInstance.IsValid = lastTimer.Position + reasonCount <= lastTimer.Length;
            }

            // The tag is kept as a DomainTable value.
            thisInstance.previousHandler = (DomainTable)CloseImage(lastTimer, ref thisInstance.isValid);
            thisInstance.currentWindow = ExtractView(lastTimer, ref thisInstance.isValid);

            long offset = lastTimer.Position;
            // Example: a caller base of 300 and an offset of 18 read the MethodTable at 318.
            long ret = lastTimer.Seek((sessionList + thisInstance.currentWindow), SeekOrigin.Begin);
            thisInstance.parentFilter = MethodTable.ExtractToolbox(lastTimer, 0);
            // Without this restore, the next record would be read from inside the MethodTable.
            lastTimer.Position = offset;
            return thisInstance;
        }
    }
}
