/*
 * Extends ImageDesigner with two internal boolean flags. The flags are stored and returned as set,
 * and both start as false.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    using GARSALIX.Components.PDF4NET.Core.Cos;

    internal class DeviceList : ImageDesigner
    {
        private bool insertQueue;
        private bool saveEditor;

        /// <summary>
        /// Passes the dictionary to ImageDesigner and leaves both flags false.
        /// </summary>
        internal DeviceList(PDFCosDictionary dictionary)
            : base(dictionary)
        {
        }

        internal bool InsertQueue
        {
            get { return this.insertQueue; }
            set { this.insertQueue = value; }
        }

        internal bool SaveEditor
        {
            get { return this.saveEditor; }
            set { this.saveEditor = value; }
        }
    }
} // End GARSALIX.Components.PDF4NET.NetStandard
