/*
 * Holds a byte array of cell groups sized from outputPosition times parentPath. One method writes
 * a three-byte value into every group whose tested byte exceeds a threshold. Another rescales one
 * byte in each group by a factor.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
  public class StreamFactory : TreeNodeAttribute
  {
    protected byte[] nextValues;

    internal StreamFactory()
    {
    }

    public byte[] AllocateDockingPane => this.nextValues;

    /// <summary>
    /// Splits the argument into three bytes with shifts and masks. It writes them only into groups
    /// whose tested byte is above the threshold, so the other groups keep their contents.
    /// </summary>
    public override void HideBitmap(int nextValues)
    {
      byte[] byteBuffer = new byte[AspectSettings.DisposeTreeNode(68370)];
      byteBuffer[AspectSettings.DisposeTreeNode(68374)] = (byte) (nextValues >> AspectSettings.DisposeTreeNode(68378) & AspectSettings.DisposeTreeNode(68382));
      byteBuffer[AspectSettings.DisposeTreeNode(68386)] = (byte) (nextValues >> AspectSettings.DisposeTreeNode(68390) & AspectSettings.DisposeTreeNode(68394));
      byteBuffer[AspectSettings.DisposeTreeNode(68398)] = (byte) (nextValues & AspectSettings.DisposeTreeNode(68402));
      byte[] source = byteBuffer;
      // The loop bound is outputPosition * parentPath * a lookup factor, so it covers only that
      // part of the array, not necessarily its full length.
      for (int index = AspectSettings.DisposeTreeNode(68406); index < this.outputPosition * this.parentPath * AspectSettings.DisposeTreeNode(68430); index += AspectSettings.DisposeTreeNode(68426))
      {
        if (this.nextValues[index + AspectSettings.DisposeTreeNode(68410)] > (uint) AspectSettings.DisposeTreeNode(68414))
          Buffer.BlockCopy((Array) source, AspectSettings.DisposeTreeNode(68418), (Array) this.nextValues, index, AspectSettings.DisposeTreeNode(68422));
      }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override void ListPartition(byte nextValues)
    {
      // Each targeted byte becomes (constant + byte * factor) >> shift, which scales it by the
      // argument with an offset before the shift.
      for (int index = AspectSettings.DisposeTreeNode(68434); index < this.nextValues.Length; index += AspectSettings.DisposeTreeNode(68454))
        this.nextValues[index + AspectSettings.DisposeTreeNode(68438)] = (byte) (AspectSettings.DisposeTreeNode(68442) + (int) this.nextValues[index + AspectSettings.DisposeTreeNode(68446)] * (int) nextValues >> AspectSettings.DisposeTreeNode(68450));
    }

    internal override void BuildStub()
    {
      this.DisconnectEmulator();
    }
  }
}
