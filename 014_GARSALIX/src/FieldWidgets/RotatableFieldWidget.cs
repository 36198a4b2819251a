/*
 * Wraps a form field widget whose rotation lives in the /Rotate entry of its annotation
 * dictionary. The getter casts that integer to the rotation enum. The setter writes it back and
 * raises a change notification only when the value actually differs.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Forms;

namespace FieldWidgets
{
    /// <summary>
    /// Represents a field widget that supports rotation
    /// </summary>
    internal class RotatableFieldWidget : PDFFieldWidget
    {
        internal RotatableFieldWidget(PDFCosObject cosObject) : base(cosObject)
        {

        }

        /// <summary>
        /// Gets/sets rotation of the widget
        /// </summary>
        public override PDFRotationMode Rotation
        {
            get
            {
                int flags = GetAnnotationDictionary().GetInt("/Rotate", 0);
                // A missing /Rotate reads as 0. A stored -90 is the same turn as 270, so it is
                // mapped onto the 270 value before the cast.
                if (flags == -90)
                {
                    flags = 270;
                }
                return (PDFRotationMode)flags;
            }
            set
            {
                if (value != Rotation)
                {
                    GetAnnotationDictionary().SetInt("/Rotate", (int)value);
                    NotifyPropertyChanged("Rotation", true);
                }
            }
        }
    }
}
