/*
 * Holds the fields of a record made of two ushorts, a count-prefixed ushort array and an optional
 * trailing ushort, which OpenAssistant fills in place from the current stream position. The fields
 * are protected, so derived types can reach them. XmlFileCollection stores the results of
 * TextFileLayout.SortDevice and MethodStack.SortDevice in QueueLayout slots.
 */
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class QueueLayout : OtfTable
    {
        protected ushort activeNames;
        protected OutlineConverter previousCategory;
        protected ushort parentUrl;
        protected ushort[] logMap;
        protected ushort parentCancel;

        internal QueueLayout()
        {
        }

        internal ushort RemoveBitmap
        {
            get { return activeNames; }
            set { activeNames = value; }
        }

        internal OutlineConverter FreeRegistry
        {
            get { return previousCategory; }
            set { previousCategory = value; }
        }

        internal ushort SplitCondition
        {
            get { return parentUrl; }
            set { parentUrl = value; }
        }

        internal ushort[] ClosePlugin
        {
            get { return logMap; }
            set { logMap = value; }
        }

        internal ushort AllocateQueue
        {
            get { return parentCancel; }
            set { parentCancel = value; }
        }
        #region Factory Methods

        /// <summary>
        /// Unlike the SortDevice factories, this takes an instance that already exists and does not
        /// seek, so the caller must place the stream at the record first.
        /// </summary>
        internal static void OpenAssistant(QueueLayout lastHandler, System.IO.Stream managerMap)
        {
            lastHandler.activeNames = OtfTable.LoadResource(managerMap, ref lastHandler.isValid);
            lastHandler.previousCategory = (OutlineConverter)OtfTable.LoadResource(managerMap, ref lastHandler.isValid);
            lastHandler.parentUrl = OtfTable.LoadResource(managerMap, ref lastHandler.isValid);
            lastHandler.logMap = new ushort[lastHandler.parentUrl];
            OtfTable.PrintComponent(managerMap, lastHandler.logMap, ref lastHandler.isValid);
            // The last ushort is read only when the flag word contains the activeWindow bit, so
            // the record's length depends on that bit.
            if ((lastHandler.FreeRegistry & OutlineConverter.activeWindow) == OutlineConverter.activeWindow)
            {
                lastHandler.parentCancel = OtfTable.LoadResource(managerMap, ref lastHandler.isValid);
            }
        }

        #endregion
    }
}
