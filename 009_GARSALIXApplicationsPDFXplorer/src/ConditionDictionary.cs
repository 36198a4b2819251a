/*
 * Exposes a ComponentStack's record as a DomainStack through an explicit cast, which throws if the
 * record is of another type.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public class ConditionDictionary : ComponentStack {

        /// <summary>
        /// 初始化 ConditionDictionary 類的新實例。
        /// </summary>
        public ConditionDictionary(DomainStack keywordsID)
            : base(keywordsID) {
        }

        public DomainStack RebuildToolbar {
            get {
                return (DomainStack)base.keywordsID;
            }
        }

        public bool ToggleDialog {
            get {
                return this.RebuildToolbar.EnableWindow;
            }
            set {
                this.RebuildToolbar.EnableWindow = value;
                // BuildDevice runs after the new value is stored, so anything it notifies reads
                // the updated flag.
                this.BuildDevice((PackageSite)QueueHelper.SearchFile(59629), null);
            }
        }
    }
}
