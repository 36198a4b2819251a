namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFAnnotationType
	{
		Widget,
		Link,
		RichMedia,
		Ink,
		Circle,
		_3D,
		RubberStamp,
		Redaction,
		Square,
		Polygon,
		TextMarkup,
		Line,
		Polyline,
		Text,
		Popup,
		Screen,
		Unknown,
		Sound,
		FreeText,
		FileAttachment,
		CloudSquare,
		CloudPolygon
	}
}
