/*
 * Records a freehand stroke as a list of mouse points and stores it as a one-stroke
 * ContextSettings in page coordinates. FindDialog opens a Graphics on the control and adds the
 * press point. CheckDeployment draws each new segment straight onto that Graphics and appends the
 * point. ChangeResource disposes the Graphics, converts every point with TestNetwork and clears
 * the list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#nullable disable

namespace GARSALIX.Applications.PDFXplorer
{
internal class ToolboxSite : TextFileType
{
  private bool keywordsID;
  /// <summary>
  /// Points in the order received; the first is the press point, which is not passed through
  /// CheckServer.
  /// </summary>
  private List<Point> linePosition;
  private RectangleF lastHandler;
  private TextFileEventArgs managerCache;
  /// <summary>
  /// Created on each accepted press and disposed on release; it is used only while keywordsID is
  /// true.
  /// </summary>
  private Graphics activeWrapper;

  internal ToolboxSite(FunctionEventArgs keywordsID)
    : base(keywordsID)
  {
    this.lastHandler = (RectangleF) new Rectangle();
    this.managerCache = keywordsID.AllocateCondition;
    this.linePosition = new List<Point>();
  }

  internal override bool JoinTextFile(Point keywordsID, MouseButtons windowAvailable)
  {
    // True only when exactly two identical points were recorded, for example a press at (5,5)
    // followed by one move reported at (5,5).
    return windowAvailable == MouseButtons.Left && this.linePosition.Count == 2 && this.linePosition[0].X == this.linePosition[1].X && this.linePosition[0].Y == this.linePosition[1].Y;
  }

  internal override void FindDialog(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
  {
    if (firstCategory != MouseButtons.Left || keywordsID == null)
      return;
    this.activeWrapper = this.rootReason.CreateGraphics();
    this.keywordsID = true;
    this.wrapperInitialized = keywordsID;
    this.linePosition.Add(windowAvailable);
  }

  internal override void CheckDeployment(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
  {
    if (!this.keywordsID)
      return;
    if (this.rootReason.CloseDisk)
      windowAvailable = this.CheckServer(windowAvailable);
    // Draws only the new segment from the last stored point, so earlier segments are not repainted
    // on each move.
    if (this.managerCache.ToggleDialog != null)
      this.activeWrapper.DrawLine(this.managerCache.ToggleDialog, this.linePosition[this.linePosition.Count - 1].X, this.linePosition[this.linePosition.Count - 1].Y, windowAvailable.X, windowAvailable.Y);
    this.linePosition.Add(windowAvailable);
  }

  internal override void ChangeResource(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
  {
    if (!this.keywordsID)
      return;
    this.keywordsID = false;
    this.activeWrapper.Dispose();
    if (this.rootReason.CloseDisk)
      windowAvailable = this.CheckServer(windowAvailable);
    ContextSettings contextSettings = new ContextSettings();
    // A jagged array with a single inner array: one stroke holding all the points.
    contextSettings.ConnectContext = new PartitionCollection[1][];
    contextSettings.ConnectContext[0] = new PartitionCollection[this.linePosition.Count];
    for (int index = 0; index < this.linePosition.Count; ++index)
      contextSettings.ConnectContext[0][index] = this.wrapperInitialized.TestNetwork(this.linePosition[index].X, this.linePosition[index].Y);
    Pen toggleDialog = this.managerCache.ToggleDialog;
    if (toggleDialog != null)
    {
      contextSettings.UnregisterAssembly = new QueueScope();
      contextSettings.UnregisterAssembly.DeployEditor = new ConditionContext(toggleDialog.Color.R, toggleDialog.Color.G, toggleDialog.Color.B);
      contextSettings.UnregisterAssembly.DeleteDomain = toggleDialog.Width;
      if ((uint) toggleDialog.DashStyle > 4U)
        contextSettings.UnregisterAssembly.ToggleAssistant = (VectorManager) 1;
      contextSettings.UnregisterAssembly.BuildFile = TextFileEventArgs.DeleteDomain(toggleDialog);
      // Opacity comes from the pen alpha: 255 gives 1.0 and 64 gives about 0.25.
      contextSettings.ResolvePackage = (double) toggleDialog.Color.A / (double) byte.MaxValue;
    }
    this.ClearFile(contextSettings);
    // Emptied so the next press starts a new stroke.
    this.linePosition.Clear();
  }

  internal override void TestCondition(Graphics keywordsID)
  {
    if (!this.keywordsID || this.managerCache.ToggleDialog == null)
      return;
    // N points give N-1 segments, so a single point draws nothing.
    for (int index = 0; index < this.linePosition.Count - 1; ++index)
      keywordsID.DrawLine(this.managerCache.ToggleDialog, this.linePosition[index].X, this.linePosition[index].Y, this.linePosition[index + 1].X, this.linePosition[index + 1].Y);
  }
}
}
