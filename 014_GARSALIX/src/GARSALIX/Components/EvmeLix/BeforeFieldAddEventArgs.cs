/*
 * Event data for a field about to be added: it carries the field and a Cancel flag that starts
 * false and that handlers may set to true.
 */
using GARSALIX.Components.EvmeLix.Forms;
using System;

namespace GARSALIX.Components.EvmeLix
{
	public class BeforeFieldAddEventArgs : EventArgs
	{
		private PDFField field;

		private bool cancel;

		public PDFField Field
		{
			get
			{
				return this.field;
			}
		}

		public bool Cancel
		{
			get
			{
				return this.cancel;
			}
			set
			{
				this.cancel = value;
			}
		}

		internal BeforeFieldAddEventArgs(PDFField field)
		{
			this.field = field;
			this.cancel = false;
		}
	}
}
