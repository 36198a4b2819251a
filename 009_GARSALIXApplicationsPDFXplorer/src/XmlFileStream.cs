/*
 * Wraps a TextFileProvider record for AspectService and forwards each property to the record. The
 * setters for SearchLine, GenerateRegistry and DisconnectBitmap, and for IncreaseForm under a
 * condition, call SearchNode with a PackageSite value from QueueHelper after storing, so listeners
 * read the new value. SelectResource is stored without notification.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public class XmlFileStream : AspectService {

        /// <summary>
        /// 初始化 XmlFileStream 類的新實例。
        /// </summary>
        public XmlFileStream(TextFileProvider keywordsID)
            : base(keywordsID) {
        }

        protected TextFileProvider EnableWindow {
            get {
                // The as cast yields null when the record is of another type.
                return base.previousLock as TextFileProvider;
            }
        }

        public PartitionSet SearchLine {
            get {
                return this.EnableWindow.FindDatabase;
            }
            set {
                this.EnableWindow.FindDatabase = value;
                this.SearchNode((PackageSite)QueueHelper.SearchFile(59633), null);
            }
        }

        public string SelectResource {
            get {
                return this.EnableWindow.FormatControl;
            }
            set {
                this.EnableWindow.FormatControl = value;
            }
        }

        public virtual bool IncreaseForm {
            get {
                return this.EnableWindow.CloseAssistant;
            }
            set {
                // The write and the notification happen only when comparing the stored value with
                // the new one gives the flag from QueueHelper; subclasses may override this
                // property.
                if ((this.EnableWindow.CloseAssistant == value) == (QueueHelper.SearchFile(59637) != 0)) {
                    this.EnableWindow.CloseAssistant = value;
                    this.SearchNode((PackageSite)QueueHelper.SearchFile(59641), null);
                }
            }
        }

        public LineEditor GenerateRegistry {
            get {
                return this.EnableWindow.SplitBookmark;
            }
            set {
                this.EnableWindow.SplitBookmark = value;
                this.SearchNode((PackageSite)QueueHelper.SearchFile(59645), null);
            }
        }

        public LineEditor DisconnectBitmap {
            get {
                return this.EnableWindow.DisableEmulator;
            }
            set {
                this.EnableWindow.DisableEmulator = value;
                this.SearchNode((PackageSite)QueueHelper.SearchFile(59649), null);
            }
        }
    }
}
