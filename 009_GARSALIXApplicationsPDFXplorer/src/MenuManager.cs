namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The built-in font whose per-character path strings (colorHeader) and widths (nextCancel)
	/// ActivatorService draws and measures with (Program's stamp text). Nothing is filled here.
	/// </summary>
	internal class MenuManager : ActivatorService
	{
		// Its value is only in the hidden tables, which are absent.
	}
}
