using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The PDF names that the annotation, form-field, font and image code reads under this class
	/// (names are file-format values). Each one is taken from the PDF creation library's name table,
	/// as its callers use it: Kids arrays, appearance Matrix and BBox, the border style BS with its
	/// style S (solid: the same name as key and value), an action's type S, a field's additional
	/// actions AA (keystroke, format F, validate V, calculate C), a field's value V, an image's
	/// Decode array and the CIDSystemInfo Ordering and Supplement.
	/// </summary>
	public partial class ActivitySite
	{
		internal static readonly GroupEditor generatorPosition = Name(PDFNames.Kids);
		internal static readonly GroupEditor lastFont = Name(PDFNames.Matrix);
		internal static readonly GroupEditor logAvailable = Name(PDFNames.BBox);
		internal static readonly GroupEditor previousOutput = Name(PDFNames.S);
		internal static readonly GroupEditor keywordsInstance = Name(PDFNames.BS);
		internal static readonly GroupEditor syncObjectSet = Name(PDFNames.AA);
		internal static readonly GroupEditor nextOptions = Name(PDFNames.F);
		internal static readonly GroupEditor namesInitialized = Name(PDFNames.C);
		internal static readonly GroupEditor parentUrl = Name(PDFNames.V);
		internal static readonly GroupEditor uriPosition = Name(PDFNames.AA);
		internal static readonly GroupEditor parentOutput = Name(PDFNames.Decode);
		internal static readonly GroupEditor activeHandler = Name(PDFNames.Ordering);
		internal static readonly GroupEditor parentUri = Name(PDFNames.Supplement);

		/// <summary>The library's names keep their leading slash; this engine's names are stored without it.</summary>
		private static GroupEditor Name(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName name)
		{
			return new GroupEditor(name.Value.Substring(1));
		}
	}
}
