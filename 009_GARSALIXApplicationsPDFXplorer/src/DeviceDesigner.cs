/*
 * DeviceDesigner pairs an IconProvider with a ReferenceHelper, and its constructor creates both.
 * The static SearchFile builds one for a ReferenceContext and a SymbolToken. RebuildToolbar runs
 * ShapingSteps stages over a GlyphBuffer in a fixed order, sharing the designer's IconProvider
 * through one ShapingCall.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GARSALIX.Applications.PDFXplorer
{
  using System.Windows.Forms.VisualStyles;

  class DeviceDesigner
  {
    private IconProvider keywordsID;
    private ReferenceHelper windowAvailable;

    internal DeviceDesigner()
    {
      windowAvailable = new ReferenceHelper();
      keywordsID = new IconProvider();
    }

    internal static DeviceDesigner SearchFile(ReferenceContext keywordsID, SymbolToken windowAvailable)
    {
      DeviceDesigner a = new DeviceDesigner();
      
      // Preparation is attempted only when the token's value exceeds a looked-up bound; the
      // unsigned casts make negative values count as very large.
      if ((uint)(int)windowAvailable.windowAvailable > (uint)QueueHelper.SearchFile(1439518))
      {
        // RegisterConfig is tried only if ToggleDialog returns true; when the combined test holds,
        // the prepared instance is dropped for a fresh one.
        bool replace = a.windowAvailable.ToggleDialog(keywordsID, windowAvailable)
          ? (a.keywordsID.RegisterConfig(keywordsID, a.windowAvailable) ? 1 : 0) == QueueHelper.SearchFile(1439522)
          : QueueHelper.SearchFile(1439526) != 0;
        if (replace)
        {
          a = new DeviceDesigner();
        }
      }
      return a;
    }

    internal delegate void ReferenceTree(
        DeviceDesigner shapingPlan,
        ReferenceContext font,
        GlyphBuffer shapingBuffer
      );

    /// <summary>
    /// Runs the ShapingSteps steps in a fixed order on one buffer, with an optional hook between the
    /// first and last groups.
    /// </summary>
    internal void RebuildToolbar(ReferenceContext keywordsID, GlyphBuffer windowAvailable)
    {
      ShapingCall a = new ShapingCall(this.keywordsID, keywordsID, windowAvailable);

      ShapingSteps.ExtractControl(a);
      ShapingSteps.SearchFile(windowAvailable);

      ShapingSteps.RebuildToolbar(windowAvailable, keywordsID);
      ShapingSteps.ToggleDialog(windowAvailable);
      ShapingSteps.ToggleAssistant(windowAvailable);

      // The hook on IconProvider.UncheckTextFile runs only when its ClearDomain flag is set,
      // between the first and second step groups.
      if (this.keywordsID.UncheckTextFile.ClearDomain)
      {
        this.keywordsID.UncheckTextFile.SearchNode(this.keywordsID, windowAvailable, keywordsID);
      }

      ShapingSteps.ListActivity(a);
      ShapingSteps.AttachView(a);
      ShapingSteps.ExitProject(a);
      ShapingSteps.CheckBookmark(windowAvailable);
      // Runs after every step, copying ShapingCall's DeleteDomain into the buffer's token.
      a.BuildFile.DisconnectBitmap.windowAvailable = a.DeleteDomain;
    }
  }
}
