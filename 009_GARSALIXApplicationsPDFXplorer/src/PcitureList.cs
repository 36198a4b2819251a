/*
 * Serves as the base for items such as PaneToken. It holds two settable references and virtual
 * members whose defaults are zero, false or no-op, so subclasses override only what they compute.
 */
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Applications.PDFXplorer
{
    public abstract class PcitureList
    {
        #region member variables

        protected BuilderCollection _operator;
        protected DirectoryEventArgs _drawing;

        #endregion

        #region constructor, destructor functions

        public PcitureList()
		{
		}
		#endregion

		#region public functions and properties

        public BuilderCollection GenerateDialog
        {
            get { return _operator; }
            set { _operator = value; }
        }

        public DirectoryEventArgs SaveClient
        {
            get { return _drawing; }
            set { _drawing = value; }
        }
        #endregion

        #region internal functions and properties

        internal virtual double AttachControl
        {
            get { return 0.0; }
        }

        /// <summary>
        /// Falls back to AttachControl, so a subclass that overrides only AttachControl changes
        /// both values.
        /// </summary>
        internal virtual double DisposeControl
        {
            get { return AttachControl; }
        }

        internal virtual double ResolveToolbar
        {
            get { return 0.0; }
        }

        /// <summary>
        /// Defaults to ResolveToolbar, and the setter drops the value unless a subclass overrides
        /// it, so PaneToken's summed width also shows up here.
        /// </summary>
        internal virtual double BuildLine
        {
            get { return ResolveToolbar; }
            set { }
        }

        internal bool EnableCommand { get; set; }

        internal virtual bool LoadDrive => false;

        internal virtual bool OrderClient(PcitureList shading) { return false; }

        internal virtual void UpdateAction(PcitureList shading) { }

        #endregion
    }
}
