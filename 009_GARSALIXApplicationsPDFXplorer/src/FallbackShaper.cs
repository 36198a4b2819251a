namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The shaper kind for every script PathScope.SplitActivator does not name (written from that
	/// caller): it has no hooks of its own, so the base's behaviour applies.
	/// </summary>
	internal class FallbackShaper : PathScope
	{
	}
}
