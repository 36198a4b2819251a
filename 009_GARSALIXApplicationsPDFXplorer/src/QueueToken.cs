/*
 * Interprets a byte-coded outline program for one glyph number and turns it into path data.
 * UncheckView resolves the number through the shared DockingPaneService and fetches the bytes with
 * PrintPackage. It runs them through DetachView on a fresh EmulatorInvoker operand stack and adds
 * the filled AddinDictionary to the returned DirectoryStream. DetachView decodes each byte as
 * either a number to push or an operator, and hands each operator to a private handler. A handler
 * pops operands and either sends offsets to the AddinDictionary or pushes computed values.
 * Subroutine calls and accent composition re-enter DetachView through the instance fields
 * subroutineDepth and composingAccent, so two interpretations running at once on one instance
 * would share that state.
 */
namespace GARSALIX.Applications.PDFXplorer
{
   /// <summary>
   /// Each instance is bound to one DockingPaneService for its lifetime; every lookup of program
   /// bytes, subroutines and code mappings goes through that service.
   /// </summary>
   class  QueueToken
    {
        /// <summary>
        /// Byte buffer whose length is read from AspectSettings in the constructor and never
        /// changes afterwards.
        /// </summary>
        private byte[] nextValues;
        private DockingPaneService keywordsToken;
        /// <summary>
        /// Transient storage slots: SortPage writes them and ExitPlugin reads them. Both check the
        /// slot against this array's length, so an out-of-range slot is ignored instead of
        /// throwing. Values persist across UncheckView calls on the same instance because nothing
        /// here clears them.
        /// </summary>
        private double[] addressPosition;
        /// <summary>
        /// Nesting limit checked by CloneWindow and SplitImage: a call made when subroutineDepth
        /// has reached it is skipped, and interpretation continues with the next byte of the
        /// current program.
        /// </summary>
        private const int MaxSubroutineDepth = 10;
        /// <summary>
        /// Current subroutine nesting level. It is raised around each nested DetachView and lowered
        /// in a finally block, so an exception inside a subroutine still restores it.
        /// </summary>
        private int subroutineDepth;
        /// <summary>
        /// True only while CleanBitmap runs its two nested interpretations; it stops an accent
        /// operator inside them from composing again.
        /// </summary>
        private bool composingAccent;
        /// <summary>
        /// The constructor parameter is the service, despite sharing its name with the byte-array
        /// field. Both buffer sizes come from AspectSettings.
        /// </summary>
        internal QueueToken(DockingPaneService nextValues)
        {
            keywordsToken = nextValues;
            this.nextValues = new byte[AspectSettings.DisposeTreeNode(113598)];
            addressPosition = new double[AspectSettings.DisposeTreeNode(113602)];
        }
        /// <summary>
        /// Returns an empty DirectoryStream when the number is rejected, when no bytes are found,
        /// or when interpretation throws. Otherwise it returns a stream with exactly one
        /// AddinDictionary.
        /// </summary>
        internal DirectoryStream UncheckView(int nextValues)
        {
            DirectoryStream result = new DirectoryStream();
            // Chooses how the incoming number is checked. If the context's uriSet equals a
            // setting, another setting alone decides the branch. Otherwise the remapping branch
            // runs only when DeployWindow.addressPosition is non-null, and the range check against
            // RemoveBookmark runs when it is null.
            if ((byte)((int)keywordsToken.AttachContext.uriSet == AspectSettings.DisposeTreeNode(112342) ? AspectSettings.DisposeTreeNode(112346) : keywordsToken.
                DeployWindow.addressPosition != null ? 1 : 0) != 0)
            {
                // The uint casts make a negative number compare as a very large value, so
                // negatives also go through the remapping call. Numbers at or below the setting
                // skip remapping and are used as given.
                if ((uint)nextValues > (uint)AspectSettings.DisposeTreeNode(112350))
                {
                    // The ushort cast keeps only the low 16 bits, so for example 65537 is looked
                    // up as 1.
                    nextValues = keywordsToken.DeployWindow.DetachView((ushort)nextValues);
                    // A remapped result equal to this setting ends the lookup with the empty
                    // stream.
                    if (nextValues == AspectSettings.DisposeTreeNode(112354))
                    {
                        return result;
                    }
                }
            }
            else
            {
                // The comparison becomes 0 or 1 and is matched against a setting. That setting
                // therefore determines whether numbers below RemoveBookmark, or those at or above
                // it, return the empty stream.
                if ((nextValues < keywordsToken.RemoveBookmark ? 1 : 0) == AspectSettings.DisposeTreeNode(112358))
                {
                    return result;
                }
            }
            // A null program leaves the stream empty and skips the whole try block.
            byte[] charString = keywordsToken.PrintPackage(nextValues);
            if (charString != null)
            {
                // fontIndex travels unchanged into every nested DetachView, so subroutine lookups
                // in CloneWindow all use the same value.
                int fontIndex = keywordsToken.UnregisterActivity(nextValues);
                // The count is passed by ref through the whole run, including subroutines and
                // accent parts. Operands counted before a call are therefore still visible to mask
                // operators inside it, and the reverse also holds.
                int stemCount = AspectSettings.DisposeTreeNode(112362);
                TreeNodeTable state = new TreeNodeTable() { LoadMenu = (byte)AspectSettings.DisposeTreeNode(112366), FormatSelection = new double
                    [AspectSettings.DisposeTreeNode(112370)] };
                AddinDictionary path = new AddinDictionary(state);
                // A new operand stack per call, so no operand survives from one glyph to the next.
                EmulatorInvoker stack = new EmulatorInvoker();
                // Any exception in interpretation or in option setup is swallowed. Because the
                // path is added only as the last step, a program that throws midway never yields a
                // partial path.
                try
                {
                    DetachView(charString, fontIndex, stack, ref stemCount, path);
                    // Options default to the context's rootAddress. The first QuoteMethod entry's
                    // options may merge into them or replace them.
                    AspectOptions options = keywordsToken.AttachContext.rootAddress;
                    AspectOptions pathOptions;
                    // When QuoteMethod is null a setting alone decides whether the entry is read.
                    // Otherwise the entry is read only when the list is longer than a setting.
                    if ((byte)(keywordsToken.QuoteMethod == null ? AspectSettings.DisposeTreeNode(112378) : keywordsToken.QuoteMethod.Count > AspectSettings.DisposeTreeNode(112374) ? 1 : 0)
                    != 0)
                    {
                        PathAttribute entry = keywordsToken.QuoteMethod[AspectSettings.DisposeTreeNode(112382)];
                        // A null entry lets a setting decide; a non-null entry is used only when
                        // its rootAddress is non-null.
                        if ((byte)(entry == null ? AspectSettings.DisposeTreeNode(112386) : entry.rootAddress != null ? 1 : 0) != 0)
                        {
                            // With lockInstance set, a new AspectOptions is built from the context
                            // options and the entry's options are added to it, so AddProject is
                            // not called on the context's own object. Without it, the entry's
                            // options object is used directly.
                            if (keywordsToken.AttachContext.lockInstance)
                            {
                                options = new AspectOptions(options);
                                options.AddProject(entry.rootAddress);
                            }
                            else
                            {
                                options = entry.rootAddress;
                            }
                        }
                    }
                    // The path always receives a new AspectOptions built from whichever options
                    // were chosen, never the chosen object itself.
                    pathOptions = new AspectOptions(options);
                    path.CloseBuilder(pathOptions);
                    result.ShowBuilder.Add(path);
                }
                catch
                {
                }
            }
            return result;
        }
        /// <summary>
        /// Interprets one program. On each pass, index advances by a fixed step plus any extra
        /// bytes that an operand form or operator consumed. The int parameter keywordsToken is the
        /// glyph-level value from UncheckView; the service field of the same name is reached
        /// through this.keywordsToken. A multi-byte form that runs past the array end throws
        /// IndexOutOfRangeException, which only UncheckView catches.
        /// </summary>
        private void DetachView(byte[] nextValues, int keywordsToken, EmulatorInvoker addressPosition, ref int outputCache, AddinDictionary parentValues)
        {
            // Shared by ref across the path handlers. The first handler that finds an extra
            // leading operand removes it and clears the flag, so later handlers never remove
            // another.
            bool widthPending = AspectSettings.DisposeTreeNode(112390) != 0;
            int code = AspectSettings.DisposeTreeNode(112394);
            double value = AspectSettings.AllocateQueue(112398);
            for (int index = AspectSettings.DisposeTreeNode(112406); index < nextValues.Length; index += AspectSettings.DisposeTreeNode(112570))
            {
                // The byte value picks the form. Three numeric ranges are tested in turn, and any
                // byte outside all of them is an operator.
                code = nextValues[index];
                // The nested ternary yields a setting when the byte is below the range's lower
                // bound. Otherwise it tests the upper bound, so the branch runs only for bytes
                // inside the range when the settings match that way.
                if ((byte)(code < AspectSettings.DisposeTreeNode(112410) ? AspectSettings.DisposeTreeNode(112422) : (code > AspectSettings.DisposeTreeNode(112414) ?
                1 : 0) == AspectSettings.DisposeTreeNode(112418) ? 1 : 0) != 0)
                {
                    // Single-byte number: the byte minus a bias becomes the pushed operand.
                    value = code - AspectSettings.DisposeTreeNode(112426);
                    addressPosition.AllocateQueue(value);
                }
                else
                {
                    if ((byte)(code < AspectSettings.DisposeTreeNode(112430) ? AspectSettings.DisposeTreeNode(112442) : (code > AspectSettings.DisposeTreeNode(112434) ?
                    1 : 0) == AspectSettings.DisposeTreeNode(112438) ? 1 : 0) != 0)
                    {
                        // Two-byte positive form: this byte and the next one together give the
                        // value, and index is moved past the extra byte.
                        int nextByte = nextValues[index + AspectSettings.DisposeTreeNode(112446)];
                        // Computed as (code − base) × scale + next + offset, so each lead byte in
                        // the range opens its own block of values, and the following byte selects
                        // within the block.
                        value = (code - AspectSettings.DisposeTreeNode(112450)) * AspectSettings.DisposeTreeNode(112454) + nextByte + AspectSettings.DisposeTreeNode(112458);
                        addressPosition.AllocateQueue(value);
                        index += AspectSettings.DisposeTreeNode(112462);
                    }
                    else
                    {
                        if ((byte)(code < AspectSettings.DisposeTreeNode(112466) ? AspectSettings.DisposeTreeNode(112478) : (code > AspectSettings.DisposeTreeNode(112470) ?
                        1 : 0) == AspectSettings.DisposeTreeNode(112474) ? 1 : 0) != 0)
                        {
                            int nextByte = nextValues[index + AspectSettings.DisposeTreeNode(112482)];
                            // Negative counterpart of the previous form: the same shape of
                            // formula, negated, with the following byte subtracted instead of
                            // added.
                            value = -(code - AspectSettings.DisposeTreeNode(112486)) * AspectSettings.DisposeTreeNode(112490) - nextByte - AspectSettings.DisposeTreeNode(112494);
                            addressPosition.AllocateQueue(value);
                            index += AspectSettings.DisposeTreeNode(112498);
                        }
                        else
                        {
                            int integerPart, fractionPart;
                            byte escapeCode;
                            int op;
                            int opValue = code;
                            op = opValue;
                            // Operators are matched by their distance from a base setting, so the
                            // case labels below are offsets and not raw byte values.
                            switch(op - AspectSettings.DisposeTreeNode(112502))
                            {
                                // Offsets not listed below land here. Only the byte equal to a
                                // specific setting is decoded, as a four-byte number; any other
                                // unknown byte is skipped as a single byte with nothing pushed.
                                default:
                                if (op == AspectSettings.DisposeTreeNode(112506))
                                {
                                    // The short cast keeps the low 16 bits of the combined value
                                    // and reads them as signed, so combinations of 32768 or more
                                    // become negative; for example, 65534 becomes −2.
                                    integerPart = (short)((nextValues[index + AspectSettings.DisposeTreeNode(112510)] << AspectSettings.DisposeTreeNode(112514)) + nextValues[index + AspectSettings.DisposeTreeNode(112518)]);
                                    // The fraction half is not cast, so it stays non-negative and
                                    // only ever moves the value upward from the integer part.
                                    fractionPart = (nextValues[index + AspectSettings.DisposeTreeNode(112522)] << AspectSettings.DisposeTreeNode(112526)) + nextValues[index + AspectSettings.DisposeTreeNode(112530)];
                                    // The divisor comes from DetachView rather than
                                    // DisposeTreeNode, so the division is not integer division and
                                    // keeps the fraction.
                                    value = integerPart + fractionPart / AspectSettings.DetachView(112534);
                                    addressPosition.AllocateQueue(value);
                                    index += AspectSettings.DisposeTreeNode(112538);
                                }
                                break;
                                // Two following bytes form a signed 16-bit integer through the
                                // same short cast, and index skips them.
                                case 27:    value = (short)((nextValues[index + AspectSettings.DisposeTreeNode(112542)] << AspectSettings.DisposeTreeNode(112546)) + nextValues[index + AspectSettings.DisposeTreeNode(112550)]);
                                
                                addressPosition.AllocateQueue(value);
                                
                                index += AspectSettings.DisposeTreeNode(112554);
                                
                                break;
                                case 0:
                                
                                // Counts the stacked operands into outputCache. Offset 17 shares
                                // this handler, and offsets 2 and 22 reach the nearly identical
                                // GenerateOutline.
                                AllocateQueue(addressPosition, ref outputCache, ref widthPending);
                                
                                break;
                                case 2:
                                
                                GenerateOutline(addressPosition, ref outputCache, ref widthPending);
                                
                                break;
                                case 3:
                                
                                // The next three handlers each read the offsets for one
                                // RebuildDrive call after possibly removing a leading extra
                                // operand.
                                SplitProject(addressPosition, parentValues, ref widthPending);
                                
                                break;
                                case 4: ReduceGroup(addressPosition, parentValues);                                                                                                        break;
                                case 5: OrderOutline(addressPosition, parentValues);                                                                                                       break;
                                case 6: DisposeServer(addressPosition, parentValues);                                                                                                      break;
                                case 7: ReplaceRegistry(addressPosition, parentValues);                                                                                                    break;
                                case 9:
                                
                                // Subroutine call resolved by NavigateAssistant, which also
                                // receives the glyph-level value.
                                CloneWindow(keywordsToken, addressPosition, ref outputCache, parentValues);
                                
                                break;
                                // Accepted but does nothing; any operands stay on the stack for
                                // the following operator.
                                case 10:
                                
                                break;
                                case 11:
                                
                                // Two-byte operator: the next byte, taken as an offset from a
                                // setting, selects an arithmetic, comparison or storage handler.
                                // An unlisted second byte does nothing, but index still skips it.
                                escapeCode = nextValues[index + AspectSettings.DisposeTreeNode(112558)];
                                
                                byte escape;
                                
                                byte escapeValue = escapeCode;
                                
                                escape = escapeValue;
                                
                                switch(escape - AspectSettings.DisposeTreeNode(112562))
                                {
                                    case 0:     SaveProcess(addressPosition);       break;
                                    case 1:     HideBitmap(addressPosition);        break;
                                    case 2:     ListPartition(addressPosition);     break;
                                    case 6:     AllocateProject(addressPosition);   break;
                                    case 7:     DisconnectEmulator(addressPosition);break;
                                    case 8:     TogglePciture(addressPosition); break;
                                    case 9:     ConnectConnection(addressPosition); break;
                                    case 11:    ResolveStub(addressPosition);       break;
                                    case 12:    BuildStub(addressPosition);     break;
                                    case 15:    DisableDatabase(addressPosition);   break;
                                    case 17:    SortPage(addressPosition);      break;
                                    case 18:    ExitPlugin(addressPosition);        break;
                                    case 19:    UncheckDomain(addressPosition);     break;
                                    case 20:    SaveVector(addressPosition);        break;
                                    case 21:    PublishOutline(addressPosition);    break;
                                    case 23:    CopyConfig(addressPosition);    break;
                                    case 24:    OrderAssembly(addressPosition);     break;
                                    case 25:    EnableMemory(addressPosition);  break;
                                    case 26:    ListConfig(addressPosition);    break;
                                    case 27:    AddEditor(addressPosition);     break;
                                    case 31:    OrderCondition(addressPosition, parentValues);  break;
                                    case 32:    UncheckLine(addressPosition, parentValues);     break;
                                    case 33:    NavigateDockingPane(addressPosition, parentValues); break;
                                    case 34:    ClearPciture(addressPosition, parentValues);    break;
                                }
                                index += AspectSettings.DisposeTreeNode(112566);
                                
                                break;
                                case 13:
                                
                                // Accent composition: can interpret two further programs into the
                                // same path.
                                CleanBitmap(keywordsToken, addressPosition, ref outputCache, parentValues);
                                
                                break;
                                case 17:
                                
                                AllocateQueue(addressPosition, ref outputCache, ref widthPending);
                                
                                break;
                                case 18:
                                
                                // These handlers return how many mask bytes follow the operator,
                                // and adding that to index keeps the remaining bytes aligned.
                                index += PublishPciture(addressPosition, ref outputCache, ref widthPending);
                                
                                break;
                                case 19:
                                
                                index += UnregisterPage(addressPosition, ref outputCache, ref widthPending);
                                
                                break;
                                case 20:
                                
                                LoadMenu(addressPosition, parentValues, ref widthPending);
                                
                                break;
                                case 21:
                                
                                FormatSelection(addressPosition, parentValues, ref widthPending);
                                
                                break;
                                case 22:
                                
                                GenerateOutline(addressPosition, ref outputCache, ref widthPending);
                                
                                break;
                                case 23:    BatchBuildToolbar(addressPosition, parentValues);   break;
                                case 24:    RemovePartition(addressPosition, parentValues);     break;
                                case 25:    AddProject(addressPosition, parentValues);      break;
                                case 26:    IncreaseComponent(addressPosition, parentValues);   break;
                                case 28:
                                
                                // Like offset 9, but the subroutine comes from RegisterRegistry,
                                // which does not receive the glyph-level value.
                                SplitImage(keywordsToken, addressPosition, ref outputCache, parentValues);
                                
                                break;
                                case 29:    AddMethod(addressPosition, parentValues);       break;
                                case 30:    RebuildDrive(addressPosition, parentValues);    break;
                                // These offsets are accepted and ignored; nothing is popped, so
                                // their operands stay for later operators.
                                case 1:    break;
                                case 8:    break;
                                case 12:    break;
                                case 14:    break;
                                case 15:    break;
                                case 16:    break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Consumes the stacked operands two at a time and raises outputCache by a setting for each
        /// pair. If the flag is set and the count has the configured remainder, one extra value is
        /// first removed through UnregisterPage and the flag is cleared, so the pairs line up. The
        /// loop pops twice per pass while the count stays above a setting.
        /// </summary>
        private void AllocateQueue(EmulatorInvoker nextValues, ref int keywordsToken, ref bool addressPosition)
        {
            if ((byte)(!addressPosition ? AspectSettings.DisposeTreeNode(112582) : nextValues.DetachView % AspectSettings.DisposeTreeNode(112574) == AspectSettings.
            DisposeTreeNode(112578) ? 1 : 0) != 0)
            {
                nextValues.UnregisterPage();
                addressPosition = AspectSettings.DisposeTreeNode(112586) != 0;
            }
            while (nextValues.DetachView > AspectSettings.DisposeTreeNode(112594))
            {
                keywordsToken = keywordsToken + AspectSettings.DisposeTreeNode(112590);
                nextValues.PublishPciture();
                double popped = nextValues.PublishPciture();
            }
        }
        /// <summary>
        /// Counting is the same as in AllocateQueue. PublishPciture and UnregisterPage call this
        /// one to count pending operands before a mask is read.
        /// </summary>
        private void GenerateOutline(EmulatorInvoker nextValues, ref int keywordsToken, ref bool addressPosition)
        {
            if ((byte)(!addressPosition ? AspectSettings.DisposeTreeNode(112606) : nextValues.DetachView % AspectSettings.DisposeTreeNode(112598) == AspectSettings.
            DisposeTreeNode(112602) ? 1 : 0) != 0)
            {
                double width = nextValues.UnregisterPage();
                addressPosition = AspectSettings.DisposeTreeNode(112610) != 0;
            }
            while (nextValues.DetachView > AspectSettings.DisposeTreeNode(112618))
            {
                keywordsToken = keywordsToken + AspectSettings.DisposeTreeNode(112614);
                double popped = nextValues.PublishPciture();
                nextValues.PublishPciture();
            }
        }
        /// <summary>
        /// Used for an operator followed by mask bytes. Pending operands are counted first, so a
        /// count supplied right before the mask is included.
        /// </summary>
        private int PublishPciture(EmulatorInvoker nextValues, ref int keywordsToken, ref bool addressPosition)
        {
            int byteCount = AspectSettings.DisposeTreeNode(112622);
            if (nextValues.DetachView > AspectSettings.DisposeTreeNode(112626))
            {
                GenerateOutline(nextValues, ref keywordsToken, ref addressPosition);
            }
            if (keywordsToken > AspectSettings.DisposeTreeNode(112630))
            {
                // Mask length is (count − a) / b + c with integer division, so the result rounds
                // down before c is added. A count not above the threshold returns the default
                // setting instead.
                byteCount = (keywordsToken - AspectSettings.DisposeTreeNode(112634)) / AspectSettings.DisposeTreeNode(112638) + AspectSettings
                .DisposeTreeNode(112642);
            }
            // Called after the mask length is known.
            nextValues.LoadMenu();
            return byteCount;
        }
        /// <summary>
        /// Same as PublishPciture; it is kept as a separate entry for its own operator offset.
        /// </summary>
        private int UnregisterPage(EmulatorInvoker nextValues, ref int keywordsToken, ref bool addressPosition)
        {
            int byteCount = AspectSettings.DisposeTreeNode(112646);
            if (nextValues.DetachView > AspectSettings.DisposeTreeNode(112650))
            {
                GenerateOutline(nextValues, ref keywordsToken, ref addressPosition);
            }
            if (keywordsToken > AspectSettings.DisposeTreeNode(112654))
            {
                byteCount = (keywordsToken - AspectSettings.DisposeTreeNode(112658)) / AspectSettings.DisposeTreeNode(112662) + AspectSettings.
                DisposeTreeNode(112666);
            }
            nextValues.LoadMenu();
            return byteCount;
        }
        /// <summary>
        /// One of three handlers that may first remove a leading extra operand and then send one
        /// offset pair to RebuildDrive. This one reads both dx and dy.
        /// </summary>
        private void LoadMenu(EmulatorInvoker nextValues, AddinDictionary keywordsToken, ref bool addressPosition)
        {
            if ((byte)(!addressPosition ? AspectSettings.DisposeTreeNode(112678) : nextValues.DetachView % AspectSettings.DisposeTreeNode(112670) == AspectSettings
            .DisposeTreeNode(112674) ? 1 : 0) != 0)
            {
                double width = nextValues.UnregisterPage();
                addressPosition = AspectSettings.DisposeTreeNode(112682) != 0;
            }
            double dx = nextValues.UnregisterPage();
            double dy = nextValues.UnregisterPage();
            keywordsToken.RebuildDrive(dx, dy);
            nextValues.LoadMenu();
        }
        /// <summary>
        /// Reads only dx; the dy argument comes from a setting.
        /// </summary>
        private void FormatSelection(EmulatorInvoker nextValues, AddinDictionary keywordsToken, ref bool addressPosition)
        {
            if ((byte)(!addressPosition ? AspectSettings.DisposeTreeNode(112694) : nextValues.DetachView % AspectSettings.DisposeTreeNode(112686) == AspectSettings
            .DisposeTreeNode(112690) ? 1 : 0) != 0)
            {
                double width = nextValues.UnregisterPage();
                addressPosition = AspectSettings.DisposeTreeNode(112698) != 0;
            }
            double dx = nextValues.UnregisterPage();
            keywordsToken.RebuildDrive(dx, AspectSettings.AllocateQueue(112702));
            nextValues.LoadMenu();
        }
        /// <summary>
        /// Reads only dy; the dx argument comes from a setting.
        /// </summary>
        private void SplitProject(EmulatorInvoker nextValues, AddinDictionary keywordsToken, ref bool addressPosition)
        {
            if ((byte)(!addressPosition ? AspectSettings.DisposeTreeNode(112718) : nextValues.DetachView % AspectSettings.DisposeTreeNode(112710) == AspectSettings
            .DisposeTreeNode(112714) ? 1 : 0) != 0)
            {
                double width = nextValues.UnregisterPage();
                addressPosition = AspectSettings.DisposeTreeNode(112722) != 0;
            }
            double dy = nextValues.UnregisterPage();
            keywordsToken.RebuildDrive(AspectSettings.AllocateQueue(112726), dy);
            nextValues.LoadMenu();
        }
        /// <summary>
        /// Reads pairs while the count test holds and sends each pair to OrderCondition, one call
        /// per pair.
        /// </summary>
        private void ReduceGroup(EmulatorInvoker nextValues, AddinDictionary keywordsToken)
        {
            while ((nextValues.DetachView < AspectSettings.DisposeTreeNode(112734) ? 1 : 0) == AspectSettings.DisposeTreeNode(112738))
            {
                double dx = nextValues.UnregisterPage();
                double dy = nextValues.UnregisterPage();
                keywordsToken.OrderCondition(dx, dy);
            }
            nextValues.LoadMenu();
        }
        /// <summary>
        /// Sends single-axis offsets in alternation, and each call fills the other axis from a
        /// setting. When the count has the configured remainder, it starts with one x step and then
        /// loops over y/x pairs; otherwise it loops over x/y pairs. For example, successive reads
        /// 10, 20, 30 in the first branch give (10, s), then (s, 20) and (30, s). LoadMenu is not
        /// called here.
        /// </summary>
        private void OrderOutline(EmulatorInvoker nextValues, AddinDictionary keywordsToken)
        {
            if (nextValues.DetachView % AspectSettings.DisposeTreeNode(112742) == AspectSettings.DisposeTreeNode(112746))
            {
                double dx = nextValues.UnregisterPage();
                keywordsToken.OrderCondition(dx, AspectSettings.AllocateQueue(112750));
                while (nextValues.DetachView > AspectSettings.DisposeTreeNode(112774))
                {
                    double dy = nextValues.UnregisterPage();
                    keywordsToken.OrderCondition(AspectSettings.AllocateQueue(112758), dy);
                    dx = nextValues.UnregisterPage();
                    keywordsToken.OrderCondition(dx, AspectSettings.AllocateQueue(112766));
                }
            }
            else
            {
                while (nextValues.DetachView > AspectSettings.DisposeTreeNode(112794))
                {
                    double dx = nextValues.UnregisterPage();
                    keywordsToken.OrderCondition(dx, AspectSettings.AllocateQueue(112778));
                    double dy = nextValues.UnregisterPage();
                    keywordsToken.OrderCondition(AspectSettings.AllocateQueue(112786), dy);
                }
            }
        }
        /// <summary>
        /// Mirror of OrderOutline that starts on the y axis. With the remainder matched, successive
        /// reads 10, 20, 30 give (s, 10), then (20, s) and (s, 30).
        /// </summary>
        private void DisposeServer(EmulatorInvoker nextValues, AddinDictionary keywordsToken)
        {
            if (nextValues.DetachView % AspectSettings.DisposeTreeNode(112798) == AspectSettings.DisposeTreeNode(112802))
            {
                double dy = nextValues.UnregisterPage();
                keywordsToken.OrderCondition(AspectSettings.AllocateQueue(112806), dy);
                while (nextValues.DetachView > AspectSettings.DisposeTreeNode(112830))
                {
                    double dx = nextValues.UnregisterPage();
                    keywordsToken.OrderCondition(dx, AspectSettings.AllocateQueue(112814));
                    dy = nextValues.UnregisterPage();
                    keywordsToken.OrderCondition(AspectSettings.AllocateQueue(112822), dy);
                }
            }
            else
            {
                while (nextValues.DetachView > AspectSettings.DisposeTreeNode(112850))
                {
                    double dy = nextValues.UnregisterPage();
                    keywordsToken.OrderCondition(AspectSettings.AllocateQueue(112834), dy);
                    double dx = nextValues.UnregisterPage();
                    keywordsToken.OrderCondition(dx, AspectSettings.AllocateQueue(112842));
                }
            }
        }
        /// <summary>
        /// Reads six values per pass, while the count test holds, into one NavigateDockingPane
        /// call.
        /// </summary>
        private void ReplaceRegistry(EmulatorInvoker nextValues, AddinDictionary keywordsToken)
        {
            while ((nextValues.DetachView < AspectSettings.DisposeTreeNode(112854) ? 1 : 0) == AspectSettings.DisposeTreeNode(112858))
            {
                double dx1 = nextValues.UnregisterPage();
                double dy1 = nextValues.UnregisterPage();
                double dx2 = nextValues.UnregisterPage();
                double dy2 = nextValues.UnregisterPage();
                double dx3 = nextValues.UnregisterPage();
                double dy3 = nextValues.UnregisterPage();
                keywordsToken.NavigateDockingPane(dx1, dy1, dx2, dy2, dx3, dy3);
            }
            nextValues.LoadMenu();
        }
        /// <summary>
        /// Reads six-value groups while the count test holds, then always reads one final pair for
        /// OrderCondition, even when no group was read.
        /// </summary>
        private void BatchBuildToolbar(EmulatorInvoker nextValues, AddinDictionary keywordsToken)
        {
            double dx, dy;
            while ((nextValues.DetachView < AspectSettings.DisposeTreeNode(112862) ? 1 : 0) == AspectSettings.DisposeTreeNode(112866))
            {
                double dx1 = nextValues.UnregisterPage();
                double dy1 = nextValues.UnregisterPage();
                double dx2 = nextValues.UnregisterPage();
                double dy2 = nextValues.UnregisterPage();
                double dx3 = nextValues.UnregisterPage();
                double dy3 = nextValues.UnregisterPage();
                keywordsToken.NavigateDockingPane(dx1, dy1, dx2, dy2, dx3, dy3);
            }
            dx = nextValues.UnregisterPage();
            dy = nextValues.UnregisterPage();
            keywordsToken.OrderCondition(dx, dy);
            nextValues.LoadMenu();
        }
        /// <summary>
        /// The reverse of BatchBuildToolbar: it reads pairs first and then always reads one final
        /// six-value group.
        /// </summary>
        private void RemovePartition(EmulatorInvoker nextValues, AddinDictionary keywordsToken)
        {
            double dx1, dy1, dx2, dy2, dx3, dy3;
            while ((nextValues.DetachView < AspectSettings.DisposeTreeNode(112870) ? 1 : 0) == AspectSettings.DisposeTreeNode(112874))
            {
                double dx = nextValues.UnregisterPage();
                double dy = nextValues.UnregisterPage();
                keywordsToken.OrderCondition(dx, dy);
            }
            dx1 = nextValues.UnregisterPage();
            dy1 = nextValues.UnregisterPage();
            dx2 = nextValues.UnregisterPage();
            dy2 = nextValues.UnregisterPage();
            dx3 = nextValues.UnregisterPage();
            dy3 = nextValues.UnregisterPage();
            keywordsToken.NavigateDockingPane(dx1, dy1, dx2, dy2, dx3, dy3);
            nextValues.LoadMenu();
        }
        /// <summary>
        /// If the count has the configured remainder, one leading value becomes dx1 for the first
        /// call only. After that, dx1 falls back to a setting. Each pass reads four values; the
        /// fourth goes into the sixth argument, and the fifth comes from a setting. For example,
        /// reads 5, 1, 2, 3, 4 give a first call of (5, 1, 2, 3, s, 4).
        /// </summary>
        private void AddProject(EmulatorInvoker nextValues, AddinDictionary keywordsToken)
        {
            double dx1 = AspectSettings.AllocateQueue(112878);
            if (nextValues.DetachView % AspectSettings.DisposeTreeNode(112886) == AspectSettings.DisposeTreeNode(112890))
            {
                dx1 = nextValues.UnregisterPage();
            }
            while ((nextValues.DetachView < AspectSettings.DisposeTreeNode(112910) ? 1 : 0) == AspectSettings.DisposeTreeNode(112914))
            {
                double dy1 = nextValues.UnregisterPage();
                double dx2 = nextValues.UnregisterPage();
                double dy2 = nextValues.UnregisterPage();
                double dx3 = nextValues.UnregisterPage();
                keywordsToken.NavigateDockingPane(dx1, dy1, dx2, dy2, AspectSettings.AllocateQueue(112894), dx3);
                dx1 = AspectSettings.AllocateQueue(112902);
            }
            nextValues.LoadMenu();
        }
        /// <summary>
        /// Mirror of AddProject: an optional leading value becomes dy1 for the first call, and the
        /// sixth argument comes from a setting. For example, reads 5, 1, 2, 3, 4 give (1, 5, 2, 3,
        /// 4, s).
        /// </summary>
        private void IncreaseComponent(EmulatorInvoker nextValues, AddinDictionary keywordsToken)
        {
            double dy1 = AspectSettings.AllocateQueue(112918);
            if (nextValues.DetachView % AspectSettings.DisposeTreeNode(112926) == AspectSettings.DisposeTreeNode(112930))
            {
                dy1 = nextValues.UnregisterPage();
            }
            while ((nextValues.DetachView < AspectSettings.DisposeTreeNode(112950) ? 1 : 0) == AspectSettings.DisposeTreeNode(112954))
            {
                double dx1 = nextValues.UnregisterPage();
                double dx2 = nextValues.UnregisterPage();
                double dy2 = nextValues.UnregisterPage();
                double dx3 = nextValues.UnregisterPage();
                keywordsToken.NavigateDockingPane(dx1, dy1, dx2, dy2, dx3, AspectSettings.AllocateQueue(112934));
                dy1 = AspectSettings.AllocateQueue(112942);
            }
            nextValues.LoadMenu();
        }
        /// <summary>
        /// Uses the count, taken once at the start, to pick one of two alternating patterns through
        /// two modulo tests. Each pass makes two six-argument calls, and settings fill the slots
        /// the pattern leaves out. An optional trailing value is taken from the top with
        /// PublishPciture, and only when the count equals a setting, so it is removed before the
        /// ordered reads begin.
        /// </summary>
        private void AddMethod(EmulatorInvoker nextValues, AddinDictionary keywordsToken)
        {
            int count = nextValues.DetachView;
            if ((byte)((count - AspectSettings.DisposeTreeNode(112958)) % AspectSettings.DisposeTreeNode(112962) == 0 ? AspectSettings.DisposeTreeNode(112978)
            : (count - AspectSettings.DisposeTreeNode(112966)) % AspectSettings.DisposeTreeNode(112970) == AspectSettings.DisposeTreeNode(112974) ? 1 : 0) != 0)
            {
                double last = AspectSettings.AllocateQueue(112982);
                // Only this exact count supplies the optional last value; any other count leaves
                // last at its default setting.
                if (count == AspectSettings.DisposeTreeNode(112990))
                {
                    last = nextValues.PublishPciture();
                }
                // The arguments are evaluated left to right, so the four UnregisterPage results
                // fill the second to fifth slots in the order they are read.
                keywordsToken.NavigateDockingPane(AspectSettings.AllocateQueue(112994), nextValues.UnregisterPage(), nextValues.UnregisterPage(), nextValues
                .UnregisterPage(), nextValues.UnregisterPage(), last);
                while ((nextValues.DetachView < AspectSettings.DisposeTreeNode(113038) ? 1 : 0) == AspectSettings.DisposeTreeNode(113042))
                {
                    keywordsToken.NavigateDockingPane(nextValues.UnregisterPage(), AspectSettings.AllocateQueue(113002), nextValues.UnregisterPage(), nextValues
                    .UnregisterPage(), AspectSettings.AllocateQueue(113010), nextValues.UnregisterPage());
                    // The trailing value is checked again mid-loop, so only the final group can
                    // carry it.
                    last = nextValues.DetachView == AspectSettings.DisposeTreeNode(113018) ? nextValues.PublishPciture() : AspectSettings
                    .AllocateQueue(113022);
                    keywordsToken.NavigateDockingPane(AspectSettings.AllocateQueue(113030), nextValues.UnregisterPage(), nextValues.UnregisterPage(), nextValues
                    .UnregisterPage(), nextValues.UnregisterPage(), last);
                }
            }
            else
            {
                if ((byte)(count % AspectSettings.DisposeTreeNode(113046) == 0 ? AspectSettings.DisposeTreeNode(113058) : count % AspectSettings.DisposeTreeNode(113050)
                == AspectSettings.DisposeTreeNode(113054) ? 1 : 0) != 0)
                {
                    while ((nextValues.DetachView < AspectSettings.DisposeTreeNode(113098) ? 1 : 0) == AspectSettings.DisposeTreeNode(113102))
                    {
                        keywordsToken.NavigateDockingPane(AspectSettings.AllocateQueue(113062), nextValues.UnregisterPage(), nextValues.UnregisterPage(),
                        nextValues.UnregisterPage(), nextValues.UnregisterPage(), AspectSettings.AllocateQueue(113070));
                        double last = nextValues.DetachView == AspectSettings.DisposeTreeNode(113078) ? nextValues.PublishPciture() : AspectSettings
                        .AllocateQueue(113082);
                        keywordsToken.NavigateDockingPane(nextValues.UnregisterPage(), AspectSettings.AllocateQueue(113090), nextValues.UnregisterPage(),
                        nextValues.UnregisterPage(), last, nextValues.UnregisterPage());
                    }
                }
            }
            nextValues.LoadMenu();
        }
        /// <summary>
        /// Same structure as AddMethod with the axes of the fixed slots swapped; the first branch
        /// starts with a read x value and a fixed y.
        /// </summary>
        private void RebuildDrive(EmulatorInvoker nextValues, AddinDictionary keywordsToken)
        {
            int count = nextValues.DetachView;
            if ((byte)((count - AspectSettings.DisposeTreeNode(113106)) % AspectSettings.DisposeTreeNode(113110) == 0 ? AspectSettings.DisposeTreeNode(113126)
            : (count - AspectSettings.DisposeTreeNode(113114)) % AspectSettings.DisposeTreeNode(113118) == AspectSettings.DisposeTreeNode(113122) ? 1 : 0) != 0)
            {
                double last = AspectSettings.AllocateQueue(113130);
                if (count == AspectSettings.DisposeTreeNode(113138))
                {
                    last = nextValues.PublishPciture();
                }
                keywordsToken.NavigateDockingPane(nextValues.UnregisterPage(), AspectSettings.AllocateQueue(113142), nextValues.UnregisterPage(), nextValues
                .UnregisterPage(), last, nextValues.UnregisterPage());
                while ((nextValues.DetachView < AspectSettings.DisposeTreeNode(113186) ? 1 : 0) == AspectSettings.DisposeTreeNode(113190))
                {
                    keywordsToken.NavigateDockingPane(AspectSettings.AllocateQueue(113150), nextValues.UnregisterPage(), nextValues.UnregisterPage(), nextValues
                    .UnregisterPage(), nextValues.UnregisterPage(), AspectSettings.AllocateQueue(113158));
                    last = nextValues.DetachView == AspectSettings.DisposeTreeNode(113166) ? nextValues.PublishPciture() : AspectSettings
                    .AllocateQueue(113170);
                    keywordsToken.NavigateDockingPane(nextValues.UnregisterPage(), AspectSettings.AllocateQueue(113178), nextValues.UnregisterPage(), nextValues
                    .UnregisterPage(), last, nextValues.UnregisterPage());
                }
            }
            else
            {
                if ((byte)(count % AspectSettings.DisposeTreeNode(113194) == 0 ? AspectSettings.DisposeTreeNode(113206) : count % AspectSettings.DisposeTreeNode(113198)
                == AspectSettings.DisposeTreeNode(113202) ? 1 : 0) != 0)
                {
                    while ((nextValues.DetachView < AspectSettings.DisposeTreeNode(113246) ? 1 : 0) == AspectSettings.DisposeTreeNode(113250))
                    {
                        keywordsToken.NavigateDockingPane(nextValues.UnregisterPage(), AspectSettings.AllocateQueue(113210), nextValues.UnregisterPage(),
                        nextValues.UnregisterPage(), AspectSettings.AllocateQueue(113218), nextValues.UnregisterPage());
                        double last = nextValues.DetachView == AspectSettings.DisposeTreeNode(113226) ? nextValues.PublishPciture() : AspectSettings
                        .AllocateQueue(113230);
                        keywordsToken.NavigateDockingPane(AspectSettings.AllocateQueue(113238), nextValues.UnregisterPage(), nextValues.UnregisterPage(),
                        nextValues.UnregisterPage(), nextValues.UnregisterPage(), last);
                    }
                }
            }
            nextValues.LoadMenu();
        }
        /// <summary>
        /// Always reads twelve values for two NavigateDockingPane calls, whatever the count. Too
        /// few operands would surface as whatever UnregisterPage does when empty.
        /// </summary>
        private void UncheckLine(EmulatorInvoker nextValues, AddinDictionary keywordsToken)
        {
            double dx1 = nextValues.UnregisterPage();
            double dy1 = nextValues.UnregisterPage();
            double dx2 = nextValues.UnregisterPage();
            double dy2 = nextValues.UnregisterPage();
            double dx3 = nextValues.UnregisterPage();
            double dy3 = nextValues.UnregisterPage();
            keywordsToken.NavigateDockingPane(dx1, dy1, dx2, dy2, dx3, dy3);
            dx1 = nextValues.UnregisterPage();
            dy1 = nextValues.UnregisterPage();
            dx2 = nextValues.UnregisterPage();
            dy2 = nextValues.UnregisterPage();
            dx3 = nextValues.UnregisterPage();
            dy3 = nextValues.UnregisterPage();
            keywordsToken.NavigateDockingPane(dx1, dy1, dx2, dy2, dx3, dy3);
            nextValues.LoadMenu();
        }
        /// <summary>
        /// Reads seven values. Settings fill every y slot except the second and third arguments of
        /// the first call.
        /// </summary>
        private void OrderCondition(EmulatorInvoker nextValues, AddinDictionary keywordsToken)
        {
            double dx1 = nextValues.UnregisterPage();
            double dx2 = nextValues.UnregisterPage();
            double dy2 = nextValues.UnregisterPage();
            double dx3 = nextValues.UnregisterPage();
            double dx4 = nextValues.UnregisterPage();
            double dx5 = nextValues.UnregisterPage();
            double dx6 = nextValues.UnregisterPage();
            keywordsToken.NavigateDockingPane(dx1, AspectSettings.AllocateQueue(113254), dx2, dy2, dx3, AspectSettings.AllocateQueue(113262));
            keywordsToken.NavigateDockingPane(dx4, AspectSettings.AllocateQueue(113270), dx5, AspectSettings.AllocateQueue(113278), dx6, AspectSettings
            .AllocateQueue(113286));
            nextValues.LoadMenu();
        }
        /// <summary>
        /// Reads eleven values. The sixth x/y pair is chosen by the dominant axis of the first five
        /// offsets: the final value becomes dx6 when |sumX| &gt; |sumY|, and dy6 otherwise. For
        /// example, dx values summing to 30 with dy values summing to 5 put the value in dx6; a tie
        /// goes to dy6.
        /// </summary>
        private void ClearPciture(EmulatorInvoker nextValues, AddinDictionary keywordsToken)
        {
            double dx1 = nextValues.UnregisterPage();
            double dy1 = nextValues.UnregisterPage();
            double dx2 = nextValues.UnregisterPage();
            double dy2 = nextValues.UnregisterPage();
            double dx3 = nextValues.UnregisterPage();
            double dy3 = nextValues.UnregisterPage();
            double dx4 = nextValues.UnregisterPage();
            double dy4 = nextValues.UnregisterPage();
            double dx5 = nextValues.UnregisterPage();
            double dy5 = nextValues.UnregisterPage();
            double sumX = dx1 + dx2 + dx3 + dx4 + dx5;
            double sumY = dy1 + dy2 + dy3 + dy4 + dy5;
            double lastValue = nextValues.UnregisterPage();
            double dx6 = AspectSettings.AllocateQueue(113294);
            double dy6 = AspectSettings.AllocateQueue(113302);
            if (System.Math.Abs(sumX) > System.Math.Abs(sumY))
            {
                dx6 = lastValue;
            }
            else
            {
                dy6 = lastValue;
            }
            keywordsToken.NavigateDockingPane(dx1, dy1, dx2, dy2, dx3, dy3);
            keywordsToken.NavigateDockingPane(dx4, dy4, dx5, dy5, dx6, dy6);
            nextValues.LoadMenu();
        }
        /// <summary>
        /// Reads nine values. Settings fill the sixth slot of the first call and the second and
        /// sixth slots of the second call.
        /// </summary>
        private void NavigateDockingPane(EmulatorInvoker nextValues, AddinDictionary keywordsToken)
        {
            double dx1 = nextValues.UnregisterPage();
            double dy1 = nextValues.UnregisterPage();
            double dx2 = nextValues.UnregisterPage();
            double dy2 = nextValues.UnregisterPage();
            double dx3 = nextValues.UnregisterPage();
            double dx4 = nextValues.UnregisterPage();
            double dx5 = nextValues.UnregisterPage();
            double dy5 = nextValues.UnregisterPage();
            double dx6 = nextValues.UnregisterPage();
            keywordsToken.NavigateDockingPane(dx1, dy1, dx2, dy2, dx3, AspectSettings.AllocateQueue(113310));
            keywordsToken.NavigateDockingPane(dx4, AspectSettings.AllocateQueue(113318), dx5, dy5, dx6, AspectSettings.AllocateQueue(113326));
            nextValues.LoadMenu();
        }
        /// <summary>
        /// Composes two programs into one path: the base program first, then the offsets through
        /// AddMethod, then the accent program. The first parameter is the glyph-level value and the
        /// ref int is the shared count. outputCache is the path, despite its name.
        /// </summary>
        private void CleanBitmap(int nextValues, EmulatorInvoker keywordsToken, ref int addressPosition, AddinDictionary outputCache)
        {
            byte[] accent, baseChar;
            double offsetX, offsetY;
            CloseBuilder(keywordsToken, out accent, out baseChar, out offsetX, out offsetY);
            // Runs only when no composition is already in progress. With a non-null accent,
            // baseChar must also be non-null; with a null accent, a setting decides.
            if (!composingAccent && (byte)(accent == null ? AspectSettings.DisposeTreeNode(113334) : baseChar != null ? 1 : 0) != 0)
            {
                // Depth is saved and zeroed so each part gets a fresh subroutine budget. The
                // finally block restores both fields even if a nested run throws.
                int savedDepth = subroutineDepth;
                composingAccent = true;
                subroutineDepth = 0;
                try
                {
                    DetachView(baseChar, nextValues, keywordsToken, ref addressPosition, outputCache);
                    outputCache.AddMethod(offsetX, offsetY);
                    // Resets the shared count between the parts so that masks in the accent
                    // program count only their own operands.
                    addressPosition = AspectSettings.DisposeTreeNode(113338);
                    DetachView(accent, nextValues, keywordsToken, ref addressPosition, outputCache);
                }
                finally
                {
                    composingAccent = false;
                    subroutineDepth = savedDepth;
                }
            }
        }
        /// <summary>
        /// Reads the composition operands. The out parameters are, in order: accent bytes, base
        /// bytes, offset x and offset y. The field of the same name is reached through
        /// this.keywordsToken. When the count test fails, nothing is popped, the byte outputs stay
        /// null, and the offsets stay at a setting.
        /// </summary>
        private void CloseBuilder(EmulatorInvoker nextValues, out byte[] keywordsToken, out byte[] addressPosition, out double outputCache, out double
        parentValues)
        {
            int accentCode = AspectSettings.DisposeTreeNode(113342);
            int baseCode = AspectSettings.DisposeTreeNode(113346);
            keywordsToken = addressPosition = null;
            outputCache = parentValues = AspectSettings.AllocateQueue(113350);
            if ((nextValues.DetachView < AspectSettings.DisposeTreeNode(113358) ? 1 : 0) == AspectSettings.DisposeTreeNode(113362))
            {
                // Drops leading values until the count test fails, so only the last four operands
                // are used.
                while ((nextValues.DetachView < AspectSettings.DisposeTreeNode(113366) ? 1 : 0) == AspectSettings.DisposeTreeNode(113370))
                {
                    double skipped = nextValues.UnregisterPage();
                }
                outputCache = nextValues.UnregisterPage();
                parentValues = nextValues.UnregisterPage();
                // Each code is truncated to int, then mapped with ListDockingPane before
                // PrintPackage fetches its program.
                baseCode = (int)nextValues.UnregisterPage();
                accentCode = (int)nextValues.UnregisterPage();
                accentCode = this.keywordsToken.ListDockingPane(accentCode);
                keywordsToken = this.keywordsToken.PrintPackage(accentCode);
                baseCode = this.keywordsToken.ListDockingPane(baseCode);
                addressPosition = this.keywordsToken.PrintPackage(baseCode);
            }
        }
        /// <summary>
        /// Pops the subroutine number from the top; the int cast truncates toward zero, so 3.9
        /// becomes 3. A null program, or a call at MaxSubroutineDepth, is skipped, but the number
        /// stays consumed.
        /// </summary>
        private void CloneWindow(int nextValues, EmulatorInvoker keywordsToken, ref int addressPosition, AddinDictionary outputCache)
        {
            int subroutineIndex = (int)keywordsToken.PublishPciture();
            byte[] subroutine = this.keywordsToken.NavigateAssistant(nextValues, subroutineIndex, AspectSettings.DisposeTreeNode(113374) != 0);
            if (subroutine != null && subroutineDepth < MaxSubroutineDepth)
            {
                subroutineDepth++;
                try
                {
                    DetachView(subroutine, nextValues, keywordsToken, ref addressPosition, outputCache);
                }
                finally
                {
                    subroutineDepth--;
                }
            }
        }
        /// <summary>
        /// Same flow as CloneWindow, except that the program comes from RegisterRegistry without
        /// the glyph-level value.
        /// </summary>
        private void SplitImage(int nextValues, EmulatorInvoker keywordsToken, ref int addressPosition, AddinDictionary outputCache)
        {
            int subroutineIndex = (int)keywordsToken.PublishPciture();
            byte[] subroutine = this.keywordsToken.RegisterRegistry(subroutineIndex, AspectSettings.DisposeTreeNode(113378) != 0);
            if (subroutine != null && subroutineDepth < MaxSubroutineDepth)
            {
                subroutineDepth++;
                try
                {
                    DetachView(subroutine, nextValues, keywordsToken, ref addressPosition, outputCache);
                }
                finally
                {
                    subroutineDepth--;
                }
            }
        }
        /// <summary>
        /// Pops two values and pushes one of two settings. When left equals a setting, a setting
        /// decides the branch; otherwise the right-hand comparison does.
        /// </summary>
        private void SaveProcess(EmulatorInvoker nextValues)
        {
            double right = nextValues.PublishPciture();
            double left = nextValues.PublishPciture();
            if ((byte)(left == AspectSettings.AllocateQueue(113382) ? AspectSettings.DisposeTreeNode(113402) : (right == AspectSettings.AllocateQueue(113390) ?
            1 : 0) == AspectSettings.DisposeTreeNode(113398) ? 1 : 0) != 0)
            {
                nextValues.AllocateQueue(AspectSettings.AllocateQueue(113406));
            }
            else
            {
                nextValues.AllocateQueue(AspectSettings.AllocateQueue(113414));
            }
        }
        /// <summary>
        /// Like SaveProcess, except the first test is left != setting, so the right-hand comparison
        /// matters only when left equals it.
        /// </summary>
        private void HideBitmap(EmulatorInvoker nextValues)
        {
            double right = nextValues.PublishPciture();
            double left = nextValues.PublishPciture();
            if ((byte)(left != AspectSettings.AllocateQueue(113422) ? AspectSettings.DisposeTreeNode(113442) : (right == AspectSettings.AllocateQueue(113430) ?
            1 : 0) == AspectSettings.DisposeTreeNode(113438) ? 1 : 0) != 0)
            {
                nextValues.AllocateQueue(AspectSettings.AllocateQueue(113446));
            }
            else
            {
                nextValues.AllocateQueue(AspectSettings.AllocateQueue(113454));
            }
        }
        /// <summary>
        /// Replaces the top value with one of two settings, depending on whether it equals a
        /// setting.
        /// </summary>
        private void ListPartition(EmulatorInvoker nextValues)
        {
            double value = nextValues.PublishPciture();
            if ((value == AspectSettings.AllocateQueue(113462) ? 1 : 0) == AspectSettings.DisposeTreeNode(113470))
            {
                nextValues.AllocateQueue(AspectSettings.AllocateQueue(113474));
            }
            else
            {
                nextValues.AllocateQueue(AspectSettings.AllocateQueue(113482));
            }
        }
        /// <summary>
        /// Pops two values and pushes one setting if they are exactly equal and another if they are
        /// not; the comparison is exact floating-point equality.
        /// </summary>
        private void BuildStub(EmulatorInvoker nextValues)
        {
            double right = nextValues.PublishPciture();
            double left = nextValues.PublishPciture();
            if (left == right)
            {
                nextValues.AllocateQueue(AspectSettings.AllocateQueue(113490));
            }
            else
            {
                nextValues.AllocateQueue(AspectSettings.AllocateQueue(113498));
            }
        }
        /// <summary>
        /// Pops four values: valueB from the top, then valueA, optionB and optionA. It pushes
        /// optionA or optionB depending on whether valueA &gt; valueB matches a setting. NaN in
        /// either value makes !(valueA &lt;= valueB) true.
        /// </summary>
        private void UncheckDomain(EmulatorInvoker nextValues)
        {
            double valueB = nextValues.PublishPciture();
            double valueA = nextValues.PublishPciture();
            double optionB = nextValues.PublishPciture();
            double optionA = nextValues.PublishPciture();
            if ((!(valueA <= valueB) ? 1 : 0) == AspectSettings.DisposeTreeNode(113506))
            {
                nextValues.AllocateQueue(optionA);
            }
            else
            {
                nextValues.AllocateQueue(optionB);
            }
        }
        /// <summary>
        /// Pops a slot and a value and stores the value without pushing anything. The int cast
        /// truncates toward zero, so 2.9 writes slot 2 and −0.5 becomes slot 0.
        /// </summary>
        private void SortPage(EmulatorInvoker nextValues)
        {
            int slot = (int)nextValues.PublishPciture();
            double value = nextValues.PublishPciture();
            if ((byte)(slot < AspectSettings.DisposeTreeNode(113510) ? AspectSettings.DisposeTreeNode(113514) : slot < addressPosition.Length ? 1 : 0)
            != 0)
            {
                addressPosition[slot] = value;
            }
        }
        /// <summary>
        /// Pushes the stored value for an in-range slot. An out-of-range slot pushes nothing, so
        /// the stack shrinks by one.
        /// </summary>
        private void ExitPlugin(EmulatorInvoker nextValues)
        {
            int slot = (int)nextValues.PublishPciture();
            if ((byte)(slot < AspectSettings.DisposeTreeNode(113518) ? AspectSettings.DisposeTreeNode(113522) : slot < addressPosition.Length ? 1 : 0) != 0)
            {
                nextValues.AllocateQueue(addressPosition[slot]);
            }
        }
        /// <summary>
        /// Replaces the top value with its absolute value.
        /// </summary>
        private void AllocateProject(EmulatorInvoker nextValues)
        {
            double value = nextValues.PublishPciture();
            nextValues.AllocateQueue(System.Math.Abs(value));
        }
        /// <summary>
        /// Pops right and then left and pushes their sum; for example, a stack ending 7, 2 becomes
        /// 9.
        /// </summary>
        private void DisconnectEmulator(EmulatorInvoker nextValues)
        {
            double right = nextValues.PublishPciture();
            double left = nextValues.PublishPciture();
            nextValues.AllocateQueue(left + right);
        }
        /// <summary>
        /// The order matters: a stack ending 7, 2 becomes 5, not −5.
        /// </summary>
        private void TogglePciture(EmulatorInvoker nextValues)
        {
            double right = nextValues.PublishPciture();
            double left = nextValues.PublishPciture();
            nextValues.AllocateQueue(left - right);
        }
        /// <summary>
        /// A divisor equal to the setting pushes a setting instead of dividing. Otherwise, a stack
        /// ending 7, 2 becomes 3.5.
        /// </summary>
        private void ConnectConnection(EmulatorInvoker nextValues)
        {
            double right = nextValues.PublishPciture();
            double left = nextValues.PublishPciture();
            if (right == AspectSettings.AllocateQueue(113526))
            {
                nextValues.AllocateQueue(AspectSettings.AllocateQueue(113534));
            }
            else
            {
                nextValues.AllocateQueue(left / right);
            }
        }
        /// <summary>
        /// Replaces the top value with its negation.
        /// </summary>
        private void ResolveStub(EmulatorInvoker nextValues)
        {
            double value = nextValues.PublishPciture();
            nextValues.AllocateQueue(-value);
        }
        /// <summary>
        /// A new Random is created on each call. The float cast reduces the value to single
        /// precision, and a result equal to the setting is replaced by another setting.
        /// </summary>
        private void SaveVector(EmulatorInvoker nextValues)
        {
            System.Random random = new System.Random();
            double value = (float)random.NextDouble();
            if (value == AspectSettings.AllocateQueue(113542))
            {
                value = AspectSettings.AllocateQueue(113550);
            }
            nextValues.AllocateQueue(value);
        }
        /// <summary>
        /// Pops two values and pushes their product; a stack ending 7, 2 becomes 14.
        /// </summary>
        private void PublishOutline(EmulatorInvoker nextValues)
        {
            double right = nextValues.PublishPciture();
            double left = nextValues.PublishPciture();
            nextValues.AllocateQueue(left * right);
        }
        /// <summary>
        /// Values below the setting are replaced before the root is taken. The result is cast to
        /// float, so it keeps only single precision.
        /// </summary>
        private void CopyConfig(EmulatorInvoker nextValues)
        {
            double value = nextValues.PublishPciture();
            if (value < AspectSettings.AllocateQueue(113558))
            {
                value = AspectSettings.AllocateQueue(113566);
            }
            nextValues.AllocateQueue((float)System.Math.Sqrt(value));
        }
        /// <summary>
        /// Removes the top value and discards it.
        /// </summary>
        private void DisableDatabase(EmulatorInvoker nextValues)
        {
            double dropped = nextValues.PublishPciture();
        }
        /// <summary>
        /// Swaps the top two values: a stack ending a, b becomes b, a.
        /// </summary>
        private void EnableMemory(EmulatorInvoker nextValues)
        {
            double right = nextValues.PublishPciture();
            double left = nextValues.PublishPciture();
            nextValues.AllocateQueue(right);
            nextValues.AllocateQueue(left);
        }
        /// <summary>
        /// Pops a position and pushes a copy of the element that many places below the new top.
        /// Positions below a setting, or not below the count, are replaced by a setting. The index
        /// is count − position − a setting, so with a stack of 5 and position 1, the element chosen
        /// sits one place further from the top than position 0 would select.
        /// </summary>
        private void ListConfig(EmulatorInvoker nextValues)
        {
            int position = (int)nextValues.PublishPciture();
            if ((byte)(position < AspectSettings.DisposeTreeNode(113574) ? AspectSettings.DisposeTreeNode(113582) : (position < nextValues.DetachView ? 1 : 0) ==
            AspectSettings.DisposeTreeNode(113578) ? 1 : 0) != 0)
            {
                position = AspectSettings.DisposeTreeNode(113586);
            }
            nextValues.AllocateQueue(nextValues[nextValues.DetachView - position - AspectSettings.DisposeTreeNode(113590)]);
        }
        /// <summary>
        /// Pops shift and then count, and calls SplitProject on the invoker only when count is
        /// above a setting; otherwise both values are simply consumed.
        /// </summary>
        private void AddEditor(EmulatorInvoker nextValues)
        {
            int shift = (int)nextValues.PublishPciture();
            int count = (int)nextValues.PublishPciture();
            if (count > AspectSettings.DisposeTreeNode(113594))
            {
                nextValues.SplitProject(count, shift);
            }
        }
        /// <summary>
        /// Pushes whatever the invoker's GenerateOutline returns, without popping anything first.
        /// </summary>
        private void OrderAssembly(EmulatorInvoker nextValues)
        {
            nextValues.AllocateQueue(nextValues.GenerateOutline());
        }
    }
}
