using System.Windows.Forms;

namespace PelviRio
{
    /// <summary>
    /// Button which does not show focus cues
    /// </summary>
    class CustomButton : Button
    {
        /// <summary>
        /// The focus rectangle is never drawn, even after keyboard navigation.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get { return false; }
        }
    }
}
