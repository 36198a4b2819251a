using GARSALIX.Components.EvmeLix.Forms;

namespace ns51
{
    /// <summary>
    /// Exposes a field widget and the name of its field.
    /// </summary>
    internal interface IFieldWidgetHolder
    {
        PDFFieldWidget FieldWidget { get; }

        string GetFieldName();
    }
}
