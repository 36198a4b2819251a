/*
 * Links a toolstrip text box to an AssistantConverter. When the converter is a DatabaseDesigner,
 * the box starts with its BuildEmulator text and writes the edited text back when focus is lost.
 * Any other converter is stored but neither read nor written.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace GARSALIX.Applications.PDFXplorer
{
    class OptionsService: ToolStripTextBox
    {
        private AssistantConverter _isFormatExt;
        internal OptionsService(AssistantConverter _isFormatExt)
        {
            this._isFormatExt = _isFormatExt;
            DatabaseDesigner designer = _isFormatExt as DatabaseDesigner;
            if (designer != null)
            {
                TextBox.Text = designer.BuildEmulator;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // When selected, the box is repainted with its back colour over the base drawing.
            if (this.Selected)
            {
                e.Graphics.Clear(this.BackColor);
            }

        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            // The text is saved only on losing focus, so typing alone does not change the
            // designer.
            DatabaseDesigner designer = _isFormatExt as DatabaseDesigner;
            if (designer != null)
            {
                designer.BuildEmulator = TextBox.Text;
            }
        }
    }
}
