namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// Icon type of a file attachment annotation element
	/// </summary>
	public enum FileAttachmentAnnotationIcon
	{
		/// <summary>
		/// No icon
		/// </summary>
		None = 0,

		/// <summary>
		/// Graph icon
		/// </summary>
		Graph = 1,

		/// <summary>
		/// Paperclip icon
		/// </summary>
		Paperclip = 2,

		/// <summary>
		/// Push pin icon
		/// </summary>
		PushPin = 3,

		/// <summary>
		/// Tag icon
		/// </summary>
		Tag = 4
	}
}
