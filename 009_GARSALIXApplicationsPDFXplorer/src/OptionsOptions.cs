/*
 * Lets the user drag out a rectangle on a page with the left button and stores it as a
 * ViewSettings. FindDialog sets both corners to the press point, and CheckDeployment redraws an
 * integer-aligned preview on each move through SplitActivator. ChangeResource does a last redraw
 * without the preview, then converts the final bounds with IncreaseDomain. The stroke style is the
 * pen of the ConnectMethod style captured at construction.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

#nullable disable

namespace GARSALIX.Applications.PDFXplorer
{
public class OptionsOptions : TextFileType
{
  /// <summary>
  /// True from an accepted left-button press until ChangeResource; the move, release and paint
  /// handlers return early otherwise.
  /// </summary>
  private bool keywordsID;
  /// <summary>
  /// Corner fixed at the press; firstCategory is the corner that follows the mouse.
  /// </summary>
  private Point windowAvailable;
  private Point firstCategory;
  /// <summary>
  /// Normalized bounds last painted; after the redraw in ChangeResource it holds the final
  /// rectangle that is stored.
  /// </summary>
  private Rectangle lastHandler;
  private TextFileEventArgs activePropStore;

  internal OptionsOptions(FunctionEventArgs keywordsID)
    : base(keywordsID)
  {
    this.lastHandler = new Rectangle();
    this.activePropStore = keywordsID.ConnectMethod;
  }

  internal override bool JoinTextFile(Point keywordsID, MouseButtons windowAvailable)
  {
    // True only for a left-button click whose corners coincide, that is, a zero-size rectangle.
    return windowAvailable == MouseButtons.Left && this.windowAvailable.X == this.firstCategory.X && this.windowAvailable.Y == this.firstCategory.Y;
  }

  internal override void FindDialog(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
  {
    if (firstCategory != MouseButtons.Left || keywordsID == null)
      return;
    this.keywordsID = true;
    this.windowAvailable = windowAvailable;
    this.firstCategory = windowAvailable;
    this.wrapperInitialized = keywordsID;
  }

  internal override void CheckDeployment(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
  {
    if (!this.keywordsID)
      return;
    if (this.rootReason.CloseDisk)
      windowAvailable = this.CheckServer(windowAvailable);
    this.SplitActivator(keywordsID, windowAvailable, true);
  }

  internal override void ChangeResource(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
  {
    if (!this.keywordsID)
      return;
    this.keywordsID = false;
    if (this.rootReason.CloseDisk)
      windowAvailable = this.CheckServer(windowAvailable);
    this.SplitActivator(this.wrapperInitialized, windowAvailable, false);
    ViewSettings viewSettings = new ViewSettings();
    // Relies on SplitActivator having just written the normalized final rectangle into
    // lastHandler; a drag from (50,80) to (20,30) yields X=20, Y=30, width 30, height 50.
    viewSettings.ClearDisk = this.wrapperInitialized.IncreaseDomain(this.lastHandler);
    ProcessSettings processSettings = new ProcessSettings(LineManager.ExtractControl(345153));
    viewSettings.PrintWindow = processSettings;
    Pen activePropStore = this.activePropStore.ToggleDialog;
    if (activePropStore != null)
    {
      viewSettings.AllocateComponent = new QueueScope();
      viewSettings.AllocateComponent.DeployEditor = new ConditionContext(activePropStore.Color.R, activePropStore.Color.G, activePropStore.Color.B);
      viewSettings.AllocateComponent.DeleteDomain = activePropStore.Width;
      // Among the defined DashStyle members only Custom, value 5, exceeds 4.
      if ((uint) activePropStore.DashStyle > 4U)
        viewSettings.AllocateComponent.ToggleAssistant = (VectorManager) 1;
      viewSettings.AllocateComponent.BuildFile = TextFileEventArgs.DeleteDomain(activePropStore);
    }
    this.ClearFile(viewSettings);
  }

  private void SplitActivator(MenuItemEventArgs keywordsID, Point windowAvailable, bool firstCategory)
  {
    this.firstCategory = windowAvailable;
    int x = this.windowAvailable.X;
    int width = this.firstCategory.X - this.windowAvailable.X;
    if (width < 0)
    {
      x = this.firstCategory.X;
      width = -width;
    }
    int y = this.windowAvailable.Y;
    int height = this.firstCategory.Y - this.windowAvailable.Y;
    if (height < 0)
    {
      y = this.firstCategory.Y;
      height = -height;
    }
    Rectangle rect = new Rectangle(x, y, width, height);
    // IsEmpty needs X, Y, width and height all zero, so in practice only the initial value counts
    // as empty; any other previous rectangle is merged so its preview gets repainted.
    if (this.lastHandler.IsEmpty)
      this.lastHandler = rect;
    else if (!this.lastHandler.Contains(rect))
      this.lastHandler = Rectangle.Union(this.lastHandler, rect);
    // A pen of width 1 gives num=3, so the bitmap is 6 pixels wider and taller than the merged
    // bounds.
    int num = 0;
    if (this.activePropStore.ToggleDialog != null)
      num = (int) ((double) this.activePropStore.ToggleDialog.Width + 2.0);
    using (Bitmap bitmap = new Bitmap(this.lastHandler.Width + 2 * num, this.lastHandler.Height + 2 * num, PixelFormat.Format32bppArgb))
    {
      using (Graphics graphics = Graphics.FromImage((Image) bitmap))
      {
        // The translation maps control coordinates into the bitmap, whose origin is the padded
        // top-left corner.
        graphics.TranslateTransform((float) -(this.lastHandler.X - num), (float) -(this.lastHandler.Y - num));
        this.rootReason.FindBitmap(graphics, new Rectangle(this.lastHandler.X - num, this.lastHandler.Y - num, this.lastHandler.Width + 2 * num, this.lastHandler.Height + 2 * num), true, null);
        if (firstCategory)
          this.TestCondition(graphics);
      }
      using (Graphics graphics = this.rootReason.CreateGraphics())
        graphics.DrawImageUnscaled((Image) bitmap, this.lastHandler.X - num, this.lastHandler.Y - num);
    }
    // Only the current rectangle is kept, so the next move repaints just this preview and the new
    // one.
    this.lastHandler.X = x;
    this.lastHandler.Y = y;
    this.lastHandler.Width = width;
    this.lastHandler.Height = height;
  }

  internal override void TestCondition(Graphics keywordsID)
  {
    if (!this.keywordsID)
      return;
    // Rebuilds the rectangle from the corners instead of reading lastHandler, which still holds
    // the merged area when SplitActivator calls this.
    int x = this.windowAvailable.X;
    int width = this.firstCategory.X - this.windowAvailable.X;
    if (width < 0)
    {
      x = this.firstCategory.X;
      width = -width;
    }
    int y = this.windowAvailable.Y;
    int height = this.firstCategory.Y - this.windowAvailable.Y;
    if (height < 0)
    {
      y = this.firstCategory.Y;
      height = -height;
    }
    this.rootReason.ExitTextFile(12).AttachView(keywordsID, new Rectangle(x, y, width, height), this.activePropStore);
  }
}
}
