/*
 * Twenty-one annotation kinds, numbered 0 to 20. Unknown is 0, so an unset value reads as Unknown,
 * and Popup and Widget come last.
 */
namespace GARSALIX.Components.EvmeLix.Annotations
{
    public enum PDFAnnotationType
    {
        Unknown,
        Text,
        FreeText,
        Stamp,
        Barcode,
        FileAttachment,
        Rectangle,
        Ellipse,
        Line,
        Measure,
        PolyMeasure,
        Link,
        Ink,
        Polygon,
        PolyLine,
        Highlight,
        Underline,
        StrikeOut,
        Squiggly,
        Popup,
        Widget
    }
}
