/*
 * Event data that hands handlers the text selection just made; the selection is set once through
 * the internal constructor and then only read.
 */
using GARSALIX.Components.EvmeLix.Text;
using System;

namespace GARSALIX.Components.EvmeLix
{
	public class AfterTextSelectEventArgs : EventArgs
	{
		private PDFTextSelection textSelection;

		public PDFTextSelection TextSelection
		{
			get
			{
				return this.textSelection;
			}
		}

		internal AfterTextSelectEventArgs(PDFTextSelection textSelection)
		{
			this.textSelection = textSelection;
		}
	}
}
