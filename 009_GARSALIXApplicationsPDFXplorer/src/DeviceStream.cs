/*
 * Packs four parts into one uint, maps RegistryHelper values to such packed codes, and writes up
 * to three of those codes into a caller's array. ToggleAssistant is the packing step, used by
 * every other method here and by ActionConverter. DeleteDomain and DeployEditor each turn a
 * RegistryHelper into one code through a chain of equality tests. LoadOutline calls both and fills
 * the array; its ref argument is the capacity on entry and the number of codes written on return.
 * ToggleBitmap wraps LoadOutline and sets a second count to zero.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class DeviceStream
    {
        internal const uint keywordsID = 1145457748u;
        internal const uint windowAvailable = 1684434036u;
        internal const uint firstCategory = 3u;
        internal const uint lastHandler = 3u;

        internal static uint[] previousLock;

        static DeviceStream()
        {
            uint[] values = new uint[QueueHelper.SearchFile(1505434)];
            values[QueueHelper.SearchFile(1505438)] = (uint)QueueHelper.SearchFile(1505442);
            values[QueueHelper.SearchFile(1505446)] = (uint)QueueHelper.SearchFile(1505450);
            previousLock = values;
        }

        /// <summary>
        /// Each of the four parts is masked with a looked-up mask. The first three are then shifted
        /// left by looked-up amounts, the last stays unshifted, and the results are ORed together.
        /// Bits outside a part's mask are dropped before the shift.
        /// </summary>
        internal static uint ToggleAssistant(uint keywordsID, uint windowAvailable, uint firstCategory, uint lastHandler)
        {
            return (keywordsID & (uint)QueueHelper.SearchFile(1504998)) << QueueHelper.SearchFile(1505002) | (windowAvailable & (uint)QueueHelper.SearchFile(1505006)) << QueueHelper.SearchFile(1505010) | (firstCategory & (uint)QueueHelper.SearchFile(1505014)) << QueueHelper.SearchFile(1505018) | lastHandler & (uint)QueueHelper.SearchFile(1505022);
        }

        internal static TemplateFactory BuildFile(uint keywordsID, uint windowAvailable, uint firstCategory, uint lastHandler)
        {
            // C# allows any integral value in an enum, so the packed value is not checked against
            // the members TemplateFactory defines.
            return (TemplateFactory)(int)ToggleAssistant(keywordsID, windowAvailable, firstCategory, lastHandler);
        }

        /// <summary>
        /// Tests the value against looked-up constants in order and returns the packed code of the
        /// first match. A value that matches none of them gets one looked-up fallback code.
        /// </summary>
        internal static uint DeleteDomain(RegistryHelper keywordsID)
        {
            int value = (int)keywordsID;
            if (value == QueueHelper.SearchFile(1505034))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505078), (uint)QueueHelper.SearchFile(1505082), (uint)QueueHelper.SearchFile(1505086), (uint)QueueHelper.SearchFile(1505090));
            }

            if (value == QueueHelper.SearchFile(1505038))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505094), (uint)QueueHelper.SearchFile(1505098), (uint)QueueHelper.SearchFile(1505102), (uint)QueueHelper.SearchFile(1505106));
            }

            if (value == QueueHelper.SearchFile(1505042))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505110), (uint)QueueHelper.SearchFile(1505114), (uint)QueueHelper.SearchFile(1505118), (uint)QueueHelper.SearchFile(1505122));
            }

            if (value == QueueHelper.SearchFile(1505046))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505126), (uint)QueueHelper.SearchFile(1505130), (uint)QueueHelper.SearchFile(1505134), (uint)QueueHelper.SearchFile(1505138));
            }

            if (value == QueueHelper.SearchFile(1505050))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505142), (uint)QueueHelper.SearchFile(1505146), (uint)QueueHelper.SearchFile(1505150), (uint)QueueHelper.SearchFile(1505154));
            }

            if (value == QueueHelper.SearchFile(1505058))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505158), (uint)QueueHelper.SearchFile(1505162), (uint)QueueHelper.SearchFile(1505166), (uint)QueueHelper.SearchFile(1505170));
            }

            if (value == QueueHelper.SearchFile(1505062))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505222), (uint)QueueHelper.SearchFile(1505226), (uint)QueueHelper.SearchFile(1505230), (uint)QueueHelper.SearchFile(1505234));
            }

            if (value == QueueHelper.SearchFile(1505066))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505174), (uint)QueueHelper.SearchFile(1505178), (uint)QueueHelper.SearchFile(1505182), (uint)QueueHelper.SearchFile(1505186));
            }

            if (value == QueueHelper.SearchFile(1505070))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505190), (uint)QueueHelper.SearchFile(1505194), (uint)QueueHelper.SearchFile(1505198), (uint)QueueHelper.SearchFile(1505202));
            }

            if (value == QueueHelper.SearchFile(1505074))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505206), (uint)QueueHelper.SearchFile(1505210), (uint)QueueHelper.SearchFile(1505214), (uint)QueueHelper.SearchFile(1505218));
            }

            return (uint)QueueHelper.SearchFile(1505238);
        }

        /// <summary>
        /// Zero and the listed values map to fixed codes, most of them packed by ToggleAssistant.
        /// Any other value is returned unchanged as its own uint, so it passes through instead of
        /// being replaced by a default.
        /// </summary>
        internal static uint DeployEditor(RegistryHelper keywordsID)
        {
            int value = (int)keywordsID;
            if (value == 0)
            {
                return (uint)QueueHelper.SearchFile(1505274);
            }

            if (value == QueueHelper.SearchFile(1505246))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505330), (uint)QueueHelper.SearchFile(1505334), (uint)QueueHelper.SearchFile(1505338), (uint)QueueHelper.SearchFile(1505342));
            }

            if (value == QueueHelper.SearchFile(1505250))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505282), (uint)QueueHelper.SearchFile(1505286), (uint)QueueHelper.SearchFile(1505290), (uint)QueueHelper.SearchFile(1505294));
            }

            if (value == QueueHelper.SearchFile(1505258))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505298), (uint)QueueHelper.SearchFile(1505302), (uint)QueueHelper.SearchFile(1505306), (uint)QueueHelper.SearchFile(1505310));
            }

            if (value == QueueHelper.SearchFile(1505262))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505346), (uint)QueueHelper.SearchFile(1505350), (uint)QueueHelper.SearchFile(1505354), (uint)QueueHelper.SearchFile(1505358));
            }

            if (value == QueueHelper.SearchFile(1505266))
            {
                return ToggleAssistant((uint)QueueHelper.SearchFile(1505314), (uint)QueueHelper.SearchFile(1505318), (uint)QueueHelper.SearchFile(1505322), (uint)QueueHelper.SearchFile(1505326));
            }

            if (value == QueueHelper.SearchFile(1505270))
            {
                return (uint)QueueHelper.SearchFile(1505278);
            }

            return (uint)keywordsID;
        }

        /// <summary>
        /// The script codes of keywordsID (as LoadOutline writes them) and the language codes of
        /// windowAvailable; no language table is held, so the language count comes back zero.
        /// </summary>
        internal static void ToggleBitmap(RegistryHelper keywordsID, string windowAvailable, uint[] firstCategory, ref uint lastHandler, uint[] previousLock, ref uint uriSet)
        {
            uriSet = 0;
            // lastHandler carries the capacity of firstCategory in and the number of codes written
            // out.
            LoadOutline(keywordsID, firstCategory, ref lastHandler);
        }

        internal static void LoadOutline(RegistryHelper keywordsID, uint[] windowAvailable, ref uint firstCategory)
        {
            // count starts at a looked-up value and serves both as the next free index and as the
            // total written back at the end.
            uint count = (uint)QueueHelper.SearchFile(1505362);
            uint domainValue = DeleteDomain(keywordsID);
            // The ternary turns the equality into 0 or 1 before comparing it with a looked-up
            // value. Whether this block runs therefore depends only on whether domainValue matches
            // the looked-up constant, not on its size.
            if (((int)domainValue == QueueHelper.SearchFile(1505366) ? 1 : 0) == QueueHelper.SearchFile(1505370))
            {
                // This first write is not checked against the capacity in firstCategory, so the
                // caller's array must have room for it whenever this branch runs. It stores
                // domainValue with extra bits ORed in.
                if ((domainValue == ToggleAssistant((uint)QueueHelper.SearchFile(1505374), (uint)QueueHelper.SearchFile(1505378), (uint)QueueHelper.SearchFile(1505382), (uint)QueueHelper.SearchFile(1505386)) ? 1 : 0) == QueueHelper.SearchFile(1505390))
                {
                    uint position = count;
                    count = position + (uint)QueueHelper.SearchFile(1505394);
                    windowAvailable[(int)position] = domainValue | (uint)QueueHelper.SearchFile(1505398);
                }

                // Each later write first checks firstCategory > count. When the capacity already
                // equals count, for example 1 after one write, the remaining codes are skipped.
                if (firstCategory > count)
                {
                    uint position = count;
                    count = position + (uint)QueueHelper.SearchFile(1505402);
                    windowAvailable[(int)position] = domainValue;
                }
            }

            if (firstCategory > count)
            {
                // DeployEditor is consulted only while space remains, and its code is kept only if
                // it passes the same 0-or-1 test form as above.
                uint editorValue = DeployEditor(keywordsID);
                if (((int)editorValue == QueueHelper.SearchFile(1505406) ? 1 : 0) == QueueHelper.SearchFile(1505410))
                {
                    uint position = count;
                    count = position + (uint)QueueHelper.SearchFile(1505414);
                    windowAvailable[(int)position] = editorValue;
                }
            }

            // Replaces the capacity the caller passed in with the number of slots used.
            firstCategory = count;
        }
    }
}
