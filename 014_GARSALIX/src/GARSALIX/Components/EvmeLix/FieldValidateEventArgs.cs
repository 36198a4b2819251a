/*
 * Event data for validating a field widget. IsValid is the only writable value; Field and Page are
 * read from the stored widget.
 */
using GARSALIX.Components.EvmeLix.Forms;
using System;

namespace GARSALIX.Components.EvmeLix
{
	public class FieldValidateEventArgs : EventArgs
	{
		private bool isValid;

		private PDFFieldWidget fieldWidget;

		public bool IsValid
		{
			get
			{
				return this.isValid;
			}
			set
			{
				this.isValid = value;
			}
		}

		public PDFFieldWidget FieldWidget
		{
			get
			{
				return this.fieldWidget;
			}
		}

		public PDFField Field
		{
			get
			{
				return this.fieldWidget.Field;
			}
		}

		public PDFPage Page
		{
			get
			{
				return this.fieldWidget.Page;
			}
		}

		internal FieldValidateEventArgs(PDFFieldWidget fieldWidget)
		{
			this.fieldWidget = fieldWidget;
			// Starts true, so the field counts as valid unless a handler sets this to false.
			this.isValid = true;
		}
	}
}
