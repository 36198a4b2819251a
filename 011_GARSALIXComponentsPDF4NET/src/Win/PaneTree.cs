/*
 * Decodes an LZW-style compressed stream into plain bytes, using a code table of single-byte
 * entries in slots 0–255, code 256 as a table reset, 257 as end of data, and new entries from 258
 * on. ChangeNetwork builds that table and the starting settings in a TextFile, CleanDisk copies
 * those settings into the working fields, and ViewBookmark reads codes of growing bit width and
 * writes each entry's byte sequence to the output. The TextFile flag CloseWindow records that the
 * end was reached, and it stops any further decoding until it is cleared.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class PaneTree
    {
        #region Constructors
        internal PaneTree(PDFCosDictionary decodeParams)
            : this(decodeParams, false)
        {
        }

        /// <summary>
        /// The starting code width is set to 9 before ChangeNetwork runs, because ChangeNetwork
        /// copies it into the table state.
        /// </summary>
        internal PaneTree(PDFCosDictionary decodeParams, bool useSerializer)
        {
            this.initialCodeLength = 9;
            this.ChangeNetwork(decodeParams, useSerializer);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Setting this also updates the table state, so the next CleanDisk starts at the new
        /// width.
        /// </summary>
        internal int CheckOutline
        {
            get { return this.initialCodeLength; }
            set
            {
                this.initialCodeLength = value;
                this.state.ViewBookmark = this.initialCodeLength;
            }
        }
        #endregion

        #region Methods
        internal void ChangeNetwork(PDFCosDictionary decodeParams, bool useSerializer)
        {
            if (this.state == null)
            {
                this.state = new TextFile();
            }
            this.state.CloseWindow = false;
            // The value is read from decodeParams under a key obtained from
            // NetworkStream.PrintReference, and it falls back to 1 when no dictionary is given; it
            // moves the point where the code width grows one code earlier.
            this.state.CleanDisk = decodeParams == null ? 1 : decodeParams.AllocateMenu(NetworkStream.PrintReference(102470), 1);
            // Each single-byte entry has length 1, first and last byte equal to its index, and no
            // prefix (-1).
            for (int iPos = 0; iPos < 256; ++iPos)
            {
                this.state.FreeDirectory[iPos].ViewSelection = (Byte)iPos;
                this.state.FreeDirectory[iPos].QuoteDirectory = (Byte)iPos;
                this.state.FreeDirectory[iPos].DetachDeployment = 1;
                this.state.FreeDirectory[iPos].PrintPlugin = -1;
            }
            // Slots from 256 on start empty and are filled as codes are decoded.
            for (int iPos = 256; iPos < this.state.FreeDirectory.Length; ++iPos)
            {
                this.state.FreeDirectory[iPos].ViewSelection = 0;
                this.state.FreeDirectory[iPos].QuoteDirectory = 0;
                this.state.FreeDirectory[iPos].DetachDeployment = 0;
                this.state.FreeDirectory[iPos].PrintPlugin = -1;
            }
            this.state.ViewBookmark = this.initialCodeLength;
            this.state.ConnectCommand = -1;
            // 258 is the first free code, after the reset (256) and end (257) codes.
            this.state.SelectVector = 258;
            this.state.ReplaceProject = -1;
            if (useSerializer)
            {
                this.bitReader = new PaneSerializer();
            }
            else
            {
                this.bitReader = new BitStreamReader();
            }
        }

        internal void CloseWindow()
        {
            this.state.CloseWindow = false;
        }

        /// <summary>
        /// Loads the working fields from the table state; the two-argument ViewBookmark does not do
        /// this, so a fresh decode must call it first.
        /// </summary>
        internal void CleanDisk()
        {
            this.codeLength = this.state.ViewBookmark;
            this.code = this.state.ConnectCommand;
            this.previousCode = this.state.ReplaceProject;
            this.nextCode = this.state.SelectVector;
            this.sequenceLength = 0;
        }

        internal PDFBlockStream ViewBookmark(Stream input)
        {
            this.CleanDisk();
            PDFBlockStream estream = new PDFBlockStream();
            this.ViewBookmark(input, estream);
            // The position is rewound so the caller reads the decoded bytes from the start.
            estream.Position = 0;
            return estream;
        }

        internal void ViewBookmark(Stream input, Stream output)
        {
            this.bitReader.CloneFile(input);
            while (true)
            {
                // After code 257 the flag stays set, so later calls write nothing until
                // CloseWindow clears it.
                if (this.state.CloseWindow)
                {
                    break;
                }
                this.code = this.bitReader.ReadBits(this.codeLength);
                if (this.code == -1)
                {
                    break;
                }
                if (input.Length == input.Position)
                {
                    if (this.bitReader.NoMoreData) // if correct end of stream without EOFCODE
                    {
                        this.state.CloseWindow = true;
                        return;
                    }
                }
                if (this.code == 257)
                {
                    this.state.CloseWindow = true;
                    return;
                }
                else if (this.code == 256)
                {
                    // A reset restores the starting width and next code, and it discards the
                    // previous code, so the next code only gets output.
                    this.codeLength = this.initialCodeLength;
                    this.nextCode = 258;
                    this.previousCode = -1;
                }
                else
                {
                    if (this.previousCode == -1)
                    {
                        this.previousCode = this.code;
                    }
                    else
                    {
                        // Decoding stops when the table has no free slot left.
                        if (this.nextCode >= this.state.FreeDirectory.Length)
                        {
                            break;
                        }
                        // The new entry is the previous code's sequence plus one byte: it links to
                        // previous as prefix, keeps its first byte and is one byte longer.
                        this.state.FreeDirectory[this.nextCode].PrintPlugin = this.previousCode;
                        this.state.FreeDirectory[this.nextCode].QuoteDirectory = this.state.FreeDirectory[this.previousCode].QuoteDirectory;
                        this.state.FreeDirectory[this.nextCode].DetachDeployment = (UInt16)(this.state.FreeDirectory[this.previousCode].DetachDeployment + 1);
                        // If the code is already known, the byte added is that entry's first byte.
                        // If it equals the entry just being built, the first byte of previous is
                        // used instead, which was stored on that entry one line earlier.
                        if (this.code < this.nextCode)
                        {
                            this.state.FreeDirectory[this.nextCode].ViewSelection = this.state.FreeDirectory[this.code].QuoteDirectory;
                        }
                        else if (this.code == this.nextCode)
                        {
                            this.state.FreeDirectory[this.nextCode].ViewSelection = this.state.FreeDirectory[this.nextCode].QuoteDirectory;
                        }
                        this.nextCode++;
                        // With CleanDisk 1 and width 9, the limit is 512 - 1 - 1 = 510, so the
                        // width becomes 10 once nextCode reaches 511. With 0 it changes at 512.
                        // The width never goes above 12.
                        if (this.nextCode > (1 << this.codeLength) - this.state.CleanDisk - 1)
                        {
                            this.codeLength++;
                            if (this.codeLength > 12)
                            {
                                this.codeLength = 12;
                            }
                        }
                        this.previousCode = this.code;
                    }
                    //add to stream
                    if (this.code > 255)
                    {
                        // The chain is walked from last byte to first through the prefix links,
                        // filling SelectFunction from the end backwards, so the bytes come out in
                        // order.
                        this.sequenceLength = this.state.FreeDirectory[this.code].DetachDeployment;
                        this.state.ExtractComponent = 0;
                        this.state.HideView = this.sequenceLength;
                        int localPos = this.state.HideView;
                        do
                        {
                            this.state.SelectFunction[--localPos] = this.state.FreeDirectory[this.code].ViewSelection;
                            this.code = this.state.FreeDirectory[this.code].PrintPlugin;
                            if (this.code < 0)
                            {
                                break;
                            }
                        } while (localPos > 0);
                    }
                    else
                    {
                        this.state.SelectFunction[0] = (Byte)this.code;
                        this.state.ExtractComponent = 0;
                        this.state.HideView = 1;
                    }
                    // Writes the HideView bytes gathered in SelectFunction, starting at index 0.
                    while (this.state.ExtractComponent < this.state.HideView)
                    {
                        output.WriteByte(this.state.SelectFunction[this.state.ExtractComponent++]);
                    }
                }
            }
        }
        #endregion

        private TextFile state;
        /// <summary>
        /// Holds either a PaneSerializer or a BitStreamReader, chosen by useSerializer in
        /// ChangeNetwork.
        /// </summary>
        private BitStreamReader bitReader;
        private int initialCodeLength;

        private int codeLength;
        private int code;
        private int previousCode;
        private int nextCode;
        private int sequenceLength;
    }
}
