/*
 * Abstract base whose RebuildToolbar builds a PdfObject; by default it yields null.
 */
using System.Drawing.Imaging;

namespace GARSALIX.Applications.PDFXplorer {
	public abstract class BuilderScope {
		public BuilderScope( ) {
		}
		internal virtual PdfObject RebuildToolbar( ) {
			return null;
		}
	} // BuilderScope
}
