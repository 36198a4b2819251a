/*
 * Declares a type that adds nothing to ActionSerializer and passes its string straight to the base
 * constructor.
 */
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Applications.PDFXplorer
{
    public class DeviceInfo : ActionSerializer
    {
        public DeviceInfo(string wrapperSet)
            : base(wrapperSet)
        {
        }
    }
}
