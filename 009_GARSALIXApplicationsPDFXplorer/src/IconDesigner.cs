/*
 * Plain settings holder: an IconCollection, an internal DomainDesigner link and three boolean
 * flags, each exposed through a read/write property with no checks. Two flags start from looked-up
 * values; the third starts false.
 */
using System.CodeDom;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer {
    public class IconDesigner {
        private IconCollection valid = null;
        private DomainDesigner windowAvailable = null;
        private bool firstCategory = false;
        private bool lastHandler = false;
        private bool previousLock = false;
        /// <summary>
        /// Each flag is true when its lookup returns anything other than zero.
        /// </summary>
        public IconDesigner() {
            firstCategory = QueueHelper.SearchFile(2638561) != 0;
            lastHandler = QueueHelper.SearchFile(2638565) != 0;
        }
        /// <summary>
        /// Chaining to the parameterless constructor sets the two looked-up flags before the
        /// IconCollection is stored.
        /// </summary>
        public IconDesigner(IconCollection valid)
            : this() {
            this.valid = valid;
        }
        public IconCollection ToggleAssistant {
            get { return valid; }
            set { valid = value; }
        }
        internal DomainDesigner BuildFile {
            get { return windowAvailable; }
            set { windowAvailable = value; }
        }
        public bool DeleteDomain {
            get { return firstCategory; }
            set { firstCategory = value; }
        }
        public bool DeployEditor {
            get { return lastHandler; }
            set { lastHandler = value; }
        }
        public bool LoadOutline {
            get { return previousLock; }
            set { previousLock = value; }
        }
    }
}
