/*
 * Form field kinds; Unknown is last, at 7, so a zero value means TextBox.
 */
namespace GARSALIX.Components.EvmeLix.Forms
{
    public enum PDFFieldType
    {
        TextBox,
        PushButton,
        CheckBox,
        RadioButton,
        DropDownList,
        ListBox,
        Signature,
        Unknown
    }
}
