using System;

namespace GARSALIX.Applications.PDFXplorer
{
  internal partial class BuilderSet
  {
    // The three helpers below must store a bool[2] in each item's CloseAssistant before their callers
    // read it; the rule that sets those two flags per item is in no file (the callers disagree on what
    // each flag guards), so they throw.

    /// <summary>Keeps each selected item's original box in address (made when null) and sets its flags.</summary>
    private bool RemoveFile()
    {
      throw new NotSupportedException("BuilderSet.RemoveFile: the per-item move/resize flags (CloseAssistant) are in no file.");
    }

    /// <summary>As RemoveFile, into captionCache, for the size commands.</summary>
    private bool CheckContext(bool keywordsID, bool windowAvailable)
    {
      throw new NotSupportedException("BuilderSet.CheckContext: the per-item resize flags (CloseAssistant) are in no file.");
    }

    /// <summary>Keeps the resized item's original box in nodeHeader (first call) and sets its flags.</summary>
    private bool BatchBuildEditor()
    {
      throw new NotSupportedException("BuilderSet.BatchBuildEditor: the resize flags (CloseAssistant) are in no file.");
    }
  }
}
