namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A vertex source of the rasterizer (ImageAttribute, PathGeneratorAdaptor and the generators):
	/// ToggleBitmap rewinds to the given path, IncreaseXmlFile gives the next point and its command
	/// (PathCommands), the end command when no point is left.
	/// </summary>
	internal abstract class VertexSource
	{
		internal abstract void ToggleBitmap(int pathId);

		internal abstract int IncreaseXmlFile(ref double x, ref double y);
	}
}
