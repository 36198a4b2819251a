/*
 * Extends ContentStreamParser with a list of DiskDesigner and a list of strings, exposed as
 * PrintTemplate and ExtractDomain, plus an operator type and two counters filled from
 * QueueHelper.SearchFile lookups. ToggleMemory is an empty hook that XmlFileTree overrides to fill
 * a DiskDesigner from a MethodConverter. DetachPlugin builds a DialogInfo whose partition fields
 * are copied from the FunctionDictionary entry at a given index and from entries at offsets from
 * it, then stores it at that index. AttachDomain filters a FunctionDictionary against a
 * DomainDesigner, keeping two values for each entry that passes and then shifting them by one kept
 * value.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
namespace GARSALIX.Applications.PDFXplorer
{
    internal class GroupProvider : ContentStreamParser
    {
        /// <summary>
        /// Created empty by both constructors and handed out by reference through PrintTemplate, so
        /// changes made by callers land in this list.
        /// </summary>
        protected List<DiskDesigner> childNode;
        protected List<string> variableMap;
        private string activeName;
        private PDFContentStreamOperatorType messageInstance;
        /// <summary>
        /// Set from a lookup or from the constructor's timerValue, and replaced at any time by
        /// IncreaseDialog.
        /// </summary>
        private int childTimer;
        private int variableAvailable;
        /// <summary>
        /// Passes a null FileManager to the base parser; SearchXmlFile can supply one afterwards by
        /// setting lastWindow.
        /// </summary>
        public GroupProvider(byte[] content) : base((FileManager)null, content)
        {
            childNode = new List<DiskDesigner>();
            variableMap = new List<string>();
            messageInstance = (PDFContentStreamOperatorType)QueueHelper.SearchFile(2637084);
            childTimer = QueueHelper.SearchFile(2637088);
            variableAvailable = QueueHelper.SearchFile(2637092);
        }
        /// <summary>
        /// Unlike the byte-only constructor, takes the counter from timerValue instead of a lookup
        /// and forwards the MethodConverter to the base parser.
        /// </summary>
        internal GroupProvider(FileManager fileManager, MethodConverter converter, int timerValue, byte[] content) : base(fileManager, converter, content)
        {
            childNode = new List<DiskDesigner>();
            variableMap = new List<string>();
            messageInstance = (PDFContentStreamOperatorType)QueueHelper.SearchFile(2637096);
            childTimer = timerValue;
            variableAvailable = QueueHelper.SearchFile(2637100);
        }
        internal List<DiskDesigner> PrintTemplate
        {
            get
            {
                return childNode;
            }
        }
        internal List<string> ExtractDomain
        {
            get
            {
                return variableMap;
            }
        }
        internal void IncreaseDialog(int value)
        {
            this.childTimer = value;
        }
        /// <summary>
        /// Overwrites the inherited lastWindow, which lets a FileManager be attached after
        /// construction when the byte-only constructor passed none.
        /// </summary>
        internal void SearchXmlFile(FileManager fileManager)
        {
            this.lastWindow = fileManager;
        }
        /// <summary>
        /// Does nothing at this level; XmlFileTree overrides it to attach objects to the designer,
        /// so callers can invoke it without knowing which subclass is running.
        /// </summary>
        virtual protected void ToggleMemory(DiskDesigner designer, MethodConverter converter)
        {
        }
        /// <summary>
        /// Builds a fresh DialogInfo for position index and hands it to functions.ExtractControl;
        /// the flag and counts come from lookups, while the partition fields come from neighbouring
        /// function entries.
        /// </summary>
        private void DetachPlugin(FunctionDictionary functions, int index)
        {
            DialogInfo info = new DialogInfo
            {
                DeleteDomain = QueueHelper.SearchFile(2636612) != 0,
                LoadOutline = LineManager.ExtractControl(1317),
                BuildFile = QueueHelper.SearchFile(2636616),
                DeployEditor = QueueHelper.SearchFile(2636620)
            };
            // Only the four slots named by the following lookups get a PartitionCollection; any
            // other slot of the array stays null.
            PartitionCollection[] partitions = new PartitionCollection[QueueHelper.SearchFile(2636624)];
            partitions[QueueHelper.SearchFile(2636628)] = new PartitionCollection();
            partitions[QueueHelper.SearchFile(2636632)] = new PartitionCollection();
            partitions[QueueHelper.SearchFile(2636636)] = new PartitionCollection();
            partitions[QueueHelper.SearchFile(2636640)] = new PartitionCollection();
            info.ToggleBitmap = partitions;
            // At one looked-up index, some SearchFile fields take values from
            // QueueHelper.ToggleAssistant, and the others are copied from functions entries at
            // looked-up positions rather than positions relative to index.
            if (index == QueueHelper.SearchFile(2636644))
            {
                info.ToggleBitmap[QueueHelper.SearchFile(2636648)].SearchFile = QueueHelper.ToggleAssistant(2636652);
                info.ToggleBitmap[QueueHelper.SearchFile(2636660)].RebuildToolbar = functions[QueueHelper.SearchFile(2636664)].ToggleBitmap[QueueHelper.SearchFile(2636668)].RebuildToolbar;
                info.ToggleBitmap[QueueHelper.SearchFile(2636672)].SearchFile = functions[QueueHelper.SearchFile(2636676)].ToggleBitmap[QueueHelper.SearchFile(2636680)].SearchFile;
                info.ToggleBitmap[QueueHelper.SearchFile(2636684)].RebuildToolbar = functions[QueueHelper.SearchFile(2636688)].ToggleBitmap[QueueHelper.SearchFile(2636692)].RebuildToolbar;
                info.ToggleBitmap[QueueHelper.SearchFile(2636696)].SearchFile = functions[QueueHelper.SearchFile(2636700)].ToggleBitmap[QueueHelper.SearchFile(2636704)].SearchFile;
                info.ToggleBitmap[QueueHelper.SearchFile(2636708)].RebuildToolbar = functions[QueueHelper.SearchFile(2636712)].ToggleBitmap[QueueHelper.SearchFile(2636716)].RebuildToolbar;
                info.ToggleBitmap[QueueHelper.SearchFile(2636720)].SearchFile = QueueHelper.ToggleAssistant(2636724);
                info.ToggleBitmap[QueueHelper.SearchFile(2636732)].RebuildToolbar = functions[QueueHelper.SearchFile(2636736)].ToggleBitmap[QueueHelper.SearchFile(2636740)].RebuildToolbar;
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636744)].SearchFile = QueueHelper.ToggleAssistant(2636748);
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636756)].RebuildToolbar = functions[QueueHelper.SearchFile(2636760)].IncreaseXmlFile[QueueHelper.SearchFile(2636764)].RebuildToolbar;
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636768)].SearchFile = functions[QueueHelper.SearchFile(2636772)].IncreaseXmlFile[QueueHelper.SearchFile(2636776)].SearchFile;
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636780)].RebuildToolbar = functions[QueueHelper.SearchFile(2636784)].IncreaseXmlFile[QueueHelper.SearchFile(2636788)].RebuildToolbar;
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636792)].SearchFile = functions[QueueHelper.SearchFile(2636796)].IncreaseXmlFile[QueueHelper.SearchFile(2636800)].SearchFile;
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636804)].RebuildToolbar = functions[QueueHelper.SearchFile(2636808)].IncreaseXmlFile[QueueHelper.SearchFile(2636812)].RebuildToolbar;
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636816)].SearchFile = QueueHelper.ToggleAssistant(2636820);
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636828)].RebuildToolbar = functions[QueueHelper.SearchFile(2636832)].IncreaseXmlFile[QueueHelper.SearchFile(2636836)].RebuildToolbar;
            }
            else
            {
                // Every other index copies each SearchFile and RebuildToolbar field from
                // functions[index] or from functions[index minus a looked-up offset], so index
                // minus each offset must be a valid position in functions.
                info.ToggleBitmap[QueueHelper.SearchFile(2636840)].SearchFile = functions[index - QueueHelper.SearchFile(2636844)].ToggleBitmap[QueueHelper.SearchFile(2636848)].SearchFile;
                info.ToggleBitmap[QueueHelper.SearchFile(2636852)].RebuildToolbar = functions[index - QueueHelper.SearchFile(2636856)].ToggleBitmap[QueueHelper.SearchFile(2636860)].RebuildToolbar;
                info.ToggleBitmap[QueueHelper.SearchFile(2636864)].SearchFile = functions[index].ToggleBitmap[QueueHelper.SearchFile(2636868)].SearchFile;
                info.ToggleBitmap[QueueHelper.SearchFile(2636872)].RebuildToolbar = functions[index].ToggleBitmap[QueueHelper.SearchFile(2636876)].RebuildToolbar;
                info.ToggleBitmap[QueueHelper.SearchFile(2636880)].SearchFile = functions[index].ToggleBitmap[QueueHelper.SearchFile(2636884)].SearchFile;
                info.ToggleBitmap[QueueHelper.SearchFile(2636888)].RebuildToolbar = functions[index].ToggleBitmap[QueueHelper.SearchFile(2636892)].RebuildToolbar;
                info.ToggleBitmap[QueueHelper.SearchFile(2636896)].SearchFile = functions[index - QueueHelper.SearchFile(2636900)].ToggleBitmap[QueueHelper.SearchFile(2636904)].SearchFile;
                info.ToggleBitmap[QueueHelper.SearchFile(2636908)].RebuildToolbar = functions[index - QueueHelper.SearchFile(2636912)].ToggleBitmap[QueueHelper.SearchFile(2636916)].RebuildToolbar;
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636920)].SearchFile = functions[index - QueueHelper.SearchFile(2636924)].IncreaseXmlFile[QueueHelper.SearchFile(2636928)].SearchFile;
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636932)].RebuildToolbar = functions[index - QueueHelper.SearchFile(2636936)].IncreaseXmlFile[QueueHelper.SearchFile(2636940)].RebuildToolbar;
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636944)].SearchFile = functions[index].IncreaseXmlFile[QueueHelper.SearchFile(2636948)].SearchFile;
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636952)].RebuildToolbar = functions[index].IncreaseXmlFile[QueueHelper.SearchFile(2636956)].RebuildToolbar;
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636960)].SearchFile = functions[index].IncreaseXmlFile[QueueHelper.SearchFile(2636964)].SearchFile;
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636968)].RebuildToolbar = functions[index].IncreaseXmlFile[QueueHelper.SearchFile(2636972)].RebuildToolbar;
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636976)].SearchFile = functions[index - QueueHelper.SearchFile(2636980)].IncreaseXmlFile[QueueHelper.SearchFile(2636984)].SearchFile;
                info.IncreaseXmlFile[QueueHelper.SearchFile(2636988)].RebuildToolbar = functions[index - QueueHelper.SearchFile(2636992)].IncreaseXmlFile[QueueHelper.SearchFile(2636996)].RebuildToolbar;
            }
            // Stores the finished info at index; every copy above reads functions before this
            // write.
            functions.ExtractControl(index, info);
        }
        /// <summary>
        /// For each function visited, asks designer.ToggleBitmap about every entry of that
        /// function's ToggleBitmap array and counts the hits, stopping at the first hit when
        /// stopAtFirst is set. A qualifying function contributes two values to the result, and the
        /// rest are passed to functions.SearchFile. Returns a new array, not the one passed in.
        /// </summary>
        private double[] AttachDomain(FunctionDictionary functions, DomainDesigner designer, bool stopAtFirst, double[] values)
        {
            int i, j;
            int matches = QueueHelper.SearchFile(2637000);
            List<double> kept = new List<double>(values.Length);
            // Starts from an index derived from functions.Count and subtracts a looked-up step
            // each pass; the test compares the outcome of i below a bound against a looked-up
            // value, so the loop's direction and end follow from those lookups.
            for (i = functions.Count - QueueHelper.SearchFile(2637004); (i < QueueHelper.SearchFile(2637060) ? 1 : 0) == QueueHelper.SearchFile(2637064); i -= QueueHelper.SearchFile(2637056))
            {
                // Reset for every function, so hits from one function never carry into the next.
                matches = QueueHelper.SearchFile(2637008);
                for (j = QueueHelper.SearchFile(2637012); j < functions[i].ToggleBitmap.Length; j += QueueHelper.SearchFile(2637020))
                {
                    if (designer.ToggleBitmap(functions[i].ToggleBitmap[j]))
                    {
                        matches += QueueHelper.SearchFile(2637016);
                        if (stopAtFirst)
                        {
                            break;
                        }
                    }
                }
                // When matches equals one looked-up value the outcome is a second looked-up value;
                // otherwise it is the non-short-circuit & of matches above a threshold and
                // stopAtFirst.
                if ((matches == QueueHelper.SearchFile(2637024) ? QueueHelper.SearchFile(2637032) : (matches > QueueHelper.SearchFile(2637028) & stopAtFirst ? 1 : 0)) != 0)
                {
                    // Values are inserted at looked-up positions rather than appended, and are
                    // read from positions scaled by i, so each function has its own slots in the
                    // incoming values array.
                    kept.Insert(QueueHelper.SearchFile(2637036), values[QueueHelper.SearchFile(2637040) * i]);
                    kept.Insert(QueueHelper.SearchFile(2637044), values[QueueHelper.SearchFile(2637048) * i + QueueHelper.SearchFile(2637052)]);
                }
                else
                {
                    // Functions that fail the test are passed to functions.SearchFile by index and
                    // add nothing to kept.
                    functions.SearchFile(i);
                }
            }
            // From here values is the filtered copy; the caller's array is left as it was.
            values = kept.ToArray();
            if (values.Length > QueueHelper.SearchFile(2637068))
            {
                // The offset is read once before the loop, so the same amount is subtracted from
                // every later entry even if the loop rewrites its slot.
                double offset = values[QueueHelper.SearchFile(2637072)];
                for (i = QueueHelper.SearchFile(2637076); i < values.Length; i += QueueHelper.SearchFile(2637080))
                {
                    values[i] = values[i] - offset;
                }
            }
            return values;
        }
    }
}
