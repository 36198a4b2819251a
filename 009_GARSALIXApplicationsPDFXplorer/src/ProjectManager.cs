/*
 * Base class for point overlays: it holds a scale factor that is read from the application
 * settings, and it offers drawing and hit-test hooks that do nothing until a subclass overrides
 * them.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Globalization;

namespace GARSALIX.Applications.PDFXplorer
{
  public class ProjectManager
  {
    protected double keywordsID;

    protected ProjectManager()
    {
      this.keywordsID = QueueHelper.ToggleAssistant(2662291);
      // double.TryParse writes 0 to the field when parsing fails, so when the result check
      // matches, the fallback has to be assigned again.
      if ((double.TryParse(ConfigurationManager.AppSettings[LineManager.ExtractControl(662386)], (NumberStyles) QueueHelper.SearchFile(2662299), (IFormatProvider) CultureInfo.InvariantCulture, out this.keywordsID) ? 1 : 0) == QueueHelper.SearchFile(2662303))
        this.keywordsID = QueueHelper.ToggleAssistant(2662307);
    }

    internal double ToggleDialog
    {
      get => this.keywordsID;
      set => this.keywordsID = value;
    }

    internal virtual void SearchFile(Graphics keywordsID, Point windowAvailable)
    {
    }

    /// <summary>
    /// Returning null means no hit.
    /// </summary>
    internal virtual string RebuildToolbar(Point keywordsID, Point windowAvailable, FileLayout firstCategory) => (string) null;
  }
}
