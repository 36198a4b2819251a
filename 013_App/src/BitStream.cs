/*
 * Treats a MemoryStream as a sequence of bits stored most significant bit first within each byte.
 * The cursor is the stream's byte position plus a 0 to 7 bitOffset into that byte. Writes go one
 * bit at a time through WriteBit, which appends a byte when the cursor is at the end of the stream
 * and otherwise ORs the bit into the existing byte; WriteBits, AppendBitStream and FromBigNumber
 * all go through it. Reads pull whole bytes, trim them to the requested bits, and step the stream
 * back one byte when a read ends mid-byte. The string, stream and BigNumber conversions move the
 * shared cursor, and the string and stream ones restore it afterwards.
 */
using System;
using System.IO;
using System.Text;

internal class BitStream : IDisposable
{
    private const int BitsPerByte = 8;
    private const int BitsPerInt = 0x20;
    private bool disposed;
    private MemoryStream stream;
    /// <summary>
    /// Index of the next bit within the current byte, 0 to 7, counted from the most significant bit
    /// and always read together with stream.Position.
    /// </summary>
    private int bitOffset;
    /// <summary>
    /// Logical length, which can be shorter than the byte length: a new stream with 3 bits written
    /// reports 3 here but 8 from StreamLengthInBits.
    /// </summary>
    private int lengthInBits;

    public BitStream()
    {
        this.stream = new MemoryStream();
    }

    public BitStream(byte[] buffer) : this(buffer, 0, buffer.Length)
    {
    }

    public BitStream(byte[] buffer, int index, int count)
    {
        if (buffer == null)
        {
            throw new ArgumentNullException("buffer");
        }
        // The MemoryStream wraps the caller's array slice without copying and cannot grow, so
        // writes change the caller's buffer and writing past count bytes fails.
        this.stream = new MemoryStream(buffer, index, count);
        this.lengthInBits = this.StreamLengthInBits();
    }

    public BitStream(MemoryStream source)
    {
        if (source == null)
        {
            throw new ArgumentNullException("stream");
        }
        // ToArray copies the source contents, so this BitStream and the source do not share
        // storage.
        this.stream = new MemoryStream(source.ToArray());
        this.lengthInBits = this.StreamLengthInBits();
    }

    public long LengthInBits
    {
        get
        {
            return (long) this.lengthInBits;
        }
    }

    public long PositionInBits
    {
        get
        {
            // Example: byte position 2 with bitOffset 3 gives bit position 19.
            return (long) ((((int) this.stream.Position) * 8) + this.bitOffset);
        }
        set
        {
            this.Seek(value, SeekOrigin.Begin);
        }
    }

    /// <summary>
    /// Builds a stream holding the binary digits of value, most significant first; zero becomes the
    /// single bit 0.
    /// </summary>
    public static BitStream FromBigNumber(BigNumber value)
    {
        BitStream result = null;
        try
        {
            result = new BitStream();
            BigNumber remaining = new BigNumber(value);
            if (remaining == (BigNumber) 0)
            {
                result.WriteBits(0, 1);
                BitStream zeroResult = result;
                result = null;
                return zeroResult;
            }
            // Counts binary digits by halving until zero, e.g. 5 to 2 to 1 to 0 gives 3.
            int bitCount = 0;
            while (remaining != (BigNumber) 0)
            {
                remaining = remaining / (BigNumber) 2;
                bitCount++;
            }
            if (bitCount == 0)
            {
                BitStream emptyResult = result;
                result = null;
                return emptyResult;
            }
            for (int i = 0; i < bitCount; i++)
            {
                byte bit = (byte) (value << i >> (bitCount - 1)).method_15();
                if (!result.WriteBit(bit))
                {
                    break;
                }
            }
            // Clearing result before returning keeps the finally block from disposing the stream
            // that is handed back, so it disposes only when an exception escapes.
            BitStream filledResult = result;
            result = null;
            return filledResult;
        }
        finally
        {
            if (result != null)
            {
                result.Dispose();
            }
        }
    }

    public void Dispose()
    {
        // The flag makes repeated Dispose calls do nothing.
        if (!this.disposed)
        {
            if (this.stream != null)
            {
                this.stream.Dispose();
                this.stream = null;
            }
            this.disposed = true;
            GC.SuppressFinalize(this);
        }
    }

    public void AlignToByte()
    {
        if (this.bitOffset != 0)
        {
            // Skips the rest of the current byte, e.g. from bitOffset 3 it moves forward 5 bits.
            this.Seek((long) (8 - this.bitOffset), SeekOrigin.Current);
        }
    }

    public virtual int ReadBits(int bitCount)
    {
        // Bounds are checked against the byte-rounded length, not LengthInBits, so the unused bits
        // of the last byte can be read.
        if ((this.PositionInBits + bitCount) > this.StreamLengthInBits())
        {
            throw new ArgumentOutOfRangeException("bitCount");
        }
        return this.ReadBitsCore(bitCount);
    }

    public int WriteBits(int value, int bitCount)
    {
        if (bitCount == 0)
        {
            return 0;
        }
        if (bitCount > 0x20)
        {
            throw new ArgumentOutOfRangeException("bitCount");
        }
        int written = 0;
        while (written < bitCount)
        {
            // Shifts the wanted bit up to bit 31 and then down to bit 0, taking the low bitCount
            // bits from highest to lowest; value 5 with bitCount 3 yields 1, 0, 1.
            byte bit = (byte) (((uint) (value << (0x20 - (bitCount - written)))) >> 0x1f);
            if (!this.WriteBit(bit))
            {
                break;
            }
            written++;
        }
        return written;
    }

    public void AppendBitStream(BitStream bitStream)
    {
        if (bitStream == null)
        {
            throw new ArgumentNullException("bitStream");
        }
        // Rewinds the source and leaves its cursor at its end; the bits land at this stream's
        // current position.
        bitStream.PositionInBits = 0L;
        while (bitStream.PositionInBits != bitStream.LengthInBits)
        {
            // Copies in chunks of at most 8 bits, so a 13-bit source goes over as 8 then 5.
            int count = Math.Min(8, (int) (bitStream.LengthInBits - bitStream.PositionInBits));
            byte bits = (byte) bitStream.ReadBits(count);
            this.WriteBits(bits, count);
        }
    }

    public void WriteToStream(Stream target)
    {
        if (target == null)
        {
            throw new ArgumentNullException("stream");
        }
        // The target must be seekable, since its position is reset to 0 before writing.
        target.Position = 0L;
        long savedPosition = this.PositionInBits;
        this.PositionInBits = 0L;
        // Rounds up to whole bytes, e.g. 13 bits gives 2 bytes, with the last byte's unused bits
        // written as stored.
        int byteCount = (int) ((this.LengthInBits + 7L) / 8L);
        byte[] buffer = new byte[1];
        for (int i = 0; i < byteCount; i++)
        {
            buffer[0] = (byte) this.ReadBits(8);
            target.Write(buffer, 0, 1);
        }
        this.PositionInBits = savedPosition;
    }

    public void Seek(long offset, SeekOrigin origin)
    {
        switch (origin)
        {
            case SeekOrigin.Begin:
                this.SeekAbsolute((int) offset);
                break;

            case SeekOrigin.Current:
                this.SeekRelative((int) offset);
                break;

            case SeekOrigin.End:
                // End is measured from the logical LengthInBits, not from the byte length.
                this.SeekAbsolute((int) (this.LengthInBits + offset));
                break;
        }
    }

    public override string ToString()
    {
        long savedPosition = this.PositionInBits;
        this.Seek(0L, SeekOrigin.Begin);
        StringBuilder builder = new StringBuilder();
        for (long i = 0L; i < this.LengthInBits; i++)
        {
            // Each bit is appended as the digit 0 or 1.
            builder.Append((byte) this.ReadBits(1));
        }
        this.Seek(savedPosition, SeekOrigin.Begin);
        return builder.ToString();
    }

    public BigNumber ToBigNumber()
    {
        // Reads every logical bit from the start; an empty stream throws because startPosition 0
        // is not below a length of 0.
        return this.ReadBigNumber(0, (int) this.LengthInBits);
    }

    public BigNumber ReadBigNumber(int startPosition, int bitCount)
    {
        if ((startPosition < 0) || (startPosition >= this.LengthInBits))
        {
            throw new ArgumentOutOfRangeException("startPosition");
        }
        if ((bitCount <= 0) || (bitCount > this.LengthInBits))
        {
            throw new ArgumentOutOfRangeException("bitsCount");
        }
        if ((bitCount + startPosition) > this.LengthInBits)
        {
            throw new ArgumentOutOfRangeException("bitsCount");
        }
        this.PositionInBits = startPosition;
        int bitsRead = 0;
        BigNumber result = new BigNumber();
        byte[] buffer = new byte[1];
        // Reads whole bytes until enough bits follow the starting offset, masking the first byte
        // to drop the bits before bitOffset. Example: start 3 with bitCount 10 reads two bytes,
        // keeps 13 bits, then shifts right by 3.
        while ((bitsRead == 0) || ((bitsRead - this.bitOffset) < bitCount))
        {
            this.stream.Read(buffer, 0, 1);
            result = result << 8;
            result += (BigNumber) ((bitsRead == 0) ? (buffer[0] & (0xFF >> this.bitOffset)) : (int) buffer[0]);
            bitsRead += 8;
        }
        // When the read ends inside a byte, the extra low bits are shifted away and the stream
        // steps back so that byte is read again next time.
        this.bitOffset = (this.bitOffset + bitCount) % 8;
        if (this.bitOffset != 0)
        {
            result = result >> (8 - this.bitOffset);
            this.stream.Seek(-1L, SeekOrigin.Current);
        }
        return result;
    }

    private int StreamLengthInBits()
    {
        return (((int) this.stream.Length) * 8);
    }

    private int ReadBitsCore(int bitCount)
    {
        if ((bitCount < 0) || (bitCount > 0x20))
        {
            throw new ArgumentOutOfRangeException("bitsCount");
        }
        if (bitCount == 0)
        {
            return 0;
        }
        int bitsRead = 0;
        int result = 0;
        byte[] buffer = new byte[1];
        // Unlike ReadBigNumber, the bits before bitOffset are kept here and removed by the mask
        // below. Example: bitOffset 3 with bitCount 7 reads two bytes; the new offset is 2, so the
        // value shifts right by 6, the stream steps back one byte, and mask 0x7F keeps 7 bits.
        while ((bitsRead == 0) || ((bitsRead - this.bitOffset) < bitCount))
        {
            this.stream.Read(buffer, 0, 1);
            result = result << 8;
            result += buffer[0];
            bitsRead += 8;
        }
        this.bitOffset = (this.bitOffset + bitCount) % 8;
        if (this.bitOffset != 0)
        {
            result = result >> (8 - this.bitOffset);
            this.stream.Seek(-1L, SeekOrigin.Current);
        }
        if (bitCount < 0x20)
        {
            int mask = (1 << bitCount) - 1;
            result &= mask;
        }
        return result;
    }

    private bool WriteBit(byte bit)
    {
        // At the end of the stream, a new byte is appended with the bit in its top position, and
        // the cursor stays on that byte.
        if (this.stream.Position == this.stream.Length)
        {
            byte[] buffer = new byte[] { (byte) (bit << 7) };
            this.stream.Write(buffer, 0, 1);
            this.stream.Seek(-1L, SeekOrigin.Current);
        }
        else
        {
            byte[] current = new byte[1];
            this.stream.Read(current, 0, 1);
            this.stream.Seek(-1L, SeekOrigin.Current);
            // Otherwise the bit is ORed into place, e.g. bitOffset 1 gives shift 6.
            int shift = (8 - this.bitOffset - 1) % 8;
            current[0] = (byte) (current[0] | ((byte) (bit << shift)));
            this.stream.Write(current, 0, 1);
            this.stream.Seek(-1L, SeekOrigin.Current);
        }
        // Advancing past bit 7 moves to offset 0 of the next byte, where the next write appends.
        this.Seek(1L, SeekOrigin.Current);
        int position = (int) this.PositionInBits;
        // Only grows lengthInBits, so rewriting earlier bits leaves the length unchanged.
        if (position > this.lengthInBits)
        {
            this.lengthInBits = position;
        }
        return true;
    }

    private void SeekAbsolute(int position)
    {
        if (position < 0)
        {
            throw new ArgumentOutOfRangeException("pos");
        }
        // Splits a bit position into byte and offset, e.g. 19 gives byte 2 and offset 3; no upper
        // bound is checked here.
        int offset = position / 8;
        this.stream.Seek((long) offset, SeekOrigin.Begin);
        int remainder = position - (offset * 8);
        this.bitOffset = remainder;
    }

    private void SeekRelative(int offset)
    {
        int position = ((int) this.PositionInBits) + offset;
        // Relative moves are limited to the byte-rounded length.
        if ((position < 0) || (position > this.StreamLengthInBits()))
        {
            throw new ArgumentOutOfRangeException("pos");
        }
        this.SeekAbsolute(position);
    }
}
