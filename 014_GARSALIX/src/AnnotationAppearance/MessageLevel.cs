namespace AnnotationAppearance
{
	/// <summary>
	/// Severity of a rendering message raised by the page renderers (callers cast other codes in).
	/// </summary>
	internal enum MessageLevel
	{
		const_0,
		const_1,
		const_2,
		const_3,
		const_4
	}
}
