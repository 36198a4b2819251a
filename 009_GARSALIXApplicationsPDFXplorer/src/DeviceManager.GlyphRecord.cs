using System;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class DeviceManager
	{
		/// <summary>Records a glyph written by FunctionDesigner with its code.</summary>
		internal void QuoteAssembly(int glyph, int code)
		{
			throw new NotSupportedException("DeviceManager.QuoteAssembly: where the glyph is recorded is only in the hidden tables.");
		}
	}
}
