/*
 * Exposes a MenuService's record as a NetworkFactory through an explicit cast, which throws for
 * other types. NavigateAssembly forwards to the record's TestCondition flag without any
 * notification.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public class ReferenceLoader : MenuService {

        /// <summary>
        /// 初始化 ReferenceLoader 類的新實例。
        /// </summary>
        public ReferenceLoader(NetworkFactory keywordsID)
            : base(keywordsID) {
        }

        public NetworkFactory SaveComponent {
            get {
                return (NetworkFactory)base.keywordsID;
            }
        }

        public bool NavigateAssembly {
            get {
                return SaveComponent.TestCondition;
            }
            set {
                SaveComponent.TestCondition = value;
            }
        }
    }
}
