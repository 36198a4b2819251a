/*
 * Pairs a ConnectionToken with a ToolbarTree that is built once in the constructor from a
 * BuilderEditor's OpenNetwork list, with no owning StubContext and no CommandLayout;
 * RebuildToolbar returns that same tree each time.
 */
namespace GARSALIX.Applications.PDFXplorer {

    public class RegistryLoader  {

        private ConnectionToken keywordsID;
        private ToolbarTree windowAvailable;

        internal RegistryLoader(ConnectionToken keywordsID, BuilderEditor windowAvailable) {
            this.keywordsID = keywordsID;
            this.windowAvailable = new ToolbarTree(null, windowAvailable.OpenNetwork, null);
        }

        internal ConnectionToken SearchFile {
            get {
                return keywordsID;
            }
        }

        public ToolbarTree RebuildToolbar {
            get {
                return windowAvailable;
            }
        }
    }
}
