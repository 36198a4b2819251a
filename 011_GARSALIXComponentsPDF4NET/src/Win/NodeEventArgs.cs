/*
 * Loads consecutive 4-byte entries from the base stream into a list during construction and
 * exposes accessors for fields of one entry by index. ClonePciture holds the entry count, taken as
 * the byte span from reasonHandle to urlInitialized divided by 4. An index outside the list makes
 * the List indexer throw ArgumentOutOfRangeException.
 */
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal sealed class NodeEventArgs : BuilderManager
    {
        #region Constants and Fields

        /// <summary>
        /// Each element is a 4-byte array; the accessors cast it back to byte[].
        /// </summary>
        private readonly List<object> handlerSet = new List<object>(10);

        private int syncObjectDisposed;

        #endregion

        #region Properties

        internal int ClonePciture
        {
            get
            {
                return this.syncObjectDisposed;
            }

            private set
            {
                this.syncObjectDisposed = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        static NodeEventArgs()
        {
            BuilderManager.handlerLength = 1668112752;
        }

        internal NodeEventArgs(NodeDesigner userDataAvailable, int uriDisposed)
            : base(userDataAvailable, uriDisposed)
        {
            this.HideProject();
        }

        #endregion

        #region Methods

        internal int BatchBuildTextFile(int userDataAvailable)
        {
            // Masking with 65535 drops any sign extension, so the result stays between 0 and
            // 65535.
            return CommandSettings.RebuildMemory((byte[])this.handlerSet[userDataAvailable], 0) & 65535;
        }

        internal short JoinForm(int userDataAvailable)
        {
            // Byte 2 of the entry, as an unsigned value from 0 to 255; RegisterAction below reads
            // byte 3 the same way.
            return (short)(((byte[])this.handlerSet[userDataAvailable])[2] & 255);
        }

        internal short RegisterAction(int userDataAvailable)
        {
            return (short)(((byte[])this.handlerSet[userDataAvailable])[3] & 255);
        }

        internal void HideProject()
        {
            // Integer division drops any remainder of the span.
            this.ClonePciture = (this.urlInitialized - reasonHandle) / 4;
            this.firstFilter.JoinForm(reasonHandle);
            for (int i = reasonHandle; i < this.urlInitialized; i += 4)
            {
                byte[] b = new byte[4];
                this.firstFilter.LoadForm(b, 0, 4);
                this.handlerSet.Add(b);
            }
        }

        #endregion
    }
}
