/*
 * Holds four public integer fields and four public double fields with no behavior of its own. Each
 * field carries EditorBrowsable(Never), which hides it from editor completion but still lets any
 * caller read and write it directly.
 */
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ActionInfo
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int nextValues;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int keywordsToken;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int addressPosition;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int outputCache;

		// float fields

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double parentValues;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double childLock;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double lastHandler;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double parentPath;
	}
}
