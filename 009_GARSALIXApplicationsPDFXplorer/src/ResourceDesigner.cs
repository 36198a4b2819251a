/*
 * Declares enumerations of named integer constants, the SolutionAttribute interface and the
 * ViewContext delegate. Nothing here holds state or runs logic, so behavior rests on implementers
 * of the interface and on code that reads these values.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System;

namespace GARSALIX.Applications.PDFXplorer
{
  /// <summary>
  /// Enum ResourceDesigner
  /// </summary>
  public enum ResourceDesigner
  {
    nextValues = 0,
    keywordsToken = 1,
    addressPosition = 2,
    outputCache = 3,
    parentValues = 4,
    childLock = 5,
    lastHandler = 6,
    parentPath = 7,
    outputPosition = 8,
    variableLength = 9,
    /// <summary>
    /// Values run without gaps from 0 to 10, so casting any int in that range gives a named member.
    /// </summary>
    urlCache = 10,
  }

  /// <summary>
  /// Enum WindowType
  /// </summary>
  public enum WindowType
  {
    /// <summary>
    /// Same names and values as the first four ResourceDesigner members, but a distinct type, so
    /// converting between them needs an explicit cast.
    /// </summary>
    nextValues = 0,
    keywordsToken = 1,
    addressPosition = 2,
    outputCache = 3,
  }

  /// <summary>
  /// Interface SolutionAttribute
  /// </summary>
  public interface SolutionAttribute
  {
    object AddMethod { get; }

    VectorToken RebuildDrive { get; }

    SolutionAttribute UncheckLine(VectorToken nextValues);

    SolutionAttribute OrderCondition(VectorToken nextValues);

    SolutionAttribute ClearPciture(SolutionAttribute nextValues, VectorToken keywordsToken);

    /// <summary>
    /// Differs from the overload above only by an extra SolutionAttribute argument before the
    /// VectorToken.
    /// </summary>
    SolutionAttribute ClearPciture(SolutionAttribute nextValues, SolutionAttribute keywordsToken, VectorToken addressPosition);

    SolutionAttribute NavigateDockingPane(SolutionAttribute nextValues, SolutionAttribute keywordsToken);

    int CleanBitmap(int nextValues, int keywordsToken, int addressPosition, int outputCache, int parentValues);

    byte[] CloseBuilder(int nextValues, int keywordsToken);

    void CloneWindow(byte nextValues);

    void SplitImage(VectorDictionary nextValues);

    object SaveProcess();
  }

  /// <summary>
  /// Enum TemplateSerializer
  /// </summary>
  enum TemplateSerializer
  {
    nextValues = 0,
    keywordsToken = 1,
    addressPosition = 2,
    outputCache = 3,
    parentValues = 4,
  }

  /// <summary>
  /// Enum StoreList
  /// </summary>
  enum StoreList
  {
    /// <summary>
    /// Numbering starts at -1, so default(StoreList), which is 0, is keywordsToken rather than
    /// nextValues.
    /// </summary>
    nextValues = -1,
    keywordsToken = 0,
    addressPosition = 1,
    outputCache = 2,
    parentValues = 3,
    childLock = 4,
    lastHandler = 5,
    parentPath = 6,
  }

  /// <summary>
  /// Enum TemplateStream
  /// </summary>
  [Flags]
  enum TemplateStream
  {
    nextValues = 0,
    keywordsToken = 1,
    addressPosition = 2,
    outputCache = 4,
    parentValues = 8,
    childLock = 16,
    /// <summary>
    /// 31 equals 1|2|4|8|16, so this member combines every other nonzero flag, and
    /// HasFlag(lastHandler) is true only when all five are set.
    /// </summary>
    lastHandler = 31,
  }

  /// <summary>
  /// Enum TextFileContext
  /// </summary>
  public enum TextFileContext
  {
    nextValues = 0,
    /// <summary>
    /// Numbering jumps from 0 to 10 here and from 17 to 20 later, so casting 1–9, 18 or 19 yields
    /// unnamed values.
    /// </summary>
    keywordsToken = 10,
    addressPosition = 11,
    outputCache = 12,
    parentValues = 13,
    childLock = 14,
    lastHandler = 15,
    parentPath = 16,
    outputPosition = 17,
    variableLength = 20,
  }

  /// <summary>
  /// Enum StreamSerializer
  /// </summary>
  enum StreamSerializer
  {
    nextValues = 0,
    keywordsToken = 1,
    addressPosition = 2,
    outputCache = 3,
    parentValues = 4,
    childLock = 5,
    lastHandler = 6,
    /// <summary>
    /// Value 7 is skipped, so a cast from 7 gives an unnamed value.
    /// </summary>
    parentPath = 8,
  }

  /// <summary>
  /// Enum TextFileManager
  /// </summary>
  public enum TextFileManager
  {
    nextValues = 0,
    keywordsToken = 1,
    addressPosition = 2,
  }

  /// <summary>
  /// Delegate ViewContext
  /// </summary>
  delegate void ViewContext(AddinStack cosPattern, AspectManager gs, bool isStroke);
}
