/*
 * Turns a left-button drag into step-by-step moves. FindDialog starts the drag and stores the
 * press point. CheckDeployment sends the offset since the last point to the parent's
 * AllocateComponent, and ChangeResource ends the drag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The edit mode for move operation.
    /// </summary>
    internal class PackageEditor : FileResolver
    {
        bool keywordsID;
        Point captionPosition;

        /// <summary>
        /// Initializes a new instance of PackageEditor class with the specified parent.
        /// </summary>
        internal PackageEditor(FunctionEventArgs parent)
            : base(parent)
        {
            this.keywordsID = false;
        }

        internal override bool JoinTextFile(Point point, MouseButtons button)
        {
            return false;
        }

        #region ModeOfTool Members

        internal override void FindDialog(MenuItemEventArgs scaling, Point point, MouseButtons button)
        {
            // Only the left button starts a drag; other buttons leave the drag state as it is.
            if (button == MouseButtons.Left)
            {
                this.keywordsID = true;
                captionPosition = point;
            }
        }

        internal override void CheckDeployment(MenuItemEventArgs scaling, Point point, MouseButtons button)
        {
            if (this.keywordsID)
            {
                int dx = point.X - captionPosition.X;
                int dy = point.Y - captionPosition.Y;
                this.rootReason.AllocateComponent(dx, dy);

                // Storing the new point makes each offset relative to the previous move. For
                // example, a press at (10,10) and moves to (15,12) and then (18,12) send (5,2) and
                // then (3,0).
                captionPosition = point;
            }
        }

        internal override void ChangeResource(MenuItemEventArgs scaling, Point point, MouseButtons button)
        {
            this.keywordsID = false;
        }
        #endregion
    }
}
