/*
 * Defines two ToolbarSet subclasses that each hold a ConditionCollection and serialize it to a
 * stream ahead of the base class output. Each also keeps a second object from its internal
 * constructor and turns it into a derived value on first read, caching that value in a field. The
 * public setters reject null. The parameterless constructors leave the collection null, so
 * InsertPath writes nothing until it is set.
 */
#pragma warning disable
using GARSALIX.Components.PDF4NET.Graphics.Operators;
namespace GARSALIX.Applications.PDFXplorer {
    public class OutlineFactory : ToolbarSet {
        private BookmarkStack elementColor;
        private ConditionCollection wrapperSet;
        private VectorToken languageKeysLoaded;
        private ContextSet objectSet;
        /// <summary>
        /// Leaves wrapperSet null, so InsertPath writes nothing until ResolveBookmark is assigned.
        /// It also passes base a different code from the three-argument constructor.
        /// </summary>
        public OutlineFactory() : base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1428291)) {
        }
        /// <summary>
        /// Chains with null sources, so ChangeProcess and RegisterPage both return null.
        /// </summary>
        public OutlineFactory(ConditionCollection wrapperSet)
            : this(wrapperSet, null, null) {
        }
        internal OutlineFactory(ConditionCollection wrapperSet, BookmarkStack fontAvailable, VectorToken langKeysAvailable)
            : base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1428295)) {
            this.wrapperSet = wrapperSet;
            this.elementColor = fontAvailable;
            this.languageKeysLoaded = langKeysAvailable;
        }
        public ConditionCollection ResolveBookmark {
            get {
                return wrapperSet;
            }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException(DeploymentProvider.FindCondition(416288));
                }
                this.wrapperSet = value;
            }
        }
        public VectorToken ChangeProcess {
            get {
                return languageKeysLoaded;
            }
        }
        public ContextSet RegisterPage {
            get {
                // If nothing is cached yet, it rebuilds only when elementColor is present. Once
                // cached, the value from ProcessOutline decides whether it rebuilds. With a null
                // elementColor, the result stays null.
                if ((objectSet != null ? FileStream.ProcessOutline(1428283) : elementColor != null ? 1 : 0) != 0) {
                    objectSet = IconScope.DisconnectBookmark(elementColor);
                }
                return objectSet;
            }
        }
        internal override void InsertPath(System.IO.Stream destination) {
            // With a null collection, nothing is written, not even the base class output.
            if (this.wrapperSet != null) {
                // The order is fixed: collection bytes first, then one separator byte, then the
                // base class output.
                BitmapHelper.FindCondition(destination, wrapperSet.CopyComponent);
                destination.WriteByte((byte)FileStream.ProcessOutline(1428287));
                base.InsertPath(destination);
            }
        }
    }

    public class ToolboxStack : ToolbarSet {
        private StoreInfo fillSecond;
        private ConditionCollection modeHandle;
        private Options isDefine;
        public ToolboxStack() : base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1429283)) {
        }
        public ToolboxStack(ConditionCollection wrapperSet)
            : this(wrapperSet, null) {
        }
        /// <summary>
        /// Only this constructor sets fillSecond, the source that CloseAddin converts.
        /// </summary>
        internal ToolboxStack(ConditionCollection wrapperSet, StoreInfo fontAvailable)
            : base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1429287)) {
            this.modeHandle = wrapperSet;
            this.fillSecond = fontAvailable;
        }
        public ConditionCollection LoadLine {
            get {
                return modeHandle;
            }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException(DeploymentProvider.FindCondition(416390));
                }
                this.modeHandle = value;
            }
        }
        public Options CloseAddin {
            get {
                // This works like RegisterPage above: with no cached value, it builds one only
                // when fillSecond is non-null.
                if ((isDefine != null ? FileStream.ProcessOutline(1429275) : fillSecond != null ? 1 : 0) != 0) {
                    isDefine = Options.SaveClient(fillSecond);
                }
                return isDefine;
            }
        }
        internal override void InsertPath(System.IO.Stream destination) {
            // A null modeHandle skips the whole write, including base.InsertPath.
            if (this.modeHandle != null) {
                BitmapHelper.FindCondition(destination, modeHandle.CopyComponent);
                destination.WriteByte((byte)FileStream.ProcessOutline(1429279));
                base.InsertPath(destination);
            }
        }
    }
#pragma warning restore
}
