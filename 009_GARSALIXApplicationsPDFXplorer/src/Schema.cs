namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>The two lookup-type numbers StreamProvider.PublishStub compares with.</summary>
	internal static class Schema
	{
		// Its value is only in the hidden tables, which are absent.
		internal static readonly int headerLength;

		// Its value is only in the hidden tables, which are absent.
		internal static readonly int engineSignal;
	}
}
