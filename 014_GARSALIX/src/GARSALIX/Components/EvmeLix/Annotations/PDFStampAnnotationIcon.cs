namespace GARSALIX.Components.EvmeLix.Annotations
{
	/// <summary>
	/// The standard stamp icons (/Name of a stamp annotation); Custom is any other name.
	/// </summary>
	public enum PDFStampAnnotationIcon
	{
		Custom,
		Approved,
		Experimental,
		NotApproved,
		AsIs,
		Expired,
		NotForPublicRelease,
		Confidential,
		Final,
		Sold,
		Departmental,
		ForComment,
		TopSecret,
		Draft,
		ForPublicRelease
	}
}
