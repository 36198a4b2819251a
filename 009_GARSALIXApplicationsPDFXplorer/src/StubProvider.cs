/*
 * Wraps a DeploymentDesigner and an integer counter. The public constructor builds its
 * DeploymentDesigner from a QueueHelper lookup cast to ContextTree, while the internal constructor
 * takes an existing instance.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System.ComponentModel;

    public class StubProvider
    {
        protected DeploymentDesigner searchFileField;

        /// <summary>
        /// Protected so subclasses can use it directly; RebuildToolbar reads and writes this same
        /// field, which starts at zero.
        /// </summary>
        protected int toolbars;

        public StubProvider()
            : this(new DeploymentDesigner((ContextTree)QueueHelper.SearchFile(68341)))
        {
        }

        internal StubProvider(DeploymentDesigner searchFile)
        {
            this.searchFileField = searchFile;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public DeploymentDesigner SearchFile
        {
            get
            {
                return this.searchFileField;
            }
            // Only code in this assembly can replace the designer, while outside callers can only
            // read it.
            internal set
            {
                this.searchFileField = value;
            }
        }

        internal int RebuildToolbar
        {
            get
            {
                return this.toolbars;
            }
            set
            {
                this.toolbars = value;
            }
        }
    }
}
