/*
 * Wraps a NetworkQueue as a NetworkSettings whose work is split among GroupCollection handlers,
 * one for each entry of the queue's ReplaceOptions. The constructor picks a concrete handler for
 * each entry from its IncreaseDevice kind. SearchFile and ToggleDialog offer their input to the
 * handlers in array order and stop at the first that returns true. RebuildToolbar goes straight to
 * the queue.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class Node : NetworkSettings
    {
        /// <summary>
        /// One slot per ReplaceOptions entry, in the same order. A slot stays null when the entry's
        /// kind falls outside the nine handled cases.
        /// </summary>
        private GroupCollection[] keywordsID;

        public Node(NetworkQueue keywordsID)
        {
            windowAvailable = keywordsID;
            this.keywordsID = new GroupCollection[keywordsID.ReplaceOptions.Length];
            for (int index = QueueHelper.SearchFile(1505466); index < this.keywordsID.Length; index += QueueHelper.SearchFile(1505474))
            {
                int kind = keywordsID.ReplaceOptions[index].IncreaseDevice;
                // Subtracting the looked-up base maps the handled kinds to 0 through 8. Each case
                // casts the entry to the type its handler needs, so an entry whose runtime type
                // does not match its kind throws InvalidCastException.
                switch (kind - QueueHelper.SearchFile(1505470))
                {
                    case 0:
                        this.keywordsID[index] = new AspectFactory((DomainContext)(object)keywordsID.ReplaceOptions[index]);
                        break;
                    case 1:
                        this.keywordsID[index] = new SymbolCollection((NodeManager)(object)keywordsID.ReplaceOptions[index]);
                        break;
                    case 2:
                        this.keywordsID[index] = new MethodType((ImageSerializer)(object)keywordsID.ReplaceOptions[index]);
                        break;
                    case 3:
                        this.keywordsID[index] = new EmulatorTree((StreamService)(object)keywordsID.ReplaceOptions[index]);
                        break;
                    case 4:
                        this.keywordsID[index] = new DriveEventArgs((DomainType)(object)keywordsID.ReplaceOptions[index]);
                        break;
                    case 5:
                        this.keywordsID[index] = new EmulatorScope((ConfigEventArgs)(object)keywordsID.ReplaceOptions[index]);
                        break;
                    case 6:
                        this.keywordsID[index] = new PluginTree((GroupSite)(object)keywordsID.ReplaceOptions[index]);
                        break;
                    case 7:
                        // Kind 7 gets its handler from the DatabaseCollection.ExitProject factory
                        // instead of a constructor.
                        this.keywordsID[index] = DatabaseCollection.ExitProject((ViewDictionary)(object)keywordsID.ReplaceOptions[index]);
                        break;
                    case 8:
                        // Kind 8 does not use the entry itself; its handler is built from
                        // LineManager.ExtractControl.
                        this.keywordsID[index] = new OutlineTree(LineManager.ExtractControl(417165));
                        break;
                }
            }
        }

        internal override bool SearchFile(DiskSite keywordsID)
        {
            // With no handlers the loop never runs and this looked-up value is returned. Otherwise
            // the result is that of the last handler called, which is true only if some handler
            // returned true.
            bool handled = QueueHelper.SearchFile(1505454) != 0;
            for (int index = QueueHelper.SearchFile(1505458); index < this.keywordsID.Length; index += QueueHelper.SearchFile(1505462))
            {
                // Unlike ToggleDialog, this loop has no null check, so every slot it reaches must
                // be set.
                handled = this.keywordsID[index].ToggleDialog(keywordsID);
                if (handled)
                {
                    break;
                }
            }

            return handled;
        }

        /// <summary>
        /// The MemorySerializer form of SearchFile: the first handler that applies stops the search.
        /// </summary>
        internal override bool ToggleDialog(MemorySerializer keywordsID)
        {
            foreach (GroupCollection handler in this.keywordsID)
                if (handler != null && handler.ToggleAssistant(keywordsID))
                    return true;
            return false;
        }

        /// <summary>
        /// Answered by the NetworkQueue given to the constructor, not by the handlers.
        /// </summary>
        internal override bool RebuildToolbar(int keywordsID)
        {
            return windowAvailable.AttachMenuItem(keywordsID);
        }
    }
}
