/*
 * Defines four ViewFactory subclasses that each build an instance from a stream with a static
 * UpdateXmlFile. Each one reads from the stream's current position and threads the inherited
 * logToken flag through every ViewFactory read helper. Menu fills a uint array, either directly or
 * by widening and scaling ushort values, depending on firstCategory. NetworkConverter reads one
 * uint followed by one ushort. DatabaseSite reads a small header and a table of PartitionConverter
 * entries, then seeks to each entry's bytes, decodes them as text and keeps up to three strings
 * chosen by entry key; SortDeployment and CopyServer then pick among those strings in fixed
 * fallback orders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class Menu : ViewFactory
  {
    /// <summary>
    /// Sized by UpdateXmlFile from lastHandler; any slot the chosen read mode does not fill keeps
    /// zero.
    /// </summary>
    uint[] reasonCount;

    internal Menu()
    {
      keywordsCount = QueueHelper.SearchFile(1662522);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public uint[] BuildProcess
    {
      get
      {
        return reasonCount;
      }
      set
      {
        reasonCount = value;
      }
    }

    /// <summary>
    /// firstCategory selects the read mode and lastHandler sets the array size; windowAvailable
    /// bounds the element count only in mode 0.
    /// </summary>
    internal static Menu UpdateXmlFile(Stream keywordsID, uint windowAvailable, int firstCategory, int lastHandler)
    {
      long ctrlKey = keywordsID.Position;
      Menu selectValue = new Menu();
      if (windowAvailable > (uint)QueueHelper.SearchFile(1662470))
      {
        selectValue.ConnectNode = (ctrlKey + (Int64)windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1662474);
      }
      // If lastHandler plus the QueueHelper.SearchFile offset is negative, array creation throws
      // OverflowException before anything is read.
      selectValue.reasonCount = new uint[lastHandler + QueueHelper.SearchFile(1662478)];
      UInt16[] sum;
      Boolean tempColumn;
      Int32 port = firstCategory;
      // Mode 0 reads narrower ushort values and widens them into the uint array.
      if (port == 0)
      {
        // The count is the smaller of the array length and windowAvailable divided by a
        // QueueHelper.SearchFile divisor. For example, an array of 10 and a quotient of 4 read
        // only 4 values, and the other 6 slots stay zero.
        sum = new UInt16[Math.Min((Int64)selectValue.reasonCount.Length, windowAvailable / (UInt32)QueueHelper.SearchFile(1662490))];
        // If logToken was false, it becomes whether a QueueHelper.SearchFile value is nonzero; if
        // it was true, it stays true only when the ushort buffer covers the whole array.
        selectValue.logToken = (!selectValue.logToken ? QueueHelper.SearchFile(1662494) : selectValue.reasonCount.Length == sum.Length ? 1 : 0) != 0;
        ViewFactory.HideRegistry(keywordsID, sum, ref selectValue.logToken);

        // Each ushort is multiplied by a QueueHelper.SearchFile factor in int arithmetic, then
        // cast to uint, and stored at the same index.
        for (int index = QueueHelper.SearchFile(1662498); index < sum.Length; index += QueueHelper.SearchFile(1662506))
        {
          selectValue.reasonCount[index] = (uint)(sum[index] * QueueHelper.SearchFile(1662502));
        }
      }
      else if (port == QueueHelper.SearchFile(1662482) || port == QueueHelper.SearchFile(1662486))
      {
        // The flag's state before the read is kept so the test below can combine it with the state
        // ReducePage leaves.
        tempColumn = selectValue.logToken;

        ViewFactory.ReducePage(keywordsID, selectValue.reasonCount, ref selectValue.logToken);
        // When the pre-read flag was false, the outcome depends only on a QueueHelper.SearchFile
        // value; otherwise it depends on whether the post-read flag matches one. A passing test
        // resets logToken from a third QueueHelper.SearchFile value.
        if ((Byte)(!tempColumn ? QueueHelper.SearchFile(1662514) : (selectValue.logToken ? 1 : 0) == QueueHelper.SearchFile(1662510) ? 1 : 0) != 0)
        {
          selectValue.logToken = QueueHelper.SearchFile(1662518) != 0;
        }
      }
      return selectValue;
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public class NetworkConverter : ViewFactory
  {
    private uint lockAvailable;
    UInt16 activeNode;

    internal NetworkConverter()
    {
      keywordsCount = QueueHelper.SearchFile(1662534);
    }

    internal UInt32 ToggleFunction
    {
      get
      {
        return lockAvailable;
      }
      set
      {
        lockAvailable = value;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public UInt16 OrderImage
    {
      get
      {
        return activeNode;
      }
      set
      {
        activeNode = value;
      }
    }

    /// <summary>
    /// The layout is one uint followed by one ushort, and the stream advances past both.
    /// </summary>
    internal static NetworkConverter UpdateXmlFile(Stream keywordsID, uint windowAvailable)
    {
      long ctrlKey = keywordsID.Position;
      NetworkConverter selectValue = new NetworkConverter();
      if (windowAvailable > (uint)QueueHelper.SearchFile(1662526))
      {
        selectValue.ConnectNode = (ctrlKey + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1662530);
      }

      selectValue.lockAvailable = ViewFactory.UnregisterAction(keywordsID, ref selectValue.logToken);
      selectValue.activeNode = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);

      return selectValue;
    }
  }

  /// <summary>
  /// Parses a header plus a table of PartitionConverter entries, then resolves up to three strings
  /// from data that the entries point to.
  /// </summary>
  class DatabaseSite : ViewFactory
  {
    internal DatabaseSite()
    {
      keywordsCount = QueueHelper.SearchFile(1662646);
      // Each of the three strings starts at LineManager.ExtractControl(1501), the same value that
      // SortDeployment and CopyServer treat as unset, so a string the parse never assigns falls
      // through to the next choice.
      filterDisposed = LineManager.ExtractControl(1501);
      outputHandle = LineManager.ExtractControl(1501);
      childContainer = LineManager.ExtractControl(1501);
    }
    string outputHandle;
    internal string TestDirectory { get { return outputHandle; } set { outputHandle = value; } }
    string childContainer;
    internal string BuildDrive { get { return childContainer; } set { childContainer = value; } }
    string filterDisposed;
    internal string ConnectPlugin
    {
      get
      {
        return filterDisposed;
      }
      set
      {
        filterDisposed = value;
      }
    }
    ushort lockAvailable;
    internal ushort ToggleFunction
    {
      get
      {
        return lockAvailable;
      }
      set
      {
        lockAvailable = value;
      }
    }
    ushort urlDisposed;
    internal ushort EditAction
    {
      get
      {
        return urlDisposed;
      }
      set
      {
        urlDisposed = value;
      }
    }
    ushort timerPosition;
    internal ushort DeleteBuilder
    {
      get
      {
        return timerPosition;
      }
      set
      {
        timerPosition = value;
      }
    }
    PartitionConverter[] lastSyncObject;
    internal PartitionConverter[] TestTreeNode
    {
      get
      {
        return lastSyncObject;
      }
      set
      {
        lastSyncObject = value;
      }
    }

    /// <summary>
    /// delivers child or output or filter
    /// </summary>
    internal string SortDeployment()
    {
      // The == test compares string contents. The first field that differs from the unset value
      // wins; if all three are unset, filterDisposed is returned unchanged.
      string sum = childContainer;
      if (sum == LineManager.ExtractControl(1501))
      {
        sum = outputHandle;
      }
      if (sum == LineManager.ExtractControl(1501))
      {
        sum = filterDisposed;
      }
      return sum;
    }

    /// <summary>
    /// delivers output or child or filter
    /// </summary>
    internal string CopyServer()
    {
      // Same fallback scheme as SortDeployment, but outputHandle is tried before childContainer.
      string sum = outputHandle;
      if (sum == LineManager.ExtractControl(1501))
      {
        sum = childContainer;
      }
      if (sum == LineManager.ExtractControl(1501))
      {
        sum = filterDisposed;
      }
      return sum;
    }

    /// <summary>
    /// The header holds three ushort values: the first, then urlDisposed as the entry count, then
    /// timerPosition as the offset of the data area from the record start ctrlKey.
    /// </summary>
    internal static DatabaseSite UpdateXmlFile(Stream keywordsID, uint windowAvailable)
    {
      long ctrlKey = keywordsID.Position;
      DatabaseSite selectValue = new DatabaseSite();
      if (windowAvailable > (uint)QueueHelper.SearchFile(1662538))
      {
        selectValue.ConnectNode = (ctrlKey + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1662542);
      }

      selectValue.lockAvailable = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      selectValue.urlDisposed = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      selectValue.timerPosition = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      // A count of zero yields an empty array and skips both loops, so all three strings keep
      // their unset value.
      selectValue.lastSyncObject = new PartitionConverter[selectValue.urlDisposed];
      for (int csharpIndex = QueueHelper.SearchFile(1662546); csharpIndex < selectValue.urlDisposed; csharpIndex += QueueHelper.SearchFile(1662554))
      {
        // Entries are read back to back, six ushort values each, straight after the header.
        selectValue.lastSyncObject[csharpIndex] = PartitionConverter.UpdateXmlFile(keywordsID, QueueHelper.SearchFile(1662550));
      }

      // Maps an entry's UncheckProcess key to its decoded text.
      Dictionary<int, string> methodsID = new Dictionary<int, string>();

      for (int index = QueueHelper.SearchFile(1662558); index < selectValue.urlDisposed; index += QueueHelper.SearchFile(1662618))
      {
        // Entry fields used here: ConnectFile picks the decoder, UncheckProcess is the key,
        // ExtractRegistry is the byte length and CleanFunction is the offset within the data area.
        int controlView = selectValue.lastSyncObject[index].ConnectFile;
        int workItemDisposedEventSubscribable = selectValue.lastSyncObject[index].UncheckProcess;
        int notSelectable = selectValue.lastSyncObject[index].ExtractRegistry;
        int enableRaisingEvents = selectValue.lastSyncObject[index].CleanFunction;

        // The target is ctrlKey + timerPosition + CleanFunction; for example, a record at 200 with
        // data offset 40 and entry offset 12 lands at 252. The origin comes from
        // QueueHelper.SearchFile.
        long parentLine = keywordsID.Seek(ctrlKey + selectValue.timerPosition + enableRaisingEvents, (SeekOrigin)QueueHelper.SearchFile(1662562));
        // The buffer is sized from the entry's declared length, and decoding below always uses the
        // full buffer length.
        Byte[] computeResult = new Byte[notSelectable];
        Int32 bytesRead = keywordsID.Read(computeResult, QueueHelper.SearchFile(1662566), notSelectable);
        string aSum;
        // Only entries whose key passes this test are decoded; all others are skipped without
        // touching methodsID.
        if ((Byte)(!(workItemDisposedEventSubscribable != QueueHelper.SearchFile(1662570) && workItemDisposedEventSubscribable != QueueHelper.SearchFile(1662574)) ? QueueHelper.SearchFile(1662582) : workItemDisposedEventSubscribable == QueueHelper.SearchFile(1662578) ? 1 : 0) != 0)
        {
          if ((Byte)(controlView == 0 ? QueueHelper.SearchFile(1662590) : controlView == QueueHelper.SearchFile(1662586) ? 1 : 0) != 0)
          //for UTF-16 with and without Unicode SDF
          {
            // A length divisible by a QueueHelper.SearchFile value is decoded as big-endian UTF-16
            // by Encoding.BigEndianUnicode; other lengths go through
            // StreamInfo.SortEmulator.OpenOutline.
            aSum = (notSelectable % QueueHelper.SearchFile(1662594)) == 0 ?
              System.Text.Encoding.BigEndianUnicode.GetString(computeResult, QueueHelper.SearchFile(1662602), computeResult.Length) :
              StreamInfo.SortEmulator.OpenOutline(computeResult, QueueHelper.SearchFile(1662598), computeResult.Length);
          }
          else
          {
            aSum = StreamInfo.SortEmulator.OpenOutline(computeResult, QueueHelper.SearchFile(1662606), computeResult.Length);
          }

          // Whether the text is stored depends on matching ContainsKey's result against a
          // QueueHelper.SearchFile value, which governs how a repeated key is handled.
          if ((methodsID.ContainsKey(workItemDisposedEventSubscribable) ? 1 : 0) == QueueHelper.SearchFile(1662610))
          {
            methodsID[workItemDisposedEventSubscribable] = aSum;
          }

          // The scan stops early once the map holds a QueueHelper.SearchFile count of keys,
          // leaving later entries unread.
          if (methodsID.Count == QueueHelper.SearchFile(1662614))
          {
            break;
          }
        }
      }

      // Replace strips every occurrence of the LineManager.ExtractControl(494225) string from the
      // stored text before it is assigned.
      if (methodsID.ContainsKey(QueueHelper.SearchFile(1662622)))
      {
        selectValue.outputHandle = methodsID[QueueHelper.SearchFile(1662626)].Replace(LineManager.ExtractControl(494225), "");
      }

      if (methodsID.ContainsKey(QueueHelper.SearchFile(1662630)))
      {
        selectValue.childContainer = methodsID[QueueHelper.SearchFile(1662634)].Replace(LineManager.ExtractControl(494225), "");
      }

      if (methodsID.ContainsKey(QueueHelper.SearchFile(1662638)))
      {
        selectValue.filterDisposed = methodsID[QueueHelper.SearchFile(1662642)].Replace(LineManager.ExtractControl(494225), "");
      }

      return selectValue;
    }
  }


  /// <summary>
  /// One six-ushort table entry read by DatabaseSite.UpdateXmlFile; that method uses ConnectFile,
  /// UncheckProcess, ExtractRegistry and CleanFunction.
  /// </summary>
  class PartitionConverter : ViewFactory
  {
    internal PartitionConverter()
    {
    }

    ushort lockAvailable;
    internal ushort ConnectFile { get { return lockAvailable; } set { lockAvailable = value; } }
    ushort lastCategory;
    internal ushort SaveTextFile { get { return lastCategory; } set { lastCategory = value; } }
    ushort activeContainer;
    internal ushort CopyForm { get { return activeContainer; } set { activeContainer = value; } }
    ushort nextVariable;
    internal ushort UncheckProcess { get { return nextVariable; } set { nextVariable = value; } }
    ushort variableAvailable;
    internal ushort ExtractRegistry { get { return variableAvailable; } set { variableAvailable = value; } }
    ushort windowColumn;
    internal ushort CleanFunction { get { return windowColumn; } set { windowColumn = value; } }

    /// <summary>
    /// The six values are read in declaration order from the current position, so the stream ends
    /// just past this entry, ready for the next one.
    /// </summary>
    internal static PartitionConverter UpdateXmlFile(Stream keywordsID, int windowAvailable)
    {
      long ctrlKey = keywordsID.Position;
      PartitionConverter selectValue = new PartitionConverter();
      if (windowAvailable > QueueHelper.SearchFile(1662650))
      {
        selectValue.ConnectNode = (ctrlKey + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1662654);
      }

      selectValue.lockAvailable = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      selectValue.lastCategory = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      selectValue.activeContainer = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      selectValue.nextVariable = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      selectValue.variableAvailable = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      selectValue.windowColumn = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);

      return selectValue;
    }
  }
}
