using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The engine used to execute expressions.
    /// </summary>
    class DirectoryLayout
    {
        /// <summary>
        /// The invocation stream positions of the expressions that are currently being executed.
        /// </summary>
        Dictionary<int, int> actualParameterValues;

        /// <summary>
        /// Provides the back macro source.
        /// </summary>
        byte[] backSource;

        /// <summary>
        /// The stack of values.
        /// </summary>
        double[] stackValues;

        /// <summary>
        /// Whether values are being recorded instead of drawn.
        /// </summary>
        bool macroExecutionLevelFileStackLocked;

        /// <summary>
        /// The current nesting level of composed executions.
        /// </summary>
        int maximumMacroExecutionLevel;
        
        /// <summary>
        /// The recorded values.
        /// </summary>
        ToolboxConverter[] compile;

        /// <summary>
        /// The index of the current recorded value.
        /// </summary>
        int currentMacroExecutionLevel;

        /// <summary>
        /// Provides the tokenizer.
        /// </summary>
        SymbolEditor tokenizer;

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectoryLayout"/> class.
        /// </summary>
        /// <param name="tokenizer">The tokenizer.</param>
        internal DirectoryLayout(SymbolEditor tokenizer)
        {
            this.tokenizer = tokenizer;
            this.backSource = new byte[AspectSettings.DisposeTreeNode(1104400)];
            this.stackValues = new double[AspectSettings.DisposeTreeNode(1104404)];
            this.compile = new ToolboxConverter[AspectSettings.DisposeTreeNode(1104408)];
            this.actualParameterValues = new Dictionary<int, int>();
        }
        
        /// <summary>
        /// Executes an expression.
        /// </summary>
        /// <param name="index">The invocation stream position.</param>
        internal DirectoryStream UnregisterPage(int index)
        {
            // Callers always get a result object; it stays empty when the position is rejected or
            // no code comes back for it.
            DirectoryStream executionResult = new DirectoryStream();
            
            // Ensure the invocation stream position is valid
            if ((index < AspectSettings.DisposeTreeNode(1103372) ? 1 : 0) == AspectSettings.DisposeTreeNode(1103376))
                return executionResult;

            // Get the expression bytecode data
            var expressionByteCodeData = this.tokenizer.PrintPackage(index);
            // A null code array is not an error; the empty result is returned unchanged.
            if (expressionByteCodeData != null)
            {
                // Prepare for execution
                this.actualParameterValues.Clear();
                this.maximumMacroExecutionLevel = AspectSettings.DisposeTreeNode(1103380);
                this.macroExecutionLevelFileStackLocked = AspectSettings.DisposeTreeNode(1103384) != 0;
                this.currentMacroExecutionLevel = AspectSettings.DisposeTreeNode(1103388);

                // The frame is seeded with a fresh instruction whose value array is sized by a
                // setting; both value files start empty for each run.
                TreeNodeTable continueInstruction = new TreeNodeTable();
                continueInstruction.LoadMenu = (byte)AspectSettings.DisposeTreeNode(1103392);
                continueInstruction.FormatSelection = new double[AspectSettings.DisposeTreeNode(1103396)];
                AddinDictionary executionEngineFrame = new AddinDictionary(continueInstruction);
                EmulatorInvoker file1 = new EmulatorInvoker();
                EmulatorInvoker file2 = new EmulatorInvoker();

                // Process the bytecodes
                this.LoadMenu(expressionByteCodeData, AspectSettings.DisposeTreeNode(1103400), file1, file2, executionEngineFrame, this.actualParameterValues);

                // The first and fourth bounds are divided by the tokenizer's TestServer value, so
                // they are scaled to the same units as the outline; the other four are passed
                // through unscaled. A TestServer of zero would give an infinite or NaN bound.
                AspectOptions result = new AspectOptions(AspectSettings.AllocateQueue(1103404) / this.tokenizer.TestServer, AspectSettings.AllocateQueue(1103412), AspectSettings.AllocateQueue(1103420), AspectSettings.AllocateQueue(1103428) / this.tokenizer.TestServer, AspectSettings.AllocateQueue(1103436), AspectSettings.AllocateQueue(1103444));
                executionEngineFrame.CloseBuilder(result);
                executionResult.ShowBuilder.Add(executionEngineFrame);
            }

            return executionResult;
        }

        /// <summary>
        /// Processes the bytecodes.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <param name="currentIndex">The current invocation stream position.</param>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="file2Cache">The second file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        /// <param name="executionLevelActualParameters">The invocation stream positions being executed.</param>
        private void LoadMenu(byte[] bytes, int currentIndex, EmulatorInvoker file1Cache, EmulatorInvoker file2Cache, AddinDictionary executionEngineFrame, Dictionary<int, int> executionLevelActualParameters)
        {
            // The error flag is passed by reference into the move handlers but is never read after
            // the loop.
            bool nonFatalExecutionErrorOccurred = AspectSettings.DisposeTreeNode(1103452) != 0;

            int bytecode = AspectSettings.DisposeTreeNode(1103456);
            double value = AspectSettings.AllocateQueue(1103460);
            
            // The loop step is added after every operator; handlers that consume operand bytes add
            // their own extra advance on top of it.
            for (int location = AspectSettings.DisposeTreeNode(1103468); location < bytes.Length; location += AspectSettings.DisposeTreeNode(1103672))
            {
                // Every branch below decides from this single byte; operand bytes are read
                // relative to the same location.
                bytecode = bytes[location];

                // Load immediate
                if ((bytecode < AspectSettings.DisposeTreeNode(1103472) ? AspectSettings.DisposeTreeNode(1103484) : ((bytecode > AspectSettings.DisposeTreeNode(1103476) ? 1 : 0) == AspectSettings.DisposeTreeNode(1103480) ? 1 : 0)) != 0)
                {
                    value = bytecode - AspectSettings.DisposeTreeNode(1103488);

                    file1Cache.AllocateQueue(value);
                }

                // Load positive integer constant
                else if ((bytecode < AspectSettings.DisposeTreeNode(1103492) ? AspectSettings.DisposeTreeNode(1103504) : ((bytecode > AspectSettings.DisposeTreeNode(1103496) ? 1 : 0) == AspectSettings.DisposeTreeNode(1103500) ? 1 : 0)) != 0)
                {
                    // Two-byte positive number. The operand byte must exist; otherwise the first
                    // file is cleared and the whole loop stops, so a truncated program ends here
                    // instead of reading past the array.
                    if (location + AspectSettings.DisposeTreeNode(1103508) < bytes.Length)
                    {
                        int dataValue = bytes[location + AspectSettings.DisposeTreeNode(1103512)];
                        // The opcode selects the high part and the following byte the low part,
                        // plus a bias; for example with a multiplier of 256 and a bias of 108,
                        // opcode offset 1 and data byte 10 would give 256 + 10 + 108 = 374.
                        value = (bytecode - AspectSettings.DisposeTreeNode(1103516)) * AspectSettings.DisposeTreeNode(1103520) + dataValue + AspectSettings.DisposeTreeNode(1103524);

                        file1Cache.AllocateQueue(value);
                        // Skips the consumed operand byte so it is not run as an opcode.
                        location += AspectSettings.DisposeTreeNode(1103528);
                    }
                    else
                    {
                        file1Cache.LoadMenu();

                        break;
                    }
                }

                // Load negative integer constant
                else if ((bytecode < AspectSettings.DisposeTreeNode(1103532) ? AspectSettings.DisposeTreeNode(1103544) : ((bytecode > AspectSettings.DisposeTreeNode(1103536) ? 1 : 0) == AspectSettings.DisposeTreeNode(1103540) ? 1 : 0)) != 0)
                {
                    // Mirror of the positive form: the same truncation rule applies and also ends
                    // the loop.
                    if (location + AspectSettings.DisposeTreeNode(1103548) < bytes.Length)
                    {
                        int dataValue = bytes[location + AspectSettings.DisposeTreeNode(1103552)];
                        // Same layout as the positive constant but negated, with both the data
                        // byte and the bias subtracted.
                        value = -(bytecode - AspectSettings.DisposeTreeNode(1103556)) * AspectSettings.DisposeTreeNode(1103560) - dataValue - AspectSettings.DisposeTreeNode(1103564);

                        file1Cache.AllocateQueue(value);
                        location += AspectSettings.DisposeTreeNode(1103568);
                    }
                    else
                    {
                        file1Cache.LoadMenu();

                        break;
                    }
                }

                else
                {
                    // Remaining opcodes are dispatched by their distance from a base value;
                    // unlisted distances fall to the default branch.
                    switch (bytecode - AspectSettings.DisposeTreeNode(1103572))
                    {
                        // Load 16-bit integer constant
                        case 27:
                            // Unlike the single-byte constants, a truncated 16-bit operand only
                            // clears the first file; the loop continues with the next byte.
                            if (location + AspectSettings.DisposeTreeNode(1103616) < bytes.Length)
                            {
                                // The cast to short makes the two bytes a signed value, so a high
                                // first byte yields a negative number in the range -32768 to
                                // 32767.
                                value = (short)((bytes[location + AspectSettings.DisposeTreeNode(1103620)] << AspectSettings.DisposeTreeNode(1103624)) + bytes[location + AspectSettings.DisposeTreeNode(1103628)]);

                                file1Cache.AllocateQueue(value);
                                location += AspectSettings.DisposeTreeNode(1103632);
                            }
                            else
                            {
                                file1Cache.LoadMenu();
                            }
                            break;

                        // Distances 0 and 17 run the same handler.
                        case 0:
                            this.FormatSelection(file1Cache);

                            break;

                        case 2:
                            this.ReduceGroup(file1Cache);

                            break;

                        case 3:
                            this.RebuildDrive(file1Cache, executionEngineFrame, ref nonFatalExecutionErrorOccurred);

                            break;

                        case 4:
                            this.UncheckLine(file1Cache, executionEngineFrame);

                            break;

                        case 5:
                            this.OrderCondition(file1Cache, executionEngineFrame);

                            break;

                        case 6:
                            this.ClearPciture(file1Cache, executionEngineFrame);

                            break;

                        case 7:
                            this.NavigateDockingPane(file1Cache, executionEngineFrame);

                            break;

                        case 8:
                            this.ExitPlugin(file1Cache, executionEngineFrame);

                            break;

                        // Call
                        case 9:
                            // Calls use the current position for the nested run, so nested code is
                            // executed with the caller's start index and shared value files.
                            this.ResolveStub(currentIndex, file1Cache, file2Cache, executionEngineFrame, executionLevelActualParameters);

                            break;

                        case 10:
                            this.ConnectConnection();

                            break;

                        // Escaped operator
                        case 11:
                            // Escaped operators read a second byte; without it the first file is
                            // cleared and scanning goes on.
                            if (location + AspectSettings.DisposeTreeNode(1103636) < bytes.Length)
                            {
                                byte operatorIndex = bytes[location + AspectSettings.DisposeTreeNode(1103640)];

                                // Small sub-opcodes go through the inner switch; a few larger ones
                                // are matched one by one below, and any other value is ignored but
                                // still consumes its byte.
                                if (operatorIndex <= AspectSettings.DisposeTreeNode(1103644))
                                {
                                    switch (operatorIndex - AspectSettings.DisposeTreeNode(1103648))
                                    {
                                        case 0:
                                            this.OrderOutline(file1Cache);

                                            break;

                                        case 1:
                                            this.SplitProject(file1Cache);

                                            break;

                                        // These sub-opcodes are accepted and do nothing; they
                                        // leave the first file untouched.
                                        case 2:
                                        case 3:
                                        case 4:
                                            break;

                                        case 5:
                                            this.DisconnectEmulator(file1Cache, file2Cache, executionEngineFrame, executionLevelActualParameters);

                                            break;

                                        case 6:
                                            this.AddProject(file1Cache, executionEngineFrame);

                                            break;

                                        default:
                                            // Only one value in the inner default range reaches
                                            // the divide handler; the rest are skipped silently.
                                            if (operatorIndex == AspectSettings.DisposeTreeNode(1103652))
                                                this.FindForm(file1Cache);

                                            break;
                                    }
                                }
                                else if (operatorIndex == AspectSettings.DisposeTreeNode(1103656))
                                {
                                    this.SaveVector(file1Cache, file2Cache, executionEngineFrame);
                                }
                                else if (operatorIndex == AspectSettings.DisposeTreeNode(1103660))
                                {
                                    this.PublishOutline(file1Cache, file2Cache);
                                }
                                else if (operatorIndex == AspectSettings.DisposeTreeNode(1103664))
                                {
                                    this.BatchBuildToolbar(file1Cache, executionEngineFrame);
                                }

                                // Advances past the sub-opcode byte for every escaped operator,
                                // recognised or not.
                                location += AspectSettings.DisposeTreeNode(1103668);
                            }
                            else
                            {
                                file1Cache.LoadMenu();
                            }
                            break;

                        case 12:
                            this.RemovePartition(file1Cache, executionEngineFrame);

                            break;

                        case 13:
                            this.AllocateProject(file1Cache, executionEngineFrame);

                            break;

                        case 17:
                            this.FormatSelection(file1Cache);

                            break;

                        case 20:
                            this.IncreaseComponent(file1Cache, executionEngineFrame, ref nonFatalExecutionErrorOccurred);

                            break;

                        case 21:
                            this.AddMethod(file1Cache, executionEngineFrame, ref nonFatalExecutionErrorOccurred);

                            break;

                        case 29:
                            this.SaveProcess(file1Cache, executionEngineFrame);

                            break;

                        case 30:
                            this.HideBitmap(file1Cache, executionEngineFrame);

                            break;

                        // Reserved opcodes are consumed without effect and without clearing the
                        // first file.
                        case 1:
                        case 14:
                        case 15:
                        case 16:
                        case 18:
                        case 19:
                        case 22:
                        case 23:
                        case 24:
                        case 25:
                        case 26:
                        case 28:
                            break;

                        // Load 32-bit constant
                        default:
                            // The 32-bit form is keyed on the raw byte, not the distance, because
                            // it lies outside the switch's listed cases.
                            if (bytecode == AspectSettings.DisposeTreeNode(1103576))
                            {
                                // As with the 16-bit form, a truncated operand only clears the
                                // first file and scanning continues.
                                if (location + AspectSettings.DisposeTreeNode(1103580) < bytes.Length)
                                {
                                    // The four bytes are combined most significant first in int
                                    // arithmetic before being stored as a double.
                                    value = (bytes[location + AspectSettings.DisposeTreeNode(1103584)] << AspectSettings.DisposeTreeNode(1103588)) + (bytes[location + AspectSettings.DisposeTreeNode(1103592)] << AspectSettings.DisposeTreeNode(1103596)) + (bytes[location + AspectSettings.DisposeTreeNode(1103600)] << AspectSettings.DisposeTreeNode(1103604)) + bytes[location + AspectSettings.DisposeTreeNode(1103608)];

                                    file1Cache.AllocateQueue(value);
                                    location += AspectSettings.DisposeTreeNode(1103612);
                                }
                                else
                                {
                                    file1Cache.LoadMenu();
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Pops two values and clears the first file.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void FormatSelection(EmulatorInvoker file1Cache)
        {
            // Hint-style operators discard their operands and clear the first file; nothing is
            // drawn. Each pop comes from the top.
            file1Cache.PublishPciture();
            file1Cache.PublishPciture();
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Pops six values and clears the first file.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void SplitProject(EmulatorInvoker file1Cache)
        {
            file1Cache.PublishPciture();
            file1Cache.PublishPciture();
            file1Cache.PublishPciture();
            file1Cache.PublishPciture();
            file1Cache.PublishPciture();
            file1Cache.PublishPciture();
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Pops two values and clears the first file.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void ReduceGroup(EmulatorInvoker file1Cache)
        {
            file1Cache.PublishPciture();
            file1Cache.PublishPciture();
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Pops six values and clears the first file.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void OrderOutline(EmulatorInvoker file1Cache)
        {
            file1Cache.PublishPciture();
            file1Cache.PublishPciture();
            file1Cache.PublishPciture();
            file1Cache.PublishPciture();
            file1Cache.PublishPciture();
            file1Cache.PublishPciture();
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Computes a count from the argument count and clears the first file.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="argumentCount">The argument count.</param>
        /// <param name="nonFatalExecutionErrorOccurred">Whether a non fatal error occurred.</param>
        private int DisposeServer(EmulatorInvoker file1Cache, ref int argumentCount, ref bool nonFatalExecutionErrorOccurred)
        {
            int result = AspectSettings.DisposeTreeNode(1103676);
            // Operands are discarded only when the first file holds more than the threshold, then
            // the count derived from the argument count is returned; the first file is always
            // cleared.
            if (file1Cache.DetachView > AspectSettings.DisposeTreeNode(1103680))
                this.ReduceGroup(file1Cache);

            if (argumentCount > AspectSettings.DisposeTreeNode(1103684))
                result = (argumentCount - AspectSettings.DisposeTreeNode(1103688)) / AspectSettings.DisposeTreeNode(1103692) + AspectSettings.DisposeTreeNode(1103696);

            file1Cache.LoadMenu();
            return result;
        }

        /// <summary>
        /// Computes a count from the argument count and clears the first file.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="argumentCount">The argument count.</param>
        /// <param name="nonFatalExecutionErrorOccurred">Whether a non fatal error occurred.</param>
        private int ReplaceRegistry(EmulatorInvoker file1Cache, ref int argumentCount, ref bool nonFatalExecutionErrorOccurred)
        {
            int result = AspectSettings.DisposeTreeNode(1103700);
            if (file1Cache.DetachView > AspectSettings.DisposeTreeNode(1103704))
                this.ReduceGroup(file1Cache);

            if (argumentCount > AspectSettings.DisposeTreeNode(1103708))
                result = (argumentCount - AspectSettings.DisposeTreeNode(1103712)) / AspectSettings.DisposeTreeNode(1103716) + AspectSettings.DisposeTreeNode(1103720);

            file1Cache.LoadMenu();
            return result;
        }

        /// <summary>
        /// Pops two values and clears the first file.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void BatchBuildToolbar(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            file1Cache.PublishPciture();
            file1Cache.PublishPciture();
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Starts a new figure at the second popped value.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void RemovePartition(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            file1Cache.PublishPciture();
            var secondTop = file1Cache.PublishPciture();

            // Only the second-from-top value is used as a coordinate; the top value is dropped and
            // the other coordinate is a fixed setting.
            executionEngineFrame.IncreaseComponent(secondTop, AspectSettings.AllocateQueue(1103724));
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Starts a new figure at the third and fourth popped values.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void AddProject(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            // The top two values are dropped; the next two, in reverse pop order, become the start
            // point.
            file1Cache.PublishPciture();
            file1Cache.PublishPciture();
            var third = file1Cache.PublishPciture();
            var fourth = file1Cache.PublishPciture();

            executionEngineFrame.IncreaseComponent(fourth, third);
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Moves by two popped values, or records them.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        /// <param name="nonFatalExecutionErrorOccurred">Whether a non fatal error occurred.</param>
        private void IncreaseComponent(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame, ref bool nonFatalExecutionErrorOccurred)
        {
            // Top is the vertical part and the value below it the horizontal part, matching the
            // order in which the program pushed them.
            var top = file1Cache.PublishPciture();
            var secondTop = file1Cache.PublishPciture();

            // While recording is on and the slot index is within the recording range, the move is
            // stored in the record array instead of being drawn; otherwise it goes to the frame.
            // The upper bound keeps the slot index inside the array.
            if ((!(this.macroExecutionLevelFileStackLocked && this.currentMacroExecutionLevel >= AspectSettings.DisposeTreeNode(1103732)) ? AspectSettings.DisposeTreeNode(1103740) : (this.currentMacroExecutionLevel < AspectSettings.DisposeTreeNode(1103736) ? 1 : 0)) != 0)
            {
                // A new entry is allocated each time, so a slot reused later replaces the earlier
                // move rather than modifying it.
                this.compile[this.currentMacroExecutionLevel] = new ToolboxConverter();
                this.compile[this.currentMacroExecutionLevel].DisposeTreeNode = secondTop;
                this.compile[this.currentMacroExecutionLevel].UncheckView = top;
            }
            else
            {
                executionEngineFrame.RebuildDrive(secondTop, top);
            }

            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Moves horizontally by a popped value, or records it.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        /// <param name="nonFatalExecutionErrorOccurred">Whether a non fatal error occurred.</param>
        private void AddMethod(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame, ref bool nonFatalExecutionErrorOccurred)
        {
            var top = file1Cache.PublishPciture();

            if ((!(this.macroExecutionLevelFileStackLocked && this.currentMacroExecutionLevel >= AspectSettings.DisposeTreeNode(1103744)) ? AspectSettings.DisposeTreeNode(1103752) : (this.currentMacroExecutionLevel < AspectSettings.DisposeTreeNode(1103748) ? 1 : 0)) != 0)
            {
                this.compile[this.currentMacroExecutionLevel] = new ToolboxConverter();
                // The horizontal amount is narrowed to float before it is stored, so recorded
                // values can lose precision compared with drawn ones.
                this.compile[this.currentMacroExecutionLevel].DisposeTreeNode = (float)top;
                this.compile[this.currentMacroExecutionLevel].UncheckView = AspectSettings.AllocateQueue(1103756);
            }
            else
            {
                executionEngineFrame.RebuildDrive(top, AspectSettings.AllocateQueue(1103764));
            }

            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Moves vertically by a popped value, or records it.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        /// <param name="nonFatalExecutionErrorOccurred">Whether a non fatal error occurred.</param>
        private void RebuildDrive(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame, ref bool nonFatalExecutionErrorOccurred)
        {
            // Vertical-only moves record or draw with a fixed horizontal part, under the same
            // recording rule as the two-value move.
            var top = file1Cache.PublishPciture();

            if ((!(this.macroExecutionLevelFileStackLocked && this.currentMacroExecutionLevel >= AspectSettings.DisposeTreeNode(1103772)) ? AspectSettings.DisposeTreeNode(1103780) : (this.currentMacroExecutionLevel < AspectSettings.DisposeTreeNode(1103776) ? 1 : 0)) != 0)
            {
                this.compile[this.currentMacroExecutionLevel] = new ToolboxConverter();
                this.compile[this.currentMacroExecutionLevel].DisposeTreeNode = AspectSettings.AllocateQueue(1103784);
                this.compile[this.currentMacroExecutionLevel].UncheckView = top;
            }
            else
            {
                executionEngineFrame.RebuildDrive(AspectSettings.AllocateQueue(1103792), top);
            }

            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Draws a line by two popped values.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void UncheckLine(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            var top = file1Cache.PublishPciture();
            var secondTop = file1Cache.PublishPciture();

            // Pop order is reversed so the value pushed first becomes the horizontal argument.
            executionEngineFrame.OrderCondition(secondTop, top);
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Draws a horizontal line by a popped value.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void OrderCondition(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            var top = file1Cache.PublishPciture();

            executionEngineFrame.OrderCondition(top, AspectSettings.AllocateQueue(1103800));
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Draws a vertical line by a popped value.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void ClearPciture(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            var top = file1Cache.PublishPciture();

            // This handler leaves the remaining first-file values in place, unlike the other line
            // handlers.
            executionEngineFrame.OrderCondition(AspectSettings.AllocateQueue(1103808), top);
        }

        /// <summary>
        /// Draws a curve by six popped values.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void NavigateDockingPane(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            // Six values are popped top first, then passed back in push order, so the first pushed
            // is the first control coordinate.
            var value1 = file1Cache.PublishPciture();
            var value2 = file1Cache.PublishPciture();
            var value3 = file1Cache.PublishPciture();
            var value4 = file1Cache.PublishPciture();
            var value5 = file1Cache.PublishPciture();
            var value6 = file1Cache.PublishPciture();

            executionEngineFrame.NavigateDockingPane(value6, value5, value4, value3, value2, value1);
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Draws curves from the bottom of the first file, followed by a line.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void CleanBitmap(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            // These handlers read values from the bottom of the first file, in push order, and
            // loop while enough values remain for another full group.
            while ((file1Cache.DetachView < AspectSettings.DisposeTreeNode(1103816) ? 1 : 0) == AspectSettings.DisposeTreeNode(1103820))
            {
                var value1 = file1Cache.UnregisterPage();
                var value2 = file1Cache.UnregisterPage();
                var value3 = file1Cache.UnregisterPage();
                var value4 = file1Cache.UnregisterPage();
                var value5 = file1Cache.UnregisterPage();
                var value6 = file1Cache.UnregisterPage();
                executionEngineFrame.NavigateDockingPane(value1, value2, value3, value4, value5, value6);
            }

            // The trailing pair after the curve groups becomes one line; there must be at least
            // two values left for it.
            var lineX = file1Cache.UnregisterPage();
            var lineY = file1Cache.UnregisterPage();
            executionEngineFrame.OrderCondition(lineX, lineY);
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Draws lines from the bottom of the first file, followed by a curve.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void CloseBuilder(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            // Lines consume pairs from the bottom until only the final curve's six values should
            // remain.
            while ((file1Cache.DetachView < AspectSettings.DisposeTreeNode(1103824) ? 1 : 0) == AspectSettings.DisposeTreeNode(1103828))
            {
                var lineX = file1Cache.UnregisterPage();
                var lineY = file1Cache.UnregisterPage();
                executionEngineFrame.OrderCondition(lineX, lineY);
            }

            var value1 = file1Cache.UnregisterPage();
            var value2 = file1Cache.UnregisterPage();
            var value3 = file1Cache.UnregisterPage();
            var value4 = file1Cache.UnregisterPage();
            var value5 = file1Cache.UnregisterPage();
            var value6 = file1Cache.UnregisterPage();
            executionEngineFrame.NavigateDockingPane(value1, value2, value3, value4, value5, value6);
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Draws vertically starting curves from the bottom of the first file.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void CloneWindow(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            var first = AspectSettings.AllocateQueue(1103832);
            // When the count leaves an odd extra value, it is taken as the first curve's starting
            // offset; later curves use the fixed setting instead.
            if (file1Cache.DetachView % AspectSettings.DisposeTreeNode(1103840) == AspectSettings.DisposeTreeNode(1103844))
                first = file1Cache.UnregisterPage();

            while ((file1Cache.DetachView < AspectSettings.DisposeTreeNode(1103864) ? 1 : 0) == AspectSettings.DisposeTreeNode(1103868))
            {
                var value1 = file1Cache.UnregisterPage();
                var value2 = file1Cache.UnregisterPage();
                var value3 = file1Cache.UnregisterPage();
                var value4 = file1Cache.UnregisterPage();
                // Each group of four supplies the remaining coordinates; one coordinate is fixed
                // so the curve starts along a single axis.
                executionEngineFrame.NavigateDockingPane(first, value1, value2, value3, AspectSettings.AllocateQueue(1103848), value4);
                first = AspectSettings.AllocateQueue(1103856);
            }

            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Draws horizontally starting curves from the bottom of the first file.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void SplitImage(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            var first = AspectSettings.AllocateQueue(1103872);
            // Same odd-count rule as the vertical form, with the extra value applied to the other
            // axis.
            if (file1Cache.DetachView % AspectSettings.DisposeTreeNode(1103880) == AspectSettings.DisposeTreeNode(1103884))
                first = file1Cache.UnregisterPage();

            while ((file1Cache.DetachView < AspectSettings.DisposeTreeNode(1103904) ? 1 : 0) == AspectSettings.DisposeTreeNode(1103908))
            {
                var value1 = file1Cache.UnregisterPage();
                var value2 = file1Cache.UnregisterPage();
                var value3 = file1Cache.UnregisterPage();
                var value4 = file1Cache.UnregisterPage();
                executionEngineFrame.NavigateDockingPane(value1, first, value2, value3, value4, AspectSettings.AllocateQueue(1103888));
                first = AspectSettings.AllocateQueue(1103896);
            }

            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Draws a curve that starts vertically by four popped values.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void SaveProcess(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            var value1 = file1Cache.PublishPciture();
            var value2 = file1Cache.PublishPciture();
            var value3 = file1Cache.PublishPciture();
            var value4 = file1Cache.PublishPciture();

            // Values popped top first are passed in reverse, so the arguments keep push order; two
            // coordinates are fixed settings.
            executionEngineFrame.NavigateDockingPane(AspectSettings.AllocateQueue(1103912), value4, value3, value2, value1, AspectSettings.AllocateQueue(1103920));
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Draws a curve that starts horizontally by four popped values.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void HideBitmap(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            var value1 = file1Cache.PublishPciture();
            var value2 = file1Cache.PublishPciture();
            var value3 = file1Cache.PublishPciture();
            var value4 = file1Cache.PublishPciture();

            executionEngineFrame.NavigateDockingPane(value4, AspectSettings.AllocateQueue(1103928), value3, value2, AspectSettings.AllocateQueue(1103936), value1);
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Draws two curves from the bottom of the first file.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void ListPartition(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            var value1 = file1Cache.UnregisterPage();
            var value2 = file1Cache.UnregisterPage();
            var value3 = file1Cache.UnregisterPage();
            var value4 = file1Cache.UnregisterPage();
            var value5 = file1Cache.UnregisterPage();
            var value6 = file1Cache.UnregisterPage();
            executionEngineFrame.NavigateDockingPane(value1, value2, value3, value4, value5, value6);

            value1 = file1Cache.UnregisterPage();
            value2 = file1Cache.UnregisterPage();
            value3 = file1Cache.UnregisterPage();
            value4 = file1Cache.UnregisterPage();
            value5 = file1Cache.UnregisterPage();
            value6 = file1Cache.UnregisterPage();
            executionEngineFrame.NavigateDockingPane(value1, value2, value3, value4, value5, value6);

            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Draws two horizontal curves from seven values at the bottom of the first file.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void BuildStub(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            // Seven values, read from the bottom, feed two curves; the remaining coordinates are
            // fixed settings.
            var value1 = file1Cache.UnregisterPage();
            var value2 = file1Cache.UnregisterPage();
            var value3 = file1Cache.UnregisterPage();
            var value4 = file1Cache.UnregisterPage();
            var value5 = file1Cache.UnregisterPage();
            var value6 = file1Cache.UnregisterPage();
            var value7 = file1Cache.UnregisterPage();

            executionEngineFrame.NavigateDockingPane(value1, AspectSettings.AllocateQueue(1103944), value2, value3, value4, AspectSettings.AllocateQueue(1103952));
            executionEngineFrame.NavigateDockingPane(value5, AspectSettings.AllocateQueue(1103960), value6, AspectSettings.AllocateQueue(1103968), value7, AspectSettings.AllocateQueue(1103976));
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Draws two curves from eleven values at the bottom of the first file.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void UncheckDomain(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            var value1 = file1Cache.UnregisterPage();
            var value2 = file1Cache.UnregisterPage();
            var value3 = file1Cache.UnregisterPage();
            var value4 = file1Cache.UnregisterPage();
            var value5 = file1Cache.UnregisterPage();
            var value6 = file1Cache.UnregisterPage();
            var value7 = file1Cache.UnregisterPage();
            var value8 = file1Cache.UnregisterPage();
            var value9 = file1Cache.UnregisterPage();
            var value10 = file1Cache.UnregisterPage();

            // The sums of the horizontal and vertical parts over both curves decide which axis
            // receives the final value.
            var sumX = value1 + value3 + value5 + value7 + value9;
            var sumY = value2 + value4 + value6 + value8 + value10;
            var last = file1Cache.UnregisterPage();
            var lastX = AspectSettings.AllocateQueue(1103984);
            var lastY = AspectSettings.AllocateQueue(1103992);

            // Apply the last value along the larger direction
            if (Math.Abs(sumX) > Math.Abs(sumY))
            {
                lastX = last;
            }
            else
            {
                lastY = last;
            }

            executionEngineFrame.NavigateDockingPane(value1, value2, value3, value4, value5, value6);
            executionEngineFrame.NavigateDockingPane(value7, value8, value9, value10, lastX, lastY);
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Draws two curves from nine values at the bottom of the first file.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void SortPage(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            var value1 = file1Cache.UnregisterPage();
            var value2 = file1Cache.UnregisterPage();
            var value3 = file1Cache.UnregisterPage();
            var value4 = file1Cache.UnregisterPage();
            var value5 = file1Cache.UnregisterPage();
            var value6 = file1Cache.UnregisterPage();
            var value7 = file1Cache.UnregisterPage();
            var value8 = file1Cache.UnregisterPage();
            var value9 = file1Cache.UnregisterPage();

            // Nine bottom values feed two curves; the fixed settings fill the coordinates the
            // program does not supply.
            executionEngineFrame.NavigateDockingPane(value1, value2, value3, value4, value5, AspectSettings.AllocateQueue(1104000));
            executionEngineFrame.NavigateDockingPane(value6, AspectSettings.AllocateQueue(1104008), value7, value8, value9, AspectSettings.AllocateQueue(1104016));
            file1Cache.LoadMenu();
        }

        /// <summary>
        /// Closes the current figure.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void ExitPlugin(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            executionEngineFrame.RemovePartition();
        }

        /// <summary>
        /// Closes the current figure.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void AllocateProject(EmulatorInvoker file1Cache, AddinDictionary executionEngineFrame)
        {
            executionEngineFrame.RemovePartition();
        }

        /// <summary>
        /// Executes a composed expression made of two parts placed at an offset.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="file2Cache">The second file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        /// <param name="executionLevelActualParameters">The invocation stream positions being executed.</param>
        private void DisconnectEmulator(EmulatorInvoker file1Cache, EmulatorInvoker file2Cache, AddinDictionary executionEngineFrame, Dictionary<int, int> executionLevelActualParameters)
        {
            // The nesting counter is raised before the check so a composed part that itself
            // composes is counted.
            this.maximumMacroExecutionLevel += AspectSettings.DisposeTreeNode(1104024);

            // Ensure the maximum nesting level has not been exceeded
            if ((this.maximumMacroExecutionLevel < AspectSettings.DisposeTreeNode(1104028) ? 1 : 0) == AspectSettings.DisposeTreeNode(1104032))
                return;

            byte[] firstCode;
            byte[] secondCode;
            double offsetX;
            double offsetY;
            this.TogglePciture(file1Cache, out firstCode, out secondCode, out offsetX, out offsetY);

            // Both parts must be found; if either is null nothing is drawn.
            if ((firstCode == null ? AspectSettings.DisposeTreeNode(1104036) : (secondCode != null ? 1 : 0)) != 0)
            {
                // The second part is run first, the offset is applied, and only then is the first
                // part run, so the offset shifts only the first part.
                this.LoadMenu(secondCode, AspectSettings.DisposeTreeNode(1104040), file1Cache, file2Cache, executionEngineFrame, executionLevelActualParameters);
                executionEngineFrame.AddMethod(offsetX, offsetY);
                this.LoadMenu(firstCode, AspectSettings.DisposeTreeNode(1104044), file1Cache, file2Cache, executionEngineFrame, executionLevelActualParameters);
            }

            this.maximumMacroExecutionLevel -= AspectSettings.DisposeTreeNode(1104048);
        }

        /// <summary>
        /// Reads the parts and the offset of a composed expression.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="firstCode">The code of the first part.</param>
        /// <param name="secondCode">The code of the second part.</param>
        /// <param name="offsetX">The horizontal offset.</param>
        /// <param name="offsetY">The vertical offset.</param>
        private void TogglePciture(EmulatorInvoker file1Cache, out byte[] firstCode, out byte[] secondCode, out double offsetX, out double offsetY)
        {
            int firstIndex = AspectSettings.DisposeTreeNode(1104052);
            int secondIndex = AspectSettings.DisposeTreeNode(1104056);
            offsetX = offsetY = AspectSettings.AllocateQueue(1104060);
            firstCode = secondCode = null;

            // Only when enough values are on the first file are the parts read; otherwise both
            // codes stay null and offsets keep the default.
            if ((file1Cache.DetachView < AspectSettings.DisposeTreeNode(1104068) ? 1 : 0) == AspectSettings.DisposeTreeNode(1104072))
            {
                // Skip the leading values
                while ((file1Cache.DetachView < AspectSettings.DisposeTreeNode(1104076) ? 1 : 0) == AspectSettings.DisposeTreeNode(1104080))
                {
                    file1Cache.UnregisterPage();
                }

                offsetX = file1Cache.UnregisterPage();
                offsetY = file1Cache.UnregisterPage();
                // Indices are truncated to int; the second index was pushed before the first.
                secondIndex = (int)file1Cache.UnregisterPage();
                firstIndex = (int)file1Cache.UnregisterPage();
                secondCode = this.tokenizer.ShowCondition(secondIndex);
                firstCode = this.tokenizer.ShowCondition(firstIndex);
            }
        }

        /// <summary>
        /// Handles an operator that has no effect.
        /// </summary>
        private void ConnectConnection()
        {
        }

        /// <summary>
        /// Executes <c>Call</c>.
        /// </summary>
        /// <param name="currentIndex">The current invocation stream position.</param>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="file2Cache">The second file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        /// <param name="executionLevelActualParameters">The invocation stream positions being executed.</param>
        private void ResolveStub(int currentIndex, EmulatorInvoker file1Cache, EmulatorInvoker file2Cache, AddinDictionary executionEngineFrame, Dictionary<int, int> executionLevelActualParameters)
        {
            // Get the invocation stream position
            int expressionInvocationIndex = (int)file1Cache.PublishPciture();

            // Ensure the expression is not already being executed
            if (executionLevelActualParameters.ContainsKey(expressionInvocationIndex))
                return;

            // The position is marked as running before the nested run, so a call back to it from
            // within is ignored instead of recursing without end.
            executionLevelActualParameters[expressionInvocationIndex] = expressionInvocationIndex;
            
            // Execute the expression
            var code = this.tokenizer.DetachAspect(expressionInvocationIndex);
            // A missing subroutine is skipped; the guard entry is still removed afterwards.
            if (code != null)
                this.LoadMenu(code, currentIndex, file1Cache, file2Cache, executionEngineFrame, executionLevelActualParameters);

            // Removing the mark after the run allows the same subroutine to be called again later
            // in sequence.
            executionLevelActualParameters.Remove(expressionInvocationIndex);
        }

        /// <summary>
        /// Executes an indexed sub operation on the recorded values.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="file2Cache">The second file cache.</param>
        /// <param name="executionEngineFrame">The execution engine frame.</param>
        private void SaveVector(EmulatorInvoker file1Cache, EmulatorInvoker file2Cache, AddinDictionary executionEngineFrame)
        {
            // The operation number and one more value are popped before dispatch; an unknown
            // operation number does nothing further.
            int operation = (int)file1Cache.PublishPciture();
            file1Cache.PublishPciture();

            switch (operation)
            {
                case 0:
                    {
                        int first = (int)file1Cache.PublishPciture();
                        int second = (int)file1Cache.PublishPciture();
                        file1Cache.PublishPciture();

                        // Draw the recorded curves
                        if (this.currentMacroExecutionLevel == AspectSettings.DisposeTreeNode(1104084))
                        {
                            var startX = this.compile[AspectSettings.DisposeTreeNode(1104088)].DisposeTreeNode;
                            var startY = this.compile[AspectSettings.DisposeTreeNode(1104092)].UncheckView;
                            // The first point is relative to the first recorded entry, while the
                            // later points are used as recorded.
                            var x1 = startX + this.compile[AspectSettings.DisposeTreeNode(1104096)].DisposeTreeNode;
                            var y1 = startY + this.compile[AspectSettings.DisposeTreeNode(1104100)].UncheckView;
                            var x2 = this.compile[AspectSettings.DisposeTreeNode(1104104)].DisposeTreeNode;
                            var y2 = this.compile[AspectSettings.DisposeTreeNode(1104108)].UncheckView;
                            var x3 = this.compile[AspectSettings.DisposeTreeNode(1104112)].DisposeTreeNode;
                            var y3 = this.compile[AspectSettings.DisposeTreeNode(1104116)].UncheckView;
                            executionEngineFrame.NavigateDockingPane(x1, y1, x2, y2, x3, y3);

                            x1 = this.compile[AspectSettings.DisposeTreeNode(1104120)].DisposeTreeNode;
                            y1 = this.compile[AspectSettings.DisposeTreeNode(1104124)].UncheckView;
                            x2 = this.compile[AspectSettings.DisposeTreeNode(1104128)].DisposeTreeNode;
                            y2 = this.compile[AspectSettings.DisposeTreeNode(1104132)].UncheckView;
                            x3 = this.compile[AspectSettings.DisposeTreeNode(1104136)].DisposeTreeNode;
                            y3 = this.compile[AspectSettings.DisposeTreeNode(1104140)].UncheckView;
                            executionEngineFrame.NavigateDockingPane(x1, y1, x2, y2, x3, y3);
                        }

                        // Recording is switched off and the slot reset after operation 0, and the
                        // two popped values go to the second file for later transfer.
                        this.macroExecutionLevelFileStackLocked = AspectSettings.DisposeTreeNode(1104144) != 0;
                        this.currentMacroExecutionLevel = AspectSettings.DisposeTreeNode(1104148);
                        file2Cache.AllocateQueue(first);
                        file2Cache.AllocateQueue(second);
                    }
                    break;

                case 1:
                    // Operation 1 sets the recording flag and slot index to their starting values.
                    this.macroExecutionLevelFileStackLocked = AspectSettings.DisposeTreeNode(1104152) != 0;
                    this.currentMacroExecutionLevel = AspectSettings.DisposeTreeNode(1104156);
                    break;

                case 2:
                    // Operation 2 advances to the next recording slot.
                    this.currentMacroExecutionLevel += AspectSettings.DisposeTreeNode(1104160);
                    break;

                case 3:
                    file2Cache.AllocateQueue(AspectSettings.AllocateQueue(1104164));
                    break;
            }
        }

        /// <summary>
        /// Moves a value from the second file onto the first file.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        /// <param name="file2Cache">The second file cache.</param>
        private void PublishOutline(EmulatorInvoker file1Cache, EmulatorInvoker file2Cache)
        {
            // When the second file is empty a fixed value is pushed instead, so the first file
            // still gains one value.
            if (file2Cache.DetachView > AspectSettings.DisposeTreeNode(1104172))
            {
                var top = file2Cache.PublishPciture();
                file1Cache.AllocateQueue(top);
            }
            else
            {
                file1Cache.AllocateQueue(AspectSettings.AllocateQueue(1104176));
            }
        }

        /// <summary>
        /// Executes <c>Evaluate Boolean AND</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void CopyConfig(EmulatorInvoker file1Cache)
        {
            var top = file1Cache.PublishPciture();
            var secondTop = file1Cache.PublishPciture();

            // Both operands must equal the tested value for the first result; any other pair gives
            // the second result.
            if ((secondTop == AspectSettings.AllocateQueue(1104184) ? AspectSettings.DisposeTreeNode(1104204) : ((top == AspectSettings.AllocateQueue(1104192) ? 1 : 0) == AspectSettings.DisposeTreeNode(1104200) ? 1 : 0)) != 0)
            {
                file1Cache.AllocateQueue(AspectSettings.AllocateQueue(1104208));
            }
            else
            {
                file1Cache.AllocateQueue(AspectSettings.AllocateQueue(1104216));
            }
        }

        /// <summary>
        /// Executes <c>Evaluate Boolean OR</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void DisableDatabase(EmulatorInvoker file1Cache)
        {
            var top = file1Cache.PublishPciture();
            var secondTop = file1Cache.PublishPciture();

            // The first result is pushed if either operand differs from the tested value.
            if ((secondTop != AspectSettings.AllocateQueue(1104224) ? AspectSettings.DisposeTreeNode(1104244) : ((top == AspectSettings.AllocateQueue(1104232) ? 1 : 0) == AspectSettings.DisposeTreeNode(1104240) ? 1 : 0)) != 0)
            {
                file1Cache.AllocateQueue(AspectSettings.AllocateQueue(1104248));
            }
            else
            {
                file1Cache.AllocateQueue(AspectSettings.AllocateQueue(1104256));
            }
        }

        /// <summary>
        /// Executes <c>Evaluate Boolean NOT</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void EnableMemory(EmulatorInvoker file1Cache)
        {
            var top = file1Cache.PublishPciture();

            // Pushes one of two fixed values depending on whether the operand equals the tested
            // value.
            if ((top == AspectSettings.AllocateQueue(1104264) ? 1 : 0) == AspectSettings.DisposeTreeNode(1104272))
            {
                file1Cache.AllocateQueue(AspectSettings.AllocateQueue(1104276));
            }
            else
            {
                file1Cache.AllocateQueue(AspectSettings.AllocateQueue(1104284));
            }
        }

        /// <summary>
        /// Executes <c>Equal to</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void ListConfig(EmulatorInvoker file1Cache)
        {
            var top = file1Cache.PublishPciture();
            var secondTop = file1Cache.PublishPciture();

            // Exact double comparison; values that differ only by rounding count as unequal.
            if (secondTop == top)
            {
                file1Cache.AllocateQueue(AspectSettings.AllocateQueue(1104292));
            }
            else
            {
                file1Cache.AllocateQueue(AspectSettings.AllocateQueue(1104300));
            }
        }

        /// <summary>
        /// Pushes one of two values depending on a comparison of two others.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void AddEditor(EmulatorInvoker file1Cache)
        {
            var value1 = file1Cache.PublishPciture();
            var value2 = file1Cache.PublishPciture();
            var value3 = file1Cache.PublishPciture();
            var value4 = file1Cache.PublishPciture();

            // Compares the second popped value with the first; the third or fourth popped value is
            // pushed back accordingly.
            if ((!(value2 <= value1) ? 1 : 0) == AspectSettings.DisposeTreeNode(1104308))
            {
                file1Cache.AllocateQueue(value4);
            }
            else
            {
                file1Cache.AllocateQueue(value3);
            }
        }

        /// <summary>
        /// Executes <c>Store value with index</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void OrderAssembly(EmulatorInvoker file1Cache)
        {
            // Pop the index of the value from the first file
            var index = (int)file1Cache.PublishPciture();
            var value = file1Cache.PublishPciture();

            // Indices outside the value array are ignored, so both the index and value are
            // consumed without storing.
            if ((index < AspectSettings.DisposeTreeNode(1104312) ? AspectSettings.DisposeTreeNode(1104316) : (index < this.stackValues.Length ? 1 : 0)) != 0)
            {
                this.stackValues[index] = value;
            }
        }

        /// <summary>
        /// Executes <c>Load value with index</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void ResolveStore(EmulatorInvoker file1Cache)
        {
            // Pop the index of the value from the first file
            var index = (int)file1Cache.PublishPciture();

            // An out-of-range index pushes nothing, so the first file shrinks by one.
            if ((index < AspectSettings.DisposeTreeNode(1104320) ? AspectSettings.DisposeTreeNode(1104324) : (index < this.stackValues.Length ? 1 : 0)) != 0)
            {
                file1Cache.AllocateQueue(this.stackValues[index]);
            }
        }

        /// <summary>
        /// Executes <c>Absolute value</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void OpenPage(EmulatorInvoker file1Cache)
        {
            var top = file1Cache.PublishPciture();

            file1Cache.AllocateQueue(Math.Abs(top));
        }

        /// <summary>
        /// Executes <c>Infix plus</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void QuoteBitmap(EmulatorInvoker file1Cache)
        {
            var first = file1Cache.PublishPciture();
            var second = file1Cache.PublishPciture();
            
            file1Cache.AllocateQueue(second + first);
        }

        /// <summary>
        /// Executes <c>Infix minus</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void UncheckEditor(EmulatorInvoker file1Cache)
        {
            var first = file1Cache.PublishPciture();
            var second = file1Cache.PublishPciture();
            
            file1Cache.AllocateQueue(second - first);
        }

        /// <summary>
        /// Executes <c>Infix divide</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void FindForm(EmulatorInvoker file1Cache)
        {
            var first = file1Cache.PublishPciture();
            var second = file1Cache.PublishPciture();
            
            // Check the value
            if (first == AspectSettings.AllocateQueue(1104328))
            {
                file1Cache.AllocateQueue(AspectSettings.AllocateQueue(1104336));
            }
            else
            {
                // The value below the top is divided by the top value.
                file1Cache.AllocateQueue(second / first);
            }
        }

        /// <summary>
        /// Executes <c>Negation</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void UncheckQueue(EmulatorInvoker file1Cache)
        {
            // Pop the value off the first file, negate it, and push the result back onto the first file
            var value = file1Cache.PublishPciture();
            
            file1Cache.AllocateQueue(-value);
        }

        /// <summary>
        /// Executes <c>Random</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void DisposeActivity(EmulatorInvoker file1Cache)
        {
            // A new generator per call is seeded from the clock, so calls in quick succession can
            // produce the same value.
            Random random = new Random();
            // The result is narrowed to float; an exact match with the tested value is replaced so
            // that value is never pushed.
            double value = (float)random.NextDouble();
            if (value == AspectSettings.AllocateQueue(1104344))
                value = AspectSettings.AllocateQueue(1104352);

            file1Cache.AllocateQueue(value);
        }

        /// <summary>
        /// Executes <c>Infix multiply</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void AllocateDockingPane(EmulatorInvoker file1Cache)
        {
            // Pop the top value from the first file
            var top = file1Cache.PublishPciture();

            // Pop the second to top value from the first file
            var secondTop = file1Cache.PublishPciture();

            file1Cache.AllocateQueue(secondTop * top);
        }
        
        /// <summary>
        /// Executes <c>Square root</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void Show(EmulatorInvoker file1Cache)
        {
            // Pop the value off the first file
            var top = file1Cache.PublishPciture();
            
            // Ensure the value will not cause a negative square root value
            if (top < AspectSettings.AllocateQueue(1104360))
                top = AspectSettings.AllocateQueue(1104368);

            // Push the square root of the value back onto the first file
            file1Cache.AllocateQueue((float)Math.Sqrt(top));
        }

        /// <summary>
        /// Executes <c>Drop</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void ClosePage(EmulatorInvoker file1Cache)
        {
            file1Cache.PublishPciture();
        }

        /// <summary>
        /// Executes <c>Exchange</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void UpdateDirectory(EmulatorInvoker file1Cache)
        {
            // Pop the top value off the first file
            var top = file1Cache.PublishPciture();

            // Pop the second to top value off the first file
            var secondTop = file1Cache.PublishPciture();
            
            // Push the values back onto the first file in swapped order
            file1Cache.AllocateQueue(top);
            file1Cache.AllocateQueue(secondTop);
        }

        /// <summary>
        /// Executes <c>Index</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void LoadView(EmulatorInvoker file1Cache)
        {
            var index = (int)file1Cache.PublishPciture();
            // Negative indices, or ones at or beyond the value count, are replaced by a fixed
            // index so the read stays inside the first file.
            if ((index < AspectSettings.DisposeTreeNode(1104376) ? AspectSettings.DisposeTreeNode(1104384) : ((index < file1Cache.DetachView ? 1 : 0) == AspectSettings.DisposeTreeNode(1104380) ? 1 : 0)) != 0)
                index = AspectSettings.DisposeTreeNode(1104388);

            // Index 0 refers to the top value, because the position is counted back from the
            // current count.
            file1Cache.AllocateQueue(file1Cache[file1Cache.DetachView - index - AspectSettings.DisposeTreeNode(1104392)]);
        }

        /// <summary>
        /// Executes <c>Roll</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void QuoteForm(EmulatorInvoker file1Cache)
        {
            var top = (int)file1Cache.PublishPciture();
            var nextTop = (int)file1Cache.PublishPciture();

            // The roll happens only for a positive count; otherwise both operands are simply
            // consumed.
            if (nextTop > AspectSettings.DisposeTreeNode(1104396))
            {
                file1Cache.SplitProject(nextTop, top);
            }
        }

        /// <summary>
        /// Executes <c>Duplicate</c>.
        /// </summary>
        /// <param name="file1Cache">The first file cache.</param>
        private void DisposePage(EmulatorInvoker file1Cache)
        {
            file1Cache.AllocateQueue(file1Cache.GenerateOutline());
        }
    }
}
