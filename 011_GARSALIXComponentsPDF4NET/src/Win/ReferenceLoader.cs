/*
 * Reads the tokens of a PDF-style byte syntax one at a time from the PDFStream passed to the
 * constructor. ClonePackage is the entry point: it skips whitespace and comment lines, looks at
 * the first byte of the next token, and then either hands off to a reader for names, literal
 * strings, hex strings or numbers or returns a punctuation kind directly. Bare words are
 * classified by UncheckAssembly. Every reader writes decoded bytes to the front of a
 * caller-supplied buffer and returns how many it wrote. All of them share the stream position,
 * stepping back one byte with Seek whenever they read a byte that belongs to the next token.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// The stream is the only state, so one instance reads successive tokens through repeated
    /// ClonePackage calls, each resuming where the previous call left the stream position.
    /// </summary>
    internal class ReferenceLoader
    {
        /// <summary>
        /// Shared by every instance reader; ReadByte returns -1 at the end, which each reader
        /// treats as the end of its token.
        /// </summary>
        private PDFStream currentSession = null;

        internal ReferenceLoader(PDFStream currentSession)
        {
            this.currentSession = currentSession;
        }


        /// <summary>
        /// Returns true when the value is an ASCII hex-digit code: '0'–'9' (0x30–0x39), 'A'–'F'
        /// (0x41–0x46) or 'a'–'f' (0x61–0x66). The lowercase test is reached only when the value is
        /// outside the first two ranges; any other value, including -1, gives false.
        /// </summary>
        internal static Boolean ToggleFile(int currentSession)
        {
            if(currentSession < 0x30 || currentSession > 0x39)
            {
              if(currentSession < 0x41 || currentSession > 0x46)
              {
                return currentSession >= 0x61 && currentSession <= 0x66;
              }
            }
            return true;
        }

        /// <summary>
        /// Converts an ASCII hex-digit code to its value 0–15; for example, 'C' (0x43) gives 0x43 -
        /// 0x41 + 10 = 12 and 'f' (0x66) gives 15. Any non-hex code returns 0, which is
        /// indistinguishable from '0', so the code must already be known to be a hex digit;
        /// NavigateProject only calls it inside its hex-digit cases.
        /// </summary>
        internal static int FreePciture(int currentSession)
        {
            if(currentSession >= 0x30 && currentSession <= 0x39)
              return currentSession - 0x30;
            else if(currentSession >= 0x41 && currentSession <= 0x46)
              return currentSession - 0x41 + 0x0A;
            else if(currentSession >= 0x61 && currentSession <= 0x66)
              return currentSession - 0x61 + 0x0A;
            else
              return 0x00;
        }

        /// <summary>
        /// Classifies a bare word already read into the buffer; valuesDisposed is the number of
        /// valid bytes. The first byte selects a case, and within it the word must have exactly the
        /// listed length and match a fixed ASCII keyword byte for byte to get that keyword's
        /// PaneInvoker value. Bytes past the given length are never examined, so leftovers from an
        /// earlier token in the buffer don't affect the result.
        /// </summary>
        internal static PaneInvoker UncheckAssembly(Byte[] currentSession, int valuesDisposed)
        {
            // A zero or negative length skips the switch without reading the buffer, so an empty
            // word falls through to nameInstance.
            if(valuesDisposed > 0)
            {
              switch(currentSession[0])
              {
                case 0x52:
                  if(valuesDisposed == 0x01
                  && currentSession[0x00] == 0x52)
                    return PaneInvoker.urlDisposed;
                  break;

                // Two keywords can share a first byte (here and in the 0x65 and 0x73 cases); they
                // are told apart by their lengths before the remaining bytes are compared.
                case 0x74:
                  if(valuesDisposed == 0x04
                  && currentSession[0x00] == 0x74
                  && currentSession[0x01] == 0x72
                  && currentSession[0x02] == 0x75
                  && currentSession[0x03] == 0x65)
                    return PaneInvoker.messageInitialized;
                  if(valuesDisposed == 0x07
                  && currentSession[0x00] == 0x74
                  && currentSession[0x01] == 0x72
                  && currentSession[0x02] == 0x61
                  && currentSession[0x03] == 0x69
                  && currentSession[0x04] == 0x6C
                  && currentSession[0x05] == 0x65
                  && currentSession[0x06] == 0x72)
                    return PaneInvoker.wrapperLength;
                  break;

                case 0x66:
                  if(valuesDisposed == 0x05
                  && currentSession[0x00] == 0x66
                  && currentSession[0x01] == 0x61
                  && currentSession[0x02] == 0x6C
                  && currentSession[0x03] == 0x73
                  && currentSession[0x04] == 0x65)
                    return PaneInvoker.nextNames;
                  break;

                case 0x6E:
                  if(valuesDisposed == 0x04
                  && currentSession[0x00] == 0x6E
                  && currentSession[0x01] == 0x75
                  && currentSession[0x02] == 0x6C
                  && currentSession[0x03] == 0x6C)
                    return PaneInvoker.sessionID;
                  break;

                case 0x6F:
                  if(valuesDisposed == 0x03
                  && currentSession[0x00] == 0x6F
                  && currentSession[0x01] == 0x62
                  && currentSession[0x02] == 0x6A)
                    return PaneInvoker.urlCache;
                  break;

                case 0x65:
                  if(valuesDisposed == 0x06
                  && currentSession[0x00] == 0x65
                  && currentSession[0x01] == 0x6E
                  && currentSession[0x02] == 0x64
                  && currentSession[0x03] == 0x6F
                  && currentSession[0x04] == 0x62
                  && currentSession[0x05] == 0x6A)
                    return PaneInvoker.variableHeader;
                  if(valuesDisposed == 0x09
                  && currentSession[0x00] == 0x65
                  && currentSession[0x01] == 0x6E
                  && currentSession[0x02] == 0x64
                  && currentSession[0x03] == 0x73
                  && currentSession[0x04] == 0x74
                  && currentSession[0x05] == 0x72
                  && currentSession[0x06] == 0x65
                  && currentSession[0x07] == 0x61
                  && currentSession[0x08] == 0x6D)
                    return PaneInvoker.childQuery;
                  break;

                case 0x73:
                  if(valuesDisposed == 0x06
                  && currentSession[0x00] == 0x73
                  && currentSession[0x01] == 0x74
                  && currentSession[0x02] == 0x72
                  && currentSession[0x03] == 0x65
                  && currentSession[0x04] == 0x61
                  && currentSession[0x05] == 0x6D)
                    return PaneInvoker.nameCount;
                  if(valuesDisposed == 0x09
                  && currentSession[0x00] == 0x73
                  && currentSession[0x01] == 0x74
                  && currentSession[0x02] == 0x61
                  && currentSession[0x03] == 0x72
                  && currentSession[0x04] == 0x74
                  && currentSession[0x05] == 0x78
                  && currentSession[0x06] == 0x72
                  && currentSession[0x07] == 0x65
                  && currentSession[0x08] == 0x66)
                    return PaneInvoker.lastName;
                  break;

                case 0x78:
                  if(valuesDisposed == 0x04
                  && currentSession[0x00] == 0x78
                  && currentSession[0x01] == 0x72
                  && currentSession[0x02] == 0x65
                  && currentSession[0x03] == 0x66)
                    return PaneInvoker.lineID;
                  break;
              }
            }
            // Any word that is not one of the fixed keywords, including one with a listed first
            // byte but a different length, is reported as nameInstance.
            return PaneInvoker.nameInstance;
        }

        // выбирает пробелы, переносы строк
        internal void HideAssistant()
        {
            int nextByte;
            Boolean isSkipped;
            do
            {
                nextByte = this.currentSession.ReadByte();
                isSkipped = IconFactory.UncheckAssembly(nextByte);
            }while(isSkipped);
            // The loop has already consumed the first byte that was not skipped; stepping back
            // leaves it as the next byte to read. At the end of the stream nothing extra was
            // consumed, so there is no step back.
            if(nextByte != -1)
            {
                this.currentSession.Seek(-1, System.IO.SeekOrigin.Current);
            }
        }

        // отбрасывает строку комментария из потока данных
        internal void ConnectAssistant()
        {
            // Consumes bytes up to and including the first LF (10) or CR (13), or to the end of
            // the stream. With a CR LF pair only the CR is consumed; the LF stays in the stream,
            // and ClonePackage then reads it as whitespace.
            int nextByte;
            do
            {
                nextByte = this.currentSession.ReadByte();
                if(nextByte == 10)
                    break;
            }while(nextByte != 13
              &&   nextByte != -1);
        }


        /// <summary>
        /// Copies a numeric token into the buffer and returns its length. The kind starts as
        /// PaneInvoker.currentSession and becomes PaneInvoker.valuesDisposed once a '.' has been
        /// copied. Example: for "-12.5 " the first byte '-' starts the integer phase, which copies
        /// '1', '2' and '.'; the fraction phase copies '5' and pushes back the space, giving length
        /// 5 and kind valuesDisposed. No numeric value is computed here.
        /// </summary>
        internal int ClearDatabase(Byte[] currentSession, out PaneInvoker valuesDisposed)
        {
            int length = 0;
            valuesDisposed = PaneInvoker.currentSession;
            Boolean hasFraction = false
              ,  hasInteger = false;
            // This first byte is stored without a bounds check, so the buffer must hold at least
            // one byte.
            int nextByte = this.currentSession.ReadByte();

            if(nextByte != -1)
            {
              switch(nextByte)
              {
                // A leading '.' skips the integer phase, so ".5" is read entirely by the fraction
                // phase.
                case 46:
                  currentSession[length++] = (Byte)nextByte;
                  valuesDisposed = PaneInvoker.valuesDisposed;
                  hasFraction = true;
                  break;
                case 43:
                case 45:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                  currentSession[length++] = (Byte)nextByte;
                  hasInteger = true;
                  break;
                // Not a number start: the byte is pushed back, both phases are skipped, and the
                // length returned is 0.
                default:
                  this.currentSession.Seek(-1, System.IO.SeekOrigin.Current);
                  break;
              }
            }

            // Integer phase: copies digits and any '+' or '-' met here; a '.' is copied and hands
            // over to the fraction phase. Each phase also stops when the buffer is full, leaving
            // any remaining digits unread in the stream.
            if(hasInteger == true)
            {
              Boolean done = false;
              while(length < currentSession.Length)
              {
                nextByte = this.currentSession.ReadByte();
                
                if(nextByte != -1)
                {
                  switch(nextByte)
                  {
                    case 46:
                      currentSession[length++] = (Byte)nextByte;
                      valuesDisposed = PaneInvoker.valuesDisposed;
                      hasFraction = true;
                      done = true;
                      break;
                    case 43:
                    case 45:
                      currentSession[length++] = (Byte)nextByte;
                      break;
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 57:
                      currentSession[length++] = (Byte)nextByte;
                      break;
                    // The byte that ends the number belongs to the next token, so it is pushed
                    // back.
                    default:
                      this.currentSession.Seek(-1, System.IO.SeekOrigin.Current);
                      done = true;
                      break;
                  }
                }else
                  done = true;
                if(done)
                  break;
              }
            }

            // Fraction phase: accepts digits only, so a second '.' or a sign ends the number and
            // is pushed back.
            if(hasFraction == true)
            {
              Boolean done = false;
              while(length < currentSession.Length){
                nextByte = this.currentSession.ReadByte();
                
                if(nextByte != -1)
                {
                  switch(nextByte)
                  {
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 57:
                      currentSession[length++] = (Byte)nextByte;
                      break;
                    default:
                      this.currentSession.Seek(-1, System.IO.SeekOrigin.Current);
                      done = true;
                      break;
                  }
                }else
                  done = true;
                if(done)
                  break;
              }
            }

            return length;
        }


        /// <summary>
        /// Writes and advances position only while there is room, so bytes that don't fit are
        /// dropped instead of overflowing the buffer.
        /// </summary>
        private static void AppendByte(Byte[] buffer, ref int position, int value)
        {
            if(position < buffer.Length)
                buffer[position++] = (Byte)value;
        }

        /*
          срабатывает на символ '/'
        */
        internal int TestDeployment(Byte[] currentSession)
        {
            // Reads a name into the buffer after the caller has consumed its '/'; ClonePackage
            // also uses this for bare words after stepping back. Reading stops at the end of the
            // stream or when the buffer is full. It also stops at a whitespace or delimiter byte,
            // which is pushed back for the next token. Returns the number of bytes written.
            int lineQueue = 0;
            Boolean finished = false;

            while(lineQueue < currentSession.Length)
            {
                int nextByte = this.currentSession.ReadByte();
                switch(nextByte)
                {
                  case -1:
                    finished = true;
                    break;
                  case 0x00:
                  case 0x09:
                  case 0x0A:
                  case 0x0C:
                  case 0x0D:
                  case 0x20:
                  case 0x25://'%'
                  case 0x28://'('
                  case 0x29://')'
                  case 0x2F://'/'
                  case 0x3C://'<'
                  case 0x3E://'>'
                  case 0x5B://'['
                  case 0x5D://']'
                  case 0x7B://'{'
                  case 0x7D://'}'
                    this.currentSession.Seek(-1, System.IO.SeekOrigin.Current);
                    finished = true;
                    break;
                  case 0x23://'#' // после этого символа ожидается 2 шестнадцатиричных значения
                    {
                      // Decodes '#' plus two hex digits into one byte. For example, "#2F" gives
                      // high = (0x32 - 48) << 4 = 0x20 and low = 0x46 - 65 + 10 = 15, which makes
                      // 0x2F. When a digit is missing or invalid, the '#' and the bytes read after
                      // it are copied unchanged through AppendByte and nothing is decoded.
                      Boolean isHex = true;
                      int highNibble
                        = -1
                        , lowNibble
                        = -1;
                      int firstDigit = this.currentSession.ReadByte();
                      switch(firstDigit)
                      {
                        // End of stream right after '#': the '#' is kept as a literal byte and
                        // reading stops.
                        case -1:
                          AppendByte(currentSession, ref lineQueue, 0x23);
                          finished = true;
                          break;
                        case 48:
                        case 49:
                        case 50:
                        case 51:
                        case 52:
                        case 53:
                        case 54:
                        case 55:
                        case 56:
                        case 57:
                          highNibble = (firstDigit-48)<<4;
                          break;
                        case 97:
                        case 98:
                        case 99:
                        case 100:
                        case 101:
                        case 102:
                          highNibble = (firstDigit-97+10)<<4;
                          break;
                        case 65:
                        case 66:
                        case 67:
                        case 68:
                        case 69:
                        case 70:
                          highNibble = (firstDigit-65+10)<<4;
                          break;
                        // The byte after '#' is not a hex digit; it has already been consumed, so
                        // it is copied after the '#' instead of being pushed back.
                        default:
                          AppendByte(currentSession, ref lineQueue, 0x23);
                          AppendByte(currentSession, ref lineQueue, firstDigit);
                          isHex = false;
                          break;
                      }
                      // This break leaves only the switch on nextByte; the check after that switch
                      // then ends the outer loop.
                      if(finished == true)
                        break;
                      if(isHex == true){
                        int secondDigit = this.currentSession.ReadByte();
                        switch(secondDigit)
                        {
                          // End of stream after one hex digit: both the '#' and that digit are
                          // kept as literal bytes.
                          case -1:
                            AppendByte(currentSession, ref lineQueue, 0x23);
                            AppendByte(currentSession, ref lineQueue, firstDigit);
                            finished = true;
                            break;
                          case 48:
                          case 49:
                          case 50:
                          case 51:
                          case 52:
                          case 53:
                          case 54:
                          case 55:
                          case 56:
                          case 57:
                            lowNibble = secondDigit-48;
                            break;
                          case 97:
                          case 98:
                          case 99:
                          case 100:
                          case 101:
                          case 102:
                            lowNibble = secondDigit-97+10;
                            break;
                          case 65:
                          case 66:
                          case 67:
                          case 68:
                          case 69:
                          case 70:
                            lowNibble = secondDigit-65+10;
                            break;
                          // The second byte is not a hex digit: all three bytes are copied
                          // literally and lowNibble stays -1, so the decode below is skipped.
                          default:
                            AppendByte(currentSession, ref lineQueue, 0x23);
                            AppendByte(currentSession, ref lineQueue, firstDigit);
                            AppendByte(currentSession, ref lineQueue, secondDigit);
                            break;
                        }
                      }
                      if(finished == true)
                        break;
                      if(lowNibble != -1      // два корректных шестнадцатиричных символа
                        &&
                        highNibble != -1)
                        currentSession[lineQueue++] = (Byte)(highNibble + lowNibble);
                      break;
                    }
                  default:
                    currentSession[lineQueue++] = (Byte)nextByte;
                    break;
                }
                // Set only by the end of the stream or a delimiter; a full buffer ends the loop
                // through the while condition instead.
                if(finished == true) // exit from loop
                  break;
            }

            return lineQueue;
        }




        //функция срабатывает на символ '('
        // Поддерживаем вложенность символов '(' и ')'.
        internal int ConnectDisk(Byte[] currentSession)
        {
            // Depth starts at 1 because the caller has already consumed the opening '('; only the
            // ')' that brings depth to 0 ends the string, and that ')' is not stored. Escapes are
            // decoded as they are read, so the buffer holds the string's bytes rather than its
            // source text. Returns the number of bytes stored.
            int lineQueue = 0;
            int resultLength = -1;
            int depth = 1;
            // Accumulates the value of an octal escape while its digits are read.
            int octalValue = 0;
            // Also tested after the loop: it holds the last byte read, so -1 there means the
            // stream has ended and no skipping is attempted.
            int nextByte = 0;
            // On every exit, lineQueue is set to the buffer length to stop the loop, and
            // resultLength keeps the real length. If the buffer fills before the string closes,
            // the loop ends with resultLength still -1, and the rest of the string is skipped.
            while(lineQueue < currentSession.Length){
                nextByte = this.currentSession.ReadByte();
                switch(nextByte)
                {
                  case -1:
                    resultLength = lineQueue;
                    lineQueue = currentSession.Length;
                    break;//exit from loop
                  // An unescaped '(' raises the depth and is kept as data; for example, "(a(b)c)"
                  // stores a(b)c with length 5.
                  case 0x28://'('
                    depth++;
                    currentSession[lineQueue++] = (Byte)nextByte;
                    break;
                  case 0x29://')'
                    --depth;
                    if(depth == 0)
                    {
                      resultLength = lineQueue;
                      lineQueue = currentSession.Length;
                      break;
                    }
                    currentSession[lineQueue++] = (Byte)nextByte;
                    break;
                  case 0x5C://'\\'
                    nextByte = this.currentSession.ReadByte();
                    switch(nextByte)
                    {
                      // A backslash followed by a line break is a line continuation and stores
                      // nothing. After a CR, a following LF is also consumed, and any other byte
                      // is pushed back.
                      case 0x0A://'\n'
                        break;
                      case -1:
                        resultLength = lineQueue;
                        lineQueue = currentSession.Length;
                        break;
                      case 0x0D://'\r'
                        nextByte = this.currentSession.ReadByte();
                        if(nextByte != 0x0A && nextByte != -1)
                        {
                          this.currentSession.Seek(-1, System.IO.SeekOrigin.Current);
                        }
                        break;
                      case 0x5C://'\\'
                        currentSession[lineQueue++] = 0x5C;
                        break;
                      case 0x28://'('
                        currentSession[lineQueue++] = 0x28;
                        break;
                      case 0x29://')'
                        currentSession[lineQueue++] = 0x29;
                        break;
                      case 0x6E://'n'
                        currentSession[lineQueue++] = 0x0A;
                        break;
                      case 0x72://'r'
                        currentSession[lineQueue++] = 0x0D;
                        break;
                      case 0x74://'t'
                        currentSession[lineQueue++] = 0x09;
                        break;
                      case 0x62://'b'
                        currentSession[lineQueue++] = 0x08;
                        break;
                      case 0x66://'f'
                        currentSession[lineQueue++] = 0x0C;
                        break;
                      // Octal escape of up to three digit bytes; for example, \101 gives 1*64 +
                      // 0*8 + 1 = 65. A value above 255 keeps only its low 8 bits through the Byte
                      // cast, so \777 = 511 stores 255. A byte that ends the escape early is
                      // pushed back.
                      case 0x30://'0'..'9'
                      case 0x31:
                      case 0x32:
                      case 0x33:
                      case 0x34:
                      case 0x35:
                      case 0x36:
                      case 0x37:
                      case 0x38:
                      case 0x39:
                        octalValue = nextByte-48;
                        nextByte = this.currentSession.ReadByte();
                        if(nextByte >= 0x30 && nextByte <= 0x39)
                        {
                          octalValue = octalValue*8 + (nextByte-48);
                          nextByte = this.currentSession.ReadByte();
                          if(nextByte >= 0x30 && nextByte <= 0x39)
                            octalValue = octalValue*8 + (nextByte-48);
                          else if(nextByte != -1){
                            this.currentSession.Seek(-1, System.IO.SeekOrigin.Current);
                          }
                        }
                        else if(nextByte != -1){
                          this.currentSession.Seek(-1, System.IO.SeekOrigin.Current);
                        }
                        currentSession[lineQueue++] = (Byte)octalValue;
                        break;

                      // Any other escaped byte is kept without its backslash; for example, \q
                      // stores q.
                      default:
                        currentSession[lineQueue++] = (Byte)nextByte;
                        break;


                    }
                    break;
                  default:
                    currentSession[lineQueue++] = (Byte)nextByte;
                    break;
                }
            }

            // The buffer filled before the closing ')': the return value is what was stored, and
            // the rest of the string is consumed up to its matching ')'. During this skip, a
            // backslash swallows the next byte so that escaped parentheses don't change the depth.
            if(resultLength == -1)
            {
                resultLength = lineQueue;
                while(depth > 0 && nextByte != -1)
                {
                    nextByte = this.currentSession.ReadByte();
                    if(nextByte == 0x5C)
                        nextByte = this.currentSession.ReadByte();
                    else if(nextByte == 0x28)
                        depth++;
                    else if(nextByte == 0x29)
                        depth--;
                }
            }

            return resultLength;
        }


        /*
          срабатывает на символ '<'
          За символом '<' следует последовательность символов
          (только 0-9, a-f, A-F,(пробелы и переносы строк допускаются)
          - символ '>' завершает как последовательность так и весь код объекта.
        */
        internal int NavigateProject(Byte[] currentSession)
        {
            // Non-hex bytes other than whitespace are ignored silently rather than ending the
            // string. Digits are paired into bytes with the first of each pair as the high nibble.
            // hasHighNibble flips on every digit, so spaces inside a pair don't break it; for
            // example, "48 6 9>" gives 0x48 and 0x69 with length 2. A final unpaired digit is
            // dropped.
            int length = 0;
            int resultLength = 0;
            Boolean hasHighNibble = false;
            int highNibble = 0;

            while(length < currentSession.Length){
                int nextByte = this.currentSession.ReadByte();
                switch(nextByte)
                {
                  case -1:
                  case 0x3E://'>' gt|greater
                    resultLength = length;
                    length = currentSession.Length;
                    break;//exit from loop
                  case 0xC://'\f'
                  case 0x00:
                  case 0x09://'\t'
                  case 0x0A://'\n'
                  case 0x0B://'\v'
                  case 0x0D://'\r'
                  case 0x20://' '
                    break;
                  case 0x30:
                  case 0x31:
                  case 0x32:
                  case 0x33:
                  case 0x34:
                  case 0x35:
                  case 0x36:
                  case 0x37:
                  case 0x38:
                  case 0x39:
                  case 0x41://'A'..'F'
                  case 0x42:
                  case 0x43:
                  case 0x44:
                  case 0x45:
                  case 0x46:
                  case 0x61://'a'..'f'
                  case 0x62:
                  case 0x63:
                  case 0x64:
                  case 0x65:
                  case 0x66:
                    if(hasHighNibble)
                    {
                      currentSession[length] = (Byte)(highNibble*16 + ReferenceLoader.FreePciture(nextByte));
                      length++;
                    }
                    else
                      highNibble = ReferenceLoader.FreePciture(nextByte);
                    hasHighNibble = !hasHighNibble;
                    break;
                  default:
                    break;
                }
            }

            return resultLength;
        }

        /* выбирает токены из потока данных    */
        internal int ClonePackage(Byte[] currentSession, out PaneInvoker valuesDisposed)
        {
            // Reads the next token into the buffer, returns its length and reports its kind
            // through valuesDisposed. Whitespace and comment lines are skipped inside the loop;
            // every other first byte ends the call. Punctuation tokens return length 0 with only
            // the kind set. Names, strings, hex strings, numbers and bare words return the byte
            // count written by the matching reader.
            int length = 0;
            int nextByte = 0;
            Boolean reading = true;
            while(reading)
            {
                nextByte = this.currentSession.ReadByte();
                switch(nextByte)
                {
                  // End of stream is reported as its own kind with length 0, since no case that
                  // continues the loop changes length.
                  case -1:
                    valuesDisposed = PaneInvoker.currentData;
                    return length;
                  // One whitespace byte has already been consumed; HideAssistant skips the rest of
                  // the run.
                  case 0x00:
                  case 0x09://'\t'
                  case 0x0A://'\n'
                  case 0x0C://'\f'
                  case 0x0D://'\r'
                  case 0x20://' '
                    this.HideAssistant();
                    break;
                  // A '%' starts a comment, which ConnectAssistant discards through the end of the
                  // line before the loop looks for the next token.
                  case 0x25://'%'
                    this.ConnectAssistant();
                    break;
                  case 0x2F:
                    length = this.TestDeployment(currentSession);
                    valuesDisposed = PaneInvoker.pathCollection;
                    return length;
                  // Literal strings here and hex strings below both report kind idID, so callers
                  // can't tell them apart by kind; the bytes are already decoded either way.
                  case 0x28:
                    length = this.ConnectDisk(currentSession);
                    valuesDisposed = PaneInvoker.idID;
                    return length;
                  // An unmatched ')' ends the loop, and the method returns -1 with kind idToken,
                  // as it does for a single '>' below.
                  case 0x29:
                    valuesDisposed = PaneInvoker.idToken;
                    reading = false;
                    break;
                  // Two '<' form one token with no bytes. Otherwise the peeked byte is pushed back
                  // so that NavigateProject sees the first hex digit.
                  case 0x3C://'<'
                    nextByte = this.currentSession.ReadByte();
                    if(nextByte == 0x3C)
                    {
                      valuesDisposed = PaneInvoker.cancelInstance;
                    }
                    else{
                      this.currentSession.Seek(-1, System.IO.SeekOrigin.Current);
                      length = this.NavigateProject(currentSession);
                      valuesDisposed = PaneInvoker.idID;
                    }
                    return length;
                  // A second '>' gives kind versionLength with length 0; a single '>' ends the
                  // loop with kind idToken.
                  case 0x3E://'>'
                    nextByte = this.currentSession.ReadByte();
                    if(nextByte == 0x3E)
                    {
                      valuesDisposed = PaneInvoker.versionLength;
                      return length;
                    }else
                    {
                      valuesDisposed = PaneInvoker.idToken;
                      reading = false;
                    }
                    break;
                  case 0x5B:
                    valuesDisposed = PaneInvoker.lastOptions;
                    return length;
                  case 0x5D:
                    valuesDisposed = PaneInvoker.containerLength;
                    return length;
                  case 0x7B:
                    valuesDisposed = PaneInvoker.timer;
                    return length;
                  case 0x7D:
                    valuesDisposed = PaneInvoker.uriID;
                    return length;
                  // A sign, '.' or digit starts a number. The byte is pushed back because
                  // ClearDatabase uses its own first read to decide whether there is an integer
                  // part.
                  case 0x2B:      //+
                  case 0x2D:      //-
                  case 0x2E:      //.
                  case 0x30:      //0..9
                  case 0x31:
                  case 0x32:
                  case 0x33:
                  case 0x34:
                  case 0x35:
                  case 0x36:
                  case 0x37:
                  case 0x38:
                  case 0x39:
                    this.currentSession.Seek(-1, System.IO.SeekOrigin.Current);
                    length = this.ClearDatabase(currentSession, out valuesDisposed);
                    return length;
                  // Anything else is read as a bare word with the same stop rules as a name, then
                  // matched against the keywords in UncheckAssembly; unknown words come back as
                  // nameInstance.
                  default:
                    this.currentSession.Seek(-1, System.IO.SeekOrigin.Current);
                    length = this.TestDeployment(currentSession);
                    valuesDisposed = ReferenceLoader.UncheckAssembly(currentSession, length);
                    return length;
                }
            }
            // Reached only through the ')' and single '>' cases, which clear reading.
            valuesDisposed = PaneInvoker.idToken;
            return -1;
        }
    }
}
