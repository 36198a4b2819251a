namespace GARSALIX.Components.PDF4NET.Destinations
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFDestinationType
	{
		NamedDestination,
		PageNumberDestination,
		PageDestination
	}
}
