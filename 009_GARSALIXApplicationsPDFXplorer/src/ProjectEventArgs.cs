/*
 * Holds four integer values behind internal read-write properties, and copies all four from
 * another instance either at construction or later through DeployEditor.
 */
namespace GARSALIX.Applications.PDFXplorer {
  public class ProjectEventArgs {
    private int keywordsID, windowAvailable, firstCategory, lastHandler;

    internal ProjectEventArgs ( ) {
    }

    /// <summary>
    /// Copies all four values from args; a null args throws NullReferenceException on the first
    /// field read.
    /// </summary>
    internal ProjectEventArgs ( ProjectEventArgs args ) {
      keywordsID = args.keywordsID;
      windowAvailable = args.windowAvailable;
      firstCategory = args.firstCategory;
      lastHandler = args.lastHandler;
    }

    internal int ToggleDialog {
      set { keywordsID = value; }
      get { return keywordsID; }
    }

    internal int ToggleAssistant {
      set { windowAvailable = value; }
      get { return windowAvailable; }
    }

    internal int BuildFile {
      set { firstCategory = value; }
      get { return firstCategory; }
    }

    internal int DeleteDomain {
      set { lastHandler = value; }
      get { return lastHandler; }
    }

    /// <summary>
    /// Overwrites all four values in place, so holders of this same instance see the copied state.
    /// </summary>
    internal void DeployEditor ( ProjectEventArgs args ) {
      keywordsID = args.keywordsID;
      windowAvailable = args.windowAvailable;
      firstCategory = args.firstCategory;
      lastHandler = args.lastHandler;
    }
  }
}
