namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// Icon type of a rubber stamp annotation element
	/// </summary>
	public enum RubberStampAnnotationIcon
	{
		// Rubber Stamp Approved
		Approved = 0,

		// Rubber Stamp As Is
		AsIs = 1,

		// Rubber Stamp Confidential
		Confidential = 2,

		// Rubber Stamp Custom
		Custom = 3,

		// Rubber Stamp Departmental
		Departmental = 4,

		// Rubber Stamp Draft
		Draft = 5,

		// Rubber Stamp Experimental
		Experimental = 6,

		// Rubber Stamp Expired
		Expired = 7,

		// Rubber Stamp Final
		Final = 8,

		// Rubber Stamp For Comment
		ForComment = 9,

		// Rubber Stamp For Public Release
		ForPublicRelease = 10,

		// Rubber Stamp Not Approved
		NotApproved = 11,

		// Rubber Stamp Not For Public Release
		NotForPublicRelease = 12,

		// Rubber Stamp Sold
		Sold = 13,

		// Rubber Stamp Submission Rejected
		SBRejected = 14,

		// Rubber Stamp Sign Here Accepted
		SHAccepted = 15,

		// Rubber Stamp Sign Here Initial Here
		SHInitialHere = 16,

		// Rubber Stamp Sign Here Sign Here
		SHSignHere = 17,

		// Rubber Stamp Sign Here Witness
		SHWitness = 18,

		// Rubber Stamp Top Secret
		TopSecret = 19
	}
}
