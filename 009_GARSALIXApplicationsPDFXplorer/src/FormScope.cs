/*
 * A static class that holds three int constants, 256 to 258, and P/Invoke declarations of the
 * user32 caret functions. Each function is exposed under its own method name, which differs from
 * the native one that EntryPoint specifies.
 */
using System;
using System.Runtime.InteropServices;

namespace GARSALIX.Applications.PDFXplorer
{
    public static class FormScope
    {
        public const int keywordsID = 256;
        public const int windowAvailable = 257;
        public const int firstCategory = 258;

        /// <summary>
        /// With SetLastError set, a caller can read the Win32 error code through
        /// Marshal.GetLastWin32Error after a call returns false.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CreateCaret", SetLastError = true)]
        public static extern bool RebuildToolbar(IntPtr hWnd, IntPtr hBitmap, int width, int height);

        [DllImport("user32.dll", EntryPoint = "ShowCaret", SetLastError = true)]
        public static extern bool ToggleDialog(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "DestroyCaret", SetLastError = true)]
        public static extern bool ToggleAssistant();

        [DllImport("user32.dll", EntryPoint = "SetCaretPos", SetLastError = true)]
        public static extern bool BuildFile(int x, int y);
    }
}
