/*
 * Event data that passes handlers the field that was added; it is read-only and set through the
 * internal constructor.
 */
using GARSALIX.Components.EvmeLix.Forms;
using System;

namespace GARSALIX.Components.EvmeLix
{
	public class AfterFieldAddEventArgs : EventArgs
	{
		private PDFField field;

		public PDFField Field
		{
			get
			{
				return this.field;
			}
		}

		internal AfterFieldAddEventArgs(PDFField field)
		{
			this.field = field;
		}
	}
}
