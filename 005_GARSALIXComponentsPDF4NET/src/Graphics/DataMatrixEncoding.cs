namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum DataMatrixEncoding
	{
		Auto,
		ASCII,
		Base256,
		Numeric,
		None
	}
}
