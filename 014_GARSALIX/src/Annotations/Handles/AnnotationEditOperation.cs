namespace Annotations.Handles
{
	/// <summary>
	/// What a mouse drag does to an annotation. Values 2 to 9 follow the eight grab handles in
	/// HandleHelper's order (left-middle, top-left, then clockwise), which it computes as index + 2.
	/// </summary>
	internal enum AnnotationEditOperation
	{
		None,
		Translate,
		ResizeLeft,
		ResizeTopLeft,
		ResizeTop,
		ResizeTopRight,
		ResizeRight,
		ResizeBottomRight,
		ResizeBottom,
		ResizeBottomLeft,
		const_10,
		const_11
	}
}
