/*
 * Sets up the entry table for one options set and computes a weighted check character over the
 * stored text. ToggleXmlFile assigns the shared fields and registers twelve ControlAttribute
 * entries in variableMap, each keyed by a character and holding a character, an integer and a byte
 * pattern. DeleteProject runs only when captionDisposed is true, which ToggleXmlFile sets. It
 * walks sessionCount backwards with a cycling weight and turns the weighted sum's remainder into a
 * single character.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public class OptionsSet : SelectionStack {
        /// <summary>
        /// Empty constructor, strictly for dynamic instanciation.
        /// </summary>
        public OptionsSet() 
            : base() {
        }

        /// <summary>
        /// Constructor using an identification string.
        /// </summary>
        /// <param name="keywordsID">Identification string.</param>
        public OptionsSet(string keywordsID)
            : base(keywordsID) {
        }

        /// <summary>
        /// This is the same helper as in the other entry-table classes: a fresh zeroed array of the
        /// given length, filled by BuildFile starting at the offset.
        /// </summary>
        private static byte[] CreatePattern(int length, int offset) {
            byte[] pattern = new byte[length];
            QueueHelper.BuildFile(pattern, offset);
            return pattern;
        }

        protected override void ToggleXmlFile() {
            // Unlike DeviceTree, this override does not call base.ToggleXmlFile. Every field the
            // class relies on has to be assigned here.
            this.previousQuery = (char)QueueHelper.SearchFile(1329118);
            this.timerInstance = (char)QueueHelper.SearchFile(1329122);
            this.captionDisposed = QueueHelper.SearchFile(1329126) != 0;
            this.childNode = LineManager.ExtractControl(369883);
            // parentNames receives a numeric value read through ToggleAssistant rather than
            // SearchFile.
            this.parentNames = QueueHelper.ToggleAssistant(1329130);
            // Each line registers one ControlAttribute under its character key. If two lookups
            // gave the same key, the later assignment would silently replace the earlier entry.
            this.variableMap[(char)QueueHelper.SearchFile(1329138)] = new ControlAttribute((char)QueueHelper.SearchFile(1329142), QueueHelper.SearchFile(1329146), CreatePattern(QueueHelper.SearchFile(1329150), 1329154));
            this.variableMap[(char)QueueHelper.SearchFile(1329163)] = new ControlAttribute((char)QueueHelper.SearchFile(1329167), QueueHelper.SearchFile(1329171), CreatePattern(QueueHelper.SearchFile(1329175), 1329179));
            this.variableMap[(char)QueueHelper.SearchFile(1329188)] = new ControlAttribute((char)QueueHelper.SearchFile(1329192), QueueHelper.SearchFile(1329196), CreatePattern(QueueHelper.SearchFile(1329200), 1329204));
            this.variableMap[(char)QueueHelper.SearchFile(1329213)] = new ControlAttribute((char)QueueHelper.SearchFile(1329217), QueueHelper.SearchFile(1329221), CreatePattern(QueueHelper.SearchFile(1329225), 1329229));
            this.variableMap[(char)QueueHelper.SearchFile(1329238)] = new ControlAttribute((char)QueueHelper.SearchFile(1329242), QueueHelper.SearchFile(1329246), CreatePattern(QueueHelper.SearchFile(1329250), 1329254));
            this.variableMap[(char)QueueHelper.SearchFile(1329263)] = new ControlAttribute((char)QueueHelper.SearchFile(1329267), QueueHelper.SearchFile(1329271), CreatePattern(QueueHelper.SearchFile(1329275), 1329279));
            this.variableMap[(char)QueueHelper.SearchFile(1329288)] = new ControlAttribute((char)QueueHelper.SearchFile(1329292), QueueHelper.SearchFile(1329296), CreatePattern(QueueHelper.SearchFile(1329300), 1329304));
            this.variableMap[(char)QueueHelper.SearchFile(1329313)] = new ControlAttribute((char)QueueHelper.SearchFile(1329317), QueueHelper.SearchFile(1329321), CreatePattern(QueueHelper.SearchFile(1329325), 1329329));
            this.variableMap[(char)QueueHelper.SearchFile(1329338)] = new ControlAttribute((char)QueueHelper.SearchFile(1329342), QueueHelper.SearchFile(1329346), CreatePattern(QueueHelper.SearchFile(1329350), 1329354));
            this.variableMap[(char)QueueHelper.SearchFile(1329363)] = new ControlAttribute((char)QueueHelper.SearchFile(1329367), QueueHelper.SearchFile(1329371), CreatePattern(QueueHelper.SearchFile(1329375), 1329379));
            // This pattern starts zeroed and gets exactly two bytes set at looked-up indices. If
            // both indices were the same, the second write would overwrite the first.
            byte[] stopPattern = new byte[QueueHelper.SearchFile(1329400)];
            stopPattern[QueueHelper.SearchFile(1329404)] = (byte)QueueHelper.SearchFile(1329408);
            stopPattern[QueueHelper.SearchFile(1329412)] = (byte)QueueHelper.SearchFile(1329416);
            this.variableMap[(char)QueueHelper.SearchFile(1329388)] = new ControlAttribute((char)QueueHelper.SearchFile(1329392), QueueHelper.SearchFile(1329396), stopPattern);
            // The last entry is registered after the hand-built pattern and uses the shared helper
            // again.
            this.variableMap[(char)QueueHelper.SearchFile(1329420)] = new ControlAttribute((char)QueueHelper.SearchFile(1329424), QueueHelper.SearchFile(1329428), CreatePattern(QueueHelper.SearchFile(1329432), 1329436));
        }

        /// <summary>
        /// Toggle checksum symbol from the options set.
        /// </summary>
        /// <returns>Checksum symbol</returns>
        protected internal override char[] DeleteProject() {
            // A false captionDisposed skips the computation and returns null.
            if (this.captionDisposed) {
                char[] checksum = new char[QueueHelper.SearchFile(1329440)];
                int key_escaped = QueueHelper.SearchFile(1329444);
                // parentsToUpdate is the weight for the current character. It starts at a
                // looked-up value and changes on every step of the loop.
                int parentsToUpdate = QueueHelper.SearchFile(1329448);
                // Characters are read from the end of sessionCount toward its start. Each
                // contributes its code minus a fixed offset, multiplied by the current weight.
                for (int i = this.sessionCount.Length - QueueHelper.SearchFile(1329452); (i < QueueHelper.SearchFile(1329476) ? 1 : 0) == QueueHelper.SearchFile(1329480); i -= QueueHelper.SearchFile(1329472)) {
                    int keywordsCount = this.sessionCount[i] - QueueHelper.SearchFile(1329456);
                    key_escaped += keywordsCount * parentsToUpdate;
                    // After each character the weight grows by a step. Once it passes a maximum it
                    // drops back to a reset value, so the weights cycle. With step 1, maximum M
                    // and reset R, the sequence is R…M, then R again.
                    parentsToUpdate += QueueHelper.SearchFile(1329460);
                    if (parentsToUpdate > QueueHelper.SearchFile(1329464))
                        parentsToUpdate = QueueHelper.SearchFile(1329468);
                }
                // The remainder of the weighted sum picks the result. A particular remainder maps
                // to a fixed character, and any other remainder r maps to base + (k − r).
                if (key_escaped % QueueHelper.SearchFile(1329484) == QueueHelper.SearchFile(1329488)) checksum[QueueHelper.SearchFile(1329492)] = (char)QueueHelper.SearchFile(1329496);
                else checksum[QueueHelper.SearchFile(1329500)] = (char)(QueueHelper.SearchFile(1329504) + (QueueHelper.SearchFile(1329508) - key_escaped % QueueHelper.SearchFile(1329512)));
                return checksum;
            } else return null;
        }
    }
}
