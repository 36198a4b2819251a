namespace GARSALIX.Applications.PDFXplorer
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// The <see cref="FileResolver"/> shape for performing area measurements.
    /// </summary>
    internal class SolutionSite : FileResolver
    {
        #region Fields

        /// <summary>
        /// Area ruler child.
        /// </summary>
        private FileResolver childRuler;

        /// <summary>
        /// User interface information.
        /// </summary>
        private TextFileEventArgs userInterface;

        /// <summary>
        /// Unit convertion factor category.
        /// </summary>
        private ConnectionProvider category;

        #endregion

        #region Construction

        /// <summary>
        /// Creates new instance of an area ruler shape.
        /// </summary>
        /// <param name="owner">
        /// Container object.
        /// </param>
        /// <param name="ui">
        /// User interface information.
        /// </param>
        /// <param name="category">
        /// Unit convertion factor category.
        /// </param>
        internal SolutionSite(FunctionEventArgs owner, TextFileEventArgs ui, ConnectionProvider category) : base(owner)
        {
            this.userInterface = ui;
            this.category = category;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Initiate area ruler according to mouse data at dragging start.
        /// </summary>
        /// <param name="e">
        /// Mouse event data.
        /// </param>
        /// <param name="location">
        /// Mouse location.
        /// </param>
        /// <param name="button">
        /// Mouse button index.
        /// </param>
        internal override void FindDialog(MenuItemEventArgs e, System.Drawing.Point location, System.Windows.Forms.MouseButtons button)
        {
            // Starts a measurement only when the button test passes and event data is present;
            // otherwise no child is created and nothing is stored.
            if (((int)button != QueueHelper.SearchFile(55641)
                ? QueueHelper.SearchFile(55645)
                : (e != null ? 1 : 0)) != 0)
            {
                // The event data is stored before FinishChild runs, so the location FinishChild
                // builds comes from this new event's offsets, not the previous drag's.
                this.wrapperInitialized = e;
                // A child still left from an earlier drag is driven through a final press and
                // release and disposed before a new one is made.
                this.FinishChild();

                // Looks up the scope of the page under the cursor so the hit test below can see
                // that page's image data.
                ImageScope scope = this.rootReason.ReplaceGroup.ResolvePane(
                    this.rootReason,
                    e.FindDialog.DeployEditor);

                XmlFileContext imageInfo = scope.BuildFile;
                int index;

                // The match result picks which child tool handles this drag. The index output is
                // not used here.
                int match = ActionSettings.CleanGroup(e, imageInfo, location, out index);

                // When the match test holds, the drag goes to an ActionSettings tool that gets the
                // same UI data and unit category as this tool. Otherwise it goes to a side-length
                // tool.
                if ((match == QueueHelper.SearchFile(55649) ? 1 : 0) == QueueHelper.SearchFile(55653))
                {
                    this.childRuler = new ActionSettings(
                            this.rootReason,
                            this.userInterface,
                            this.category);
                }
                else
                {
                    // The side-length tool is built on the root's ListPage, and its text flag
                    // comes from a constant.
                    this.childRuler = new SymbolSerializer(this.rootReason, this.rootReason.ListPage, QueueHelper.SearchFile(55657) != 0);
                }

                // The new child gets the same press, so its drag starts at this point.
                this.childRuler.FindDialog(e, location, button);
            }
        }

        /// <summary>
        /// Pass mouse movement on to the child ruler.
        /// </summary>
        /// <param name="e">
        /// Mouse event data.
        /// </param>
        /// <param name="location">
        /// Mouse location.
        /// </param>
        /// <param name="button">
        /// Mouse button index.
        /// </param>
        internal override void CheckDeployment(MenuItemEventArgs e, System.Drawing.Point location, System.Windows.Forms.MouseButtons button)
        {
            // Every forwarding method checks for null, because until the first accepted press
            // there is no child.
            this.childRuler?.CheckDeployment(e, location, button);
        }

        /// <summary>
        /// Finish off object's construction and append its information to that
        /// of it's owner.
        /// </summary>
        /// <param name="e">
        /// Mouse event data.
        /// </param>
        /// <param name="location">
        /// Mouse location.
        /// </param>
        /// <param name="button">
        /// Mouse button index.
        /// </param>
        internal override void ChangeResource(MenuItemEventArgs e, System.Drawing.Point location, System.Windows.Forms.MouseButtons button)
        {
            this.childRuler?.ChangeResource(e, location, button);
        }

        /// <summary>
        /// Pass the event on to the child ruler.
        /// </summary>
        /// <param name="e">
        /// Mouse event data.
        /// </param>
        /// <param name="location">
        /// Mouse location.
        /// </param>
        /// <param name="button">
        /// Mouse button index.
        /// </param>
        internal override void ConnectAction(MenuItemEventArgs e, System.Drawing.Point location, System.Windows.Forms.MouseButtons button)
        {
            this.childRuler?.ConnectAction(e, location, button);
        }

        /// <summary>
        /// Draw shape over a page's graphics device.
        /// </summary>
        /// <param name="g">
        /// A <see cref="System.Drawing.Graphics"/> shape representing the the drawing surface of a page.
        /// </param>
        internal override void TestCondition(System.Drawing.Graphics g)
        {
            this.childRuler?.TestCondition(g);
        }

        /// <summary>
        /// Scale drawing measurements.
        /// </summary>
        /// <param name="zoom">
        /// New scale.
        /// </param>
        internal override void OrderTreeNode(int zoom)
        {
            this.childRuler?.OrderTreeNode(zoom);
        }

        /// <summary>
        /// When this tool ends, any child still running is finished in the same way.
        /// </summary>
        protected override void ExitIcon()
        {
            this.FinishChild();
        }

        /// <summary>
        /// A press and release at the stored event's offset point end the child's drag. The child
        /// is then disposed, but the field still refers to it.
        /// </summary>
        private void FinishChild()
        {
            if (this.childRuler != null)
            {
                // The point is built from the stored event's two offsets, not from a live mouse
                // position.
                System.Drawing.Point location = new System.Drawing.Point(
                    this.wrapperInitialized.BuildEmulator,
                    this.wrapperInitialized.SelectFile);
                    this.childRuler.FindDialog(this.wrapperInitialized, location, (System.Windows.Forms.MouseButtons)QueueHelper.SearchFile(55661));
                    this.childRuler.ChangeResource(this.wrapperInitialized, location, (System.Windows.Forms.MouseButtons)QueueHelper.SearchFile(55665));
                    this.childRuler.Dispose();
            }
        }

        #endregion
    }
}
