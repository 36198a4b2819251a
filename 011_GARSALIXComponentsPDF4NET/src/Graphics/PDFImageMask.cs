/*
 * Base for masks: FindProject returns null here, and subclasses override it to supply their mask
 * object.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET.Core.Cos;
    
    public abstract class PDFImageMask
    {
        public PDFImageMask()
        {
        }

        internal virtual PDFCosObject FindProject()
        {
            return null;
        }
    }
}
