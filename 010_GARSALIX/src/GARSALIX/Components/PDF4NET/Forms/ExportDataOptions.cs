using System;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Export data flags
	/// </summary>
	[Flags]
	public enum ExportDataOptions
	{
		/// <summary>
		/// Export fields data to FDF/XFDF
		/// </summary>
		FormData = 1
	}
}
