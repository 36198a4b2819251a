/*
 * Event data asking whether a field widget may be edited. AllowEdit is the only writable value;
 * Field and Page are read from the widget.
 */
using GARSALIX.Components.EvmeLix.Forms;
using System;

namespace GARSALIX.Components.EvmeLix
{
	public class FieldEditEventArgs : EventArgs
	{
		private bool allowEdit;

		private PDFFieldWidget fieldWidget;

		public bool AllowEdit
		{
			get
			{
				return this.allowEdit;
			}
			set
			{
				this.allowEdit = value;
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

		internal FieldEditEventArgs(PDFFieldWidget fieldWidget)
		{
			this.fieldWidget = fieldWidget;
			// Starts true, so a handler has to set it to false to report that editing is refused.
			this.allowEdit = true;
		}
	}
}
