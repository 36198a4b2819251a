/*
 * Parses one fixed-layout binary record from a stream into a DeploymentSerializer, whose fields
 * are plain backing stores behind pass-through properties. UpdateXmlFile reads the fields one
 * after another from the stream's current position, using ViewFactory helpers: AllocateOptions for
 * ushort values, BatchBuildDomain for short values, UnregisterAction for uint values and
 * GenerateNode for a byte block. The inherited logToken flag is passed by reference into every one
 * of those calls. One field is computed rather than read, and the last four reads happen only when
 * the first ushort read exceeds thresholds from QueueHelper.SearchFile, so the bytes consumed
 * depend on that first value.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;

namespace GARSALIX.Applications.PDFXplorer
{
  /// <summary>
  /// The properties do no validation or conversion, so each holds whatever UpdateXmlFile parsed or
  /// a caller assigned afterwards.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class DeploymentSerializer : ViewFactory

  {
    /// <summary>
    /// Only the inherited keywordsCount is set here; every other field stays at its default until
    /// UpdateXmlFile assigns it.
    /// </summary>
    internal DeploymentSerializer()
    {
      keywordsCount = QueueHelper.SearchFile(1662694);
    }


    #region Relay stuff

    #region unSigned

    #region UInt16

    /// <summary>
    /// Filled by the first read in UpdateXmlFile, and later compared against two thresholds to
    /// decide whether managerToken, cancelToken, wrapperHandle and managerPosition are read from
    /// the stream.
    /// </summary>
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

    ushort firstName;
    internal ushort ConnectDevice
    {
      get
      {
        return firstName;
      }
      set
      {
        firstName = value;
      }
    }

    ushort firstLock;
    internal ushort DisconnectSelection
    {
      get
      {
        return firstLock;
      }
      set
      {
        firstLock = value;
      }
    }

    ushort nextManager;
    internal ushort AttachClient
    {
      get
      {
        return nextManager;
      }
      set
      {
        nextManager = value;
      }
    }

    ushort rootName;
    internal ushort SaveLine
    {
      get
      {
        return rootName;
      }
      set
      {
        rootName = value;
      }
    }

    ushort childSession;
    internal ushort RebuildDeployment
    {
      get
      {
        return childSession;
      }
      set
      {
        childSession = value;
      }
    }

    ushort previousNames;
    internal ushort SearchReference
    {
      get
      {
        return previousNames;
      }
      set
      {
        previousNames = value;
      }
    }


    /// <summary>
    /// keywordsEnabled and wrapperMap are the last two reads that happen on every call, taken right
    /// after logLength.
    /// </summary>
    ushort keywordsEnabled;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public UInt16 ListStream
    {
      get
      {
        return keywordsEnabled;
      }
      set
      {
        keywordsEnabled = value;
      }
    }

    ushort wrapperMap;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public UInt16 EditActivity
    {
      get
      {
        return wrapperMap;
      }
      set
      {
        wrapperMap = value;
      }
    }

    #endregion
    #region UInt32

    /// <summary>
    /// The five uint fields are read back to back, straight after the handlerToken byte block.
    /// </summary>
    uint managerSet;
    internal uint RegisterSymbol
    {
      get
      {
        return managerSet;
      }
      set
      {
        managerSet = value;
      }
    }

    uint lockID;
    internal uint PrintRegistry
    {
      get
      {
        return lockID;
      }
      set
      {
        lockID = value;
      }
    }

    uint childColor;
    internal uint FormatMethod
    {
      get
      {
        return childColor;
      }
      set
      {
        childColor = value;
      }
    }

    uint currentCaption;
    internal uint AttachQueue
    {
      get
      {
        return currentCaption;
      }
      set
      {
        currentCaption = value;
      }
    }

    uint parentColor;
    internal uint DeleteOutline
    {
      get
      {
        return parentColor;
      }
      set
      {
        parentColor = value;
      }
    }

    #endregion
    #endregion unSigned

    #region Signed

    #region Int16

    short colorInitialized;
    internal short ReplacePane
    {
      get
      {
        return colorInitialized;
      }
      set
      {
        colorInitialized = value;
      }
    }

    short keywordsSet;
    internal short JoinReference
    {
      get
      {
        return keywordsSet;
      }
      set
      {
        keywordsSet = value;
      }
    }

    short idEnabled;
    internal short UnregisterStore
    {
      get
      {
        return idEnabled;
      }
      set
      {
        idEnabled = value;
      }
    }

    short namesToken;
    internal short AllocateReference
    {
      get
      {
        return namesToken;
      }
      set
      {
        namesToken = value;
      }
    }

    short propStoreID;
    internal short DeleteStream
    {
      get
      {
        return propStoreID;
      }
      set
      {
        propStoreID = value;
      }
    }

    short logID;
    internal short CopyView
    {
      get
      {
        return logID;
      }
      set
      {
        logID = value;
      }
    }

    short outputSet;
    internal short ShowReference
    {
      get
      {
        return outputSet;
      }
      set
      {
        outputSet = value;
      }
    }

    short nodeSet;
    internal short TestAddin
    {
      get
      {
        return nodeSet;
      }
      set
      {
        nodeSet = value;
      }
    }

    short valuesSet;
    internal short SelectDrive
    {
      get
      {
        return valuesSet;
      }
      set
      {
        valuesSet = value;
      }
    }

    short outputDisposed;
    internal short ToggleProcess
    {
      get
      {
        return outputDisposed;
      }
      set
      {
        outputDisposed = value;
      }
    }

    short currentWindow;
    internal short PublishConfig
    {
      get
      {
        return currentWindow;
      }
      set
      {
        currentWindow = value;
      }
    }

    short lockLength;
    internal short DisconnectContext
    {
      get
      {
        return lockLength;
      }
      set
      {
        lockLength = value;
      }
    }

    /// <summary>
    /// activeData, timerEnabled and logLength are read from the stream in this order; parentWindow
    /// is derived from them.
    /// </summary>
    short activeData;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Int16 PrintXmlFile
    {
      get
      {
        return activeData;
      }
      set
      {
        activeData = value;
      }
    }

    short timerEnabled;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Int16 RemoveView
    {
      get
      {
        return timerEnabled;
      }
      set
      {
        timerEnabled = value;
      }
    }

    short logLength;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Int16 SelectMemory
    {
      get
      {
        return logLength;
      }
      set
      {
        logLength = value;
      }
    }

    /// <summary>
    /// Never read from the stream; UpdateXmlFile sets it from PrintXmlFile, RemoveView and
    /// SelectMemory.
    /// </summary>
    short parentWindow;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Int16 DeployReference
    {
      get
      {
        return parentWindow;
      }
      set
      {
        parentWindow = value;
      }
    }

    #endregion
    #region Int32

    /// <summary>
    /// Both Int32 fields get a default from QueueHelper.SearchFile and are replaced by stream
    /// values only when lockAvailable exceeds a threshold.
    /// </summary>
    int managerToken;
    internal int SortTemplate
    {
      get
      {
        return managerToken;
      }
      set
      {
        managerToken = value;
      }
    }

    int cancelToken;
    internal int CheckDirectory
    {
      get
      {
        return cancelToken;
      }
      set
      {
        cancelToken = value;
      }
    }

    #endregion
    #endregion signed

    /// <summary>
    /// The array length comes from QueueHelper.SearchFile, and GenerateNode fills it in place, so
    /// the stream advances by that many bytes in the middle of the record.
    /// </summary>
    byte[] handlerToken;
    internal byte[] ProcessPane
    {
      get
      {
        return handlerToken;
      }
      set
      {
        handlerToken = value;
      }
    }

    #endregion Relay stuff

    #region Linked Stuff
    /// <summary>
    /// Read only when lockAvailable passes the second threshold; otherwise wrapperHandle stays zero
    /// and managerPosition is computed from firstCategory.
    /// </summary>
    short wrapperHandle;
    internal short CheckToolbar
    {
      get
      {
        return wrapperHandle;
      }
      set
      {
        wrapperHandle = value;
      }
    }
    short managerPosition;
    internal short DeleteLine
    {
      get
      {
        return managerPosition;
      }
      set
      {
        managerPosition = value;
      }
    }
    #endregion Linked Stuff

    /// <summary>
    /// The caller must position keywordsID at the start of the record, because every read advances
    /// the stream from there; afterwards the stream sits just past the last field consumed.
    /// windowAvailable is the declared record size, and firstCategory only affects the fallback
    /// managerPosition.
    /// </summary>
    internal static DeploymentSerializer UpdateXmlFile(Stream keywordsID, uint windowAvailable, int firstCategory)
    {
      // The start position is captured before any read so that the bounds check below measures
      // from the record's first byte.
      long ctrlKey = keywordsID.Position;
      DeploymentSerializer selectValue = new DeploymentSerializer();
      // When the declared size is above a threshold, ConnectNode records how the overrun test
      // compares with a QueueHelper.SearchFile value. For example, start 100, size 50 and stream
      // length 120 give 150 > 120, which is 1. The result does not stop the reads that follow.
      if (windowAvailable > (uint)QueueHelper.SearchFile(1662658))
      {
        selectValue.ConnectNode = (ctrlKey + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1662662);
      }

      // The order of the reads from here on is the record layout: moving or removing one line
      // shifts every later field to the wrong bytes. Sharing logToken by reference lets each
      // helper see the state left by the previous read.
      selectValue.lockAvailable = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      selectValue.colorInitialized = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      selectValue.firstName = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      selectValue.firstLock = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      selectValue.nextManager = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      selectValue.keywordsSet = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);

      selectValue.idEnabled = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      selectValue.namesToken = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      selectValue.propStoreID = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      selectValue.logID = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      selectValue.outputSet = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      selectValue.nodeSet = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      selectValue.valuesSet = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      selectValue.outputDisposed = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      selectValue.currentWindow = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      selectValue.lockLength = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      // A new buffer per instance, so the block read here is not shared with other
      // DeploymentSerializer objects.
      selectValue.handlerToken = new Byte[QueueHelper.SearchFile(1662666)];
      ViewFactory.GenerateNode(keywordsID, selectValue.handlerToken, ref selectValue.logToken);

      selectValue.managerSet = ViewFactory.UnregisterAction(keywordsID, ref selectValue.logToken);
      selectValue.lockID = ViewFactory.UnregisterAction(keywordsID, ref selectValue.logToken);
      selectValue.childColor = ViewFactory.UnregisterAction(keywordsID, ref selectValue.logToken);
      selectValue.currentCaption = ViewFactory.UnregisterAction(keywordsID, ref selectValue.logToken);
      selectValue.parentColor = ViewFactory.UnregisterAction(keywordsID, ref selectValue.logToken);
      // The ushort reads resume after the five uint values, continuing the fixed sequence.
      selectValue.rootName = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);

      selectValue.childSession = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      selectValue.previousNames = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      selectValue.activeData = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      selectValue.timerEnabled = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      selectValue.logLength = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      // The arithmetic runs in int and is then cast to short. For example, 100 - 20 + 5 gives 85,
      // while 30000 - (-10000) + 0 = 40000 wraps to -25536 under the default unchecked context.
      selectValue.parentWindow = (short)(selectValue.PrintXmlFile - selectValue.RemoveView + selectValue.SelectMemory);
      selectValue.keywordsEnabled = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);
      selectValue.wrapperMap = ViewFactory.AllocateOptions(keywordsID, ref selectValue.logToken);

      // Defaults are assigned first so they remain when the conditional read below is skipped.
      selectValue.managerToken = QueueHelper.SearchFile(1662670);
      selectValue.cancelToken = QueueHelper.SearchFile(1662674);
      // When this test fails, the record is treated as two uint values shorter, and nothing is
      // consumed for these fields.
      if (selectValue.lockAvailable > QueueHelper.SearchFile(1662678))
      {
        selectValue.managerToken = (int)ViewFactory.UnregisterAction(keywordsID, ref selectValue.logToken);
        selectValue.cancelToken = (int)ViewFactory.UnregisterAction(keywordsID, ref selectValue.logToken);
      }
      // The second threshold decides whether the two trailing shorts come from the stream; the
      // branches are independent of the previous test, so either, both or neither may read.
      if (selectValue.lockAvailable > QueueHelper.SearchFile(1662682))
      {
        selectValue.wrapperHandle = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
        selectValue.managerPosition = ViewFactory.BatchBuildDomain(keywordsID, ref selectValue.logToken);
      }
      else
      {
        // The fallback scales a QueueHelper.ToggleAssistant value by firstCategory and casts the
        // product to Int16; with firstCategory 0 the result is 0.
        selectValue.managerPosition = (Int16)(QueueHelper.ToggleAssistant(1662686) * firstCategory);
      }
      return selectValue;
    }
  }

}
