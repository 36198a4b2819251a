/*
 * Check-box widget built on PDFCheckWidget, which holds all of its behaviour.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;
namespace GARSALIX.Components.EvmeLix.Forms
{
    public class PDFCheckBoxWidget : PDFCheckWidget
    {
        public PDFCheckBoxWidget()
        {
        }

        internal PDFCheckBoxWidget(PDFCosObject cosObject)
            : base(cosObject)
        {
        }
    }
}
