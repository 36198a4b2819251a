/*
 * Declares two integer constants: 64, and 536870911, which equals two to the 29th power minus one.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;

namespace GARSALIX.Applications.PDFXplorer
{
  class BuilderTree
  {
    internal const int keywordsID = 64;
    internal const int windowAvailable = 536870911;
  }
}
