/*
 * Wraps one GroupQueue record together with its owning ComponentStack, and provides the factory
 * that picks the wrapper subclass for each record. CopyProcess switches on the record's
 * UnregisterActivator.ToggleMenu kind, builds the matching subclass and only then sets the owner,
 * so constructors run before the owner is known. Subclasses expose the same stored record through
 * typed properties.
 */
namespace GARSALIX.Applications.PDFXplorer {

    public class AspectService : BookmarkToken {

        /// <summary>
        /// Owning ComponentStack, set by CopyProcess or the internal DeleteEditor setter but not by
        /// the constructor.
        /// </summary>
        private ComponentStack keywordsID;

        /// <summary>
        /// 初始化 AspectService 類的新實例。
        /// </summary>        
        internal AspectService(GroupQueue keywordsID)
            : base(keywordsID) {
        }

        public GroupQueue ExitDevice {
            get {
                // The as cast returns null instead of throwing when the stored record is not a
                // GroupQueue.
                return base.previousLock as GroupQueue;
            }
        }

        public ComponentStack DeleteEditor {
            get {
                return keywordsID;
            }
            internal set {
                keywordsID = value;
            }
        }

        internal static AspectService CopyProcess(ComponentStack keywordsID, GroupQueue windowAvailable) {

            AspectService service;

            // Each listed kind gets its own subclass, with the record cast by as, which passes
            // null if the record is not of that type; any other kind falls to a plain
            // AspectService.
            switch (windowAvailable.UnregisterActivator.ToggleMenu) {
                case WindowSet.keywordsID: {
                        service = new SymbolService(windowAvailable as PaneSite);
                    }
                    break;
                case WindowSet.firstCategory: {
                        service = new DriveManager(windowAvailable as AspectStack);
                    }
                    break;
                case WindowSet.lastHandler: {
                        service = new PageSettings(windowAvailable as ConditionHelper);
                    }
                    break;
                case WindowSet.previousLock: {
                        service = new ReferenceDictionary(windowAvailable as DomainSet);
                    }
                    break;
                case WindowSet.uriSet: {
                        service = new ProjectInvoker(windowAvailable as SelectionToken);
                    }
                    break;
                case WindowSet.windowAvailable: {
                        service = new QueueInvoker(windowAvailable as StreamOptions);
                    }
                    break;
                case WindowSet.urlCollection: {
                        service = new StoreSite(windowAvailable as SymbolTree);
                    }
                    break;
                default: {
                        service = new AspectService(windowAvailable);
                    }
                    break;
            }

            service.keywordsID = keywordsID;

            return service;
        }
    }
}
