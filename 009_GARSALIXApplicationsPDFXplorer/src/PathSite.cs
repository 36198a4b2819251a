/*
 * Interprets a byte-coded path program for one item, picked by an id, and turns it into drawing
 * calls on an OutlineStream. RebuildToolbar checks and maps the id, fetches the bytes through the
 * AddinToken and hands them to ToggleDialog. ToggleDialog walks the bytes, puts decoded numbers on
 * a MenuStream and sends each operator byte to a private handler. Drawing handlers take their
 * operands from the MenuStream, call the OutlineStream and then call LoadOutline on the
 * MenuStream; arithmetic handlers put their result back. The running count toolbarCount and the
 * flag round are passed by ref through every nested run, so called subprograms share them, while
 * _memory and _activeSubrs last as long as the instance.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    class PathSite
    {
        private byte[] _code;
        /// <summary>
        /// Source of everything outside the byte code: id mapping, code lookup by id, subprogram
        /// lookup, and the scopes combined in RebuildToolbar.
        /// </summary>
        AddinToken arg;
        /// <summary>
        /// Scratch slots shared by every program run on this instance. DisconnectBitmap writes to
        /// them and CheckDialog reads them, and both skip any index outside the array.
        /// </summary>
        private double[] _memory;
        /// <summary>
        /// Indexes of the subprograms now running through NavigateAssembly. A subprogram already in
        /// the set is not entered again, which stops it from calling itself without end.
        /// </summary>
        private HashSet<int> _activeSubrs = new HashSet<int>();

        /// <summary>
        /// Both arrays get their fixed lengths here. Those lengths are the only bound that
        /// DisconnectBitmap and CheckDialog check for the scratch slots.
        /// </summary>
        internal PathSite(AddinToken arg)
        {
            this.arg = arg;
            _code = new byte[QueueHelper.SearchFile(102453)];
            _memory = new double[QueueHelper.SearchFile(102457)];
        }

        /// <summary>
        /// Builds the result for one id. An id that fails the checks, has no code, or hits an
        /// exception while running gives back a GroupManager with nothing added to ExtractControl.
        /// </summary>
        internal GroupManager RebuildToolbar(int lineID, OutlineStream isConnected)
        {
            GroupManager triggeringCondition = new GroupManager();

            // Picks one of two ways to check the id. The first way applies when
            // FindDatabase.lineID matches a looked-up value; otherwise it depends on whether
            // CloseAssistant.firstCategory is set. When it applies, the id is mapped through
            // CloseAssistant. Otherwise the id is only range-checked against UnregisterMenu.
            if (((int)this.arg.FindDatabase.lineID == QueueHelper.SearchFile(101205) ? QueueHelper.SearchFile(101209) : (this.arg.CloseAssistant.firstCategory != null ? 1 : 0)) != 0)
            {
                // The unsigned casts make a negative lineID compare as a very large value. A
                // negative id therefore also goes through the mapping.
                if ((uint)lineID > (uint)QueueHelper.SearchFile(101213))
                {
                    // Replaces the id with the mapped one. The cast to ushort keeps only the low
                    // 16 bits of the id before mapping.
                    lineID = this.arg.CloseAssistant.ToggleDialog((ushort)lineID);
                    // A mapped id equal to this looked-up value means there is nothing to draw, so
                    // the empty result is returned early.
                    if (lineID == QueueHelper.SearchFile(101217))
                    {
                        return triggeringCondition;
                    }
                }
            }
            else if ((lineID < this.arg.UnregisterMenu ? 1 : 0) == QueueHelper.SearchFile(101221))
            {
                return triggeringCondition;
            }

            // Fetches the byte code for the final id. A null result skips the run and leaves the
            // result empty.
            byte[] code = this.arg.AttachDirectory(lineID);
            if (code != null)
            {
                // Value for the same id that is passed down as compressionlevel. It is only handed
                // on to subprogram lookups in CloseDisk and to nested runs.
                int ToolbarParameter = this.arg.HideWindow(lineID);

                // Start value of the running count shared by the stem handlers and the mask
                // handlers for the whole run, subprograms included.
                int ToolbarCount = QueueHelper.SearchFile(101225);

                MenuStream byteCodeArray = new MenuStream();

                // Called on the output before any operator runs, so the drawing calls below always
                // follow it.
                isConnected.SortEmulator();

                try
                {

                    // Runs the whole program; nested subprograms use the same MenuStream, count
                    // and output. Any exception here skips the rest of the block, including the
                    // Add at the end.
                    ToggleDialog(code, ToolbarParameter, byteCodeArray, ref ToolbarCount, isConnected);
                    // Default scope for the result, used when no FormatControl entry overrides it.
                    StoreScope bv = this.arg.FindDatabase.nextUrl;
                    // Only looks into FormatControl when it is present and its Count passes the
                    // looked-up threshold. A null FormatControl falls back to a looked-up flag
                    // instead.
                    if ((this.arg.FormatControl == null ? QueueHelper.SearchFile(101233) : (this.arg.FormatControl.Count > QueueHelper.SearchFile(101229) ? 1 : 0)) != 0)
                    {
                        // Takes one fixed entry of FormatControl. Its nextUrl, if any, either
                        // replaces the default scope or is combined with it.
                        AssemblyEditor render = this.arg.FormatControl[QueueHelper.SearchFile(101237)];
                        if ((render == null ? QueueHelper.SearchFile(101241) : (render.nextUrl != null ? 1 : 0)) != 0)
                        {
                            // With activePropStore set, a fresh StoreScope is built from the
                            // default and the entry's scope is applied to it through OpenOutline,
                            // so the shared FindDatabase.nextUrl object is left unchanged.
                            // Otherwise the entry's scope is used directly.
                            if (this.arg.FindDatabase.activePropStore)
                            {
                                bv = new StoreScope(bv);
                                bv.OpenOutline(render.nextUrl);
                            }
                            else
                            {
                                bv = render.nextUrl;
                            }
                        }
                    }
                    // The output is handed a new StoreScope built from the chosen one, not the
                    // chosen object itself.
                    StoreScope atts = new StoreScope(bv);
                    isConnected.GenerateView(atts);
                    // Only after GenerateView does ExitDevice give the value that is stored, so
                    // these two calls must stay in this order.
                    triggeringCondition.ExtractControl.Add(isConnected.ExitDevice());
                }
                catch { }
            }
            // Reached on every path that gets past the id checks, whether the run ended normally,
            // threw, or had no code.
            return triggeringCondition;
        }

        /// <summary>
        /// Core loop. Each byte is either the start of a number, which is handed to
        /// linecode.ToggleAssistant, or an operator, which goes to a handler. Each branch moves i
        /// past its extra bytes before the loop's own step. Subprogram operators call back into
        /// this method with other code but the same linecode, toolbarCount, round and isConnected.
        /// </summary>
        private void ToggleDialog(byte[] code, int compressionlevel, MenuStream linecode, ref int toolbarCount, OutlineStream isConnected)
        {
            // round starts from a looked-up flag and lives for one call of this method. It is
            // passed by ref to the stem, mask and move handlers, and the first of them that meets
            // the parity condition clears it.
            bool round = QueueHelper.SearchFile(101245) != 0;
            int c = QueueHelper.SearchFile(101249);
            double d = QueueHelper.ToggleAssistant(101253);
            // Start index and step both come from the lookup table. Multi-byte branches add their
            // extra width to i on top of this step.
            for (int i = QueueHelper.SearchFile(101261); i < code.Length; i = i + QueueHelper.SearchFile(101425))
            {
                c = code[i];

                // First range of lead bytes: the number is the byte itself minus a fixed offset
                // and takes no further bytes.
                if ((c < QueueHelper.SearchFile(101265) ? QueueHelper.SearchFile(101277) : ((c > QueueHelper.SearchFile(101269) ? 1 : 0) == QueueHelper.SearchFile(101273) ? 1 : 0)) != 0)
                {
                    d = c - QueueHelper.SearchFile(101281);
                    linecode.ToggleAssistant(d);
                }
                else if ((c < QueueHelper.SearchFile(101285) ? QueueHelper.SearchFile(101297) : ((c > QueueHelper.SearchFile(101289) ? 1 : 0) == QueueHelper.SearchFile(101293) ? 1 : 0)) != 0)
                {
                    // Reads one byte past the lead byte. i is advanced past it below.
                    int value = code[i + QueueHelper.SearchFile(101301)];
                    d = (c - QueueHelper.SearchFile(101305)) * QueueHelper.SearchFile(101309) + value + QueueHelper.SearchFile(101313);
                    linecode.ToggleAssistant(d);
                    i = i + QueueHelper.SearchFile(101317);
                }
                else if ((c < QueueHelper.SearchFile(101321) ? QueueHelper.SearchFile(101333) : ((c > QueueHelper.SearchFile(101325) ? 1 : 0) == QueueHelper.SearchFile(101329) ? 1 : 0)) != 0)
                {
                    int value = code[i + QueueHelper.SearchFile(101337)];
                    d = -(c - QueueHelper.SearchFile(101341)) * QueueHelper.SearchFile(101345) - value - QueueHelper.SearchFile(101349);
                    linecode.ToggleAssistant(d);
                    i = i + QueueHelper.SearchFile(101353);
                }
                else
                {
                    // Any byte outside the number ranges is an operator. It is selected by its
                    // distance from a looked-up base, so the case labels are relative to that
                    // base, not raw byte values.
                    switch (c - QueueHelper.SearchFile(101357))
                    {
                        case 27:
                            {
                                // A signed 16-bit number from the two bytes after the operator:
                                // the first is shifted and the second added. The cast to short
                                // turns a result with its top bit set into a negative value.
                                d = (short)((code[i + QueueHelper.SearchFile(101397)] << QueueHelper.SearchFile(101401)) + code[i + QueueHelper.SearchFile(101405)]);
                                linecode.ToggleAssistant(d);
                                i = i + QueueHelper.SearchFile(101409);
                                break;
                            }
                        case 0:
                            {
                                // Shares its handler with relative case 17; both count stem pairs
                                // the same way.
                                ToggleAssistant(linecode, ref toolbarCount, ref round);
                                break;
                            }
                        case 2:
                            {
                                // Shares its handler with relative case 22.
                                BuildFile(linecode, ref toolbarCount, ref round);
                                break;
                            }
                        case 3:
                            {
                                IncreaseXmlFile(linecode, isConnected, ref round);
                                break;
                            }
                        case 4:
                            {
                                OpenNetwork(linecode, isConnected);
                                break;
                            }
                        case 5:
                            {
                                ListActivity(linecode, isConnected);
                                break;
                            }
                        case 6:
                            {
                                AttachView(linecode, isConnected);
                                break;
                            }
                        case 7:
                            {
                                ExitProject(linecode, isConnected);
                                break;
                            }
                        case 9:
                            {
                                // Calls a subprogram chosen by an index taken from linecode. The
                                // subprogram runs on the same stack and output, so its values and
                                // drawing calls join this run.
                                NavigateAssembly(compressionlevel, linecode, ref toolbarCount, isConnected);
                                break;
                            }
                        case 10:
                            {
                                // Relative case 10 does nothing in this interpreter.
                                break;
                            }
                        case 11:
                            {
                                // Two-byte operator: the byte after this one picks the handler
                                // below. Sub-codes with no case fall through and only advance i.
                                byte codeEx = code[i + QueueHelper.SearchFile(101413)];
                                switch (codeEx - QueueHelper.SearchFile(101417))
                                {
                                    case 0:
                                        AllocateNode(linecode);
                                        break;
                                    case 1:
                                        EnableWindow(linecode);
                                        break;
                                    case 2:
                                        SearchLine(linecode);
                                        break;
                                    case 6:
                                        ExitDevice(linecode);
                                        break;
                                    case 7:
                                        DeleteEditor(linecode);
                                        break;
                                    case 8:
                                        CopyProcess(linecode);
                                        break;
                                    case 9:
                                        DisableAddin(linecode);
                                        break;
                                    case 11:
                                        UncheckDevice(linecode);
                                        break;
                                    case 12:
                                        SelectResource(linecode);
                                        break;
                                    case 15:
                                        GenerateView(linecode);
                                        break;
                                    case 17:
                                        DisconnectBitmap(linecode);
                                        break;
                                    case 18:
                                        CheckDialog(linecode);
                                        break;
                                    case 19:
                                        GenerateRegistry(linecode);
                                        break;
                                    case 20:
                                        ToggleMenu(linecode);
                                        break;
                                    case 21:
                                        LoadConnection(linecode);
                                        break;
                                    case 23:
                                        OpenStream(linecode);
                                        break;
                                    case 24:
                                        JoinEmulator(linecode);
                                        break;
                                    case 25:
                                        AllocateTemplate(linecode);
                                        break;
                                    case 26:
                                        ReplaceFunction(linecode);
                                        break;
                                    case 27:
                                        AttachProcess(linecode);
                                        break;
                                    case 31:
                                        PublishReference(linecode, isConnected);
                                        break;
                                    case 32:
                                        SortEmulator(linecode, isConnected);
                                        break;
                                    case 33:
                                        BuildDevice(linecode, isConnected);
                                        break;
                                    case 34:
                                        BatchBuildToolbar(linecode, isConnected);
                                        break;
                                }
                                // Moves past the second operator byte, for listed and unlisted
                                // sub-codes alike.
                                i = i + QueueHelper.SearchFile(101421);
                                break;
                            }
                        case 13:
                            {
                                // Runs two programs fetched by id with output calls between them;
                                // see IncreaseForm.
                                IncreaseForm(compressionlevel, linecode, ref toolbarCount, isConnected);
                                break;
                            }
                        case 17:
                            {
                                ToggleAssistant(linecode, ref toolbarCount, ref round);
                                break;
                            }
                        case 18:
                            {
                                // The mask handlers return how many bytes of mask data follow the
                                // operator. That count is added to i so those bytes are not read
                                // as numbers or operators.
                                i = i + DeleteDomain(linecode, ref toolbarCount, ref round);
                                break;
                            }
                        case 19:
                            {
                                i = i + DeployEditor(linecode, ref toolbarCount, ref round);
                                break;
                            }
                        case 20:
                            {
                                LoadOutline(linecode, isConnected, ref round);
                                break;
                            }
                        case 21:
                            {
                                ToggleBitmap(linecode, isConnected, ref round);
                                break;
                            }
                        case 22:
                            {
                                BuildFile(linecode, ref toolbarCount, ref round);
                                break;
                            }
                        case 23:
                            {
                                CheckBookmark(linecode, isConnected);
                                break;
                            }
                        case 24:
                            {
                                ResolvePane(linecode, isConnected);
                                break;
                            }
                        case 25:
                            {
                                OpenOutline(linecode, isConnected);
                                break;
                            }
                        case 26:
                            {
                                JoinStub(linecode, isConnected);
                                break;
                            }
                        case 28:
                            {
                                // Calls a second kind of subprogram looked up through JoinAction.
                                // Unlike NavigateAssembly, there is no re-entry guard on this
                                // path.
                                UncheckTextFile(compressionlevel, linecode, ref toolbarCount, isConnected);
                                break;
                            }
                        case 29:
                            {
                                FormatTextFile(linecode, isConnected);
                                break;
                            }
                        case 30:
                            {
                                DisableOutline(linecode, isConnected);
                                break;
                            }
                        // These relative codes are read and ignored; no value is taken from
                        // linecode.
                        case 1:
                        case 8:
                        case 12:
                        case 14:
                        case 15:
                        case 16:
                            {
                                break;
                            }
                        default:
                            {
                                // Among the relative codes with no case, only one lead byte value
                                // is handled: a fixed-point number with a signed 16-bit integer
                                // part and an unsigned 16-bit fraction part. Any other unmatched
                                // byte is skipped.
                                if (c == QueueHelper.SearchFile(101361))
                                {
                                    int intPart = (short)((code[i + QueueHelper.SearchFile(101365)] << QueueHelper.SearchFile(101369)) + code[i + QueueHelper.SearchFile(101373)]);
                                    int fracPart = (code[i + QueueHelper.SearchFile(101377)] << QueueHelper.SearchFile(101381)) + code[i + QueueHelper.SearchFile(101385)];
                                    // The fraction is divided by a looked-up double, so the result
                                    // keeps its fractional part rather than being cut by integer
                                    // division.
                                    d = intPart + fracPart / QueueHelper.ToggleDialog(101389);
                                    linecode.ToggleAssistant(d);
                                    i = i + QueueHelper.SearchFile(101393);
                                }
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Stem handler. If round is still set and the MenuStream count meets the parity check, one
        /// leading value is taken off and dropped, and round is cleared. After that, each pass
        /// takes two values and adds to toolbarCount until the count falls to the limit.
        /// </summary>
        private void ToggleAssistant(MenuStream operandStack, ref int toolbarCount, ref bool firstTime)
        {
            // When round is already cleared, this test falls back to a looked-up flag instead of
            // the parity check.
            if ((!firstTime ? QueueHelper.SearchFile(101437) : (operandStack.ToggleDialog % QueueHelper.SearchFile(101429) == QueueHelper.SearchFile(101433) ? 1 : 0)) != 0)
            {
                double temp = operandStack.DeployEditor();
                firstTime = QueueHelper.SearchFile(101441) != 0;
            }
            // The loop ends only because each pass takes two values off the MenuStream, which
            // lowers the ToggleDialog count it compares.
            while (operandStack.ToggleDialog > QueueHelper.SearchFile(101449))
            {
                toolbarCount = toolbarCount + QueueHelper.SearchFile(101445);
                double right = operandStack.DeleteDomain();
                double left = operandStack.DeleteDomain();
            }
        }
        /// <summary>
        /// Same steps as ToggleAssistant above, with its own looked-up values. DeleteDomain and
        /// DeployEditor call it to count stems still pending before a mask.
        /// </summary>
        private void BuildFile(MenuStream operandStack, ref int toolbarCount, ref bool firstTime)
        {
            if ((!firstTime ? QueueHelper.SearchFile(101461) : (operandStack.ToggleDialog % QueueHelper.SearchFile(101453) == QueueHelper.SearchFile(101457) ? 1 : 0)) != 0)
            {
                double temp = operandStack.DeployEditor();
                firstTime = QueueHelper.SearchFile(101465) != 0;
            }
            while (operandStack.ToggleDialog > QueueHelper.SearchFile(101473))
            {
                toolbarCount = toolbarCount + QueueHelper.SearchFile(101469);
                double right = operandStack.DeleteDomain();
                double left = operandStack.DeleteDomain();
            }
        }

        /// <summary>
        /// Mask handler. Values left on the stack are first counted as stems through BuildFile.
        /// Then the mask size is worked out from toolbarCount, and the MenuStream is reset.
        /// ToggleDialog adds the returned size to its index so the mask bytes are skipped.
        /// </summary>
        private int DeleteDomain(MenuStream operandStack, ref int toolbarCount, ref bool firstTime)
        {
            int offset = QueueHelper.SearchFile(101477);

            if (operandStack.ToggleDialog > QueueHelper.SearchFile(101481))
            {
                BuildFile(operandStack, ref toolbarCount, ref firstTime);
            }
            if (toolbarCount > QueueHelper.SearchFile(101485))
            {
                // The size grows in whole steps as toolbarCount rises: the count is offset,
                // divided with integer division, and a constant is added. Below the threshold the
                // default offset from the top is used.
                offset = (toolbarCount - QueueHelper.SearchFile(101489)) / QueueHelper.SearchFile(101493) + QueueHelper.SearchFile(101497);
            }
            operandStack.LoadOutline();
            return offset;
        }

        /// <summary>
        /// Copy of DeleteDomain with its own looked-up values. It is dispatched from relative case
        /// 19 and returns its mask size to ToggleDialog the same way.
        /// </summary>
        private int DeployEditor(MenuStream operandStack, ref int toolbarCount, ref bool firstTime)
        {
            int offset = QueueHelper.SearchFile(101501);

            if (operandStack.ToggleDialog > QueueHelper.SearchFile(101505))
            {
                BuildFile(operandStack, ref toolbarCount, ref firstTime);
            }
            if (toolbarCount > QueueHelper.SearchFile(101509))
            {
                offset = (toolbarCount - QueueHelper.SearchFile(101513)) / QueueHelper.SearchFile(101517) + QueueHelper.SearchFile(101521);
            }
            operandStack.LoadOutline();
            return offset;
        }

        /// <summary>
        /// Move with two values. A leading extra value may first be dropped under the same round
        /// and parity rule as the stem handlers. Both remaining values are passed to
        /// UncheckTextFile.
        /// </summary>
        private void LoadOutline(MenuStream operandStack, OutlineStream isConnected, ref bool firstTime)
        {
            if ((!firstTime ? QueueHelper.SearchFile(101533) : (operandStack.ToggleDialog % QueueHelper.SearchFile(101525) == QueueHelper.SearchFile(101529) ? 1 : 0)) != 0)
            {
                operandStack.DeployEditor();
                firstTime = QueueHelper.SearchFile(101537) != 0;
            }
            // DeployEditor takes values in the order the output expects. Here the first value
            // taken goes in the first argument.
            double middle = operandStack.DeployEditor();
            double right = operandStack.DeployEditor();
            isConnected.UncheckTextFile(middle, right);
            operandStack.LoadOutline();
        }

        /// <summary>
        /// Move with one value. It is passed as the first argument and a fixed value as the second.
        /// </summary>
        private void ToggleBitmap(MenuStream operandStack, OutlineStream isConnected, ref bool firstTime)
        {
            if ((!firstTime ? QueueHelper.SearchFile(101549) : (operandStack.ToggleDialog % QueueHelper.SearchFile(101541) == QueueHelper.SearchFile(101545) ? 1 : 0)) != 0)
            {
                double temp = operandStack.DeployEditor();
                firstTime = QueueHelper.SearchFile(101553) != 0;
            }
            double left = operandStack.DeployEditor();
            isConnected.UncheckTextFile(left, QueueHelper.ToggleAssistant(101557));
            operandStack.LoadOutline();
        }

        /// <summary>
        /// Move with one value, the reverse of ToggleBitmap: a fixed value goes first and the taken
        /// value second.
        /// </summary>
        private void IncreaseXmlFile(MenuStream operandStack, OutlineStream isConnected, ref bool firstTime)
        {
            if ((!firstTime ? QueueHelper.SearchFile(101573) : (operandStack.ToggleDialog % QueueHelper.SearchFile(101565) == QueueHelper.SearchFile(101569) ? 1 : 0)) != 0)
            {
                double temp = operandStack.DeployEditor();
                firstTime = QueueHelper.SearchFile(101577) != 0;
            }
            double left = operandStack.DeployEditor();
            isConnected.UncheckTextFile(QueueHelper.ToggleAssistant(101581), left);
            operandStack.LoadOutline();
        }
        /// <summary>
        /// Line segments: each pass takes two values and sends them to EnableWindow. The pass
        /// repeats while a comparison of the count with a looked-up value matches a looked-up flag.
        /// </summary>
        private void OpenNetwork(MenuStream operandStack, OutlineStream isConnected)
        {

            while ((operandStack.ToggleDialog < QueueHelper.SearchFile(101589) ? 1 : 0) == QueueHelper.SearchFile(101593))
            {
                double right = operandStack.DeployEditor();
                double left = operandStack.DeployEditor();
                isConnected.EnableWindow(right, left);
            }

            operandStack.LoadOutline();
        }
        /// <summary>
        /// Alternating lines that begin on the first argument of EnableWindow. If the parity check
        /// matches, one lone value draws first with a fixed second argument. Each pass then draws
        /// one value on the second argument and one on the first. Otherwise, passes start on the
        /// first argument.
        /// </summary>
        private void ListActivity(MenuStream operandStack, OutlineStream isConnected)
        {
            if (operandStack.ToggleDialog % QueueHelper.SearchFile(101597) == QueueHelper.SearchFile(101601))
            {
                double item = operandStack.DeployEditor();
                isConnected.EnableWindow(item, QueueHelper.ToggleAssistant(101605));

                while (operandStack.ToggleDialog > QueueHelper.SearchFile(101629))
                {
                    double right = operandStack.DeployEditor();
                    isConnected.EnableWindow(QueueHelper.ToggleAssistant(101613), right);

                    item = operandStack.DeployEditor();
                    isConnected.EnableWindow(item, QueueHelper.ToggleAssistant(101621));
                }
            }
            else
            {
                while (operandStack.ToggleDialog > QueueHelper.SearchFile(101649))
                {
                    double right = operandStack.DeployEditor();
                    isConnected.EnableWindow(right, QueueHelper.ToggleAssistant(101633));
                    double left = operandStack.DeployEditor();
                    isConnected.EnableWindow(QueueHelper.ToggleAssistant(101641), left);
                }
            }
        }
        /// <summary>
        /// Mirror of ListActivity: a lone first value goes in the second argument of EnableWindow,
        /// and each pair then alternates from the first argument back to the second.
        /// </summary>
        private void AttachView(MenuStream operandStack, OutlineStream isConnected)
        {
            if (operandStack.ToggleDialog % QueueHelper.SearchFile(101653) == QueueHelper.SearchFile(101657))
            {
                double item = operandStack.DeployEditor();
                isConnected.EnableWindow(QueueHelper.ToggleAssistant(101661), item);

                while (operandStack.ToggleDialog > QueueHelper.SearchFile(101685))
                {
                    double right = operandStack.DeployEditor();
                    isConnected.EnableWindow(right, QueueHelper.ToggleAssistant(101669));

                    item = operandStack.DeployEditor();
                    isConnected.EnableWindow(QueueHelper.ToggleAssistant(101677), item);
                }
            }
            else
            {
                while (operandStack.ToggleDialog > QueueHelper.SearchFile(101705))
                {
                    double right = operandStack.DeployEditor();
                    isConnected.EnableWindow(QueueHelper.ToggleAssistant(101689), right);
                    double left = operandStack.DeployEditor();
                    isConnected.EnableWindow(left, QueueHelper.ToggleAssistant(101697));
                }
            }
        }
        /// <summary>
        /// Curves: each pass takes six values, in order, for one DisconnectBitmap call. The loop
        /// stops on the count test.
        /// </summary>
        private void ExitProject(MenuStream operandStack, OutlineStream isConnected)
        {

            while ((operandStack.ToggleDialog < QueueHelper.SearchFile(101709) ? 1 : 0) == QueueHelper.SearchFile(101713))
            {
                // The comma-separated declarations run left to right, so the six values keep their
                // order from DeployEditor.
                double fisrt = operandStack.DeployEditor(), second = operandStack.DeployEditor(), third = operandStack.DeployEditor(), fourth = operandStack.DeployEditor(), fifth = operandStack.DeployEditor(), sixth = operandStack.DeployEditor();
                isConnected.DisconnectBitmap(fisrt, second, third, fourth, fifth, sixth);
            }

            operandStack.LoadOutline();
        }
        /// <summary>
        /// Curves in groups of six, followed by one final line made from the last two values.
        /// </summary>
        private void CheckBookmark(MenuStream operandStack, OutlineStream isConnected)
        {
            while ((operandStack.ToggleDialog < QueueHelper.SearchFile(101717) ? 1 : 0) == QueueHelper.SearchFile(101721))
            {
                double fisrt = operandStack.DeployEditor(), second = operandStack.DeployEditor(), third = operandStack.DeployEditor(), fourth = operandStack.DeployEditor(), fifth = operandStack.DeployEditor(), sixth = operandStack.DeployEditor();
                isConnected.DisconnectBitmap(fisrt, second, third, fourth, fifth, sixth);
            }

            double item = operandStack.DeployEditor();
            double right = operandStack.DeployEditor();
            isConnected.EnableWindow(item, right);

            operandStack.LoadOutline();
        }
        /// <summary>
        /// The reverse of CheckBookmark: lines from pairs, then one final curve from the last six
        /// values.
        /// </summary>
        private void ResolvePane(MenuStream operandStack, OutlineStream isConnected)
        {

            while ((operandStack.ToggleDialog < QueueHelper.SearchFile(101725) ? 1 : 0) == QueueHelper.SearchFile(101729))
            {
                double right = operandStack.DeployEditor();
                double left = operandStack.DeployEditor();
                isConnected.EnableWindow(right, left);
            }

            double item = operandStack.DeployEditor();
            double item1 = operandStack.DeployEditor();
            double right1 = operandStack.DeployEditor();
            double left1 = operandStack.DeployEditor();
            double top = operandStack.DeployEditor();
            double bottom = operandStack.DeployEditor();

            isConnected.DisconnectBitmap(item, item1, right1, left1, top, bottom);

            operandStack.LoadOutline();
        }
        /// <summary>
        /// Curves that start on one axis. An optional extra value, present when the count passes
        /// the parity test, fills only the first slot of the first curve. Every pass takes four
        /// values, and two slots get fixed values. After the first pass, item goes back to a fixed
        /// value.
        /// </summary>
        private void OpenOutline(MenuStream operandStack, OutlineStream isConnected)
        {
            double item = QueueHelper.ToggleAssistant(101733);
            if (operandStack.ToggleDialog % QueueHelper.SearchFile(101741) == QueueHelper.SearchFile(101745))
            {
                item = operandStack.DeployEditor();
            }
            while ((operandStack.ToggleDialog < QueueHelper.SearchFile(101765) ? 1 : 0) == QueueHelper.SearchFile(101769))
            {
                double item1 = operandStack.DeployEditor();
                double right1 = operandStack.DeployEditor();
                double left1 = operandStack.DeployEditor();
                double top = operandStack.DeployEditor();

                // Slot order here is item, then three taken values, then a fixed value, then the
                // fourth taken value.
                isConnected.DisconnectBitmap(item, item1, right1, left1, QueueHelper.ToggleAssistant(101749), top);

                item = QueueHelper.ToggleAssistant(101757);
            }

            operandStack.LoadOutline();
        }
        /// <summary>
        /// Counterpart of OpenOutline for the other axis. The optional extra value goes in the
        /// second slot of the first curve, and the last slot is fixed.
        /// </summary>
        private void JoinStub(MenuStream operandStack, OutlineStream isConnected)
        {
            double item = QueueHelper.ToggleAssistant(101773);
            if (operandStack.ToggleDialog % QueueHelper.SearchFile(101781) == QueueHelper.SearchFile(101785))
            {
                item = operandStack.DeployEditor();
            }
            while ((operandStack.ToggleDialog < QueueHelper.SearchFile(101805) ? 1 : 0) == QueueHelper.SearchFile(101809))
            {
                double item1 = operandStack.DeployEditor();
                double right1 = operandStack.DeployEditor();
                double left1 = operandStack.DeployEditor();
                double top = operandStack.DeployEditor();

                isConnected.DisconnectBitmap(item1, item, right1, left1, top, QueueHelper.ToggleAssistant(101789));

                item = QueueHelper.ToggleAssistant(101797);
            }

            operandStack.LoadOutline();
        }
        /// <summary>
        /// Alternating curves. The branch is chosen from the count at entry, tested with an offset
        /// and a modulus in the first branch and with the modulus alone in the second. One value
        /// may be left at the end as midX, taken with DeleteDomain. The two branches differ in
        /// which slots of the first curve are fixed.
        /// </summary>
        private void FormatTextFile(MenuStream operandStack, OutlineStream isConnected)
        {
            int resent = operandStack.ToggleDialog;

            // The first branch starts with a curve that takes four values. When the count at entry
            // equals a looked-up value, the extra value is taken first through DeleteDomain and
            // used as this curve's last slot.
            if (((resent - QueueHelper.SearchFile(101813)) % QueueHelper.SearchFile(101817) == 0 ? QueueHelper.SearchFile(101833) : ((resent - QueueHelper.SearchFile(101821)) % QueueHelper.SearchFile(101825) == QueueHelper.SearchFile(101829) ? 1 : 0)) != 0)
            {
                double midX = QueueHelper.ToggleAssistant(101837);
                if (resent == QueueHelper.SearchFile(101845))
                {
                    midX = operandStack.DeleteDomain();
                }

                // C# evaluates arguments left to right, so the four DeployEditor calls fill slots
                // two to five in the order the values are taken.
                isConnected.DisconnectBitmap(QueueHelper.ToggleAssistant(101849), operandStack.DeployEditor(), operandStack.DeployEditor(), operandStack.DeployEditor(),
                    operandStack.DeployEditor(), midX);

                while ((operandStack.ToggleDialog < QueueHelper.SearchFile(101893) ? 1 : 0) == QueueHelper.SearchFile(101897))
                {
                    isConnected.DisconnectBitmap(operandStack.DeployEditor(), QueueHelper.ToggleAssistant(101857), operandStack.DeployEditor(), operandStack.DeployEditor(), QueueHelper.ToggleAssistant(101865),
                        operandStack.DeployEditor());

                    // The extra value is only taken when the count has dropped to the looked-up
                    // value just before the closing curve of a pass. Otherwise that slot gets a
                    // fixed value.
                    midX = operandStack.ToggleDialog == QueueHelper.SearchFile(101873) ? operandStack.DeleteDomain() : QueueHelper.ToggleAssistant(101877);

                    isConnected.DisconnectBitmap(QueueHelper.ToggleAssistant(101885), operandStack.DeployEditor(), operandStack.DeployEditor(), operandStack.DeployEditor(),
                        operandStack.DeployEditor(), midX);
                }
            }
            else if ((resent % QueueHelper.SearchFile(101901) == 0 ? QueueHelper.SearchFile(101913) : (resent % QueueHelper.SearchFile(101905) == QueueHelper.SearchFile(101909) ? 1 : 0)) != 0)
            {
                // The second branch has no opening curve; each pass draws a pair of curves, and
                // the second curve's midX slot is filled the same way as in the first branch.
                while ((operandStack.ToggleDialog < QueueHelper.SearchFile(101953) ? 1 : 0) == QueueHelper.SearchFile(101957))
                {
                    isConnected.DisconnectBitmap(QueueHelper.ToggleAssistant(101917), operandStack.DeployEditor(), operandStack.DeployEditor(), operandStack.DeployEditor(),
                        operandStack.DeployEditor(), QueueHelper.ToggleAssistant(101925));

                    double midX = operandStack.ToggleDialog == QueueHelper.SearchFile(101933) ? operandStack.DeleteDomain() : QueueHelper.ToggleAssistant(101937);

                    isConnected.DisconnectBitmap(operandStack.DeployEditor(), QueueHelper.ToggleAssistant(101945), operandStack.DeployEditor(), operandStack.DeployEditor(), midX,
                        operandStack.DeployEditor());
                }
            }

            operandStack.LoadOutline();
        }


        /// <summary>
        /// Mirror of FormatTextFile with the axes of each curve swapped. The fixed slots and midX
        /// move to the other coordinate, and the branch tests are the same.
        /// </summary>
        private void DisableOutline(MenuStream operandStack, OutlineStream isConnected)
        {
            int resent = operandStack.ToggleDialog;

            if (((resent - QueueHelper.SearchFile(101961)) % QueueHelper.SearchFile(101965) == 0 ? QueueHelper.SearchFile(101981) : ((resent - QueueHelper.SearchFile(101969)) % QueueHelper.SearchFile(101973) == QueueHelper.SearchFile(101977) ? 1 : 0)) != 0)
            {
                double midX = QueueHelper.ToggleAssistant(101985);
                if (resent == QueueHelper.SearchFile(101993))
                {
                    midX = operandStack.DeleteDomain();
                }

                // Here midX fills the fifth slot and a fixed value the second, the reverse of
                // FormatTextFile's first curve.
                isConnected.DisconnectBitmap(operandStack.DeployEditor(), QueueHelper.ToggleAssistant(101997), operandStack.DeployEditor(), operandStack.DeployEditor(), midX,
                    operandStack.DeployEditor());

                while ((operandStack.ToggleDialog < QueueHelper.SearchFile(102041) ? 1 : 0) == QueueHelper.SearchFile(102045))
                {
                    isConnected.DisconnectBitmap(QueueHelper.ToggleAssistant(102005), operandStack.DeployEditor(), operandStack.DeployEditor(), operandStack.DeployEditor(), operandStack.DeployEditor(),
                        QueueHelper.ToggleAssistant(102013));

                    midX = operandStack.ToggleDialog == QueueHelper.SearchFile(102021) ? operandStack.DeleteDomain() : QueueHelper.ToggleAssistant(102025);

                    isConnected.DisconnectBitmap(operandStack.DeployEditor(), QueueHelper.ToggleAssistant(102033), operandStack.DeployEditor(), operandStack.DeployEditor(), midX,
                        operandStack.DeployEditor());
                }
            }
            else if ((resent % QueueHelper.SearchFile(102049) == 0 ? QueueHelper.SearchFile(102061) : (resent % QueueHelper.SearchFile(102053) == QueueHelper.SearchFile(102057) ? 1 : 0)) != 0)
            {
                while ((operandStack.ToggleDialog < QueueHelper.SearchFile(102101) ? 1 : 0) == QueueHelper.SearchFile(102105))
                {
                    isConnected.DisconnectBitmap(operandStack.DeployEditor(), QueueHelper.ToggleAssistant(102065), operandStack.DeployEditor(), operandStack.DeployEditor(),
                        QueueHelper.ToggleAssistant(102073), operandStack.DeployEditor());

                    double midX = operandStack.ToggleDialog == QueueHelper.SearchFile(102081) ? operandStack.DeleteDomain() : QueueHelper.ToggleAssistant(102085);

                    isConnected.DisconnectBitmap(QueueHelper.ToggleAssistant(102093), operandStack.DeployEditor(), operandStack.DeployEditor(), operandStack.DeployEditor(), operandStack.DeployEditor(),
                        midX);
                }
            }

            operandStack.LoadOutline();
        }

        /// <summary>
        /// Full form: two curves of six values each, twelve values in all, taken in order. Nothing
        /// is fixed or derived.
        /// </summary>
        private void SortEmulator(MenuStream operandStack, OutlineStream isConnected)
        {

            double data1 = operandStack.DeployEditor();
            double data2 = operandStack.DeployEditor();
            double data3 = operandStack.DeployEditor();
            double area1 = operandStack.DeployEditor();
            double area2 = operandStack.DeployEditor();
            double area3 = operandStack.DeployEditor();

            isConnected.DisconnectBitmap(data1, data2, data3, area1, area2, area3);

            data1 = operandStack.DeployEditor();
            data2 = operandStack.DeployEditor();
            data3 = operandStack.DeployEditor();
            area1 = operandStack.DeployEditor();
            area2 = operandStack.DeployEditor();
            area3 = operandStack.DeployEditor();

            isConnected.DisconnectBitmap(data1, data2, data3, area1, area2, area3);

            operandStack.LoadOutline();

        }
        /// <summary>
        /// Horizontal flex: seven values; each curve's first and last vertical offsets are fixed, and
        /// the second curve's middle one is -data3, so the contour ends level at its starting height.
        /// </summary>
        private void PublishReference(MenuStream operandStack, OutlineStream isConnected)
        {
            // Each DeployEditor call takes the next value in order, so data1 to data7 keep the
            // order in which they were stored.
            double data1 = operandStack.DeployEditor();
            double data2 = operandStack.DeployEditor();
            double data3 = operandStack.DeployEditor();
            double data4 = operandStack.DeployEditor();
            double data5 = operandStack.DeployEditor();
            double data6 = operandStack.DeployEditor();
            double data7 = operandStack.DeployEditor();

            isConnected.DisconnectBitmap(data1, QueueHelper.ToggleAssistant(102109), data2, data3, data4, QueueHelper.ToggleAssistant(102117));

            // Example: data3 = 5 puts -5 in this curve's fourth slot, which undoes the rise of the
            // first curve.
            isConnected.DisconnectBitmap(data5, QueueHelper.ToggleAssistant(102125), data6, -data3, data7, QueueHelper.ToggleAssistant(102141));

            operandStack.LoadOutline();
        }
        /// <summary>
        /// Flex with one final value: whichever axis moved farther overall gets it, and the other
        /// returns to its starting value.
        /// </summary>
        private void BatchBuildToolbar(MenuStream operandStack, OutlineStream isConnected)
        {
            double data1 = operandStack.DeployEditor();
            double data2 = operandStack.DeployEditor();
            double data3 = operandStack.DeployEditor();
            double data4 = operandStack.DeployEditor();
            double data5 = operandStack.DeployEditor();
            double data6 = operandStack.DeployEditor();
            double data7 = operandStack.DeployEditor();
            double data8 = operandStack.DeployEditor();
            double data9 = operandStack.DeployEditor();
            double data10 = operandStack.DeployEditor();

            // area1 sums the odd-numbered values and area2 the even ones, the total move on each
            // axis. Example: 10, 2, 10, 2, 5, -1, 5, 0, 0, -3 gives area1 = 30 and area2 = 0.
            double area1 = data1 + data3 + data5 + data7 + data9;
            double area2 = data2 + data4 + data6 + data8 + data10;

            // The eleventh value is the single closing offset, taken after the ten counted above.
            double area3 = operandStack.DeployEditor();
            double temp = -area1;
            double temp1 = -area2;
            // With the example, |30| > |0|, so temp takes the eleventh value and temp1 stays -0,
            // ending at the start height. When the totals tie, the else branch is taken, so the
            // second axis gets the value.
            if (System.Math.Abs(area1) > System.Math.Abs(area2))
            {
                temp = area3;
            }
            else
            {
                temp1 = area3;
            }

            isConnected.DisconnectBitmap(data1, data2, data3, data4, data5, data6);

            isConnected.DisconnectBitmap(data7, data8, data9, data10, temp, temp1);

            operandStack.LoadOutline();

        }


        /// <summary>
        /// Flex variant using nine values; the fixed offsets keep the joint level, and the last
        /// vertical offset returns the contour to its starting height.
        /// </summary>
        private void BuildDevice(MenuStream operandStack, OutlineStream isConnected)
        {

            double data1 = operandStack.DeployEditor();
            double data2 = operandStack.DeployEditor();
            double data3 = operandStack.DeployEditor();
            double data4 = operandStack.DeployEditor();
            double data5 = operandStack.DeployEditor();
            double data6 = operandStack.DeployEditor();
            double data7 = operandStack.DeployEditor();
            double data8 = operandStack.DeployEditor();
            double data9 = operandStack.DeployEditor();

            isConnected.DisconnectBitmap(data1, data2, data3, data4, data5, QueueHelper.ToggleAssistant(102165));

            // The last slot undoes the rise of the three taken vertical values. Example: data2 =
            // 3, data4 = 4, data8 = -2 gives -(3 + 4 - 2) = -5.
            isConnected.DisconnectBitmap(data6, QueueHelper.ToggleAssistant(102173), data7, data8, data9, -(data2 + data4 + data8));

            operandStack.LoadOutline();

        }

        /// <summary>
        /// Runs two programs fetched by id from values on the stack, one after the other, on the
        /// same stack and output. outContentCode runs first, then isConnected.SaveComponent gets
        /// the two values taken with them, toolbarCount is reset, and Innercode runs.
        /// </summary>
        private void IncreaseForm(int compressionlevel, MenuStream operandStack, ref int toolbarCount, OutlineStream isConnected)
        {
            byte[] Innercode, outContentCode;
            double startTime, endTime;
            SaveComponent(operandStack, out Innercode, out outContentCode, out startTime, out endTime);

            // The run needs outContentCode when Innercode is present. When Innercode is null, the
            // outcome is decided by a looked-up flag instead.
            if ((Innercode == null ? QueueHelper.SearchFile(102189) : (outContentCode != null ? 1 : 0)) != 0)
            {
                ToggleDialog(outContentCode, compressionlevel, operandStack, ref toolbarCount, isConnected);
                isConnected.SaveComponent(startTime, endTime);
                // Resets the shared count between the two programs, so the second does not carry
                // over stems counted by the first.
                toolbarCount = QueueHelper.SearchFile(102193);
                ToggleDialog(Innercode, compressionlevel, operandStack, ref toolbarCount, isConnected);
            }
        }
        /// <summary>
        /// Takes the operands for IncreaseForm. If the count check fails, both outputs stay null,
        /// both times keep a fixed value, and nothing is fetched.
        /// </summary>
        private void SaveComponent(MenuStream operandStack, out byte[] Innercode, out byte[] outContentCode, out double startTime, out double endTime)
        {
            int innercodeID = QueueHelper.SearchFile(102197);
            int outContentcodeID = QueueHelper.SearchFile(102201);
            Innercode = outContentCode = null;

            startTime = endTime = QueueHelper.ToggleAssistant(102205);

            if ((operandStack.ToggleDialog < QueueHelper.SearchFile(102213) ? 1 : 0) == QueueHelper.SearchFile(102217))
            {
                // Drops leading values until the count check stops matching, so only the four
                // final values below are used.
                while ((operandStack.ToggleDialog < QueueHelper.SearchFile(102221) ? 1 : 0) == QueueHelper.SearchFile(102225))
                {
                    double data = operandStack.DeployEditor();
                }
                startTime = operandStack.DeployEditor();
                endTime = operandStack.DeployEditor();
                // The ids come off after the two times, with outContentcodeID taken before
                // innercodeID. Changing this order would swap the two programs.
                outContentcodeID = (int)operandStack.DeployEditor();
                innercodeID = (int)operandStack.DeployEditor();

                // Each id is mapped through CloneIcon before its code is fetched. AttachDirectory
                // may return null, and IncreaseForm checks for that.
                innercodeID = this.arg.CloneIcon(innercodeID);
                Innercode = this.arg.AttachDirectory(innercodeID);

                outContentcodeID = this.arg.CloneIcon(outContentcodeID);
                outContentCode = this.arg.AttachDirectory(outContentcodeID);
            }
        }
        /// <summary>
        /// Subprogram call: takes an index with DeleteDomain, looks up code through CloseDisk using
        /// compressionlevel and a looked-up flag, and runs it in place.
        /// </summary>
        private void NavigateAssembly(int compressionlevel, MenuStream operandStack, ref int toolbarCount, OutlineStream isConnected)
        {
            int toolbarIndex = (int)operandStack.DeleteDomain();

            byte[] code = this.arg.CloseDisk(compressionlevel, toolbarIndex, QueueHelper.SearchFile(102229) != 0);

            // HashSet.Add returns false for an index already running on this call chain, so a
            // self-call is skipped. The finally removes the index even when the nested run throws,
            // so later calls at the same level can run it again.
            if (code != null && _activeSubrs.Add(toolbarIndex))
            {
                // A subroutine already running on this call chain is not entered again.
                try
                {
                    ToggleDialog(code, compressionlevel, operandStack, ref toolbarCount, isConnected);
                }
                finally
                {
                    _activeSubrs.Remove(toolbarIndex);
                }
            }
        }

        /// <summary>
        /// Second subprogram call that looks up code through JoinAction by index. A null result is
        /// skipped; otherwise the code runs in place with shared state.
        /// </summary>
        private void UncheckTextFile(int compressionlevel, MenuStream operandStack, ref int toolbarCount, OutlineStream isConnected)
        {

            int toolbarIndex = (int)operandStack.DeleteDomain();

            byte[] code = this.arg.JoinAction(toolbarIndex, QueueHelper.SearchFile(102233) != 0);

            if (code != null)
            {
                ToggleDialog(code, compressionlevel, operandStack, ref toolbarCount, isConnected);
            }
        }
        /// <summary>
        /// Takes two values and pushes one of two fixed results. The test combines a comparison of
        /// the second value with a fixed value and, through a looked-up flag, a test on the first
        /// value.
        /// </summary>
        private void AllocateNode(MenuStream operandStack)
        {
            double left = operandStack.DeleteDomain();
            double right = operandStack.DeleteDomain();
            if ((right == QueueHelper.ToggleAssistant(102237) ? QueueHelper.SearchFile(102257) : ((left == QueueHelper.ToggleAssistant(102245) ? 1 : 0) == QueueHelper.SearchFile(102253) ? 1 : 0)) != 0)
            {
                operandStack.ToggleAssistant(QueueHelper.ToggleAssistant(102261));
            }
            else
            {
                operandStack.ToggleAssistant(QueueHelper.ToggleAssistant(102269));
            }
        }

        /// <summary>
        /// Same shape as AllocateNode, but the first test is an inequality, giving the other truth
        /// table over the two values.
        /// </summary>
        private void EnableWindow(MenuStream operandStack)
        {
            double left = operandStack.DeleteDomain();
            double right = operandStack.DeleteDomain();
            if ((right != QueueHelper.ToggleAssistant(102277) ? QueueHelper.SearchFile(102297) : ((left == QueueHelper.ToggleAssistant(102285) ? 1 : 0) == QueueHelper.SearchFile(102293) ? 1 : 0)) != 0)
            {
                operandStack.ToggleAssistant(QueueHelper.ToggleAssistant(102301));
            }
            else
            {
                operandStack.ToggleAssistant(QueueHelper.ToggleAssistant(102309));
            }
        }

        /// <summary>
        /// Takes one value and pushes one of two fixed results, depending on how its comparison
        /// with a fixed value matches a looked-up flag.
        /// </summary>
        private void SearchLine(MenuStream operandStack)
        {
            double left = operandStack.DeleteDomain();

            if ((left == QueueHelper.ToggleAssistant(102317) ? 1 : 0) == QueueHelper.SearchFile(102325))
            {
                operandStack.ToggleAssistant(QueueHelper.ToggleAssistant(102329));
            }
            else
            {
                operandStack.ToggleAssistant(QueueHelper.ToggleAssistant(102337));
            }
        }
        /// <summary>
        /// Takes two values and pushes one fixed value when they are equal, or another when they
        /// differ.
        /// </summary>
        private void SelectResource(MenuStream operandStack)
        {
            double left = operandStack.DeleteDomain();
            double right = operandStack.DeleteDomain();

            if (right == left)
            {
                operandStack.ToggleAssistant(QueueHelper.ToggleAssistant(102345));
            }
            else
            {
                operandStack.ToggleAssistant(QueueHelper.ToggleAssistant(102353));
            }
        }
        /// <summary>
        /// Takes four values, then puts back left or right depending on how up compares with down.
        /// The values are named in the order DeleteDomain gives them, last value first.
        /// </summary>
        private void GenerateRegistry(MenuStream operandStack)
        {
            double down = operandStack.DeleteDomain();
            double up = operandStack.DeleteDomain();
            double right = operandStack.DeleteDomain();
            double left = operandStack.DeleteDomain();
            // The outcome of !(up <= down) is compared with a looked-up flag rather than used
            // directly, so which operand is pushed depends on that flag.
            if ((!(up <= down) ? 1 : 0) == QueueHelper.SearchFile(102361))
            {

                operandStack.ToggleAssistant(left);
            }
            else
            {
                operandStack.ToggleAssistant(right);
            }
        }
        /// <summary>
        /// Stores a value in a scratch slot: the index is taken first, then the value. An index
        /// outside the array is ignored, and the value is still consumed.
        /// </summary>
        private void DisconnectBitmap(MenuStream operandStack)
        {
            int index = (int)operandStack.DeleteDomain();

            double value = operandStack.DeleteDomain();

            // Lower bound from the lookup, upper bound from _memory.Length.
            if ((index < QueueHelper.SearchFile(102365) ? QueueHelper.SearchFile(102369) : (index < _memory.Length ? 1 : 0)) != 0)
            {
                _memory[index] = value;
            }
        }
        /// <summary>
        /// Reads a scratch slot back onto the stack. For an out-of-range index nothing is pushed,
        /// so the stack is one value shorter than a normal read leaves it.
        /// </summary>
        private void CheckDialog(MenuStream operandStack)
        {
            int index = (int)operandStack.DeleteDomain();
            if ((index < QueueHelper.SearchFile(102373) ? QueueHelper.SearchFile(102377) : (index < _memory.Length ? 1 : 0)) != 0)
            {
                operandStack.ToggleAssistant(_memory[index]);
            }
        }
        private void ExitDevice(MenuStream operandStack)
        {
            double left = operandStack.DeleteDomain();
            operandStack.ToggleAssistant(System.Math.Abs(left));
        }
        /// <summary>
        /// Pushes the sum of the two values taken.
        /// </summary>
        private void DeleteEditor(MenuStream operandStack)
        {
            double left = operandStack.DeleteDomain();
            double right = operandStack.DeleteDomain();

            operandStack.ToggleAssistant(right + left);
        }

        /// <summary>
        /// Pushes the second value taken minus the first. Example: taking 3 and then 10 pushes 7.
        /// </summary>
        private void CopyProcess(MenuStream operandStack)
        {

            double left = operandStack.DeleteDomain();
            double right = operandStack.DeleteDomain();

            operandStack.ToggleAssistant(right - left);
        }

        /// <summary>
        /// Division with a guard: when the divisor, the first value taken, matches a fixed value, a
        /// fixed result is pushed instead of right / left.
        /// </summary>
        private void DisableAddin(MenuStream operandStack)
        {

            double left = operandStack.DeleteDomain();
            double right = operandStack.DeleteDomain();

            if (left == QueueHelper.ToggleAssistant(102381))
            {
                operandStack.ToggleAssistant(QueueHelper.ToggleAssistant(102389));
            }
            else
            {
                operandStack.ToggleAssistant(right / left);
            }
        }
        /// <summary>
        /// Pushes the negation of the one value taken.
        /// </summary>
        private void UncheckDevice(MenuStream operandStack)
        {

            double left = operandStack.DeleteDomain();

            operandStack.ToggleAssistant(-left);
        }
        /// <summary>
        /// Pushes a pseudo-random value. A new Random is made on every call.
        /// </summary>
        private void ToggleMenu(MenuStream operandStack)
        {

            Random rnd = new Random();

            double left;

            // The cast to float drops precision before the value is stored back as a double.
            left = (float)rnd.NextDouble();

            // A result equal to this fixed value is replaced by another fixed value before it is
            // pushed.
            if (left == QueueHelper.ToggleAssistant(102397))
            {
                left = QueueHelper.ToggleAssistant(102405);
            }

            operandStack.ToggleAssistant(left);
        }
        /// <summary>
        /// Pushes the product of the two values taken.
        /// </summary>
        private void LoadConnection(MenuStream operandStack)
        {
            double left = operandStack.DeleteDomain();
            double right = operandStack.DeleteDomain();
            operandStack.ToggleAssistant(right * left);
        }
        /// <summary>
        /// Square root with a floor: a value below the fixed threshold is replaced before
        /// Math.Sqrt, and the result is narrowed to float.
        /// </summary>
        private void OpenStream(MenuStream operandStack)
        {
            double left = operandStack.DeleteDomain();
            if (left < QueueHelper.ToggleAssistant(102413))
            {
                left = QueueHelper.ToggleAssistant(102421);
            }

            operandStack.ToggleAssistant((float)System.Math.Sqrt(left));
        }

        /// <summary>
        /// Takes one value and discards it.
        /// </summary>
        private void GenerateView(MenuStream operandStack)
        {
            double left = operandStack.DeleteDomain();
        }
        /// <summary>
        /// Takes two values and pushes back the first one taken, then the second.
        /// </summary>
        private void AllocateTemplate(MenuStream operandStack)
        {
            double left = operandStack.DeleteDomain();
            double right = operandStack.DeleteDomain();
            operandStack.ToggleAssistant(left);
            operandStack.ToggleAssistant(right);
        }

        /// <summary>
        /// Copies an earlier stack entry to the top. The index counts back from the top; an index
        /// below the lower bound, or not below the current count, is replaced by a fixed value.
        /// </summary>
        private void ReplaceFunction(MenuStream operandStack)
        {
            int nIndex = (int)operandStack.DeleteDomain();
            if ((nIndex < QueueHelper.SearchFile(102429) ? QueueHelper.SearchFile(102437) : ((nIndex < operandStack.ToggleDialog ? 1 : 0) == QueueHelper.SearchFile(102433) ? 1 : 0)) != 0)
            {
                nIndex = QueueHelper.SearchFile(102441);
            }
            // The slot read is ToggleDialog - nIndex minus a fixed offset, read before anything is
            // pushed, so the count is the same one the index was checked against.
            operandStack.ToggleAssistant(operandStack[operandStack.ToggleDialog - nIndex - QueueHelper.SearchFile(102445)]);
        }
        /// <summary>
        /// Takes an index and then a length, and calls IncreaseXmlFile on the stack only when the
        /// length is above the threshold. Otherwise both values are just consumed.
        /// </summary>
        private void AttachProcess(MenuStream operandStack)
        {
            int index = (int)operandStack.DeleteDomain();
            int length = (int)operandStack.DeleteDomain();
            if (length > QueueHelper.SearchFile(102449))
            {
                operandStack.IncreaseXmlFile(length, index);
            }
        }
        private void JoinEmulator(MenuStream operandStack)
        {
            // Pushes whatever BuildFile on the MenuStream returns.
            operandStack.ToggleAssistant(operandStack.BuildFile());
        }
    }
}
