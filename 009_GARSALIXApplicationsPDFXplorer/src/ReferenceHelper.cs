/*
 * Keeps the SymbolToken last given to ToggleDialog and an AddinService made in the constructor,
 * exposing both through read-only properties.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;

namespace GARSALIX.Applications.PDFXplorer
{
  class ReferenceHelper
  {
    private SymbolToken keywordsID;
    private AddinService windowAvailable;

    internal ReferenceHelper()
    {
      windowAvailable = new AddinService();
    }

    internal SymbolToken SearchFile
    {
      get
      {
        return keywordsID;
      }
    }

    internal AddinService RebuildToolbar
    {
      get
      {
        return windowAvailable;
      }
    }

    internal bool ToggleDialog(ReferenceContext keywordsID, SymbolToken windowAvailable)
    {
      // The token is stored before the AddinService call, and the returned bool is a looked-up
      // value that does not depend on either argument.
      this.keywordsID = windowAvailable;
      this.windowAvailable.ExtractControl(keywordsID, null, (uint)QueueHelper.SearchFile(1439530));

      return QueueHelper.SearchFile(1439534) != 0;
    }
  }
}
