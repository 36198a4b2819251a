using System.Drawing;
using System.Windows.Forms;

namespace InPlaceEditing
{
    using Point = System.Drawing.Point; // the renderer declares a global Point
    /// <summary>
    /// The pop-up that shows a drop-down list editor's item list below (or beside) the field.
    /// </summary>
    internal class DropDownHost : ToolStripDropDown
    {
        private Control content;

        internal DropDownHost(Control content)
        {
            this.content = content;
            this.AutoSize = false;
            this.Padding = Padding.Empty;
            ToolStripControlHost host = new ToolStripControlHost(content);
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            host.AutoSize = false;
            this.Items.Add(host);
        }

        internal Control GetContent()
        {
            return this.content;
        }

        /// <summary>
        /// Opens the list next to owner in the given direction, sized to this pop-up.
        /// </summary>
        internal void ShowNextTo(Control owner, ToolStripDropDownDirection direction)
        {
            this.content.Size = this.Size;
            Point location = new Point(0, 0);
            if (direction == ToolStripDropDownDirection.BelowRight)
            {
                location = new Point(0, owner.Height);
            }
            else if (direction == ToolStripDropDownDirection.Right)
            {
                location = new Point(owner.Width, 0);
            }
            this.Show(owner, location, direction);
        }
    }
}
