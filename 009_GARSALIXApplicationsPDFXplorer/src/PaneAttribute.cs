using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Holds the interpreter's per-run state in fields. DeployEditor resets those fields first, so
    /// one instance can handle several DeployEditor calls in sequence, but calls from several
    /// threads on one instance would share and overwrite them.
    /// </summary>
    internal class PaneAttribute
    {
        // Registry/keys
        private Dictionary<int, int> keywordsID;

        // Queue management
        private int windowAvailable;
        private byte[] firstCategory;
        /// <summary>
        /// Set once by the constructor. It is the source of every byte buffer run here, through
        /// AttachDirectory, CheckAction and DisconnectPciture, and of the ReduceDrive divisor used
        /// for the final transform.
        /// </summary>
        private OptionsEventArgs lastHandler;
        /// <summary>
        /// Storage array that NavigateTextFile reads and JoinEmulator writes by index. Both check
        /// the index against its Length, so the size set in the constructor is the number of usable
        /// slots.
        /// </summary>
        private double[] previousLock;

        // URI / URL handling
        private bool uriSet;
        /// <summary>
        /// Recorded points, each with a SearchFile and a RebuildToolbar value. Slots are written at
        /// index urlLength and read back at fixed indices by ToggleMenu.
        /// </summary>
        private PartitionCollection[] urlCollection;
        /// <summary>
        /// Slot index for the next recorded point. The recording handlers do not advance it.
        /// ToggleMenu's flag 2 adds to it, and ToggleMenu and DeployEditor reset it.
        /// </summary>
        private int urlLength;

        // Constructor: initialize queue/registers
        internal PaneAttribute(OptionsEventArgs options)
        {
            lastHandler = options;

            // All three sizes come from QueueHelper. The previousLock length limits the indexed
            // stores and reads, and the urlCollection length limits which slots urlLength may
            // address.
            firstCategory = new byte[QueueHelper.SearchFile(1093283)];
            previousLock = new double[QueueHelper.SearchFile(1093287)];
            urlCollection = new PartitionCollection[QueueHelper.SearchFile(1093291)];
            keywordsID = new Dictionary<int, int>();
        }

        /// <summary>
        /// Runs the buffer for one id and wraps the PathBuilder's output. An empty GroupManager
        /// comes back when the id test at the top matches or when AttachDirectory yields null.
        /// Otherwise the caller's PathBuilder receives SortEmulator, every drawing call of the run
        /// and then GenerateView, before ExitDevice is read into the result.
        /// </summary>
        internal GroupManager DeployEditor(int keywordsID, PathBuilder windowAvailable)
        {
            GroupManager documentItem = new GroupManager();

            // The comparison of the id with a QueueHelper bound is turned into 1 or 0 and matched
            // against another QueueHelper value. A match ends the call with the empty result
            // before any buffer is fetched.
            if ((keywordsID < QueueHelper.SearchFile(1092263) ? 1 : 0) == QueueHelper.SearchFile(1092267))
            {
                return documentItem;
            }

            byte[] buffer = this.lastHandler.AttachDirectory(keywordsID);

            // A null buffer leaves every field untouched and returns the empty GroupManager.
            if (buffer != null)
            {
                // Resetting here, before LoadOutline, matters. Otherwise the guard dictionary, the
                // depth counter and the recording state would carry over from an earlier run on
                // this instance and could change which nested calls and recordings happen.
                this.keywordsID.Clear();

                this.windowAvailable = QueueHelper.SearchFile(1092271);
                this.uriSet = QueueHelper.SearchFile(1092275) != 0;
                this.urlLength = QueueHelper.SearchFile(1092279);
                // The PathBuilder is prepared with SortEmulator before any drawing call reaches
                // it.
                windowAvailable.SortEmulator();

                // menuController is the operand stack that every handler works on. menuView is a
                // second stack that only ToggleMenu and LoadConnection read or write, so values
                // pass between those two through it.
                MenuStream menuController = new MenuStream();
                MenuStream menuView = new MenuStream();

                // Runs the whole buffer against the two stacks, the caller's PathBuilder and the
                // cleared guard dictionary. Every drawing call happens inside this call, before
                // the transform below is built.
                this.LoadOutline(buffer, QueueHelper.SearchFile(1092283), menuController, menuView, windowAvailable, this.keywordsID);

                // Only the first and fourth components are divided by ReduceDrive; the other four
                // come from QueueHelper unchanged. GenerateView receives the transform after the
                // whole run, so it comes after every point the run produced.
                AffineTransform storeScope = new AffineTransform(
                    QueueHelper.ToggleAssistant(1092287) / this.lastHandler.ReduceDrive,
                    QueueHelper.ToggleAssistant(1092295),
                    QueueHelper.ToggleAssistant(1092303),
                    QueueHelper.ToggleAssistant(1092311) / this.lastHandler.ReduceDrive,
                    QueueHelper.ToggleAssistant(1092319),
                    QueueHelper.ToggleAssistant(1092327)
                );

                windowAvailable.GenerateView(storeScope);

                // ExitDevice is read last, after all drawing calls and GenerateView, and its
                // result becomes the entry added to ExtractControl.
                documentItem.ExtractControl.Add(windowAvailable.ExitDevice());
            }

            return documentItem;
        }

        // --- Core evaluation loop ---
        private void LoadOutline(
            byte[] buffer,                      // byte code buffer to evaluate
            int windowAvailable,
            MenuStream firstCategory,
            MenuStream lastHandler,
            PathBuilder previousLock,
            Dictionary<int, int> uriSet
        )
        {
            // Parameter roles: buffer is read byte by byte. The int is not the loop start, because
            // the loop starts from its own QueueHelper value; it is only handed on to
            // UncheckDevice. firstCategory is the operand stack, lastHandler the second stack,
            // previousLock the PathBuilder and uriSet the re-entry dictionary. These names shadow
            // fields, so this.previousLock and previousLock differ here. paneVersion holds the
            // latest decoded number.
            bool panePrevious = QueueHelper.SearchFile(1092335) != 0;
            int dockMethod = QueueHelper.SearchFile(1092339);
            double paneVersion = QueueHelper.ToggleAssistant(1092343);

            // Each pass reads one byte at dispatchManager. Operand forms that use later bytes
            // first check that those bytes exist and then add their extra length, and the loop
            // step moves past the byte itself. A wrong skip value would make later operand bytes
            // be read as operators.
            for (int dispatchManager = QueueHelper.SearchFile(1092351); dispatchManager < buffer.Length; dispatchManager += QueueHelper.SearchFile(1092555))
            {
                dockMethod = buffer[dispatchManager];

                // First range: a single byte stands for a number. The bounds of the test come from
                // QueueHelper, and the pushed value is the byte minus an offset, so with an offset
                // k a byte equal to k plus 5 pushes 5.
                if ((dockMethod < QueueHelper.SearchFile(1092355) ? QueueHelper.SearchFile(1092367) : ((dockMethod > QueueHelper.SearchFile(1092359) ? 1 : 0) == QueueHelper.SearchFile(1092363) ? 1 : 0)) != 0)
                {
                    paneVersion = dockMethod - QueueHelper.SearchFile(1092371);
                    firstCategory.ToggleAssistant(paneVersion);
                }
                else if ((dockMethod < QueueHelper.SearchFile(1092375) ? QueueHelper.SearchFile(1092387) : ((dockMethod > QueueHelper.SearchFile(1092379) ? 1 : 0) == QueueHelper.SearchFile(1092383) ? 1 : 0)) != 0)
                {
                    // Second range: a two-byte positive number. The first byte minus an offset is
                    // multiplied by a factor, and the next byte and an addend are added. A
                    // difference of 2 and a next byte of 10 give 2 times the factor plus 10 plus
                    // the addend. If the next byte is past the end, the stack's LoadOutline is
                    // called and this LoadOutline call returns, so a nested run hands control back
                    // to its caller.
                    if (dispatchManager + QueueHelper.SearchFile(1092391) < buffer.Length)
                    {
                        int tNum = buffer[dispatchManager + QueueHelper.SearchFile(1092395)];

                        paneVersion = (dockMethod - QueueHelper.SearchFile(1092399)) *
                            QueueHelper.SearchFile(1092403) + tNum + QueueHelper.SearchFile(1092407);

                        // push
                        firstCategory.ToggleAssistant(paneVersion);
                        dispatchManager += QueueHelper.SearchFile(1092411);
                    }
                    else
                    {
                        firstCategory.LoadOutline();
                        return;
                    }
                }
                else if ((dockMethod < QueueHelper.SearchFile(1092415) ? QueueHelper.SearchFile(1092427) : ((dockMethod > QueueHelper.SearchFile(1092419) ? 1 : 0) == QueueHelper.SearchFile(1092423) ? 1 : 0)) != 0)
                {
                    // Third range mirrors the second with the sign flipped. A difference of 2 and
                    // a next byte of 10 give minus 2 times the factor, minus 10, minus the addend.
                    // A missing second byte ends this call the same way as above.
                    if (dispatchManager + QueueHelper.SearchFile(1092431) < buffer.Length)
                    {
                        int tNum = buffer[dispatchManager + QueueHelper.SearchFile(1092435)];

                        paneVersion = -(dockMethod - QueueHelper.SearchFile(1092439)) *
                            QueueHelper.SearchFile(1092443) - tNum - QueueHelper.SearchFile(1092447);

                        // push
                        firstCategory.ToggleAssistant(paneVersion);
                        dispatchManager += QueueHelper.SearchFile(1092451);
                    }
                    else
                    {
                        firstCategory.LoadOutline();
                        return;
                    }
                }
                else
                {
                    // Remaining bytes are operators. The switch works on the byte minus a
                    // QueueHelper base, so case labels are offsets from that base. The methods
                    // called are this class's private handlers, not the PathBuilder methods with
                    // the same names, and all but DisableAddin take the operand stack.
                    switch (dockMethod - QueueHelper.SearchFile(1092455))
                    {
                        // Offsets 0 and 17 both run ToggleBitmap.
                        case 0:
                            ToggleBitmap(firstCategory);
                            break;

                        case 2:
                            OpenNetwork(firstCategory);
                            break;

                        case 3:
                            // Depending on uriSet and urlLength, DisableOutline may record its
                            // point into urlCollection instead of drawing it.
                            DisableOutline(firstCategory, previousLock, ref panePrevious);
                            break;

                        case 4:
                            SortEmulator(firstCategory, previousLock);
                            break;

                        case 5:
                            PublishReference(firstCategory, previousLock);
                            break;

                        case 6:
                            BatchBuildToolbar(firstCategory, previousLock);
                            break;

                        case 7:
                            BuildDevice(firstCategory, previousLock);
                            break;

                        case 8:
                            CheckDialog(firstCategory, previousLock);
                            break;

                        case 9:
                            // Runs another buffer chosen by a value on the stack. The nested run
                            // shares both stacks, the PathBuilder and the guard dictionary, so
                            // values it leaves on the stack stay visible here afterwards.
                            UncheckDevice(windowAvailable, firstCategory, lastHandler, previousLock, uriSet);
                            break;

                        case 10:
                            // DisableAddin has an empty body, so offset 10 changes no state.
                            DisableAddin();
                            break;

                        case 11:
                            // Offset 11 is a two-byte operator: the next byte selects the action.
                            // When that byte is missing, the stack's LoadOutline is called but the
                            // loop continues instead of returning, unlike the numeric ranges
                            // above.
                            if (dispatchManager + QueueHelper.SearchFile(1092519) < buffer.Length)
                            {
                                byte objType = buffer[dispatchManager + QueueHelper.SearchFile(1092523)];

                                // Small selector bytes go through a nested switch relative to
                                // another base. Larger ones are matched against three specific
                                // values, and any other selector does nothing except the skip
                                // below.
                                if (objType <= (uint)QueueHelper.SearchFile(1092527))
                                {
                                    switch (objType - QueueHelper.SearchFile(1092531))
                                    {
                                        case 0:
                                            ListActivity(firstCategory);
                                            break;

                                        case 1:
                                            IncreaseXmlFile(firstCategory);
                                            break;

                                        case 2:
                                        case 3:
                                        case 4:
                                            // Selector offsets 2 to 4 are accepted and ignored.
                                            break;

                                        case 5:
                                            // DeleteEditor may run two further buffers that share
                                            // both stacks, the PathBuilder and the guard
                                            // dictionary.
                                            DeleteEditor(firstCategory, lastHandler, previousLock, uriSet);
                                            break;

                                        case 6:
                                            OpenOutline(firstCategory, previousLock);
                                            break;

                                        default:
                                            if (objType == QueueHelper.SearchFile(1092535))
                                            {
                                                EditMenu(firstCategory);
                                            }
                                            break;
                                    }
                                }
                                else if (objType == QueueHelper.SearchFile(1092539))
                                {
                                    // ToggleMenu takes its flag from the operand stack and may
                                    // push values onto the second stack.
                                    ToggleMenu(firstCategory, lastHandler, previousLock);
                                }
                                else if (objType == QueueHelper.SearchFile(1092543))
                                {
                                    // LoadConnection moves a value from the second stack to the
                                    // operand stack, or pushes a constant when the second stack's
                                    // ToggleDialog is not above the bound.
                                    LoadConnection(firstCategory, lastHandler);
                                }
                                else if (objType == QueueHelper.SearchFile(1092547))
                                {
                                    CheckBookmark(firstCategory, previousLock);
                                }

                                // The skip past the selector byte happens for every selector
                                // value, known or not, so an unknown selector does not shift later
                                // decoding.
                                dispatchManager += QueueHelper.SearchFile(1092551);
                            }
                            else
                            {
                                firstCategory.LoadOutline();
                            }

                            break;

                        case 12:
                            ResolvePane(firstCategory, previousLock);
                            break;

                        case 13:
                            ExitDevice(firstCategory, previousLock);
                            break;

                        case 17:
                            ToggleBitmap(firstCategory);
                            break;

                        case 20:
                            JoinStub(firstCategory, previousLock, ref panePrevious);
                            break;

                        case 21:
                            FormatTextFile(firstCategory, previousLock, ref panePrevious);
                            break;

                        case 27:
                            // Offset 27 pushes a signed 16-bit number from the next two bytes. The
                            // shifted first byte plus the second is narrowed with (short), so a
                            // sum of 65336 becomes -200 and a sum of 200 stays 200. When the bytes
                            // are missing, the stack's LoadOutline is called and the loop carries
                            // on.
                            if (dispatchManager + QueueHelper.SearchFile(1092499) < buffer.Length)
                            {
                                paneVersion = (short)((buffer[dispatchManager + QueueHelper.SearchFile(1092503)] << QueueHelper.SearchFile(1092507)) +
                                    buffer[dispatchManager + QueueHelper.SearchFile(1092511)]);
                                firstCategory.ToggleAssistant(paneVersion);
                                dispatchManager += QueueHelper.SearchFile(1092515);
                            }
                            else
                            {
                                firstCategory.LoadOutline();
                            }
                            break;

                        case 29:
                            AllocateNode(firstCategory, previousLock);
                            break;

                        case 30:
                            EnableWindow(firstCategory, previousLock);
                            break;

                        // These offsets are recognised and ignored. They advance by the normal
                        // step only and leave the stacks untouched.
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

                        default:
                            // Bytes that match no range and no case: one specific value marks a
                            // number built from the next four bytes with per-byte shifts, summed
                            // as an int without a short cast. Any other unlisted byte is skipped.
                            // A missing operand byte calls the stack's LoadOutline and the loop
                            // continues.
                            if (dockMethod == QueueHelper.SearchFile(1092459))
                            {
                                if (dispatchManager + QueueHelper.SearchFile(1092463) < buffer.Length)
                                {
                                    paneVersion = (buffer[dispatchManager + QueueHelper.SearchFile(1092467)] << QueueHelper.SearchFile(1092471)) +
                                        (buffer[dispatchManager + QueueHelper.SearchFile(1092475)] << QueueHelper.SearchFile(1092479)) +
                                        (buffer[dispatchManager + QueueHelper.SearchFile(1092483)] << QueueHelper.SearchFile(1092487)) +
                                        buffer[dispatchManager + QueueHelper.SearchFile(1092491)];
                                    firstCategory.ToggleAssistant(paneVersion);
                                    dispatchManager += QueueHelper.SearchFile(1092495);
                                }
                                else
                                {
                                    firstCategory.LoadOutline();
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Takes two values from the operand stack and then calls its LoadOutline; the PathBuilder
        /// is not involved.
        /// </summary>
        private void ToggleBitmap(MenuStream keywordsID)
        {
            double docMetdata = keywordsID.DeleteDomain();
            double pipeSystem = keywordsID.DeleteDomain();

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Selector offset 1 of the two-byte operator. It takes six values and then calls the
        /// stack's LoadOutline, with no PathBuilder call.
        /// </summary>
        private void IncreaseXmlFile(MenuStream keywordsID)
        {
            double pipeDomain = keywordsID.DeleteDomain();

            double docFilter = keywordsID.DeleteDomain();

            double softError = keywordsID.DeleteDomain();

            double consolWriter = keywordsID.DeleteDomain();

            double docCounter = keywordsID.DeleteDomain();

            double docStep = keywordsID.DeleteDomain();
            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Takes two values and calls the stack's LoadOutline. AttachView and ExitProject also use
        /// it to take two values when the stack's ToggleDialog is above a bound.
        /// </summary>
        private void OpenNetwork(MenuStream keywordsID)
        {
            double docMetdata = keywordsID.DeleteDomain();

            double pipeDomain = keywordsID.DeleteDomain();

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Selector offset 0 of the two-byte operator. It takes six values and then calls the
        /// stack's LoadOutline.
        /// </summary>
        private void ListActivity(MenuStream keywordsID)
        {
            double pipeDomain = keywordsID.DeleteDomain();
            double domainLocale = keywordsID.DeleteDomain();
            double workerInstance = keywordsID.DeleteDomain();
            double docMetdata = keywordsID.DeleteDomain();
            double logManager = keywordsID.DeleteDomain();
            double netBoolean = keywordsID.DeleteDomain();

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Returns a count derived from the integer passed by reference. The result starts at a
        /// QueueHelper value. When that integer exceeds a bound, the result becomes the integer
        /// minus an offset, divided by a divisor, plus an addend, using integer division, which
        /// truncates toward zero (7 / 2 gives 3). Before that, two stack values are taken through
        /// OpenNetwork if ToggleDialog is above a bound, and the stack's LoadOutline is called
        /// last.
        /// </summary>
        private int AttachView(MenuStream keywordsID, ref int windowAvailable, ref bool firstCategory)
        {
            int startL = QueueHelper.SearchFile(1092559);

            if (keywordsID.ToggleDialog > QueueHelper.SearchFile(1092563))
            {
                OpenNetwork(keywordsID);
            }

            if (windowAvailable > QueueHelper.SearchFile(1092567))
            {
                startL = (windowAvailable - QueueHelper.SearchFile(1092571)) / QueueHelper.SearchFile(1092575) + QueueHelper.SearchFile(1092579);
            }

            keywordsID.LoadOutline();
            return startL;
        }

        /// <summary>
        /// Same steps as AttachView but with its own QueueHelper constants, so the two can return
        /// different counts for the same input.
        /// </summary>
        private int ExitProject(MenuStream keywordsID, ref int windowAvailable, ref bool firstCategory)
        {
            int startL = QueueHelper.SearchFile(1092583);

            if (keywordsID.ToggleDialog > QueueHelper.SearchFile(1092587))
            {
                OpenNetwork(keywordsID);
            }

            if (windowAvailable > QueueHelper.SearchFile(1092591))
            {
                startL = (windowAvailable - QueueHelper.SearchFile(1092595)) / QueueHelper.SearchFile(1092599) + QueueHelper.SearchFile(1092603);
            }

            keywordsID.LoadOutline();
            return startL;
        }

        /// <summary>
        /// Reached through the third listed selector of the two-byte operator. It takes two values,
        /// calls the stack's LoadOutline and leaves the PathBuilder untouched.
        /// </summary>
        private void CheckBookmark(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double docFilter = keywordsID.DeleteDomain();
            double logWriter = keywordsID.DeleteDomain();

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Offset 12. It takes two values and passes the one taken second to the PathBuilder's
        /// IncreaseForm, with a QueueHelper constant as the second argument.
        /// </summary>
        private void ResolvePane(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double docFilter = keywordsID.DeleteDomain();

            double logManager = keywordsID.DeleteDomain();
            windowAvailable.IncreaseForm(logManager, QueueHelper.ToggleAssistant(1092607));

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Takes four values. The fourth value taken becomes IncreaseForm's first argument and the
        /// third its second, while the first two only leave the stack.
        /// </summary>
        private void OpenOutline(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double logManager = keywordsID.DeleteDomain();

            double docFilter = keywordsID.DeleteDomain();

            double dockMethod = keywordsID.DeleteDomain();

            double softError = keywordsID.DeleteDomain();

            windowAvailable.IncreaseForm(softError, dockMethod);
            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Offset 20 takes a pair of values. The value taken second becomes the first item (the
        /// SearchFile slot, or UncheckTextFile's first argument) and the value taken first becomes
        /// the second, so the recording route and the drawing route keep the same order.
        /// </summary>
        private void JoinStub(MenuStream keywordsID, PathBuilder windowAvailable, ref bool firstCategory)
        {
            double boolContent = keywordsID.DeleteDomain();
            double libImport = keywordsID.DeleteDomain();

            // The test combines uriSet and two urlLength bounds from QueueHelper. When it passes,
            // the pair is recorded in urlCollection at urlLength, replacing any entry already
            // there; otherwise it is drawn at once through UncheckTextFile. urlLength is not
            // advanced here, so repeated recordings without a ToggleMenu flag-2 step write the
            // same slot.
            if ((!(this.uriSet && this.urlLength >= QueueHelper.SearchFile(1092615)) ? QueueHelper.SearchFile(1092623) : (this.urlLength < QueueHelper.SearchFile(1092619) ? 1 : 0)) != 0)
            {
                this.urlCollection[this.urlLength] = new PartitionCollection();
                this.urlCollection[this.urlLength].SearchFile = libImport;
                this.urlCollection[this.urlLength].RebuildToolbar = boolContent;
            }
            else
            {
                windowAvailable.UncheckTextFile(libImport, boolContent);
            }

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Offset 21 takes one value. It fills the first coordinate, and a QueueHelper constant
        /// fills the second, on both the recording route and the drawing route. When recorded, the
        /// value is first narrowed to float and keeps about seven significant digits; the drawing
        /// route passes the full double.
        /// </summary>
        private void FormatTextFile(MenuStream keywordsID, PathBuilder windowAvailable, ref bool firstCategory)
        {
            double softError = keywordsID.DeleteDomain();

            if ((!(this.uriSet && this.urlLength >= QueueHelper.SearchFile(1092627)) ? QueueHelper.SearchFile(1092635) : (this.urlLength < QueueHelper.SearchFile(1092631) ? 1 : 0)) != 0)
            {
                this.urlCollection[this.urlLength] = new PartitionCollection();
                this.urlCollection[this.urlLength].SearchFile = (float)softError;
                this.urlCollection[this.urlLength].RebuildToolbar = QueueHelper.ToggleAssistant(1092639);
            }
            else
            {
                windowAvailable.UncheckTextFile(softError, QueueHelper.ToggleAssistant(1092647));
            }

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Offset 3 works like FormatTextFile with the roles swapped: the value becomes the second
        /// coordinate and a QueueHelper constant the first. Neither route narrows to float.
        /// </summary>
        private void DisableOutline(MenuStream keywordsID, PathBuilder windowAvailable, ref bool firstCategory)
        {
            double docFactory = keywordsID.DeleteDomain();

            if ((!(this.uriSet && this.urlLength >= QueueHelper.SearchFile(1092655)) ? QueueHelper.SearchFile(1092663) : (this.urlLength < QueueHelper.SearchFile(1092659) ? 1 : 0)) != 0)
            {
                this.urlCollection[this.urlLength] = new PartitionCollection();
                this.urlCollection[this.urlLength].SearchFile = QueueHelper.ToggleAssistant(1092667);
                this.urlCollection[this.urlLength].RebuildToolbar = docFactory;
            }
            else
            {
                windowAvailable.UncheckTextFile(QueueHelper.ToggleAssistant(1092675), docFactory);
            }

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Offset 4. It takes two values and calls the PathBuilder's EnableWindow with the value
        /// taken second as the first argument.
        /// </summary>
        private void SortEmulator(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double docCounter = keywordsID.DeleteDomain();
            double pipeDomain = keywordsID.DeleteDomain();

            windowAvailable.EnableWindow(pipeDomain, docCounter);

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Offset 5. The one value taken is EnableWindow's first argument, and a QueueHelper
        /// constant is its second.
        /// </summary>
        private void PublishReference(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double pipeDomain = keywordsID.DeleteDomain();

            windowAvailable.EnableWindow(pipeDomain, QueueHelper.ToggleAssistant(1092683));

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Offset 6. The one value taken is EnableWindow's second argument, and a QueueHelper
        /// constant is its first.
        /// </summary>
        private void BatchBuildToolbar(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double pipeDomain = keywordsID.DeleteDomain();

            windowAvailable.EnableWindow(QueueHelper.ToggleAssistant(1092691), pipeDomain);
        }

        /// <summary>
        /// Offset 7. It takes six values and passes them to DisconnectBitmap in reverse order of
        /// taking, so the value taken last is the first argument.
        /// </summary>
        private void BuildDevice(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double softError = keywordsID.DeleteDomain();
            double docStep = keywordsID.DeleteDomain();

            double docFactory = keywordsID.DeleteDomain();
            double libImport = keywordsID.DeleteDomain();

            double pipeDomain = keywordsID.DeleteDomain();
            double domainLocale = keywordsID.DeleteDomain();

            windowAvailable.DisconnectBitmap(domainLocale, pipeDomain, libImport, docFactory, docStep, softError);

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Takes values with DeployEditor rather than DeleteDomain. While the ToggleDialog
        /// comparison keeps matching, six values at a time go to DisconnectBitmap in the order
        /// taken, and two more then go to EnableWindow. The loop only ends if ToggleDialog changes
        /// as values are taken.
        /// </summary>
        private void IncreaseForm(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            while ((keywordsID.ToggleDialog < QueueHelper.SearchFile(1092699) ? 1 : 0) == QueueHelper.SearchFile(1092703))
            {
                double softError = keywordsID.DeployEditor();
                double docStep = keywordsID.DeployEditor();

                double docFactory = keywordsID.DeployEditor();
                double libImport = keywordsID.DeployEditor();

                double pipeDomain = keywordsID.DeployEditor();
                double domainLocale = keywordsID.DeployEditor();

                windowAvailable.DisconnectBitmap(
                    softError,
                    docStep,
                    docFactory,
                    libImport,
                    pipeDomain,
                    domainLocale);
            }

            double docMetdata = keywordsID.DeployEditor();
            double pipeSystem = keywordsID.DeployEditor();

            windowAvailable.EnableWindow(docMetdata, pipeSystem);

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Groups the values the other way round from IncreaseForm. Pairs go to EnableWindow while
        /// the ToggleDialog test matches, and then six values end in one DisconnectBitmap call.
        /// </summary>
        private void SaveComponent(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            while ((keywordsID.ToggleDialog < QueueHelper.SearchFile(1092707) ? 1 : 0) == QueueHelper.SearchFile(1092711))
            {
                double logWriter = keywordsID.DeployEditor();
                double logManager26 = keywordsID.DeployEditor();

                windowAvailable.EnableWindow(logWriter, logManager26);
            }

            double docMetdata = keywordsID.DeployEditor();
            double pipeSystem = keywordsID.DeployEditor();

            double logManager = keywordsID.DeployEditor();
            double consolTime = keywordsID.DeployEditor();

            double loggingTune = keywordsID.DeployEditor();
            double logManager31 = keywordsID.DeployEditor();

            windowAvailable.DisconnectBitmap(
                docMetdata,
                pipeSystem,
                logManager,
                consolTime,
                loggingTune,
                logManager31);

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Groups of four values go to DisconnectBitmap at positions two, three, four and six, with
        /// a constant fifth. When ToggleDialog modulo a QueueHelper value equals another, one extra
        /// leading value is taken and fills the first argument of the first group only. docStep is
        /// reset to a constant after each call, so later groups get that constant instead.
        /// </summary>
        private void NavigateAssembly(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double docStep = QueueHelper.ToggleAssistant(1092715);

            if (keywordsID.ToggleDialog % QueueHelper.SearchFile(1092723) == QueueHelper.SearchFile(1092727))
            {
                docStep = keywordsID.DeployEditor();
            }

            while ((keywordsID.ToggleDialog < QueueHelper.SearchFile(1092747) ? 1 : 0) == QueueHelper.SearchFile(1092751))
            {
                double softError = keywordsID.DeployEditor();

                double docFactory = keywordsID.DeployEditor();
                double libImport = keywordsID.DeployEditor();
                double consolTime = keywordsID.DeployEditor();

                windowAvailable.DisconnectBitmap(
                    docStep,
                    softError,
                    docFactory,
                    libImport,
                    QueueHelper.ToggleAssistant(1092731),
                    consolTime);

                docStep = QueueHelper.ToggleAssistant(1092739);
            }

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Same shape as NavigateAssembly, but here the group values fill positions one, three,
        /// four and five, and a constant fills the sixth. The optional leading value goes into the
        /// second argument of the first call only.
        /// </summary>
        private void UncheckTextFile(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double docStep = QueueHelper.ToggleAssistant(1092755);

            if (keywordsID.ToggleDialog % QueueHelper.SearchFile(1092763) == QueueHelper.SearchFile(1092767))
            {
                docStep = keywordsID.DeployEditor();
            }

            while ((keywordsID.ToggleDialog < QueueHelper.SearchFile(1092787) ? 1 : 0) == QueueHelper.SearchFile(1092791))
            {
                double softError = keywordsID.DeployEditor();
                double docFactory = keywordsID.DeployEditor();

                double libImport = keywordsID.DeployEditor();
                double consolTime = keywordsID.DeployEditor();

                windowAvailable.DisconnectBitmap(
                    softError,
                    docStep,
                    docFactory,
                    libImport,
                    consolTime,
                    QueueHelper.ToggleAssistant(1092771));

                docStep = QueueHelper.ToggleAssistant(1092779);
            }

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Offset 29. It takes four values and passes them in reverse order of taking as
        /// DisconnectBitmap's arguments two to five, with constants in the first and sixth
        /// positions.
        /// </summary>
        private void AllocateNode(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double monSource = keywordsID.DeleteDomain();
            double monLog = keywordsID.DeleteDomain();
            double logManager = keywordsID.DeleteDomain();
            double consolexpr = keywordsID.DeleteDomain();
            windowAvailable.DisconnectBitmap(QueueHelper.ToggleAssistant(1092795), consolexpr, logManager, monLog, monSource, QueueHelper.ToggleAssistant(1092803));
            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Offset 30. It takes four values: the fourth taken goes first, the third goes third, the
        /// second goes fourth and the first goes sixth. Constants fill positions two and five.
        /// </summary>
        private void EnableWindow(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double monSource = keywordsID.DeleteDomain();
            double consmonitor = keywordsID.DeleteDomain();

            double logManager = keywordsID.DeleteDomain();
            double consolexpr = keywordsID.DeleteDomain();
            windowAvailable.DisconnectBitmap(consolexpr, QueueHelper.ToggleAssistant(1092811), logManager, consmonitor, QueueHelper.ToggleAssistant(1092819), monSource);
            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Takes twelve values with DeployEditor as two groups of six and sends each group to
        /// DisconnectBitmap in the order taken. The local variables are reused for the second
        /// group.
        /// </summary>
        private void SearchLine(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double docMetdata = keywordsID.DeployEditor();
            double pipeSystem = keywordsID.DeployEditor();

            double docStep = keywordsID.DeployEditor();
            double softError = keywordsID.DeployEditor();

            double docFactory = keywordsID.DeployEditor();
            double libImport = keywordsID.DeployEditor();

            windowAvailable.DisconnectBitmap(docMetdata, pipeSystem, docStep, softError, docFactory, libImport);

            docMetdata = keywordsID.DeployEditor();
            pipeSystem = keywordsID.DeployEditor();

            docStep = keywordsID.DeployEditor();
            softError = keywordsID.DeployEditor();

            docFactory = keywordsID.DeployEditor();
            libImport = keywordsID.DeployEditor();

            windowAvailable.DisconnectBitmap(docMetdata, pipeSystem, docStep, softError, docFactory, libImport);

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Takes seven values and spreads them over two DisconnectBitmap calls. The first call gets
        /// values one to four at positions one, three, four and five. The second gets values five
        /// to seven at positions one, three and five. Constants fill the other positions.
        /// </summary>
        private void SelectResource(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double docMetdata = keywordsID.DeployEditor();
            double pipeSystem = keywordsID.DeployEditor();

            double docCounter = keywordsID.DeployEditor();
            double softError = keywordsID.DeployEditor();

            double logWriter = keywordsID.DeployEditor();
            double logManager26 = keywordsID.DeployEditor();
            double logManager34 = keywordsID.DeployEditor();

            windowAvailable.DisconnectBitmap(docMetdata, QueueHelper.ToggleAssistant(1092827), pipeSystem, docCounter, softError, QueueHelper.ToggleAssistant(1092835));
            windowAvailable.DisconnectBitmap(logWriter, QueueHelper.ToggleAssistant(1092843), logManager26, QueueHelper.ToggleAssistant(1092851), logManager34, QueueHelper.ToggleAssistant(1092859));

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Takes eleven values. Among the first ten, the odd-position values are summed into cell1
        /// and the even-position values into cell2. The eleventh, bias, replaces whichever of two
        /// constants belongs to the sum with the larger absolute value. The ten values and the two
        /// resulting numbers go out in two DisconnectBitmap calls.
        /// </summary>
        private void GenerateRegistry(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double cell11 = keywordsID.DeployEditor();
            double cell21 = keywordsID.DeployEditor();

            double fnr = keywordsID.DeployEditor();
            double fnr2 = keywordsID.DeployEditor();

            double consolTime = keywordsID.DeployEditor();
            double logManager31 = keywordsID.DeployEditor();

            double consTls = keywordsID.DeployEditor();
            double consTls2 = keywordsID.DeployEditor();

            double softError = keywordsID.DeployEditor();
            double docStep = keywordsID.DeployEditor();

            double cell1 = cell11 + fnr + consolTime + consTls + softError;
            double cell2 = cell21 + fnr2 + logManager31 + consTls2 + docStep;

            double bias = keywordsID.DeployEditor();

            double cell1Minus2 = QueueHelper.ToggleAssistant(1092867);
            double cell2Minus2 = QueueHelper.ToggleAssistant(1092875);

            // With sums 10 and -3, |10| > |-3|, so bias goes to cell1Minus2. With 4 and -4 the
            // test is false, so ties send bias to cell2Minus2.
            if (Math.Abs(cell1) > Math.Abs(cell2))
            {
                cell1Minus2 = bias;
            }
            else
            {
                cell2Minus2 = bias;
            }

            windowAvailable.DisconnectBitmap(cell11, cell21, fnr, fnr2, consolTime, logManager31);
            windowAvailable.DisconnectBitmap(consTls, consTls2, softError, docStep, cell1Minus2, cell2Minus2);

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Takes nine values over two DisconnectBitmap calls. The first call gets values one to
        /// five plus a constant. The second gets value six, a constant, values seven to nine and
        /// another constant.
        /// </summary>
        private void DisconnectBitmap(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            double gateTime = keywordsID.DeployEditor();
            double gateTime2 = keywordsID.DeployEditor();

            double commLoss = keywordsID.DeployEditor();
            double commLoss2 = keywordsID.DeployEditor();

            double commInt = keywordsID.DeployEditor();
            double commInt2 = keywordsID.DeployEditor();

            double seSol = keywordsID.DeployEditor();
            double seSol2 = keywordsID.DeployEditor();

            double cnRes = keywordsID.DeployEditor();

            windowAvailable.DisconnectBitmap(gateTime, gateTime2, commLoss, commLoss2, commInt, QueueHelper.ToggleAssistant(1092883));
            windowAvailable.DisconnectBitmap(commInt2, QueueHelper.ToggleAssistant(1092891), seSol, seSol2, cnRes, QueueHelper.ToggleAssistant(1092899));

            keywordsID.LoadOutline();
        }

        /// <summary>
        /// Offset 8. It calls the PathBuilder's OpenOutline and leaves the stack as it is.
        /// </summary>
        private void CheckDialog(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            windowAvailable.OpenOutline();
        }

        /// <summary>
        /// Offset 13. It makes the same PathBuilder call as CheckDialog, so the two offsets have
        /// the same effect here.
        /// </summary>
        private void ExitDevice(MenuStream keywordsID, PathBuilder windowAvailable)
        {
            windowAvailable.OpenOutline();
        }

        /// <summary>
        /// Runs two further buffers picked by stack values and calls the PathBuilder's
        /// SaveComponent between them. this.windowAvailable is the depth field, while the parameter
        /// windowAvailable is the second stack; firstCategory is the PathBuilder and lastHandler
        /// the guard dictionary.
        /// </summary>
        private void DeleteEditor(MenuStream keywordsID, MenuStream windowAvailable, PathBuilder firstCategory, Dictionary<int, int> lastHandler)
        {
            // The depth goes up before the test and down at the end, so nested DeleteEditor calls
            // see a larger value. When the QueueHelper test matches, the method returns at once.
            this.windowAvailable += QueueHelper.SearchFile(1092907);

            if ((this.windowAvailable < QueueHelper.SearchFile(1092911) ? 1 : 0) == QueueHelper.SearchFile(1092915))
            {
                return;
            }

            byte[] buffer;
            byte[] buffer2;
            double decision;
            double decision2;
            // CopyProcess sets all four outputs. The buffers stay null and the numbers stay
            // constants when its stack test fails.
            CopyProcess(keywordsID, out buffer, out buffer2, out decision, out decision2);
            // The nested runs need buffers. The test yields a QueueHelper value when buffer is
            // null, and otherwise requires buffer2 to be non-null.
            if ((buffer == null ? QueueHelper.SearchFile(1092919) : (buffer2 != null ? 1 : 0)) != 0)
            {
                // Order matters. buffer2, looked up from the third value taken, runs first. Then
                // SaveComponent gets the first two values taken. Then buffer, looked up from the
                // fourth value, runs. All three steps act on the same PathBuilder and stacks.
                LoadOutline(buffer2, QueueHelper.SearchFile(1092923), keywordsID, windowAvailable, firstCategory, lastHandler);
                firstCategory.SaveComponent(decision, decision2);
                LoadOutline(buffer, QueueHelper.SearchFile(1092927), keywordsID, windowAvailable, firstCategory, lastHandler);
            }

            this.windowAvailable -= QueueHelper.SearchFile(1092931);
        }

        /// <summary>
        /// The parameters shadow the fields with the same names, so here lastHandler, previousLock,
        /// windowAvailable and firstCategory are the out values, and this.lastHandler is the
        /// OptionsEventArgs field. Defaults are assigned first so that every out parameter is set
        /// even when the stack test fails, as C# requires.
        /// </summary>
        private void CopyProcess(MenuStream keywordsID, out byte[] windowAvailable, out byte[] firstCategory, out double lastHandler, out double previousLock)
        {
            int expCode = QueueHelper.SearchFile(1092935);
            int expCode2 = QueueHelper.SearchFile(1092939);

            lastHandler = previousLock = QueueHelper.ToggleAssistant(1092943);
            windowAvailable = firstCategory = (null);

            // Values are taken with DeployEditor until the ToggleDialog test stops matching, and
            // they are not kept. Four more are then taken: two numbers, and then two ids that the
            // (int) casts truncate toward zero (3.9 becomes 3) before DisconnectPciture looks them
            // up.
            if ((keywordsID.ToggleDialog < QueueHelper.SearchFile(1092951) ? 1 : 0) == QueueHelper.SearchFile(1092955))
            {
                while ((keywordsID.ToggleDialog < QueueHelper.SearchFile(1092959) ? 1 : 0) == QueueHelper.SearchFile(1092963))
                {
                    double dockMethod = keywordsID.DeployEditor();
                }

                lastHandler = keywordsID.DeployEditor();
                previousLock = keywordsID.DeployEditor();

                expCode2 = (int)keywordsID.DeployEditor();

                expCode = (int)keywordsID.DeployEditor();

                firstCategory = this.lastHandler.DisconnectPciture(expCode2);
                windowAvailable = this.lastHandler.DisconnectPciture(expCode);
            }
        }

        private void DisableAddin()
        {
        }

        /// <summary>
        /// Offset 9. It runs the buffer that CheckAction returns for the id taken from the stack,
        /// with the same stacks, PathBuilder and int argument. If A runs B and B runs A again, the
        /// inner A finds its id still in the dictionary and returns. The id is removed after the
        /// nested run, so the same buffer can run again later at the same level. A null buffer
        /// skips the run but still removes the id.
        /// </summary>
        private void UncheckDevice(int keywordsID, MenuStream windowAvailable, MenuStream firstCategory, PathBuilder lastHandler, Dictionary<int, int> previousLock)
        {
            int expCode = (int)windowAvailable.DeleteDomain();

            if (previousLock.ContainsKey(expCode))
            {
                return; // anti infinity loop 
            }

            previousLock[expCode] = expCode; // add to registers

            byte[] buffer;
            buffer = this.lastHandler.CheckAction(expCode);

            if (buffer != null)
            {
                LoadOutline(buffer, keywordsID, windowAvailable, firstCategory, lastHandler, previousLock);
            }

            bool logManager = previousLock.Remove(expCode);
        }

        /// <summary>
        /// Takes a flag and one more value from the operand stack. The (int) cast truncates, so a
        /// flag of 1.7 acts as 1, and a flag with no case stops after those two values are taken.
        /// </summary>
        private void ToggleMenu(MenuStream keywordsID, MenuStream windowAvailable, PathBuilder firstCategory)
        {
            int flag = (int)keywordsID.DeleteDomain();
            double nr4 = keywordsID.DeleteDomain();

            switch (flag)
            {
                case 0:
                    // Flag 0 takes three more values: two ids kept for the second stack and one
                    // that is only removed.
                    int paneNumber = (int)keywordsID.DeleteDomain();
                    int ribonNumber = (int)keywordsID.DeleteDomain();
                    keywordsID.DeleteDomain();

                    // Recorded points are replayed only when urlLength equals a QueueHelper value.
                    // The first output point adds one slot's pair to another's, the others are
                    // copied from fixed slots, and six points go out in two DisconnectBitmap
                    // calls. Those slots must have been filled by the recording handlers since the
                    // last reset.
                    if (urlLength == QueueHelper.SearchFile(1092967))
                    {
                        double cell1x1 = this.urlCollection[QueueHelper.SearchFile(1092971)].SearchFile;
                        double cell1y1 = this.urlCollection[QueueHelper.SearchFile(1092975)].RebuildToolbar;
                        double cell1x2 = cell1x1 + this.urlCollection[QueueHelper.SearchFile(1092979)].SearchFile;
                        double cell1y2 = cell1y1 + this.urlCollection[QueueHelper.SearchFile(1092983)].RebuildToolbar;

                        double cell1x3 = this.urlCollection[QueueHelper.SearchFile(1092987)].SearchFile;
                        double cell1y3 = this.urlCollection[QueueHelper.SearchFile(1092991)].RebuildToolbar;
                        double cell1x4 = this.urlCollection[QueueHelper.SearchFile(1092995)].SearchFile;
                        double cell1y4 = this.urlCollection[QueueHelper.SearchFile(1092999)].RebuildToolbar;

                        firstCategory.DisconnectBitmap(cell1x2, cell1y2, cell1x3, cell1y3, cell1x4, cell1y4);

                        cell1x2 = this.urlCollection[QueueHelper.SearchFile(1093003)].SearchFile;
                        cell1y2 = this.urlCollection[QueueHelper.SearchFile(1093007)].RebuildToolbar;
                        cell1x3 = this.urlCollection[QueueHelper.SearchFile(1093011)].SearchFile;
                        cell1y3 = this.urlCollection[QueueHelper.SearchFile(1093015)].RebuildToolbar;
                        cell1x4 = this.urlCollection[QueueHelper.SearchFile(1093019)].SearchFile;
                        cell1y4 = this.urlCollection[QueueHelper.SearchFile(1093023)].RebuildToolbar;

                        firstCategory.DisconnectBitmap(cell1x2, cell1y2, cell1x3, cell1y3, cell1x4, cell1y4);
                    }

                    // After flag 0, the recording state is reset whether or not a replay happened.
                    // The two ids are then pushed onto the second stack in the order taken, where
                    // LoadConnection can move them back.
                    this.uriSet = QueueHelper.SearchFile(1093027) != 0;
                    this.urlLength = QueueHelper.SearchFile(1093031);

                    windowAvailable.ToggleAssistant(paneNumber);
                    windowAvailable.ToggleAssistant(ribonNumber);
                    break;
                // Flag 1 only resets the recording state. Flag 2 moves urlLength by a QueueHelper
                // step so that later recordings use another slot. Flag 3 pushes a constant onto
                // the second stack.
                case 1:
                    this.uriSet = QueueHelper.SearchFile(1093035) != 0;
                    this.urlLength = QueueHelper.SearchFile(1093039);
                    break;
                case 2:
                    this.urlLength += QueueHelper.SearchFile(1093043);
                    break;
                case 3:
                    windowAvailable.ToggleAssistant(QueueHelper.ToggleAssistant(1093047));
                    break;
            }
        }

        /// <summary>
        /// Moves one value from the second stack to the operand stack when the second stack's
        /// ToggleDialog exceeds a bound. Otherwise it pushes a constant, so the operand stack grows
        /// by one either way.
        /// </summary>
        private void LoadConnection(MenuStream keywordsID, MenuStream windowAvailable)
        {
            if (windowAvailable.ToggleDialog > QueueHelper.SearchFile(1093055))
            {
                double documentDb = windowAvailable.DeleteDomain();
                keywordsID.ToggleAssistant(documentDb);
            }
            else
            {
                keywordsID.ToggleAssistant(QueueHelper.ToggleAssistant(1093059));
            }
        }

        /// <summary>
        /// Takes two values and pushes one of two constants. The choice depends on whether the
        /// second value taken equals one constant, combined with whether the first equals another.
        /// One value is pushed in each case, so the stack shrinks by one.
        /// </summary>
        private void OpenStream(MenuStream keywordsID)
        {
            double logLock = keywordsID.DeleteDomain();
            double docMetdata = keywordsID.DeleteDomain();

            if ((docMetdata == QueueHelper.ToggleAssistant(1093067) ? QueueHelper.SearchFile(1093087) : ((logLock == QueueHelper.ToggleAssistant(1093075) ? 1 : 0) == QueueHelper.SearchFile(1093083) ? 1 : 0)) != 0)
            {
                keywordsID.ToggleAssistant(QueueHelper.ToggleAssistant(1093091));
            }
            else
            {
                keywordsID.ToggleAssistant(QueueHelper.ToggleAssistant(1093099));
            }
        }

        /// <summary>
        /// Like OpenStream, but the first part of the test asks whether the second value taken
        /// differs from a constant. The stack again shrinks by one.
        /// </summary>
        private void GenerateView(MenuStream keywordsID)
        {
            double logLock = keywordsID.DeleteDomain();
            double docMetdata = keywordsID.DeleteDomain();

            if ((docMetdata != QueueHelper.ToggleAssistant(1093107) ? QueueHelper.SearchFile(1093127) : ((logLock == QueueHelper.ToggleAssistant(1093115) ? 1 : 0) == QueueHelper.SearchFile(1093123) ? 1 : 0)) != 0)
            {
                keywordsID.ToggleAssistant(QueueHelper.ToggleAssistant(1093131));
            }
            else
            {
                keywordsID.ToggleAssistant(QueueHelper.ToggleAssistant(1093139));
            }
        }

        /// <summary>
        /// Takes one value and pushes one of two constants, depending on whether the value equals a
        /// third; the stack size is unchanged.
        /// </summary>
        private void AllocateTemplate(MenuStream keywordsID)
        {
            double logLock = keywordsID.DeleteDomain();

            if ((logLock == QueueHelper.ToggleAssistant(1093147) ? 1 : 0) == QueueHelper.SearchFile(1093155))
            {
                keywordsID.ToggleAssistant(QueueHelper.ToggleAssistant(1093159));
            }
            else
            {
                keywordsID.ToggleAssistant(QueueHelper.ToggleAssistant(1093167));
            }
        }

        /// <summary>
        /// Pushes one constant when the two values taken are equal and another when they differ, so
        /// 3 and 3 take the first branch and 3 and 4 the second. NaN equals nothing, not even NaN,
        /// so two NaN values take the second branch.
        /// </summary>
        private void ReplaceFunction(MenuStream keywordsID)
        {
            double logLock = keywordsID.DeleteDomain();
            double docMetdata = keywordsID.DeleteDomain();

            if (docMetdata == logLock)
            {
                keywordsID.ToggleAssistant(QueueHelper.ToggleAssistant(1093175));
            }
            else
            {
                keywordsID.ToggleAssistant(QueueHelper.ToggleAssistant(1093183));
            }
        }

        /// <summary>
        /// Takes four values and keeps one of the last two taken, decCode or commInt. The choice
        /// depends on whether docFnr exceeds logLock, with the result compared against a
        /// QueueHelper value. Because the test negates docFnr &lt;= logLock, a NaN in either value
        /// counts as exceeding. The stack shrinks by three.
        /// </summary>
        private void AttachProcess(MenuStream keywordsID)
        {
            double logLock = keywordsID.DeleteDomain();
            double docFnr = keywordsID.DeleteDomain();
            double commInt = keywordsID.DeleteDomain();
            double decCode = keywordsID.DeleteDomain();

            if ((!(docFnr <= logLock) ? 1 : 0) == QueueHelper.SearchFile(1093191))
            {
                keywordsID.ToggleAssistant(decCode);
            }
            else
            {
                keywordsID.ToggleAssistant(commInt);
            }
        }

        /// <summary>
        /// Stores a value into previousLock at an index. The index is taken first and truncated by
        /// the cast (2.9 gives 2), then the value is taken. The store happens only when the index
        /// passes the lower test and is below previousLock.Length; otherwise both values are still
        /// consumed and nothing is stored.
        /// </summary>
        private void JoinEmulator(MenuStream keywordsID)
        {
            int cell1Index = (int)keywordsID.DeleteDomain(); // pop index
            double iOneMinus2 = keywordsID.DeleteDomain();

            if ((cell1Index < QueueHelper.SearchFile(1093195) ? QueueHelper.SearchFile(1093199) : (cell1Index < this.previousLock.Length ? 1 : 0)) != 0)
            {
                this.previousLock[cell1Index] = iOneMinus2;
            }
        }

        /// <summary>
        /// Reads previousLock at a truncated index and pushes the result. An index that fails the
        /// range test pushes nothing, so the stack ends one value shorter than on success.
        /// </summary>
        private void NavigateTextFile(MenuStream keywordsID)
        {
            int cell1Index = (int)keywordsID.DeleteDomain(); // pop index

            if ((cell1Index < QueueHelper.SearchFile(1093203) ? QueueHelper.SearchFile(1093207) : (cell1Index < this.previousLock.Length ? 1 : 0)) != 0)
            {
                keywordsID.ToggleAssistant(this.previousLock[cell1Index]); // push mem[index]
            }
        }

        /// <summary>
        /// Replaces a value with its absolute value, so -3.5 becomes 3.5 and the stack size is
        /// unchanged.
        /// </summary>
        private void AllocateView(MenuStream keywordsID)
        {
            double cell11 = keywordsID.DeleteDomain(); // pop
            keywordsID.ToggleAssistant(Math.Abs(cell11)); // ABS
        }

        /// <summary>
        /// Takes two values and pushes their sum, so the stack shrinks by one.
        /// </summary>
        private void RegisterConfig(MenuStream keywordsID)
        {
            double cell11 = keywordsID.DeleteDomain(); // pop
            double cell21 = keywordsID.DeleteDomain(); // pop
            keywordsID.ToggleAssistant(cell21 + cell11); // add
        }

        /// <summary>
        /// Subtracts the value taken first from the one taken second, so taking 3 and then 10
        /// pushes 7. Operand order matters.
        /// </summary>
        private void ExitTemplate(MenuStream keywordsID)
        {
            double cell11 = keywordsID.DeleteDomain(); // pop
            double cell21 = keywordsID.DeleteDomain(); // pop
            keywordsID.ToggleAssistant(cell21 - cell11); // subtract
        }

        /// <summary>
        /// Divides the value taken second by the one taken first, so taking 4 and then 10 pushes
        /// 2.5. When the divisor equals a QueueHelper constant, another constant is pushed instead
        /// of dividing.
        /// </summary>
        private void EditMenu(MenuStream keywordsID)
        {
            double cell11 = keywordsID.DeleteDomain(); // pop
            double cell21 = keywordsID.DeleteDomain(); // pop

            if (cell11 == QueueHelper.ToggleAssistant(1093211))
            {
                keywordsID.ToggleAssistant(QueueHelper.ToggleAssistant(1093219));
            }
            else
            {
                keywordsID.ToggleAssistant(cell21 / cell11); // divide
            }
        }

        private void NavigateStub(MenuStream keywordsID)
        {
            double cell11 = keywordsID.DeleteDomain(); // pop
            keywordsID.ToggleAssistant(-cell11); // NEG
        }

        /// <summary>
        /// Pushes a new random number from a fresh System.Random, narrowed to float. The result
        /// keeps about seven significant digits, and values just below 1 can round to 1. One
        /// specific value is swapped for a constant before the push. Nothing is taken, so the stack
        /// grows by one.
        /// </summary>
        private void SaveSymbol(MenuStream keywordsID)
        {
            System.Random random = new System.Random();
            double value = (float)random.NextDouble();
            if (value == QueueHelper.ToggleAssistant(1093227))
            {
                value = QueueHelper.ToggleAssistant(1093235);
            }
            keywordsID.ToggleAssistant(value);
        }

        /// <summary>
        /// Takes two values and pushes their product, so the stack shrinks by one.
        /// </summary>
        private void JoinTextFile(MenuStream keywordsID)
        {
            double cell11 = keywordsID.DeleteDomain(); // pop
            double cell21 = keywordsID.DeleteDomain(); // pop
            keywordsID.ToggleAssistant(cell21 * cell11); // multiply
        }

        /// <summary>
        /// Takes one value and pushes its square root narrowed to float. Values below a QueueHelper
        /// bound are replaced by a constant first, and Math.Sqrt returns NaN for negative input, so
        /// that bound decides which inputs can produce NaN.
        /// </summary>
        private void FindDialog(MenuStream keywordsID)
        {
            double cell11 = keywordsID.DeleteDomain(); // pop

            if (cell11 < QueueHelper.ToggleAssistant(1093243))
            {
                cell11 = QueueHelper.ToggleAssistant(1093251);
            }

            keywordsID.ToggleAssistant((float)Math.Sqrt(cell11)); // SQRT
        }

        private void CheckDeployment(MenuStream keywordsID)
        {
            keywordsID.DeleteDomain(); // pop
        }

        /// <summary>
        /// Takes two values and pushes them back in the order taken. A stack ending 2, 1 with 1 on
        /// top ends 1, 2, so the top two values swap places.
        /// </summary>
        private void ChangeResource(MenuStream keywordsID)
        {
            double cell11 = keywordsID.DeleteDomain(); // pop cell1 value
            double cell21 = keywordsID.DeleteDomain(); // pop cell2 value

            keywordsID.ToggleAssistant(cell11); // push back cell1 value
            keywordsID.ToggleAssistant(cell21); // push back cell2 value
        }

        /// <summary>
        /// Takes an index and pushes a copy of the stack element at ToggleDialog minus the index
        /// minus a QueueHelper value k, read through the indexer. With ToggleDialog 5, index 1 and
        /// k 1, element 3 is copied. An index that fails the range test against a bound and
        /// ToggleDialog is replaced by a fixed value first.
        /// </summary>
        private void TestCondition(MenuStream keywordsID)
        {
            int cell1Index = (int)keywordsID.DeleteDomain(); // pop index

            if ((cell1Index < QueueHelper.SearchFile(1093259) ? QueueHelper.SearchFile(1093267) : ((cell1Index < keywordsID.ToggleDialog ? 1 : 0) == QueueHelper.SearchFile(1093263) ? 1 : 0)) != 0)
            {
                cell1Index = QueueHelper.SearchFile(1093271); // when index is invalid
            }

            keywordsID.ToggleAssistant(keywordsID[keywordsID.ToggleDialog - cell1Index - QueueHelper.SearchFile(1093275)]);
        }

        /// <summary>
        /// Takes two indices, truncated by the casts. Only when the index taken second exceeds a
        /// QueueHelper bound are both passed to the stack's IncreaseXmlFile, with that one first;
        /// otherwise both are simply consumed.
        /// </summary>
        private void SearchNode(MenuStream keywordsID)
        {
            int cell1Index = (int)keywordsID.DeleteDomain(); // pop index
            int cell2Index = (int)keywordsID.DeleteDomain(); // pop index

            if (cell2Index > QueueHelper.SearchFile(1093279))
            {
                keywordsID.IncreaseXmlFile(cell2Index, cell1Index);
            }
        }

        /// <summary>
        /// Pushes whatever the stack's BuildFile returns, so the stack grows by one.
        /// </summary>
        private void DisposeDockingPane(MenuStream keywordsID)
        {
            keywordsID.ToggleAssistant(keywordsID.BuildFile());
        }
    }
}
