using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Obnevio.ComponentModel;
using System.Windows.Forms.Design;

namespace Obnevio.UI
{
    /// <summary>
    /// ParentControlDesigner lets child controls be dropped onto this control in the designer.
    /// </summary>
    [Designer(typeof(ParentControlDesigner))]   // VS doesn't let us use the container granddad
    public class RtlUserControl : UserControl, ICustomRtl
    {
        /// <summary>
        /// Children are mirrored only when this value changes, so the direction switches back and
        /// forth in step with it.
        /// </summary>
        private bool rtlLayout;
        private List<Control> rightToLeftAutoLayoutIgnoreList = new List<Control>();

        /// <summary>
        /// Gets or sets a value indicating whether the control's text is displayed from right to left.
        /// </summary>
        /// <remarks>
        /// Changing this property will adjust the layout of the controls in the
        /// child controls by calling Convert() to go from RTL to LTR and back.
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        public bool RightToLeftLayout
        {
            get { return rtlLayout; }
            set
            {
                if (rtlLayout != value)
                {
                    rtlLayout = value;
                    if (RightToLeftAutoLayout)
                    {
                        // Runs before any child is moved, giving subclasses a chance to adjust the
                        // children or the ignore list first.
                        OnBeforeRightToLeftAutoLayout();
                        // Children in the ignore list are still moved themselves, but their own
                        // children are not.
                        RtlConverter.ConvertChildren(this, RightToLeftAutoLayoutRecursion, RightToLeftAutoLayoutIgnoreList);
                    }
                    OnRightToLeftLayoutChanged();
                }
            }
        }

        /// <summary>
        /// Returns true if the control should automatically flip the controls in RtlAutoLayoutControls
        /// when RtlLayout is called.
        /// </summary>
        protected virtual bool RightToLeftAutoLayout
        {
            get { return true; }
        }

        protected virtual bool RightToLeftAutoLayoutRecursion
        {
            get { return true; }
        }

        protected virtual ICollection<Control> RightToLeftAutoLayoutIgnoreList
        {
            get { return rightToLeftAutoLayoutIgnoreList; }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The layout is applied once on load rather than on every RightToLeft change.
            // base.OnLoad is called afterwards, so the Load event is raised with the layout applied.
            RightToLeftLayout = RightToLeft == RightToLeft.Yes;
            base.OnLoad(e);
        }

        /// <summary>
        /// Called only when automatic layout is enabled, just before the children are converted.
        /// </summary>
        protected virtual void OnBeforeRightToLeftAutoLayout()
        {
        }

        protected virtual void OnRightToLeftLayoutChanged()
        {
        }
    }
}
