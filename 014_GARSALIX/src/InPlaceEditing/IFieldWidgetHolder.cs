using GARSALIX.Components.EvmeLix.Forms;

namespace InPlaceEditing
{
    /// <summary>
    /// Exposes a field widget and the value of its field.
    /// </summary>
    internal interface IFieldWidgetHolder
    {
        PDFFieldWidget FieldWidget { get; }

        string GetFieldValue();
    }
}
