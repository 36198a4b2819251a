/*
 * Stores one boolean form-fill setting, exposed through a read-write property with no validation
 * or side effects.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Forms
{
    public class PDFFormFillOptions
    {
        private bool _paddingForMultilineTextBoxFields;

        public PDFFormFillOptions()
        {
            // Starts enabled, so a default-constructed options object has the flag on until a
            // caller sets it to false.
            _paddingForMultilineTextBoxFields = true;
        }

        public bool PaddingForMultilineTextBoxFields 
        {
            get 
            {
                return _paddingForMultilineTextBoxFields;
            }
            set 
            {
                _paddingForMultilineTextBoxFields = value;
            }
        }
    }
}
