/*
 * Declares ActionSerializer, a DialogToken subtype that only forwards its constructor string to
 * the base constructor and adds nothing else.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class ActionSerializer : DialogToken { public ActionSerializer(string wrapperSet) : base(wrapperSet) {} }
}
