/*
 * Declares three integer constants with values 0, 1 and 2; lastHandler repeats the value 0 of
 * keywordsID.
 */
namespace GARSALIX.Applications.PDFXplorer
{
  using System.Drawing.Imaging;
  using System.Windows.Forms;
  using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;


class AspectTable
{
  internal const int keywordsID = 0;
  internal const int windowAvailable = 1;
  internal const int firstCategory = 2;
  internal const int lastHandler = 0;
}
}
