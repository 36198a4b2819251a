/*
 * A form field widget whose Rotation property reads and writes the /Rotate entry of its raw
 * annotation, with 0 passed alongside the key on read.
 */
namespace evmelix_symbol08 {
    internal class RotatableFieldWidget : GARSALIX.Components.EvmeLix.Forms.PDFFieldWidget {
        internal RotatableFieldWidget(evmelix_symbol02.ai rawWidget) : base(rawWidget) {
        }

        public override GARSALIX.Components.EvmeLix.PDFRotationMode Rotation {
            get {
                int rotation = ((GARSALIX.Components.EvmeLix.Annotations.PDFAnnotation)this).RawAnnotation.evmelix_symbol01("/Rotate", 0);
                // -90 is turned into 270 so that the cast gives the equivalent positive angle.
                if (rotation == -90) {
                    rotation = 270;
                }

                return (GARSALIX.Components.EvmeLix.PDFRotationMode)rotation;
            }

            set {
                // Writes only when the value changes, so evmelix_symbol08 is called only on a real
                // change.
                if (value != Rotation) {
                    ((GARSALIX.Components.EvmeLix.Annotations.PDFAnnotation)this).RawAnnotation.cyp("/Rotate", (int)value);
                    this.evmelix_symbol08("Rotation", true);
                }
            }
        }
    }
}
