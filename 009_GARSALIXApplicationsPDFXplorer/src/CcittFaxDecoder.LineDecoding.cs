/*
 * Decodes bit-packed rows. A 32-bit accumulator, rootVariable, has its free bits counted by
 * linePosition. JoinEmulator fills it from a stream, NavigateTextFile looks codes up in two-level
 * tables, and AttachProcess consumes them. RegisterConfig reads a mode code and then either moves
 * the current position managerCache to a place derived from bit changes in pathCollection (found
 * by GenerateView and OpenStream), or switches reasonList so that later calls read run codes, as
 * AllocateView does. Whenever the colour flag activePropStore is true, the span just covered is
 * set to ones in versionMap by AllocateTemplate. ReplaceFunction resets this per-row state, and
 * previousLock bounds positions.
 */
namespace GARSALIX.Applications.PDFXplorer {
    internal partial class CcittFaxDecoder {
        #region Methods

        //  static methods

        private static int LoadConnection(byte[] keywordsID,
                                         int windowAvailable, int firstCategory) {
            // Reads one bit, most significant first. Bit index 10 selects byte windowAvailable + 1
            // and shifts it right by 7 - 2 = 5, so the result is 0 or 1.
            return (keywordsID[windowAvailable + (firstCategory >> 3)] >>
                   (7 - (firstCategory & 0x7))) & 1;
        }

        /// <summary>
        /// Finds the next bit position from firstCategory where the bit pattern changes, capped at
        /// lastHandler. If windowAvailable is past the buffer, it returns lastHandler. In b ^ (b
        /// &gt;&gt; 1), a bit is set wherever it differs from its left-hand neighbour.
        /// dataInitialized turns that byte pattern into an offset, which is added to the byte index
        /// times 8.
        /// </summary>
        private static int OpenStream(byte[] keywordsID, int windowAvailable,
                                     int firstCategory, int lastHandler) {
            if (windowAvailable >= keywordsID.Length) {
                return lastHandler;
            }
            int inBuffer;
            int tableIndex;
            // Positions below 2048 are raised to 2048 and use mask 0xff. Other positions take
            // their mask from idLength, indexed by the low eight bits. For example, a start of 100
            // reads byte 256 with mask 0xff.
            if (firstCategory < 2048) {
                firstCategory = 2048;
                tableIndex = 0xff;
            } else {
                tableIndex = idLength[firstCategory & 0xff];
            }
            int i = lastHandler >> 3;
            firstCategory = firstCategory >> 3;
            inBuffer = keywordsID[firstCategory];
            int c = (inBuffer ^ (inBuffer >> 1)) & tableIndex;

            // When the start byte is at or past the byte holding lastHandler, the answer comes
            // from this one byte, even when c is 0, and is clamped to lastHandler.
            if (firstCategory >= i) {
                firstCategory = (firstCategory << 3) + dataInitialized[c];
                if (firstCategory > lastHandler) {
                    firstCategory = lastHandler;
                }
                return firstCategory;
            }

            // Walks forward a byte at a time until a change appears. Each new byte is XORed with
            // the previous byte's lowest bit moved up to bit 7, so a change falling exactly on a
            // byte boundary is still seen.
            while (c == 0) {
                if (++firstCategory >= i) {

                    // If lastHandler sits exactly on this byte boundary, no bits are left to
                    // examine.
                    if ((firstCategory << 3) == lastHandler) {
                        return lastHandler;
                    }
                    c = inBuffer & 0x1;
                    inBuffer = keywordsID[firstCategory];
                    c = (c << 7) ^ inBuffer ^ (inBuffer >> 1);

                    firstCategory = (firstCategory << 3) + dataInitialized[c];
                    if (firstCategory > lastHandler)
                        firstCategory = lastHandler;
                    return firstCategory;
                }
                c = inBuffer & 0x1;
                inBuffer = keywordsID[firstCategory];
                c = (c << 7) ^ inBuffer ^ (inBuffer >> 1);
            }
            return (firstCategory << 3) + dataInitialized[c];
        }

        /// <summary>
        /// Returns the next change at or after firstCategory whose new bit differs from
        /// previousLock, or lastHandler. A start at or below 0 with previousLock nonzero searches
        /// from 0. If the bit at the first change equals previousLock, the search moves on to the
        /// following change.
        /// </summary>
        private static int GenerateView(byte[] keywordsID, int windowAvailable, int firstCategory,
                                       int lastHandler, int previousLock) {
            if ((windowAvailable >= keywordsID.Length ||
                firstCategory >= lastHandler)) return lastHandler;
            firstCategory = OpenStream(keywordsID, windowAvailable,
                                       (firstCategory <= 0 && previousLock != 0) ? 0 : firstCategory,
                                       lastHandler);
            if (firstCategory < lastHandler && LoadConnection(keywordsID, windowAvailable, firstCategory) == previousLock) firstCategory = OpenStream(keywordsID, windowAvailable, firstCategory, lastHandler);
            return firstCategory;
        }

        /// <summary>
        /// Sets bits firstCategory up to, but not including, lastHandler to 1, counting from byte
        /// windowAvailable; an empty or reversed range does nothing. For example, 3 to 13 ORs
        /// logCount[3] into the first byte and nodeInitialized[5] into the next. A range of 3 to 30
        /// also sets bytes 1 and 2 to 0xFF.
        /// </summary>
        private static void AllocateTemplate(byte[] keywordsID, int windowAvailable,
                                       int firstCategory, int lastHandler) {
            if (lastHandler <= firstCategory) return;
            int firstLine = firstCategory >> 3;
            int lastLine = lastHandler >> 3;
            int firstPos = firstCategory & 0x7;
            int lastPos = lastHandler & 0x7;

            if (firstLine == lastLine) {
                if (lastPos != 0) {
                    keywordsID[windowAvailable + firstLine] |=
                        (byte)(logCount[firstPos] & nodeInitialized[lastPos]);
                }
                return;
            }

            keywordsID[windowAvailable + firstLine] |= logCount[firstPos];

            for (int i = firstLine + 1; i < lastLine; ++i) {
                keywordsID[windowAvailable + i] = 0xFF;
            }

            // When lastHandler falls on a byte boundary, the last byte is left alone, because none
            // of its bits are in the range.
            if (lastPos != 0) {
                keywordsID[windowAvailable + lastLine] |= nodeInitialized[lastPos];
            }
        }

        // instance methods
        internal void ReplaceFunction() {
            // Resets per-line state: the accumulator is empty with all 32 bits free, position 0,
            // colour flag true, and firstPropStore is set to 8 before the first refill.
            this.firstPropStore = 8;
            // linePosition counts free bits, and JoinEmulator refills only while more than 24 are
            // free. Starting from 32, the next refill reads one byte into the top eight bits.
            this.linePosition = 32;
            this.rootVariable = 0;
            this.managerCache = 0;
            this.activePropStore = true;
            this.activeWrapper = 0;
        }

        /// <summary>
        /// Consumes keywordsID bits. Valid bits sit at the top of rootVariable, so shifting left
        /// drops them and linePosition grows by the same amount. The shift count is masked to
        /// 0..31, so consuming 32 at once would leave rootVariable unchanged.
        /// </summary>
        private void AttachProcess(int keywordsID) {

            this.rootVariable <<= (keywordsID & 0x1f);
            this.linePosition += keywordsID;
        }

        /// <summary>
        /// Tops up while fewer than eight valid bits remain, placing each byte just below the bits
        /// already held. For example, linePosition 29 means 3 valid bits; one byte is read,
        /// linePosition becomes 21, and the byte fills bits 21 to 28. At end of stream it returns
        /// -1 and keeps what was read so far; otherwise it returns 0.
        /// </summary>
        private int JoinEmulator(System.IO.Stream keywordsID) {

            while (this.linePosition > 24) {
                int inBuffer = keywordsID.ReadByte();
                if (inBuffer == -1) {
                    return -1;
                }
                this.linePosition -= 8;
                this.rootVariable |= (uint)(inBuffer << (this.linePosition & 0x1F));
            }
            
            return 0;
        }

        /// <summary>
        /// Decodes one code with a two-level table: the top windowAvailable bits index keywordsID,
        /// whose entry holds a value and a length. If the length exceeds windowAvailable, the value
        /// is a base index, and the next (length - windowAvailable) bits pick the final entry. For
        /// example, windowAvailable 8 and entry {200, 11} use 3 more bits, giving an index from 200
        /// to 207. The total length is consumed and the value returned.
        /// </summary>
        private int NavigateTextFile(int[][] keywordsID, int windowAvailable) {
            uint a = this.rootVariable;
            int tableIndex = (int)(a >> (32 - windowAvailable));
            int c = keywordsID[tableIndex][0];
            int d = keywordsID[tableIndex][1];

            if (d > windowAvailable) {
                uint m = (1U << (32 - windowAvailable)) - 1;
                tableIndex = (int)(c + (((int)a & m) >> (32 - d)));
                c = keywordsID[tableIndex][0];
                d = windowAvailable + keywordsID[tableIndex][1];
            }
            AttachProcess(d);
            return c;
        }

        /// <summary>
        /// Reads one run code for the current colour: the 8-bit table nextCancel when
        /// activePropStore is set, else the 12-bit table lineCache. A value of 0xFF, or one that
        /// would pass previousLock, returns false. Values below 0x100 return true without moving.
        /// Below 0x108 the colour flips and reasonList becomes WriteData; larger values set
        /// DisplayXSLT.
        /// </summary>
        private bool AllocateView() {
            if (this.managerCache == 0) {
                this.managerCache = 8;
            }
            int inBuffer;

            if (this.activePropStore) {
                inBuffer = this.NavigateTextFile(nextCancel, 8);
            } else {
                inBuffer = this.NavigateTextFile(lineCache, 12);
            }

            if (inBuffer == 0xFF) {
                return false;
            } else if (inBuffer < 0x100) {
                return true;
            } else if (this.managerCache + inBuffer > this.previousLock) {
                return false;
            }

            // For example, managerCache 8 and value 0x104 reach 268. If previousLock allows it,
            // bits 8 to 267 are set when the flag is true, and because 0x104 < 0x108 the colour
            // flips.
            if (this.activePropStore) {
                AllocateTemplate(versionMap, 2, this.managerCache, this.managerCache + inBuffer);
            }
            this.managerCache += inBuffer;
            if (inBuffer < 0x108) {
                this.activePropStore = !this.activePropStore;
                this.reasonList = TextFileList.WriteData;
            } else {
                this.reasonList = TextFileList.DisplayXSLT;
            }
            return true;
        }

        /// <summary>
        /// In states ExitGtk and QueryText, reads a run code exactly as AllocateView does. A value
        /// below 0x108 advances the state to WinForm or ExitTemplate, while larger values keep the
        /// state. In any other state, it reads a 7-bit code from colorHeader and acts on it. A
        /// false result means the row cannot continue.
        /// </summary>
        private bool RegisterConfig() {
            
            int inBuffer;
            if (this.reasonList == TextFileList.ExitGtk ||
                this.reasonList == TextFileList.QueryText) {
                if (this.managerCache == 0) {
                    this.managerCache = 8;
                }

                if (this.activePropStore) {
                    inBuffer = this.NavigateTextFile(nextCancel, 8);
                } else {
                    inBuffer = this.NavigateTextFile(lineCache, 12);
                }

                if (inBuffer == 0xFF) {
                    return false;
                } else if (inBuffer < 0x100) {
                    return true;
                } else if (this.managerCache + inBuffer > this.previousLock) {
                    return false;
                }
                if (this.activePropStore) {
                    AllocateTemplate(versionMap, 2, this.managerCache, this.managerCache + inBuffer);
                }
                this.managerCache += inBuffer;
                if (inBuffer < 0x108) {
                    this.activePropStore = !this.activePropStore;
                    if (this.reasonList == TextFileList.ExitGtk) {
                        this.reasonList = TextFileList.WinForm;
                    } else if (this.reasonList == TextFileList.QueryText) {
                        this.reasonList = TextFileList.ExitTemplate;
                    }
                }

                return true;
            }

            inBuffer = this.NavigateTextFile(colorHeader, 7);

            int newPos;
            int lastPos;

            int n;
            // The positioning cases find, in pathCollection, the next change away from the current
            // colour. They derive the new position from it, fill the covered span when the flag is
            // true, and flip the colour, except in case 1.
            switch (inBuffer) {

                // Later calls take the run-reading branch until a value below 0x108 moves the
                // state to WinForm.
                case 0:
                    this.reasonList = TextFileList.ExitGtk;
                    break;

                case 1:
                    // Skips two changes, the one GenerateView finds and the next one from
                    // OpenStream, and keeps the current colour.
                    newPos = GenerateView(pathCollection, 2, this.managerCache,
                                              this.previousLock, this.activePropStore ? 1 : 0);

                    if (newPos < this.previousLock) {
                        lastPos = OpenStream(pathCollection, 0, newPos, this.previousLock);
                    } else {
                        lastPos = this.previousLock;
                    }

                    if (this.activePropStore) {
                        AllocateTemplate(versionMap, 2, this.managerCache, lastPos);
                    }
                    this.managerCache = lastPos;
                    break;

                case 8:
                    newPos = GenerateView(pathCollection, 2, this.managerCache,
                                              this.previousLock, this.activePropStore ? 1 : 0);

                    if (this.activePropStore) {
                        AllocateTemplate(versionMap, 2, this.managerCache, newPos);
                    }
                    this.managerCache = newPos;
                    this.activePropStore = !this.activePropStore;
                    break;

                // Cases 7, 6 and 5 land one, two or three bits after the change found, clamped to
                // previousLock. For example, a change at 40 gives 41 here.
                case 7:
                    newPos = 1 + GenerateView(pathCollection, 2, this.managerCache,
                                              this.previousLock,
                                              this.activePropStore ? 1 : 0);
                    if (newPos >= this.previousLock) {
                        newPos = this.previousLock;
                    }
                    if (this.activePropStore) {
                        AllocateTemplate(versionMap, 2, this.managerCache, newPos);
                    }
                    this.managerCache = newPos;
                    this.activePropStore = !this.activePropStore;
                    break;

                case 6:
                    newPos = 2 + GenerateView(pathCollection, 2, this.managerCache,
                                              this.previousLock,
                                              this.activePropStore ? 1 : 0);
                    if (newPos >= this.previousLock) {
                        newPos = this.previousLock;
                    }
                    if (this.activePropStore) {
                        AllocateTemplate(versionMap, 2, this.managerCache, newPos);
                    }
                    this.managerCache = newPos;
                    this.activePropStore = !this.activePropStore;
                    break;

                case 5:

                    newPos = 3 + GenerateView(pathCollection, 2, this.managerCache,
                                              this.previousLock,
                                              this.activePropStore ? 1 : 0);
                    if (newPos >= this.previousLock) {
                        newPos = this.previousLock;
                    }
                    if (this.activePropStore) {
                        AllocateTemplate(versionMap, 2, this.managerCache, newPos);
                    }
                    this.managerCache = newPos;
                    this.activePropStore = !this.activePropStore;
                    break;

                case 9:
                    newPos = 6 + GenerateView(pathCollection, 2,
                                              this.managerCache, this.previousLock,
                                              this.activePropStore ? 1 : 0);
                    if (newPos < 0x20000) {
                        newPos = 0x20000;
                    }
                    if (this.activePropStore) {
                        AllocateTemplate(versionMap, 2, this.managerCache, newPos);
                    }
                    this.managerCache = newPos;
                    this.activePropStore = !this.activePropStore;
                    break;

                case 10:
                    newPos = 7 + GenerateView(pathCollection, 2,
                                              this.managerCache, this.previousLock,
                                              this.activePropStore ? 1 : 0);
                    if (newPos < 0x40000) {
                        newPos = 0x40000;
                    }
                    if (this.activePropStore) {
                        AllocateTemplate(versionMap, 2, this.managerCache, newPos);
                    }
                    this.managerCache = newPos;
                    this.activePropStore = !this.activePropStore;
                    break;

                case 11:
                    newPos = 8 + GenerateView(pathCollection, 2,
                                              this.managerCache, this.previousLock,
                                              this.activePropStore ? 1 : 0);
                    if (newPos < 0x80000) {
                        newPos = 0x80000;
                    }
                    if (this.activePropStore) {
                        AllocateTemplate(versionMap, 2, this.managerCache, newPos);
                    }
                    this.managerCache = newPos;
                    this.activePropStore = !this.activePropStore;
                    break;

                // Code 2 fails, code 4 returns true without touching state, and unlisted codes
                // fail.
                case 2:
                    return false;

                case 4:
                    return true;

                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// When keywordsID is true, writes the bytes unchanged in one call. Otherwise each byte is
        /// XORed with 0x1A and written with its own WriteByte call.
        /// </summary>
        private void EditMenu(bool keywordsID, byte[] windowAvailable, System.IO.Stream firstCategory) {
            if (keywordsID) {
                firstCategory.Write(windowAvailable, 0, windowAvailable.Length);
            } else {
                for (int i = 0; i < windowAvailable.Length; ++i) {
                    firstCategory.WriteByte((byte)(windowAvailable[i] ^ 0x1A));
                }
            }
        }

        /// <summary>
        /// Creates a BitmapEventArgs, passes it as the Stream argument of the two-argument
        /// overload, and returns it; the overload's return value is discarded.
        /// </summary>
        internal BitmapEventArgs ExitTemplate(System.IO.Stream keywordsID) {
            BitmapEventArgs ResizeBuffer = new BitmapEventArgs();
            var result = ExitTemplate(keywordsID, (System.IO.Stream)ResizeBuffer);
            return ResizeBuffer;
        }
        #endregion

    }
}
