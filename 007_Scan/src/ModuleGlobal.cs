using System;
using System.IO;

namespace Scan
{
    /// <summary>
    /// The program's shared values, as the dialogs read and write them (a VB module in the
    /// original program). The settings files live in the user's application data folder.
    /// </summary>
    public static class ModuleGlobal
    {
        public static string setup2 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Scan", "setup2.resx");
        public static string setup5 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Scan", "setup5.resx");
        public static string setup6 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Scan", "setup6.resx");
        public static bool isMetric;
        public static bool showprogressbar = true;
        public static bool autofilenaming;
        public static bool OCRextension;
        public static bool abort;
        public static float noiselevel;
        public static string SerialFormat = "_00001";
        public static int incr = 1;
        public static FormMain frmmain;
    }
}
