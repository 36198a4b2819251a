/*
 * Extends MethodConverter with more state: two GroupStack references, two AffineTransform
 * builders, a list of PathDictionary items and several settings. The parameterless constructor
 * sets defaults through JoinEmulator, while the copy constructor takes values from another
 * instance through NavigateTextFile. Each GroupStack is paired with a base array, with
 * AllocateView paired with EditMenu and RegisterConfig with NavigateStub. Setting either member of
 * a pair clears the other, so at most one of the two is held at a time.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System.ComponentModel;
    using System.Collections.Generic;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ConditionFactory : MethodConverter
    {
        private string singularVariable;
        private GroupStack recursionGenerator;
        private GroupStack calls;
        private Template defaultSymbols;
        private bool overriden;
        private int plural;
        private ReferenceAttribute parameterNames;
        private List<PathDictionary> exception;
        private PathBuilder isHandler;
        private AffineTransform enumBuilders;
        private AffineTransform collectionBuilders;

        internal ConditionFactory()
        {
            // Defaults come from the overridable JoinEmulator, so a subclass override also runs
            // during construction.
            this.JoinEmulator();
        }

        internal ConditionFactory(ConditionFactory converterModule)
        {
            // Copies state from the source instead of setting defaults.
            this.NavigateTextFile(converterModule);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void JoinEmulator()
        {
            // Base defaults come first, then the fields this class adds, and each builder starts
            // as a new AffineTransform.
            base.JoinEmulator();
            this.collectionBuilders = new AffineTransform();
            this.enumBuilders = new AffineTransform();
            this.overriden = QueueHelper.SearchFile(68333) != 0;
            this.plural = QueueHelper.SearchFile(68337);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void NavigateTextFile(MethodConverter converterModule)
        {
            base.NavigateTextFile(converterModule);
            // The as cast gives null for a MethodConverter that is not a ConditionFactory, and the
            // next line dereferences the result, so the argument must be a ConditionFactory.
            ConditionFactory factory = converterModule as ConditionFactory;
            // The GroupStack references are shared with the source, not cloned.
            this.recursionGenerator = factory.EditMenu;
            this.calls = factory.NavigateStub;
            this.parameterNames = factory.parameterNames;
            // The list is copied into a new one so that later changes to either list do not affect
            // the other; a null source list leaves this field as it was.
            if (factory.ChangeResource != null)
            {
                this.exception = new List<PathDictionary>();
                this.exception.AddRange(factory.ChangeResource);
            }
            // Copies into the existing enumBuilders through GenerateRegistry instead of replacing
            // the reference, and collectionBuilders and isHandler are not touched.
            this.enumBuilders.GenerateRegistry(factory.SearchNode);
            this.overriden = factory.overriden;
            this.defaultSymbols = factory.defaultSymbols;
            this.plural = factory.plural;
        }
        internal string ExitTemplate
        {
            get
            {
                return this.singularVariable;
            }
            set
            {
                this.singularVariable = value;
            }
        }

        public override double[] AllocateView
        {
            get
            {
                return base.AllocateView;
            }
            set
            {
                // A new array replaces the matching GroupStack, so setting AllocateView to {1, 2}
                // makes EditMenu null.
                base.AllocateView = value;
                this.recursionGenerator = null;
            }
        }

        public override double[] RegisterConfig
        {
            get
            {
                return base.RegisterConfig;
            }
            set
            {
                base.RegisterConfig = value;
                // A new array clears the stack that NavigateStub returns.
                this.calls = null;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public GroupStack EditMenu
        {
            get
            {
                return this.recursionGenerator;
            }
            set
            {
                // Calls base directly, so the override above does not clear recursionGenerator
                // before the new stack is stored.
                base.AllocateView = null;
                this.recursionGenerator = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public GroupStack NavigateStub
        {
            get
            {
                return this.calls;
            }
            set
            {
                // Clears the base array first, so the stack and the array are never both set.
                base.RegisterConfig = null;
                this.calls = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Template SaveSymbol
        {
            get
            {
                return this.defaultSymbols;
            }
            set
            {
                this.defaultSymbols = value;
            }
        }

        internal bool JoinTextFile
        {
            get
            {
                return this.overriden;
            }
            set
            {
                this.overriden = value;
            }
        }

        internal int FindDialog
        {
            get
            {
                return this.plural;
            }
            set
            {
                this.plural = value;
            }
        }

        internal ReferenceAttribute CheckDeployment
        {
            get
            {
                return this.parameterNames;
            }
            set
            {
                this.parameterNames = value;
            }
        }

        /// <summary>
        /// Returns and stores the list reference itself, unlike NavigateTextFile, which copies the
        /// list.
        /// </summary>
        internal System.Collections.Generic.List<PathDictionary> ChangeResource
        {
            get
            {
                return this.exception;
            }
            set
            {
                this.exception = value;
            }
        }

        internal PathBuilder TestCondition
        {
            get
            {
                return this.isHandler;
            }
            set
            {
                this.isHandler = value;
            }
        }

        internal AffineTransform SearchNode
        {
            get
            {
                return this.enumBuilders;
            }
            set
            {
                this.enumBuilders = value;
            }
        }

        internal AffineTransform DisposeDockingPane
        {
            get
            {
                return this.collectionBuilders;
            }
            set
            {
                this.collectionBuilders = value;
            }
        }
    }
}
