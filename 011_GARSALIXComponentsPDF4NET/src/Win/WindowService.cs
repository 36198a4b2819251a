/*
 * Base for subtables that come in several formats. SortDevice reads the format, rewinds, and hands
 * the stream to the parser for that format, which reads the format again into lastUrl. It then
 * attaches the AssistantScope that subclasses use through FindVector to resolve lookup indices.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class WindowService : ControlManager
    {
        protected ushort lastUrl;

        /// <summary>
        /// Set only by SortDevice, and null until then.
        /// </summary>
        private AssistantScope currentNames;

        public WindowService()
        {

        }

        internal ushort PublishDockingPane
        {
            get { return lastUrl; }
            set { lastUrl = value; }
        }

        internal AssistantScope FindVector
        {
            get { return currentNames; }
            set { currentNames = value; }
        }

        internal static WindowService SortDevice(Stream lastHandler, AssistantScope managerMap)
        {
            long stubPosition = lastHandler.Position;
            WindowService result = null;
            bool isValid = true;
            ushort formatEnum = OtfTable.LoadResource(lastHandler, ref isValid);
            if (isValid)
            {
                // Rewinds the two bytes just read, so the chosen parser starts at the subtable
                // start and records that position as its base for offsets.
                long position = lastHandler.Seek(-2, SeekOrigin.Current);

                switch (formatEnum)
                {
                    case 1:
                        result = ProcessSet.ChangePartition(lastHandler);
                        break;
                    case 2:
                        result = OutlineScope.DeployAspect(lastHandler);
                        break;
                    case 3:
                        result = EditorTree.JoinStub(lastHandler);
                        break;
                    default:
                        break;
                }
            }

            // An unknown format or a failed read returns null.
            if (result != null)
            {
                result.currentNames = managerMap;
            }

            return result;
        }

        internal override ushort[] PublishView(params ushort[] lastHandler)
        {
            return null;
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(90437);
        }
    }
}
