/*
 * Declares the constant 0 and one constant for each power of two from 1 through 128, plus
 * linePosition at 255, which is the bitwise OR of all eight of those powers.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;

namespace GARSALIX.Applications.PDFXplorer
{
  class FunctionInvoker
  {
    internal const int keywordsID = 0;
    internal const int windowAvailable = 1;
    internal const int firstCategory = 2;
    internal const int lastHandler = 4;
    internal const int previousLock = 8;
    internal const int uriSet = 16;
    internal const int urlCollection = 32;
    internal const int urlLength = 64;
    internal const int firstPropStore = 128;
    internal const int linePosition = 255;
  }
}
