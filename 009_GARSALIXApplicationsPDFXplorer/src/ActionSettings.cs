/*
 * Lets the user drag a text selection across one page with the middle mouse button, draws it as
 * GDI+ paths, and turns it into copyable text, a markup record or a PcitureLayout. FindDialog
 * starts the drag and loads the page's lines, CheckDeployment extends it on each move, and
 * ChangeResource ends it. All three share the start and end points, the line and word indices and
 * selectionPaths. UpdateRange turns points into indices through CleanGroup, and
 * BuildSelectionPaths, GetSelectedLines, GetText and GetSelectionPoints then read those indices.
 * InvalidateSelection repaints only the changed area through an offscreen bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer {
  internal class ActionSettings : FileResolver {
    /// <summary>
    /// True only between a middle-button press in FindDialog and the release in ChangeResource;
    /// mouse moves are ignored while it is false.
    /// </summary>
    private bool isSelecting;
    /// <summary>
    /// Raw control coordinates of the drag; when they are equal on release, the action counts as a
    /// click and any selection is dropped.
    /// </summary>
    private Point startPoint;
    private Point endPoint;
    /// <summary>
    /// Area repainted on the previous refresh, kept so the next repaint also covers and erases the
    /// old highlight.
    /// </summary>
    private Rectangle lastInvalidRect;
    private TextFileEventArgs drawStyle;
    private XmlFileContext textLines;
    private ConnectionProvider markupType;
    /// <summary>
    /// The four indices hold -1 when there is no range; every consumer checks all four before
    /// indexing textLines.
    /// </summary>
    private int startLine;
    private int startWord;
    private int endLine;
    private int endWord;
    /// <summary>
    /// Paths are stored relative to the page, and TestCondition and BuildSelectionPaths add the
    /// BuildEmulator/SelectFile offset when they use them.
    /// </summary>
    private List<GraphicsPath> selectionPaths;
    private string selectedText;
    /// <summary>
    /// Multiplier on a line's FormatTextFile, used in GetText's vertical gap test.
    /// </summary>
    private readonly double lineGapFactor = QueueHelper.ToggleAssistant(56605);

    internal ActionSettings(FunctionEventArgs owner, TextFileEventArgs style,
      ConnectionProvider markupType) : base(owner) {
      lastInvalidRect = new();
      selectionPaths = new();
      drawStyle = style;
      this.markupType = markupType;
      // Starts empty so Ctrl+C copies nothing until a drag has finished.
      selectedText = "";
    }

    /// <summary>
    /// Tests only each path's bounding rectangle, not its exact outline, after moving the point
    /// into the page-relative space the paths use.
    /// </summary>
    private bool IsOverSelection(Point location) {
      bool retVal = false;
      Point pt = new(location.X - wrapperInitialized!.BuildEmulator, location.Y - wrapperInitialized.SelectFile);
      for (int i = 0; i < selectionPaths.Count; i++) {
        RectangleF recF = selectionPaths[i].GetBounds();
        if (recF.Contains(pt)) {
          retVal = true;
          break;
        }
      }

      return retVal;
    }

    /// <summary>
    /// Copies the last finished selection on Ctrl+C and returns false for every key.
    /// </summary>
    internal override bool QuoteAssembly(KeyEventArgs e) {
      if (e.Control && e.KeyCode == Keys.C) {
        if (!string.IsNullOrEmpty(selectedText)) {
          Clipboard.SetText(selectedText);
        }
      }

      return false;
    }

    /// <summary>
    /// Returns false only for a non-left button over the selection after a real drag; a left click,
    /// or any click off the selection, returns true.
    /// </summary>
    internal override bool JoinTextFile(Point location, MouseButtons button) {
      bool retVal = false;
      if (button == MouseButtons.Left || !IsOverSelection(location)) {
        retVal = true;
      } else {
        retVal = (startPoint.X == endPoint.X) && (startPoint.Y == endPoint.Y);
      }
      return retVal;
    }

    internal override void ConnectAction(MenuItemEventArgs pageView, Point location,
      MouseButtons button) {
      // A left click inside the selection rebuilds the selected lines and text from the current
      // indices and hands a new PcitureLayout to DisconnectPciture.
      if (IsOverSelection(location) && button == MouseButtons.Left) {
        XmlFileContext clonedDS = GetSelectedLines();
        string xmlStr = GetText(clonedDS);

        PcitureLayout pciture = new(wrapperInitialized!.FindDialog, clonedDS, xmlStr);
        rootReason!.DisconnectPciture(pciture);
      }
    }

    internal override void FindDialog(MenuItemEventArgs pageView, Point location,
      MouseButtons button) {
      if (button == MouseButtons.Middle && pageView != null) {
        isSelecting = true;
        startPoint = location;
        endPoint = location;

        wrapperInitialized = pageView;

        // Clears the previous range so stale indices are never read against the newly loaded
        // lines.
        startLine = startWord = endLine = endWord = -1;

        selectedText = "";

        ClearPaths();

        // Loads the lines of the page under the pointer; CheckDeployment does nothing while
        // textLines is still null.
        ImageScope pageScope = rootReason!.ReplaceGroup.ResolvePane(rootReason, pageView.FindDialog.DeployEditor);
        textLines = pageScope.BuildFile;
      }
    }

    internal override void CheckDeployment(MenuItemEventArgs pageView, Point location,
      MouseButtons button) {
      if (isSelecting && textLines != null) {
        // The point goes through CheckServer before it is stored, so later steps see the adjusted
        // value.
        location = CheckServer(location);
        endPoint = location;

        UpdateRange(startPoint, endPoint);
        Rectangle rec = BuildSelectionPaths();
        InvalidateSelection(pageView, rec, true);
      }
    }

    internal override void ChangeResource(MenuItemEventArgs pageView, Point location,
      MouseButtons button) {
      if (isSelecting) {
        isSelecting = false;

        // A press and release at the same point is a click: the range is reset, the paths are
        // disposed and no markup or layout is made.
        if (startPoint.Equals(endPoint)) {
          startLine = startWord = endLine = endWord = -1;
          ClearPaths();
        } else {
          location = CheckServer(location);
          endPoint = location;

          UpdateRange(startPoint, endPoint);

          XmlFileContext clonedDS = GetSelectedLines();
          selectedText = GetText(clonedDS);

          // For every type except BipolarVisorGdi, a markup record is built from the selection
          // points and colour; BipolarVisorGdi sends a PcitureLayout to SortBitmap instead.
          if (markupType != ConnectionProvider.BipolarVisorGdi) {
            MemoryAttribute layoutInfo = new();

            layoutInfo.OrderStore = markupType;
            layoutInfo.UpdateServer = GetSelectionPoints();

            // RectangleArea takes its colour from the fill brush, while FreelyShape and
            // CircleShape take it from the pen; for other types, or when that brush or pen is
            // null, DisconnectAddin stays unset.
            if (markupType == ConnectionProvider.RectangleArea) {
              SolidBrush? brush = drawStyle.ToggleAssistant;
              if (brush != null) {
                layoutInfo.DisconnectAddin = new ConditionContext(brush.Color.R, brush.Color.G, brush.Color.B);
              }
            } else if (markupType is ConnectionProvider.FreelyShape or ConnectionProvider.CircleShape) {
              Pen? pen = drawStyle.ToggleDialog;
              if (pen != null) {
                layoutInfo.DisconnectAddin = new ConditionContext(pen.Color.R, pen.Color.G, pen.Color.B);
              }
            }

            ClearFile(layoutInfo);
          } else {
            PcitureLayout pciture = new(wrapperInitialized!.FindDialog, clonedDS, selectedText);
            rootReason!.SortBitmap(pciture);
          }
        }

        Rectangle rec = BuildSelectionPaths();
        // After a markup record the highlight is not redrawn, so the repaint leaves just the page;
        // only BipolarVisorGdi keeps the selection visible.
        InvalidateSelection(pageView, rec, markupType == ConnectionProvider.BipolarVisorGdi);
      }
    }

    private void InvalidateSelection(MenuItemEventArgs pageView, Rectangle rect, bool drawSelection) {
      // Joining the old and new rectangles makes one repaint both erase the old highlight and draw
      // the new one. Example: last (10,10,20,20) and new (25,15,20,10) give (10,10,35,20).
      if (lastInvalidRect.IsEmpty) {
        lastInvalidRect = rect;
      } else {
        if (!lastInvalidRect.Contains(rect)) {
          lastInvalidRect = Rectangle.Union(lastInvalidRect, rect);
        }
      }

      // A rectangle with zero width or height skips painting and is not stored as lastInvalidRect.
      if (lastInvalidRect.Width != 0 && lastInvalidRect.Height != 0) {
        // Pads the area by the pen width plus 5 so the outline stroke is covered. Example: pen
        // width 2 gives 7, so the 35x20 union becomes a 49x34 bitmap drawn at (3,3).
        int colorDialogWidth = 0;
        if (drawStyle.ToggleDialog != null) {
          colorDialogWidth = (int)(drawStyle.ToggleDialog.Width + 5);//不知为什么，外边线会稍有多余
        }

        using (Bitmap bmp = new(
          lastInvalidRect.Width + 2 * colorDialogWidth,
          lastInvalidRect.Height + 2 * colorDialogWidth, System.Drawing.Imaging.PixelFormat.Format32bppArgb)) {
          using (Graphics graphics = Graphics.FromImage(bmp)) {
            // Shifts drawing so the padded area's top-left lands at bitmap (0,0), letting
            // DisposeDockingPane and TestCondition draw in control coordinates.
            graphics.TranslateTransform(-lastInvalidRect.X + colorDialogWidth, -lastInvalidRect.Y + colorDialogWidth);
            wrapperInitialized!.DisposeDockingPane(graphics,
              new(lastInvalidRect.X - colorDialogWidth, lastInvalidRect.Y - colorDialogWidth,
              lastInvalidRect.Width + 2 * colorDialogWidth, lastInvalidRect.Height + 2 * colorDialogWidth),
              false, null);

            if (drawSelection) {
              TestCondition(graphics);
            }
          }

          // The finished bitmap is copied to the control in one step rather than drawn straight
          // onto it.
          using (Graphics g = rootReason!.CreateGraphics()) {
            g.DrawImageUnscaled(bmp, lastInvalidRect.X - colorDialogWidth, lastInvalidRect.Y - colorDialogWidth);
          }
        }

        lastInvalidRect = rect;
      }
    }

    /// <summary>
    /// Each path is shifted by the page offset, filled and outlined with whichever of brush and pen
    /// are set, then shifted back so the stored path stays page-relative.
    /// </summary>
    internal override void TestCondition(Graphics graphics) {
      if (wrapperInitialized != null) {
        Matrix matI = new(1, 0, 0, 1, wrapperInitialized.BuildEmulator, wrapperInitialized.SelectFile);
        Matrix matJ = new(1, 0, 0, 1, -wrapperInitialized.BuildEmulator, -wrapperInitialized.SelectFile);

        for (int i = 0; i < selectionPaths.Count; i++) {
          selectionPaths[i].Transform(matI);

          if (drawStyle.ToggleAssistant != null) {
            graphics.FillPath(drawStyle.ToggleAssistant, selectionPaths[i]);
          }

          if (drawStyle.ToggleDialog != null) {
            graphics.DrawPath(drawStyle.ToggleDialog, selectionPaths[i]);
          }

          selectionPaths[i].Transform(matJ);
        }

        matI.Dispose();
        matJ.Dispose();
      }
    }

    /// <summary>
    /// Paths are rebuilt after the base call because CreatePath converts points through the page
    /// view's QuoteRegistry, so they follow its current mapping.
    /// </summary>
    internal override void OrderTreeNode(int value) {
      base.OrderTreeNode(value);

      _ = BuildSelectionPaths();
    }

    private void UpdateRange(Point from, Point to) {
      int tmpFirstIndex;
      int finalFirstIndex = CleanGroup(wrapperInitialized!, textLines!, from, out tmpFirstIndex);
      int tmpSecondIndex;
      int finalSecondIndex = CleanGroup(wrapperInitialized!, textLines, to, out tmpSecondIndex);

      // If either point falls outside every line, the previous range is kept. A point on a line
      // but on no word still sets that word index to -1, which the consumers treat as no range.
      if (finalFirstIndex != -1 && finalSecondIndex != -1) {
        startLine = finalFirstIndex;
        startWord = tmpFirstIndex;
        endLine = finalSecondIndex;
        endWord = tmpSecondIndex;

        if (startLine > endLine) {
          //交换不同页
          int tmp = startLine;
          startLine = endLine;
          endLine = tmp;

          tmp = startWord;
          startWord = endWord;
          endWord = tmp;
        } else {
          if (startLine == endLine) {
            if (startWord > endWord) {
              //交换同页不同组
              int tmp = startWord;
              startWord = endWord;
              endWord = tmp;
            }
          }
        }
      }
    }

    private Rectangle BuildSelectionPaths() {
      RectangleF box = Rectangle.Empty;
      // With no valid range the old paths are neither cleared nor rebuilt, and box stays empty.
      if (startLine != -1 && startWord != -1 && endLine != -1 && endWord != -1) {
        ClearPaths();

        using Matrix mat = new();
        // One line gives one path from the start word to the end word. Several lines give the
        // start line from startWord to its last word, each middle line whole through SortEmulator,
        // and the end line from its first word to endWord.
        if (startLine == endLine) {
          GraphicsPath gp = CreatePath(
            textLines![startLine].IncreaseForm![startWord].IncreaseXmlFile![0],
            textLines[endLine].IncreaseForm![endWord].IncreaseXmlFile![1],
            textLines[endLine].IncreaseForm![endWord].IncreaseXmlFile![2],
            textLines[startLine].IncreaseForm![startWord].IncreaseXmlFile![5]);
          selectionPaths.Add(gp);
          // Bounds are taken with the pen, so the returned area includes the stroke width; the
          // identity matrix is only there because that overload needs one.
          box = gp.GetBounds(mat, drawStyle.ToggleDialog);
        } else {
          GraphicsPath gp = CreatePath(
            textLines![startLine].IncreaseForm![startWord].IncreaseXmlFile![0],
            textLines[startLine].IncreaseForm![
            textLines[startLine].IncreaseForm!.Count - 1].IncreaseXmlFile![3],
            textLines[startLine].IncreaseForm![
            textLines[startLine].IncreaseForm!.Count - 1].IncreaseXmlFile![2],
            textLines[startLine].IncreaseForm![startWord].IncreaseXmlFile![5]);
          selectionPaths.Add(gp);
          box = gp.GetBounds(mat, drawStyle.ToggleDialog);

          for (int i = startLine + 1; i < endLine; ++i) {
            GraphicsPath gphPath = CreatePath(
             textLines[i].SortEmulator![0],
             textLines[i].SortEmulator![1],
             textLines[i].SortEmulator![2],
             textLines[i].SortEmulator![3]);
            selectionPaths.Add(gphPath);
            box = RectangleF.Union(box, gphPath.GetBounds(mat, drawStyle.ToggleDialog));
          }

          gp = CreatePath(
             textLines[endLine].IncreaseForm![0].IncreaseXmlFile![1],
             textLines[endLine].IncreaseForm![endWord].IncreaseXmlFile![2],
             textLines[endLine].IncreaseForm![endWord].IncreaseXmlFile![3],
             textLines[endLine].IncreaseForm![0].IncreaseXmlFile![5]);
          selectionPaths.Add(gp);
          box = RectangleF.Union(box, gp.GetBounds(mat, drawStyle.ToggleDialog));
        }
      }

      // Turns page-relative bounds into control coordinates and adds 1 to width and height to make
      // up for the float-to-int truncation; an empty box gives a 1x1 rectangle at the page offset.
      return new(
        (int)(box.Left + wrapperInitialized!.BuildEmulator), (int)(box.Top + wrapperInitialized!.SelectFile),
        (int)(box.Width + 1), (int)(box.Height + 1));
    }

    private XmlFileContext GetSelectedLines() {
      List<DiskDesigner> retVal = new();

      if (startLine != -1 && startWord != -1 && endLine != -1 && endWord != -1) {
        if (startLine == endLine) {
          // CheckDialog takes a start word and a word count. Example: words 2 to 5 give count
          // 5-2+1 = 4.
          retVal.Add(textLines![startLine].CheckDialog(startWord, endWord - startWord + 1));
        } else {
          retVal.Add(textLines![startLine].CheckDialog(
            startWord, textLines[startLine].IncreaseForm!.Count - startWord));
          for (int i = startLine + 1; i < endLine; ++i) {
            retVal.Add(textLines[i]);
          }
          retVal.Add(textLines[endLine].CheckDialog(0, endWord + 1));
        }
      }

      return new(retVal);
    }

    private string GetText(XmlFileContext lines) {
      StringBuilder retVal = new();

      for (int index = 0; index < lines.Count; ++index) {
        if (index > 0) {
          // A vertical jump between neighbouring lines larger than FormatTextFile times
          // lineGapFactor appends one separator. Otherwise, a horizontal gap larger than
          // GenerateRegistry() appends a different one, unless the next line's text already begins
          // with a space.
          if ((Math.Abs(lines[index - 1]!.SortEmulator![0].RebuildToolbar - lines[index]!.SortEmulator![1].RebuildToolbar) > lines[index]!.FormatTextFile * lineGapFactor) ||
            (Math.Abs(lines[index - 1]!.SortEmulator![2].RebuildToolbar - lines[index]!.SortEmulator![3].RebuildToolbar) > lines[index]!.FormatTextFile * lineGapFactor)) {
            _ = retVal.Append(LineManager.ExtractControl(345188));
          } else if (Math.Abs(lines[index]!.SortEmulator![0].SearchFile - lines[index - 1]!.SortEmulator![1].SearchFile) > lines[index]!.GenerateRegistry()) {
            if (lines[index]!.CheckBookmark!.Length == 0 || lines[index]!.CheckBookmark![0] != ' ') {
              _ = retVal.Append(LineManager.ExtractControl(1317));
            }
          }
        }

        retVal.Append(lines[index]!.CheckBookmark);
      }

      return retVal.ToString();
    }

    /// <summary>
    /// Returns four points for each segment, in the same segment order as BuildSelectionPaths, and
    /// an empty array when there is no range.
    /// </summary>
    private PartitionCollection[] GetSelectionPoints() {
      List<PartitionCollection> box = new();
      if (startLine != -1 && startWord != -1 && endLine != -1 && endWord != -1) {
        if (startLine == endLine) {
          box.Add(textLines![startLine].IncreaseForm![startWord].IncreaseXmlFile![0]);
          box.Add(textLines[endLine].IncreaseForm![endWord].IncreaseXmlFile![1]);
          box.Add(textLines[startLine].IncreaseForm![startWord].IncreaseXmlFile![5]);
          box.Add(textLines[endLine].IncreaseForm![endWord].IncreaseXmlFile![2]);
        } else {
          box.Add(textLines![startLine].IncreaseForm![startWord].IncreaseXmlFile![0]);
          box.Add(textLines[startLine].IncreaseForm![
            textLines[startLine].IncreaseForm!.Count - 1].IncreaseXmlFile![3]);
          box.Add(textLines[startLine].IncreaseForm![startWord].IncreaseXmlFile![5]);
          box.Add(textLines[startLine].IncreaseForm![
            textLines[startLine].IncreaseForm!.Count - 1].IncreaseXmlFile![2]);

          for (int i = startLine + 1; i < endLine; ++i) {
            box.Add(textLines[i].PublishReference![0]);
            box.Add(textLines[i].PublishReference![1]);
            box.Add(textLines[i].PublishReference![2]);
            box.Add(textLines[i].PublishReference![3]);
          }

          box.Add(textLines[endLine].IncreaseForm![0].IncreaseXmlFile![1]);
          box.Add(textLines[endLine].IncreaseForm![endWord].IncreaseXmlFile![2]);
          box.Add(textLines[endLine].IncreaseForm![0].IncreaseXmlFile![5]);
          box.Add(textLines[endLine].IncreaseForm![endWord].IncreaseXmlFile![3]);
        }
      }

      return box.ToArray();
    }

    internal static int CleanGroup(MenuItemEventArgs pageView, XmlFileContext lines,
      Point location, out int wordIndex) {
      wordIndex = -1;
      int retVal = -1;
      // The control point is converted into page coordinates by TestNetwork before it is tested
      // against the line and word polygons.
      PartitionCollection tmpPrt = pageView.TestNetwork(location.X, location.Y);

      for (int sizeIndx = 0; sizeIndx < lines.Count; ++sizeIndx) {
        // The first line whose SortEmulator polygon holds the point wins; within it, the first
        // word whose ToggleBitmap polygon holds the point wins.
        if (IsPointInPolygon(lines[sizeIndx]!.SortEmulator!, tmpPrt)) {
          retVal = sizeIndx;

          for (int rowIndx = 0; rowIndx < lines[sizeIndx]!.IncreaseForm!.Count; ++rowIndx) {
            if (IsPointInPolygon(lines[sizeIndx]!.IncreaseForm![rowIndx]!.ToggleBitmap!, tmpPrt)) {
              wordIndex = rowIndx;
              break;
            }
          }

          break;
        }
      }

      return retVal;
    }

    /// <summary>
    /// A quick bounding-box rejection comes first, then even-odd ray casting. The polygon needs at
    /// least one point. Example: square (0,0),(10,0),(10,10),(0,10) with point (5,5) crosses only
    /// the edge at x=10, so the result is true.
    /// </summary>
    private static bool IsPointInPolygon(PartitionCollection[] polygon, PartitionCollection point) {
      double left = polygon[0].SearchFile;
      double right = polygon[0].SearchFile;
      double top = polygon[0].RebuildToolbar;
      double bottom = polygon[0].RebuildToolbar;

      for (int i = 0; i < polygon.Length; ++i) {
        PartitionCollection tmpPt = polygon[i];
        left = Math.Min(tmpPt.SearchFile, left);
        right = Math.Max(tmpPt.SearchFile, right);
        top = Math.Min(tmpPt.RebuildToolbar, top);
        bottom = Math.Max(tmpPt.RebuildToolbar, bottom);
      }

      if (point.SearchFile < left || point.SearchFile > right ||
          point.RebuildToolbar < top || point.RebuildToolbar > bottom) {
        return false;
      }

      bool retVal = false;

      for (int index = 0, lastIndex = polygon.Length - 1;
        index < polygon.Length; lastIndex = index++) {
        // The division is reached only when the two ends lie on different sides of the point's
        // height, so the divisor is never zero.
        if ((polygon[index].RebuildToolbar > point.RebuildToolbar) !=
            (polygon[lastIndex].RebuildToolbar > point.RebuildToolbar) &&
          point.SearchFile < (polygon[lastIndex].SearchFile - polygon[index].SearchFile) *
            (point.RebuildToolbar - polygon[index].RebuildToolbar) /
            (polygon[lastIndex].RebuildToolbar - polygon[index].RebuildToolbar) +
            polygon[index].SearchFile) {
          retVal = !retVal;
        }
      }

      return retVal;
    }

    private GraphicsPath CreatePath(PartitionCollection pointA, PartitionCollection pointB,
      PartitionCollection pointC, PartitionCollection pointD) {
      PointF ptFA = wrapperInitialized!.QuoteRegistry(pointA.SearchFile, pointA.RebuildToolbar);
      PointF ptFB = wrapperInitialized!.QuoteRegistry(pointB.SearchFile, pointB.RebuildToolbar);
      PointF ptFC = wrapperInitialized!.QuoteRegistry(pointC.SearchFile, pointC.RebuildToolbar);
      PointF ptFD = wrapperInitialized!.QuoteRegistry(pointD.SearchFile, pointD.RebuildToolbar);

      GraphicsPath retVal = new();

      // TripleAreaGdi and PointManager draw the closed outline A-B-C-D. TripleAreaGdip, NonePanel
      // and CircleShape draw just A to B. BipolarMagnifier draws midpoint to midpoint, for example
      // A(0,0), D(0,10), B(50,0), C(50,10) give (0,5) to (50,5). Any other type returns an empty
      // path.
      if (markupType == ConnectionProvider.TripleAreaGdi || 
          markupType == ConnectionProvider.PointManager) {
        retVal.AddLine(ptFA, ptFB);
        retVal.AddLine(ptFB, ptFC);
        retVal.AddLine(ptFC, ptFD);
        retVal.AddLine(ptFD, ptFA);
      } else {
        switch (markupType) {
          case ConnectionProvider.TripleAreaGdip:
          case ConnectionProvider.NonePanel:
          case ConnectionProvider.CircleShape:
            retVal.AddLine(ptFA, ptFB);
            break;
          case ConnectionProvider.BipolarMagnifier:
            PointF ptMid = new((ptFA.X + ptFD.X) / 2, (ptFA.Y + ptFD.Y) / 2);
            PointF ptMid2 = new((ptFB.X + ptFC.X) / 2, (ptFB.Y + ptFC.Y) / 2);
            retVal.AddLine(ptMid, ptMid2);
            break;
        }
      }

      return retVal;
    }

    /// <summary>
    /// Each GraphicsPath holds GDI+ resources, so every path is disposed before the list is
    /// emptied.
    /// </summary>
    private void ClearPaths() {
      for (int i = 0; i < selectionPaths.Count; i++) {
        selectionPaths[i].Dispose();
      }
      selectionPaths.Clear();
    }

    /// <summary>
    /// Disposes the selection paths when the base class calls this override.
    /// </summary>
    protected override void ExitIcon() {
      ClearPaths();
    }
  }
}
