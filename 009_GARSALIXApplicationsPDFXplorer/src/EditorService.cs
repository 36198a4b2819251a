/*
 * Lets the user drag out a straight line on a page, or move an endpoint of an existing one, with a
 * live preview, then stores the result in page coordinates. FindDialog starts a left-button drag,
 * CheckDeployment redraws the preview on each move, and ChangeResource ends the drag.
 * ChangeResource then either builds an EmulatorOptions from the current pen and brush or updates
 * the existing object held in logCount. During a drag windowAvailable is the fixed point and
 * firstCategory the moving one. For an edit drag, SearchNode loads both from the existing line
 * before the press.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

#nullable disable

namespace GARSALIX.Applications.PDFXplorer
{
internal class EditorService : TextFileType
{
  /// <summary>
  /// True from a left-button press accepted by FindDialog until the matching ChangeResource;
  /// CheckDeployment, ChangeResource and TestCondition return early while it is false.
  /// </summary>
  private bool keywordsID;
  /// <summary>
  /// Fixed endpoint of the drag; SplitActivator never moves it, and ChangeResource resets it to
  /// PointF.Empty once the result is stored.
  /// </summary>
  private PointF windowAvailable;
  /// <summary>
  /// Moving endpoint, overwritten by SplitActivator with each mouse position after any Shift
  /// snapping.
  /// </summary>
  private PointF firstCategory;
  /// <summary>
  /// Normalized bounds of the preview drawn last, kept so the next redraw repaints that area too.
  /// </summary>
  private RectangleF lastHandler;
  private TextFileEventArgs managerCache;
  /// <summary>
  /// Set by SearchNode: true when the dragged endpoint is the second array entry, so ChangeResource
  /// can return the endpoints in their array order.
  /// </summary>
  private bool nextUrl;

  /// <summary>
  /// Stroke and fill style come from the OpenVector of the first argument; a non-null second
  /// argument is the existing object being edited, flagged with EnableSelection until
  /// ChangeResource clears it.
  /// </summary>
  internal EditorService(FunctionEventArgs keywordsID, FormEventArgs windowAvailable)
    : base(keywordsID)
  {
    // A zero-size rectangle tells SplitActivator that no preview has been drawn yet.
    this.lastHandler = (RectangleF) new Rectangle();
    this.managerCache = keywordsID.OpenVector;
    this.logCount = windowAvailable;
    if (windowAvailable == null)
      return;
    windowAvailable.EnableSelection = true;
  }

  /// <summary>
  /// True only for the left button when both endpoints coincide; for example, a press at (40,60)
  /// with no movement leaves both at (40,60).
  /// </summary>
  internal override bool JoinTextFile(Point keywordsID, MouseButtons windowAvailable)
  {
    return windowAvailable == MouseButtons.Left && (double) this.windowAvailable.X == (double) this.firstCategory.X && (double) this.windowAvailable.Y == (double) this.firstCategory.Y;
  }

  internal override void SearchNode(object keywordsID)
  {
    // The argument must be an object array with a TextFileEventArgs.SearchRegex at index 0 and a
    // PointF array of at least two points at index 1; any other shape throws on the casts or the
    // indexing.
    object[] objArray = (object[]) keywordsID;
    this.nextUrl = (TextFileEventArgs.SearchRegex) objArray[0] == TextFileEventArgs.SearchRegex.UpdateVar;
    PointF[] pointFArray = (PointF[]) objArray[1];
    // With UpdateVar the first point stays fixed and the second is dragged; otherwise the roles
    // swap, so the drag always moves firstCategory.
    if (this.nextUrl)
    {
      this.windowAvailable = pointFArray[0];
      this.firstCategory = pointFArray[1];
    }
    else
    {
      this.windowAvailable = pointFArray[1];
      this.firstCategory = pointFArray[0];
    }
  }

  internal override void FindDialog(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
  {
    if (firstCategory != MouseButtons.Left || keywordsID == null)
      return;
    this.keywordsID = true;
    this.wrapperInitialized = keywordsID;
    // When editing, the endpoints loaded by SearchNode are kept; only a new line starts with both
    // endpoints at the press point.
    if (this.logCount != null)
      return;
    this.windowAvailable = (PointF) windowAvailable;
    this.firstCategory = (PointF) windowAvailable;
  }

  internal override void CheckDeployment(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
  {
    if (!this.keywordsID)
      return;
    // With CloseDisk set, the mouse point is adjusted by CheckServer here and in ChangeResource
    // alike, so the preview and the stored position agree.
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
    // A final redraw with the preview flag off paints only the background over the preview area.
    this.SplitActivator(this.wrapperInitialized, windowAvailable, false);
    if (this.logCount == null)
    {
      EmulatorOptions emulatorOptions = new EmulatorOptions();
      // Both endpoints are converted through TestNetwork on the object captured at the press,
      // fixed endpoint first.
      emulatorOptions.UncheckTemplate(this.wrapperInitialized.TestNetwork(this.windowAvailable.X, this.windowAvailable.Y), this.wrapperInitialized.TestNetwork(this.firstCategory.X, this.firstCategory.Y));
      SolidBrush toggleAssistant = this.managerCache.ToggleAssistant;
      if (toggleAssistant != null)
      {
        emulatorOptions.ShowConnection = new ConditionContext(toggleAssistant.Color.R, toggleAssistant.Color.G, toggleAssistant.Color.B);
        // Only a translucent brush sets ResolvePackage; alpha 128 gives 128/255 ≈ 0.50.
        if ((int) toggleAssistant.Color.A < (int) byte.MaxValue)
          emulatorOptions.ResolvePackage = (double) toggleAssistant.Color.A / (double) byte.MaxValue;
      }
      Pen toggleDialog = this.managerCache.ToggleDialog;
      if (toggleDialog != null)
      {
        emulatorOptions.FormatVector = new QueueScope();
        emulatorOptions.FormatVector.DeployEditor = new ConditionContext(toggleDialog.Color.R, toggleDialog.Color.G, toggleDialog.Color.B);
        emulatorOptions.FormatVector.DeleteDomain = toggleDialog.Width;
        // Among the defined DashStyle members only Custom, value 5, is above 4.
        if ((uint) toggleDialog.DashStyle > 4U)
          emulatorOptions.FormatVector.ToggleAssistant = (VectorManager) 1;
        emulatorOptions.FormatVector.BuildFile = TextFileEventArgs.DeleteDomain(toggleDialog);
        // This runs after the brush step, so when both a pen and a brush exist the pen's alpha is
        // the value kept.
        emulatorOptions.ResolvePackage = (double) toggleDialog.Color.A / (double) byte.MaxValue;
      }
      this.ClearFile(emulatorOptions);
    }
    else
    {
      this.logCount.EnableSelection = false;
      PartitionCollection domain;
      PartitionCollection adjacent;
      // Undoes the swap made in SearchNode, so domain is always the point that came first in its
      // array and adjacent the second.
      if (this.nextUrl)
      {
        domain = this.wrapperInitialized.TestNetwork(this.windowAvailable.X, this.windowAvailable.Y);
        adjacent = this.wrapperInitialized.TestNetwork(this.firstCategory.X, this.firstCategory.Y);
      }
      else
      {
        domain = this.wrapperInitialized.TestNetwork(this.firstCategory.X, this.firstCategory.Y);
        adjacent = this.wrapperInitialized.TestNetwork(this.windowAvailable.X, this.windowAvailable.Y);
      }
      (this.logCount.CheckPlugin.ExitTemplate as EmulatorOptions).UncheckTemplate(domain, adjacent);
      this.logCount.CheckPlugin.SaveSymbol = true;
      this.logCount.DisableAddin(this.rootReason.ChangeIcon, this.rootReason.FormatFile);
    }
    this.windowAvailable = PointF.Empty;
  }

  private void SplitActivator(MenuItemEventArgs keywordsID, Point windowAvailable, bool firstCategory)
  {
    this.firstCategory = (PointF) windowAvailable;
    // With Shift held the line snaps: a horizontal-to-vertical ratio below tan of 0.2618 rad (15°)
    // makes it vertical, above tan of 75° makes it horizontal, and anything between becomes a 45°
    // diagonal.
    if (System.Windows.Forms.Control.ModifierKeys.HasFlag((Enum) Keys.Shift))
    {
      int num1 = Math.Sign(this.firstCategory.X - this.windowAvailable.X);
      int num2 = Math.Sign(this.firstCategory.Y - this.windowAvailable.Y);
      float x = Math.Abs(this.firstCategory.X - this.windowAvailable.X);
      float y = Math.Abs(this.firstCategory.Y - this.windowAvailable.Y);
      // A zero extent is already horizontal or vertical, and skipping it also avoids dividing by
      // zero.
      if ((double) x != 0.0 && (double) y != 0.0)
      {
        if ((double) x / (double) y < Math.Tan(0.261799406749764))
          this.firstCategory.X = this.windowAvailable.X;
        else if ((double) x / (double) y > Math.Tan(1.30899703374882))
        {
          this.firstCategory.Y = this.windowAvailable.Y;
        }
        else
        {
          // A drag from (0,0) to (30,-40) gives x=30 and y=40, a ratio of 0.75 between the limits,
          // so the end moves to (40,-40) and keeps the signs of the original deltas.
          float num3 = Math.Max(x, y);
          this.firstCategory.X = this.windowAvailable.X + (float) num1 * num3;
          this.firstCategory.Y = this.windowAvailable.Y + (float) num2 * num3;
        }
        // Snapping can move the end away from the point CheckServer produced, so it is adjusted
        // again.
        if (this.rootReason.CloseDisk)
          this.firstCategory = this.CheckServer(this.firstCategory);
      }
    }
    float x1 = this.windowAvailable.X;
    float width = this.firstCategory.X - this.windowAvailable.X;
    if ((double) width < 0.0)
    {
      x1 = this.firstCategory.X;
      width = -width;
    }
    float y1 = this.windowAvailable.Y;
    float height = this.firstCategory.Y - this.windowAvailable.Y;
    if ((double) height < 0.0)
    {
      y1 = this.firstCategory.Y;
      height = -height;
    }
    RectangleF rect = new RectangleF(x1, y1, width, height);
    // The previous rectangle is merged with the new one so the area the old preview covered is
    // redrawn and erased. A zero-size previous rectangle, as on the first move, is replaced by the new one.
    if ((double) this.lastHandler.Width == 0.0 && (double) this.lastHandler.Height == 0.0)
      this.lastHandler = rect;
    else if (!this.lastHandler.Contains(rect))
      this.lastHandler = RectangleF.Union(this.lastHandler, rect);
    // Padding of pen width plus 2 covers the stroke and its antialiased edge; with no pen it is 0.
    int num = 0;
    if (this.managerCache.ToggleDialog != null)
      num = (int) ((double) this.managerCache.ToggleDialog.Width + 2.0);
    int num4 = (int) ((double) this.lastHandler.Width + 2.0 * (double) num + 2.0);
    int num5 = (int) ((double) this.lastHandler.Height + 2.0 * (double) num + 2.0);
    using (Bitmap bitmap = new Bitmap(num4, num5, PixelFormat.Format32bppArgb))
    {
      using (Graphics graphics = Graphics.FromImage((Image) bitmap))
      {
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        // The shift to the padded origin lets FindBitmap and TestCondition draw in control
        // coordinates into the small bitmap; bounds at X=100 with a 3-wide pen give num=5 and an
        // origin of 97.
        graphics.TranslateTransform((float) -(int) ((double) this.lastHandler.X - (double) num + 2.0), (float) -(int) ((double) this.lastHandler.Y - (double) num + 2.0));
        this.rootReason.FindBitmap(graphics, new Rectangle((int) ((double) this.lastHandler.X - (double) num + 2.0), (int) ((double) this.lastHandler.Y - (double) num + 2.0), num4, num5), true, null);
        // The preview is drawn only during moves; ChangeResource passes false, so only the
        // background is painted.
        if (firstCategory)
          this.TestCondition(graphics);
      }
      using (Graphics graphics = this.rootReason.CreateGraphics())
        graphics.DrawImageUnscaled((Image) bitmap, (int) ((double) this.lastHandler.X - (double) num + 2.0), (int) ((double) this.lastHandler.Y - (double) num + 2.0));
    }
    // Stores the current bounds, not the union, so the next redraw covers just this preview and
    // the new one.
    this.lastHandler.X = x1;
    this.lastHandler.Y = y1;
    this.lastHandler.Width = width;
    this.lastHandler.Height = height;
  }

  internal override void TestCondition(Graphics keywordsID)
  {
    if (!this.keywordsID)
      return;
    // With no pen no line is drawn, but edit markers still are.
    if (this.managerCache.ToggleDialog != null)
      keywordsID.DrawLine(this.managerCache.ToggleDialog, this.windowAvailable.X, this.windowAvailable.Y, this.firstCategory.X, this.firstCategory.Y);
    if (this.logCount == null)
      return;
    // In edit mode a marker from ExitTextFile(25) is drawn at each endpoint, rounded by adding 0.5
    // before truncating.
    PageList pageList = this.rootReason.ExitTextFile(25);
    pageList.ExitProject(keywordsID, (int) ((double) this.windowAvailable.X + 0.5), (int) ((double) this.windowAvailable.Y + 0.5), this.rootReason.CloseAssistant);
    pageList.ExitProject(keywordsID, (int) ((double) this.firstCategory.X + 0.5), (int) ((double) this.firstCategory.Y + 0.5), this.rootReason.CloseAssistant);
  }
}
}
