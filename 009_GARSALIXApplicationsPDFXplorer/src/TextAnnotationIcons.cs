namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Names of the icons of a text annotation.
	/// </summary>
	public class TextAnnotationIcons
    {
        /// <summary>
        /// Comment icon.
        /// </summary>
        public const string Comment = "Comment";
		/// <summary>
		/// Check icon.
		/// </summary>
		public const string Check = "Check";
		/// <summary>
		/// Circle icon.
		/// </summary>
		public const string Circle = "Circle";
		/// <summary>
		/// Cross icon.
		/// </summary>
		public const string Cross = "Cross";
		/// <summary>
		/// Help icon.
		/// </summary>
		public const string Help = "Help";
		/// <summary>
		/// Insert icon.
		/// </summary>
		public const string Insert = "Insert";
		/// <summary>
		/// Key icon.
		/// </summary>
		public const string Key = "Key";
		/// <summary>
		/// New paragraph icon.
		/// </summary>
		public const string NewParagraph = "NewParagraph";
		/// <summary>
		/// Note icon.
		/// </summary>
		public const string Note = "Note";
		/// <summary>
		/// Paragraph icon.
		/// </summary>
		public const string Paragraph = "Paragraph";
		/// <summary>
		/// Right arrow icon.
		/// </summary>
		public const string RightArrow = "RightArrow";
		/// <summary>
		/// Right pointer icon.
		/// </summary>
		public const string RightPointer = "RightPointer";
		/// <summary>
		/// Star icon.
		/// </summary>
		public const string Star = "Star";
		/// <summary>
		/// Up arrow icon.
		/// </summary>
		public const string UpArrow = "UpArrow";
		/// <summary>
		/// Up-left arrow icon.
		/// </summary>
		public const string UpLeftArrow = "UpLeftArrow";
    }
}
