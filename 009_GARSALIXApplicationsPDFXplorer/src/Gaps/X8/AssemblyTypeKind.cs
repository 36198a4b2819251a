namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Shape kind of an AssemblyType (ChunkQueue.cs), with the names its ToString switch uses;
	/// the name QueueInfo that file gave it is a ToolboxEditor class in 009.
	/// </summary>
	public enum AssemblyTypeKind
	{
		Rectangle,
		Ellipse,
		Text,
		Triangle,
		Arrow,
		Line,
		Free
	}
}
