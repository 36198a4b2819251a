using System;
using System.Windows.Forms;
using Obnevio.ComponentModel;

namespace Obnevio.UI
{
    /// <summary>
    /// A group box that mirrors its direct children whenever its right-to-left layout flag changes.
    /// </summary>
    public class RtlGroupBox : GroupBox, ICustomRtl
    {
        private bool rtlLayout;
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
                // Children are converted only when the flag actually changes. Setting the same
                // value again would otherwise mirror them back.
                if (rtlLayout != value)
                {
                    rtlLayout = value;
                    if (RightToLeftAutoLayout)
                        RtlConverter.ConvertChildren(this);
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

        protected virtual void OnRightToLeftLayoutChanged()
        {
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }

        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            // The flag follows RightToLeft. Inherit and No both count as false.
            RightToLeftLayout = RightToLeft == RightToLeft.Yes;
        }
    }
}
