/*
 * Parses a table made of a count, an array of offsets relative to the table's start, and one
 * sub-record per offset. Which parser reads the sub-records depends on which of the two context
 * arguments is supplied, and the results are stored as ComponentLayout entries.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DeviceTable : OtfTable
    {
        internal DeviceTable()
            : base()
        {
        }

        ushort activeContainer;
        ushort[] lastWrapper;
        ComponentLayout[] nextReason;

        internal ushort EditEmulator
        {
            get { return activeContainer; }
            set { activeContainer = value; }
        }

        internal ushort[] DisableStub
        {
            get { return lastWrapper; }
            set { lastWrapper = value; }
        }

        internal ComponentLayout[] CloseProcess
        {
            get { return nextReason; }
            set { nextReason = value; }
        }


        /// <summary>
        /// position is captured before any read because every offset is added to it. Example: for a
        /// table starting at byte 1000, an offset of 12 is read from byte 1012. The bounds check
        /// runs only for a positive length.
        /// </summary>
        internal static DeviceTable ClearBookmark(Stream currentSession, int valuesDisposed, DialogScope urlDisposed, DialogLoader messageInitialized)
        {
            long position = currentSession.Position;

            DeviceTable scriptList = new DeviceTable();
            if (valuesDisposed > 0)
            {
                scriptList.IsValid = position + valuesDisposed <= currentSession.Length;
            }
            scriptList.activeContainer = OtfTable.ListMethod(currentSession, ref scriptList.isValid);
            scriptList.lastWrapper = new ushort[scriptList.activeContainer];
            OtfTable.PrintGroup(currentSession, scriptList.lastWrapper, ref scriptList.isValid);
            scriptList.nextReason = new ComponentLayout[scriptList.activeContainer];

            // DialogScope takes precedence when both arguments are given. When both are null, the
            // offsets are still read but CloseProcess comes back with every slot null.
            if (urlDisposed != null)
            {
                for (int i = 0; i < scriptList.activeContainer; i++)
                {
                    currentSession.Seek(position + scriptList.lastWrapper[i], SeekOrigin.Begin);
                    scriptList.nextReason[i] = ServerService.ClearBookmark(currentSession, 0, urlDisposed);
                }
            }
            else if (messageInitialized != null)
            {
                for (int i = 0; i < scriptList.activeContainer; i++)
                {
                    currentSession.Seek(position + scriptList.lastWrapper[i], SeekOrigin.Begin);
                    scriptList.nextReason[i] = StoreAttribute.ClearBookmark(currentSession, 0, messageInitialized);
                }
            }
            return scriptList;

        }
    }
}
