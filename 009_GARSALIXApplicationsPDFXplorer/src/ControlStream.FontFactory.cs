using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class ControlStream
	{
		/// <summary>
		/// The font-program factory StoreInvoker.ResolvePane calls (font data or a font name, an
		/// index and two flags). Which font kind (ActivitySettings, OptionsEventArgs,
		/// PluginDictionary) each source and flag selects is in no file, and the detectors compare
		/// with hidden values.
		/// </summary>
		internal static ControlStream SaveAddin(Stream keywordsID, string windowAvailable, string firstCategory, int lastHandler, bool previousLock, bool uriSet)
		{
			throw new NotSupportedException("ControlStream.SaveAddin: the font-program factory is in no file.");
		}
	}
}
