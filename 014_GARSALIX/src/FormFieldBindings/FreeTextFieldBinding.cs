/*
 * A text box field bound to a free-text annotation: each value written to the field is also
 * written, as a string, into the annotation's Contents.
 */
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Forms;
using System;

namespace FormFieldBindings
{
	internal class FreeTextFieldBinding : PDFTextBoxField
	{
		private PDFFreeTextAnnotation freeTextAnnotation;

		internal FreeTextFieldBinding(string name, PDFFreeTextAnnotation freeTextAnnotation) : base(name)
		{
			this.Type = PDFFieldType.TextBox;
			this.freeTextAnnotation = freeTextAnnotation;
		}

		protected override void SetFieldValue(object value)
		{
			if (value == null)
			{
				// Null becomes an empty string, so the ToString call below cannot throw and both
				// the field and the annotation get the same empty text.
				value = "";
			}
			base.SetFieldValue(value);
			this.freeTextAnnotation.Contents = value.ToString();
		}
	}
}
