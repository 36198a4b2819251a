/*
 * Turns vector paths into cells in a RasterizerCellStore, then sweeps those cells row by row into
 * a ControlSettings as coverage bytes. Points enter through AllocateNode or EnableWindow, which
 * read vertices until PathCommands.ExitProject matches, transforming them first in EnableWindow.
 * DeleteEditor strokes and optionally dashes a path through Stroker and Dasher before feeding it
 * the same way. PublishReference scales each point to integers and dispatches close, move or line;
 * with clipping on, segments are cut to clipBox first. NavigateAssembly then prepares the store
 * and its first row, and each UncheckTextFile call emits at most one row.
 */
namespace GARSALIX.Applications.PDFXplorer
{
  internal class QueueAttribute {
    private PluginQueue pluginQueue;

    private OptionsManager optionsManager;

    private Stroker outlineTable;

    private PathGeneratorAdaptor toolbarProvider;

    private const int StatusInitial = 0;

    private const int StatusMoveTo = 1;

    private const int StatusLineTo = 2;

    private TextFileInfo fillRule;

    /// <summary>
    /// Start of the current subpath in cell-store coordinates, used by GenerateRegistry to draw the
    /// closing edge.
    /// </summary>
    private int startX;

    private int startY;

    /// <summary>
    /// Raw start of the current subpath under clipping; IncreaseForm clips the closing segment back
    /// to it.
    /// </summary>
    private int clipStartX;

    private int clipStartY;

    /// <summary>
    /// Last raw point, used as the start of the next segment that DisconnectBitmap clips.
    /// </summary>
    private int clipPreviousX;

    private int clipPreviousY;

    /// <summary>
    /// Region code of clipPreviousX and clipPreviousY from CheckDialog; a change between points
    /// triggers clipping.
    /// </summary>
    private int clipFlags;

    private QueueAttribute.PathStatus status;

    private ReferenceInfo clipBox;

    private bool clipping;

    /// <summary>
    /// Next row UncheckTextFile reads; NavigateAssembly initialises it and each emitted row
    /// advances it.
    /// </summary>
    private int currentY;

    internal RasterizerCellStore nodeInitialized;

    /// <summary>
    /// The Stroker is built once over pluginQueue and optionsManager, and DisableOutline rebuilds
    /// those two, so every DeleteEditor call reuses the same stroker.
    /// </summary>
    internal QueueAttribute(RasterizerCellStore outline) {
      fillRule = (TextFileInfo)QueueHelper.SearchFile(88409);
      startX = QueueHelper.SearchFile(88413);
      startY = QueueHelper.SearchFile(88417);
      status = (QueueAttribute.PathStatus)QueueHelper.SearchFile(88421);
      clipping = QueueHelper.SearchFile(88425) != 0;
      clipBox = new ReferenceInfo();
      nodeInitialized = outline;
      pluginQueue = new PluginQueue();
      optionsManager = new OptionsManager();
      outlineTable = new Stroker(pluginQueue, optionsManager);
      toolbarProvider = new PathGeneratorAdaptor();
    }

    internal void FormatTextFile(TextFileInfo rule) {
      fillRule = rule;
    }

    /// <summary>
    /// Clears the cell store through JoinStub, resets fill rule, start point, status and clipping
    /// flag, and rebuilds the stroker's helpers.
    /// </summary>
    internal void DisableOutline() {
      nodeInitialized.JoinStub();
      fillRule = (TextFileInfo)QueueHelper.SearchFile(87637);
      startX = QueueHelper.SearchFile(87641);
      startY = QueueHelper.SearchFile(87645);
      status = (QueueAttribute.PathStatus)QueueHelper.SearchFile(87649);
      clipping = QueueHelper.SearchFile(87653) != 0;
      status = (QueueAttribute.PathStatus)QueueHelper.SearchFile(87657);
      pluginQueue.RebuildToolbar();
      optionsManager.RebuildToolbar();
    }

    /// <summary>
    /// Scales the box corners to integers. CheckDialog treats keywordsID and windowAvailable as the
    /// minimum edges and firstCategory and lastHandler as the maximum, so x1 must not exceed x2 and
    /// y1 must not exceed y2.
    /// </summary>
    internal void SortEmulator(double x1, double y1, double x2, double y2) {
      clipBox.keywordsID = (int)(x1 * QueueHelper.ToggleAssistant(87661));
      clipBox.windowAvailable = (int)(y1 * QueueHelper.ToggleAssistant(87669));
      clipBox.firstCategory = (int)(x2 * QueueHelper.ToggleAssistant(87677));
      clipBox.lastHandler = (int)(y2 * QueueHelper.ToggleAssistant(87685));
      clipping = QueueHelper.SearchFile(87693) != 0;
    }

    /// <summary>
    /// Commands are tested in order as close, move, then line; any other command adds nothing.
    /// </summary>
    internal void PublishReference(double x, double y, int command) {
      if (PathCommands.SortEmulator(command)) {
        IncreaseForm();
      } else {
        if (PathCommands.CheckBookmark(command)) {
          BatchBuildToolbar((int)(x * QueueHelper.ToggleAssistant(87697)), (int)(y * QueueHelper.ToggleAssistant(87705)));
        } else {
          if (PathCommands.ListActivity(command)) {
            BuildDevice((int)(x * QueueHelper.ToggleAssistant(87713)), (int)(y * QueueHelper.ToggleAssistant(87721)));
          }
        }
      }
    }

    /// <summary>
    /// Starts a subpath. With clipping, it closes an open subpath, records the raw start, and emits
    /// a cell move only for the inside region code. For an outside start, the move comes later from
    /// DisconnectBitmap, which checks status, once a clipped segment yields a point.
    /// </summary>
    internal void BatchBuildToolbar(int x, int y) {
      if (clipping) {
        // A store that reports OpenNetwork is reset before the new subpath is added.
        if (nodeInitialized.OpenNetwork) {
          DisableOutline();
        }
        if ((int)status == QueueHelper.SearchFile(87729)) {
          IncreaseForm();
        }
        clipStartX = clipPreviousX = x;
        clipStartY = clipPreviousY = y;
        status = (QueueAttribute.PathStatus)QueueHelper.SearchFile(87733);
        clipFlags = CheckDialog(x, y, clipBox);
        if (clipFlags == QueueHelper.SearchFile(87737)) {
          MoveToCell(x, y);
        }
      } else {
        MoveToCell(x, y);
      }
    }

    internal void BuildDevice(int x, int y) {
      if (clipping) {
        DisconnectBitmap(x, y);
      } else {
        LineToCell(x, y);
      }
    }

    /// <summary>
    /// Closes the current subpath: under clipping the closing segment back to clipStartX and
    /// clipStartY is clipped first, then GenerateRegistry adds the edge to startX and startY.
    /// </summary>
    internal void IncreaseForm() {
      if (((int)status == QueueHelper.SearchFile(87741) ? 1 : 0) == QueueHelper.SearchFile(87745)) {
      } else {
        if (clipping) {
          DisconnectBitmap(clipStartX, clipStartY);
        }
        GenerateRegistry();
      }
    }

    /// <summary>
    /// Converts accumulated area to a coverage value. It shifts down, takes the absolute value, and
    /// folds the result for the fill rule tested below. It snaps to two levels when antiAliasOff is
    /// set, then clamps to an upper bound.
    /// </summary>
    internal int SaveComponent(int area, bool antiAliasOff) {
      int alpha = area >> QueueHelper.SearchFile(87749);
      if (alpha < QueueHelper.SearchFile(87753)) {
        alpha = -alpha;
      }
      // For this fill rule the value is masked, then mirrored above a limit, so overlap counts
      // that wrap give alternating coverage instead of accumulating.
      if ((int)fillRule == QueueHelper.SearchFile(87757)) {
        alpha &= QueueHelper.SearchFile(87761);
        if (alpha > QueueHelper.SearchFile(87765)) {
          alpha = QueueHelper.SearchFile(87769) - alpha;
        }
      }
      if (antiAliasOff) {
        alpha = alpha > QueueHelper.SearchFile(87773) ? QueueHelper.SearchFile(87781) : QueueHelper.SearchFile(87777);
      }
      if (alpha > QueueHelper.SearchFile(87785)) {
        alpha = QueueHelper.SearchFile(87789);
      }
      return alpha;
    }

    /// <summary>
    /// Closes any open subpath and calls SortEmulator on the store. A null AttachView selects the
    /// first flag; otherwise currentY is set to the store's uriSet, the first row UncheckTextFile
    /// will read.
    /// </summary>
    internal bool NavigateAssembly() {
      IncreaseForm();
      nodeInitialized.SortEmulator();
      if (nodeInitialized.AttachView == null) {
        return QueueHelper.SearchFile(87793) != 0;
      } else {
        currentY = nodeInitialized.uriSet;
        return QueueHelper.SearchFile(87797) != 0;
      }
    }

    /// <summary>
    /// Emits the next non-empty row into scanline. Rows past the store's urlLength end the sweep.
    /// Within a row, cells with the same x are merged, the cell at x gets alpha from (cover
    /// shifted) minus area, and the gap up to the next cell gets alpha from cover alone. That
    /// running cover carries across the whole row.
    /// </summary>
    internal bool UncheckTextFile(ControlSettings scanline, bool antiAliasOff = false) {
      bool found = QueueHelper.SearchFile(87801) != 0;
      while (found) {
        if (currentY > nodeInitialized.urlLength) {
          found = QueueHelper.SearchFile(87805) != 0;
        } else {
          scanline.CheckBookmark(currentY);
          // Cells for the row come as a chain linked through previousLock, visited in chain order.
          PooledRectangle cell = nodeInitialized.PublishReference((uint)currentY);
          int cover = QueueHelper.SearchFile(87809);
          while (cell != null) {
            int x = cell.keywordsID;
            int area = cell.lastHandler;
            cover += cell.firstCategory;
            // The inner loop stops at the first cell with a different x, leaving that cell to
            // start the next group.
            while ((cell = cell.previousLock) != null) {
              if ((cell.keywordsID == x ? 1 : 0) == QueueHelper.SearchFile(87813)) {
                break;
              }
              area += cell.lastHandler;
              cover += cell.firstCategory;
            }
            int alpha;
            // The comparison is unsigned, so a negative area counts as a large value.
            if ((uint)area > (uint)QueueHelper.SearchFile(87817)) {
              alpha = SaveComponent((cover << QueueHelper.SearchFile(87821)) - area, antiAliasOff);
              if ((uint)alpha > (uint)QueueHelper.SearchFile(87825)) {
                scanline.ListActivity(x, alpha);
              }
              x += QueueHelper.SearchFile(87829);
            }
            // A run is emitted only when the next cell lies beyond x; its length is the distance
            // from x to that cell.
            if ((byte)(cell == null ? QueueHelper.SearchFile(87833) : cell.keywordsID > x ? 1 : 0) != 0) {
              alpha = SaveComponent(cover << QueueHelper.SearchFile(87837), antiAliasOff);
              if ((uint)alpha > (uint)QueueHelper.SearchFile(87841)) {
                scanline.AttachView(x, cell.keywordsID - x, alpha);
              }
            }
          }
          // The sweep stops at the first row that produced spans, so each call delivers at most
          // one row and leaves currentY on it.
          if ((uint)scanline.OpenOutline() > (uint)QueueHelper.SearchFile(87845)) {
            break;
          }
          currentY += QueueHelper.SearchFile(87849);
        }
      }
      // ExitProject applies any mask to the delivered row before currentY moves on for the next
      // call.
      if (found) {
        scanline.ExitProject(currentY);
        currentY += QueueHelper.SearchFile(87853);
      }
      return found;
    }

    /// <summary>
    /// Rewinds the source to pathId, then reads vertices through ref coordinates and dispatches
    /// each until PathCommands.ExitProject matches the QueueHelper value.
    /// </summary>
    internal void AllocateNode(PathGeneratorAdaptor source, int pathId = 0) {
      double x = QueueHelper.ToggleAssistant(87857);
      double y = QueueHelper.ToggleAssistant(87865);
      source.ToggleBitmap(pathId);
      int command;
      while ((PathCommands.ExitProject(command = source.IncreaseXmlFile(ref x, ref y)) ? 1 : 0) == QueueHelper.SearchFile(87873)) {
        PublishReference(x, y, command);
      }
    }

    internal void AllocateNode(ImageAttribute source, int pathId = 0) {
      double x = QueueHelper.ToggleAssistant(87877);
      double y = QueueHelper.ToggleAssistant(87885);
      source.ToggleBitmap(pathId);
      int command;
      while ((PathCommands.ExitProject(command = source.IncreaseXmlFile(ref x, ref y)) ? 1 : 0) == QueueHelper.SearchFile(87893)) {
        PublishReference(x, y, command);
      }
    }

    /// <summary>
    /// Same loop as AllocateNode, but each point passes through transform before scaling, so stroke
    /// geometry is produced in source units and mapped afterwards.
    /// </summary>
    internal void EnableWindow(PathGeneratorAdaptor source, AffineTransform transform, int pathId = 0) {
      double x = QueueHelper.ToggleAssistant(87897);
      double y = QueueHelper.ToggleAssistant(87905);
      source.ToggleBitmap(pathId);
      int command;
      while ((PathCommands.ExitProject(command = source.IncreaseXmlFile(ref x, ref y)) ? 1 : 0) == QueueHelper.SearchFile(87913)) {
        transform.TransformPoint(ref x, ref y);
        PublishReference(x, y, command);
      }
    }

    /// <summary>
    /// Closes a still-open subpath when status shows one, moves the store's cursor, and records the
    /// new start for a later close.
    /// </summary>
    private void MoveToCell(int x, int y) {
      if ((int)status == QueueHelper.SearchFile(87917)) {
        GenerateRegistry();
      }
      nodeInitialized.FormatTextFile(x, y);
      startX = x;
      startY = y;
      status = (QueueAttribute.PathStatus)QueueHelper.SearchFile(87921);
    }

    /// <summary>
    /// A line reaches the store only when status passes this test. Status is then updated so
    /// GenerateRegistry knows there is an edge to close.
    /// </summary>
    private void LineToCell(int x, int y) {
      if ((uint)(int)status > (uint)QueueHelper.SearchFile(87925)) {
        nodeInitialized.DisableOutline(x, y);
        status = (QueueAttribute.PathStatus)QueueHelper.SearchFile(87929);
      }
    }

    /// <summary>
    /// The status change after drawing means a repeated close adds no second closing edge.
    /// </summary>
    internal void GenerateRegistry() {
      if ((int)status == QueueHelper.SearchFile(87933)) {
        nodeInitialized.DisableOutline(startX, startY);
        status = (QueueAttribute.PathStatus)QueueHelper.SearchFile(87937);
      }
    }

    /// <summary>
    /// Clips the segment from the previous raw point to (x, y). When both region codes match, the
    /// point passes through only for the single code value tested below; any other matching code
    /// emits nothing. Differing codes send the segment to ExitDevice, whose points are fed in order
    /// as a move or lines depending on status.
    /// </summary>
    internal void DisconnectBitmap(int x, int y) {
      int flags = CheckDialog(x, y, clipBox);
      if (clipFlags == flags) {
        if (flags == QueueHelper.SearchFile(87941)) {
          if ((int)status == QueueHelper.SearchFile(87945)) {
            MoveToCell(x, y);
          } else {
            LineToCell(x, y);
          }
        }
      } else {
        // The fixed array size is the upper bound of points ExitDevice can write for one segment.
        int[] pointsX = new int[QueueHelper.SearchFile(87949)];
        int[] pointsY = new int[QueueHelper.SearchFile(87953)];
        int pointCount = ExitDevice(clipPreviousX, clipPreviousY, x, y, clipBox, pointsX, pointsY);
        int pointIndex = QueueHelper.SearchFile(87957);
        while (pointCount > QueueHelper.SearchFile(87973)) {
          pointCount -= QueueHelper.SearchFile(87969);
          if ((int)status == QueueHelper.SearchFile(87961)) {
            MoveToCell(pointsX[pointIndex], pointsY[pointIndex]);
          } else {
            LineToCell(pointsX[pointIndex], pointsY[pointIndex]);
          }
          pointIndex += QueueHelper.SearchFile(87965);
        }
      }
      // The new point becomes the previous point whether or not anything was emitted.
      clipFlags = flags;
      clipPreviousX = x;
      clipPreviousY = y;
    }

    /// <summary>
    /// Builds a region code from four strict comparisons against the box edges, each shifted into
    /// its own bit position. A point exactly on an edge is not outside on that side.
    /// </summary>
    internal int CheckDialog(int x, int y, ReferenceInfo box) {
      int beforeX = x < box.keywordsID ? QueueHelper.SearchFile(87981) : QueueHelper.SearchFile(87977);
      int beforeY = y < box.windowAvailable ? QueueHelper.SearchFile(87989) : QueueHelper.SearchFile(87985);
      int afterX = x > box.firstCategory ? QueueHelper.SearchFile(87997) : QueueHelper.SearchFile(87993);
      int afterY = y > box.lastHandler ? QueueHelper.SearchFile(88005) : QueueHelper.SearchFile(88001);
      return afterX | afterY << QueueHelper.SearchFile(88009) | beforeX << QueueHelper.SearchFile(88013) | beforeY << QueueHelper.SearchFile(88017);
    }

    /// <summary>
    /// Parametric clipping of one segment against box, writing up to several points and returning
    /// how many. Travel direction picks entry and exit edges: rightward motion enters at keywordsID
    /// and leaves at firstCategory. Example: with a box from 0 to 10 and a segment from x=-5 to
    /// x=5, deltaX is 10 and tInX = (0 - -5) / 10 = 0.5, the fraction of the segment at the left
    /// edge.
    /// </summary>
    internal int ExitDevice(int x1, int y1, int x2, int y2, ReferenceInfo box, int[] pointsX, int[] pointsY) {
      int index = QueueHelper.SearchFile(88021);
      double deltaX = x2 - x1;
      double deltaY = y2 - y1;
      int count = QueueHelper.SearchFile(88025);
      // A zero delta is replaced by one of two ToggleDialog values, chosen by which side of the
      // minimum edge x1 lies on, so the divisions below use that value instead.
      if (deltaX == QueueHelper.ToggleAssistant(88029)) {
        deltaX = x1 > box.keywordsID ? QueueHelper.ToggleDialog(88041) : QueueHelper.ToggleDialog(88037);
      }
      float xIn;
      float xOut;
      if (deltaX > QueueHelper.ToggleAssistant(88045)) {
        xIn = box.keywordsID;
        xOut = box.firstCategory;
      } else {
        xIn = box.firstCategory;
        xOut = box.keywordsID;
      }
      double tInX = (xIn - x1) / deltaX;
      if (deltaY == QueueHelper.ToggleAssistant(88053)) {
        deltaY = y1 > box.windowAvailable ? QueueHelper.ToggleDialog(88065) : QueueHelper.ToggleDialog(88061);
      }
      double yIn;
      double yOut;
      if (deltaY > QueueHelper.ToggleAssistant(88069)) {
        yIn = box.windowAvailable;
        yOut = box.lastHandler;
      } else {
        yIn = box.lastHandler;
        yOut = box.windowAvailable;
      }
      double tInY = (yIn - y1) / deltaY;
      double tIn1;
      double tIn2;
      // tIn1 is the earlier entry crossing and tIn2 the later; the segment is inside the box only
      // after both.
      if (tInX < tInY) {
        tIn1 = tInX;
        tIn2 = tInY;
      } else {
        tIn1 = tInY;
        tIn2 = tInX;
      }
      if ((!(tIn1 <= QueueHelper.ToggleAssistant(88077)) ? 1 : 0) == QueueHelper.SearchFile(88085)) {
        if (QueueHelper.ToggleAssistant(88089) < tIn1) {
          pointsX[index] = (int)xIn;
          pointsY[index] = (int)yIn;
          index += QueueHelper.SearchFile(88097);
          count += QueueHelper.SearchFile(88101);
        }
        if ((!(tIn2 <= QueueHelper.ToggleAssistant(88105)) ? 1 : 0) == QueueHelper.SearchFile(88113)) {
          double tOutX = (xOut - x1) / deltaX;
          double tOutY = (yOut - y1) / deltaY;
          double tOut1 = tOutX < tOutY ? tOutX : tOutY;
          // When the later entry precedes the first exit, an entry point and an exit point (or the
          // end point) are written; otherwise the segment passes by a corner and that corner is
          // written instead.
          if ((byte)(tIn2 > QueueHelper.ToggleAssistant(88117) ? QueueHelper.SearchFile(88133) : tOut1 > QueueHelper.ToggleAssistant(88125) ? 1 : 0) != 0) {
            if ((!(tIn2 <= tOut1) ? 1 : 0) == QueueHelper.SearchFile(88137)) {
              if (tIn2 > QueueHelper.ToggleAssistant(88141)) {
                if (tInX > tInY) {
                  pointsX[index] = (int)(xIn + QueueHelper.ToggleAssistant(88149));
                  pointsY[index] = (int)(y1 + deltaY * tInX + QueueHelper.ToggleAssistant(88157));
                } else {
                  pointsX[index] = (int)(x1 + deltaX * tInY + QueueHelper.ToggleAssistant(88165));
                  pointsY[index] = (int)(yIn + QueueHelper.ToggleAssistant(88173));
                }
                index += QueueHelper.SearchFile(88181);
                count += QueueHelper.SearchFile(88185);
              }
              if (tOut1 < QueueHelper.ToggleAssistant(88189)) {
                if (tOutX < tOutY) {
                  pointsX[index] = (int)(xOut + QueueHelper.ToggleAssistant(88197));
                  pointsY[index] = (int)(y1 + deltaY * tOutX + QueueHelper.ToggleAssistant(88205));
                } else {
                  pointsX[index] = (int)(x1 + deltaX * tOutY + QueueHelper.ToggleAssistant(88213));
                  pointsY[index] = (int)(yOut + QueueHelper.ToggleAssistant(88221));
                }
              } else {
                pointsX[index] = x2;
                pointsY[index] = y2;
              }
              index += QueueHelper.SearchFile(88229);
              count += QueueHelper.SearchFile(88233);
            } else {
              if (tInX > tInY) {
                pointsX[index] = (int)(xIn + QueueHelper.ToggleAssistant(88237));
                pointsY[index] = (int)(yOut + QueueHelper.ToggleAssistant(88245));
              } else {
                pointsX[index] = (int)(xOut + QueueHelper.ToggleAssistant(88253));
                pointsY[index] = (int)(yIn + QueueHelper.ToggleAssistant(88261));
              }
              index += QueueHelper.SearchFile(88269);
              count += QueueHelper.SearchFile(88273);
            }
          }
        }
      }
      return count;
    }

    /// <summary>
    /// Strokes a path with pen and rasterises the outline. Width comes from pen.lastHandler and is
    /// raised so that width times the transform's scale reaches a floor. Without dashes the source
    /// goes straight into the stroker; with dashes it first passes through a Dasher. The result is
    /// read through toolbarProvider and transformed by EnableWindow.
    /// </summary>
    internal void DeleteEditor(ImageAttribute source, LineStyleSnapshot pen, AffineTransform transform, double scale = 1d, bool ignored = false, bool widenThinLines = false) {
      double transformScale = SymbolManager.ExtractControl(transform);
      double width = pen.lastHandler;
      // Dividing the floor by transformScale keeps the stroke at least that wide after
      // transformation.
      if (width * transformScale < QueueHelper.ToggleAssistant(88285)) {
        width = QueueHelper.ToggleAssistant(88293) / transformScale;
      }
      if ((!(width >= QueueHelper.ToggleAssistant(88301)) ? 1 : 0) == QueueHelper.SearchFile(88309) && widenThinLines) {
        width *= QueueHelper.ToggleAssistant(88313);
      }
      // A null dash array or one whose length equals the tested value means a solid stroke.
      if ((byte)(pen.managerCache == null ? QueueHelper.SearchFile(88325) : pen.managerCache.Length == QueueHelper.SearchFile(88321) ? 1 : 0) != 0) {
        outlineTable.GenerateView();
        outlineTable.LoadConnection = pen.windowAvailable;
        outlineTable.ToggleMenu = pen.firstCategory;
        outlineTable.CopyProcess = (float)pen.previousLock;
        outlineTable.DeleteEditor = (float)width;
        toolbarProvider.OpenNetwork(source, outlineTable);
        EnableWindow(toolbarProvider, transform, QueueHelper.SearchFile(88329));
      } else {
        Dasher dashGenerator = new Dasher();
        double[] dashes = pen.managerCache;
        // When the length test passes, the array is replaced by two back-to-back copies, so [a, b,
        // c] becomes [a, b, c, a, b, c].
        if (dashes.Length % QueueHelper.SearchFile(88333) == QueueHelper.SearchFile(88337)) {
          double[] doubled = new double[dashes.Length * QueueHelper.SearchFile(88341)];
          System.Array.Copy((System.Array)dashes, QueueHelper.SearchFile(88345), (System.Array)doubled, QueueHelper.SearchFile(88349), dashes.Length);
          System.Array.Copy((System.Array)dashes, QueueHelper.SearchFile(88353), (System.Array)doubled, dashes.Length, dashes.Length);
          dashes = doubled;
        }
        for (int i = QueueHelper.SearchFile(88357); i < dashes.Length; i += QueueHelper.SearchFile(88401)) {
          double dashLength = dashes[i];
          // Dash and gap lengths are each clamped before scale is applied, so a zero or negative
          // entry does not reach the Dasher.
          if ((!(dashLength <= QueueHelper.ToggleAssistant(88361)) ? 1 : 0) == QueueHelper.SearchFile(88369)) {
            dashLength = QueueHelper.ToggleAssistant(88373);
          }
          double gapLength = dashes[i + QueueHelper.SearchFile(88381)];
          if (gapLength < QueueHelper.ToggleAssistant(88385)) {
            gapLength = QueueHelper.ToggleAssistant(88393);
          }
          dashGenerator.GenerateRegistry(dashLength * scale, gapLength * scale);
        }
        // The starting dash offset is scaled like the dash lengths; the stroke width is not
        // multiplied by scale.
        dashGenerator.DisconnectBitmap(pen.activeWrapper * scale);
        outlineTable.GenerateView();
        outlineTable.LoadConnection = pen.windowAvailable;
        outlineTable.ToggleMenu = pen.firstCategory;
        outlineTable.CopyProcess = (float)pen.previousLock;
        outlineTable.DeleteEditor = (float)width;
        // Chain order is source into dasher, dasher into stroker through dashedSource, then
        // stroker read by toolbarProvider.
        PathGeneratorAdaptor dashedSource = new PathGeneratorAdaptor();
        dashedSource.OpenNetwork(source, dashGenerator);
        toolbarProvider.OpenNetwork(dashedSource, outlineTable);
        EnableWindow(toolbarProvider, transform, QueueHelper.SearchFile(88405));
      }
    }

    private enum AntiAliasScale : int {
      Scale = 256,
      Mask = 255,
      Scale2 = 512,
      Mask2 = 511
    }

    /// <summary>
    /// status is cast to and from ints returned by QueueHelper.SearchFile, so the comparisons in
    /// this class test those ints rather than these names.
    /// </summary>
    private enum PathStatus : int {
      Initial,
      MoveTo,
      LineTo
    }
  }
}
