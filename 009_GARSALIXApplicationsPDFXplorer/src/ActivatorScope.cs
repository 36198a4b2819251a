/*
 * ActivatorScope is a MemorySite whose constructor also writes a fixed number under
 * syncObjectAvailable in the view dictionary.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class ActivatorScope : MemorySite
    {
        public ActivatorScope(double fromLeft, double fromTop)
            : base(fromLeft, fromTop)
        {
            DeleteDomain.GenerateView[AspectSettings.syncObjectAvailable] = new PdfNumber(QueueHelper.ToggleAssistant(1430086));
        }
    }
}
