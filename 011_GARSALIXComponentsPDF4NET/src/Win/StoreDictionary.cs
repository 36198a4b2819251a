/*
 * Reads a wrapper header that points at another subtable and parses that subtable with the reader
 * for its type. The second ushort selects the reader and is also passed back through messageCount.
 * The offset is a 32-bit value read with DeployPackage, relative to the wrapper's start.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Graphics.LineStyles;
using System.Security.Cryptography;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class StoreDictionary : ControlManager
    {
        public StoreDictionary()
        {

        }

        /// <summary>
        /// Types 7, 8 and any unknown value give null. isValid is local here, so a failed header
        /// read is not recorded on any object.
        /// </summary>
        internal static ControlManager SortDevice(Stream lastHandler, AssistantScope managerMap, out ushort messageCount)
        {
            long stubPosition = lastHandler.Position;

            bool isValid = true;
            ushort actionType = OtfTable.LoadResource(lastHandler, ref isValid);
            messageCount = OtfTable.LoadResource(lastHandler, ref isValid);
            uint actionOffset = OtfTable.DeployPackage(lastHandler, ref isValid);

            // Seeks before dispatching, so each reader starts at its own subtable and records that
            // position as its start.
            lastHandler.Seek(stubPosition + actionOffset, SeekOrigin.Begin);

            switch (messageCount)
            {
                case 1:

                    return ConnectionLayout.SortDevice(lastHandler);

                case 2:

                    return ClientSet.SortDevice(lastHandler);

                case 3:

                    return OutlineAttribute.SortDevice(lastHandler);

                case 4:

                    return ConnectionScope.SortDevice(lastHandler);

                case 5:

                    return WindowService.SortDevice(lastHandler, managerMap);

                case 6:

                    return LineSite.SortDevice(lastHandler, managerMap);

                case 7:
                    {
                        return null;
                    }

                case 8:
                    {
                        return null;
                    }

                default:
                    {
                        return null;
                    }
            }
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(91354);
        }
    }
}
