namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>Shading types (the /ShadingType values); written from its uses.</summary>
	public enum PDFShadingType
	{
		Function = 1,
		Axial = 2,
		Radial = 3,
		FreeFormGouraud = 4,
		LatticeFormGouraud = 5,
		CoonsPatch = 6,
		TensorProductPatch = 7
	}
}
