namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// Icon type of a text annotation element
	/// </summary>
	public enum TextAnnotationIcon
	{
		/// <summary>
		/// Check is 0, so it is the default. There are fifteen consecutive values, 0 to 14.
		/// </summary>
		Check = 0,
		Circle = 1,
		Comment = 2,
		Cross = 3,
		Help = 4,
		Insert = 5,
		Key = 6,
		NewParagraph = 7,
		Note = 8,
		Paragraph = 9,
		RightArrow = 10,
		RightPointer = 11,
		Star = 12,
		UpArrow = 13,
		UpLeftArrow = 14
	}
}
