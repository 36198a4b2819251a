/*
 * A Collection of QueueSite that only this assembly can construct.
 */
namespace GARSALIX.Applications.PDFXplorer {
	public class TemplateAttribute : System.Collections.ObjectModel.Collection<QueueSite> {
		internal TemplateAttribute() {
		}
	}
}
