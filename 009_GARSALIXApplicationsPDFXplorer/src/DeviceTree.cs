/*
 * Configures the lookup table of encoded entries for one symbol set and computes an optional
 * one-character check value over the stored text. ToggleXmlFile first lets the base class
 * initialise, then overwrites the shared settings and registers each entry in variableMap under a
 * character key. Each entry is a StreamQueue built from a character, an integer and a byte
 * pattern, and the values come from QueueHelper by numeric key. DeleteProject reads
 * captionDisposed, which ToggleXmlFile sets, so the check value depends on that setup having run.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public class DeviceTree : TextFileSettings {
        /// <summary>
        /// Empty constructor, strictly for dynamic instanciation.
        /// </summary>
        public DeviceTree() 
            : base() {
        }

        /// <summary>
        /// Constructor using an identification string.
        /// </summary>
        /// <param name="keywordsID">Identification string.</param>
        public DeviceTree(string keywordsID)
            : base(keywordsID) {
        }

        /// <summary>
        /// Allocates a zero-filled byte array of the requested length and has QueueHelper.BuildFile
        /// fill it from the given offset. Each call returns a new array, so no two entries share
        /// one pattern.
        /// </summary>
        private static byte[] CreatePattern(int length, int offset) {
            byte[] pattern = new byte[length];
            QueueHelper.BuildFile(pattern, offset);
            return pattern;
        }

        protected override void ToggleXmlFile() {
            // The base initialisation runs first so that the assignments below replace whatever it
            // set, rather than being overwritten by it.
            base.ToggleXmlFile();
            // The chained assignment gives previousQuery and timerInstance the same character.
            this.previousQuery = this.timerInstance = (char)QueueHelper.SearchFile(1330004);
            this.captionDisposed = QueueHelper.SearchFile(1330008) != 0;
            this.childNode = LineManager.ExtractControl(369883);
            // The versionSet array is sized from one lookup and then filled in place by BuildFile,
            // so its length and contents come from separate keys.
            int[] versions = new int[QueueHelper.SearchFile(1330012)];
            QueueHelper.BuildFile(versions, 1330016);
            this.versionSet = versions;
            // Each of these lines adds one entry under a character key: a StreamQueue holding a
            // character, an integer and its own pattern array. Assigning through the indexer means
            // a repeated key replaces the earlier entry instead of adding a second one.
            this.variableMap[(char)QueueHelper.SearchFile(1330029)] = new StreamQueue((char)QueueHelper.SearchFile(1330033), QueueHelper.SearchFile(1330037), CreatePattern(QueueHelper.SearchFile(1330041), 1330045));
            this.variableMap[(char)QueueHelper.SearchFile(1330051)] = new StreamQueue((char)QueueHelper.SearchFile(1330055), QueueHelper.SearchFile(1330059), CreatePattern(QueueHelper.SearchFile(1330063), 1330067));
            this.variableMap[(char)QueueHelper.SearchFile(1330073)] = new StreamQueue((char)QueueHelper.SearchFile(1330077), QueueHelper.SearchFile(1330081), CreatePattern(QueueHelper.SearchFile(1330085), 1330089));
            this.variableMap[(char)QueueHelper.SearchFile(1330095)] = new StreamQueue((char)QueueHelper.SearchFile(1330099), QueueHelper.SearchFile(1330103), CreatePattern(QueueHelper.SearchFile(1330107), 1330111));
            this.variableMap[(char)QueueHelper.SearchFile(1330117)] = new StreamQueue((char)QueueHelper.SearchFile(1330121), QueueHelper.SearchFile(1330125), CreatePattern(QueueHelper.SearchFile(1330129), 1330133));
            this.variableMap[(char)QueueHelper.SearchFile(1330139)] = new StreamQueue((char)QueueHelper.SearchFile(1330143), QueueHelper.SearchFile(1330147), CreatePattern(QueueHelper.SearchFile(1330151), 1330155));
            this.variableMap[(char)QueueHelper.SearchFile(1330161)] = new StreamQueue((char)QueueHelper.SearchFile(1330165), QueueHelper.SearchFile(1330169), CreatePattern(QueueHelper.SearchFile(1330173), 1330177));
            this.variableMap[(char)QueueHelper.SearchFile(1330183)] = new StreamQueue((char)QueueHelper.SearchFile(1330187), QueueHelper.SearchFile(1330191), CreatePattern(QueueHelper.SearchFile(1330195), 1330199));
            this.variableMap[(char)QueueHelper.SearchFile(1330205)] = new StreamQueue((char)QueueHelper.SearchFile(1330209), QueueHelper.SearchFile(1330213), CreatePattern(QueueHelper.SearchFile(1330217), 1330221));
            this.variableMap[(char)QueueHelper.SearchFile(1330227)] = new StreamQueue((char)QueueHelper.SearchFile(1330231), QueueHelper.SearchFile(1330235), CreatePattern(QueueHelper.SearchFile(1330239), 1330243));
            // New arrays start zeroed, so this last pattern has exactly one byte set, at a
            // looked-up index. Every other byte stays zero.
            byte[] stopPattern = new byte[QueueHelper.SearchFile(1330261)];
            stopPattern[QueueHelper.SearchFile(1330265)] = (byte)QueueHelper.SearchFile(1330269);
            this.variableMap[(char)QueueHelper.SearchFile(1330249)] = new StreamQueue((char)QueueHelper.SearchFile(1330253), QueueHelper.SearchFile(1330257), stopPattern);
        }

        /// <summary>
        /// Toggle checksum symbol from the options set.
        /// </summary>
        /// <returns>Checksum symbol</returns>
        protected internal override char[] DeleteProject() {
            // When captionDisposed is false the method returns null, which tells callers there is
            // no check character.
            if (this.captionDisposed) {
                char[] checksum = new char[QueueHelper.SearchFile(1330273)];
                int key_escaped = QueueHelper.SearchFile(1330277);
                // The loop walks sessionCount from its end toward its start. It subtracts a fixed
                // offset from each character code and adds the result to key_escaped. It keeps
                // going while the "index below bound" test equals a looked-up flag.
                for (int i = this.sessionCount.Length - QueueHelper.SearchFile(1330281); (i < QueueHelper.SearchFile(1330293) ? 1 : 0) == QueueHelper.SearchFile(1330297); i -= QueueHelper.SearchFile(1330289))
                    key_escaped += this.sessionCount[i] - QueueHelper.SearchFile(1330285);
                // If the sum's remainder equals a set value, slot 0 gets a fixed character.
                // Otherwise the character is a base code plus the gap between a constant and the
                // remainder: for a remainder r it is base + (k − r).
                if (key_escaped % QueueHelper.SearchFile(1330301) == QueueHelper.SearchFile(1330305)) checksum[QueueHelper.SearchFile(1330309)] = (char)QueueHelper.SearchFile(1330313);
                else checksum[QueueHelper.SearchFile(1330317)] = (char)(QueueHelper.SearchFile(1330321) + (QueueHelper.SearchFile(1330325) - key_escaped % QueueHelper.SearchFile(1330329)));
                return checksum;
            } else return null;
        }
    }
}
