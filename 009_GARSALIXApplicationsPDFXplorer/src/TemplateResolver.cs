/*
 * Decodes and encodes stream data: run-length, hexadecimal and base-85 text decoding, zlib
 * compression and inflation through ZlibStream, reversal of horizontal-differencing and PNG-style
 * row predictors, and reassembly of Adam7-interlaced images. Most one-argument overloads allocate
 * a BitmapEventArgs, pass it as the StreamBuffer output of their sibling overload and return it.
 * Every entry point except AttachView leaves its output rewound to position 0, so callers read the
 * result from the start. IncreaseXmlFile picks a predictor from four dictionary values and hands
 * the rows to OpenNetwork or ListActivity. AttachView unfilters each pass into a scratch stream
 * and then scatters its pixels into the image, using one placement helper per pass for one-bit
 * images.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer {
    [EditorBrowsable( EditorBrowsableState.Never )]
    public partial class TemplateResolver {

        /// <summary>
        /// Decoder for run-length encoded data
        /// </summary>
        internal static BitmapEventArgs ToggleDialog( Stream lzwdata ) {
            // BitmapEventArgs is accepted where a StreamBuffer is expected, so the overload below
            // fills this object in place and it comes back already rewound.
            BitmapEventArgs answer = new BitmapEventArgs();
            ToggleDialog( lzwdata, answer );
            return answer;
        }

        /// <summary>
        /// Decoder for run-length encoded data
        /// </summary>
        internal static void ToggleDialog( Stream lzwdata, StreamBuffer outputStream ) {
            // A literal run is at most 128 bytes (length byte 127 plus one), and the count is only
            // ever reduced, so this buffer always holds a whole run.
            byte[] buffer = new byte[ 8192 ];
            int num_bytes = 1;
            int actual_bytes = 0;
            long input_length = 0;
            bool eof = false;

            // When the output is a ToolboxDesigner, its Length caps how far literal runs may fill
            // it; for any other StreamBuffer input_length stays 0 and no cap applies. Repeat runs
            // are never capped.
            ToolboxDesigner decompr = outputStream as ToolboxDesigner;

            if( decompr != null ) input_length = decompr.Length;

            while( true ) {
                num_bytes = lzwdata.ReadByte();

                if( num_bytes == 0x80 || num_bytes == -1 ) // end of data or end of stream
                    break;

                // Length bytes 0–127 mean a literal run of length + 1 bytes: 0 copies one byte and
                // 127 copies 128.
                if( num_bytes < 128 ) { // Simple packet
                    // Ensure not reading beyond end of input 'chunk'
                    if( input_length > 0 && ( num_bytes + 1 > input_length - outputStream.Position ) ) { // extra +1
                        // Example: Length 10, Position 7 and length byte 5 give 6 > 3, so
                        // num_bytes becomes 2 and exactly 3 bytes are read, filling the output to
                        // its length; eof then stops the loop after the write.
                        num_bytes = (int)( input_length - outputStream.Position - 1 ); // and reduced by 1
                        eof = true;
                    }
                    actual_bytes = lzwdata.Read( buffer, 0, num_bytes + 1 ); // extra +1

                    outputStream.Write( buffer, 0, actual_bytes );
                    // A short read means the input ended inside a run; the bytes that did arrive
                    // are still written before stopping.
                    if( actual_bytes != num_bytes + 1 || // extra +1
                        eof ) // EOF gotten
                    {
                        break;
                    }
                }
                else { // we have a extended block i.e. a block used to fill space
                    // gap is repetitive bytes of value, given in next byte.
                    actual_bytes = lzwdata.ReadByte();
                    if( actual_bytes != -1 ) {
                        // Length bytes 129–255 repeat the following byte 257 − length times, so
                        // 0x81 gives 128 copies and 0xFF gives 2.
                        for( int i = 0 ; i < 257 - num_bytes ; i++ ) // This might be a speed bottle neck if the amount is extremely large
                            outputStream.WriteByte( (byte)actual_bytes );
                    }
                    else
                    {
                        // A repeat header with no value byte after it ends decoding.
                        break;
                    }
                }
            }

            // Rewinding lets the caller read the decoded bytes from the start.
            outputStream.Position = 0;
        }

        /// <summary>
        /// Decoder for hexadecimal encoded data
        /// </summary>
        internal static BitmapEventArgs ToggleAssistant( Stream imageData ) {
            BitmapEventArgs answer = new BitmapEventArgs();
            ToggleAssistant( imageData, answer );
            return answer;
        }

        /// <summary>
        /// Decoder for hexadecimal encoded data
        /// </summary>
        internal static void ToggleAssistant( Stream imageData, StreamBuffer outputData ) {
            // mark is true while waiting for the first digit of a pair; pre holds that digit's
            // value until the second one arrives.
            int code;
            int pre = 0;
            int dat = 0;
            bool mark = true;

            while( ( code = imageData.ReadByte() ) >= 0 ) {
                // Bytes that PdfTokenizer.ExtractControl accepts are taken as digits: the
                // SearchFile value of the first is shifted left four bits and ORed with that of
                // the second to form one output byte.
                if( PdfTokenizer.ExtractControl( code ) ) {
                    if( mark ) {
                        pre = PdfTokenizer.SearchFile( code );
                        mark = false;
                    } else {
                        dat = PdfTokenizer.SearchFile( code );
                        dat = ( pre << 4 ) | dat;
                        outputData.WriteByte( (byte)dat );
                        mark = true;
                    }
                } else if( code == 0x3E ) { // '>'
                    // An odd number of digits before '>' leaves a pending first digit, which is
                    // written with a zero low nibble, as if a trailing 0 digit had followed.
                    if( !mark ) {
                        dat = pre << 4;
                        outputData.WriteByte( (byte)dat );
                    }
                    break;
                } else if( ToolboxSettings.RebuildToolbar( code ) ) {
                    continue;
                } else {
                    break;
                }
            }

            outputData.Position = 0;
        }

        internal static BitmapEventArgs BuildFile( Stream lzwdata ) {
            BitmapEventArgs answer = new BitmapEventArgs();
            BuildFile( lzwdata, answer );
            return answer;
        }

        /// <summary>
        /// Decoder for base-85 encoded data
        /// </summary>
        internal static void BuildFile( Stream imageData, StreamBuffer outputStream ) {
            // cnt counts the digits of the current group of five and val accumulates them in base
            // 85.
            int cnt = 0, val = 0;

            while( true ) {
                int code = imageData.ReadByte();

                if( code < 0 ) // end of stream
                    break;

                // Each digit's value is its byte minus 0x21, giving 0–84.
                if( code >= 0x21 && code <= 0x75 ) { // '!' .. 'u'
                    if( cnt == 4 ) {
                        // The fifth digit completes a group, whose value is written as four bytes,
                        // most significant first.
                        val = val * 85 + ( code - 0x21 );
                        outputStream.WriteByte( (byte)( ( val >> 24 ) & 0xFF ) );
                        outputStream.WriteByte( (byte)( ( val >> 16 ) & 0xFF ) );
                        outputStream.WriteByte( (byte)( ( val >> 8 ) & 0xFF ) );
                        outputStream.WriteByte( (byte)( val & 0xFF ) );
                        val = 0;
                        cnt = 0;
                    } else {
                        val = val * 85 + ( code - 0x21 );
                        cnt++;
                    }
                } else if( code == 0x7A && cnt == 0 ) { // 'z'
                    outputStream.WriteByte( 0 );
                    outputStream.WriteByte( 0 );
                    outputStream.WriteByte( 0 );
                    outputStream.WriteByte( 0 );
                } else if( code == 0x7E ) { // '~'
                    // The byte after '~' is consumed without being checked, and decoding stops
                    // once the partial group is flushed.
                    code = imageData.ReadByte();

                    // A partial group of n digits is padded with 'u' digits (value 84) up to five
                    // and yields n − 1 bytes. For cnt 2, 614125 is 85³ and 614124 is 84 × (85² +
                    // 85 + 1), the value of three 'u' digits; cnt 3 and 4 follow the same pattern
                    // with 85² and 85. A count of 0 or 1 writes nothing.
                    switch( cnt ) {
                        case 2:
                            val = val * 614125 + 614124;
                            outputStream.WriteByte( (byte)( ( val >> 24 ) & 0xFF ) );
                            break;
                        case 3:
                            val = val * 7225 + 7224;
                            outputStream.WriteByte( (byte)( ( val >> 24 ) & 0xFF ) );
                            outputStream.WriteByte( (byte)( ( val >> 16 ) & 0xFF ) );
                            break;
                        case 4:
                            val = val * 85 + 84;
                            outputStream.WriteByte( (byte)( ( val >> 24 ) & 0xFF ) );
                            outputStream.WriteByte( (byte)( ( val >> 16 ) & 0xFF ) );
                            outputStream.WriteByte( (byte)( ( val >> 8 ) & 0xFF ) );
                            break;
                    }
                    break;
                } else if( ToolboxSettings.RebuildToolbar( code ) ) {
                    continue;
                } else {
                    break;
                }
            }

            outputStream.Position = 0;
        }

        /// <summary>
        /// Feeds all of input through a ZlibStream in the given direction, writing into output from
        /// its current position, and returns how many bytes that added; output is rewound to 0
        /// before returning. All callers shown pass default(ZlibDirection).
        /// </summary>
        private static long DeleteDomain( Stream input, Stream output, ZlibDirection comparer ) {
            long startPos = output.Position;
            int bufferSize = 16384;
            byte[] buffer = new byte[ bufferSize ];
            ZlibStream encoder = new ZlibStream( output, comparer, default( GroupContext ) );

            long inputLength;

            // An exception thrown inside this block is caught and not rethrown, so the method
            // still measures and returns whatever reached output before it.
            try {
                int count = input.Read( buffer, 0, bufferSize );

                while( count > 0 ) {
                    int check = encoder.Write( buffer, 0, count );
                    count = input.Read( buffer, 0, bufferSize );
                }

                encoder.Finish();
                encoder.Close();
            } catch { }

            // This is taken before the rewind below; subtracting startPos leaves only the bytes
            // written by this call, e.g. a start at 0 and an end at 412 return 412.
            inputLength = output.Position;

            output.Position = 0;

            return inputLength - startPos;
        }

        /// <summary>
        /// Feeds the input through the decoder until it reports a following block.
        /// Stream out to a StreamBuffer
        /// </summary>
        internal static BitmapEventArgs DeployEditor( Stream input ) {
            BitmapEventArgs answer = new BitmapEventArgs();
            DeployEditor( input, answer );
            return answer;
        }

        /// <summary>
        /// Feeds the input through the decoder until it reports a following block.
        /// Stream out to a StreamBuffer
        /// </summary>
        private static void DeployEditor( Stream input, StreamBuffer output ) {
            // Unlike DeleteDomain, the direction here is fixed to Inflate and exceptions are not
            // caught.
            int bufferSize = 16384;
            int check = 0;
            byte[] buffer = new byte[ bufferSize ];
            ZlibStream encoder = new ZlibStream( output, ZlibDirection.Inflate, default( GroupContext ) );
            int count = input.Read( buffer, 0, bufferSize );

            while( count > 0 ) {
                check = encoder.Write( buffer, 0, count );
                if( check > 0 ) // This is the amount of the length of the next block
                {
                    // A positive result from Write is taken as the count of bytes at the end of
                    // this chunk that the decoder did not use. Stepping input back by that count
                    // leaves it at the first byte after the compressed data, so input must be
                    // seekable; e.g. a 16384-byte read with 100 bytes unused moves Position back
                    // 100.
                    input.Position = input.Position - check;
                    break;
                }
                count = input.Read( buffer, 0, bufferSize );
            }

            encoder.Finish();
            encoder.Close();

            output.Position = 0;
        }

        /// <summary>
        /// Encodes the input stream into an output stream.
        /// </summary>
        internal static BitmapEventArgs LoadOutline( Stream input ) {
            // Compresses from the input's current position; ToggleBitmap differs only by rewinding
            // input to 0 first.
            BitmapEventArgs answer = new BitmapEventArgs();
            long num = DeleteDomain( input, answer, default( ZlibDirection ) );
            return answer;
        }

        /// <summary>
        /// Encodes the input stream into the output stream.
        /// </summary>
        internal static void LoadOutline( Stream input, StreamBuffer output ) {
            DeleteDomain( input, output, default( ZlibDirection ) );
        }

        internal static BitmapEventArgs ToggleBitmap( Stream input ) {
            // Rewinding makes the whole input get encoded even if part of it was read earlier.
            input.Position = 0;
            BitmapEventArgs answer = new BitmapEventArgs();
            DeleteDomain( input, answer, default( ZlibDirection ) );
            return answer;
        }

        /// <summary>
        /// Encodes the input, from its start, into the output.
        /// </summary>
        /// <param name="input">Input stream</param>
        /// <param name="output">Output stream</param>
        /// <returns>Return length of stream written</returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public static long ToggleBitmap( Stream input, Stream output ) {
            // Returns the byte count from DeleteDomain; by then output is already rewound to 0.
            input.Position = 0;
            return DeleteDomain( input, output, default( ZlibDirection ) );
        }

        /// <summary>
        /// Reverses the predictor applied to the input stream.
        /// </summary>
        internal static StreamBuffer IncreaseXmlFile( Stream input, PdfDictionary output ) {
            BitmapEventArgs answer = new BitmapEventArgs();
            IncreaseXmlFile( input, output, answer );
            return answer;
        }

        /// <summary>
        /// Reverses the predictor applied to the input stream and streams out to output.
        /// </summary>
        internal static void IncreaseXmlFile( Stream input, PdfDictionary Tblhdr, StreamBuffer output ) {

            // bH selects the predictor below; wth, smp and ilc reach OpenNetwork as its sample
            // size, channel count and column count respectively.
            int bH = Tblhdr.ToggleMemory( LineManager.ExtractControl( 503408 ), 0 );
            int wth = Tblhdr.ToggleMemory( LineManager.ExtractControl( 411518 ), 0 );
            int smp = Tblhdr.ToggleMemory( LineManager.ExtractControl( 500064 ), 0 );
            int ilc = Tblhdr.ToggleMemory( LineManager.ExtractControl( 500269 ), 0 );

            // The size check runs only when a predictor (bH ≥ 2) will use the row sizes, and it
            // keeps wth·smp·ilc + 7 within int range for the arithmetic just below.
            if( bH >= 2 && !IsRowSizeValid( wth, smp, ilc ) )
                throw new InvalidDataException();

            // lngth is the bytes per row and sL the bytes per pixel, both rounded up: wth 8, smp 3
            // and ilc 100 give lngth (2400 + 7) / 8 = 300 and sL (24 + 7) / 8 = 3, while wth 1 and
            // smp 1 give sL 1.
            int lngth = ( wth * smp * ilc + 7 ) / 8;
            int sL = ( wth * smp + 7 ) / 8;

            // A bH value matching no case writes nothing to output.
            switch( bH ) {
                // Here input must really be a BitmapEventArgs, because the result of the cast is
                // used without a null check.
                case 0: { // stream copy
                    ( input as BitmapEventArgs ).WriteTo( output );
                    break;
                }

                // Value 1 copies the input unchanged in 8 KB pieces, starting from its current
                // position.
                case 1: {
                    byte[] buffer = new byte[ 8192 ];

                    while( true ) {
                        int n = input.Read( buffer, 0, buffer.Length );

                        if( n > 0 ) {
                            output.Write( buffer, 0, n );
                        } else
                            break;
                    }
                    break;
                }

                // Value 2 selects horizontal differencing, which OpenNetwork undoes sample by
                // sample.
                case 2: {
                    OpenNetwork( input, lngth, ilc, smp, wth, output );
                    break;
                }

                // Values 10–15 all select per-row filters; each row's own type byte decides its
                // filter. The left distance is sL capped at the row length.
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15: {
                    ListActivity( input, lngth, Math.Min( sL, lngth ), output );
                    break;
                }
            }

            output.Position = 0;
        }

        /// <summary>
        /// Receives wth, smp and ilc. The products are taken in long so they can be compared with
        /// int.MaxValue − 7 without overflowing, which keeps the caller's + 7 row-size sums inside
        /// int; e.g. 8 × 4 × 2²⁶ = 2³¹ fails the check.
        /// </summary>
        private static bool IsRowSizeValid( int bits, int colors, int columns ) {
            if( bits < 0 || colors < 0 || columns < 0 )
                return false;

            long pixelBits = (long)bits * colors;
            return pixelBits <= int.MaxValue - 7 && pixelBits * columns <= int.MaxValue - 7;
        }

        /// <summary>
        /// Undoes horizontal differencing: each sample becomes its stored difference plus the
        /// previous reconstructed sample of the same channel in the row, modulo 2^samplesize.
        /// Samples are packed most significant first at 1, 2 or 4 bits, or one per byte at 8.
        /// </summary>
        private static void OpenNetwork( Stream input, int bytesAcross, int columns, int channels, int samplesize, StreamBuffer output ) {
            byte[] inBuffer = new byte[ bytesAcross ];
            byte[] curBuffer = new byte[ bytesAcross ];
            int bytesRead = 0;

            // cc holds the last reconstructed value of each channel and starts every row at 0.
            int[] cc = new int[ channels ];

            for( int i = 0 ; i < channels ; i++ ) {
                cc[ i ] = 0;
            }

            int read;

            // Only complete rows are decoded; a read that returns fewer bytes than one row,
            // including a trailing partial row, ends the loop without writing it.
            while( ( bytesRead = input.Read( inBuffer, 0, inBuffer.Length ) ) == inBuffer.Length ) {
                for( int col = 0 ; col < columns ; col++ ) {
                    for( int i = 0 ; i < channels ; i++ ) {
                        read = 0;
                        // tp is the sample's index within the row; for 2-bit samples, tp 5 lies in
                        // byte 5 >> 2 = 1 at shift (3 − 1) << 1 = 4, that is bits 5–4.
                        int tp = col * channels + i;

                        switch( samplesize ) {
                            case 1:
                                read = ( inBuffer[ tp >> 3 ] >> ( 7 - ( tp & 7 ) ) ) & 1;
                                break;
                            case 2:
                                read = ( inBuffer[ tp >> 2 ] >> ( ( 3 - ( tp & 3 ) ) << 1 ) ) & 3;
                                break;
                            case 4:
                                read = ( inBuffer[ tp >> 1 ] >> ( ( 1 - ( tp & 1 ) ) << 2 ) ) & 15;
                                break;
                            case 8:
                                read = inBuffer[ tp ];
                                break;
                        }

                        int sum = read + cc[ i ];
                        // Example with 8-bit samples and one channel: stored 10, 5, 250 become 10,
                        // 15 and 265 % 256 = 9.
                        int result = sum % ( 1 << samplesize );

                        switch( samplesize ) {
                            case 1:
                                // Results are ORed into place, which relies on curBuffer being
                                // zeroed before each row.
                                curBuffer[ tp >> 3 ] |= (byte)( result << ( 7 - ( tp & 7 ) ) );
                                break;
                            case 2:
                                curBuffer[ tp >> 2 ] |= (byte)( result << ( ( 3 - ( tp & 3 ) ) << 1 ) );
                                break;
                            case 4:
                                curBuffer[ tp >> 1 ] |= (byte)( result << ( ( 1 - ( tp & 1 ) ) << 2 ) );
                                break;
                            case 8:
                                curBuffer[ tp ] = (byte)result;
                                break;
                        }

                        cc[ i ] = result;
                    }
                }

                output.Write( curBuffer, 0, curBuffer.Length );
                // Clearing both arrays resets the OR target and the per-channel running values for
                // the next row.
                Array.Clear( curBuffer, 0, curBuffer.Length );
                Array.Clear( cc, 0, cc.Length );
            }
        }

        /// <summary>
        /// Undoes PNG-style row filters: each row is one filter-type byte followed by bytesAcross
        /// data bytes, and bitsActual is how many bytes back the left neighbour lies. prevBuffer
        /// holds the previous decoded row and is all zeros for the first row.
        /// </summary>
        private static void ListActivity( Stream input, int bytesAcross, int bitsActual, StreamBuffer output ) {
            byte[] inBuffer = new byte[ bytesAcross ];
            byte[] curBuffer = new byte[ bytesAcross ];
            byte[] prevBuffer = new byte[ bytesAcross ];

            // Decoding always starts at the input's beginning, whatever was read from it before.
            input.Position = 0;

            int filterType = 0;
            bool eof = false;

            while( !eof ) {
                filterType = input.ReadByte();
                int bytesRead = input.Read( inBuffer, 0, bytesAcross );

                // Byte arithmetic wraps modulo 256, e.g. 200 + 100 stores 44.
                switch( filterType ) {
                    case 0: // none
                        Buffer.BlockCopy( inBuffer, 0, curBuffer, ( 0 ), bytesAcross );
                        Buffer.BlockCopy( curBuffer, 0, prevBuffer, 0, bytesAcross );
                        break;

                    case 1: // sub
                        // The first pixel's bytes have no left neighbour and are taken as stored.
                        for( int i = 0 ; i < bitsActual ; i++ ) {
                            curBuffer[ i ] = inBuffer[ i ];
                        }

                        for( int p = bitsActual ; p < bytesAcross ; p++ ) {
                            curBuffer[ p ] = (byte)(  inBuffer[ p ] + curBuffer[ p - bitsActual ] );

                        }

                        Array.Copy( curBuffer, prevBuffer, bytesAcross );

                        break;

                    case 2: // up
                        for( int p = 0 ; p < bytesAcross ; p++ ) {
                            curBuffer[ p ] = (byte)(  inBuffer[ p ] + prevBuffer[ p ] );
                        }

                        Array.Copy( curBuffer, prevBuffer, bytesAcross );
                        break;

                    case 3: // average
                        // With no left neighbour the average uses 0, so only half the byte above
                        // is added; (left + up) / 2 rounds down.
                        for( int p = 0 ; p < bitsActual ; p++ ) {
                            curBuffer[ p ] = (byte)(  inBuffer[ p ] + prevBuffer[ p ] / 2 );
                        }

                        for( int p = bitsActual ; p < bytesAcross ; p++ ) {
                            curBuffer[ p ] = (byte)
                                (  inBuffer[ p ] + ( curBuffer[ p - bitsActual ] + prevBuffer[ p ] ) / 2 );
                        }

                        Array.Copy( curBuffer, prevBuffer, bytesAcross );

                        break;

                    case 4: // Paeth

                        // Paeth with left and upper-left taken as 0, which makes ExitProject
                        // return the byte above.
                        for( int p = 0 ; p < bitsActual ; p++ ) {
                            curBuffer[ p ] = (byte)
                                (  inBuffer[ p ] + ExitProject( 0, prevBuffer[ p ], 0 ) );
                        }

                        for( int p = bitsActual ; p < bytesAcross ; p++ ) {
                            curBuffer[ p ] = (byte)
                                (  inBuffer[ p ] + ExitProject( curBuffer[ p - bitsActual ],
                                   prevBuffer[ p ], prevBuffer[ p - bitsActual ] ) );
                        }

                        Array.Copy( curBuffer, prevBuffer, bytesAcross );
                        break;

                    // Any other type byte, including the −1 that ReadByte returns at end of
                    // stream, stops decoding without writing this row.
                    default:

                        eof = true;
                        break;
                }

                if( !eof )
                    output.Write( curBuffer, 0, bytesAcross );

                // A row read short has still been written above, and decoding stops after it.
                if( bytesRead < bytesAcross ) // eof
                    eof = true;
            }
        }

        /// <summary>
        /// Decodes an interlaced image stream pass by pass and places the pixels
        /// of every pass into the output stream.
        /// </summary>
        internal static BitmapEventArgs AttachView( Stream input,
          int inWidth, int inHeight, int format, int bytesPerPixel, BitmapEventArgs output ) {
            #region Compute pass sizes

            // Pixel counts per Adam7 pass. For a 10×10 image the columns are 2, 1, 3, 2, 5, 5, 10
            // and the rows 2, 2, 1, 3, 2, 5, 5, covering 4 + 2 + 3 + 6 + 10 + 25 + 50 = 100
            // pixels.
            int[] vpxmax = new int[ 7 ]; // columns of each pass
            int[] vpymax = new int[ 7 ]; // rows of each pass

            vpxmax[ 0 ] = ( inWidth + 7 ) / 8;
            vpymax[ 0 ] = ( inHeight + 7 ) / 8;
            vpxmax[ 1 ] = ( inWidth + 3 ) / 8;
            vpymax[ 1 ] = ( inHeight + 7 ) / 8;
            vpxmax[ 2 ] = ( inWidth + 3 ) / 4;
            vpymax[ 2 ] = ( inHeight + 3 ) / 8;
            vpxmax[ 3 ] = ( inWidth + 1 ) / 4;
            vpymax[ 3 ] = ( inHeight + 3 ) / 4;
            vpxmax[ 4 ] = ( inWidth + 1 ) / 2;
            vpymax[ 4 ] = ( inHeight + 1 ) / 4;
            vpxmax[ 5 ] = inWidth / 2;
            vpymax[ 5 ] = ( inHeight + 1 ) / 2;
            vpxmax[ 6 ] = inWidth;
            vpymax[ 6 ] = inHeight / 2;
            #endregion

            int bytesAcross;
            BitmapEventArgs passData = new BitmapEventArgs();

            for( int phase = 0 ; phase < 7 ; phase++ ) {
                // Format 0 packs one bit per pixel and format 1 uses bytesPerPixel whole bytes per
                // pixel; any other value throws before any input is read.
                switch( format ) {
                    case 0:
                        bytesAcross = ( vpxmax[ phase ] + 7 ) / 8;
                        break;
                    case 1:
                        bytesAcross = vpxmax[ phase ] * bytesPerPixel;
                        break;
                    default:
                        throw new DriveCollection( LineManager.ExtractControl( 524556 ) + format.ToString() );
                }

                // Fresh buffers for each pass keep prevBuffer at zero for that pass's first row,
                // so 'up' filters never reach into the previous pass.
                byte[] inBuffer = new byte[ bytesAcross ];
                byte[] curBuffer = new byte[ bytesAcross ];
                byte[] prevBuffer = new byte[ bytesAcross ];

                int row = 0;
                int filterType = 0;

                while( row < vpymax[ phase ] ) {
                    // Each pass row is a filter byte plus bytesAcross data bytes, unfiltered as in
                    // ListActivity with bytesPerPixel as the left distance.
                    filterType = input.ReadByte();
                    int bytesRead = input.Read( inBuffer, 0, bytesAcross );
                    row += 1;

                    switch( filterType ) {
                        case 0: // none
                            Buffer.BlockCopy( inBuffer, 0, curBuffer, 0, bytesAcross );
                            Buffer.BlockCopy( curBuffer, 0, prevBuffer, 0, bytesAcross );
                            break;

                        case 1: // sub
                            for( int i = 0 ; i < bytesPerPixel ; i++ ) {
                                curBuffer[ i ] = inBuffer[ i ];
                            }

                            for( int p = bytesPerPixel ; p < bytesAcross ; p++ ) {
                                curBuffer[ p ] = (byte)( inBuffer[ p ] + curBuffer[ p - bytesPerPixel ] );
                            }

                            Array.Copy( curBuffer, prevBuffer, bytesAcross );
                            break;

                        case 2: // up
                            for( int p = 0 ; p < bytesAcross ; p++ ) {
                                curBuffer[ p ] = (byte)( inBuffer[ p ] + prevBuffer[ p ] );
                            }

                            Array.Copy( curBuffer, prevBuffer, bytesAcross );
                            break;

                        case 3: // average
                            for( int p = 0 ; p < bytesPerPixel ; p++ ) {
                                curBuffer[ p ] = (byte)( inBuffer[ p ] + prevBuffer[ p ] / 2 );
                            }

                            for( int p = bytesPerPixel ; p < bytesAcross ; p++ ) {
                                curBuffer[ p ] = (byte)
                                    ( inBuffer[ p ] + ( curBuffer[ p - bytesPerPixel ] + prevBuffer[ p ] ) / 2 );
                            }

                            Array.Copy( curBuffer, prevBuffer, bytesAcross );
                            break;

                        case 4: // Paeth
                            for( int p = 0 ; p < bytesPerPixel ; p++ ) {
                                curBuffer[ p ] = (byte)
                                    ( inBuffer[ p ] + ExitProject( 0, prevBuffer[ p ], 0 ) );
                            }

                            for( int p = bytesPerPixel ; p < bytesAcross ; p++ ) {
                                curBuffer[ p ] = (byte)
                                    ( inBuffer[ p ] + ExitProject( curBuffer[ p - bytesPerPixel ],
                                       prevBuffer[ p ], prevBuffer[ p - bytesPerPixel ] ) );
                            }

                            Array.Copy( curBuffer, prevBuffer, bytesAcross );
                            break;
                    }

                    // Decoded rows are appended pass after pass into one stream for the placement
                    // step below.
                    passData.Write( curBuffer, 0, bytesAcross );
                }
            }

            // Rewinding lets the placement code read passData from its first pass onward.
            passData.Position = 0;

            switch( format ) {
                case 0:
                    #region Bit-packed pixels
                    // Each output row holds inWidth bits rounded up to whole bytes, and the pass
                    // helpers locate rows by this stride.
                    bytesAcross = ( inWidth + 7 ) / 8;
                    output.SetLength( (long)( bytesAcross * inHeight ) );

                    // The helpers must run in pass order because each reads the next rows from
                    // passData. They OR bits into the bytes already in output, so pixels placed by
                    // earlier passes are kept.
                    CheckBookmark( output, passData, vpymax[ 0 ], vpxmax[ 0 ], bytesAcross );
                    ResolvePane( output, passData, vpymax[ 1 ], vpxmax[ 1 ], bytesAcross );
                    OpenOutline( output, passData, vpymax[ 2 ], vpxmax[ 2 ], bytesAcross );
                    JoinStub( output, passData, vpymax[ 3 ], vpxmax[ 3 ], bytesAcross );
                    FormatTextFile( output, passData, vpymax[ 4 ], vpxmax[ 4 ], bytesAcross );
                    DisableOutline( output, passData, vpymax[ 5 ], vpxmax[ 5 ], bytesAcross );
                    SortEmulator( output, passData, vpymax[ 6 ], vpxmax[ 6 ], bytesAcross );
                    #endregion
                    break;

                case 1:
                    #region Whole-byte pixels
                    // Here every pixel is read whole from passData and written at its own image
                    // offset.
                    output.SetLength( (long)( inWidth * inHeight * bytesPerPixel ) );
                    byte[] pixelBuffer = new byte[ bytesPerPixel ];

                    int outx = 0;
                    int outy = 0;

                    for( int phase = 0 ; phase < 7 ; phase++ ) {
                        for( int row = 0 ; row < vpymax[ phase ] ; row++ ) {
                            for( int col = 0 ; col < vpxmax[ phase ] ; col++ ) {
                                int bytesRead = passData.Read( pixelBuffer, 0, pixelBuffer.Length );

                                // Pass offsets follow the Adam7 grid; e.g. pass 3, row 1, col 2
                                // lands at x = 4·2 + 2 = 10, y = 4·1 = 4.
                                switch( phase ) {
                                    case 0:
                                        outx = 8 * col;
                                        outy = 8 * row;
                                        break;
                                    case 1:
                                        outx = 8 * col + 4;
                                        outy = 8 * row;
                                        break;
                                    case 2:
                                        outx = 4 * col;
                                        outy = 8 * row + 4;
                                        break;
                                    case 3:
                                        outx = 4 * col + 2;
                                        outy = 4 * row;
                                        break;
                                    case 4:
                                        outx = 2 * col;
                                        outy = 4 * row + 2;
                                        break;
                                    case 5:
                                        outx = 2 * col + 1;
                                        outy = 2 * row;
                                        break;
                                    case 6:
                                        outx = col;
                                        outy = 2 * row + 1;
                                        break;
                                }

                                // Byte offset of (outx, outy) in a row-major image inWidth pixels
                                // wide.
                                output.Position = ( outy * inWidth + outx ) * bytesPerPixel;
                                output.Write( pixelBuffer, 0, pixelBuffer.Length );
                            }
                        }
                    }
                    #endregion
                    break;
            }

            // output is returned positioned just after its last write, not rewound.
            return output;
        }

        /// <summary>
        /// Paeth predictor for left a, up b and upper-left c: the three distances are those of the
        /// estimate a + b − c from a, b and c, the nearest wins, and ties favour a, then b.
        /// Example: a 10, b 20, c 15 give distances 5, 5, 0, so c is returned.
        /// </summary>
        private static int ExitProject( int a, int b, int c ) {
            int p = b - c;
            int q = a - c;
            int pc = p + q;

            int pa = p < 0 ? -p : p;
            int pb = q < 0 ? -q : q;
            int pp = pc < 0 ? -pc : pc;

            return pa <= pb && pa <= pp ? a : pb <= pp ? b : c;
        }

        /// <summary>
        /// Places pass 0 of a one-bit image: pass pixel (row, col) goes to x = 8·col, y = 8·row,
        /// which is bit 0x80 of output byte col in image row 8·row. Each input byte holds eight
        /// pass pixels, most significant first.
        /// </summary>
        private static void CheckBookmark( StreamBuffer output, StreamBuffer input,
          int rowCount, int colCount, int bytesAcross ) {
            int sp, op, val, currPass, pixel;

            for( int row = 0 ; row < rowCount ; row++ ) {
                for( int col = 0 ; col < colCount ; col += 8 ) {
                    pixel = input.ReadByte();

                    // The last input byte of a row may hold fewer than eight pixels, e.g. 11
                    // columns leave 3 for the second byte.
                    int upperBound = Math.Min( 8, colCount - col );

                    sp = col;
                    op = 8 * row;

                    while( upperBound > 0 ) {
                        currPass = pixel & 0x80;

                        output.Position = op * bytesAcross + sp;

                        // The byte already at the target is combined with the new bit, so bits set
                        // by other passes remain.
                        val = output.Peek();
                        val |= currPass;

                        output.WriteByte( (byte)val );

                        sp += 1;
                        pixel = pixel << 1;
                        upperBound -= 1;
                    }
                }
            }
        }

        /// <summary>
        /// Pass 1: x = 8·col + 4, y = 8·row, so each pixel is bit 0x08 (0x80 &gt;&gt; 4) of output
        /// byte col.
        /// </summary>
        private static void ResolvePane( StreamBuffer output, StreamBuffer input,
          int rowCount, int colCount, int bytesAcross ) {
            int sp, op, val, currPass, pixel;

            for( int row = 0 ; row < rowCount ; row++ ) {
                for( int col = 0 ; col < colCount ; col += 8 ) {
                    pixel = input.ReadByte();

                    int upperBound = Math.Min( 8, colCount - col );

                    sp = col;
                    op = 8 * row;

                    while( upperBound > 0 ) {
                        currPass = ( pixel & 0x80 ) >> 4;

                        output.Position = op * bytesAcross + sp;

                        val = output.Peek();
                        val |= currPass;

                        output.WriteByte( (byte)val );

                        sp += 1;
                        pixel = pixel << 1;
                        upperBound -= 1;
                    }
                }
            }
        }

        /// <summary>
        /// Pass 2: x = 4·col, y = 8·row + 4, so two pass pixels share an output byte at bits 0x80
        /// and 0x08; sp counts output bytes along the row.
        /// </summary>
        private static void OpenOutline( StreamBuffer output, StreamBuffer input,
          int rowCount, int colCount, int bytesAcross ) {

            int sp, op, val, currPass, pixel;

            for( int row = 0 ; row < rowCount ; row++ ) {
                sp = 0;
                op = 4 + 8 * row;

                for( int col = 0 ; col < colCount ; col += 8 ) {
                    pixel = input.ReadByte();

                    int upperBound = Math.Min( 8, colCount - col );

                    // unroll loop to minimize time testing for end of input data

                    int halfUB = upperBound / 2; // two pixels per output byte

                    for( int qi = 0 ; qi < halfUB ; qi++ ) {
                        output.Position = op * bytesAcross + sp;
                        val = output.Peek();

                        currPass = pixel & 0x80;
                        val |= currPass;

                        pixel = pixel << 1;

                        currPass = ( pixel & 0x80 ) >> 4;
                        val |= currPass;

                        pixel = pixel << 1;

                        output.WriteByte( (byte)val );

                        sp += 1; // to next pixel set

                    }

                    // An odd count leaves one pixel, which takes bit 0x80 of the next byte; this
                    // only happens in a row's last input byte, since full input bytes carry eight
                    // pixels.
                    upperBound = upperBound - halfUB * 2;
                    if( upperBound > 0 ) {
                        currPass = pixel & 0x80;

                        output.Position = op * bytesAcross + sp;

                        val = output.Peek();
                        val |= currPass;

                        output.WriteByte( (byte)val );
                    }

                }
            }
        }

        /// <summary>
        /// Pass 3: x = 4·col + 2, y = 4·row, so pixels land at bits 0x20 and 0x02 of each output
        /// byte.
        /// </summary>
        private static void JoinStub( StreamBuffer output, StreamBuffer input,
          int rowCount, int colCount, int bytesAcross ) {
            int sp, op, val, currPass, pixel;

            for( int row = 0 ; row < rowCount ; row++ ) {
                sp = 0;
                op = 4 * row;

                for( int col = 0 ; col < colCount ; col += 8 ) {
                    pixel = input.ReadByte();

                    int upperBound = Math.Min( 8, colCount - col );

                    // unroll loop to minimize time testing for end of input data

                    int halfUB = upperBound / 2; // two pixels per output byte

                    for( int qi = 0 ; qi < halfUB ; qi++ ) {
                        output.Position = op * bytesAcross + sp;
                        val = output.Peek();

                        currPass = ( pixel & 0x80 ) >> 2;
                        val |= currPass;

                        pixel = pixel << 1;

                        currPass = ( pixel & 0x80 ) >> 6;
                        val |= currPass;

                        pixel = pixel << 1;

                        output.WriteByte( (byte)val );

                        sp += 1; // to next pixel set
                    }

                    upperBound = upperBound - halfUB * 2;
                    if( upperBound > 0 ) {
                        currPass = ( pixel & 0x80 ) >> 2;

                        output.Position = op * bytesAcross + sp;

                        val = output.Peek();
                        val |= currPass;

                        output.WriteByte( (byte)val );
                    }
                }
            }
        }

        /// <summary>
        /// Pass 4: x = 2·col, y = 4·row + 2, so four pixels share an output byte at bits 0x80,
        /// 0x20, 0x08 and 0x02.
        /// </summary>
        private static void FormatTextFile( StreamBuffer output, StreamBuffer input,
          int rowCount, int colCount, int bytesAcross ) {
            #region Define repetition shortcuts

            // Right shifts for up to three pixels left over after groups of four. rci is reset
            // only per row, which suffices because leftovers arise only in a row's last input
            // byte; e.g. 7 columns give one full group and 3 leftovers shifted by 0, 2 and 4.
            int[] repetition = { 0, 2, 4 };

            #endregion

            int sp, op, val, currPass, pixel, rci = 0;

            for( int row = 0 ; row < rowCount ; row++ ) {
                sp = 0;
                op = 2 + 4 * row;
                rci = 0;

                for( int col = 0 ; col < colCount ; col += 8 ) {
                    pixel = input.ReadByte();

                    int upperBound = Math.Min( 8, colCount - col );

                    // unroll loop to minimize time testing for end of input data

                    int halfUB = upperBound / 4; // four pixels per output byte

                    for( int qi = 0 ; qi < halfUB ; qi++ ) {
                        output.Position = op * bytesAcross + sp;
                        val = output.Peek();

                        currPass = ( pixel & 0x80 );
                        val |= currPass;
                        pixel = pixel << 1;

                        currPass = ( pixel & 0x80 ) >> 2;
                        val |= currPass;
                        pixel = pixel << 1;

                        currPass = ( pixel & 0x80 ) >> 4;
                        val |= currPass;
                        pixel = pixel << 1;

                        currPass = ( pixel & 0x80 ) >> 6;
                        val |= currPass;
                        pixel = pixel << 1;

                        output.WriteByte( (byte)val );

                        sp += 1; // to next pixel set
                    }

                    upperBound = upperBound - halfUB * 4;

                    output.Position = op * bytesAcross + sp;
                    val = output.Peek();

                    while( upperBound > 0 ) // remaining pixels of the last input byte
                    {
                        currPass = ( pixel & 0x80 ) >> repetition[ rci ];
                        val |= currPass;
                        pixel = pixel << 1;
                        upperBound -= 1;
                        rci++;
                    }

                    output.WriteByte( (byte)val );
                }
            }
        }

        /// <summary>
        /// Pass 5: x = 2·col + 1, y = 2·row, so four pixels share an output byte at bits 0x40,
        /// 0x10, 0x04 and 0x01.
        /// </summary>
        private static void DisableOutline( StreamBuffer output, StreamBuffer input,
          int rowCount, int colCount, int bytesAcross ) {
            #region Define repetition shortcuts

            // Shifts for leftover pixels, putting them at the same odd bit positions as in the
            // full groups.
            int[] repetition = { 1, 3, 5, 7 };

            #endregion

            int sp, op, val, currPass, pixel, rci = 0;

            for( int row = 0 ; row < rowCount ; row++ ) {
                sp = 0;
                op = 2 * row;
                rci = 0;

                for( int col = 0 ; col < colCount ; col += 8 ) {
                    pixel = input.ReadByte();

                    int upperBound = Math.Min( 8, colCount - col );

                    // unroll loop to minimize time testing for end of input data

                    int halfUB = upperBound / 4; // four pixels per output byte

                    for( int qi = 0 ; qi < halfUB ; qi++ ) {
                        output.Position = op * bytesAcross + sp;
                        val = output.Peek();

                        currPass = ( pixel & 0x80 ) >> 1;
                        val |= currPass;
                        pixel = pixel << 1;

                        currPass = ( pixel & 0x80 ) >> 3;
                        val |= currPass;
                        pixel = pixel << 1;

                        currPass = ( pixel & 0x80 ) >> 5;
                        val |= currPass;
                        pixel = pixel << 1;

                        currPass = ( pixel & 0x80 ) >> 7;
                        val |= currPass;
                        pixel = pixel << 1;

                        output.WriteByte( (byte)val );

                        sp += 1; // to next pixel set
                    }

                    upperBound = upperBound - halfUB * 4;

                    output.Position = op * bytesAcross + sp;
                    val = output.Peek();

                    while( upperBound > 0 ) // remaining pixels of the last input byte
                    {
                        currPass = ( pixel & 0x80 ) >> repetition[ rci ];
                        val |= currPass;
                        pixel = pixel << 1;
                        upperBound -= 1;
                        rci++;
                    }

                    output.WriteByte( (byte)val );
                }
            }
        }

        /// <summary>
        /// Pass 6 rows are full image rows (x = col) at y = 2·row + 1, so each is copied whole; its
        /// byte width, (inWidth + 7) / 8, equals bytesAcross.
        /// </summary>
        private static void SortEmulator( StreamBuffer output, StreamBuffer input,
          int rowCount, int colCount, int bytesAcross ) {
            byte[] buffer = new byte[ bytesAcross ];

            for( int row = 0 ; row < rowCount ; row++ ) {
                int dp = 2 * row + 1;

                int bytesRead = input.Read( buffer, 0, bytesAcross );

                output.Position = dp * bytesAcross;
                output.Write( buffer, 0, bytesAcross );
            }
        }
    }
}
