/*
 * Handles mouse and keyboard interaction for selecting, moving and resizing items on a page. It
 * keeps a set of selected items, one of which is an anchor (logCount) that shows resize handles. A
 * press (FindDialog) hit-tests and updates the selection, or starts an area selection through
 * activeLog. Pointer moves (CheckDeployment) either update the hover cursor and mode through
 * ClearDisk or, while the button is down, feed the pointer delta to LoadDeployment; the release
 * (ChangeResource) runs the same path with its final flag set and hands the recorded original
 * geometry to the host control. Each visual change is redrawn by rendering the affected area plus
 * an outline margin into an offscreen bitmap with rootReason.FindBitmap and copying it onto the
 * control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
  internal partial class BuilderSet : PcitureScope
  {
    /// <summary>
    /// Helper obtained from the anchor's NavigateStub on a press in OpenVector mode; later pointer
    /// events are forwarded to it, and it is dropped at release.
    /// </summary>
    private FileResolver propStoreInitialized;
    /// <summary>
    /// The selected items. While it is non-empty, the code expects logCount to be one of them,
    /// because ToggleMemory and the resize paths dereference logCount without a null check.
    /// </summary>
    private HashSet<SelectionType> dataMap;
    /// <summary>
    /// Area-selection tool used when a press hits no item; at release its rectangle is turned into
    /// a selection by BuildEmulator.
    /// </summary>
    private SymbolSerializer activeLog;
    /// <summary>
    /// Picks which TestConfig kind is excluded from hit-testing and area selection: Sqlquotes items
    /// when true, AssemblyEditor items when false.
    /// </summary>
    private bool handlerEnabled;
    /// <summary>
    /// Per-item original geometry for group operations; it is read after RemoveFile succeeds,
    /// consumed at release, and cleared and nulled by the alignment methods.
    /// </summary>
    private Dictionary<SelectionType, IconCollection> address;
    /// <summary>
    /// Same role as address for the size-setting methods, which read it after CheckContext
    /// succeeds.
    /// </summary>
    private Dictionary<SelectionType, IconCollection> captionCache;
    /// <summary>
    /// Original geometry of the anchor for a resize; ToggleXmlFile reads it, and ChangeResource
    /// passes it to OrderStub and then clears it.
    /// </summary>
    private IconCollection nodeHeader;
    /// <summary>
    /// Pointer position at the previous press or drag step; drag deltas are measured from it, so
    /// each step applies only the movement since the last one.
    /// </summary>
    private Point lineCache;
    /// <summary>
    /// True from a press on a page until the release, so that CheckDeployment and ChangeResource
    /// treat pointer events as a drag rather than a hover.
    /// </summary>
    private bool nextCancel;
    /// <summary>
    /// Current interaction mode. QuoteMRU means none, OpenNetwork moves the group, OpenVector
    /// forwards to propStoreInitialized, and the remaining values each resize one edge or corner of
    /// the anchor.
    /// </summary>
    private FunctionFactory colorHeader;
    /// <summary>
    /// Width and height of the anchor, captured at each press.
    /// </summary>
    private int idLength;
    private int dataInitialized;

    /// <summary>
    /// Starts with an empty selection, no recorded originals and mode QuoteMRU, so the first hover
    /// or press decides the mode.
    /// </summary>
    internal BuilderSet(FunctionEventArgs keywordsID, bool windowAvailable)
      : base(keywordsID)
    {
      this.dataMap = new HashSet<SelectionType>();
      this.address = (Dictionary<SelectionType, IconCollection>) null;
      this.captionCache = (Dictionary<SelectionType, IconCollection>) null;
      this.nodeHeader = (IconCollection) null;
      this.handlerEnabled = windowAvailable;
      // The third argument is a flag that comes from a QueueHelper lookup.
      this.activeLog = new SymbolSerializer(keywordsID, keywordsID.CloseAssistant, QueueHelper.SearchFile(55625) != 0);
      this.colorHeader = FunctionFactory.QuoteMRU;
      this.propStoreInitialized = (FileResolver) null;
    }

    /// <summary>
    /// Exposes the live selection set itself, not a copy; changing it from outside skips the
    /// highlight and repaint work done by Detach and ToggleMemory.
    /// </summary>
    internal HashSet<SelectionType> EnableSelection
    {
      get
      {
        return this.dataMap;
      }
    }

    /// <summary>
    /// Only the left button starts an interaction.
    /// </summary>
    internal override bool JoinTextFile(Point keywordsID, MouseButtons windowAvailable)
    {
      return windowAvailable == MouseButtons.Left;
    }

    /// <summary>
    /// Reports navigation keys as handled so the caller can act on them; Delete passes each
    /// selected item to ShowWindow but returns false.
    /// </summary>
    internal override bool QuoteAssembly(KeyEventArgs keywordsID)
    {
      bool flag = false;
      switch (keywordsID.KeyCode)
      {
        case Keys.PageUp:
        case Keys.PageDown:
        case Keys.End:
        case Keys.Home:
          flag = true;
          break;
        case Keys.Delete:
          this.InsertPath();
          break;
      }
      return flag;
    }

    /// <summary>
    /// Mouse press: updates the selection and arms a drag. The hover pass in CheckDeployment has
    /// usually already set colorHeader, and that mode decides which branch runs.
    /// </summary>
    internal override void FindDialog(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
    {
      // A middle-button press leaves the selection and drag state untouched.
      if (firstCategory == MouseButtons.Middle)
        return;
      // A press on a different page with no active mode clears the old page's selection first,
      // because ToggleMemory measures the selection against wrapperInitialized and so must run
      // before it is reassigned.
      if (this.wrapperInitialized != keywordsID && this.colorHeader == FunctionFactory.QuoteMRU)
        this.ToggleMemory();
      // With an active mode but no page under the pointer, the anchor's own page is used, so a
      // handle that sticks out past the page edge can still be grabbed.
      if (keywordsID == null && this.colorHeader > FunctionFactory.QuoteMRU)
        keywordsID = this.logCount.UnregisterTemplate;
      this.wrapperInitialized = keywordsID;
      if (keywordsID != null)
      {
        // Hit-testing runs only in no-mode or move mode; in a handle-resize mode neither block
        // runs and the press only arms the drag.
        if (this.colorHeader == FunctionFactory.QuoteMRU || this.colorHeader == FunctionFactory.OpenNetwork)
        {
          SelectionType selectionType = keywordsID.ClearDomain(windowAvailable.X, windowAvailable.Y);
          // Items of the excluded TestConfig kind (see handlerEnabled) are treated as if nothing
          // was hit.
          if (selectionType != null && (!this.handlerEnabled && selectionType.CheckPlugin.ExitTemplate.TestConfig == VectorToken.AssemblyEditor || this.handlerEnabled && selectionType.CheckPlugin.ExitTemplate.TestConfig == VectorToken.Sqlquotes))
            selectionType = (SelectionType) null;
          if (selectionType != null)
          {
            // A Ctrl press toggles the hit item's membership without clearing the rest of the
            // selection.
            if (System.Windows.Forms.Control.ModifierKeys.HasFlag((Enum) Keys.Control))
            {
              // Removing the item: it is unhighlighted, and the anchor moves to whichever item the
              // set enumerates first, which may differ from the previous anchor even when the
              // removed item was not the anchor.
              if (this.dataMap.Contains(selectionType))
              {
                bool flag = this.dataMap.Remove(selectionType);
                this.Detach(selectionType, false, false);
                this.logCount = (SelectionType) null;
                using (HashSet<SelectionType>.Enumerator enumerator = this.dataMap.GetEnumerator())
                {
                  if (enumerator.MoveNext())
                  {
                    SelectionType current = enumerator.Current;
                    this.logCount = current;
                    this.logCount.FindDatabase = true;
                    this.logCount.FormatControl = true;
                  }
                }
              }
              else
              {
                // Adding the item: the old anchor stays selected but loses its handles, and the
                // new item becomes the anchor with handles. Detach runs before Add so that it sees
                // the item as unselected and calls PublishMethod.
                if (this.logCount != null)
                  this.Detach(this.logCount, true, false);
                this.Detach(selectionType, true, true);
                bool flag = this.dataMap.Add(selectionType);
                this.logCount = selectionType;
              }
            }
            else if (!this.dataMap.Contains(selectionType))
            {
              // A plain press on an unselected item replaces the selection with that item; a plain
              // press on an already selected item leaves the group intact so that it can be
              // dragged together.
              this.ToggleMemory();
              this.Detach(selectionType, true, true);
              this.dataMap.Add(selectionType);
              this.logCount = selectionType;
            }
            // When the pointer is on the anchor, ClearDisk decides whether the drag moves it or
            // grabs one of its handles.
            if (this.logCount == selectionType)
              this.ClearDisk(windowAvailable.X, windowAvailable.Y);
          }
          else
          {
            // A press on empty page area clears the selection and starts an area selection.
            this.ToggleMemory();
            this.activeLog.FindDialog(this.wrapperInitialized, windowAvailable, firstCategory);
          }
        }
        // The helper is created only once per drag and is reset to null in ChangeResource.
        if (this.colorHeader == FunctionFactory.OpenVector)
        {
          if (this.propStoreInitialized == null)
            this.propStoreInitialized = this.logCount.NavigateStub((object) windowAvailable);
          this.propStoreInitialized.FindDialog(this.wrapperInitialized, windowAvailable, firstCategory);
        }
        // Armed only when the press landed on a page; a press off any page with no mode leaves
        // CheckDeployment in hover handling.
        this.nextCancel = true;
      }
      if (this.logCount != null)
      {
        // Anchor width and height at the press.
        this.idLength = this.logCount.ClearDisk;
        this.dataInitialized = this.logCount.RemoveFile;
      }
      // Sets the baseline for the first drag delta.
      this.lineCache = windowAvailable;
    }

    /// <summary>
    /// Mouse move: while a drag is armed it applies the movement, otherwise it updates the hover
    /// mode and cursor.
    /// </summary>
    internal override void CheckDeployment(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
    {
      if (this.nextCancel && this.wrapperInitialized != null)
      {
        // A move event with no change in position is ignored, so LoadDeployment never receives a
        // zero delta before the release.
        if (this.lineCache.Equals((object) windowAvailable))
          return;
        // With a selection, the step is applied as a live preview (final flag false); with no
        // selection, the area-selection tool tracks the pointer.
        if (this.dataMap.Count > 0)
          this.LoadDeployment(windowAvailable, false);
        else
          this.activeLog.CheckDeployment(this.wrapperInitialized, windowAvailable, firstCategory);
        // Advancing the baseline makes the next delta relative to this step; for example, moves to
        // (105,100) and then (108,100) from a press at (100,100) give deltas of 5 and then 3.
        this.lineCache = windowAvailable;
      }
      else
      {
        // Hover: only selected items are hit-tested, via SelectFile.
        SelectionType selectionType = this.SelectFile(windowAvailable.X, windowAvailable.Y);
        if (selectionType != null)
        {
          // Hovering over a selected item that is not the anchor always means a group move,
          // because only the anchor shows handles.
          if (selectionType != this.logCount)
          {
            this.rootReason.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.colorHeader = FunctionFactory.OpenNetwork;
          }
          else
          {
            // On the anchor, ClearDisk chooses between move and a handle mode.
            this.ClearDisk(windowAvailable.X, windowAvailable.Y);
          }
        }
        else
        {
          // Away from every selected item, ClearDisk can still report one of the anchor's handles;
          // otherwise the cursor is reset. colorHeader is then QuoteMRU again.
          if (!this.ClearDisk(windowAvailable.X, windowAvailable.Y))
            this.rootReason.Cursor = System.Windows.Forms.Cursors.Default;
        }
      }
    }

    /// <summary>
    /// Mouse release: runs the final step of the drag and reports the change to the host control
    /// through the recorded originals.
    /// </summary>
    internal override void ChangeResource(MenuItemEventArgs keywordsID, Point windowAvailable, MouseButtons firstCategory)
    {
      if (this.nextCancel && this.wrapperInitialized != null)
      {
        if (this.dataMap.Count > 0)
        {
          // Final step with the flag set, which also lets the move, resize and forward paths run
          // their completion work.
          this.LoadDeployment(windowAvailable, true);
          // After a move, or in any mode ordered after OpenVector, InsertPath is called on the
          // anchor for each index below its OpenStream count.
          if (this.colorHeader == FunctionFactory.OpenNetwork || this.colorHeader > FunctionFactory.OpenVector)
          {
            for (int index = 0; index < this.logCount.OpenStream; ++index)
              this.logCount.InsertPath(index);
          }
          // For each moved item, builds a Dialog from the item, the pointer position mapped
          // through the page's DeployEditor, its original geometry and its current ClearDisk
          // geometry, and hands it to HideClient.
          if (this.address != null)
          {
            foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
            {
              FileLayout deployEditor = this.wrapperInitialized.FindDialog.DeployEditor;
              PartitionCollection partitionCollection1 = this.wrapperInitialized.TestNetwork(this.lineCache.X, this.lineCache.Y);
              PartitionCollection partitionCollection2 = deployEditor.FormatControl(partitionCollection1);
              Dialog dialog = new Dialog(keyValuePair.Key.CheckPlugin, this.lineCache, partitionCollection1, partitionCollection2, keyValuePair.Value, keyValuePair.Key.CheckPlugin.ExitTemplate.ClearDisk);
              this.rootReason.HideClient(dialog);
              // Clears the per-item bool array that RemoveFile-based operations cast and read.
              keyValuePair.Key.CloseAssistant = (object) null;
            }
            this.address.Clear();
            this.address = (Dictionary<SelectionType, IconCollection>) null;
          }
          // A resize leaves the anchor's original geometry in nodeHeader; it is paired with the
          // current geometry for OrderStub and then cleared so that it is not reported twice.
          if (this.nodeHeader != null)
          {
            DatabaseAttribute databaseAttribute = new DatabaseAttribute(this.logCount.CheckPlugin, this.nodeHeader, this.logCount.CheckPlugin.ExitTemplate.ClearDisk);
            this.rootReason.OrderStub(databaseAttribute);
            this.nodeHeader = (IconCollection) null;
          }
        }
        else
        {
          // Ends the area selection and selects what lies inside the returned rectangle.
          this.activeLog.ChangeResource(this.wrapperInitialized, windowAvailable, firstCategory);
          Rectangle rectangle = this.activeLog.ExitMenuItem();
          this.BuildEmulator(rectangle);
        }
        this.propStoreInitialized = (FileResolver) null;
      }
      // Reset even when no drag was armed, so a stray release leaves the hover state clean.
      this.nextCancel = false;
    }

    /// <summary>
    /// Nothing is drawn here; all drawing happens through the offscreen-bitmap blits below.
    /// </summary>
    internal override void TestCondition(Graphics keywordsID)
    {
    }

    /// <summary>
    /// Turns the pointer movement since lineCache into the action for the current mode. The bool
    /// argument marks the final step at release.
    /// </summary>
    private void LoadDeployment(Point keywordsID, bool windowAvailable)
    {
      int num1 = keywordsID.X - this.lineCache.X;
      int num2 = keywordsID.Y - this.lineCache.Y;
      // A zero delta is skipped during the drag, but the final step always runs so that completion
      // work happens even if the pointer did not move.
      if (num1 == 0 && num2 == 0 && !windowAvailable)
        return;
      FunctionFactory functionFactory = this.colorHeader;
      // Edge modes pass a zero for the axis they do not move. ReplaceActivity moves the left edge,
      // MoveNetwork the top, CheckPlugin the right and Sqlquotes the bottom; ClearDisk,
      // UnregisterActivity, AssemblyEditor and ToggleCondition move the top-left, top-right,
      // bottom-right and bottom-left corners.
      switch (functionFactory)
      {
        case FunctionFactory.OpenNetwork:
          this.ResolvePackage(num1, num2, windowAvailable);
          break;
        // The forwarding mode receives the absolute pointer position rather than a delta.
        case FunctionFactory.OpenVector:
          this.ReplaceFile(keywordsID.X, keywordsID.Y, windowAvailable);
          break;
        case FunctionFactory.ReplaceActivity:
          this.FreeBitmap(num1, 0, windowAvailable);
          break;
        case FunctionFactory.ClearDisk:
          this.FreeBitmap(num1, num2, windowAvailable);
          break;
        case FunctionFactory.MoveNetwork:
          this.FreeBitmap(0, num2, windowAvailable);
          break;
        case FunctionFactory.UnregisterActivity:
          this.FindDatabase(num1, num2, windowAvailable);
          break;
        case FunctionFactory.CheckPlugin:
          this.FormatControl(num1, 0, windowAvailable);
          break;
        case FunctionFactory.AssemblyEditor:
          this.FormatControl(num1, num2, windowAvailable);
          break;
        case FunctionFactory.Sqlquotes:
          this.FormatControl(0, num2, windowAvailable);
          break;
        case FunctionFactory.ToggleCondition:
          this.CloseAssistant(num1, num2, windowAvailable);
          break;
      }
    }

    /// <summary>
    /// Clears the whole selection: it drops highlight flags and handles, unregisters each item from
    /// the host, and repaints the area the items covered.
    /// </summary>
    private void ToggleMemory()
    {
      // An empty selection needs no repaint, and returning early also avoids dereferencing a
      // possibly null anchor below.
      if (this.dataMap.Count <= 0)
        return;
      using (HashSet<SelectionType>.Enumerator enumerator = this.dataMap.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          SelectionType current = enumerator.Current;
          current.FindDatabase = false;
          current.FormatControl = false;
          this.rootReason.UnregisterMenu(current.CheckPlugin);
        }
      }
      // The union of the selected items is taken before the set is cleared so that the repaint
      // covers every item that was highlighted.
      Rectangle rectangle1 = this.wrapperInitialized.QuoteCondition(this.dataMap);
      // Margin in pixels around the repainted area, truncated to an int: the BuildDevice value,
      // plus the ToggleDialog width when one exists. For example, 4 plus 2.5 gives 6.
      int num1 = this.rootReason.ExitTextFile(1).BuildDevice;
      if (this.rootReason.CloseAssistant.ToggleDialog != null)
        num1 = (int) ((double) this.rootReason.CloseAssistant.ToggleDialog.Width + (double) num1);
      // The bitmap is the union grown by the margin on every side; for a 100×50 union and margin 6
      // it is 112×62.
      using (Bitmap bitmap = new Bitmap(rectangle1.Width + 2 * num1, rectangle1.Height + 2 * num1, System.Drawing.Imaging.PixelFormat.Format32bppPArgb))
      {
        int num2 = this.wrapperInitialized.BuildEmulator + rectangle1.Left;
        int num3 = this.wrapperInitialized.SelectFile + rectangle1.Top;
        using (Graphics graphics = Graphics.FromImage((System.Drawing.Image) bitmap))
        {
          // Shifts drawing so that the grown area's top-left lands at the bitmap origin; with the
          // page at x 10, union left 20 and margin 6, the shift is -24, so control x 24 maps to
          // bitmap x 0.
          graphics.TranslateTransform((float) (-num2 + num1), (float) (-num3 + num1));
          this.rootReason.FindBitmap(graphics, new Rectangle(num2 - num1, num3 - num1, rectangle1.Width + 2 * num1, rectangle1.Height + 2 * num1), false, (SelectionType) null);
        }
        // Copies the bitmap back at the same control position, so the visible area is replaced in
        // one draw.
        using (System.Drawing.Graphics graphics = this.rootReason.CreateGraphics())
          graphics.DrawImageUnscaled((System.Drawing.Image) bitmap, num2 - num1, num3 - num1);
      }
      // The anchor's handles are turned off before it is released, because the loop above cleared
      // only the items still in the set.
      this.dataMap.Clear();
      this.logCount.FormatControl = false;
      this.logCount = (SelectionType) null;
    }

    /// <summary>
    /// Sets an item's highlight flag (second argument) and handle flag (third argument), registers
    /// or unregisters it with the host, and repaints its bounds. It does not change dataMap;
    /// callers add or remove the item themselves.
    /// </summary>
    private void Detach(SelectionType keywordsID, bool windowAvailable, bool firstCategory)
    {
      // PublishMethod is called only for an item not yet in the set, so re-highlighting an already
      // selected item does not register it twice.
      if (windowAvailable)
      {
        if (!this.dataMap.Contains(keywordsID))
          this.rootReason.PublishMethod(keywordsID.CheckPlugin);
      }
      else
        this.rootReason.UnregisterMenu(keywordsID.CheckPlugin);
      keywordsID.FindDatabase = windowAvailable;
      keywordsID.FormatControl = firstCategory;
      // Same margin rule as ToggleMemory, applied to the bounds of this one item.
      int num1 = this.rootReason.ExitTextFile(1).BuildDevice;
      if (this.rootReason.CloseAssistant.ToggleDialog != null)
        num1 = (int) ((double) this.rootReason.CloseAssistant.ToggleDialog.Width + (double) num1);
      using (Bitmap bitmap = new Bitmap(keywordsID.ClearDisk + 2 * num1, keywordsID.RemoveFile + 2 * num1, System.Drawing.Imaging.PixelFormat.Format32bppPArgb))
      {
        // Control position of the item: its page offset plus its offset within the page.
        int num2 = keywordsID.UnregisterTemplate.BuildEmulator + keywordsID.BuildEmulator;
        int num3 = keywordsID.UnregisterTemplate.SelectFile + keywordsID.SelectFile;
        using (Graphics graphics = Graphics.FromImage((System.Drawing.Image) bitmap))
        {
          graphics.TranslateTransform((float) (-num2 + num1), (float) (-num3 + num1));
          this.rootReason.FindBitmap(graphics, new Rectangle(num2 - num1, num3 - num1, keywordsID.ClearDisk + 2 * num1, keywordsID.RemoveFile + 2 * num1), false, (SelectionType) null);
        }
        using (System.Drawing.Graphics graphics = this.rootReason.CreateGraphics())
          graphics.DrawImageUnscaled((System.Drawing.Image) bitmap, num2 - num1, num3 - num1);
      }
    }

    /// <summary>
    /// Selects every eligible item that the area-selection rectangle returns and repaints their
    /// union with highlighting on.
    /// </summary>
    private void BuildEmulator(Rectangle keywordsID)
    {
      List<SelectionType> selectionTypeList = this.wrapperInitialized.PublishSolution(keywordsID);
      // Filtering runs backwards so that RemoveAt does not shift the indices still to be visited.
      int index1 = selectionTypeList.Count - 1;
      while (index1 >= 0)
      {
        if (this.handlerEnabled && selectionTypeList[index1].CheckPlugin.ExitTemplate.TestConfig == VectorToken.Sqlquotes)
          selectionTypeList.RemoveAt(index1);
        else if (!this.handlerEnabled && selectionTypeList[index1].CheckPlugin.ExitTemplate.TestConfig == VectorToken.AssemblyEditor)
          selectionTypeList.RemoveAt(index1);
        --index1;
      }
      // If nothing is left after filtering, the selection stays empty and nothing is repainted.
      if (selectionTypeList.Count <= 0)
        return;
      // The first remaining item becomes the anchor and the only one with handles.
      this.logCount = selectionTypeList[0];
      selectionTypeList[0].FormatControl = true;
      for (int index2 = 0; index2 < selectionTypeList.Count; ++index2)
      {
        selectionTypeList[index2].FindDatabase = true;
        this.dataMap.Add(selectionTypeList[index2]);
        this.rootReason.PublishMethod(selectionTypeList[index2].CheckPlugin);
      }
      Rectangle rectangle1 = this.wrapperInitialized.QuoteCondition(selectionTypeList);
      int num1 = this.rootReason.ExitTextFile(1).BuildDevice;
      if (this.rootReason.CloseAssistant.ToggleDialog != null)
        num1 = (int) ((double) this.rootReason.CloseAssistant.ToggleDialog.Width + (double) num1);
      using (Bitmap bitmap = new Bitmap(rectangle1.Width + 2 * num1, rectangle1.Height + 2 * num1, System.Drawing.Imaging.PixelFormat.Format32bppPArgb))
      {
        int num2 = this.wrapperInitialized.BuildEmulator + rectangle1.Left;
        int num3 = this.wrapperInitialized.SelectFile + rectangle1.Top;
        using (Graphics graphics = Graphics.FromImage((System.Drawing.Image) bitmap))
        {
          graphics.TranslateTransform((float) (-num2 + num1), (float) (-num3 + num1));
          // The third FindBitmap argument is true here, unlike the clearing repaint in
          // ToggleMemory.
          this.rootReason.FindBitmap(graphics, new Rectangle(num2 - num1, num3 - num1, rectangle1.Width + 2 * num1, rectangle1.Height + 2 * num1), true, (SelectionType) null);
        }
        using (System.Drawing.Graphics graphics = this.rootReason.CreateGraphics())
          graphics.DrawImageUnscaled((System.Drawing.Image) bitmap, num2 - num1, num3 - num1);
      }
    }

    /// <summary>
    /// Returns the first selected item whose JoinEmulator accepts the point. HashSet order is
    /// unspecified, so when selected items overlap, any of them may be returned.
    /// </summary>
    private SelectionType SelectFile(int keywordsID, int windowAvailable)
    {
      using (HashSet<SelectionType>.Enumerator enumerator = this.dataMap.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          SelectionType current = enumerator.Current;
          if (current.JoinEmulator(keywordsID, windowAvailable))
            return current;
        }
      }
      return (SelectionType) null;
    }

    /// <summary>
    /// Sets colorHeader and the cursor from what part of the anchor lies under the point, and
    /// returns whether any mode applies.
    /// </summary>
    private bool ClearDisk(int keywordsID, int windowAvailable)
    {
      if (this.logCount == null)
        return false;
      // No hit means no mode, so a later press starts hit-testing from scratch.
      FunctionFactory XmlFile = FunctionFactory.QuoteMRU;
      if (this.logCount.JoinEmulator(keywordsID, windowAvailable))
        XmlFile = FunctionFactory.OpenNetwork;
      // A handle, as reported by EditMenu for the anchor's rectangle, takes priority over a body
      // hit; EditMenu is consulted only when handles are shown.
      if (this.logCount.FormatControl)
      {
        FunctionFactory functionFactory = this.logCount.EditMenu(keywordsID, windowAvailable, new Rectangle(this.logCount.ReplaceFile, this.logCount.FreeBitmap, this.logCount.ClearDisk, this.logCount.RemoveFile));
        if (functionFactory > FunctionFactory.QuoteMRU)
          XmlFile = functionFactory;
      }
      // The mode is stored even when it is QuoteMRU, which cancels a mode left over from an
      // earlier hover.
      this.colorHeader = XmlFile;
      switch (XmlFile)
      {
        case FunctionFactory.OpenNetwork:
          this.rootReason.Cursor = System.Windows.Forms.Cursors.SizeAll;
          break;
        case FunctionFactory.OpenVector:
          this.rootReason.Cursor = System.Windows.Forms.Cursors.Arrow;
          break;
        case FunctionFactory.MoveNetwork:
        case FunctionFactory.Sqlquotes:
          this.rootReason.Cursor = System.Windows.Forms.Cursors.SizeNS;
          break;
        case FunctionFactory.ReplaceActivity:
        case FunctionFactory.CheckPlugin:
          this.rootReason.Cursor = System.Windows.Forms.Cursors.SizeWE;
          break;
        case FunctionFactory.ClearDisk:
        case FunctionFactory.AssemblyEditor:
          this.rootReason.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
          break;
        case FunctionFactory.UnregisterActivity:
        case FunctionFactory.ToggleCondition:
          this.rootReason.Cursor = System.Windows.Forms.Cursors.SizeNESW;
          break;
      }
      // The cursor is left as it is for QuoteMRU; callers reset it when they need to.
      return XmlFile > FunctionFactory.QuoteMRU;
    }

    /// <summary>
    /// Adds a delta to a left coordinate and, when rootReason.CloseDisk is set, keeps it at or
    /// right of the page's left edge; with the edge at 10, 15 plus -8 becomes 10.
    /// </summary>
    private int BatchBuildPciture(int keywordsID, int windowAvailable)
    {
      keywordsID += windowAvailable;
      if (this.rootReason.CloseDisk && keywordsID < this.wrapperInitialized.BuildEmulator)
        keywordsID = this.wrapperInitialized.BuildEmulator;
      return keywordsID;
    }

    /// <summary>
    /// Same as BatchBuildPciture for a right coordinate, kept at or left of the page's right edge
    /// (BuildEmulator plus ClearDisk).
    /// </summary>
    private int ProcessActivity(int keywordsID, int windowAvailable)
    {
      keywordsID += windowAvailable;
      if (this.rootReason.CloseDisk && keywordsID > this.wrapperInitialized.BuildEmulator + this.wrapperInitialized.ClearDisk)
        keywordsID = this.wrapperInitialized.BuildEmulator + this.wrapperInitialized.ClearDisk;
      return keywordsID;
    }

    /// <summary>
    /// Same clamp for a top coordinate against the page's top edge.
    /// </summary>
    private int UnregisterTemplate(int keywordsID, int windowAvailable)
    {
      keywordsID += windowAvailable;
      if (this.rootReason.CloseDisk && keywordsID < this.wrapperInitialized.SelectFile)
        keywordsID = this.wrapperInitialized.SelectFile;
      return keywordsID;
    }

    /// <summary>
    /// Same clamp for a bottom coordinate against the page's bottom edge (SelectFile plus
    /// RemoveFile).
    /// </summary>
    private int CheckPlugin(int keywordsID, int windowAvailable)
    {
      keywordsID += windowAvailable;
      if (this.rootReason.CloseDisk && keywordsID > this.wrapperInitialized.SelectFile + this.wrapperInitialized.RemoveFile)
        keywordsID = this.wrapperInitialized.SelectFile + this.wrapperInitialized.RemoveFile;
      return keywordsID;
    }

    /// <summary>
    /// Moves the items recorded in address by the given delta, keeping their union inside the page
    /// when clamping is on, and rewrites each item's stored rectangle. At the final step it submits
    /// an undo-style Toolbox entry through ReplaceGroup.
    /// </summary>
    private void ResolvePackage(int keywordsID, int windowAvailable, bool firstCategory)
    {
      // During the drag, each step calls RemoveFile first and stops if it fails; the final step
      // skips RemoveFile and relies on address from earlier steps.
      if (!firstCategory && !this.RemoveFile())
        return;
      if (this.address != null)
      {
        // Union of the moving items in page coordinates; its old left and top are kept to measure
        // the clamped shift.
        Rectangle rectangle1 = this.wrapperInitialized.QuoteCondition(this.address.Keys);
        int left = rectangle1.Left;
        int top = rectangle1.Top;
        int num1 = this.wrapperInitialized.BuildEmulator + rectangle1.Left;
        int num2 = this.wrapperInitialized.SelectFile + rectangle1.Top;
        int num3 = num1 + rectangle1.Width;
        int num4 = num2 + rectangle1.Height;
        // Only the leading edge on each axis is advanced and clamped, and the union's position is
        // derived from it. The other edge keeps its old value, so num1..num4 end up spanning both
        // the old and the new position for the repaint.
        if (keywordsID < 0)
        {
          num1 = this.BatchBuildPciture(num1, keywordsID);
          rectangle1.X = num1 - this.wrapperInitialized.BuildEmulator;
        }
        if (keywordsID > 0)
        {
          num3 = this.ProcessActivity(num3, keywordsID);
          rectangle1.X = num3 - rectangle1.Width - this.wrapperInitialized.BuildEmulator;
        }
        if (windowAvailable < 0)
        {
          num2 = this.UnregisterTemplate(num2, windowAvailable);
          rectangle1.Y = num2 - this.wrapperInitialized.SelectFile;
        }
        if (windowAvailable > 0)
        {
          num4 = this.CheckPlugin(num4, windowAvailable);
          rectangle1.Y = num4 - rectangle1.Height - this.wrapperInitialized.SelectFile;
        }
        // No per-item update happens when clamping cancels the whole shift.
        if (left != rectangle1.Left || top != rectangle1.Top)
        {
          foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
          {
            SelectionType key = keyValuePair.Key;
            // The first flag enables horizontal movement for this item and the second enables
            // vertical movement; the object must be a bool array of at least two elements.
            bool[] closeAssistant = (bool[]) key.CloseAssistant;
            if (closeAssistant[0])
              key.BuildEmulator = key.BuildEmulator + (rectangle1.Left - left);
            if (closeAssistant[1])
              key.SelectFile = key.SelectFile + (rectangle1.Top - top);
            IconCollection clearDisk = keyValuePair.Key.CheckPlugin.ExitTemplate.ClearDisk;
            // The item's new rectangle is converted through the page's IncreaseDomain and its
            // template's ViewToolbox, and the four resulting numbers are stored in the CopyMenu
            // dictionary under the AspectSettings key.
            Rectangle area = new Rectangle(key.ReplaceFile, key.FreeBitmap, key.ClearDisk, key.RemoveFile);
            IconCollection iconCollection1 = this.wrapperInitialized.IncreaseDomain(area);
            DomainDesigner domainDesigner = keyValuePair.Key.CheckPlugin.ExitTemplate.ViewToolbox.SplitBookmark(iconCollection1);
            PdfDictionary copyMenu = keyValuePair.Key.CheckPlugin.ExitTemplate.CopyMenu;
            GroupEditor versionInitialized = AspectSettings.versionInitialized;
            double[] numArray = new double[4];
            int index1 = 0;
            double searchFile = domainDesigner.SearchFile;
            numArray[index1] = searchFile;
            int index2 = 1;
            double rebuildToolbar = domainDesigner.RebuildToolbar;
            numArray[index2] = rebuildToolbar;
            int index3 = 2;
            double toggleAssistant = domainDesigner.ToggleAssistant;
            numArray[index3] = toggleAssistant;
            int index4 = 3;
            double buildFile = domainDesigner.BuildFile;
            numArray[index4] = buildFile;
            PdfArray referenceType = new PdfArray(numArray);
            copyMenu[versionInitialized] = (PdfObject) referenceType;
            keyValuePair.Key.CheckPlugin.UncheckTextFile(clearDisk, iconCollection1);
          }
        }
        // Repaints the span from the old to the new position; for example, a union at x 100..200
        // moved by -30 repaints 70..200.
        this.LoadGroup(num1, num2, num3, num4, false);
        if (firstCategory)
        {
          Dictionary<BookmarkToken, int> stringIntDict = new Dictionary<BookmarkToken, int>();
          Dictionary<BookmarkToken, IconCollection> stringPointDict = new Dictionary<BookmarkToken, IconCollection>();
          foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
          {
            // Dictionary.Add throws on a duplicate key, so every moving entry needs its own
            // CheckPlugin.
            int index = this.wrapperInitialized.FindDialog.LoadOutline.IndexOf(keyValuePair.Key.CheckPlugin);
            stringIntDict.Add(keyValuePair.Key.CheckPlugin, index);
            stringPointDict.Add(keyValuePair.Key.CheckPlugin, keyValuePair.Value);
          }
          // The Toolbox carries each item's index in the page's LoadOutline, its original
          // geometry, and the page's own index in its parent list.
          Toolbox toolbox = new Toolbox(PackageSite.OpenVector, stringIntDict, this.wrapperInitialized.FindDialog, this.wrapperInitialized.FindDialog.BuildFile.OpenNetwork.IndexOf(this.wrapperInitialized.FindDialog))
          {
            DeleteDomain = stringPointDict
          };
          this.rootReason.ReplaceGroup.DisableOutline(toolbox, this.rootReason);
        }
      }
    }

    /// <summary>
    /// OpenVector mode: forwards each step to the helper as a buttonless move, and at the final
    /// step as a left-button release followed by ToggleXmlFile.
    /// </summary>
    private void ReplaceFile(int keywordsID, int windowAvailable, bool firstCategory)
    {
      // BatchBuildEditor is called first on every step, and the step is abandoned when it returns
      // false.
      if (!this.BatchBuildEditor())
        return;
      this.propStoreInitialized.CheckDeployment(this.wrapperInitialized, new Point(keywordsID, windowAvailable), MouseButtons.None);
      if (!firstCategory)
        return;
      this.propStoreInitialized.ChangeResource(this.wrapperInitialized, new Point(keywordsID, windowAvailable), MouseButtons.Left);
      this.ToggleXmlFile();
    }

    /// <summary>
    /// Resizes the anchor by dragging its top-left corner, or only its left or top edge when the
    /// other delta is zero.
    /// </summary>
    private void FreeBitmap(int keywordsID, int windowAvailable, bool firstCategory)
    {
      if (!this.BatchBuildEditor())
        return;
      // Aspect lock: for this corner both deltas must share a sign.
      this.SplitBookmark(ref keywordsID, ref windowAvailable, true);
      int buildEmulator1 = this.wrapperInitialized.BuildEmulator;
      int selectFile1 = this.wrapperInitialized.SelectFile;
      // Absolute edges of the anchor: left, top, right and bottom.
      int num1 = buildEmulator1 + this.logCount.BuildEmulator;
      int num2 = selectFile1 + this.logCount.SelectFile;
      int num3 = num1 + this.logCount.ClearDisk;
      int num4 = num2 + this.logCount.RemoveFile;
      int num5 = num1;
      int num6 = num2;
      bool[] closeAssistant = (bool[]) this.logCount.CloseAssistant;
      // The left edge moves only when the item allows horizontal change, is clamped to the page,
      // and never passes the right edge, so the width can shrink to zero but not below.
      if (closeAssistant[0])
      {
        num1 = this.BatchBuildPciture(num1, keywordsID);
        // Example: left 100 and right 160 with a delta of +80 gives 180, which is capped to 160.
        if (num1 > num3)
          num1 = num3;
      }
      if (closeAssistant[1])
      {
        num2 = this.UnregisterTemplate(num2, windowAvailable);
        if (num2 > num4)
          num2 = num4;
      }
      // The rectangle is rewritten only when an edge actually moved.
      if (num1 != num5 || num2 != num6)
      {
        this.DisableEmulator(this.logCount, num1, num2, num3, num4);
        this.logCount.SplitBookmark(false);
        // Repaints from the smaller of the old and new left and top to the fixed right and bottom,
        // covering both the old and the new extent.
        this.LoadGroup(num1 > num5 ? num5 : num1, num2 > num6 ? num6 : num2, num3, num4, true);
      }
      if (!firstCategory)
        return;
      this.ToggleXmlFile();
    }

    /// <summary>
    /// Resizes the anchor by its top-right corner: the right edge (kept at or right of the left
    /// edge) and the top edge (kept at or above the bottom edge).
    /// </summary>
    private void FindDatabase(int keywordsID, int windowAvailable, bool firstCategory)
    {
      if (!this.BatchBuildEditor())
        return;
      // Aspect lock: for this corner the deltas must have opposite signs.
      this.SplitBookmark(ref keywordsID, ref windowAvailable, false);
      int buildEmulator1 = this.wrapperInitialized.BuildEmulator;
      int selectFile1 = this.wrapperInitialized.SelectFile;
      int num1 = buildEmulator1 + this.logCount.BuildEmulator;
      int num2 = selectFile1 + this.logCount.SelectFile;
      int num3 = num1 + this.logCount.ClearDisk;
      int num4 = num2 + this.logCount.RemoveFile;
      int num5 = num3;
      int num6 = num2;
      bool[] closeAssistant = (bool[]) this.logCount.CloseAssistant;
      if (closeAssistant[0])
      {
        num3 = this.ProcessActivity(num3, keywordsID);
        if (num3 < num1)
          num3 = num1;
      }
      if (closeAssistant[1])
      {
        num2 = this.UnregisterTemplate(num2, windowAvailable);
        if (num2 > num4)
          num2 = num4;
      }
      if (num3 != num5 || num2 != num6)
      {
        this.DisableEmulator(this.logCount, num1, num2, num3, num4);
        this.logCount.SplitBookmark(false);
        // Repaints from the higher top and the wider right edge, whether old or new, so that both
        // extents are covered.
        this.LoadGroup(num1, num2 > num6 ? num6 : num2, num3 < num5 ? num5 : num3, num4, true);
      }
      if (!firstCategory)
        return;
      this.ToggleXmlFile();
    }

    /// <summary>
    /// Resizes the anchor by its bottom-right corner: the right and bottom edges move, each kept
    /// from passing the opposite edge.
    /// </summary>
    private void FormatControl(int keywordsID, int windowAvailable, bool firstCategory)
    {
      if (!this.BatchBuildEditor())
        return;
      // Aspect lock: for this corner both deltas must share a sign.
      this.SplitBookmark(ref keywordsID, ref windowAvailable, true);
      int buildEmulator1 = this.wrapperInitialized.BuildEmulator;
      int selectFile1 = this.wrapperInitialized.SelectFile;
      int num1 = buildEmulator1 + this.logCount.BuildEmulator;
      int num2 = selectFile1 + this.logCount.SelectFile;
      int num3 = num1 + this.logCount.ClearDisk;
      int num4 = num2 + this.logCount.RemoveFile;
      int num5 = num3;
      int num6 = num4;
      bool[] closeAssistant = (bool[]) this.logCount.CloseAssistant;
      if (closeAssistant[0])
      {
        num3 = this.ProcessActivity(num3, keywordsID);
        if (num3 < num1)
          num3 = num1;
      }
      if (closeAssistant[1])
      {
        num4 = this.CheckPlugin(num4, windowAvailable);
        if (num4 < num2)
          num4 = num2;
      }
      if (num3 != num5 || num4 != num6)
      {
        this.DisableEmulator(this.logCount, num1, num2, num3, num4);
        this.logCount.SplitBookmark(false);
        // Repaint covers the larger of the old and new right and bottom.
        this.LoadGroup(num1, num2, num3 < num5 ? num5 : num3, num4 < num6 ? num6 : num4, true);
      }
      if (!firstCategory)
        return;
      this.ToggleXmlFile();
    }

    /// <summary>
    /// Resizes the anchor by its bottom-left corner: the left edge (kept at or left of the right
    /// edge) and the bottom edge (kept at or below the top edge).
    /// </summary>
    private void CloseAssistant(int keywordsID, int windowAvailable, bool firstCategory)
    {
      if (!this.BatchBuildEditor())
        return;
      // Aspect lock: for this corner the deltas must have opposite signs.
      this.SplitBookmark(ref keywordsID, ref windowAvailable, false);
      int buildEmulator1 = this.wrapperInitialized.BuildEmulator;
      int selectFile1 = this.wrapperInitialized.SelectFile;
      int num1 = buildEmulator1 + this.logCount.BuildEmulator;
      int num2 = selectFile1 + this.logCount.SelectFile;
      int num3 = num1 + this.logCount.ClearDisk;
      int num4 = num2 + this.logCount.RemoveFile;
      int num5 = num1;
      int num6 = num4;
      bool[] closeAssistant = (bool[]) this.logCount.CloseAssistant;
      if (closeAssistant[0])
      {
        num1 = this.BatchBuildPciture(num1, keywordsID);
        if (num1 > num3)
          num1 = num3;
      }
      if (closeAssistant[1])
      {
        num4 = this.CheckPlugin(num4, windowAvailable);
        if (num4 < num2)
          num4 = num2;
      }
      if (num1 != num5 || num4 != num6)
      {
        this.DisableEmulator(this.logCount, num1, num2, num3, num4);
        this.logCount.SplitBookmark(false);
        // Repaint covers the leftmost left edge and the lowest bottom edge, whether old or new.
        this.LoadGroup(num1 > num5 ? num5 : num1, num2, num3, num4 < num6 ? num6 : num4, true);
      }
      if (!firstCategory)
        return;
      this.ToggleXmlFile();
    }

    /// <summary>
    /// Applies the anchor's aspect ratio to a resize delta when its plugin requests it; the bool
    /// argument says whether the corner needs same-sign deltas.
    /// </summary>
    private void SplitBookmark(ref int keywordsID, ref int windowAvailable, bool firstCategory)
    {
      // With the lock off, the deltas pass through unchanged.
      if (!this.logCount.CheckPlugin.FindDialog)
        return;
      double chipRate = this.logCount.ResolvePackage;
      int num1 = System.Math.Sign(keywordsID);
      int num2 = System.Math.Sign(windowAvailable);
      int num3 = System.Math.Abs(keywordsID);
      int num4 = System.Math.Abs(windowAvailable);
      // Both deltas are zeroed first, so under the lock an edge-only drag (one delta zero) or a
      // drag in the wrong diagonal produces no resize at all.
      keywordsID = windowAvailable = 0;
      bool flag = firstCategory ? num1 == num2 : num1 != num2;
      if (num3 == 0 || num4 == 0 || !flag)
        return;
      // The larger magnitude drives the smaller, rounded to the nearest int. With ratio 2, deltas
      // (10, 3) become (10, 5); deltas (4, 6) use the other branch and become (12, 6), and equal
      // magnitudes also use that branch.
      if (num3 > num4)
        num4 = (int) ((double) num3 / chipRate + 0.5);
      else
        num3 = (int) ((double) num4 * chipRate + 0.5);
      keywordsID = num1 * num3;
      windowAvailable = num2 * num4;
    }

    /// <summary>
    /// Submits an undo-style Toolbox entry for a resize of the anchor, pairing its index on the
    /// page with the original geometry in nodeHeader. It runs before ChangeResource clears
    /// nodeHeader.
    /// </summary>
    private void ToggleXmlFile()
    {
      Dictionary<BookmarkToken, int> stringIntDict = new Dictionary<BookmarkToken, int>(){ { this.logCount.CheckPlugin, this.wrapperInitialized.JoinTextFile.IndexOf(this.logCount) } };
      Dictionary<BookmarkToken, IconCollection> stringPointDict = new Dictionary<BookmarkToken, IconCollection>(){ { this.logCount.CheckPlugin, this.nodeHeader } };
      Toolbox toolbox = new Toolbox(PackageSite.OpenNetwork, stringIntDict, this.wrapperInitialized.FindDialog, this.wrapperInitialized.FindDialog.BuildFile.OpenNetwork.IndexOf(this.wrapperInitialized.FindDialog));
      toolbox.DeleteDomain = stringPointDict;
      this.rootReason.ReplaceGroup.DisableOutline(toolbox, this.rootReason);
    }

    /// <summary>
    /// Repaints an absolute control rectangle given as left, top, right and bottom, grown by the
    /// outline margin, with the anchor passed so that FindBitmap can treat it specially.
    /// </summary>
    private void LoadGroup(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, bool previousLock)
    {
      int num1 = this.rootReason.ExitTextFile(1).BuildDevice;
      if (this.rootReason.CloseAssistant.ToggleDialog != null)
        num1 = (int) ((double) this.rootReason.CloseAssistant.ToggleDialog.Width + (double) num1);
      using (Bitmap bitmap = new Bitmap(firstCategory - keywordsID + 2 * num1, lastHandler - windowAvailable + 2 * num1, System.Drawing.Imaging.PixelFormat.Format32bppPArgb))
      {
        using (Graphics graphics = Graphics.FromImage((System.Drawing.Image) bitmap))
        {
          graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
          graphics.TranslateTransform((float) (-keywordsID + num1), (float) (-windowAvailable + num1));
          this.rootReason.FindBitmap(graphics, new Rectangle(keywordsID - num1, windowAvailable - num1, firstCategory - keywordsID + 2 * num1, lastHandler - windowAvailable + 2 * num1), previousLock, this.logCount);
        }
        using (System.Drawing.Graphics graphics = this.rootReason.CreateGraphics())
          graphics.DrawImageUnscaled((System.Drawing.Image) bitmap, keywordsID - num1, windowAvailable - num1);
      }
    }

    /// <summary>
    /// Passes each selected item to ShowWindow, working from an array copy so that changes to
    /// dataMap during those calls cannot break the iteration.
    /// </summary>
    private void InsertPath()
    {
      SelectionType[] array = new SelectionType[this.dataMap.Count];
      this.dataMap.CopyTo(array, 0);
      foreach (SelectionType selectionType in array)
        this.rootReason.ShowWindow(selectionType.CheckPlugin);
    }

    /// <summary>
    /// Clears the selection when the tool is released, unless the control is already disposed,
    /// since the repaint draws through CreateGraphics.
    /// </summary>
    protected override void ExitIcon()
    {
      if (this.rootReason.IsDisposed)
        return;
      this.ToggleMemory();
    }

    /// <summary>
    /// Sets ToggleDialog to the given value for each recorded entry whose first flag is set,
    /// replacing its SaveComponent with an edited copy; address is discarded afterwards.
    /// </summary>
    internal void ConnectMethod(double keywordsID)
    {
      if (!this.RemoveFile())
        return;
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        if (closeAssistant[0])
        {
          // The existing SaveComponent is copied, edited and assigned back rather than changed in
          // place.
          IconCollection iconCollection = new IconCollection(key.CheckPlugin.SaveComponent);
          iconCollection.ToggleDialog = keywordsID;
          key.CheckPlugin.SaveComponent = iconCollection;
        }
      }
      this.address.Clear();
      this.address = (Dictionary<SelectionType, IconCollection>) null;
    }

    /// <summary>
    /// Like ConnectMethod, but centres each entry on the value along the ToggleDialog axis; for
    /// example, a BuildFile of 40 and a value of 200 gives 180.
    /// </summary>
    internal void DeleteProject(double keywordsID)
    {
      if (!this.RemoveFile())
        return;
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        if (closeAssistant[0])
        {
          IconCollection iconCollection = new IconCollection(key.CheckPlugin.SaveComponent);
          iconCollection.ToggleDialog = keywordsID - iconCollection.BuildFile / 2.0;
          key.CheckPlugin.SaveComponent = iconCollection;
        }
      }
      this.address.Clear();
      this.address = (Dictionary<SelectionType, IconCollection>) null;
    }

    /// <summary>
    /// Like ConnectMethod, but makes each entry end at the value; for example, a BuildFile of 40
    /// and a value of 200 gives 160.
    /// </summary>
    internal void OpenVector(double keywordsID)
    {
      if (!this.RemoveFile())
        return;
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        if (closeAssistant[0])
        {
          IconCollection iconCollection = new IconCollection(key.CheckPlugin.SaveComponent);
          iconCollection.ToggleDialog = keywordsID - iconCollection.BuildFile;
          key.CheckPlugin.SaveComponent = iconCollection;
        }
      }
      this.address.Clear();
      this.address = (Dictionary<SelectionType, IconCollection>) null;
    }

    /// <summary>
    /// Sets ToggleAssistant to the given value for each entry whose first flag is set; address is
    /// discarded afterwards.
    /// </summary>
    internal void AllocateCondition(double keywordsID)
    {
      if (!this.RemoveFile())
        return;
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        if (closeAssistant[0])
        {
          IconCollection iconCollection = new IconCollection(key.CheckPlugin.SaveComponent);
          iconCollection.ToggleAssistant = keywordsID;
          key.CheckPlugin.SaveComponent = iconCollection;
        }
      }
      this.address.Clear();
      this.address = (Dictionary<SelectionType, IconCollection>) null;
    }

    /// <summary>
    /// Centres each entry on the value along the ToggleAssistant axis, subtracting half its
    /// DeleteDomain.
    /// </summary>
    internal void ExtractOptions(double keywordsID)
    {
      if (!this.RemoveFile())
        return;
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        if (closeAssistant[0])
        {
          IconCollection iconCollection = new IconCollection(key.CheckPlugin.SaveComponent);
          iconCollection.ToggleAssistant = keywordsID - iconCollection.DeleteDomain / 2.0;
          key.CheckPlugin.SaveComponent = iconCollection;
        }
      }
      this.address.Clear();
      this.address = (Dictionary<SelectionType, IconCollection>) null;
    }

    /// <summary>
    /// Makes each entry end at the value along the ToggleAssistant axis, subtracting its full
    /// DeleteDomain.
    /// </summary>
    internal void UnregisterActivator(double keywordsID)
    {
      if (!this.RemoveFile())
        return;
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        if (closeAssistant[0])
        {
          IconCollection iconCollection = new IconCollection(key.CheckPlugin.SaveComponent);
          iconCollection.ToggleAssistant = keywordsID - iconCollection.DeleteDomain;
          key.CheckPlugin.SaveComponent = iconCollection;
        }
      }
      this.address.Clear();
      this.address = (Dictionary<SelectionType, IconCollection>) null;
    }

    /// <summary>
    /// Centres the flagged entries as one group along the ToggleAssistant axis, using half of the
    /// page's LoadConnection as the centre and keeping each entry's offset within the group.
    /// </summary>
    internal void Enable()
    {
      if (!this.RemoveFile())
        return;
      double num1 = this.wrapperInitialized.FindDialog.DeployEditor.LoadConnection / 2.0;
      IconCollection iconCollection1 = (IconCollection) null;
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        if (closeAssistant[0])
        {
          // The group's combined geometry starts as a copy of the first flagged entry and grows
          // through LoadOutline; the code expects at least one entry to have its first flag set.
          if (iconCollection1 == null)
            iconCollection1 = new IconCollection(key.CheckPlugin.SaveComponent);
          else
            iconCollection1.LoadOutline(key.CheckPlugin.SaveComponent);
        }
      }
      // Example: LoadConnection 600 gives a centre of 300. With a combined DeleteDomain of 100 the
      // group starts at 250, so an entry 20 past the group's old start lands at 270.
      double num2 = num1 - iconCollection1.DeleteDomain / 2.0;
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        if (closeAssistant[0])
        {
          IconCollection iconCollection2 = new IconCollection(key.CheckPlugin.SaveComponent);
          iconCollection2.ToggleAssistant = num2 + (iconCollection2.ToggleAssistant - iconCollection1.ToggleAssistant);
          key.CheckPlugin.SaveComponent = iconCollection2;
        }
      }
      this.address.Clear();
      this.address = (Dictionary<SelectionType, IconCollection>) null;
    }

    /// <summary>
    /// Same as Enable along the ToggleDialog axis, using the page's ToggleMenu and the group's
    /// combined BuildFile.
    /// </summary>
    internal void GenerateDatabase()
    {
      if (!this.RemoveFile())
        return;
      double num1 = this.wrapperInitialized.FindDialog.DeployEditor.ToggleMenu / 2.0;
      IconCollection iconCollection1 = (IconCollection) null;
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        if (closeAssistant[0])
        {
          if (iconCollection1 == null)
            iconCollection1 = new IconCollection(key.CheckPlugin.SaveComponent);
          else
            iconCollection1.LoadOutline(key.CheckPlugin.SaveComponent);
        }
      }
      double num2 = num1 - iconCollection1.BuildFile / 2.0;
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        if (closeAssistant[0])
        {
          IconCollection iconCollection2 = new IconCollection(key.CheckPlugin.SaveComponent);
          iconCollection2.ToggleDialog = num2 + (iconCollection2.ToggleDialog - iconCollection1.ToggleDialog);
          key.CheckPlugin.SaveComponent = iconCollection2;
        }
      }
      this.address.Clear();
      this.address = (Dictionary<SelectionType, IconCollection>) null;
    }

    /// <summary>
    /// Spreads the flagged entries evenly along the ToggleAssistant axis. The first and last
    /// entries stay where they are and the gaps between neighbours become equal.
    /// </summary>
    internal void AttachDirectory()
    {
      if (!this.RemoveFile())
        return;
      double num1 = 0.0;
      List<SelectionType> selectionTypeList = new List<SelectionType>();
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        if (closeAssistant[0])
        {
          selectionTypeList.Add(key);
          // The total size comes from the recorded geometry in address, while the extent below
          // uses each entry's current SaveComponent.
          num1 += keyValuePair.Value.DeleteDomain;
        }
      }
      if (selectionTypeList.Count > 0)
      {
        // Sorting by start position makes the first element the leftmost anchor and the last
        // element the far end.
        selectionTypeList.Sort((IComparer<SelectionType>) new BuilderSet.PathLayout());
        SelectionType selectionType1 = selectionTypeList[0];
        SelectionType selectionType2 = selectionTypeList[selectionTypeList.Count - 1];
        // Free space is the span from the first start to the last end minus the summed sizes.
        // Example: entries at 0 (size 10), 30 (size 20) and 90 (size 10) span 100 and leave 60,
        // giving a gap of 30.
        double num3 = selectionType2.CheckPlugin.SaveComponent.ToggleAssistant + selectionType2.CheckPlugin.SaveComponent.DeleteDomain - selectionType1.CheckPlugin.SaveComponent.ToggleAssistant - num1;
        double num4 = num3 / (double) (selectionTypeList.Count - 1);
        double num5 = selectionType1.CheckPlugin.SaveComponent.ToggleAssistant + selectionType1.CheckPlugin.SaveComponent.DeleteDomain + num4;
        // Continuing the example, the second entry moves to 40 and the third stays at 90. With a
        // single entry the loop never runs, so the zero divisor above has no effect.
        for (int index = 1; index < selectionTypeList.Count; ++index)
        {
          IconCollection iconCollection = new IconCollection(selectionTypeList[index].CheckPlugin.SaveComponent);
          iconCollection.ToggleAssistant = num5;
          selectionTypeList[index].CheckPlugin.SaveComponent = iconCollection;
          num5 = num5 + iconCollection.DeleteDomain + num4;
        }
      }
    }

    /// <summary>
    /// Same as AttachDirectory along the ToggleDialog axis, sorting by ToggleDialog and using
    /// BuildFile as the size.
    /// </summary>
    internal void JoinAction()
    {
      if (!this.RemoveFile())
        return;
      double num1 = 0.0;
      List<SelectionType> selectionTypeList = new List<SelectionType>();
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.address)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        if (closeAssistant[0])
        {
          selectionTypeList.Add(key);
          num1 += keyValuePair.Value.BuildFile;
        }
      }
      if (selectionTypeList.Count > 0)
      {
        selectionTypeList.Sort((IComparer<SelectionType>) new BuilderSet.SymbolQueue());
        SelectionType selectionType1 = selectionTypeList[0];
        SelectionType selectionType2 = selectionTypeList[selectionTypeList.Count - 1];
        double num3 = selectionType2.CheckPlugin.SaveComponent.ToggleDialog + selectionType2.CheckPlugin.SaveComponent.BuildFile - selectionType1.CheckPlugin.SaveComponent.ToggleDialog - num1;
        double num4 = num3 / (double) (selectionTypeList.Count - 1);
        double num5 = selectionType1.CheckPlugin.SaveComponent.ToggleDialog + selectionType1.CheckPlugin.SaveComponent.BuildFile + num4;
        for (int index = 1; index < selectionTypeList.Count; ++index)
        {
          IconCollection iconCollection = new IconCollection(selectionTypeList[index].CheckPlugin.SaveComponent);
          iconCollection.ToggleDialog = num5;
          selectionTypeList[index].CheckPlugin.SaveComponent = iconCollection;
          num5 = num5 + iconCollection.BuildFile + num4;
        }
      }
    }

    /// <summary>
    /// Sets BuildFile to the given value for entries in captionCache whose first flag is set, then
    /// discards captionCache.
    /// </summary>
    internal void CloseDisk(double keywordsID)
    {
      if (!this.CheckContext(true, true))
        return;
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.captionCache)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        if (closeAssistant[0])
        {
          IconCollection iconCollection = new IconCollection(key.CheckPlugin.SaveComponent);
          iconCollection.BuildFile = keywordsID;
          key.CheckPlugin.SaveComponent = iconCollection;
        }
      }
      this.captionCache.Clear();
      this.captionCache = (Dictionary<SelectionType, IconCollection>) null;
    }

    /// <summary>
    /// Sets DeleteDomain to the given value for entries in captionCache whose first flag is set,
    /// then discards captionCache.
    /// </summary>
    internal void SearchMemory(double keywordsID)
    {
      if (!this.CheckContext(true, true))
        return;
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.captionCache)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        if (closeAssistant[0])
        {
          IconCollection iconCollection = new IconCollection(key.CheckPlugin.SaveComponent);
          iconCollection.DeleteDomain = keywordsID;
          key.CheckPlugin.SaveComponent = iconCollection;
        }
      }
      this.captionCache.Clear();
      this.captionCache = (Dictionary<SelectionType, IconCollection>) null;
    }

    /// <summary>
    /// Sets BuildFile from the first argument when the first flag is set and DeleteDomain from the
    /// second when the second flag is set.
    /// </summary>
    internal void CloneIcon(double keywordsID, double windowAvailable)
    {
      if (!this.CheckContext(true, true))
        return;
      foreach (KeyValuePair<SelectionType, IconCollection> keyValuePair in this.captionCache)
      {
        SelectionType key = keyValuePair.Key;
        bool[] closeAssistant = (bool[]) key.CloseAssistant;
        // Every entry is reassigned a copy, even when neither of its flags is set.
        IconCollection iconCollection = new IconCollection(key.CheckPlugin.SaveComponent);
        if (closeAssistant[0])
          iconCollection.BuildFile = keywordsID;
        if (closeAssistant[1])
          iconCollection.DeleteDomain = windowAvailable;
        key.CheckPlugin.SaveComponent = iconCollection;
      }
      this.captionCache.Clear();
      this.captionCache = (Dictionary<SelectionType, IconCollection>) null;
    }

    /// <summary>
    /// Orders items by their ToggleAssistant start, ascending; equal values, or a NaN on either
    /// side, compare as equal.
    /// </summary>
    private class PathLayout : IComparer<SelectionType>
    {
      public int Compare(SelectionType x, SelectionType y)
      {
        if (x.CheckPlugin.SaveComponent.ToggleAssistant < y.CheckPlugin.SaveComponent.ToggleAssistant)
          return -1;
        if (x.CheckPlugin.SaveComponent.ToggleAssistant > y.CheckPlugin.SaveComponent.ToggleAssistant)
          return 1;
        return 0;
      }
    }

    /// <summary>
    /// Orders items by their ToggleDialog start, ascending; equal values, or a NaN on either side,
    /// compare as equal.
    /// </summary>
    private class SymbolQueue : IComparer<SelectionType>
    {
      public int Compare(SelectionType x, SelectionType y)
      {
        if (x.CheckPlugin.SaveComponent.ToggleDialog < y.CheckPlugin.SaveComponent.ToggleDialog)
          return -1;
        if (x.CheckPlugin.SaveComponent.ToggleDialog > y.CheckPlugin.SaveComponent.ToggleDialog)
          return 1;
        return 0;
      }
    }
  }
}
