using System;

namespace GARSALIX.Applications.PDFXplorer
{
  internal sealed class QueueSerializer : PluginToken
  {
    private byte[] containerHandle;

    /// <summary>
    /// Constructing a single byte buffer
    /// </summary>
    public QueueSerializer(byte value)
    {
      this.containerHandle = new byte[1];
      this.containerHandle[0] = value;
    }

    /// <summary>
    /// Constructing with a copy of the given buffer
    /// </summary>
    public QueueSerializer(byte[] value)
    {
      if (value == null)
      {
        throw new ArgumentNullException("value");
      }
      // Cloning so later changes to the caller's array do not reach this buffer.
      this.containerHandle = (byte[])value.Clone();
    }

    /// <summary>
    /// Getting the length of the buffer
    /// </summary>
    public override long GenerateLine
    {
      get
      {
        return this.containerHandle.Length;
      }
    }

    /// <summary>
    /// Returns the internal buffer without cloning it
    /// </summary>
    public byte[] ResolveToolbar
    {
      get
      {
        // Writes through this array change the buffer, but every edit replaces the array, so an
        // earlier reference stops tracking it.
        return this.containerHandle;
      }
    }

    /// <summary>
    /// Adding one byte to the end of the buffer
    /// </summary>
    public void BuildLine(byte value)
    {
      byte[] tmp = new byte[this.containerHandle.Length + 1];
      this.containerHandle.CopyTo(tmp, 0);
      tmp[tmp.Length - 1] = value;
      this.containerHandle = tmp;
    }

    /// <summary>
    /// Inserting one byte at the start of the buffer
    /// </summary>
    public void LoadDrive(byte value)
    {
      byte[] tmp = new byte[this.containerHandle.Length + 1];
      tmp[0] = value;
      this.containerHandle.CopyTo(tmp, 1);
      this.containerHandle = tmp;
    }

    /// <summary>
    /// Inserting a buffer into this buffer
    /// </summary>
    public void OrderClient(long position, byte[] value)
    {
      // Inserting 3 bytes at position 2 into 5 bytes gives 8: bytes 0-1 stay, the block fills 2-4,
      // and old bytes 2-4 move to 5-7.
      byte[] tmp = new byte[this.containerHandle.Length + value.Length];
      if (position > 0)
      {
        Array.Copy(this.containerHandle, 0, tmp, 0, position);
      }
      Array.Copy(value, 0, tmp, position, value.Length);
      if (position < this.containerHandle.Length)
      {
        Array.Copy(this.containerHandle, position, tmp, position + value.Length, this.containerHandle.Length - position);
      }

      this.containerHandle = tmp;
    }

    /// <summary>
    /// Removing a section from the buffer
    /// </summary>
    public override void ReplaceFunction(long position, long value)
    {
      // Removing 2 bytes at position 1 from 5 leaves 3: byte 0 stays and old bytes 3-4 move to
      // 1-2.
      byte[] tmp = new byte[this.containerHandle.Length - value];
      if (position > 0)
      {
        Array.Copy(this.containerHandle, 0, tmp, 0, position);
      }
      // Skipped when the removed range reaches the end, leaving no tail.
      if (position + value < this.containerHandle.Length)
      {
        Array.Copy(this.containerHandle, position + value, tmp, position, tmp.Length - position);
      }

      this.containerHandle = tmp;
    }
  }
}
