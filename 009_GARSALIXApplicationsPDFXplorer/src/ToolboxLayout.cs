/*
 * Declares the constant 0, each power of two from 1 through 64, then two to the 24th through 27th
 * power; nextUrl repeats firstPropStore's value 16777216, so the two compare equal.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;

namespace GARSALIX.Applications.PDFXplorer
{
  class ToolboxLayout
  {
    internal const int keywordsID = 0;
    internal const int windowAvailable = 1;
    internal const int firstCategory = 2;
    internal const int lastHandler = 4;
    internal const int previousLock = 8;
    internal const int uriSet = 16;
    internal const int urlCollection = 32;
    internal const int urlLength = 64;
    internal const int firstPropStore = 16777216;
    internal const int linePosition = 33554432;
    internal const int managerCache = 67108864;
    internal const int activeWrapper = 134217728;
    internal const int nextUrl = 16777216;
  }
}
