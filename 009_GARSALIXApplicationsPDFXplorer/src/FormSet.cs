/*
 * Converts each parsed content-stream operator into one call on a ControlQueue, by overriding the
 * parser's LoadReference, which receives the operator with its numeric operands as a double array
 * and its object operands as a list. When the queue's HideNode flag is set at construction, a
 * ContentExtractor is built over the same file manager and content bytes. Each operator is then
 * handed to that extractor first, and cases that need a built object read it from the extractor's
 * ViewToolbox and clear that collection. Object operands are resolved through the base parser's
 * file manager where a case needs them. Without an extractor those built objects are null, and
 * inline image data is decoded here instead.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Parser callback whose only outputs are calls on the queue held in optionsToken; the optional
    /// extractor is fed the same operators so it can prepare objects for the cases that forward
    /// one.
    /// </summary>
    internal class FormSet : ContentStreamParser
    {
        /// <summary>
        /// Null unless the queue's HideNode flag was true at construction; every use in
        /// LoadReference tests it for null first. Its name matches parameters of both the
        /// constructor and LoadReference, which are a FileManager and an operator type, so the
        /// this. prefix is what selects the field.
        /// </summary>
        private ContentExtractor keywordsID;
        /// <summary>
        /// Target of every handled operator. It is never null-checked, and the constructor reads
        /// its HideNode flag, so a null queue fails there with a NullReferenceException before any
        /// operator is parsed.
        /// </summary>
        private ControlQueue optionsToken;
        private StubHelper colorCount;

        /// <summary>
        /// The FileManager and the content bytes go to the base parser; the same two values also
        /// feed the extractor, so both parse one source through one file manager.
        /// </summary>
        internal FormSet(FileManager keywordsID, ControlQueue windowAvailable, 
            byte[] firstCategory)
            : base(keywordsID, firstCategory)
        {
            this.optionsToken = windowAvailable;
            // The flag is read once here; changing HideNode later does not add or remove the
            // extractor.
            if (windowAvailable.HideNode)
            {
                // Unqualified keywordsID here is the FileManager parameter, not the field being
                // assigned.
                this.keywordsID = new ContentExtractor(keywordsID, QueueHelper.SearchFile(2641981), firstCategory);

                // The DirectorySite is fully configured before it is attached, so the extractor
                // never holds a partly set site.
                DirectorySite tempController = new DirectorySite(null);
                // Takes the GenerateView value of the same file manager the parser was built with.
                tempController.DeleteDomain = keywordsID.GenerateView;
                // Each flag is true only when the looked-up number is non-zero, whatever its sign.
                tempController.OpenNetwork = QueueHelper.SearchFile(2641985) != 0;
                tempController.ListActivity = QueueHelper.SearchFile(2641989) != 0;
                this.keywordsID.AttachDirectory = tempController;
            }
        }

        /// <summary>
        /// Returns a new array of at most count values taken from source starting at sourceIndex,
        /// clipped to what source holds. For a source of length 5 with sourceIndex 1, available is
        /// 4: count 3 gives 3 values, count 10 gives 4, and count 0 gives an empty array. The
        /// result is never null, so callers that need a null for "no values" decide that
        /// themselves.
        /// </summary>
        private static double[] CopyOperands(double[] source, double count, int sourceIndex, int destinationIndex)
        {
            // A sourceIndex at or past the end gives 0 rather than a negative length, so the copy
            // is skipped and an empty array comes back.
            int available = Math.Max(0, source.Length - sourceIndex);
            // The count is a double operand: any value not above zero, NaN included, gives 0, and
            // a fractional count is truncated, so 2.7 with 4 available copies 2 values.
            int length = count > 0 ? (int)Math.Min(count, available) : 0;
            double[] result = new double[length];
            // Array.Copy is only reached with a positive length, so an empty result never touches
            // source.
            if (length > 0)
            {
                Array.Copy(source, sourceIndex, result, destinationIndex, length);
            }
            return result;
        }

        /// <summary>
        /// Runs once per parsed operator; the parameter keywordsID is the operator type and
        /// windowAvailable holds its numeric operands. Operators with no case fall through the
        /// switch and reach only the extractor. Each numeric case reads windowAvailable by fixed
        /// positions, and C# array indexing throws IndexOutOfRangeException when fewer operands are
        /// present than a case reads.
        /// </summary>
        public override void LoadReference(PDFContentStreamOperatorType keywordsID,
            double[] windowAvailable, List<PdfObject> firstCategory)
        {
            // The extractor sees the operator before the switch runs, so any object it stores in
            // ViewToolbox for this operator is already there when a case below reads it.
            if (null != this.keywordsID)
            {
                this.keywordsID.LoadReference(keywordsID, windowAvailable, firstCategory);
            }

            // These three start as null and stay null when there is no extractor, so the queue
            // methods that receive them must accept null.
            AspectLayout tempWs = null;
            PageTextToken tempItemManager = null;
            ActionSet tempLineEditor = null;
            switch (keywordsID)
            {
                // The cases from here to op_cs take no operands and only signal the queue.
                case PDFContentStreamOperatorType.op_BMC:
                    {
                        this.optionsToken.ToggleAssistant();
                        break;
                    }
                case PDFContentStreamOperatorType.op_BT:
                    {
                        this.optionsToken.BuildFile();
                        break;
                    } 
                case PDFContentStreamOperatorType.op_B:
                    {
                        this.optionsToken.DeleteDomain();
                        break;
                    }
                case PDFContentStreamOperatorType.op_b:
                    {
                        this.optionsToken.DeployEditor();
                        break;
                    }
                case PDFContentStreamOperatorType.op_cm:
                    {
                        this.optionsToken.LoadOutline();
                        break;
                    }
                case PDFContentStreamOperatorType.op_CS:
                    {
                        this.optionsToken.ToggleBitmap();
                        break;
                    }
                case PDFContentStreamOperatorType.op_cs:
                    {
                        this.optionsToken.IncreaseXmlFile();
                        break;
                    } 
                case PDFContentStreamOperatorType.op_c:
                    {
                        this.optionsToken.OpenNetwork();
                        break;
                    }
                case PDFContentStreamOperatorType.op_d0:
                    {
                        this.optionsToken.ListActivity();
                        break;
                    }
                // From op_d1 down to op_s each case follows one pattern: take the extractor's
                // entry under this case's own key as an AspectLayout, clear the toolbox, and pass
                // the layout on. The as cast yields null when the entry is not an AspectLayout.
                // The clear keeps an object built for one operator from being read by a later one.
                case PDFContentStreamOperatorType.op_d1:
                    {
                        if (null != this.keywordsID)
                        {
                            tempWs = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641341)] as AspectLayout;
                            this.keywordsID.ViewToolbox.Clear();
                        }
                        this.optionsToken.AttachView(tempWs);
                        break;
                    }
                // Same pattern as op_d1 with its own key; the result goes to ExitProject.
                case PDFContentStreamOperatorType.op_Do:
                    {
                        if (null != this.keywordsID)
                        {
                            tempWs = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641345)] as AspectLayout;
                            this.keywordsID.ViewToolbox.Clear();
                        }
                        this.optionsToken.ExitProject(tempWs);
                        break;
                    }
                case PDFContentStreamOperatorType.op_DP:
                    {
                        if(null != this.keywordsID)
                        {
                            tempWs = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641349)] as AspectLayout;
                            this.keywordsID.ViewToolbox.Clear();
                        }
                        this.optionsToken.CheckBookmark(tempWs);
                        break;
                    }
                // Same pattern with its own key; the layout, or null without an extractor, goes to
                // ResolvePane.
                case PDFContentStreamOperatorType.op_EI:
                    {
                        if (null != this.keywordsID)
                        {
                            tempWs = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641353)] as AspectLayout;
                            this.keywordsID.ViewToolbox.Clear();
                        }
                        this.optionsToken.ResolvePane(tempWs);
                        break;
                    }
                case PDFContentStreamOperatorType.op_EMC:
                    {
                        if (null != this.keywordsID)
                        {
                            tempWs = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641357)] as AspectLayout;
                            this.keywordsID.ViewToolbox.Clear();
                        }
                        this.optionsToken.OpenOutline(tempWs);
                        break;
                    }
                // Same pattern; the key differs from every other case, so each case reads only the
                // entry prepared under it.
                case PDFContentStreamOperatorType.op_Q:
                    {
                        if (null != this.keywordsID)
                        {
                            tempWs = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641361)] as AspectLayout;
                            this.keywordsID.ViewToolbox.Clear();
                        }
                        this.optionsToken.JoinStub(tempWs);
                        break;
                    }
                case PDFContentStreamOperatorType.op_rg:
                    {
                        if(null != this.keywordsID)
                        {
                            tempWs = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641365)] as AspectLayout;
                            this.keywordsID.ViewToolbox.Clear();
                        }
                        this.optionsToken.FormatTextFile(tempWs);
                        break;
                    }
                case PDFContentStreamOperatorType.op_RG:
                    {
                        if (null != this.keywordsID)
                        {
                            tempWs = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641369)] as AspectLayout;
                            this.keywordsID.ViewToolbox.Clear();
                        }
                        this.optionsToken.SortEmulator(tempWs);
                        break;
                    }
                case PDFContentStreamOperatorType.op_ri:
                    {
                        if (null != this.keywordsID)
                        {
                            tempWs = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641373)] as AspectLayout;
                            this.keywordsID.ViewToolbox.Clear();
                        }
                        this.optionsToken.PublishReference(tempWs);
                        break;
                    }
                // Same lookup-and-clear pattern; the layout goes to DisableOutline.
                case PDFContentStreamOperatorType.op_scn:
                    {
                        if (null != this.keywordsID)
                        {
                            tempWs = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641377)] as AspectLayout;
                            this.keywordsID.ViewToolbox.Clear();
                        }
                        this.optionsToken.DisableOutline(tempWs);
                        break;
                    }
                case PDFContentStreamOperatorType.op_SCN:
                    {
                        if (null != this.keywordsID)
                        {
                            tempWs = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641381)] as AspectLayout;
                            this.keywordsID.ViewToolbox.Clear();
                        }
                        this.optionsToken.BatchBuildToolbar(tempWs);
                        break;
                    }
                // Last case of the AspectLayout pattern; BuildDevice may receive null.
                case PDFContentStreamOperatorType.op_s:
                    {
                        if (null != this.keywordsID)
                        {
                            tempWs = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641385)] as AspectLayout;
                            this.keywordsID.ViewToolbox.Clear();
                        }
                        this.optionsToken.BuildDevice(tempWs);
                        break;
                    }
                // Six operands are forwarded in the order of their looked-up positions; all six
                // must be present in windowAvailable.
                case PDFContentStreamOperatorType.ConcatenateMatrix:
                    {
                        this.optionsToken.UncheckTextFile(windowAvailable[QueueHelper.SearchFile(2641389)], windowAvailable[QueueHelper.SearchFile(2641393)], windowAvailable[QueueHelper.SearchFile(2641397)], 
                            windowAvailable[QueueHelper.SearchFile(2641401)], windowAvailable[QueueHelper.SearchFile(2641405)], windowAvailable[QueueHelper.SearchFile(2641409)]);
                        break;
                    }
                // The cases from here to op_Tz forward between one and six operands taken by
                // position, with no object operands involved.
                case PDFContentStreamOperatorType.op_sh:
                    {
                        this.optionsToken.AllocateNode(windowAvailable[QueueHelper.SearchFile(2641413)], windowAvailable[QueueHelper.SearchFile(2641417)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Tc:
                    {
                        // Six values, as for ConcatenateMatrix, each from its own position, going
                        // to EnableWindow.
                        this.optionsToken.EnableWindow(windowAvailable[QueueHelper.SearchFile(2641421)], windowAvailable[QueueHelper.SearchFile(2641425)], windowAvailable[QueueHelper.SearchFile(2641429)],
                            windowAvailable[QueueHelper.SearchFile(2641433)], windowAvailable[QueueHelper.SearchFile(2641437)], windowAvailable[QueueHelper.SearchFile(2641441)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Td:
                    {
                        this.optionsToken.SearchLine(windowAvailable[QueueHelper.SearchFile(2641445)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_TD:
                    {
                        this.optionsToken.SelectResource(windowAvailable[QueueHelper.SearchFile(2641449)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Tf:
                    {
                        // Three operands are read here and in op_Tj; op_TJ and op_TL read four.
                        this.optionsToken.GenerateRegistry(windowAvailable[QueueHelper.SearchFile(2641453)], windowAvailable[QueueHelper.SearchFile(2641457)], windowAvailable[QueueHelper.SearchFile(2641461)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Tj:
                    {
                        this.optionsToken.DisconnectBitmap(windowAvailable[QueueHelper.SearchFile(2641465)], windowAvailable[QueueHelper.SearchFile(2641469)], windowAvailable[QueueHelper.SearchFile(2641473)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_TJ:
                    {
                        this.optionsToken.CheckDialog(windowAvailable[QueueHelper.SearchFile(2641477)], windowAvailable[QueueHelper.SearchFile(2641481)], windowAvailable[QueueHelper.SearchFile(2641485)], windowAvailable[QueueHelper.SearchFile(2641489)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_TL:
                    {
                        this.optionsToken.ExitDevice(windowAvailable[QueueHelper.SearchFile(2641493)], windowAvailable[QueueHelper.SearchFile(2641497)], windowAvailable[QueueHelper.SearchFile(2641501)], windowAvailable[QueueHelper.SearchFile(2641505)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Tm:
                    {
                        this.optionsToken.UncheckDevice(windowAvailable[QueueHelper.SearchFile(2641509)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Tr:
                    {
                        this.optionsToken.DeleteEditor(windowAvailable[QueueHelper.SearchFile(2641513)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Ts:
                    {
                        // The cast truncates toward zero, so 2.9 becomes 2 and -1.5 becomes -1;
                        // op_Tw and op_Z8 convert the same way.
                        this.optionsToken.CopyProcess((int)windowAvailable[QueueHelper.SearchFile(2641517)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Tw:
                    {
                        this.optionsToken.DisableAddin((int)windowAvailable[QueueHelper.SearchFile(2641521)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Tz:
                    {
                        // A single operand passed on unchanged as a double.
                        this.optionsToken.ToggleMenu(windowAvailable[QueueHelper.SearchFile(2641525)]);
                        break;
                    }
                case PDFContentStreamOperatorType.SetLineDashPattern:
                    {
                        PdfArray tempDataTableVirt = null;
                        // The count check keeps the list index in range; with too few object
                        // operands the array stays null.
                        if (firstCategory.Count > QueueHelper.SearchFile(2641529))
                        {
                            tempDataTableVirt = firstCategory[QueueHelper.SearchFile(2641533)] as PdfArray;
                        }
                        // A null operand, or one that is not a PdfArray, gives a null array
                        // to LoadConnection.
                        double[] tempBmpVirt = null != tempDataTableVirt ? tempDataTableVirt.IncreaseDomain() : null;

                        // The second argument is a numeric operand and is read whether or not an
                        // array was found.
                        this.optionsToken.LoadConnection(tempBmpVirt, windowAvailable[QueueHelper.SearchFile(2641537)]);
                        break;
                    }
                case PDFContentStreamOperatorType.MoveTo:
                    {
                        // The path cases MoveTo through VCurveTo forward two, four or six
                        // positional operands unchanged.
                        this.optionsToken.OpenStream(windowAvailable[QueueHelper.SearchFile(2641541)], windowAvailable[QueueHelper.SearchFile(2641545)]);
                        break;
                    }
                case PDFContentStreamOperatorType.LineTo:
                    {
                        this.optionsToken.GenerateView(windowAvailable[QueueHelper.SearchFile(2641549)], windowAvailable[QueueHelper.SearchFile(2641553)]);
                        break;
                    }
                case PDFContentStreamOperatorType.Rectangle:
                    {
                        // Four operands; all must exist, as with the curve cases below.
                        this.optionsToken.AllocateTemplate(windowAvailable[QueueHelper.SearchFile(2641557)], windowAvailable[QueueHelper.SearchFile(2641561)], windowAvailable[QueueHelper.SearchFile(2641565)], windowAvailable[QueueHelper.SearchFile(2641569)]);
                        break;
                    }
                case PDFContentStreamOperatorType.CCurveTo:
                    {
                        this.optionsToken.IncreaseForm(windowAvailable[QueueHelper.SearchFile(2641573)], windowAvailable[QueueHelper.SearchFile(2641577)], windowAvailable[QueueHelper.SearchFile(2641581)], 
                            windowAvailable[QueueHelper.SearchFile(2641585)], windowAvailable[QueueHelper.SearchFile(2641589)], windowAvailable[QueueHelper.SearchFile(2641593)]);
                        break;
                    }
                case PDFContentStreamOperatorType.YCurveTo:
                    {
                        this.optionsToken.NavigateAssembly(windowAvailable[QueueHelper.SearchFile(2641597)], windowAvailable[QueueHelper.SearchFile(2641601)],
                            windowAvailable[QueueHelper.SearchFile(2641605)], windowAvailable[QueueHelper.SearchFile(2641609)]);
                        break;
                    }
                case PDFContentStreamOperatorType.VCurveTo:
                    {
                        this.optionsToken.SaveComponent(windowAvailable[QueueHelper.SearchFile(2641613)], windowAvailable[QueueHelper.SearchFile(2641617)], 
                            windowAvailable[QueueHelper.SearchFile(2641621)], windowAvailable[QueueHelper.SearchFile(2641625)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Apostroph:
                    {
                        // The number of values to copy is itself one of the operands, so a short
                        // or negative count yields fewer values or an empty array rather than an
                        // exception in CopyOperands.
                        double[] tempEnableDomain = CopyOperands(windowAvailable, windowAvailable[QueueHelper.SearchFile(2641629)], QueueHelper.SearchFile(2641633), QueueHelper.SearchFile(2641637));

                        this.optionsToken.TestCondition(tempEnableDomain);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Quotation:
                    {
                        // Same slicing as op_Apostroph with its own positions; both hand
                        // TestCondition a non-null array, possibly empty.
                        double[] tempStandardConn = CopyOperands(windowAvailable, windowAvailable[QueueHelper.SearchFile(2641641)], QueueHelper.SearchFile(2641645), QueueHelper.SearchFile(2641649));

                        this.optionsToken.TestCondition(tempStandardConn);
                        break;
                    } 
                case PDFContentStreamOperatorType.op_DoubleQuotation:
                    {
                        double[] tempPktParent = null;
                        // The slice is taken only when the operand exceeds the threshold;
                        // otherwise null goes to the queue, unlike op_Apostroph, which always
                        // sends an array.
                        if (windowAvailable[QueueHelper.SearchFile(2641653)] > QueueHelper.ToggleAssistant(2641657))
                        {
                            tempPktParent = CopyOperands(windowAvailable, windowAvailable[QueueHelper.SearchFile(2641665)], QueueHelper.SearchFile(2641669), QueueHelper.SearchFile(2641673));
                        }

                        GroupEditor tempItemRef = null;
                        PdfDictionary tempItemMap = null;
                        // With enough object operands, the operand is taken as a GroupEditor (null
                        // if it is another type) and resolved to a dictionary.
                        if (firstCategory.Count > QueueHelper.SearchFile(2641677))
                        {
                            tempItemRef = firstCategory[QueueHelper.SearchFile(2641681)] as GroupEditor;
                            // timerMap is not declared in this class, so it comes from the base
                            // parser; it is cast to FileManager at each use.
                            FileManager temp = timerMap as FileManager;
                            tempItemMap = temp.SearchNode(tempItemRef);
                        }

                        // The operator handler runs before FormatRegistry, so the queue sees the
                        // numbers and reference first and any resolved dictionary second.
                        this.optionsToken.DisposeDockingPane(tempPktParent, tempItemRef);
                        if (null != tempItemMap)
                        {
                            // Called only when resolution gave a dictionary, so FormatRegistry
                            // never receives null from here.
                            this.optionsToken.FormatRegistry(tempItemMap);
                        }
                        break;
                    }
                case PDFContentStreamOperatorType.op_X:
                    {
                        double[] tempPktChild = null;
                        // Same shape as op_DoubleQuotation with its own positions: a thresholded
                        // slice, a resolved reference, then the dictionary when found.
                        if (windowAvailable[QueueHelper.SearchFile(2641685)] > QueueHelper.ToggleAssistant(2641689))
                        {
                            tempPktChild = CopyOperands(windowAvailable, windowAvailable[QueueHelper.SearchFile(2641697)], QueueHelper.SearchFile(2641701), QueueHelper.SearchFile(2641705));
                        }
                        GroupEditor tempItemRef = null;
                        PdfDictionary tempItemMap = null;
                        if (firstCategory.Count > QueueHelper.SearchFile(2641709))
                        {
                            tempItemRef = firstCategory[QueueHelper.SearchFile(2641713)] as GroupEditor;
                            FileManager temp = timerMap as FileManager;
                            tempItemMap = temp.SearchNode(tempItemRef);
                        }

                        // ExitIcon runs before FormatRegistry, matching the order of
                        // op_DoubleQuotation.
                        this.optionsToken.ExitIcon(tempPktChild, tempItemRef);
                        if (null != tempItemMap)
                        {
                            this.optionsToken.FormatRegistry(tempItemMap);
                        }
                        break;
                    }
                case PDFContentStreamOperatorType.op_x:
                    {
                        GroupEditor tempLastItemRef = null;
                        PdfObject tempItemModel = null;
                        // With enough object operands, the reference is resolved through the file
                        // manager's TestCondition.
                        if (firstCategory.Count > QueueHelper.SearchFile(2641717))
                        {
                            tempLastItemRef = firstCategory[QueueHelper.SearchFile(2641721)] as GroupEditor;
                            FileManager temp = timerMap as FileManager;
                            tempItemModel = temp.TestCondition(tempLastItemRef);
                            // When resolution gives nothing, the reference object itself stands
                            // in, so DeleteEditor still gets a value whenever an operand was
                            // present.
                            if (null == tempItemModel)
                            {
                                tempItemModel = tempLastItemRef;
                            }
                        }

                        // With too few object operands both values are null, and DeleteEditor
                        // receives null.
                        this.optionsToken.ConnectAction(tempLastItemRef, BitmapInvoker.DeleteEditor(tempItemModel));
                        break;
                    }
                case PDFContentStreamOperatorType.op_y1:
                    {
                        GroupEditor tempLastItemRef = null;
                        PdfObject tempItemModel = null;
                        // Same resolution and fallback as op_x with its own positions; only the
                        // queue method differs.
                        if (firstCategory.Count > QueueHelper.SearchFile(2641725))
                        {
                            tempLastItemRef = firstCategory[QueueHelper.SearchFile(2641729)] as GroupEditor;
                            FileManager temp = timerMap as FileManager;
                            tempItemModel = temp.TestCondition(tempLastItemRef);
                            if (null == tempItemModel)
                            {
                                tempItemModel = tempLastItemRef;
                            }
                        }
                        this.optionsToken.QuoteAssembly(tempLastItemRef, BitmapInvoker.DeleteEditor(tempItemModel));
                        break;
                    }
                case PDFContentStreamOperatorType.SetGraphicsState:
                    {
                        GroupEditor tempItemRef = null;
                        ReferenceManager tempDataMgr = null;
                        if (firstCategory.Count > QueueHelper.SearchFile(2641733))
                        {
                            tempItemRef = firstCategory[QueueHelper.SearchFile(2641737)] as GroupEditor;
                            FileManager temp = timerMap as FileManager;
                            // The as cast gives null when FindDialog returns something other than
                            // a ReferenceManager, and OrderTreeNode is called either way.
                            tempDataMgr = temp.FindDialog(tempItemRef) as ReferenceManager;
                        }

                        this.optionsToken.OrderTreeNode(tempItemRef, tempDataMgr);
                        break;
                    }
                case PDFContentStreamOperatorType.SetShading:
                    {
                        GroupEditor tempItemRef = null;
                        PdfDictionary tempItemCollect = null;
                        if (firstCategory.Count > QueueHelper.SearchFile(2641741))
                        {
                            tempItemRef = firstCategory[QueueHelper.SearchFile(2641745)] as GroupEditor;
                            FileManager temp = timerMap as FileManager;
                            // Resolution here goes through the file manager's DisposeDockingPane;
                            // both values are null when the operand list is too short.
                            tempItemCollect = temp.DisposeDockingPane(tempItemRef);
                        }
                        this.optionsToken.SplitActivator(tempItemRef, tempItemCollect);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Z2:
                    {
                        GroupEditor tempLastItemRef = null;
                        // Only the reference is forwarded; it is not resolved through the file
                        // manager.
                        if (firstCategory.Count > QueueHelper.SearchFile(2641749))
                        {
                            tempLastItemRef = firstCategory[QueueHelper.SearchFile(2641753)] as GroupEditor;
                        }

                        this.optionsToken.SaveConfig(tempLastItemRef);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Z3:
                    {
                        // The cases op_Z3 through op_Z7 each forward one operand unchanged.
                        this.optionsToken.ReplaceFunction(windowAvailable[QueueHelper.SearchFile(2641757)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Z4:
                    {
                        this.optionsToken.AttachProcess(windowAvailable[QueueHelper.SearchFile(2641761)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Z5:
                    {
                        this.optionsToken.NavigateTextFile(windowAvailable[QueueHelper.SearchFile(2641765)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Z6:
                    {
                        this.optionsToken.AllocateView(windowAvailable[QueueHelper.SearchFile(2641769)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Z7:
                    {
                        this.optionsToken.JoinEmulator(windowAvailable[QueueHelper.SearchFile(2641773)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Z8:
                    {
                        // Truncated to int, as in op_Ts.
                        this.optionsToken.RegisterConfig((int)windowAvailable[QueueHelper.SearchFile(2641777)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Z9:
                    {
                        // op_Z9 and op_Z10 forward two operands; op_Z11 forwards six.
                        this.optionsToken.ExitTemplate(windowAvailable[QueueHelper.SearchFile(2641781)], windowAvailable[QueueHelper.SearchFile(2641785)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Z10:
                    {
                        this.optionsToken.EditMenu(windowAvailable[QueueHelper.SearchFile(2641789)], windowAvailable[QueueHelper.SearchFile(2641793)]);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Z11:
                    {
                        this.optionsToken.NavigateStub(windowAvailable[QueueHelper.SearchFile(2641797)], windowAvailable[QueueHelper.SearchFile(2641801)], windowAvailable[QueueHelper.SearchFile(2641805)],
                            windowAvailable[QueueHelper.SearchFile(2641809)], windowAvailable[QueueHelper.SearchFile(2641813)], windowAvailable[QueueHelper.SearchFile(2641817)]);
                        break;
                    }
                case PDFContentStreamOperatorType.SetTextFontAndSize:
                    {
                        GroupEditor tempItemRef = null;
                        PdfDictionary tempItemMap = null;
                        // The reference is resolved with the file manager's ChangeResource; too
                        // few object operands leave both values null.
                        if (firstCategory.Count > QueueHelper.SearchFile(2641821))
                        {
                            tempItemRef = firstCategory[QueueHelper.SearchFile(2641825)] as GroupEditor;
                            FileManager temp = timerMap as FileManager;
                            tempItemMap = temp.ChangeResource(tempItemRef);
                        }

                        // The second value starts at a default and is replaced by the operand only
                        // when that operand exceeds the threshold; otherwise the default goes to
                        // SaveSymbol.
                        double tempItemLayout = QueueHelper.ToggleAssistant(2641829);
                        if (windowAvailable[QueueHelper.SearchFile(2641837)] > QueueHelper.ToggleAssistant(2641841))
                        {
                            tempItemLayout = windowAvailable[QueueHelper.SearchFile(2641849)];
                        }

                        this.optionsToken.SaveSymbol(tempItemRef, tempItemLayout, tempItemMap);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Z1_x:
                    {
                        SolutionService tempDataLib = null;
                        // The first object operand is taken as a SolutionService; a wrong type or
                        // too short a list gives null.
                        if (firstCategory.Count > QueueHelper.SearchFile(2641853))
                        {
                            tempDataLib = firstCategory[QueueHelper.SearchFile(2641857)] as SolutionService;
                        }

                        if (null != this.keywordsID)
                        {
                            // The extractor's entry is read as a PageTextToken this time, and the
                            // toolbox is cleared as in the AspectLayout cases.
                            tempItemManager = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641861)] as PageTextToken;
                            this.keywordsID.ViewToolbox.Clear();
                        }

                        this.optionsToken.JoinTextFile(tempDataLib, tempItemManager);
                        break;
                    }
                case PDFContentStreamOperatorType.ShowText2:
                    {
                        PdfArray tempDataLibScheme = null;
                        // Like op_Z1_x, except the object operand is taken as a PdfArray and goes
                        // to FindDialog.
                        if (firstCategory.Count > QueueHelper.SearchFile(2641865))
                        {
                            tempDataLibScheme = firstCategory[QueueHelper.SearchFile(2641869)] as PdfArray;
                        }

                        if (null != this.keywordsID)
                        {
                            tempItemManager = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641873)] as PageTextToken;
                            this.keywordsID.ViewToolbox.Clear();
                        }

                        this.optionsToken.FindDialog(tempDataLibScheme, tempItemManager);
                        break;
                    }
                case PDFContentStreamOperatorType.op_W_n:
                    {
                        SolutionService tempDataLib = null;
                        // Same shape as op_Z1_x with its own positions; the pair goes to
                        // CheckDeployment.
                        if (firstCategory.Count > QueueHelper.SearchFile(2641877))
                        {
                            tempDataLib = firstCategory[QueueHelper.SearchFile(2641881)] as SolutionService;
                        }

                        if (null != this.keywordsID)
                        {
                            tempItemManager = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641885)] as PageTextToken;
                            this.keywordsID.ViewToolbox.Clear();
                        }

                        this.optionsToken.CheckDeployment(tempDataLib, tempItemManager);
                        break;
                    }
                case PDFContentStreamOperatorType.ShowText4:
                    {
                        SolutionService tempDataLib = null;
                        if (firstCategory.Count > QueueHelper.SearchFile(2641889))
                        {
                            tempDataLib = firstCategory[QueueHelper.SearchFile(2641893)] as SolutionService;
                        }

                        if (null != this.keywordsID)
                        {
                            tempItemManager = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641897)] as PageTextToken;
                            this.keywordsID.ViewToolbox.Clear();
                        }

                        // Adds two numeric operands between the object and the token; those
                        // operands must be present.
                        this.optionsToken.ChangeResource(tempDataLib, windowAvailable[QueueHelper.SearchFile(2641901)], windowAvailable[QueueHelper.SearchFile(2641905)], tempItemManager);
                        break;
                    }

                case PDFContentStreamOperatorType.op_W_star:
                    {
                        GroupEditor tempItemRef = null;
                        // Only the first object operand is guarded by the count check; the second
                        // is cast with as, so a non-dictionary becomes null.
                        if (firstCategory.Count > QueueHelper.SearchFile(2641909))
                        {
                            tempItemRef = firstCategory[QueueHelper.SearchFile(2641913)] as GroupEditor;
                        }

                        this.optionsToken.AttachToolbox(tempItemRef, firstCategory[QueueHelper.SearchFile(2641917)] as PdfDictionary);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Y_x:
                    {
                        GroupEditor tempItemRef = null;
                        if (firstCategory.Count > QueueHelper.SearchFile(2641921))
                        {
                            // A single optional reference, null when absent or not a GroupEditor.
                            tempItemRef = firstCategory[QueueHelper.SearchFile(2641925)] as GroupEditor;
                        }

                        this.optionsToken.QuoteRegistry(tempItemRef);
                        break;
                    }
                case PDFContentStreamOperatorType.op_Y_n:
                    {
                        GroupEditor tempItemRef = null;
                        if (firstCategory.Count > QueueHelper.SearchFile(2641929))
                        {
                            tempItemRef = firstCategory[QueueHelper.SearchFile(2641933)] as GroupEditor;
                        }

                        // The second object operand is cast with as, as in op_W_star, so anything
                        // but a dictionary arrives as null.
                        this.optionsToken.TestNetwork(tempItemRef, firstCategory[QueueHelper.SearchFile(2641937)] as PdfDictionary );
                        break;
                    }

                case PDFContentStreamOperatorType.op_Y_star:
                    {
                        GroupEditor tempItemRef = null;
                        if (firstCategory.Count > QueueHelper.SearchFile(2641941))
                        {
                            tempItemRef = firstCategory[QueueHelper.SearchFile(2641945)] as GroupEditor;
                        }

                        // Same single-reference pattern as op_Y_x.
                        this.optionsToken.IncreaseDomain(tempItemRef);
                        break;
                    }
                // With an extractor, the inline image comes from it as an ActionSet; without one,
                // the image data is read and decoded here. Either way ClearDomain receives a
                // stream and, only in the extractor path, the ActionSet.
                case PDFContentStreamOperatorType.BeginImage:
                    {
                        if (null != this.keywordsID)
                        {
                            tempLineEditor = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641949)] as ActionSet;
                            this.keywordsID.ViewToolbox.Clear();
                            // The entry must be an ActionSet, as its DisableAddin member is read
                            // without a null check.
                            this.optionsToken.ClearDomain(tempLineEditor.DisableAddin.SortEmulator, tempLineEditor);
                        }
                        else
                        {
                            // fontCount and parentNames are not declared in this class, so they
                            // come from the base parser; the dictionary they yield holds the
                            // image's entries.
                            PdfDictionary tempItemRef = fontCount.DeleteDomain(parentNames, QueueHelper.SearchFile(2641953), QueueHelper.SearchFile(2641957));
                            GroupEditor tempItemRef2 = tempItemRef[AspectSettings.propStoreDisposed] as GroupEditor;
                            // CopyMenu receives the file manager, the dictionary and a flag that
                            // is true only for a non-zero looked-up value; its result holds the
                            // data buffer and a flag checked below.
                            DriveLayout tempDriveLayout = CopyMenu(timerMap as FileManager, tempItemRef, QueueHelper.SearchFile(2641961) != 0, null);
                            PdfObject tempItemModel = tempItemRef[AspectSettings.childPath];

                            // The buffer is exactly the data's length because a MemoryStream over
                            // a fixed byte array cannot grow; WriteTo then fills it completely.
                            byte[] tempEncodedPk = new byte[tempDriveLayout.GenerateRegistry.Length];

                            MemoryStream tempMstream = new MemoryStream(tempEncodedPk);
                            tempDriveLayout.GenerateRegistry.WriteTo(tempMstream);

                            // When the flag is set, bytes are inverted with bitwise NOT at a fixed
                            // stride from a fixed start, so 0x0F becomes 0xF0 and 0x00 becomes
                            // 0xFF; bytes between stride positions are left as they are.
                            if (tempDriveLayout.PublishReference)
                            {
                                for (int tempI = QueueHelper.SearchFile(2641965); tempI < tempEncodedPk.Length; tempI += QueueHelper.SearchFile(2641969))
                                {
                                    tempEncodedPk[tempI] = (byte)~tempEncodedPk[tempI];
                                }
                            }

                            // The decoded bytes become the data of a stream holding the same
                            // entries; its filter entry is cleared, as the data is no longer encoded.
                            ViewEditor tempInlineStream = tempItemRef.RemoveFile();
                            tempInlineStream.UnregisterActivator = new StreamBuffer(tempEncodedPk);
                            tempInlineStream[AspectSettings.outputInitialized] = null;
                            // Null as the second argument marks a stream decoded here, against the
                            // ActionSet passed in the extractor path.
                            this.optionsToken.ClearDomain(tempInlineStream, null);
                            
                        }
                        break;
                    }
                // The first object operand is resolved to a ViewEditor; its string entry then
                // chooses between the extractor-backed EditPage path and SaveConnection followed
                // by DeleteIcon. Only the EditPage branch with a resolved editor reads and clears
                // the extractor's toolbox.
                case PDFContentStreamOperatorType.DisplayXObject:
                    {
                        string tempCheckResource = null;
                        GroupEditor tempItemRef = firstCategory[QueueHelper.SearchFile(2641973)] as GroupEditor;
                        FileManager tempBrw = timerMap as FileManager;
                        // The as cast leaves null when resolution gives something that is not a
                        // ViewEditor, which sends control to the final else.
                        ViewEditor tempMemberEditor = tempBrw.CheckDeployment(tempItemRef) as ViewEditor;

                        if(null != tempMemberEditor)
                        {
                            // Reads one named string entry from the editor; == between strings
                            // compares their values in C#, not their references.
                            tempCheckResource = tempMemberEditor.BuildEmulator(LineManager.ExtractControl(2322), null);
                            if (LineManager.ExtractControl(14706) == tempCheckResource)
                            {
                                if (null != this.keywordsID)
                                {
                                    tempLineEditor = this.keywordsID.ViewToolbox[QueueHelper.SearchFile(2641977)] as ActionSet;
                                    this.keywordsID.ViewToolbox.Clear();
                                }
                                // tempLineEditor is null here when there is no extractor or its
                                // entry is not an ActionSet.
                                this.optionsToken.EditPage(tempItemRef, tempMemberEditor, tempLineEditor);
                            }
                            else
                            {
                                // SaveConnection gets the reference and editor before DeleteIcon
                                // gets the editor alone.
                                this.optionsToken.SaveConnection(tempItemRef, tempMemberEditor);
                                this.optionsToken.DeleteIcon(tempMemberEditor);
                            }
                        }
                        else
                        {
                            // Here the editor is null and tempLineEditor was never assigned in
                            // this case, so EditPage gets the reference with two nulls.
                            this.optionsToken.EditPage(tempItemRef, tempMemberEditor, tempLineEditor);
                        }
                        break;
                    }
            }
        }
    }
}
