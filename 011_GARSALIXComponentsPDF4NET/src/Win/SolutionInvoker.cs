/*
 * Decodes LZW data from a stream into a PDFStream, and encodes a PDFStream back through
 * ProcessSite. The constructor sets a 9-bit start width. TestIcon then loads a PathInvoker table
 * with the 256 single-byte strings and the start state, reads the width-change offset from the
 * decode parameters (default 1), and picks a bit reader by useAlternateReader. DisposeMemory
 * copies the start state into the working fields. SaveBitmap reads codes, extends the table and
 * writes each decoded string, stopping on the end code, an invalid code or exhausted input. The
 * AttachSymbol flag stays set after the end until AttachSymbol() clears it, so later calls return
 * at once.
 */
using System.IO;
using System.Linq;

using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Decodes and encodes LZW compressed data.
    /// </summary>
    internal class SolutionInvoker
    {
        #region Declarations

        private PathInvoker table;
        private Core.BitStreamReader reader;   //!< Reads bits from code stream
        /// <summary>
        /// Width restored after each clear code; NavigateTreeNode keeps the table's copy in step.
        /// </summary>
        private int initialCodeLength;
        private int codeLength;
        /// <summary>
        /// The working fields are loaded by DisposeMemory and carry over between calls to the
        /// two-argument SaveBitmap.
        /// </summary>
        private int code;
        private int previousCode;
        private int nextEntry;
        private int stringLength;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SolutionInvoker"/> class.
        /// </summary>
        /// <param name="parameters">Decode parameters, may be null.</param>
        internal SolutionInvoker(Core.Cos.PDFCosDictionary parameters)
            : this(parameters, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolutionInvoker"/> class.
        /// </summary>
        /// <param name="parameters">Decode parameters, may be null.</param>
        /// <param name="useAlternateReader">Whether the alternate bit reader is used.</param>
        internal SolutionInvoker(Core.Cos.PDFCosDictionary parameters, bool useAlternateReader)
        {
            // Set before TestIcon, which copies it into the table.
            initialCodeLength = 9;
            TestIcon(parameters, useAlternateReader);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Gets or sets the code length used after a clear code.
        /// </summary>
        internal int NavigateTreeNode
        {
            get
            {
                return initialCodeLength;
            }

            set
            {
                initialCodeLength = value;
                // Also updates the table, so the next DisposeMemory starts at this width.
                table.SaveBitmap = initialCodeLength;
            }
        }

        /// <summary>
        /// Initializes the string table and the bit reader.
        /// </summary>
        internal void TestIcon(Core.Cos.PDFCosDictionary parameters, bool useAlternateReader)
        {
            // An existing table is reused and fully reset.
            if (this.table == null)
            {
                this.table = new PathInvoker();
            }

            this.table.AttachSymbol = false;
            // Offset used in SaveBitmap's width test; it is 1 when no parameters are given.
            this.table.DisposeMemory = (parameters == null ? 1 :
              parameters.HideStub(TextFileType.RemoveWindow(410637), 1));

            int index;
            // In the decode loop, HideAssistant holds an entry's last byte, ExtractPciture its
            // first byte, GenerateStub its length and FindMenu its prefix code, which is -1 for
            // these roots.
            for (index = 0; index < 0x100; index++)
            {
                this.table.CloseDeployment[index].HideAssistant =
 unchecked((byte)index);
                this.table.CloseDeployment[index].ExtractPciture =
 unchecked((byte)index);
                this.table.CloseDeployment[index].GenerateStub = 1;
                this.table.CloseDeployment[index].FindMenu = -1;
            }

            int entry = 0x100;

            // All entries above the roots are emptied.
            while (entry < this.table.CloseDeployment.Length)
            {
                this.table.CloseDeployment[entry].HideAssistant = 0;
                this.table.CloseDeployment[entry].ExtractPciture = 0;
                this.table.CloseDeployment[entry].GenerateStub = 0;
                this.table.CloseDeployment[entry].FindMenu = -1;
                entry++;
            }

            this.table.SaveBitmap = this.initialCodeLength;
            // Start state for DisposeMemory: no current code, next entry 0x102 after the clear and
            // end codes, and no previous code.
            this.table.HideDevice = -1;
            this.table.NavigatePartition = 0x102;
            this.table.CleanToolbox = -1;

            if (useAlternateReader)
            {
                this.reader = new ProjectTree();
            }
            else
            {
                this.reader = new Core.BitStreamReader();
            }
        }

        /// <summary>
        /// Clears the end-of-data flag.
        /// </summary>
        internal void AttachSymbol()
        {
            this.table.AttachSymbol = false;
        }

        /// <summary>
        /// Initializes variables used while reading data.
        /// </summary>
        internal void DisposeMemory()
        {
            this.codeLength = this.table.SaveBitmap;
            this.code = this.table.HideDevice;
            this.previousCode = this.table.CleanToolbox;
            this.nextEntry = this.table.NavigatePartition;
            this.stringLength = 0;
        }

        /// <summary>
        /// Performs the decompression.
        /// </summary>
        /// <param name="input">Input stream.</param>
        internal Core.PDFBlockStream SaveBitmap(Stream input)
        {
            // Resets the working state, decodes all input, and rewinds the result so it can be
            // read from the start.
            this.DisposeMemory();

            Core.PDFBlockStream blocks = new Core.PDFBlockStream();
            this.SaveBitmap(input, blocks);
            blocks.Position = 0;
            return blocks;
        }

        /// <summary>
        /// Performs the decompression.
        /// </summary>
        /// <param name="input">Input stream.</param>
        /// <param name="output">Output stream.</param>
        internal void SaveBitmap(Stream input, Core.PDFStream output)
        {
            this.reader.ReduceGroup(input);

            while (true)
            {
                // Once the end flag is set, nothing more is decoded until AttachSymbol() clears
                // it.
                if (this.table.AttachSymbol) { break; }
                this.code = this.reader.ReadBits(this.codeLength);

                if (this.code == -1) { break; }

                if (input.Length == input.Position)
                {
                    if (this.reader.NoMoreData)
                    {
                        this.table.AttachSymbol = true;
                        return;
                    }
                }

                // 0x101 is the end code.
                if (this.code == 0x101)
                {
                    this.table.AttachSymbol = true;
                    return;
                }

                // On a clear code the width and next entry reset; old entries stay and are
                // overwritten as new ones are added.
                if (this.code == 0x100)
                {
                    this.codeLength = initialCodeLength;
                    this.nextEntry = 0x102;
                    this.previousCode = -1;
                    continue;
                }

                // Stops without setting the end flag on a code outside the table, a code beyond
                // the next entry, or a non-literal first code after a clear.
                if (this.code >= this.table.CloseDeployment.Length ||
                    this.code > this.nextEntry ||
                    (this.previousCode == -1 && this.code > 0xff))
                {
                    break;
                }

                if (this.previousCode == -1)
                {
                    this.previousCode = this.code;
                }
                else
                {
                    if (this.nextEntry >= this.table.CloseDeployment.Length)
                    {
                        break;
                    }

                    // New entry: the previous string plus the first byte of the current string.
                    this.table.CloseDeployment[this.nextEntry].FindMenu = this.previousCode;
                    this.table.CloseDeployment[this.nextEntry].ExtractPciture = this.table.CloseDeployment[this.previousCode].ExtractPciture;

                    this.table.CloseDeployment[this.nextEntry].GenerateStub = (ushort)(this.table.CloseDeployment[this.previousCode].GenerateStub + 1);

                    if (this.code < this.nextEntry)
                    {
                        this.table.CloseDeployment[this.nextEntry].HideAssistant = this.table.CloseDeployment[this.code].ExtractPciture;
                    }
                    else if (this.code == this.nextEntry)
                    {
                        // When the code is the entry being built, its first byte equals the
                        // previous string's first byte, copied just above, so that copy must come
                        // first.
                        this.table.CloseDeployment[this.nextEntry].HideAssistant = this.table.CloseDeployment[this.nextEntry].ExtractPciture;
                    }

                    this.nextEntry++;

                    // Example: with offset 1 the width grows to 10 bits once nextEntry passes 510;
                    // with offset 0 it grows once nextEntry passes 511. Widths stop at 12 bits.
                    if (this.nextEntry > ((1 << this.codeLength) - this.table.DisposeMemory - 1))
                    {
                        this.codeLength++;
                        if (this.codeLength > 0xC)
                        {
                            this.codeLength = 12;
                        }
                    }

                    // Recorded before the output walk below, which overwrites this.code.
                    this.previousCode = this.code;
                }

                if (this.code > 0xff)
                {
                    // The string is written backward into NavigateNode from its length, following
                    // prefixes down to a root.
                    this.stringLength = this.table.CloseDeployment[this.code].GenerateStub;
                    this.table.CopyProject = 0;
                    this.table.ReduceAspect = this.stringLength;
                    int position = this.table.ReduceAspect;
                    do
                    {
                        this.table.NavigateNode[--position] = this.table.CloseDeployment[this.code].HideAssistant;
                        this.code = this.table.CloseDeployment[this.code].FindMenu;

                        if (this.code < 0)
                        {
                            break;
                        }
                    } while (position > 0);
                }
                else
                {
                    // A literal is a one-byte string.
                    this.table.NavigateNode[0] = (byte)this.code; this.table.CopyProject = 0; this.table.ReduceAspect = 1;
                }

                // Writes the bytes between CopyProject and ReduceAspect.
                while (this.table.CopyProject < this.table.ReduceAspect)
                {
                    output.WriteByte(this.table.NavigateNode[this.table.CopyProject]);
                    this.table.CopyProject++;
                }
            }
        }

        /// <summary>
        /// Compresses the input and writes the encoded data to the output stream.
        /// </summary>
        /// <param name="input">Uncompressed input stream.</param>
        /// <param name="output">Compressed output stream.</param>
        internal void HideDevice(Core.PDFStream input, Stream output)
        {
            // Input is read and encoded in blocks of up to 1 MiB.
            byte[] data = new byte[1024 * 1024];
            ProcessSite encoder; encoder = new ProcessSite(new DiskConverter(output), "");

            // NavigatePath allocates the hash table and ExtractMenuItem clears it and resets the
            // encoder, so this order must precede the first IncreasePackage call.
            encoder.NavigatePath();
            encoder.ExtractMenuItem();

            int read = input.Read(data, 0, data.Length);
            while (read > 0)
            {
                encoder.IncreasePackage(data, 0, read);
                read = input.Read(data, 0, data.Length);
            }

            // Writes the last string code, the end code and the padded final byte into the
            // DiskConverter.
            encoder.UnregisterXmlFile();
        }

        #endregion
    }
}
