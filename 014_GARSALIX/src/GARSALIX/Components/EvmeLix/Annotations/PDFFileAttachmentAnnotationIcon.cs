/*
 * Icon choices for file attachments; Custom is last, at 4.
 */
namespace GARSALIX.Components.EvmeLix.Annotations
{
    public enum PDFFileAttachmentAnnotationIcon
    {
        Graph,
        Paperclip,
        PushPin,
        Tag,
        Custom
    }
}
