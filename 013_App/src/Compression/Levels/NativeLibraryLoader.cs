using System;

namespace Compression.Levels
{
	/// <summary>
	/// Stand-in for the loader of the native Quadrifoglio drawing engine (the library
	/// "GARSALIX.Graphics.Quadrifoglio", which is not available here). It loads nothing: the first
	/// use of the native engine fails with DllNotFoundException. Select the GDI+ engine with
	/// PDFFile.GraphicEngine = PDFGraphicEngine.GdiPlus.
	/// </summary>
	internal static class NativeLibraryLoader
	{
		internal static IntPtr LoadLibrary<T>(string libraryName)
		{
			throw new DllNotFoundException("The native drawing engine '" + libraryName + "' is not available; use PDFGraphicEngine.GdiPlus.");
		}

		internal static T GetFunction<T>(IntPtr library, string functionName) where T : Delegate
		{
			throw new DllNotFoundException("The native drawing engine is not loaded.");
		}
	}
}
