/*
 * Exposes Windows GDI device-context and font-table functions plus the kernel32 last-error call
 * through static wrappers. Each wrapper passes its arguments straight to the matching native
 * import and returns its result unchanged, with no checks. Per the Win32 API, GetFontData reads
 * from the font selected into the device context. A caller therefore creates a DC, selects a font
 * into it and reads the data. It then deletes objects with DeleteObject and releases the context
 * with DeleteDC.
 */
namespace pdf4net_symbol00010 {
	using System;
	using System.Runtime.InteropServices;
internal class GdiNativeMethods {
		/// <summary>
		/// CreateDC returns a zero handle on failure, and the handle must later be released with
		/// DeleteDC.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "CreateDC")]
		private static extern IntPtr NativeCreateDC(string driver, string device, string output, IntPtr initData);

		[DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
		private static extern int NativeDeleteDC(IntPtr hdc);

		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		private static extern int NativeDeleteObject(IntPtr handle);

		/// <summary>
		/// SelectObject returns the handle that was previously selected into the DC.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "SelectObject")]
		private static extern IntPtr NativeSelectObject(IntPtr hdc, IntPtr handle);

		/// <summary>
		/// The table is a four-byte tag, or 0 for the whole font file. Under the Win32 API, a null
		/// buffer with length 0 returns the required size, and the value 0xFFFFFFFF signals
		/// failure.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "GetFontData")]
		private static extern uint NativeGetFontData(IntPtr hdc, uint table, uint offset, [In, Out] byte[] buffer, uint length);

		/// <summary>
		/// Returns the calling thread's last Win32 error code.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "GetLastError")]
		private static extern uint NativeGetLastError();

		public static IntPtr CreateDC(string driver, string device, string output, IntPtr initData) {
			return NativeCreateDC(driver, device, output, initData);
		}

		public static int DeleteDC(IntPtr hdc) {
			return NativeDeleteDC(hdc);
		}

		public static int DeleteObject(IntPtr handle) {
			return NativeDeleteObject(handle);
		}

		public static IntPtr SelectObject(IntPtr hdc, IntPtr handle) {
			return NativeSelectObject(hdc, handle);
		}

		/// <summary>
		/// The buffer is marshalled in both directions, so the native call fills the caller's array
		/// in place.
		/// </summary>
		public static uint GetFontData(IntPtr hdc, uint table, uint offset, [In, Out] byte[] buffer, uint length) {
			return NativeGetFontData(hdc, table, offset, buffer, length);
		}

		public static uint GetLastError() {
			return NativeGetLastError();
		}
	}
}
