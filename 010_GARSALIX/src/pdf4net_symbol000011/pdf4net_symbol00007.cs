/*
 * Reads the header of a dynamic Huffman block in a deflate stream: the literal/length and distance
 * code counts, the code-length code lengths, and then the run-length coded list of code lengths
 * for both trees. Decode is a resumable state machine: each step peeks bits with UnsafeRead,
 * returns false when that gives a negative value, and drops the bits only once they are used, so a
 * later call with more input picks up at the saved _state. Once Decode returns true every code
 * length is filled, and BuildLiteralLengthTree and BuildDistanceTree split lengthCodes into the
 * two trees.
 */
#region Using Directives
using System;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Graphics.Paths;
using GARSALIX.Components.PDF4NET.Graphics.Shadings;
using GARSALIX.Components.PDF4NET.Graphics.Patterns;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;
using GARSALIX.Components.PDF4NET.Graphics.RenderingIntents;
using GARSALIX.Components.PDF4NET.Graphics.Text.FontsGlyphs;
using GARSALIX.Components.PDF4NET.Graphics.SupplementalInformation;

using pdf4net_symbol00010;
#endregion

namespace pdf4net_symbol000011
{
    #region pdf4net_symbol00007

    /// <summary>
    /// Decodes the code length header of a dynamic Huffman block.
    /// </summary>
    internal class pdf4net_symbol00007
    {
        #region Private constants

        /// <summary>
        /// Decode states, in the order the header is read; State_Repeat is separate so a repeat
        /// whose extra bits are not yet available can resume without decoding its symbol again.
        /// </summary>
        private const int State_Begin = 0;
        private const int State_T1 = 1;
        private const int State_T2 = 2;
        private const int State_TreeCodes = 3;
        private const int State_CodeLengths = 4;
        private const int State_Repeat = 5;

        #endregion

        // variables
        private byte[] bitLengths;
        /// <summary>
        /// Code lengths for all literal/length codes followed by all distance codes, filled in
        /// order by State_CodeLengths and State_Repeat.
        /// </summary>
        private byte[] lengthCodes;
        /// <summary>
        /// Decoder built from the 19 code-length code lengths, used to read each code length
        /// symbol.
        /// </summary>
        private pdf4net_symbol00010.pdf4net_symbol000021 bLDecoder;
        private int _state;
        private int literalLengthCodeCount;
        private int distanceCodeCount;
        private int allCodeCount;
        private int bitLengthCodeCount;
        private int codeIndex;
        /// <summary>
        /// Most recent explicit length, the value symbol 16 repeats; symbols 17 and 18 reset it to
        /// 0.
        /// </summary>
        private byte lastCodeLength;
        /// <summary>
        /// Repeat symbol minus 16 (0, 1 or 2), kept across calls as the index into repeatExtraBits
        /// and repeatBaseLengths.
        /// </summary>
        private int repeatSymbol;
        #region Constructor

        //-----------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="T:pdf4net_symbol00007"/> class.
        /// </summary>
        public pdf4net_symbol00007()
        {
        }

        #endregion

        #region Public methods

        //-----------------------------------------------------------------------
        public bool Decode(global::pdf4net_symbol00007.pdf4net_symbol000031 input)
        {
            // The loop ends only through a return or throw; the break in State_Repeat re-enters
            // the switch at State_CodeLengths.
            while (true)
            {
                switch (_state)
                {
                    case State_Begin:
                        // Five bits give the literal/length count minus 257, so 0..31 becomes
                        // 257..288.
                        literalLengthCodeCount = input.UnsafeRead(5);
                        if (literalLengthCodeCount < 0)
                        {
                            return false;
                        }
                        literalLengthCodeCount += 257;
                        input.DropBits(5);
                        _state = State_T1;
                        goto case State_T1;
                    case State_T1:
                        distanceCodeCount = input.UnsafeRead(5);
                        if (distanceCodeCount < 0)
                        {
                            return false;
                        }
                        // Five bits plus one give 1..32 distance codes.
                        distanceCodeCount++;
                        input.DropBits(5);
                        allCodeCount = literalLengthCodeCount + distanceCodeCount;
                        // Example: counts of 286 and 30 give a 316-entry array holding both trees'
                        // lengths.
                        lengthCodes = new byte[allCodeCount];
                        _state = State_T2;
                        goto case State_T2;
                    case State_T2:
                        bitLengthCodeCount = input.UnsafeRead(4);
                        if (bitLengthCodeCount < 0)
                        {
                            return false;
                        }
                        // Four bits plus four give 4..19 code-length codes.
                        bitLengthCodeCount += 4;
                        input.DropBits(4);
                        // All 19 slots start at 0, so codes not listed in the header get length 0.
                        bitLengths = new byte[19];
                        codeIndex = 0;
                        _state = State_TreeCodes;
                        goto case State_TreeCodes;
                    case State_TreeCodes:
                        while (codeIndex < bitLengthCodeCount)
                        {
                            int bits = input.UnsafeRead(3);
                            if (bits < 0)
                            {
                                return false;
                            }
                            input.DropBits(3);
                            // Lengths arrive in codeLengthOrder sequence, not symbol order; the
                            // third value read, for example, is stored for symbol 18.
                            bitLengths[codeLengthOrder[codeIndex]] = (byte)bits;
                            codeIndex++;
                        }
                        // bitLengths is released and codeIndex reset, since from here codeIndex
                        // indexes lengthCodes.
                        bLDecoder = new pdf4net_symbol00010.pdf4net_symbol000021(bitLengths);
                        bitLengths = null;
                        codeIndex = 0;
                        _state = State_CodeLengths;
                        goto case State_CodeLengths;

                    case State_CodeLengths:
                        int tmp;
                        // The mask test passes only for symbols 0..15, which are explicit lengths;
                        // 16 or more, and any negative result, leave the loop.
                        while (((tmp = bLDecoder.GetSymbol(input)) & ~15) == 0)
                        {
                            lengthCodes[codeIndex++] = lastCodeLength = (byte)tmp;
                            if (codeIndex == allCodeCount)
                            {
                                // Done
                                return true;
                            }
                        }
                        // A negative symbol ends the call with the state still State_CodeLengths,
                        // so the symbol is read again on the next call.
                        if (tmp < 0)
                        {
                            return false;
                        }

                        // Symbols 17 and 18 repeat zero; symbol 16 repeats the previous length, so
                        // it cannot be the first entry.
                        if (tmp >= 17)
                        {
                            lastCodeLength = 0;
                        }
                        else if (codeIndex == 0)
                        {
                            throw new Exception();
                        }

						repeatSymbol = tmp - 16;
						_state = State_Repeat;
						goto case State_Repeat;

					case State_Repeat:
						int num2 = repeatExtraBits[repeatSymbol];
                        // Example: symbol 18 reads 7 extra bits, so value 127 plus base 11 writes
                        // 138 zeros; symbol 16 with 2 bits of value 3 repeats the last length 6
                        // times.
                        int num3 = input.UnsafeRead(num2);
                        // If the extra bits are missing the state stays State_Repeat with
                        // repeatSymbol kept, so only the extra bits are read next time.
                        if (num3 < 0)
                        {
                            return false;
                        }
                        input.DropBits(num2);
                        num3 += repeatBaseLengths[repeatSymbol];
                        // A run that would pass the end of lengthCodes throws rather than writing
                        // out of range.
                        if (codeIndex + num3 > allCodeCount)
                        {
                            throw new Exception();
                        }
                        while (num3-- > 0)
                        {
                            lengthCodes[codeIndex++] = lastCodeLength;
                        }
                        if (codeIndex == allCodeCount)
                        {
                            return true;
                        }
                        _state = State_CodeLengths;
                        break;

				}//switch
			}//while
        }//Decode

		//-----------------------------------------------------------------------
		public pdf4net_symbol00010.pdf4net_symbol000021 BuildLiteralLengthTree()
        {
            // Takes the first literalLengthCodeCount entries of lengthCodes; this and
            // BuildDistanceTree need a Decode call that has returned true, since lengthCodes is
            // only complete then.
            byte[] b = new byte[literalLengthCodeCount];
            Array.Copy(lengthCodes, 0, b, 0, literalLengthCodeCount);
            return new pdf4net_symbol00010.pdf4net_symbol000021(b);
        }//BuildLiteralLengthTree

        //-----------------------------------------------------------------------
        public pdf4net_symbol00010.pdf4net_symbol000021 BuildDistanceTree()
        {
            byte[] b = new byte[distanceCodeCount];
            // The distance lengths start right after the literal/length ones in lengthCodes.
            Array.Copy(lengthCodes, literalLengthCodeCount, b, 0, distanceCodeCount);
            return new pdf4net_symbol00010.pdf4net_symbol000021(b);
        }//BuildDistanceTree

        #endregion

        #region Private static

        /// <summary>
        /// Indexed by repeatSymbol: symbol 16 repeats 3..6 times, 17 repeats 3..10 and 18 repeats
        /// 11..138.
        /// </summary>
        private static readonly int[] repeatBaseLengths = new int[] { 3, 3, 11 };
		private static readonly int[] repeatExtraBits = new int[] { 2, 3, 7 };
		/// <summary>
		/// Order in which the header lists the code-length code lengths.
		/// </summary>
		private static readonly int[] codeLengthOrder = new int[] { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };

        #endregion
	}//pdf4net_symbol00007

    #endregion pdf4net_symbol00007
}//namespace pdf4net_symbol000011
