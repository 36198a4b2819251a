using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GARSALIX.Components.WinForms
{
	/// <summary>
	/// The user32 calls of the controls: scroll-bar sizes, key state and the text caret. Where
	/// user32 does not exist (Mono off Windows), the sizes and the state of Shift, Ctrl and Alt come
	/// from WinForms and no caret is shown.
	/// </summary>
	internal static class User32
	{
		[DllImport("user32.dll", EntryPoint = "GetSystemMetrics")]
		private static extern int NativeGetSystemMetrics(int nIndex);

		[DllImport("user32.dll", EntryPoint = "GetKeyState")]
		private static extern short NativeGetKeyState(int nVirtKey);

		[DllImport("user32.dll", EntryPoint = "CreateCaret")]
		private static extern int NativeCreateCaret(IntPtr hWnd, IntPtr hBitmap, int nWidth, int nHeight);

		[DllImport("user32.dll", EntryPoint = "ShowCaret")]
		private static extern int NativeShowCaret(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "SetCaretPos")]
		private static extern int NativeSetCaretPos(int x, int y);

		[DllImport("user32.dll", EntryPoint = "DestroyCaret")]
		private static extern int NativeDestroyCaret();

		private static bool absent;

		private static T Call<T>(Func<T> native, T fallback)
		{
			if (!absent)
			{
				try
				{
					return native();
				}
				catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
				{
					absent = true;
				}
			}
			return fallback;
		}

		/// <summary>SM_CYHSCROLL (3) and SM_CYVSCROLL (20).</summary>
		internal static int GetSystemMetrics(int nIndex)
		{
			return Call(() => NativeGetSystemMetrics(nIndex), nIndex == 3 ? SystemInformation.HorizontalScrollBarHeight : SystemInformation.VerticalScrollBarArrowHeight);
		}

		/// <summary>The high bit is set while the key is down (Shift 16, Ctrl 17, Alt 18 without user32).</summary>
		internal static short GetKeyState(int nVirtKey)
		{
			Keys key = nVirtKey == 16 ? Keys.Shift : (nVirtKey == 17 ? Keys.Control : (nVirtKey == 18 ? Keys.Alt : Keys.None));
			return Call(() => NativeGetKeyState(nVirtKey), key != Keys.None && (Control.ModifierKeys & key) == key ? unchecked((short)0x8000) : (short)0);
		}

		internal static int CreateCaret(IntPtr hWnd, IntPtr hBitmap, int nWidth, int nHeight)
		{
			return Call(() => NativeCreateCaret(hWnd, hBitmap, nWidth, nHeight), 0);
		}

		internal static int ShowCaret(IntPtr hWnd)
		{
			return Call(() => NativeShowCaret(hWnd), 0);
		}

		internal static int SetCaretPos(int x, int y)
		{
			return Call(() => NativeSetCaretPos(x, y), 0);
		}

		internal static int DestroyCaret()
		{
			return Call(() => NativeDestroyCaret(), 0);
		}
	}
}
