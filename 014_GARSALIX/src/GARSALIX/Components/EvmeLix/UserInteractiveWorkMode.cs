/*
 * Interaction modes fall into three numeric blocks. None, pan, text select, annotation editing and
 * the annotation-adding modes take 0 to 21, the field-adding modes take 257 to 263, and the zoom
 * modes take 513 to 517.
 */
namespace GARSALIX.Components.EvmeLix
{
    public enum UserInteractiveWorkMode
    {
        None,
        PanAndScan,
        TextSelect,
        EditAnnotations,
        AddTextAnnotation,
        AddStampAnnotation,
        AddFileAttachmentAnnotation,
        AddRectangleAnnotation,
        AddEllipseAnnotation,
        AddLineAnnotation,
        AddInkAnnotation,
        AddLinkAnnotation,
        AddHighlightAnnotation,
        AddUnderlineAnnotation,
        AddStrikeOutAnnotation,
        AddSquigglyAnnotation,
        AddFreeTextAnnotation,
        AddPolygonAnnotation,
        AddPolylineAnnotation,
        AddMeasureAnnotation,
        AddPolyMeasureAnnotation,
        AddBarcodeAnnotation,
        /// <summary>
        /// The explicit 257 starts the field block, and the following members count up from it, so
        /// AddSignatureField is 263.
        /// </summary>
        AddTextBoxField = 257,
        AddCheckBoxField,
        AddRadioButtonField,
        AddListBoxField,
        AddDropDownListField,
        AddPushButtonField,
        AddSignatureField,
        /// <summary>
        /// The zoom block restarts at 513, so ZoomClick is 517.
        /// </summary>
        ZoomIn = 513,
        ZoomOut,
        ZoomDynamic,
        ZoomMarquee,
        ZoomClick
    }
}
