/*
 * Holds one lookup: a list of subtables parsed by type and applied one after another. SortDevice
 * relies on OpenAssistant having set logMap to subtable offsets and activeNames to the type. It
 * then seeks to each offset relative to the lookup start and picks a reader by that type.
 * EnableClient and PublishView pass a value through every non-null subtable in array order, so
 * each subtable sees the output of the one before.
 */
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class TextFileLayout : QueueLayout
    {
        /// <summary>
        /// One slot per offset in logMap; slots for unhandled types stay null.
        /// </summary>
        private ControlManager[] urlPosition;

        internal TextFileLayout()
        { 
        
        }

        internal ControlManager[] ExtractProcess
        {
            get { return urlPosition; }
        }

        internal static TextFileLayout SortDevice(Stream lastHandler, int managerMap, AssistantScope messageCount)
        {
            long stubPosition = lastHandler.Position;
            TextFileLayout result = new TextFileLayout();

            if (managerMap > 0)
            {
                // When a length is given, IsValid records whether the lookup fits within the
                // stream. Example: start 100, length 50 and stream length 120 give false.
                result.IsValid = ((stubPosition + managerMap) <= lastHandler.Length);
            }

            OpenAssistant(result, lastHandler);

            result.urlPosition = new ControlManager[result.logMap.Length];

            for (int idx = 0; idx < result.logMap.Length; idx++)
            {
                long position = lastHandler.Seek(stubPosition + result.logMap[idx], SeekOrigin.Begin);

                // Every subtable is parsed with the same type, taken from the lookup rather than
                // from the subtable.
                ushort actionType = result.activeNames;

                switch (actionType)
                {
                    case 1:
                        {
                            result.urlPosition[idx] = ConnectionLayout.SortDevice(lastHandler);
                        }
                        break;
                    case 2:
                        {
                            result.urlPosition[idx] = ClientSet.SortDevice(lastHandler);
                        }
                        break;
                    case 3:
                        {
                            result.urlPosition[idx] = OutlineAttribute.SortDevice(lastHandler);
                        }
                        break;
                    case 4:
                        {
                            result.urlPosition[idx] = ConnectionScope.SortDevice(lastHandler);
                        }
                        break;
                    case 5:
                        {

                            result.urlPosition[idx] = WindowService.SortDevice(lastHandler, messageCount);
                        }
                        break;
                    case 6:
                        {
                            result.urlPosition[idx] = LineSite.SortDevice(lastHandler, messageCount);
                        }
                        break;
                    case 7:
                        {
                            ushort messageCount_1;
                            // Type 7 goes through StoreDictionary, which reads its own header and
                            // gives null for the types it does not handle.
                            result.urlPosition[idx] = StoreDictionary.SortDevice(lastHandler, messageCount, out messageCount_1);
                        }
                        break;
                    default:

                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Null slots are skipped, so a lookup with no filled slot returns its input.
        /// </summary>
        internal int EnableClient(int lastHandler)
        {
            int result = lastHandler;
            for (int idx = 0; idx < urlPosition.Length; idx++)
            {
                if (urlPosition[idx] != null)
                    result = urlPosition[idx].EnableClient(result);
            }

            return result;
        }

        /// <summary>
        /// Chains array results; the same array comes back when no slot is filled.
        /// </summary>
        internal ushort[] PublishView(ushort[] lastHandler)
        {
            ushort[] result = lastHandler;
            for (int idx = 0; idx < urlPosition.Length; idx++)
            {
                if (urlPosition[idx] != null)
                    result = urlPosition[idx].PublishView(result);
            }

            return result;
        }

        public override string ToString()
        {
            string result = TreeNodeStack.SortEmulator(90749);

            // Picks a string keyed by the lookup type; any other type keeps the default.
            switch (activeNames)
            {
                case 1:
                    result = TreeNodeStack.SortEmulator(91444);
                    break;
                case 2:
                    result = TreeNodeStack.SortEmulator(91457);
                    break;
                case 3:
                    result = TreeNodeStack.SortEmulator(91474);
                    break;
                case 4:
                    result = TreeNodeStack.SortEmulator(91493);
                    break;
                case 5:
                    result = TreeNodeStack.SortEmulator(91510);
                    break;
                case 6:
                    result = TreeNodeStack.SortEmulator(91525);
                    break;
                case 7:
                    result = TreeNodeStack.SortEmulator(91556);
                    break;
                case 8:
                   result = TreeNodeStack.SortEmulator(91599);
                    break;
            }

            return result;
        }
    }
}
