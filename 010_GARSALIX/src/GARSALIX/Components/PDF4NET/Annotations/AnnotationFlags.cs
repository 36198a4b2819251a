using System;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// Annotation flags
	/// </summary>
	[Flags]
	public enum AnnotationFlags
	{
		/// <summary>
		/// Annotation is hidden
		/// </summary>
		Hidden = 2,

		/// <summary>
		/// Annotation is printable
		/// </summary>
		Print =	4,

		/// <summary>
		/// Annotation should not be zoomed
		/// </summary>
		NoZoom = 8,

		/// <summary>
		/// Annotation should not be rotated
		/// </summary>
		NoRotate = 16,

		/// <summary>
		/// Annotation should not be viewed
		/// </summary>
		NoView = 32,

		/// <summary>
		/// Annotation is readonly
		/// </summary>
		ReadOnly = 64
	}
}
