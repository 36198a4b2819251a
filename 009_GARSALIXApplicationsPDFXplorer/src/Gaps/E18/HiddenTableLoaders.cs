using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The loader that LineManager and QueueHelper read their string and number tables through.
	/// The tables are hidden resources, which are absent; they are not decoded.
	/// </summary>
	internal static class StoreOptions
	{
		internal static byte[] LoadOutline(long keywordsID, Stream windowAvailable)
		{
			throw new NotSupportedException("StoreOptions.LoadOutline: the hidden tables are not decoded.");
		}
	}

	/// <summary>
	/// The loader that FileStream reads its number table through. The table is a hidden resource,
	/// which is absent; it is not decoded.
	/// </summary>
	internal static class FormConverter
	{
		internal static byte[] AddPage(int keywordsID, Stream windowAvailable)
		{
			throw new NotSupportedException("FormConverter.AddPage: the hidden tables are not decoded.");
		}
	}
}
