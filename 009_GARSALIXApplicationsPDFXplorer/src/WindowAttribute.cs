/*
 * Adds an optional check character to the condition string built by the base VectorFactory class.
 * ToggleXmlFile sets versionSet and the timerMap flag. AllocateCondition appends the result of
 * DeleteProject only when timerMap is true. DeleteProject turns sessionCount into a key string
 * with ExtractOptions and sums each key's ToggleAssistant value times a rising weight. It then
 * maps the remainder through ConnectContext.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public class WindowAttribute : VectorFactory {
        /// <summary>
        /// Empty constructor, strictly for dynamic instanciation.
        /// </summary>
        public WindowAttribute() 
            : base() {
        }

        /// <summary>
        /// Constructor using an identification string.
        /// </summary>
        /// <param name="keywordsID">Identification string.</param>
        public WindowAttribute(string keywordsID) {
            // This constructor does not pass the identifier to a base constructor. It runs the
            // parameterless base constructor and then assigns ShowAction.
            this.ShowAction = keywordsID;
        }

        protected override void ToggleXmlFile() {
            // The base initialisation runs first. The lines below then replace childNode and
            // versionSet.
            base.ToggleXmlFile();
            this.childNode = LineManager.ExtractControl(369883);
            int[] versions = new int[QueueHelper.SearchFile(1330333)];
            versions[QueueHelper.SearchFile(1330337)] = QueueHelper.SearchFile(1330341);
            this.versionSet = versions;
            // timerMap decides whether AllocateCondition tries to add a check character.
            this.timerMap = QueueHelper.SearchFile(1330345) != 0;
        }

        /// <summary>
        /// Toggle checksum symbol from the options set.
        /// </summary>
        /// <returns>Checksum symbol</returns>
        protected internal override char[] DeleteProject() {
            int key_escaped = QueueHelper.SearchFile(1330349);
            int parentsToUpdate = QueueHelper.SearchFile(1330353);
            // Each character of the converted string must be a key in variableMap for the lookup
            // below to succeed.
            string patternValue = this.ExtractOptions(this.sessionCount);
            for (int i = QueueHelper.SearchFile(1330357); i < patternValue.Length; i += QueueHelper.SearchFile(1330365)) {
                ControlAttribute attribute = variableMap[patternValue[i]];
                key_escaped += attribute.ToggleAssistant * parentsToUpdate;
                parentsToUpdate += QueueHelper.SearchFile(1330361);
            }
            // Reducing the sum once here makes the comparison and ConnectContext work on the
            // remainder, not on the raw sum.
            key_escaped %= QueueHelper.SearchFile(1330369);
            if ((key_escaped == QueueHelper.SearchFile(1330373) ? 1 : 0) == QueueHelper.SearchFile(1330377)) {
                char checkChar = ConnectContext(key_escaped);
                // Unless the remainder passes the preceding test and ConnectContext returns a
                // character above the threshold, the method returns null.
                if (checkChar > (uint)QueueHelper.SearchFile(1330381)) {
                    char[] checksumChar = new char[QueueHelper.SearchFile(1330385)];
                    checksumChar[QueueHelper.SearchFile(1330389)] = checkChar;
                    return checksumChar;
                }
            }
            return null;
        }

        /// <summary>
        /// Open the vector for the item.
        /// </summary>
        /// <returns>Writeable vector character string.</returns>
        protected override string OpenVector() {
            string vector = base.OpenVector();
            vector = vector.Insert(QueueHelper.SearchFile(1330393), LineManager.ExtractControl(357476));
            return vector;
        }

        /// <summary>
        /// Close the condition string.
        /// </summary>
        /// <returns>Writeable vector character string.</returns>
        protected override string AllocateCondition() {
            // This default character stays in use when timerMap is false or DeleteProject returns
            // null.
            char checkChar = (char)QueueHelper.SearchFile(1330397);
            if (this.timerMap) {
                char[] checksumChar = this.DeleteProject();
                if (checksumChar != null) checkChar = checksumChar[QueueHelper.SearchFile(1330401)];
            }
            // The result is a fixed prefix followed by sessionCount. The check character is
            // appended only when its code is above the threshold, so a low default adds nothing.
            string patternValue = LineManager.ExtractControl(370679) + this.sessionCount;
            if (checkChar > (uint)QueueHelper.SearchFile(1330405)) patternValue += checkChar.ToString();
            return patternValue;
        }
    }
}
