/*
 * Declares two static string arrays, shared across this partial class and null until assigned.
 */
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer;

internal partial class OutlineSerializer
{
	private static string[] wrapperSet;

	private static string[] colorInitialized;
}
