/*
 * Lays out a component made of two registered entries and converts a numeric identifier into a
 * string of entry keys. ToggleXmlFile sets the shared fields, the width factor childTimer and
 * parentNames, and stores two ControlAttribute entries whose patterns each have one byte set.
 * LoadGroup picks an entry by key and draws it through currentValues.RebuildToolbar. It uses a
 * wide or a normal width depending on one byte of that entry's pattern, and returns the width it
 * used. ExtractOptions builds its string by repeatedly dividing the parsed number. ProcessActivity
 * adds a numeric range check on top of the base validation.
 */
using System.Text;

namespace GARSALIX.Applications.PDFXplorer {
    public class ToolboxTable : SelectionStack {
        /// <summary>
        /// Width of component.
        /// </summary>
        protected double childTimer = 0;

        /// <summary>
        /// Empty constructor, strictly for dynamic instanciation.
        /// </summary>
        public ToolboxTable() 
            : base() {
        }

        /// <summary>
        /// Constructor using an identification string.
        /// </summary>
        /// <param name="keywordsID">Identification string.</param>
        public ToolboxTable(string keywordsID)
            : base(keywordsID) {
        }

        /// <summary>
        /// Width of component.
        /// </summary>
        public double ListTemplate {
            get { return this.childTimer; }
            set { this.childTimer = value; }
        }

        /// <summary>
        /// Arbitrary offset for component height.
        /// </summary>
        public double ResolveAddin {
            // ResolveAddin has no field of its own. It reads and writes the inherited parentNames,
            // which ToggleXmlFile also assigns.
            get { return this.parentNames; }
            set { this.parentNames = value; }
        }

        /// <summary>
        /// This override does not call the base version, so it sets the query characters,
        /// lastCategory, childTimer, parentNames and childNode itself.
        /// </summary>
        protected override void ToggleXmlFile() {
            this.previousQuery = (char)QueueHelper.SearchFile(1329516);
            this.timerInstance = (char)QueueHelper.SearchFile(1329520);
            this.lastCategory = QueueHelper.ToggleAssistant(1329524);
            this.childTimer = QueueHelper.ToggleAssistant(1329532);
            this.parentNames = QueueHelper.ToggleAssistant(1329540);
            this.childNode = LineManager.ExtractControl(369883);
            // New byte arrays are zero-filled, so each of the two patterns has exactly one nonzero
            // byte, at a looked-up index with a looked-up value.
            byte[] firstPattern = new byte[QueueHelper.SearchFile(1329560)];
            firstPattern[QueueHelper.SearchFile(1329564)] = (byte)QueueHelper.SearchFile(1329568);
            this.variableMap[(char)QueueHelper.SearchFile(1329548)] = new ControlAttribute((char)QueueHelper.SearchFile(1329552), QueueHelper.SearchFile(1329556), firstPattern);
            byte[] secondPattern = new byte[QueueHelper.SearchFile(1329584)];
            secondPattern[QueueHelper.SearchFile(1329588)] = (byte)QueueHelper.SearchFile(1329592);
            this.variableMap[(char)QueueHelper.SearchFile(1329572)] = new ControlAttribute((char)QueueHelper.SearchFile(1329576), QueueHelper.SearchFile(1329580), secondPattern);
        }

        /// <summary>
        /// Load the object from a group of xml nodes.
        /// </summary>
        /// <param name="keywordsID">Identification string.</param>
        /// <param name="windowAvailable">Horizontal origin for drawing.</param>
        /// <param name="firstCategory">Vertical origin for drawing.</param>
        /// <param name="lastHandler">Drawing area available for adjustement.</param>
        /// <param name="previousLock">Drawing area available for adjustement.</param>
        /// <returns>Usefull drawing area.</returns>
        internal override double LoadGroup(char keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock) {
            // The key must already be in variableMap. Only the two keys registered in
            // ToggleXmlFile are added by this class.
            ControlAttribute uri = this.variableMap[keywordsID];
            double channelSet = windowAvailable;
            // The start position is saved before pathDisposed is added. The return line removes
            // both, which leaves only the width that was added.
            windowAvailable += this.pathDisposed;
            // One byte of the chosen entry's pattern decides the width. Above the threshold the
            // width is previousLock scaled by childTimer; otherwise it is plain previousLock. In
            // both cases lastWindow is taken off the drawn width, and a share of lastWindow shifts
            // the drawing's start.
            if (uri.BuildFile[QueueHelper.SearchFile(1329596)] > QueueHelper.SearchFile(1329600)) {
                this.currentValues.RebuildToolbar(windowAvailable + this.lastWindow / QueueHelper.ToggleAssistant(1329604), firstCategory, previousLock * this.childTimer - this.lastWindow, lastHandler, this.lockAvailable);
                windowAvailable += previousLock * this.childTimer;
            }
            else {
                this.currentValues.RebuildToolbar(windowAvailable + this.lastWindow / QueueHelper.ToggleAssistant(1329612), firstCategory, previousLock - this.lastWindow, lastHandler, this.lockAvailable);
                windowAvailable += previousLock;
            }
            // The result is exactly the width added. With previousLock 2 and childTimer 3, the
            // wide case returns 6 and the normal case returns 2, whatever pathDisposed and the
            // start position are.
            return windowAvailable - this.pathDisposed - channelSet;
        }

        /// <summary>
        /// Extract options from string compacted information.
        /// </summary>
        /// <param name="keywordsID">Options set identifier.</param>
        /// <returns>Character pattern string.</returns>
        protected override string ExtractOptions(string keywordsID) {
            StringBuilder sb = new StringBuilder();
            // int.Parse throws on text that is not a whole number or is outside the int range.
            int currnode_escaped = int.Parse(keywordsID);
            // The unsigned casts make a negative parsed value compare as a very large number, so
            // it also enters the loop.
            while ((uint)currnode_escaped > (uint)QueueHelper.SearchFile(1329652)) {
                if (currnode_escaped % QueueHelper.SearchFile(1329620) == QueueHelper.SearchFile(1329624)) {
                    // Each pass prepends one of two strings, chosen by the remainder, at a
                    // looked-up position. It then reduces the number by subtracting and dividing,
                    // so the string is built from its last piece to its first.
                    sb.Insert(QueueHelper.SearchFile(1329628), LineManager.ExtractControl(1305));
                    currnode_escaped = (currnode_escaped - QueueHelper.SearchFile(1329632)) / QueueHelper.SearchFile(1329636);
                }
                else {
                    sb.Insert(QueueHelper.SearchFile(1329640), LineManager.ExtractControl(13896));
                    currnode_escaped = (currnode_escaped - QueueHelper.SearchFile(1329644)) / QueueHelper.SearchFile(1329648);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Validate an identifier.
        /// </summary>
        /// <param name="keywordsID">Options set identifier.</param>
        /// <returns>Existence of the configuration.</returns>
        protected internal override bool ProcessActivity(string keywordsID) {
            // The base check runs first. The numeric range test is only reached, and int.Parse
            // only called, when the base check succeeds.
            bool documentID = base.ProcessActivity(keywordsID);
            if (documentID) {
                int valuesID = int.Parse(keywordsID);
                // A value below the lower bound gives a fixed result. Otherwise the answer is
                // whether the "above upper bound" test equals a looked-up flag. Any nonzero
                // outcome counts as valid.
                documentID = (valuesID < QueueHelper.SearchFile(1329656) ? QueueHelper.SearchFile(1329668) : ((valuesID > QueueHelper.SearchFile(1329660) ? 1 : 0) == QueueHelper.SearchFile(1329664) ? 1 : 0)) != 0;
            }
            return documentID;
        }
    }
}
