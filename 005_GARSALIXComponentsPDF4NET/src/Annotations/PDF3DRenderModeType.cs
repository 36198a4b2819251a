namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDF3DRenderModeType
	{
		Solid,
		SolidWireframe,
		Transparent,
		TransparentWireframe,
		BoundingBox,
		TransparentBoundingBox,
		TransparentBoundingBoxOutline,
		Wireframe,
		ShadedWireframe,
		HiddenWireframe,
		Vertices,
		ShadedVertices,
		Illustration,
		SolidOutline,
		ShadedIllustration
	}
}
