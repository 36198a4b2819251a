using System;

namespace GARSALIX.Applications.PDFXplorer
{
  /// <summary>
  /// Gives one fixed layout to commands and runs them against it.
  /// </summary>
  public class PageService
  {
    #region fields
    private FileLayout _layout;
    #endregion

    #region methods
    /// <summary>
    ///  This constructor take the layout that will be manipulated.
    /// </summary>
    /// <param name="xlayout">The layout given to the commands.</param>
    public PageService(FileLayout xlayout)
    {
      // Rejecting null here means ExtractControl never assigns a null context.
      if (xlayout == null)
        throw new ArgumentNullException(LineManager.ExtractControl(15868));
      _layout = xlayout;
    }

    /// <summary>
    /// Sets the layout as context of the command and executes it.
    /// </summary>
    public void ExtractControl(ControlQueue templateObject)
    {
			// The layout stays as the command's context after the call returns, and nothing
			// restores the previous one.
			templateObject.PublishImage = _layout;
      templateObject.ToggleDialog();
    }

    #endregion
  }
}
