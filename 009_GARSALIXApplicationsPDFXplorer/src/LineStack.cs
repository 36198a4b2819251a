/*
 * Decodes a byte sequence fetched for a document entry into numbers and operator codes, and turns
 * them into calls on a DialogInvoker that ResolveControl then wraps in a ContextEditor.
 * ResolveControl resets the shared interpreter state and hands the bytes to AddPage. AddPage walks
 * them, passing decoded numbers to the roots store and sending each operator byte to a private
 * handler that reads its values back out of roots. PrintNode and ToggleCommand fetch further byte
 * sequences from the StoreLoader and run AddPage on them recursively, using the same stores and
 * the objectDictionary guard. The fields hasAttributes, currentObjectPointer and stackBuffer carry
 * state between operators, so operators 3, 20 and 21 depend on earlier sub-operator 8 commands in
 * the same run.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    #region Structure Translation

    /// <summary>
    /// Interprets the encoded drawing instructions of a document entry.
    /// </summary>
    internal class LineStack
    {
        //---- Entries currently being processed, to avoid recursion
        Dictionary<int, int> objectDictionary;

        #region Fields

        // Nesting depth
        private int geometryListCount;

        /// <summary>
        /// The constructor allocates 1000 bytes here. AddPage has a parameter with the same name
        /// that shadows this field, so the decoder reads whichever array it is handed.
        /// </summary>
        private byte[] buffer;

        // Stored values
        private double[] attributeList;

        // document
        private StoreLoader document;

        // has attributes
        private bool hasAttributes;

        // Stack buffer
        private EditorAttribute[] stackBuffer;

        // Current entry in the stack buffer
        private int currentObjectPointer;

        #endregion

        #region Construction 

        /// <summary>
        /// Initializes stack control instance.
        /// </summary>
        internal LineStack(StoreLoader wrapper)
        {
            // The StoreLoader is kept for the whole life of the instance; ResolveControl,
            // PrintNode and UnregisterForm all fetch byte sequences through it.
            document = wrapper;
            // The sizes are fixed. attributeList has 100 slots, used by ReducePath and
            // UpdateTextFile, and stackBuffer has 50 slots. Writes past either end are skipped by
            // the bounds checks in the handlers rather than growing the arrays.
            buffer = new byte[1000];
            attributeList = new double[100];
            stackBuffer = new EditorAttribute[50];
            // A single dictionary is reused for every ResolveControl call and cleared at the start
            // of each, so guard entries from an earlier entry never block a later one.
            objectDictionary = new Dictionary<int, int>();
        }

        #endregion

        #region PDFExplorer utility method

        /// <summary>
        /// Builds the drawing context for the given entry.
        /// </summary>
        /// <param name="wrapperIndex"></param>
        /// <returns>ContextEditor instance</returns>
        internal ContextEditor ResolveControl(int wrapperIndex)
        {
            // A ContextEditor is returned in every case. When the index is negative or no bytes
            // are found, it simply has nothing added to FindCondition.
            ContextEditor outputObject = new ContextEditor();

            if (wrapperIndex < 0)
            {
                return outputObject;
            }

            // When this returns null, the state reset and the interpretation below are both
            // skipped.
            byte[] fileHandle = document.FindAssembly(wrapperIndex);

            if (fileHandle != null)
            {
                // These four resets put the shared interpreter state back to its starting point.
                // Without them, the nesting depth, the slot pointer and the recursion guard would
                // carry over from the previous entry. Pointer -1 means that no stackBuffer slot is
                // selected.
                objectDictionary.Clear();

                geometryListCount = 0;

                hasAttributes = true;

                currentObjectPointer = -1;

                // These settings are handed to the DialogInvoker, which collects every call the
                // operator handlers make while this entry is interpreted.
                OptionsList optionsList = new OptionsList();
                optionsList.AddPage = (byte)FileStream.ProcessOutline(1095079);
                optionsList.DisableVector = new double[4];

                DialogInvoker contextEditors = new DialogInvoker(optionsList);

                // roots holds the operand values decoded from the bytes. debug is a second store
                // that only OpenPartition fills and only SortOutline reads back.
                ProcessSite roots = new ProcessSite();

                ProcessSite debug = new ProcessSite();

                // Fetch operands and do processing
                AddPage(fileHandle, 0, roots, debug, contextEditors, objectDictionary);

                // The layout is built and applied only after the whole instruction sequence,
                // including any nested sequences, has been interpreted. Its first and fourth
                // values are divided by document.RegisterStub.
                TextFileLayout modality = new TextFileLayout(FileStream.AllocateMenu(1095091) / document.RegisterStub, FileStream.AllocateMenu(1095099),
                                                            FileStream.AllocateMenu(1095107), FileStream.AllocateMenu(1095115) / document.RegisterStub,
                                                            FileStream.AllocateMenu(1095123), FileStream.AllocateMenu(1095131));
                contextEditors.SortToolbar(modality);

                // The single DialogInvoker becomes the only entry this method adds to
                // FindCondition.
                outputObject.FindCondition.Add(contextEditors);
            }
            return outputObject;
        }

        #endregion

        #region Interpret BoxCodes

        //---- Decoding and processing instructions
        private void AddPage(byte[] buffer, int geometryListCount, ProcessSite roots, ProcessSite debug, DialogInvoker contextEditors, Dictionary<int, int> objectDictionary)
        {
            // isFirst is passed by reference into three handlers. A nested AddPage call starts
            // with its own fresh value.
            bool isFirst = true;
            int opcode = 0;
            double operand = 0.0;

            // The step of 1 is added on top of the extra advances made inside the branches, so
            // each operator decides how far past its own bytes the next read starts.
            for (int index = 0; index < buffer.Length; index++)
            {
                // Fetch opcode and operand (if exists)
                opcode = buffer[index];

                // Values 22 to 25 are turned into a number directly from the byte itself; for
                // example, 22 yields -42. No further byte is consumed.
                if (opcode >= 22 && opcode <= 25)
                {
                    // Single-byte operand
                    operand = opcode - 64;
                    // Decoded numbers go straight into roots. Operators later read them back out
                    // through ReplaceFunction, in the order the handler asks for them.
                    roots.AllocateMenu(operand);
                }

                else if (opcode >= 32 && opcode <= 57)
                {
                    // Two-byte positive operand
                    if (index + 1 < buffer.Length)
                    {
                        // The following byte is the low part of the value. The two bytes count as
                        // one operand, and the extra increment below keeps the loop from reading
                        // that byte as an opcode.
                        int nextOpcode = buffer[index + 1];
                        operand = (opcode - 96) * 256 + nextOpcode - 128;
                        roots.AllocateMenu(operand);

                        // Skip next byte
                        index++;
                    }
                    else
                    {
                        // If the second byte is missing, roots.AddPage is called and the whole
                        // sequence is abandoned, rather than only skipping this opcode.
                        roots.AddPage();
                        return;
                    }
                }

                else if (opcode >= 64 && opcode <= 89)
                {
                    // Two-byte negative operand
                    if (index + 1 < buffer.Length)
                    {
                        // This uses the same two-byte layout as the branch above, with a different
                        // formula that combines the first and second byte.
                        int nextOpcode = buffer[index + 1];
                        operand = -(opcode - 128) * 256 - nextOpcode - 64;
                        roots.AllocateMenu(operand);

                        // Skip next byte
                        index++;
                    }
                    else
                    {
                        // As above, a missing second byte calls roots.AddPage and ends
                        // interpretation of this sequence.
                        roots.AddPage();
                        return;
                    }
                }

                else
                {
                    // These hold the raw bytes that follow a multi-byte opcode. They are only
                    // assigned inside the branches that have checked enough bytes remain.
                    int int0, int1, int2, int3;
                    // Any byte value that is not listed here and falls outside the ranges above
                    // reaches default and is skipped without affecting roots. Examples include 1,
                    // 14 to 16, 18, 19, 26, 28, 31, 58 to 63 and 90 to 255, with 96 as the one
                    // exception.
                    switch (opcode)
                    {
                        default:
                            // Only 96 is handled inside default; every other unmatched value
                            // leaves the switch at once.
                            if (opcode != 96)
                            {
                                break;
                            }
                            // Four following bytes are needed. If any is missing, roots.AddPage is
                            // called, but unlike the two-byte branches, the loop keeps going with
                            // the next byte.
                            if (index + 4 < buffer.Length)
                            {
                                int0 = buffer[index + 1];
                                int1 = buffer[index + 2];
                                int2 = buffer[index + 3];
                                int3 = buffer[index + 4];
                                // The four bytes are combined most significant first; for example,
                                // the bytes 0, 0, 1, 2 give 258.
                                operand = (int0) * 16777216 + (int1) * 65536 + (int2) * 256 + int3;
                            }
                            else
                            {
                                roots.AddPage();
                                break;
                            }
                            roots.AllocateMenu(operand);
                            // Four extra steps plus the loop's own step move the read position
                            // past the 96 and its four operand bytes.
                            index += 4;
                            break;

						case 27:
							// Two following bytes are needed. A short sequence calls roots.AddPage
							// and continues the loop without consuming them.
							if (index + 2 < buffer.Length)
							{
								int0 = buffer[index + 1];
								int1 = buffer[index + 2];
								// The cast to short makes the two bytes a signed 16-bit value. For
								// example, 255 and 254 give 65534, which becomes -2.
								operand = (short)((int0) * 256 + int1);// Two-byte signed integer value
								roots.AllocateMenu(operand);
								index += 2;
							}
							else
							{
								roots.AddPage();
							}
							break;
                        case 0:
                            // Operators 0 and 17 go to the same handler.
                            DisableVector(roots);
                            break;

                        case 2:
                            DetachEmulator(roots);
                            break;

                        case 3:
                            // Operators 3, 20 and 21 either fill a stackBuffer slot or call
                            // contextEditors directly. Which one happens depends on hasAttributes
                            // and currentObjectPointer at that moment.
                            GenerateDialog(roots, contextEditors, ref isFirst);
                            break;

                        case 4:
                            SaveClient(roots, contextEditors);
                            break;

                        case 5:
                            EnableCommand(roots, contextEditors);
                            break;

                        case 6:
                            NavigateOptions(roots, contextEditors);
                            break;

                        case 7:
                            EditDockingPane(roots, contextEditors);
                            break;

                        case 8:
                            DisconnectBitmap(roots, contextEditors);
                            break;

                        case 9:
                            // The geometryListCount passed here is the parameter, not the field.
                            // It is only forwarded to the nested AddPage, while ToggleCommand
                            // tracks its depth in the field.
                            PrintNode(geometryListCount, roots, debug, contextEditors, objectDictionary);
                            break;

                        case 10:
                            DisableDisk();
                            break;

                        // Operator 11 takes the next byte as a second opcode that chooses the
                        // handler. If the next byte is missing, roots.AddPage is called instead.
                        case 11:
                            //Perform Multiple/Two-Byte Operations
                            if (index + 1 < buffer.Length)
                            {
                                // A second byte not listed below is consumed all the same, but
                                // nothing is done with it.
                                byte opcode1 = buffer[index + 1];
                                switch (opcode1)
                                {
                                    case 0:
                                        AttachControl(roots);
                                        break;
                                    case 1:
                                        FindStore(roots);
                                        break;
                                    case 5:
                                        ToggleCommand(roots, debug, contextEditors, objectDictionary);
                                        break;
                                    case 6:
                                        OrderClient(roots, contextEditors);
                                        break;
                                    case 7:
                                        CloneQueue(roots);
                                        break;
                                    case 8:
                                        OpenPartition(roots, debug, contextEditors);
                                        break;
                                    case 9:
                                        SortOutline(roots, debug);
                                        break;
                                    case 10:
                                        BuildLine(roots, contextEditors);
                                        break;
                                    default:
                                        break;
                                }
                                // Together with the loop's step, the read position moves three
                                // bytes on from the 11.
                                index += 2;
                            }
                            else
                            {
                                roots.AddPage();
                            }
                            break;

                        case 12:
                            LoadDrive(roots, contextEditors);
                            break;

                        case 13:
                            RebuildMethod(roots, contextEditors);
                            break;

                        case 17:
                            DisableVector(roots);
                            break;

                        case 20:
                            UpdateAction(roots, contextEditors, ref isFirst);
                            break;

                        case 21:
                            FormatConfig(roots, contextEditors, ref isFirst);
                            break;

                        case 29:
                            ListDatabase(roots, contextEditors);
                            break;

                        case 30:
                            AttachWindow(roots, contextEditors);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Two values are taken out of roots and left unused before roots.AddPage is called.
        /// </summary>
        private void DisableVector(ProcessSite roots)
        {
            double height = roots.ReplaceFunction();
            double length = roots.ReplaceFunction();
            roots.AddPage();
        }

        /// <summary>
        /// Six values are taken out of roots and dropped. Their variable names only record the
        /// order they are read in.
        /// </summary>
        private void FindStore(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
            double height = roots.ReplaceFunction();
            double right = roots.ReplaceFunction();
            double left = roots.ReplaceFunction();
            double x = roots.ReplaceFunction();
            double y = roots.ReplaceFunction();
            roots.AddPage();
        }

        /// <summary>
        /// This consumes two values. DisposeControl and ResolveToolbar also call it when roots
        /// holds more than six values.
        /// </summary>
        private void DetachEmulator(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
            double height = roots.ReplaceFunction();
            roots.AddPage();
        }

        /// <summary>
        /// This has the same shape as FindStore: six values are taken and dropped, then
        /// roots.AddPage is called.
        /// </summary>
        private void AttachControl(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
            double height = roots.ReplaceFunction();
            double right = roots.ReplaceFunction();
            double left = roots.ReplaceFunction();
            double x = roots.ReplaceFunction();
            double y = roots.ReplaceFunction();
            roots.AddPage();
        }

        /// <summary>
        /// The result is a constant unless the count passed in is above 500. In that case it is
        /// ((count - 500) / 50) + 1 using integer division; for example, 620 gives 120 / 50 = 2,
        /// plus 1, so 3.
        /// </summary>
        private int DisposeControl(ProcessSite roots, ref int geometryListCount, ref bool isFirst)
        {
            int save = FileStream.ProcessOutline(1095363);

            // When more than six values are held, two of them are consumed first through
            // DetachEmulator.
            if (roots.AllocateStub > 6)
            {
                DetachEmulator(roots);
            }

            if (geometryListCount > 500)
            {
                save = ((geometryListCount - 500) / 50) + 1;
            }

            roots.AddPage();

            return save;
        }

        /// <summary>
        /// This follows exactly the same steps as DisposeControl, with a different starting
        /// constant for the result.
        /// </summary>
        private int ResolveToolbar(ProcessSite roots, ref int geometryListCount, ref bool isFirst)
        {
            int save = FileStream.ProcessOutline(1095387);

            if (roots.AllocateStub > 6)
            {
                DetachEmulator(roots);
            }

            if (geometryListCount > 500)
            {
                save = ((geometryListCount - 500) / 50) + 1;
            }

            roots.AddPage();

            return save;
        }

        /// <summary>
        /// Despite its name, the DialogInvoker parameter is not called here; only two values are
        /// consumed from roots.
        /// </summary>
        private void BuildLine(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = roots.ReplaceFunction();
            double length = roots.ReplaceFunction();
            roots.AddPage();
        }

        /// <summary>
        /// Of the two values read, only the second one reaches UpdateAction, paired with a
        /// constant.
        /// </summary>
        private void LoadDrive(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = roots.ReplaceFunction();
            double length = roots.ReplaceFunction();
            geometryListCount.UpdateAction(length, FileStream.AllocateMenu(1095411));
            roots.AddPage();
        }

        /// <summary>
        /// Four values are read, but only the third and fourth reach UpdateAction, in that order.
        /// </summary>
        private void OrderClient(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = roots.ReplaceFunction();
            double length = roots.ReplaceFunction();
            double y = roots.ReplaceFunction();
            double x = roots.ReplaceFunction();
            geometryListCount.UpdateAction(y, x);
            roots.AddPage();
        }

        /// <summary>
        /// The second value read goes into ProcessOutline and the first into DetachSolution. Either
        /// way, the same pair in the same order goes to GenerateDialog.
        /// </summary>
        private void UpdateAction(ProcessSite roots, DialogInvoker geometryListCount, ref bool isFirst)
        {
            double height = roots.ReplaceFunction();
            double length = roots.ReplaceFunction();

            // A slot is written only while hasAttributes is set and OpenPartition has moved the
            // pointer to a valid slot. Otherwise the values go straight to the DialogInvoker. A
            // write replaces whatever EditorAttribute the slot held before.
            if (hasAttributes && (currentObjectPointer >= 0) && (currentObjectPointer < stackBuffer.Length))
            {
                stackBuffer[currentObjectPointer] = new EditorAttribute();
                stackBuffer[currentObjectPointer].ProcessOutline = length;
                stackBuffer[currentObjectPointer].DetachSolution = height;
            }
            else
            {
                geometryListCount.GenerateDialog(length, height);
            }

            roots.AddPage();
        }

        /// <summary>
        /// This takes one value and fills the second field of the pair with a constant. The single
        /// value is narrowed to float before it is stored in a slot.
        /// </summary>
        private void FormatConfig(ProcessSite roots, DialogInvoker geometryListCount, ref bool isFirst)
        {
            double height = roots.ReplaceFunction();
            if (hasAttributes && (currentObjectPointer >= 0) && (currentObjectPointer < stackBuffer.Length))
            {
                stackBuffer[currentObjectPointer] = new EditorAttribute();
                stackBuffer[currentObjectPointer].ProcessOutline = (float)height;
                stackBuffer[currentObjectPointer].DetachSolution = FileStream.AllocateMenu(1095443);
            }
            else
            {
                geometryListCount.GenerateDialog(height, FileStream.AllocateMenu(1095451));
            }

            roots.AddPage();
        }

        /// <summary>
        /// This is the mirror of FormatConfig: the single value becomes the second field, and the
        /// first field is a constant.
        /// </summary>
        private void GenerateDialog(ProcessSite roots, DialogInvoker geometryListCount, ref bool isFirst)
        {
            double height = roots.ReplaceFunction();
            if (hasAttributes && (currentObjectPointer >= 0) && (currentObjectPointer < stackBuffer.Length))
            {
                stackBuffer[currentObjectPointer] = new EditorAttribute();
                stackBuffer[currentObjectPointer].ProcessOutline = FileStream.AllocateMenu(1095471);
                stackBuffer[currentObjectPointer].DetachSolution = height;
            }
            else
            {
                geometryListCount.GenerateDialog(FileStream.AllocateMenu(1095479), height);
            }

            roots.AddPage();
        }

        /// <summary>
        /// The second value read is passed first, so the two values reach EnableCommand in the
        /// opposite order from how they were read.
        /// </summary>
        private void SaveClient(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = roots.ReplaceFunction();
            double length = roots.ReplaceFunction();
            geometryListCount.EnableCommand(length, height);

            roots.AddPage();
        }

        private void EnableCommand(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = roots.ReplaceFunction();
            geometryListCount.EnableCommand(height, FileStream.AllocateMenu(1095487));

            roots.AddPage();
        }

        /// <summary>
        /// This takes one value and passes it as the second argument, with a constant as the first.
        /// </summary>
        private void NavigateOptions(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = roots.ReplaceFunction();
            geometryListCount.EnableCommand(FileStream.AllocateMenu(1095495), height);
        }

        /// <summary>
        /// Six values are read and passed in reverse order, so the last value read becomes the
        /// first argument.
        /// </summary>
        private void EditDockingPane(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = roots.ReplaceFunction();
            double length = roots.ReplaceFunction();
            double y = roots.ReplaceFunction();
            double x = roots.ReplaceFunction();
            double right = roots.ReplaceFunction();
            double left = roots.ReplaceFunction();
            geometryListCount.EditDockingPane(left, right, x, y, length, height);

            roots.AddPage();
        }

        /// <summary>
        /// Six values at a time go to EditDockingPane while at least six remain, then a final pair
        /// goes to EnableCommand. The loop only ends if ResolveControl lowers AllocateStub.
        /// </summary>
        private void ClearPage(ProcessSite roots, DialogInvoker geometryListCount)
        {
            while (roots.AllocateStub >= 6)
            {
                double x = roots.ResolveControl();
                double y = roots.ResolveControl();
                double right = roots.ResolveControl();
                double left = roots.ResolveControl();
                double deltaY = roots.ResolveControl();
                double deltaX = roots.ResolveControl();
                geometryListCount.EditDockingPane(x, y, right, left, deltaY, deltaX);
            }
            double height = roots.ResolveControl();
            double length = roots.ResolveControl();
            geometryListCount.EnableCommand(height, length);
            roots.AddPage();
        }

        /// <summary>
        /// This works like ClearPage with the roles swapped: pairs are sent while at least four
        /// values remain, and a final group of six follows.
        /// </summary>
        private void SortToolbar(ProcessSite roots, DialogInvoker geometryListCount)
        {
            while (roots.AllocateStub >= 4)
            {
                double dx = roots.ResolveControl();
                double dy = roots.ResolveControl();
                geometryListCount.EnableCommand(dx, dy);
            }
            double height = roots.ResolveControl();
            double length = roots.ResolveControl();
            double y = roots.ResolveControl();
            double x = roots.ResolveControl();
            double right = roots.ResolveControl();
            double left = roots.ResolveControl();
            geometryListCount.EditDockingPane(height, length, y, x, right, left);

            roots.AddPage();
        }

        /// <summary>
        /// When the count is a multiple of three, the first value replaces the constant for the
        /// first group only. After each pass, height is reset to another constant. Each pass reads
        /// four values while at least 18 are held.
        /// </summary>
        private void CheckMenuItem(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = FileStream.AllocateMenu(1095519);
            if (roots.AllocateStub % 3 == 0)
            {
                height = roots.ResolveControl();
            }
            while (roots.AllocateStub >= 18)
            {
                double length = roots.ResolveControl();
                double y = roots.ResolveControl();
                double x = roots.ResolveControl();
                double right = roots.ResolveControl();
                geometryListCount.EditDockingPane(height, length, y, x, FileStream.AllocateMenu(1095535), right);
                height = FileStream.AllocateMenu(1095543);
            }

            roots.AddPage();
        }

        /// <summary>
        /// This has the same shape as CheckMenuItem, but it tests for an even count, and the
        /// leading value lands in the second argument instead of the first.
        /// </summary>
        private void QuoteServer(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = FileStream.AllocateMenu(1095559);
            if (roots.AllocateStub % 2 == 0)
            {
                height = roots.ResolveControl();
            }
            while (roots.AllocateStub >= 18)
            {
                double length = roots.ResolveControl();
                double y = roots.ResolveControl();
                double x = roots.ResolveControl();
                double right = roots.ResolveControl();
                geometryListCount.EditDockingPane(length, height, y, x, right, FileStream.AllocateMenu(1095575));
                height = FileStream.AllocateMenu(1095583);
            }

            roots.AddPage();
        }

        /// <summary>
        /// Four values are read, and the last three reach EditDockingPane in reverse order between
        /// two constants. The first value read is passed fifth.
        /// </summary>
        private void ListDatabase(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = roots.ReplaceFunction();
            double length = roots.ReplaceFunction();
            double y = roots.ReplaceFunction();
            double x = roots.ReplaceFunction();
            geometryListCount.EditDockingPane(FileStream.AllocateMenu(1095599), x, y, length, height, FileStream.AllocateMenu(1095607));

            roots.AddPage();
        }

        /// <summary>
        /// Four values are read and placed in the first, third, fourth and sixth positions, with
        /// constants filling the second and fifth.
        /// </summary>
        private void AttachWindow(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = roots.ReplaceFunction();
            double length = roots.ReplaceFunction();
            double y = roots.ReplaceFunction();
            double x = roots.ReplaceFunction();
            geometryListCount.EditDockingPane(x, FileStream.AllocateMenu(1095615), y, length, FileStream.AllocateMenu(1095623), height);

            roots.AddPage();
        }

        /// <summary>
        /// Twelve values are read as two consecutive groups of six, each passed in the order it was
        /// read.
        /// </summary>
        private void ReplaceWindow(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = roots.ResolveControl();
            double length = roots.ResolveControl();
            double y = roots.ResolveControl();
            double x = roots.ResolveControl();
            double right = roots.ResolveControl();
            double left = roots.ResolveControl();
            geometryListCount.EditDockingPane(height, length, y, x, right, left);

            height = roots.ResolveControl();
            length = roots.ResolveControl();
            y = roots.ResolveControl();
            x = roots.ResolveControl();
            right = roots.ResolveControl();
            left = roots.ResolveControl();
            geometryListCount.EditDockingPane(height, length, y, x, right, left);

            roots.AddPage();
        }

        /// <summary>
        /// Seven values are read and spread over two EditDockingPane calls. Constants take the
        /// remaining five positions.
        /// </summary>
        private void InsertGroup(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = roots.ResolveControl();
            double length = roots.ResolveControl();
            double y = roots.ResolveControl();
            double x = roots.ResolveControl();
            double right = roots.ResolveControl();
            double left = roots.ResolveControl();
            double y3 = roots.ResolveControl();
            geometryListCount.EditDockingPane(height, FileStream.AllocateMenu(1095631), length, y, x, FileStream.AllocateMenu(1095639));
            geometryListCount.EditDockingPane(right, FileStream.AllocateMenu(1095647), left, FileStream.AllocateMenu(1095655), y3, FileStream.AllocateMenu(1095663));

            roots.AddPage();
        }

        /// <summary>
        /// Ten values are read. The 1st, 3rd, 5th, 7th and 9th are summed into deltaX1, and the
        /// others into deltaY1. The eleventh replaces sx if deltaX1 has the larger magnitude, and
        /// sy otherwise. For example, sums of 10 and 3 set sx.
        /// </summary>
        private void IncreaseStub(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = roots.ResolveControl();
            double length = roots.ResolveControl();
            double y = roots.ResolveControl();
            double x = roots.ResolveControl();
            double right = roots.ResolveControl();
            double left = roots.ResolveControl();
            double y2 = roots.ResolveControl();
            double x2 = roots.ResolveControl();
            double y3 = roots.ResolveControl();
            double x3 = roots.ResolveControl();

            double deltaX1 = height + y + right + y2 + y3;
            double deltaY1 = length + x + left + x2 + x3;

            double dy = roots.ResolveControl();

            double sx = FileStream.AllocateMenu(1095671);
            double sy = FileStream.AllocateMenu(1095679);

            if (Math.Abs(deltaX1) > Math.Abs(deltaY1))
            {
                sx = dy;
            }
            else
            {
                sy = dy;
            }

            geometryListCount.EditDockingPane(height, length, y, x, right, left);
            geometryListCount.EditDockingPane(y2, x2, y3, x3, sx, sy);

            roots.AddPage();
        }

        /// <summary>
        /// Nine values are read and passed to two calls, in the order read, with constants in the
        /// sixth slot of the first call and in the second and sixth slots of the second.
        /// </summary>
        private void RegisterSymbol(ProcessSite roots, DialogInvoker geometryListCount)
        {
            double height = roots.ResolveControl();
            double length = roots.ResolveControl();
            double y = roots.ResolveControl();
            double x = roots.ResolveControl();
            double right = roots.ResolveControl();
            double left = roots.ResolveControl();
            double y2 = roots.ResolveControl();
            double x2 = roots.ResolveControl();
            double y3 = roots.ResolveControl();
            geometryListCount.EditDockingPane(height, length, y, x, right, FileStream.AllocateMenu(1095687));
            geometryListCount.EditDockingPane(left, FileStream.AllocateMenu(1095695), y2, x2, y3, FileStream.AllocateMenu(1095703));

            roots.AddPage();
        }

        /// <summary>
        /// Operators 8 and 13 both just call LoadDrive on the DialogInvoker and leave roots
        /// untouched.
        /// </summary>
        private void DisconnectBitmap(ProcessSite roots, DialogInvoker geometryListCount)
        {
            geometryListCount.LoadDrive();
        }

        private void RebuildMethod(ProcessSite roots, DialogInvoker geometryListCount)
        {
            geometryListCount.LoadDrive();
        }

        /// <summary>
        /// The depth check uses the field, so it counts nesting across recursive AddPage calls.
        /// When the depth reaches the limit, the method returns before any values are read.
        /// </summary>
        private void ToggleCommand(ProcessSite roots, ProcessSite debug, DialogInvoker geometryListCount, Dictionary<int, int> objectDictionary)
        {
            // Nesting depth
            this.geometryListCount += 1;

            if (this.geometryListCount >= FileStream.ProcessOutline(1095715))
            {
                return;
            }

            byte[] toolbar;
            byte[] isFirst;
            double length;
            double height;

            // This supplies two byte sequences, plus two values for FormatConfig. Both sequences
            // must be found for anything to run.
            UnregisterForm(roots, out toolbar, out isFirst, out length, out height);

            if (toolbar != null && isFirst != null)
            {
                // The order matters: the isFirst sequence runs first, then FormatConfig receives
                // the two values, and only then does the toolbar sequence run, sharing the same
                // stores.
                AddPage(isFirst, 0, roots, debug, geometryListCount, objectDictionary);
                geometryListCount.FormatConfig(length, height);
                AddPage(toolbar, 0, roots, debug, geometryListCount, objectDictionary);
            }

            this.geometryListCount -= 1;
        }

        /// <summary>
        /// Extra values above four are drawn off and discarded. The remaining four are read as
        /// width, height, the index for isFirst and the index for toolbar. With exactly four values
        /// held, the test fails and both arrays stay null.
        /// </summary>
        private void UnregisterForm(ProcessSite roots, out byte[] toolbar, out byte[] isFirst, out double width, out double height)
        {
            int toolbarIndex = 0;
            int isFirstIndex = 0;

            width = height = FileStream.AllocateMenu(1095747);
            toolbar = isFirst = null;

            if (roots.AllocateStub > 4)
            {
                // This relies on ResolveControl lowering AllocateStub. For example, six held
                // values mean two are drawn off before the four used below.
                while (roots.AllocateStub > 4)
                {
                    // Discard this value
                    double y = roots.ResolveControl();
                }
                width = roots.ResolveControl();
                height = roots.ResolveControl();
                isFirstIndex = (int)roots.ResolveControl();
                toolbarIndex = (int)roots.ResolveControl();
                isFirst = document.ShowPartition(isFirstIndex);
                toolbar = document.ShowPartition(toolbarIndex);
            }
        }

        private void DisableDisk()
        {
        }

        /// <summary>
        /// Each number is recorded before its sequence runs, so a sequence that reaches itself
        /// again, directly or through others, is skipped instead of recursing without end. For
        /// example, if 5 includes 7 and 7 includes 5, the inner 5 is skipped.
        /// </summary>
        private void PrintNode(int geometryListCount, ProcessSite roots, ProcessSite debug, DialogInvoker contextEditors, Dictionary<int, int> objectDictionaryIn)
        {
            int objectNumber = (int)roots.ReplaceFunction();

            if (objectDictionaryIn.ContainsKey(objectNumber))
            {
                return;
            }

            objectDictionaryIn[objectNumber] = objectNumber;
            // A number with no byte sequence is still recorded and then removed again, with
            // nothing interpreted.
            byte[] outlineTermination = document.GenerateOutline(objectNumber);

            if (outlineTermination != null)
            {
                AddPage(outlineTermination, geometryListCount, roots, debug, contextEditors, objectDictionaryIn);
            }

            // Removing the number afterwards lets the same sequence be used again later in the
            // same entry, as long as it is not nested inside itself.
            bool removed = objectDictionaryIn.Remove(objectNumber);
        }

        /// <summary>
        /// The first value chooses the command and the second is read and discarded. Commands 0 and
        /// 1 reset the slot pointer, 2 advances it, and 3 puts a constant into debug. Any other
        /// command only consumes the two values.
        /// </summary>
        private void OpenPartition(ProcessSite roots, ProcessSite debug, DialogInvoker contextEditors)
        {
            int command = (int)roots.ReplaceFunction();

            roots.ReplaceFunction();

            switch (command)
            {
                case 0:
                    // Command 0 reads three more values. The first two of them end up in debug,
                    // where SortOutline can later move them back into roots.
                    int mcidIndex = (int)roots.ReplaceFunction();

                    int pidIndex = (int)roots.ReplaceFunction();

                    double color = roots.ReplaceFunction();

                    // The stored slots are replayed only when the pointer equals a set value and
                    // every slot up to it holds an entry. The first group's leading pair adds two
                    // slots together.
                    if (currentObjectPointer == FileStream.ProcessOutline(1095771) && SlotsFilled())
                    {
                        double pointY = stackBuffer[FileStream.ProcessOutline(1095775)].ProcessOutline;
                        double pointX = stackBuffer[FileStream.ProcessOutline(1095779)].DetachSolution;

                        double deltaY = pointY + stackBuffer[FileStream.ProcessOutline(1095783)].ProcessOutline;
                        double deltaX = pointX + stackBuffer[FileStream.ProcessOutline(1095787)].DetachSolution;

                        double right = stackBuffer[FileStream.ProcessOutline(1095791)].ProcessOutline;
                        double left = stackBuffer[FileStream.ProcessOutline(1095795)].DetachSolution;

                        double offsetY2 = stackBuffer[FileStream.ProcessOutline(1095799)].ProcessOutline;
                        double offsetX2 = stackBuffer[FileStream.ProcessOutline(1095803)].DetachSolution;

                        contextEditors.EditDockingPane(deltaY, deltaX, right, left, offsetY2, offsetX2);

                        deltaY = stackBuffer[FileStream.ProcessOutline(1095807)].ProcessOutline;
                        deltaX = stackBuffer[FileStream.ProcessOutline(1095811)].DetachSolution;

                        right = stackBuffer[FileStream.ProcessOutline(1095815)].ProcessOutline;
                        left = stackBuffer[FileStream.ProcessOutline(1095819)].DetachSolution;

                        offsetY2 = stackBuffer[FileStream.ProcessOutline(1095823)].ProcessOutline;
                        offsetX2 = stackBuffer[FileStream.ProcessOutline(1095827)].DetachSolution;

                        contextEditors.EditDockingPane(deltaY, deltaX, right, left, offsetY2, offsetX2);
                    }

                    // After command 0, slot collection is armed again with no slot selected.
                    // Operators 3, 20 and 21 therefore call contextEditors directly until command
                    // 2 advances the pointer.
                    hasAttributes = true;
                    currentObjectPointer = -1;

                    debug.AllocateMenu(mcidIndex);
                    debug.AllocateMenu(pidIndex);
                    break;
                case 1:
                    // With hasAttributes cleared, operators 3, 20 and 21 always call
                    // contextEditors directly, until command 0 sets it again.
                    hasAttributes = false;
                    currentObjectPointer = -1;
                    break;
                case 2:
                    // Each command 2 selects the next slot. Once the pointer passes 49, writes are
                    // skipped by the range check in the handlers.
                    currentObjectPointer = currentObjectPointer + 1;
                    break;
                case 3:
                    debug.AllocateMenu(FileStream.AllocateMenu(1095851));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This checks slots 0 through currentObjectPointer, capped at the array length. With the
        /// pointer at -1 the loop does not run, and the result is true.
        /// </summary>
        private bool SlotsFilled()
        {
            for (int slot = 0; slot <= currentObjectPointer && slot < stackBuffer.Length; slot++)
            {
                if (stackBuffer[slot] == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// This moves one value from debug into roots. If debug is empty, a constant is used
        /// instead, so roots always gains exactly one value.
        /// </summary>
        private void SortOutline(ProcessSite roots, ProcessSite debug)
        {
            if (debug.AllocateStub > 0)
            {
                double lastOperand = debug.ReplaceFunction();
                roots.AllocateMenu(lastOperand);
            }
            else
            {
                roots.AllocateMenu(FileStream.AllocateMenu(1095863));
            }
        }

        /// <summary>
        /// A value is put into roots whichever way the test goes. The first branch is taken only
        /// when both values differ from their constants.
        /// </summary>
        private void BatchBuild(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
            double height = roots.ReplaceFunction();

            if ((height != FileStream.AllocateMenu(1095871)) && (length != FileStream.AllocateMenu(1095879)))
            {
                roots.AllocateMenu(FileStream.AllocateMenu(1095895));
            }
            else
            {
                roots.AllocateMenu(FileStream.AllocateMenu(1095903));
            }
        }


        /// <summary>
        /// Unlike BatchBuild, the first branch is taken when either value differs from its
        /// constant.
        /// </summary>
        private void DisposeOptions(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
            double height = roots.ReplaceFunction();

            if ((height != FileStream.AllocateMenu(1095911)) || (length != FileStream.AllocateMenu(1095919)))
            {
                roots.AllocateMenu(FileStream.AllocateMenu(1095935));
            }
            else
            {
                roots.AllocateMenu(FileStream.AllocateMenu(1095943));
            }
        }

        /// <summary>
        /// One value is read and compared with a constant, and one of two constants goes back into
        /// roots.
        /// </summary>
        private void RemoveReference(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();

            if (length != FileStream.AllocateMenu(1095951))
            {
                roots.AllocateMenu(FileStream.AllocateMenu(1095963));
            }
            else
            {
                roots.AllocateMenu(FileStream.AllocateMenu(1095971));
            }
        }

        /// <summary>
        /// The two values read are compared for exact equality, and one of two constants is put
        /// back.
        /// </summary>
        private void UnregisterLine(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
            double height = roots.ReplaceFunction();

            if (height == length)
            {
                roots.AllocateMenu(FileStream.AllocateMenu(1095979));
            }
            else
            {
                roots.AllocateMenu(FileStream.AllocateMenu(1095987));
            }
        }

        /// <summary>
        /// Four values are read. The fourth goes back if the second is at most the first; otherwise
        /// the third goes back.
        /// </summary>
        private void ReplaceGroup(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
            double height = roots.ReplaceFunction();
            double width = roots.ReplaceFunction();
            double width2 = roots.ReplaceFunction();

            if (height <= length)
            {
                roots.AllocateMenu(width2);
            }
            else
            {
                roots.AllocateMenu(width);
            }
        }

        /// <summary>
        /// The first value read is the slot index and the second is the value stored there. An
        /// index outside 0 to 99 consumes both values and stores nothing.
        /// </summary>
        private void ReducePath(ProcessSite roots)
        {
            int index = (int)roots.ReplaceFunction();
            double length = roots.ReplaceFunction();
            if ((index >= 0) && (index < attributeList.Length))
            {
                attributeList[index] = length;
            }
        }

        /// <summary>
        /// This reads back a value stored by ReducePath. An out-of-range index puts nothing into
        /// roots.
        /// </summary>
        private void UpdateTextFile(ProcessSite roots)
        {
            int index = (int)roots.ReplaceFunction();
            if ((index >= 0) && (index < attributeList.Length))
            {
                roots.AllocateMenu(attributeList[index]);
            }
        }

        private void ResolveGroup(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
            roots.AllocateMenu(Math.Abs(length));
        }

        /// <summary>
        /// The second value read is added to the first and the sum goes back into roots.
        /// </summary>
        private void RemoveTreeNode(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
            double height2 = roots.ReplaceFunction();
            roots.AllocateMenu(height2 + length);
        }

        /// <summary>
        /// The first value read is subtracted from the second; for example, reading 3 and then 10
        /// puts 7 back.
        /// </summary>
        private void EditProcess(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
            double height2 = roots.ReplaceFunction();
            roots.AllocateMenu(height2 - length);
        }

        /// <summary>
        /// The first value read is the divisor. It is compared with a constant first, and on a
        /// match a constant is put back instead of the quotient.
        /// </summary>
        private void CloneQueue(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
            double height2 = roots.ReplaceFunction();
            if (length == FileStream.AllocateMenu(1096015))
            {
                roots.AllocateMenu(FileStream.AllocateMenu(1096023));
            }
            else
            {
                roots.AllocateMenu(height2 / length);
            }
        }

        private void GeneratePlugin(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
            roots.AllocateMenu(-length);
        }

        /// <summary>
        /// A new Random is created on every call. Its result is narrowed to float, and a value
        /// equal to the constant is replaced by 1.
        /// </summary>
        private void InsertFile(ProcessSite roots)
        {
            Random rnd = new Random();
            double n = (float)rnd.NextDouble();
            if (n == FileStream.AllocateMenu(1096031))
            {
                n = 1F;
            }
            roots.AllocateMenu(n);
        }

        private void DisableQueue(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
            double height2 = roots.ReplaceFunction();
            roots.AllocateMenu(height2 * length);
        }

        /// <summary>
        /// Values below the constant are set to 0 before the square root is taken. The root is
        /// narrowed to float before it goes into roots.
        /// </summary>
        private void LoadGroup(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
            if (length < FileStream.AllocateMenu(1096047))
            {
                length = 0F;
            }
            roots.AllocateMenu((float)Math.Sqrt(length));
        }

        /// <summary>
        /// One value is taken out of roots and dropped.
        /// </summary>
        private void IncreaseControl(ProcessSite roots)
        {
            double length = roots.ReplaceFunction();
        }

        /// <summary>
        /// Two values are read, then put back in the order they were read.
        /// </summary>
        private void SelectStore(ProcessSite roots)
        {
            double length, height;
            length = roots.ReplaceFunction();
            height = roots.ReplaceFunction();
            roots.AllocateMenu(length);
            roots.AllocateMenu(height);
        }

        /// <summary>
        /// The index counts back from the newest value. For example, with five values, index 0
        /// copies roots[4] and index 1 copies roots[3]. An out-of-range index is treated as 0.
        /// AllocateStub is read after the index itself has been taken out.
        /// </summary>
        private void ReplaceDevice(ProcessSite roots)
        {
            int entryIndex = (int)roots.ReplaceFunction();

            if ((entryIndex < 0) || (entryIndex >= roots.AllocateStub))
            {
                entryIndex = 0;
            }

            roots.AllocateMenu(roots[roots.AllocateStub - entryIndex - 1]);
        }

        /// <summary>
        /// The first value read is passed as the value and the second as its position. Positions of
        /// 0 or below consume both values without calling FindStore.
        /// </summary>
        private void SaveToolbox(ProcessSite roots)
        {
            int value = (int)roots.ReplaceFunction();
            int valueIndex = (int)roots.ReplaceFunction();

            if (valueIndex > 0)
            {
                roots.FindStore(valueIndex, value);
            }
        }

        private void JoinDialog(ProcessSite roots)
        {
            // The result of GenerateLine is put back into roots as a single new value.
            roots.AllocateMenu(roots.GenerateLine());
        }
        #endregion
    }
    #endregion
}
