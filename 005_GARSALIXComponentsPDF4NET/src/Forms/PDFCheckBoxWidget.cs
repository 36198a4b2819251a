using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// This class captures functionalities of a form's check box widget.
    /// </summary>
    public class PDFCheckBoxWidget : PDFCheckWidget
    {
        /// <summary>
        /// Initializes a new instance of <see cref="PDFCheckBoxWidget"/>.
        /// </summary>
        public PDFCheckBoxWidget()
            : base()
        {
        }

        /// <summary>
        /// Wraps an existing widget dictionary instead of creating a new one.
        /// </summary>
        internal PDFCheckBoxWidget(PDFCosDictionary dict)
            : base(dict)
        {
        }

    }
}
