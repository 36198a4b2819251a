/*
 * Turns an array of ids into an EmulatorDictionary by running them through a DeviceDesigner that
 * is cached per DatabaseHelper. A value read from windowAvailable.OpenStream is replaced by a
 * looked-up fallback when it is below a looked-up floor. A value derived from it fills a
 * PluginType, and the value itself later marks buffer entries. The designer's step sequence must
 * run on the GlyphBuffer before those entries are patched and packed.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;

namespace GARSALIX.Applications.PDFXplorer
{
  class Aspect
  {
    internal EmulatorDictionary ExtractControl(int[] keywordsID, DeviceManager windowAvailable, XmlFileHelper firstCategory, DatabaseHelper lastHandler)
    {
      int a = windowAvailable.OpenStream.IncreaseDomain(QueueHelper.SearchFile(1440474), windowAvailable.ConnectAction);
      if (a < QueueHelper.SearchFile(1440478))
      {
        a = QueueHelper.SearchFile(1440482);
      }

      int b = windowAvailable.OpenStream.JoinEmulator(a);
      PluginType e = new PluginType();
      e.DeployEditor = b;
      e.DeleteDomain = b;
      GlyphBuffer m = new GlyphBuffer(keywordsID, new SymbolToken(firstCategory, lastHandler, null));
      System.Collections.Generic.Dictionary<DatabaseHelper, DeviceDesigner> x = windowAvailable.OpenStream.IncreaseForm as System.Collections.Generic.Dictionary<DatabaseHelper, DeviceDesigner>;
      // The cache dictionary is created on the first call and stored back on OpenStream, so later
      // calls for the same stream reuse designers.
      if (windowAvailable.OpenStream.IncreaseForm == null)
      {
        x = new System.Collections.Generic.Dictionary<DatabaseHelper, DeviceDesigner>();
        windowAvailable.OpenStream.IncreaseForm = x;
      }

      DeviceDesigner y = null;
      if (x.ContainsKey(lastHandler))
      {
        y = x[lastHandler];
      }
      else
      {
        y = DeviceDesigner.SearchFile(windowAvailable.OpenStream, m.DisconnectBitmap);
        x[lastHandler] = y;
      }

      y.RebuildToolbar(windowAvailable.OpenStream, m);
      for (int bp = QueueHelper.SearchFile(1440486); bp < m.UncheckTextFile; bp += QueueHelper.SearchFile(1440494))
      {
        if (m.NavigateAssembly[bp].AttachView == QueueHelper.SearchFile(1440490))
        {
          // Only entries whose AttachView equals the looked-up marker get the stored value and the
          // PluginType e.
          m.NavigateAssembly[bp].AttachView = a;
          m.SearchLine[bp] = e;
        }
      }
      {
        EmulatorDictionary @as = new EmulatorDictionary(m.NavigateAssembly, m.SearchLine, m.UncheckTextFile);
        @as.BuildFile = firstCategory;
        @as.ListActivity = ((int)lastHandler > QueueHelper.SearchFile(1440498));
        return @as;
      }
    }
  }
}
