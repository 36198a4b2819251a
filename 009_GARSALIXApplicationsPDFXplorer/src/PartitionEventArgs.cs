/*
 * Exposes a MenuService's record as a PluginConverter through an explicit cast, which throws for
 * other types.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public class PartitionEventArgs : MenuService {

        /// <summary>
        /// 初始化 PartitionEventArgs 類的新實例。
        /// </summary>
        public PartitionEventArgs(PluginConverter keywordsID)
            : base(keywordsID) {
        }

        public PluginConverter ToggleAssistant {
            get {
                return (PluginConverter)base.keywordsID;
            }
        }

        /// <summary>
        /// Both flags read and write the record directly and, unlike some setters elsewhere here,
        /// raise no notification.
        /// </summary>
        public bool BuildFile {
            get {
                return this.ToggleAssistant.SearchLine;
            }
            set {
                this.ToggleAssistant.SearchLine = value;
            }
        }

        public bool DeleteDomain {
            get {
                return this.ToggleAssistant.SelectResource;
            }
            set {
                this.ToggleAssistant.SelectResource = value;
            }
        }
    }
}
