/*
 * Provides five shared PDFCosName values, each built once during static initialization as a
 * ContextTree from a TextFileType string id. Callers reuse these same objects instead of creating
 * new names.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;



namespace GARSALIX.Components.PDF4NET.Win
{
	class SolutionFactory
	{
		/// <summary>
		/// The class holds no instance state; all its values are static.
		/// </summary>
		public SolutionFactory()
		{}
		
		internal static PDFCosName cancelCache = new ContextTree(TextFileType.RemoveWindow(407415));
		internal static PDFCosName messageLength = new ContextTree(TextFileType.RemoveWindow(12874));
		internal static PDFCosName versionEnabled = new ContextTree(TextFileType.RemoveWindow(407468));
		internal static PDFCosName optionsHeader = new ContextTree(TextFileType.RemoveWindow(407515));
		internal static PDFCosName childName = new ContextTree(TextFileType.RemoveWindow(407550));
	}
}
