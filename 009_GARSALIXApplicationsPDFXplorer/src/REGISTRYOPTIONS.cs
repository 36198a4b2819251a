/*
 * Wraps a backing store chosen by the element type. A StreamConverter backs byte, a NetworkHelper
 * backs int, and the constructor throws for any other T. Most members forward to that store.
 * valuePath caches the store's array so AllocateDockingPane can return it typed as T[].
 * OrderAssembly and IncreaseComponent treat rows of that array as raw bytes and permute bytes
 * within each group before writing or copying, using a different permutation for each element
 * type.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
  public class RegistryOptions<T> : TreeNodeAttribute where T : struct
  {
    /// <summary>
    /// Holds the store's current array. It must be re-read whenever the store reallocates, which
    /// AllocateProject does.
    /// </summary>
    private object valuePath;

    /// <summary>
    /// Uses lookup values for the first two arguments and passes the caller's two values last, as
    /// the four-argument constructor expects.
    /// </summary>
    public RegistryOptions(int nextValues, int keywordsToken)
      : this(AspectSettings.DisposeTreeNode(70850), AspectSettings.DisposeTreeNode(70854), nextValues, keywordsToken)
    {
    }

    public RegistryOptions()
      : this(AspectSettings.DisposeTreeNode(70858), AspectSettings.DisposeTreeNode(70862), AspectSettings.DisposeTreeNode(70866), AspectSettings.DisposeTreeNode(70870))
    {
    }

    /// <summary>
    /// Passes a null array. The byte store ignores the array argument, and the int store receives
    /// null.
    /// </summary>
    internal RegistryOptions(int nextValues, int keywordsToken, int addressPosition, int outputCache)
      : this((T[]) null, nextValues, keywordsToken, addressPosition, outputCache)
    {
    }

    /// <summary>
    /// For T of byte, nextValues is not used and the store builds its own array. For T of int, the
    /// array is cast through object, which is valid only because T is int in that branch.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public RegistryOptions(T[] nextValues, int keywordsToken, int addressPosition, int outputCache, int parentValues)
    {
      this.rootAddress = AspectSettings.DisposeTreeNode(70874) != 0;
      if (typeof (T) == typeof (byte))
      {
        this.valuesDisposed = (IDocumentTrackService) new StreamConverter(keywordsToken, addressPosition, outputCache, parentValues);
        this.valuePath = (object) ((StreamConverter) this.valuesDisposed).AllocateDockingPane;
      }
      else if (typeof (T) == typeof (int))
      {
        int[] maDivs = (int[]) (object) nextValues;
        this.valuesDisposed = (IDocumentTrackService) new NetworkHelper(maDivs, keywordsToken, addressPosition, outputCache, parentValues);
        this.valuePath = (object) ((NetworkHelper) this.valuesDisposed).AllocateDockingPane;
      }
      else
        throw new ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(347421));
      // These two values are copied from the store once, after it is created. They are not
      // refreshed by AllocateProject.
      this.lastHandler = this.valuesDisposed.CheckAssembly;
      this.variableLength = this.valuesDisposed.UncheckEditor;
      this.parentPath = outputCache;
      this.outputPosition = parentValues;
    }

    /// <summary>
    /// The as cast returns null rather than throwing if the cached object is not a T[].
    /// </summary>
    public T[] AllocateDockingPane => this.valuePath as T[];

    internal override bool ListConfig
    {
      get => this.valuesDisposed.ListConfig;
      set => this.valuesDisposed.ListConfig = value;
    }

    /// <summary>
    /// Resizes the store, then re-reads its array so AllocateDockingPane reflects the reallocation.
    /// The early return cannot be reached for instances built here, because the constructor throws
    /// for any T other than byte or int.
    /// </summary>
    internal override void AllocateProject(int nextValues, int keywordsToken, int addressPosition, int outputCache)
    {
      this.parentPath = addressPosition;
      this.outputPosition = outputCache;
      this.valuesDisposed.AllocateProject(nextValues, keywordsToken, addressPosition, outputCache);
      if (typeof (T) == typeof (byte))
      {
        this.valuePath = (object) ((StreamConverter) this.valuesDisposed).AllocateDockingPane;
      }
      else
      {
        if (typeof (T) != typeof (int))
          return;
        this.valuePath = (object) ((NetworkHelper) this.valuesDisposed).AllocateDockingPane;
      }
    }

    internal override VectorStream AddEditor() => this.valuesDisposed.AddEditor();

    internal override bool ResolveStub(int nextValues, int keywordsToken)
    {
      return this.valuesDisposed.ResolveStub(nextValues, keywordsToken);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override SolutionAttribute DisableDatabase(bool nextValues) => this.valuesDisposed.DisableDatabase(nextValues);

    /// <summary>
    /// Writes allocateQueue rows, each length bytes long (detachView times a lookup factor). Each
    /// row is first copied into one reused buffer, then has its bytes permuted.
    /// </summary>
    internal override void OrderAssembly(Stream nextValues, int[] keywordsToken, int[] addressPosition)
    {
      int detachView = this.urlCache.DetachView;
      int allocateQueue = this.urlCache.AllocateQueue;
      int length = detachView * AspectSettings.DisposeTreeNode(70722);
      byte[] buffer = new byte[length];
      if (typeof (T) == typeof (byte))
      {
        byte[] allocateDockingPane = (object) this.AllocateDockingPane as byte[];
        for (int index1 = AspectSettings.DisposeTreeNode(70726); index1 < allocateQueue; index1 += AspectSettings.DisposeTreeNode(70770))
        {
          // BlockCopy offsets are in bytes, so index1 * length addresses the row whatever the
          // element size.
          Buffer.BlockCopy((Array) allocateDockingPane, index1 * length, (Array) buffer, AspectSettings.DisposeTreeNode(70730), length);
          for (int index2 = AspectSettings.DisposeTreeNode(70734); index2 < length; index2 += AspectSettings.DisposeTreeNode(70762))
          {
            byte maColum = buffer[index2];
            buffer[index2] = buffer[index2 + AspectSettings.DisposeTreeNode(70738)];
            buffer[index2 + AspectSettings.DisposeTreeNode(70742)] = buffer[index2 + AspectSettings.DisposeTreeNode(70746)];
            buffer[index2 + AspectSettings.DisposeTreeNode(70750)] = buffer[index2 + AspectSettings.DisposeTreeNode(70754)];
            buffer[index2 + AspectSettings.DisposeTreeNode(70758)] = maColum;
          }
          nextValues.Write(buffer, AspectSettings.DisposeTreeNode(70766), length);
        }
      }
      else
      {
        int[] allocateDockingPane = (object) this.AllocateDockingPane as int[];
        for (int index3 = AspectSettings.DisposeTreeNode(70774); index3 < allocateQueue; index3 += AspectSettings.DisposeTreeNode(70802))
        {
          // For int elements the same byte arithmetic applies, so each row spans length bytes of
          // the int array rather than length ints.
          Buffer.BlockCopy((Array) allocateDockingPane, index3 * length, (Array) buffer, AspectSettings.DisposeTreeNode(70778), length);
          // The int branch only swaps paired bytes within each step. The byte branch rotates a
          // larger group.
          for (int index4 = AspectSettings.DisposeTreeNode(70782); index4 < buffer.Length; index4 += AspectSettings.DisposeTreeNode(70794))
          {
            byte maColum = buffer[index4 + AspectSettings.DisposeTreeNode(70786)];
            buffer[index4 + AspectSettings.DisposeTreeNode(70790)] = buffer[index4];
            buffer[index4] = maColum;
          }
          nextValues.Write(buffer, AspectSettings.DisposeTreeNode(70798), length);
        }
      }
    }

    /// <summary>
    /// Copies row nextValues of the backing array, as length bytes, into the caller's buffer at
    /// addressPosition. It then permutes the copied bytes in place the same way OrderAssembly does
    /// for the matching element type.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override void IncreaseComponent(
      int nextValues,
      byte[] keywordsToken,
      int addressPosition,
      int outputCache)
    {
      int length = this.urlCache.DetachView * AspectSettings.DisposeTreeNode(70806);
      if (typeof (T) == typeof (byte))
      {
        byte[] allocateDockingPane = (object) this.AllocateDockingPane as byte[];
        Buffer.BlockCopy((Array) allocateDockingPane, nextValues * length, (Array) keywordsToken, addressPosition, length);
        for (int index1 = addressPosition; index1 < length + addressPosition; index1 += AspectSettings.DisposeTreeNode(70834))
        {
          byte maColum = keywordsToken[index1];
          keywordsToken[index1] = keywordsToken[index1 + AspectSettings.DisposeTreeNode(70810)];
          keywordsToken[index1 + AspectSettings.DisposeTreeNode(70814)] = keywordsToken[index1 + AspectSettings.DisposeTreeNode(70818)];
          keywordsToken[index1 + AspectSettings.DisposeTreeNode(70822)] = keywordsToken[index1 + AspectSettings.DisposeTreeNode(70826)];
          keywordsToken[index1 + AspectSettings.DisposeTreeNode(70830)] = maColum;
        }
      }
      else
      {
        int[] allocateDockingPane = (object) this.AllocateDockingPane as int[];
        Buffer.BlockCopy((Array) allocateDockingPane, nextValues * length, (Array) keywordsToken, addressPosition, length);
        for (int index2 = addressPosition; index2 < length + addressPosition; index2 += AspectSettings.DisposeTreeNode(70846))
        {
          byte maColum = keywordsToken[index2 + AspectSettings.DisposeTreeNode(70838)];
          keywordsToken[index2 + AspectSettings.DisposeTreeNode(70842)] = keywordsToken[index2];
          keywordsToken[index2] = maColum;
        }
      }
    }
  }
}
