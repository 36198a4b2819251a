/*
 * Writes drawing operations through ClientHelper into the BitmapEventArgs held by the ViewEditor's
 * UnregisterActivator, while the FileManager registers referenced objects and returns the names
 * those operations use. Shape overloads fill in defaults and funnel into one final overload. That
 * overload applies the MenuItemInfo and PathLoader to the MethodConverter on top of the uriSet
 * stack, emits geometry, then emits a finishing call chosen by which argument is present. Stack
 * pushes and pops travel with ClientHelper.PublishReference and BatchBuildToolbar, so they must
 * stay paired. The firstCategory counter numbers the sections ExitTemplate opens, and EditMenu or
 * RegisterConfig ends them.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class DirectoryStream
    {
        /// <summary>
        /// Byte buffer whose length comes from a QueueHelper.SearchFile result in the constructor.
        /// DeployEditor hands out this same array rather than a copy, so bytes written by callers
        /// land here.
        /// </summary>
        private byte[] keywordsID;

        /// <summary>
        /// Second byte buffer, sized the same way from another QueueHelper.SearchFile result and
        /// returned unchanged by LoadOutline.
        /// </summary>
        private byte[] windowAvailable;

        /// <summary>
        /// Running section counter. ExitTemplate(ConnectionContext) stamps the current value into a
        /// currentLine property and then advances it. ExitTemplate(String, PdfDictionary) takes it
        /// when the dictionary holds no usable id. ToggleBitmap reads and overwrites it, so setting
        /// it changes the next number handed out.
        /// </summary>
        protected int firstCategory;

        /// <summary>
        /// FileManager shared by every method that needs a resource name: AttachProcess,
        /// ExitTemplate and AllocateView register objects and return the names passed on to
        /// ClientHelper. DeleteEditor and ExitTemplate also try it as a FileLayout, and SearchLine
        /// stores resource dictionaries in its GenerateView.
        /// </summary>
        protected FileManager lastHandler;

        /// <summary>
        /// ViewEditor whose UnregisterActivator is the BitmapEventArgs that every ClientHelper call
        /// in this class writes into. Its AspectSettings.outputInitialized entry is cleared by
        /// BuildFile and set by DeleteDomain. Many methods have a Double parameter with this same
        /// name, so they reach the field as this.previousLock.
        /// </summary>
        protected ViewEditor previousLock;

        /// <summary>
        /// Stack of MethodConverter states; ListActivity reads the top entry, and ProcessActivity
        /// applies drawing arguments to it. UncheckDevice and SearchLine push a copy made by
        /// MethodConverter.ExitIcon, ToggleMenu and SearchLine pop it, and BuildFile resets the
        /// stack to one fresh entry.
        /// </summary>
        protected Stack<MethodConverter> uriSet;

        /// <summary>
        /// Stores the FileManager and seeds the stack with one MethodConverter configured from
        /// QueueHelper results. It then creates the ViewEditor with a new BitmapEventArgs. The
        /// starting counter and both buffer lengths also come from QueueHelper.SearchFile, so those
        /// keys control numbering and buffer sizes.
        /// </summary>
        internal DirectoryStream(FileManager keywordsID)
        {
            lastHandler = keywordsID;
            uriSet = new Stack<MethodConverter>();
            MethodConverter state = new MethodConverter();
            // The seeded state takes HideNode from ToggleAssistant and a DeleteIcon array whose
            // length is a SearchFile result. SaveConnection and ClearDomain are cast from
            // SearchFile integers to their types.
            state.HideNode = QueueHelper.ToggleAssistant(1432994);
            state.DeleteIcon = new double[QueueHelper.SearchFile(1433002)];
            state.SaveConnection = (ServerDesigner)QueueHelper.SearchFile(1433006);
            state.ClearDomain = (NetworkSerializer)QueueHelper.SearchFile(1433010);
            firstCategory = QueueHelper.SearchFile(1433014);
            // The stack must hold an entry before any shape method runs, because ListActivity uses
            // Stack.Peek, which throws InvalidOperationException on an empty stack.
            uriSet.Push(state);
            previousLock = new ViewEditor();
            previousLock.UnregisterActivator = new BitmapEventArgs();
            // OpenVector is true exactly when this SearchFile result is non-zero.
            previousLock.OpenVector = QueueHelper.SearchFile(1433018) != 0;
            this.keywordsID = new byte[QueueHelper.SearchFile(1433022)];
            windowAvailable = new byte[QueueHelper.SearchFile(1433026)];
            return;
        }

        /// <summary>
        /// Returns the keywordsID buffer itself; callers share the array with this instance.
        /// </summary>
        internal byte[] DeployEditor
        {
            get
            {
                return this.keywordsID;
            }
        }

        internal byte[] LoadOutline
        {
            get
            {
                return this.windowAvailable;
            }
        }

        /// <summary>
        /// Gets or sets the section counter; ExitTemplate reads it and advances it after each use,
        /// so a value set here is the next one issued.
        /// </summary>
        internal Int32 ToggleBitmap
        {
            get
            {
                return this.firstCategory;
            }
            set
            {
                this.firstCategory = value;
                return;
            }
        }

        internal FileManager IncreaseXmlFile
        {
            get
            {
                return this.lastHandler;
            }
        }

        internal ViewEditor OpenNetwork
        {
            get
            {
                return this.previousLock;
            }
            set
            {
                this.previousLock = value;
                return;
            }
        }

        /// <summary>
        /// Current MethodConverter, the top of uriSet without removing it. Every path that pops
        /// must leave at least the base entry in place, or this property throws
        /// InvalidOperationException.
        /// </summary>
        internal MethodConverter ListActivity
        {
            get
            {
                return this.uriSet.Peek();
            }
        }

        /// <summary>
        /// Resets this instance for reuse. It clears the outputInitialized entry and truncates the
        /// existing stream with SetLength to a QueueHelper length, or creates one when missing. It
        /// then replaces the whole state stack with a single MethodConverter. Unlike the
        /// constructor's entry, this new one keeps MethodConverter's default field values. The
        /// method is virtual, so subclasses can extend the reset.
        /// </summary>
        internal virtual void BuildFile()
        {
            previousLock[AspectSettings.outputInitialized] = null;
            if (previousLock.UnregisterActivator != null)
            {
                // Reusing the same BitmapEventArgs via SetLength means code already holding this
                // stream reference sees the truncation instead of a detached old stream.
                previousLock.UnregisterActivator.SetLength(QueueHelper.SearchFile(1430446));
            }
            else
            {
                previousLock.UnregisterActivator = new BitmapEventArgs();
            }
            // Clear followed by one Push keeps the stack non-empty, which ListActivity and every
            // shape method depend on.
            uriSet.Clear();
            uriSet.Push(new MethodConverter());
            return;
        }

        /// <summary>
        /// Two-point segment. Nothing is written when keywordsID is null. Otherwise the
        /// MenuItemInfo is applied to the current state and ClientHelper.AllocateTemplate receives
        /// the four coordinates. SelectResource finishes the segment, the same finishing call the
        /// shape methods use when only a MenuItemInfo is present.
        /// </summary>
        public void AttachView(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock)
        {
            if (keywordsID != null)
            {
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, keywordsID, this.lastHandler);
                ClientHelper.AllocateTemplate(this.previousLock.UnregisterActivator, windowAvailable, firstCategory, lastHandler, previousLock);
                ClientHelper.SelectResource(this.previousLock.UnregisterActivator);
            }
            return;
        }

        /// <summary>
        /// Convenience form taking two PartitionCollection points. Each point's SearchFile and
        /// RebuildToolbar supply its two coordinates in that order, so the call becomes (x1, y1,
        /// x2, y2).
        /// </summary>
        public void AttachView(MenuItemInfo keywordsID, PartitionCollection windowAvailable, PartitionCollection firstCategory)
        {
            AttachView(keywordsID, windowAvailable.SearchFile, windowAvailable.RebuildToolbar, firstCategory.SearchFile, firstCategory.RebuildToolbar);
            return;
        }

        /// <summary>
        /// The ExitProject overloads normalise their arguments into the seven-argument form. A lone
        /// MenuItemInfo or PathLoader is paired with null for the other, and a missing final number
        /// is filled from QueueHelper.ToggleAssistant under a key that differs per overload.
        /// </summary>
        public void ExitProject(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock)
        {
            ExitProject(keywordsID, null, windowAvailable, firstCategory, lastHandler, previousLock, QueueHelper.ToggleAssistant(1430450));
            return;
        }

        public void ExitProject(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet)
        {
            ExitProject(keywordsID, null, windowAvailable, firstCategory, lastHandler, previousLock, uriSet);
            return;
        }

        public void ExitProject(PathLoader keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock)
        {
            ExitProject(null, keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, QueueHelper.ToggleAssistant(1430458));
            return;
        }

        public void ExitProject(PathLoader keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet)
        {
            ExitProject(null, keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet);
            return;
        }

        public void ExitProject(MenuItemInfo keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet)
        {
            ExitProject(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, QueueHelper.ToggleAssistant(1430466));
            return;
        }

        /// <summary>
        /// Final ExitProject form. After the guard, ProcessActivity is called for both the
        /// MenuItemInfo and the PathLoader, including whichever one is null.
        /// ClientHelper.ReplaceFunction then writes the five numbers, and exactly one finishing
        /// call follows.
        /// </summary>
        public void ExitProject(MenuItemInfo keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection)
        {
            // Guard: when keywordsID is non-null, whether anything is written depends on a
            // QueueHelper.SearchFile result. When keywordsID is null, the shape is written only if
            // windowAvailable is non-null, so two nulls write nothing.
            if ((keywordsID != null ? (QueueHelper.SearchFile(1430474)) : (windowAvailable != null ? 1 : 0)) != 0)
            {
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, keywordsID, this.lastHandler);
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, windowAvailable, this.lastHandler);
                ClientHelper.ReplaceFunction(this.previousLock.UnregisterActivator, firstCategory, lastHandler, previousLock, uriSet, urlCollection);
                // Finishing choice. Both arguments non-null gives CheckDialog. A MenuItemInfo
                // alone fails this test and reaches SelectResource. A PathLoader alone goes to
                // CheckDialog or to GenerateRegistry depending on a QueueHelper result.
                if ((keywordsID == null ? (QueueHelper.SearchFile(1430478)) : (windowAvailable != null ? 1 : 0)) != 0)
                {
                    ClientHelper.CheckDialog(this.previousLock.UnregisterActivator);
                }
                else
                {
                    if (keywordsID != null)
                    {
                        ClientHelper.SelectResource(this.previousLock.UnregisterActivator);
                    }
                    else
                    {
                        ClientHelper.GenerateRegistry(this.previousLock.UnregisterActivator);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// The CheckBookmark overloads mirror the ExitProject set with one more number. They funnel
        /// into the nine-argument form, with null for the missing MenuItemInfo or PathLoader and a
        /// per-overload ToggleAssistant default for the last value.
        /// </summary>
        public void CheckBookmark(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection)
        {
            CheckBookmark(keywordsID, null, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, QueueHelper.ToggleAssistant(1430482));
            return;
        }

        public void CheckBookmark(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength)
        {
            CheckBookmark(keywordsID, null, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength);
            return;
        }

        public void CheckBookmark(PathLoader keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection)
        {
            CheckBookmark(null, keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, QueueHelper.ToggleAssistant(1430490));
            return;
        }

        public void CheckBookmark(PathLoader keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength)
        {
            CheckBookmark(null, keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength);
            return;
        }

        public void CheckBookmark(MenuItemInfo keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength)
        {
            CheckBookmark(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, QueueHelper.ToggleAssistant(1430498));
            return;
        }

        /// <summary>
        /// Same guard, state application and finishing choice as the final ExitProject. The
        /// geometry goes through ClientHelper.JoinEmulator with seven numbers.
        /// </summary>
        public void CheckBookmark(MenuItemInfo keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength, Double firstPropStore)
        {
            if ((keywordsID != null ? (QueueHelper.SearchFile(1430506)) : (windowAvailable != null ? 1 : 0)) != 0)
            {
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, keywordsID, this.lastHandler);
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, windowAvailable, this.lastHandler);
                ClientHelper.JoinEmulator(this.previousLock.UnregisterActivator, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, firstPropStore);
                if ((keywordsID == null ? (QueueHelper.SearchFile(1430510)) : (windowAvailable != null ? 1 : 0)) != 0)
                {
                    ClientHelper.CheckDialog(this.previousLock.UnregisterActivator);
                }
                else
                {
                    if (keywordsID != null)
                    {
                        ClientHelper.SelectResource(this.previousLock.UnregisterActivator);
                    }
                    else
                    {
                        ClientHelper.GenerateRegistry(this.previousLock.UnregisterActivator);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// The ResolvePane overloads draw a prebuilt IconInfo. The two-argument forms pass null for
        /// the missing MenuItemInfo or PathLoader. The default TextFileInfo is a SearchFile integer
        /// cast to that type.
        /// </summary>
        public void ResolvePane(MenuItemInfo keywordsID, IconInfo windowAvailable)
        {
            ResolvePane(keywordsID, null, windowAvailable);
            return;
        }

        public void ResolvePane(PathLoader keywordsID, IconInfo windowAvailable)
        {
            ResolvePane(null, keywordsID, windowAvailable);
            return;
        }

        public void ResolvePane(PathLoader keywordsID, IconInfo windowAvailable, TextFileInfo firstCategory)
        {
            ResolvePane(null, keywordsID, windowAvailable, firstCategory);
            return;
        }

        public void ResolvePane(MenuItemInfo keywordsID, PathLoader windowAvailable, IconInfo firstCategory)
        {
            ResolvePane(keywordsID, windowAvailable, firstCategory, (TextFileInfo)QueueHelper.SearchFile(1430514));
            return;
        }

        /// <summary>
        /// Writes the IconInfo's DeployEditor content directly into the stream instead of emitting
        /// geometry through ClientHelper, then finishes it. The TextFileInfo picks between two
        /// variants of the finishing call.
        /// </summary>
        public void ResolvePane(MenuItemInfo keywordsID, PathLoader windowAvailable, IconInfo firstCategory, TextFileInfo lastHandler)
        {
            // A null IconInfo throws ArgumentNullException before anything is written, so the
            // stream is unchanged on that failure.
            if (firstCategory == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(349719), LineManager.ExtractControl(412596));
            }
            if ((keywordsID != null ? (QueueHelper.SearchFile(1430518)) : (windowAvailable != null ? 1 : 0)) != 0)
            {
                ListActivity.ProcessActivity(previousLock.UnregisterActivator, keywordsID, this.lastHandler);
                ListActivity.ProcessActivity(previousLock.UnregisterActivator, windowAvailable, this.lastHandler);
                // WriteTo copies the path data into the current stream, after whatever the two
                // ProcessActivity calls contributed for the current state.
                firstCategory.DeployEditor.WriteTo(previousLock.UnregisterActivator);
                if ((keywordsID == null ? (QueueHelper.SearchFile(1430522)) : (windowAvailable != null ? 1 : 0)) != 0)
                {
                    // In this branch, a TextFileInfo equal to the QueueHelper value selects
                    // CheckDialog and any other value selects ExitDevice. The branch is taken when
                    // both arguments are present, or when keywordsID is null and the QueueHelper
                    // test passes. The PathLoader-only path below makes the same kind of choice
                    // between GenerateRegistry and DisconnectBitmap, while a MenuItemInfo alone
                    // ends in SelectResource.
                    if ((Int32)lastHandler == QueueHelper.SearchFile(1430526))
                    {
                        ClientHelper.CheckDialog(previousLock.UnregisterActivator);
                    }
                    else
                    {
                        ClientHelper.ExitDevice(previousLock.UnregisterActivator);
                    }
                }
                else
                {
                    if (keywordsID != null)
                    {
                        ClientHelper.SelectResource(previousLock.UnregisterActivator);
                    }
                    else
                    {
                        if ((Int32)lastHandler == QueueHelper.SearchFile(1430530))
                        {
                            ClientHelper.GenerateRegistry(previousLock.UnregisterActivator);
                        }
                        else
                        {
                            ClientHelper.DisconnectBitmap(previousLock.UnregisterActivator);
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// The OpenOutline overloads normalise arguments the same way as ExitProject. Lone
        /// MenuItemInfo or PathLoader values are paired with null, and a missing last number comes
        /// from a per-overload ToggleAssistant key.
        /// </summary>
        public void OpenOutline(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock)
        {
            OpenOutline(keywordsID, null, windowAvailable, firstCategory, lastHandler, previousLock, QueueHelper.ToggleAssistant(1430534));
            return;
        }

        public void OpenOutline(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet)
        {
            OpenOutline(keywordsID, null, windowAvailable, firstCategory, lastHandler, previousLock, uriSet);
            return;
        }

        public void OpenOutline(PathLoader keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock)
        {
            OpenOutline(null, keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, QueueHelper.ToggleAssistant(1430542));
            return;
        }

        public void OpenOutline(PathLoader keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet)
        {
            OpenOutline(null, keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet);
            return;
        }

        public void OpenOutline(MenuItemInfo keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet)
        {
            OpenOutline(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, QueueHelper.ToggleAssistant(1430550));
            return;
        }

        /// <summary>
        /// Same guard and finishing choice as the final ExitProject. The five numbers go to
        /// ClientHelper.RegisterConfig.
        /// </summary>
        public void OpenOutline(MenuItemInfo keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection)
        {
            if ((keywordsID != null ? (QueueHelper.SearchFile(1430558)) : (windowAvailable != null ? 1 : 0)) != 0)
            {
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, keywordsID, this.lastHandler);
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, windowAvailable, this.lastHandler);
                ClientHelper.RegisterConfig(this.previousLock.UnregisterActivator, firstCategory, lastHandler, previousLock, uriSet, urlCollection);
                if ((keywordsID == null ? (QueueHelper.SearchFile(1430562)) : (windowAvailable != null ? 1 : 0)) != 0)
                {
                    ClientHelper.CheckDialog(this.previousLock.UnregisterActivator);
                }
                else
                {
                    if (keywordsID != null)
                    {
                        ClientHelper.SelectResource(this.previousLock.UnregisterActivator);
                    }
                    else
                    {
                        ClientHelper.GenerateRegistry(this.previousLock.UnregisterActivator);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// The JoinStub overloads reduce to the nine-argument form. The absent MenuItemInfo or
        /// PathLoader becomes null, and a missing final number is taken from ToggleAssistant with a
        /// key specific to each overload.
        /// </summary>
        public void JoinStub(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection)
        {
            JoinStub(keywordsID, null, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, QueueHelper.ToggleAssistant(1430566));
            return;
        }

        public void JoinStub(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength)
        {
            JoinStub(keywordsID, null, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength);
            return;
        }

        public void JoinStub(PathLoader keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection)
        {
            JoinStub(null, keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, QueueHelper.ToggleAssistant(1430574));
            return;
        }

        public void JoinStub(PathLoader keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength)
        {
            JoinStub(null, keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength);
            return;
        }

        public void JoinStub(MenuItemInfo keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength)
        {
            JoinStub(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, QueueHelper.ToggleAssistant(1430582));
            return;
        }

        /// <summary>
        /// Same guard and finishing choice as ExitProject. The geometry is
        /// ClientHelper.ExitTemplate with seven numbers plus an integer and a flag, both fixed
        /// QueueHelper results. FormatTextFile and SortEmulator use the same call with other keys,
        /// so the three differ only in those QueueHelper values.
        /// </summary>
        public void JoinStub(MenuItemInfo keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength, Double firstPropStore)
        {
            if ((keywordsID != null ? (QueueHelper.SearchFile(1430590)) : (windowAvailable != null ? 1 : 0)) != 0)
            {
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, keywordsID, this.lastHandler);
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, windowAvailable, this.lastHandler);
                ClientHelper.ExitTemplate(this.previousLock.UnregisterActivator, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, firstPropStore, QueueHelper.SearchFile(1430594), (QueueHelper.SearchFile(1430598) != 0));
                if ((keywordsID == null ? (QueueHelper.SearchFile(1430602)) : (windowAvailable != null ? 1 : 0)) != 0)
                {
                    ClientHelper.CheckDialog(this.previousLock.UnregisterActivator);
                }
                else
                {
                    if (keywordsID != null)
                    {
                        ClientHelper.SelectResource(this.previousLock.UnregisterActivator);
                    }
                    else
                    {
                        ClientHelper.GenerateRegistry(this.previousLock.UnregisterActivator);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// The FormatTextFile overloads go through the eight-number forms, which insert null for
        /// the missing MenuItemInfo or PathLoader. The final number, when absent, comes from a
        /// per-overload ToggleAssistant key.
        /// </summary>
        public void FormatTextFile(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection)
        {
            FormatTextFile(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, QueueHelper.ToggleAssistant(1430606));
            return;
        }

        public void FormatTextFile(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength)
        {
            FormatTextFile(keywordsID, null, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength);
            return;
        }

        public void FormatTextFile(PathLoader keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection)
        {
            FormatTextFile(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, QueueHelper.ToggleAssistant(1430614));
            return;
        }

        public void FormatTextFile(PathLoader keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength)
        {
            FormatTextFile(null, keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength);
            return;
        }

        public void FormatTextFile(MenuItemInfo keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength)
        {
            FormatTextFile(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, QueueHelper.ToggleAssistant(1430622));
            return;
        }

        /// <summary>
        /// Same structure as the final JoinStub. A maintainer changing the guard or finishing logic
        /// here should keep JoinStub and SortEmulator in step, since all three share it.
        /// </summary>
        public void FormatTextFile(MenuItemInfo keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength, Double firstPropStore)
        {
            if ((keywordsID != null ? (QueueHelper.SearchFile(1430630)) : (windowAvailable != null ? 1 : 0)) != 0)
            {
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, keywordsID, this.lastHandler);
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, windowAvailable, this.lastHandler);
                ClientHelper.ExitTemplate(this.previousLock.UnregisterActivator, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, firstPropStore, QueueHelper.SearchFile(1430634), (QueueHelper.SearchFile(1430638) != 0));
                if ((keywordsID == null ? (QueueHelper.SearchFile(1430642)) : (windowAvailable != null ? 1 : 0)) != 0)
                {
                    ClientHelper.CheckDialog(this.previousLock.UnregisterActivator);
                }
                else
                {
                    if (keywordsID != null)
                    {
                        ClientHelper.SelectResource(this.previousLock.UnregisterActivator);
                    }
                    else
                    {
                        ClientHelper.GenerateRegistry(this.previousLock.UnregisterActivator);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// The DisableOutline overloads add a default for linePosition from ToggleAssistant and
        /// fill the missing MenuItemInfo or PathLoader with null. They all end in the ten-argument
        /// form.
        /// </summary>
        public void DisableOutline(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength)
        {
            DisableOutline(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, QueueHelper.ToggleAssistant(1430646));
            return;
        }

        public void DisableOutline(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength, Double firstPropStore)
        {
            DisableOutline(keywordsID, null, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, firstPropStore);
            return;
        }

        public void DisableOutline(PathLoader keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength)
        {
            DisableOutline(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, QueueHelper.ToggleAssistant(1430654));
            return;
        }

        public void DisableOutline(PathLoader keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength, Double firstPropStore)
        {
            DisableOutline(null, keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, firstPropStore);
            return;
        }

        public void DisableOutline(MenuItemInfo keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength, Double firstPropStore)
        {
            DisableOutline(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, firstPropStore, QueueHelper.ToggleAssistant(1430662));
            return;
        }

        /// <summary>
        /// Chooses among three outputs by comparing firstPropStore with two thresholds. The second
        /// threshold is uriSet divided by a QueueHelper value, so it scales with that argument.
        /// Past both tests, two ExitTemplate shapes are written into one path before a single
        /// finishing call, so they are finished together.
        /// </summary>
        public void DisableOutline(MenuItemInfo keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength, Double firstPropStore, Double linePosition)
        {
            // The comparison result (0 or 1) is matched against a SearchFile value, so the
            // QueueHelper result decides which side of the bound hands the shape to JoinStub.
            if ((!(firstPropStore <= QueueHelper.ToggleAssistant(1430670)) ? 1 : 0) == QueueHelper.SearchFile(1430678))
            {
                JoinStub(keywordsID, null, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, linePosition);
            }
            else if ((!(firstPropStore >= uriSet / QueueHelper.ToggleAssistant(1430682)) ? 1 : 0) == QueueHelper.SearchFile(1430690))
            {
                // FormatTextFile applies its own guard and finishing call; nothing else is written
                // in this branch.
                FormatTextFile(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, linePosition);
            }
            else
            {
                if ((keywordsID != null ? (QueueHelper.SearchFile(1430694)) : (windowAvailable != null ? 1 : 0)) != 0)
                {
                    ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, keywordsID, this.lastHandler);
                    ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, windowAvailable, this.lastHandler);
                    // First shape, with the arguments as given and linePosition in the slot the
                    // other ExitTemplate callers fill with their last number.
                    ClientHelper.ExitTemplate(this.previousLock.UnregisterActivator, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, linePosition, QueueHelper.SearchFile(1430698), (QueueHelper.SearchFile(1430702) != 0));
                    // Second shape derived from the first. Each of the first two values grows by
                    // firstPropStore, and the next two shrink by a QueueHelper multiple of it. The
                    // last pair becomes (urlCollection + urlLength, -urlLength), covering the same
                    // span from its far end. For example, urlCollection 0 and urlLength 90 become
                    // 90 and -90.
                    ClientHelper.ExitTemplate(this.previousLock.UnregisterActivator, firstCategory + firstPropStore, lastHandler + firstPropStore, previousLock - QueueHelper.ToggleAssistant(1430706) * firstPropStore, uriSet - QueueHelper.ToggleAssistant(1430714) * firstPropStore, urlCollection + urlLength, -urlLength, linePosition, QueueHelper.SearchFile(1430722), (QueueHelper.SearchFile(1430726) != 0));
                    if ((keywordsID == null ? (QueueHelper.SearchFile(1430730)) : (windowAvailable != null ? 1 : 0)) != 0)
                    {
                        ClientHelper.CheckDialog(this.previousLock.UnregisterActivator);
                    }
                    else
                    {
                        if (keywordsID != null)
                        {
                            ClientHelper.SelectResource(this.previousLock.UnregisterActivator);
                        }
                        else
                        {
                            ClientHelper.GenerateRegistry(this.previousLock.UnregisterActivator);
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// The SortEmulator overloads follow the same funnel. A missing last number comes from
        /// ToggleAssistant, and a lone MenuItemInfo or PathLoader is paired with null.
        /// </summary>
        public void SortEmulator(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection)
        {
            SortEmulator(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, QueueHelper.ToggleAssistant(1430734));
            return;
        }

        public void SortEmulator(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength)
        {
            SortEmulator(keywordsID, null, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength);
            return;
        }

        public void SortEmulator(PathLoader keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection)
        {
            SortEmulator(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, QueueHelper.ToggleAssistant(1430742));
            return;
        }

        public void SortEmulator(PathLoader keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength)
        {
            SortEmulator(null, keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength);
            return;
        }

        public void SortEmulator(MenuItemInfo keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength)
        {
            SortEmulator(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, QueueHelper.ToggleAssistant(1430750));
            return;
        }

        /// <summary>
        /// Same body as the final JoinStub and FormatTextFile; only the QueueHelper keys passed to
        /// the guard, ExitTemplate and finishing test differ.
        /// </summary>
        public void SortEmulator(MenuItemInfo keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength, Double firstPropStore)
        {
            if ((keywordsID != null ? (QueueHelper.SearchFile(1430758)) : (windowAvailable != null ? 1 : 0)) != 0)
            {
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, keywordsID, this.lastHandler);
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, windowAvailable, this.lastHandler);
                ClientHelper.ExitTemplate(this.previousLock.UnregisterActivator, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, firstPropStore, QueueHelper.SearchFile(1430762), (QueueHelper.SearchFile(1430766) != 0));
                if ((keywordsID == null ? (QueueHelper.SearchFile(1430770)) : (windowAvailable != null ? 1 : 0)) != 0)
                {
                    ClientHelper.CheckDialog(this.previousLock.UnregisterActivator);
                }
                else
                {
                    if (keywordsID != null)
                    {
                        ClientHelper.SelectResource(this.previousLock.UnregisterActivator);
                    }
                    else
                    {
                        ClientHelper.GenerateRegistry(this.previousLock.UnregisterActivator);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Folds a value into an interval by whole steps. The first loop subtracts one QueueHelper
        /// step while a bound test matches a SearchFile flag. The second adds another step while
        /// the value is below a lower bound. Values already inside the interval return unchanged;
        /// far-out values loop once per step.
        /// </summary>
        private static Double PublishReference(Double keywordsID)
        {
            while ((!(keywordsID >= QueueHelper.ToggleAssistant(1430782)) ? 1 : 0) == QueueHelper.SearchFile(1430790))
            {
                keywordsID = keywordsID - QueueHelper.ToggleAssistant(1430774);
            }
            while (keywordsID < QueueHelper.ToggleAssistant(1430802))
            {
                keywordsID = keywordsID + QueueHelper.ToggleAssistant(1430794);
            }
            return keywordsID;
        }

        /// <summary>
        /// Returns angles at the first point relative to the second for the given size value
        /// firstCategory. It takes the direction between the points and spreads it by the arc
        /// cosine of their scaled distance, giving two angles placed symmetrically about that
        /// direction.
        /// </summary>
        private static Double[] BatchBuildToolbar(StoreTable keywordsID, StoreTable windowAvailable, Double firstCategory)
        {
            // StoreTable's keywordsID and windowAvailable serve as the two coordinates of each
            // point.
            var deltaX = windowAvailable.keywordsID - keywordsID.keywordsID;
            var deltaY = windowAvailable.windowAvailable - keywordsID.windowAvailable;
            // Straight-line distance between the points; for example, (0, 0) to (3, 4) gives 5.
            var distance = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
            // Distance over firstCategory, times a QueueHelper factor. A zero firstCategory with a
            // non-zero distance gives positive infinity, which the upper clamp below replaces.
            var ratio = QueueHelper.ToggleAssistant(1430810) * distance / firstCategory;
            // Math.Acos returns NaN for inputs outside -1 to 1, so these two clamps decide whether
            // spread can be NaN.
            if (ratio < QueueHelper.ToggleAssistant(1430818))
            {
                ratio = QueueHelper.ToggleAssistant(1430826);
            }
            if (ratio > QueueHelper.ToggleAssistant(1430834))
            {
                ratio = QueueHelper.ToggleAssistant(1430842);
            }
            // Math.Atan2 takes deltaY first and gives the direction from the first point toward
            // the second in radians, between -π and π.
            var direction = Math.Atan2(deltaY, deltaX);
            var spread = Math.Acos(ratio);
            var angles = new Double[QueueHelper.SearchFile(1430850)];
            angles[QueueHelper.SearchFile(1430854)] = direction - spread;
            // Two entries are filled: direction minus spread, and direction plus spread plus a
            // further QueueHelper offset.
            angles[QueueHelper.SearchFile(1430858)] = QueueHelper.ToggleAssistant(1430862) + direction + spread;
            return angles;
        }

        /// <summary>
        /// Draws a closed outline from a PartitionCollection polygon. Points are spaced along each
        /// edge, and BatchBuildToolbar gives each point angles shared with its neighbour. Those
        /// angles become one segment per point in an IconInfo path. The PathLoader path is written
        /// first through ResolvePane. The MenuItemInfo then gets either its own IconInfo path or,
        /// past a bound on previousLock, one JoinStub shape per point.
        /// </summary>
        public void BuildDevice(MenuItemInfo keywordsID, PathLoader windowAvailable, PartitionCollection[] firstCategory, Double lastHandler, Double previousLock, Boolean uriSet)
        {
            if ((keywordsID != null ? (QueueHelper.SearchFile(1430870)) : (windowAvailable != null ? 1 : 0)) != 0)
            {
                // previousLock is clamped between two QueueHelper bounds before use, so
                // out-of-range values are replaced rather than rejected.
                if (previousLock < QueueHelper.ToggleAssistant(1430874))
                {
                    previousLock = QueueHelper.ToggleAssistant(1430882);
                }
                if (previousLock > QueueHelper.ToggleAssistant(1430890))
                {
                    previousLock = QueueHelper.ToggleAssistant(1430898);
                }
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, keywordsID, this.lastHandler);
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, windowAvailable, this.lastHandler);
                var points = new List<StoreTable>();
                // Target spacing, proportional to lastHandler, scaled by two QueueHelper factors
                // and divided by a third.
                var step = QueueHelper.ToggleAssistant(1430906) * lastHandler * QueueHelper.ToggleAssistant(1430914) / QueueHelper.ToggleAssistant(1430922);
                // The walk starts from an element counted back from the end of the array by a
                // SearchFile amount. The first edge therefore runs from that element to the
                // element at the start index.
                var previousPoint = firstCategory[firstCategory.Length - QueueHelper.SearchFile(1430930)];
                StoreTable lastPoint;
                for (var index = QueueHelper.SearchFile(1430934); index < firstCategory.Length; index = index + QueueHelper.SearchFile(1430970))
                {
                    var current = firstCategory[index];
                    var dx = current.SearchFile - previousPoint.SearchFile;
                    var dy = current.RebuildToolbar - previousPoint.RebuildToolbar;
                    var length = Math.Sqrt(dx * dx + dy * dy);
                    // Turns the edge into a unit direction. If the two points coincide, length is
                    // zero and dx and dy become NaN.
                    dx = dx / length;
                    dy = dy / length;
                    var spacing = step;
                    // With uriSet set, spacing is adjusted so a whole number of steps fits the
                    // edge. count is length / step plus a QueueHelper offset, truncated and held
                    // at a minimum, and spacing is length / count. For example, length 100 and
                    // step 30 give 3.33 plus the offset; if that truncates to 3, spacing becomes
                    // 33.33.
                    if (uriSet)
                    {
                        var count = (Int32)(length / step + QueueHelper.ToggleAssistant(1430938));
                        if (count < QueueHelper.SearchFile(1430946))
                        {
                            count = QueueHelper.SearchFile(1430950);
                        }
                        spacing = length / count;
                    }
                    // Samples from the edge start in steps of spacing. It stops once fewer than a
                    // QueueHelper multiple of spacing remains before the edge end.
                    for (var offset = QueueHelper.ToggleAssistant(1430954); offset + QueueHelper.ToggleAssistant(1430962) * spacing < length; offset = offset + spacing)
                    {
                        points.Add(new StoreTable(previousPoint.SearchFile + offset * dx, previousPoint.RebuildToolbar + offset * dy));
                    }
                    previousPoint = current;
                }
                // lastPoint starts at an element counted back from the end of points. The sampling
                // above must therefore produce points, or this index throws
                // ArgumentOutOfRangeException.
                lastPoint = points[(Int32)(points.Count - QueueHelper.SearchFile(1430974))];
                for (var index = QueueHelper.SearchFile(1430978); index < points.Count; index = index + QueueHelper.SearchFile(1431022))
                {
                    var point = points[index];
                    var angles = BatchBuildToolbar(lastPoint, point, lastHandler);
                    // For each consecutive pair, one BatchBuildToolbar angle goes to the earlier
                    // point's lastHandler and one to the later point's firstCategory. Each is
                    // scaled by a QueueHelper ratio and folded by PublishReference, and the later
                    // value is reduced by previousLock.
                    lastPoint.lastHandler = PublishReference(angles[QueueHelper.SearchFile(1430982)] * QueueHelper.ToggleAssistant(1430986) / QueueHelper.ToggleAssistant(1430994));
                    point.firstCategory = PublishReference(angles[QueueHelper.SearchFile(1431002)] * QueueHelper.ToggleAssistant(1431006) / QueueHelper.ToggleAssistant(1431014)) - previousLock;
                    lastPoint = point;
                }
                // Replaces each firstCategory with lastHandler minus firstCategory. A result below
                // a bound gets a QueueHelper value added, so after this pass firstCategory holds a
                // difference rather than the angle stored above.
                for (var pointIndex = QueueHelper.SearchFile(1431026); pointIndex < points.Count; pointIndex = pointIndex + QueueHelper.SearchFile(1431046))
                {
                    var point = points[pointIndex];
                    point.firstCategory = point.lastHandler - point.firstCategory;
                    if (point.firstCategory < QueueHelper.ToggleAssistant(1431030))
                    {
                        point.firstCategory = QueueHelper.ToggleAssistant(1431038) + point.firstCategory;
                    }
                }
                // The PathLoader output is written before the MenuItemInfo output, so the second
                // is drawn over the first.
                if (windowAvailable != null)
                {
                    var fillPath = new IconInfo();
                    for (var fillIndex = QueueHelper.SearchFile(1431050); fillIndex < points.Count; fillIndex = fillIndex + QueueHelper.SearchFile(1431082))
                    {
                        // Each point adds one segment. Its corner is the point minus lastHandler
                        // on both axes, and its size is a QueueHelper multiple of lastHandler. Its
                        // start value is a QueueHelper value minus the point's lastHandler angle,
                        // and its extent is the difference from the pass above. The flag is false
                        // up to a SearchFile index and true after.
                        fillPath.FormatTextFile(points[fillIndex].keywordsID - lastHandler, points[fillIndex].windowAvailable - lastHandler, QueueHelper.ToggleAssistant(1431054) * lastHandler, QueueHelper.ToggleAssistant(1431062) * lastHandler, QueueHelper.ToggleAssistant(1431070) - points[fillIndex].lastHandler, points[fillIndex].firstCategory, (fillIndex > QueueHelper.SearchFile(1431078)));
                    }
                    fillPath.SelectResource();
                    ResolvePane(windowAvailable, fillPath);
                }
                if (keywordsID != null)
                {
                    // Below the bound, the MenuItemInfo output is built like the PathLoader path
                    // and drawn through ResolvePane. At or above it, each point is written as its
                    // own JoinStub shape, with previousLock also subtracted from the start value.
                    if (previousLock < QueueHelper.ToggleAssistant(1431086))
                    {
                        var strokePath = new IconInfo();
                        for (var index = QueueHelper.SearchFile(1431094); index < points.Count; index = index + QueueHelper.SearchFile(1431126))
                        {
                            strokePath.FormatTextFile(points[index].keywordsID - lastHandler, points[index].windowAvailable - lastHandler, QueueHelper.ToggleAssistant(1431098) * lastHandler, QueueHelper.ToggleAssistant(1431106) * lastHandler, QueueHelper.ToggleAssistant(1431114) - points[index].lastHandler, points[index].firstCategory, (index > QueueHelper.SearchFile(1431122)));
                        }
                        strokePath.SelectResource();
                        ResolvePane(keywordsID, strokePath);
                    }
                    else
                    {
                        for (var arcIndex = QueueHelper.SearchFile(1431130); arcIndex < points.Count; arcIndex = arcIndex + QueueHelper.SearchFile(1431158))
                        {
                            JoinStub(keywordsID, points[arcIndex].keywordsID - lastHandler, points[arcIndex].windowAvailable - lastHandler, QueueHelper.ToggleAssistant(1431134) * lastHandler, QueueHelper.ToggleAssistant(1431142) * lastHandler, QueueHelper.ToggleAssistant(1431150) - points[arcIndex].lastHandler - previousLock, points[arcIndex].firstCategory);
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Four PartitionCollection points are expanded into eight coordinates, each point
        /// contributing SearchFile then RebuildToolbar.
        /// </summary>
        public void IncreaseForm(MenuItemInfo keywordsID, PartitionCollection windowAvailable, PartitionCollection firstCategory, PartitionCollection lastHandler, PartitionCollection previousLock)
        {
            IncreaseForm(keywordsID, windowAvailable.SearchFile, windowAvailable.RebuildToolbar, firstCategory.SearchFile, firstCategory.RebuildToolbar, lastHandler.SearchFile, lastHandler.RebuildToolbar, previousLock.SearchFile, previousLock.RebuildToolbar);
            return;
        }

        /// <summary>
        /// Writes nothing when keywordsID is null. Otherwise it applies the MenuItemInfo, passes
        /// the eight coordinates to ClientHelper.NavigateStub and finishes with SelectResource. No
        /// PathLoader is involved.
        /// </summary>
        public void IncreaseForm(MenuItemInfo keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, Double urlLength, Double firstPropStore)
        {
            if (keywordsID != null)
            {
                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, keywordsID, this.lastHandler);
                ClientHelper.NavigateStub(this.previousLock.UnregisterActivator, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, firstPropStore);
                ClientHelper.SelectResource(this.previousLock.UnregisterActivator);
            }
            return;
        }

        /// <summary>
        /// The SaveComponent overloads fill in a ToggleAssistant default for uriSet and a PaneScope
        /// cast from a SearchFile integer for urlCollection.
        /// </summary>
        public AssistantEditor SaveComponent(QueueService keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock)
        {
            return SaveComponent(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, QueueHelper.ToggleAssistant(1431162));
        }

        public AssistantEditor SaveComponent(QueueService keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet)
        {
            return SaveComponent(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, (PaneScope)(QueueHelper.SearchFile(1431170)));
        }

        /// <summary>
        /// Places a QueueService image at (windowAvailable, firstCategory) within a box of width
        /// lastHandler and height previousLock, and returns the size it used. The image's aspect
        /// ratio can shrink one dimension or derive a missing one. Depending on DisableOutline,
        /// output goes through ClientHelper.JoinTextFile or through JoinEmulator.
        /// </summary>
        public AssistantEditor SaveComponent(QueueService keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, PaneScope urlCollection)
        {
            // A null image throws ArgumentNullException before any output or registration.
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(411102), LineManager.ExtractControl(412637));
            }
            // Rejects certain width and height combinations with ArgumentOutOfRangeException. When
            // lastHandler equals a QueueHelper value, the outcome depends on whether previousLock
            // also equals one. Otherwise a SearchFile result decides.
            if ((lastHandler != QueueHelper.ToggleAssistant(1431174) ? (QueueHelper.SearchFile(1431190)) : (previousLock == QueueHelper.ToggleAssistant(1431182) ? 1 : 0)) != 0)
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(412678));
            }
            var size = new AssistantEditor(lastHandler, previousLock);
            // Aspect ratio is the image's SortEmulator over its PublishReference, computed in
            // Double so integer values do not truncate.
            var aspectRatio = (Double)(keywordsID.SortEmulator) / (Double)(keywordsID.PublishReference);
            // Fit-inside branch. Both dimensions are negated, and the one that would overflow the
            // box is reduced to keep the ratio. For example, ratio 2 with arguments -50 and -40
            // gives 50 and 40; the scaled height is 25, which is not above 40, so the size becomes
            // 50 by 25.
            if ((!(lastHandler < QueueHelper.ToggleAssistant(1431194)) ? (QueueHelper.SearchFile(1431210)) : (previousLock < QueueHelper.ToggleAssistant(1431202) ? 1 : 0)) != 0)
            {
                lastHandler = -lastHandler;
                previousLock = -previousLock;
                size.SearchFile = lastHandler;
                size.RebuildToolbar = previousLock;
                var scaledHeight = lastHandler / aspectRatio;
                if (scaledHeight > previousLock)
                {
                    lastHandler = previousLock * aspectRatio;
                    size.SearchFile = lastHandler;
                }
                else
                {
                    previousLock = scaledHeight;
                    size.RebuildToolbar = previousLock;
                }
            }
            else
            {
                // Otherwise one dimension that fails its bound test is derived from the other
                // through the ratio, with the test's sense set by a SearchFile flag. For example,
                // ratio 2 and width 50 give height 25.
                if ((!(previousLock <= QueueHelper.ToggleAssistant(1431214)) ? 1 : 0) == QueueHelper.SearchFile(1431222))
                {
                    previousLock = lastHandler / aspectRatio;
                    size.RebuildToolbar = previousLock;
                }
                else
                {
                    if ((!(lastHandler <= QueueHelper.ToggleAssistant(1431226)) ? 1 : 0) == QueueHelper.SearchFile(1431234))
                    {
                        lastHandler = previousLock * aspectRatio;
                        size.SearchFile = lastHandler;
                    }
                }
            }
            // endGroup records whether a section was opened, so the matching EditMenu runs only in
            // that case.
            var endGroup = QueueHelper.SearchFile(1431238) != 0;
            // When the image carries a SearchLine whose SortEmulator is null, ExitTemplate opens a
            // numbered section around the image and endGroup is set. The case of a null SearchLine
            // is decided by a QueueHelper result.
            if ((keywordsID.SearchLine == null ? (QueueHelper.SearchFile(1431242)) : (keywordsID.SearchLine.SortEmulator == null ? 1 : 0)) != 0)
            {
                ExitTemplate(keywordsID.SearchLine);
                endGroup = QueueHelper.SearchFile(1431246) != 0;
            }
            // When DisableOutline matches the QueueHelper value, the image's FormatTextFile is
            // registered and drawn directly. The width and height are passed twice: once as the
            // placement box and once as the size.
            if ((Int32)(keywordsID.DisableOutline) == QueueHelper.SearchFile(1431250))
            {
                var resourceName = this.lastHandler.AttachProcess(keywordsID.FormatTextFile);
                // Each axis alignment is a bit test on the PaneScope flags. A match selects one
                // SearchFile result and a mismatch another, so both axes are controlled by the
                // same flags value.
                var alignX = ((Int32)(urlCollection) & QueueHelper.SearchFile(1431254)) == QueueHelper.SearchFile(1431258) ? (QueueHelper.SearchFile(1431266)) : (QueueHelper.SearchFile(1431262));
                var alignY = ((Int32)(urlCollection) & QueueHelper.SearchFile(1431270)) == QueueHelper.SearchFile(1431274) ? (QueueHelper.SearchFile(1431282)) : (QueueHelper.SearchFile(1431278));
                ClientHelper.JoinTextFile(this.previousLock.UnregisterActivator, resourceName, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, lastHandler, previousLock, alignX, alignY, (QueueHelper.SearchFile(1431286) != 0));
            }
            else
            {
                // Other images are wrapped in a RegistryType and drawn through JoinEmulator.
                // JoinEmulator repeats the null and dimension checks and may open its own section.
                var image = new RegistryType(keywordsID);
                JoinEmulator(image, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection);
            }
            if (endGroup)
            {
                EditMenu();
            }
            // Returns the size after fitting, which can differ from the requested width and
            // height.
            return size;
        }

        /// <summary>
        /// The NavigateAssembly overloads supply a ToggleAssistant default for urlCollection and a
        /// PaneScope from a SearchFile integer for urlLength.
        /// </summary>
        public AssistantEditor NavigateAssembly(NetworkCollection keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet)
        {
            return NavigateAssembly(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, QueueHelper.ToggleAssistant(1431290));
        }

        public AssistantEditor NavigateAssembly(NetworkCollection keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection)
        {
            return NavigateAssembly(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, (PaneScope)(QueueHelper.SearchFile(1431298)));
        }

        /// <summary>
        /// Draws a NetworkCollection's form within a box, using the form's own size for its aspect
        /// ratio. It returns the size used, with the same fitting rules as SaveComponent.
        /// </summary>
        public AssistantEditor NavigateAssembly(NetworkCollection keywordsID, PathLoader windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, Double urlCollection, PaneScope urlLength)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(412775), LineManager.ExtractControl(412798));
            }
            // Rejects a PathLoader whose SearchFile is null before anything is registered; the
            // case of a null PathLoader is settled by a QueueHelper result.
            if ((windowAvailable == null ? (QueueHelper.SearchFile(1431302)) : (windowAvailable.SearchFile == null ? 1 : 0)) != 0)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(412851), LineManager.ExtractControl(412862));
            }
            if ((previousLock != QueueHelper.ToggleAssistant(1431306) ? (QueueHelper.SearchFile(1431322)) : (uriSet == QueueHelper.ToggleAssistant(1431314) ? 1 : 0)) != 0)
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(412903));
            }
            // RebuildToolbar's result is used as a ViewEditor. It is registered to obtain a name,
            // and its size entries are read with EnableSelection, falling back to ToggleAssistant
            // defaults when absent.
            var form = keywordsID.RebuildToolbar() as ViewEditor;
            var resourceName = this.lastHandler.AttachProcess(form);
            var formWidth = form.EnableSelection(LineManager.ExtractControl(347902), QueueHelper.ToggleAssistant(1431326));
            var formHeight = form.EnableSelection(LineManager.ExtractControl(347915), QueueHelper.ToggleAssistant(1431334));
            var size = new AssistantEditor(previousLock, uriSet);
            // Form width over form height. For example, 400 by 200 gives 2, which the fitting
            // below uses.
            var aspectRatio = formWidth / formHeight;
            // Same fitting as SaveComponent, applied to previousLock and uriSet as width and
            // height.
            if ((!(previousLock < QueueHelper.ToggleAssistant(1431342)) ? (QueueHelper.SearchFile(1431358)) : (uriSet < QueueHelper.ToggleAssistant(1431350) ? 1 : 0)) != 0)
            {
                previousLock = -previousLock;
                uriSet = -uriSet;
                size.SearchFile = previousLock;
                size.RebuildToolbar = uriSet;
                var scaledHeight = previousLock / aspectRatio;
                if (scaledHeight > uriSet)
                {
                    previousLock = uriSet * aspectRatio;
                    size.SearchFile = previousLock;
                }
                else
                {
                    uriSet = scaledHeight;
                    size.RebuildToolbar = uriSet;
                }
            }
            else
            {
                if ((!(uriSet <= QueueHelper.ToggleAssistant(1431362)) ? 1 : 0) == QueueHelper.SearchFile(1431370))
                {
                    uriSet = previousLock / aspectRatio;
                    size.RebuildToolbar = uriSet;
                }
                else
                {
                    if ((!(previousLock <= QueueHelper.ToggleAssistant(1431374)) ? 1 : 0) == QueueHelper.SearchFile(1431382))
                    {
                        previousLock = uriSet * aspectRatio;
                        size.SearchFile = previousLock;
                    }
                }
            }
            var alignX = ((Int32)(urlLength) & QueueHelper.SearchFile(1431386)) == QueueHelper.SearchFile(1431390) ? (QueueHelper.SearchFile(1431398)) : (QueueHelper.SearchFile(1431394));
            var alignY = ((Int32)(urlLength) & QueueHelper.SearchFile(1431402)) == QueueHelper.SearchFile(1431406) ? (QueueHelper.SearchFile(1431414)) : (QueueHelper.SearchFile(1431410));
            // Only the PathLoader is applied before JoinTextFile, and no finishing call follows,
            // unlike the shape methods.
            ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, windowAvailable, this.lastHandler);
            ClientHelper.JoinTextFile(this.previousLock.UnregisterActivator, resourceName, firstCategory, lastHandler, previousLock, uriSet, urlCollection, previousLock, uriSet, alignX, alignY, (QueueHelper.SearchFile(1431418) != 0));
            return size;
        }

        /// <summary>
        /// The UncheckTextFile overloads build an EditorScope from the OptionsTree and PathLoader
        /// and a DriveTable from numbers or an IconCollection. They then reach the four-argument
        /// form.
        /// </summary>
        public void UncheckTextFile(String keywordsID, OptionsTree windowAvailable, PathLoader firstCategory, Double lastHandler, Double previousLock)
        {
            UncheckTextFile(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, null);
            return;
        }

        /// <summary>
        /// The EditorScope's middle slot is null; the two numbers become the DriveTable's
        /// OpenNetwork and ListActivity.
        /// </summary>
        public void UncheckTextFile(String keywordsID, OptionsTree windowAvailable, PathLoader firstCategory, Double lastHandler, Double previousLock, ConnectionContext uriSet)
        {
            var scope = new EditorScope(windowAvailable, null, firstCategory);
            var layout = new DriveTable();
            layout.OpenNetwork = lastHandler;
            layout.ListActivity = previousLock;
            UncheckTextFile(keywordsID, scope, layout, uriSet);
            return;
        }

        public void UncheckTextFile(String keywordsID, OptionsTree windowAvailable, PathLoader firstCategory, IconCollection lastHandler)
        {
            UncheckTextFile(keywordsID, windowAvailable, firstCategory, lastHandler, null);
            return;
        }

        /// <summary>
        /// Copies four values from the IconCollection into the DriveTable. A null IconCollection
        /// throws ArgumentNullException before any table is built.
        /// </summary>
        public void UncheckTextFile(String keywordsID, OptionsTree windowAvailable, PathLoader firstCategory, IconCollection lastHandler, ConnectionContext previousLock)
        {
            if (lastHandler == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(413026));
            }
            var scope = new EditorScope(windowAvailable, null, firstCategory);
            var layout = new DriveTable();
            layout.OpenNetwork = lastHandler.ToggleDialog;
            layout.ListActivity = lastHandler.ToggleAssistant;
            layout.AttachView = lastHandler.BuildFile;
            layout.ExitProject = lastHandler.DeleteDomain;
            UncheckTextFile(keywordsID, scope, layout, previousLock);
            return;
        }

        public void UncheckTextFile(String keywordsID, EditorScope windowAvailable, DriveTable firstCategory)
        {
            UncheckTextFile(keywordsID, windowAvailable, firstCategory, null);
            return;
        }

        /// <summary>
        /// Null or empty text returns before the argument checks, so an empty string with a null
        /// scope or layout does not throw.
        /// </summary>
        public void UncheckTextFile(String keywordsID, EditorScope windowAvailable, DriveTable firstCategory, ConnectionContext lastHandler)
        {
            if (keywordsID == null || keywordsID == "")
            {
                return;
            }
            if (windowAvailable == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(413045));
            }
            if (firstCategory == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(413092));
            }
            // A DriveTable whose AttachView passes the bound test is expanded into the long
            // overload, with each scope and layout value as a separate argument. Any other table
            // goes to AllocateNode with the scope and layout as they are.
            if ((!(firstCategory.AttachView <= QueueHelper.ToggleAssistant(1431422)) ? 1 : 0) == QueueHelper.SearchFile(1431430))
            {
                UncheckTextFile(keywordsID, windowAvailable.RebuildToolbar, windowAvailable.ToggleDialog, windowAvailable.ToggleAssistant, firstCategory.OpenNetwork, firstCategory.ListActivity, firstCategory.CheckBookmark, firstCategory.ToggleBitmap, firstCategory.IncreaseXmlFile, firstCategory.JoinStub, lastHandler);
            }
            else
            {
                AllocateNode(keywordsID, windowAvailable, firstCategory, lastHandler);
            }
            return;
        }

        /// <summary>
        /// The EnableWindow overloads fill defaults from ToggleAssistant. The four-argument form
        /// inserts two values ahead of the caller's last number, which shifts that number into
        /// uriSet.
        /// </summary>
        public void EnableWindow(AssemblyTree keywordsID, Double windowAvailable, Double firstCategory)
        {
            EnableWindow(keywordsID, windowAvailable, firstCategory, QueueHelper.ToggleAssistant(1431678));
            return;
        }

        public void EnableWindow(AssemblyTree keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler)
        {
            EnableWindow(keywordsID, windowAvailable, firstCategory, QueueHelper.ToggleAssistant(1431686), QueueHelper.ToggleAssistant(1431694), lastHandler);
            return;
        }

        public void EnableWindow(AssemblyTree keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock)
        {
            EnableWindow(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, QueueHelper.ToggleAssistant(1431702));
            return;
        }

        /// <summary>
        /// Validates the AssemblyTree and the two size values against QueueHelper bounds, throwing
        /// on failure, then hands layout and drawing to SearchLine.
        /// </summary>
        public void EnableWindow(AssemblyTree keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(413131));
            }
            if (lastHandler < QueueHelper.ToggleAssistant(1431710))
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(413164));
            }
            if (previousLock < QueueHelper.ToggleAssistant(1431718))
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(413175));
            }
            // A previousLock equal to one QueueHelper value is swapped for another before
            // SearchLine sees it.
            if (previousLock == QueueHelper.ToggleAssistant(1431726))
            {
                previousLock = QueueHelper.ToggleAssistant(1431734);
            }
            SearchLine(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet);
            return;
        }

        /// <summary>
        /// Lays out and draws an AssemblyTree at (windowAvailable, firstCategory) rotated by
        /// uriSet. Inside a saved state, it sets the transform and runs the line walkers in two
        /// AllocateView/RegisterConfig sections. After restoring the state, DeleteEditor records
        /// ViewSettings entries for the same lines.
        /// </summary>
        private void SearchLine(AssemblyTree keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet)
        {
            // OpenOutline lays out the text for lastHandler and returns the lines; their
            // ExtractControl value decides whether anything is drawn.
            var lines = keywordsID.OpenOutline(lastHandler);
            var height = lines.ExtractControl;
            if ((!(height <= QueueHelper.ToggleAssistant(1431742)) ? 1 : 0) == QueueHelper.SearchFile(1431750))
            {
                return;
            }
            // Offset taken from one line, added both to the second matrix inside the saved state
            // and to the origin given to DeleteEditor.
            var firstLineOffset = lines[QueueHelper.SearchFile(1431754)].ExitProject;
            // Ensures the FileManager's GenerateView holds a PdfDictionary under captionHeader,
            // with another under addressInstance inside it. An existing entry of another type is
            // replaced by a new empty dictionary.
            var resources = this.lastHandler.GenerateView[AspectSettings.captionHeader] as PdfDictionary;
            if (resources == null)
            {
                resources = new PdfDictionary();
                this.lastHandler.GenerateView[AspectSettings.captionHeader] = resources;
            }
            var fonts = resources[AspectSettings.addressInstance] as PdfDictionary;
            if (fonts == null)
            {
                fonts = new PdfDictionary();
                resources[AspectSettings.addressInstance] = fonts;
            }
            // Saves state before the transforms so the Pop and BatchBuildToolbar at the end return
            // the stream and stack to the caller's state.
            var state = MethodConverter.ExitIcon(ListActivity);
            this.uriSet.Push(state);
            ClientHelper.PublishReference(this.previousLock.UnregisterActivator);
            // Transform built from four QueueHelper values and a translation to the origin, then
            // rotated by uriSet. A, B, C, D, E and F are written as one six-value operation.
            var transform = new AffineTransform(QueueHelper.ToggleAssistant(1431758), QueueHelper.ToggleAssistant(1431766), QueueHelper.ToggleAssistant(1431774), QueueHelper.ToggleAssistant(1431782), windowAvailable, firstCategory);
            transform.Rotate(uriSet);
            ClientHelper.DisableOutline(this.previousLock.UnregisterActivator, transform.A, transform.B, transform.C, transform.D, transform.E, transform.F);
            // Second six-value operation, with the first-line offset as its last value.
            ClientHelper.DisableOutline(this.previousLock.UnregisterActivator, QueueHelper.ToggleAssistant(1431790), QueueHelper.ToggleAssistant(1431798), QueueHelper.ToggleAssistant(1431806), QueueHelper.ToggleAssistant(1431814), QueueHelper.ToggleAssistant(1431822), firstLineOffset);
            // lineCount comes from the AssemblyTree for previousLock and bounds every line walker
            // below, rather than lines.Count.
            var lineCount = keywordsID.JoinStub(previousLock);
            // First section: SelectResource and GenerateRegistry draw the rectangles for lines and
            // tokens before RegisterConfig ends it.
            AllocateView();
            // When lastHandler equals a QueueHelper value, the AssemblyTree's DeleteDomain is used
            // as the width for the rectangles.
            SelectResource(lines, lineCount, lastHandler == QueueHelper.ToggleAssistant(1431830) ? (keywordsID.DeleteDomain) : (lastHandler));
            GenerateRegistry(lines, lineCount);
            RegisterConfig();
            // When the tree has a BuildFile context, ExitTemplate opens a numbered section around
            // DisconnectBitmap, and EditMenu closes it under the same test.
            if (keywordsID.BuildFile != null)
            {
                ExitTemplate(keywordsID.BuildFile);
            }
            DisconnectBitmap(lines, lineCount, keywordsID.IncreaseXmlFile);
            if (keywordsID.BuildFile != null)
            {
                EditMenu();
            }
            // Second AllocateView/RegisterConfig section, for ExitDevice.
            AllocateView();
            ExitDevice(lines, lineCount);
            RegisterConfig();
            // Restores the stream state and pops the copy pushed above, in the reverse order of
            // the save.
            ClientHelper.BatchBuildToolbar(this.previousLock.UnregisterActivator);
            this.uriSet.Pop();
            // Runs after the restore. DeleteEditor adds the origin and the first-line offset
            // itself because it writes rectangles into ViewSettings rather than into the stream.
            DeleteEditor(lines, windowAvailable, firstCategory + firstLineOffset, lineCount, keywordsID.IncreaseXmlFile, keywordsID.BuildFile);
            return;
        }

        /// <summary>
        /// Walks the lines, keeping a running vertical position. For lines whose JoinStub is set
        /// and whose FormatTextFile.SaveComponent has a SearchFile, it draws one rectangle per run
        /// of lines between boundaries. Each rectangle is finished like a PathLoader-only shape.
        /// </summary>
        private void SelectResource(ImageType keywordsID, Int32 windowAvailable, Double firstCategory)
        {
            // segmentStart marks where the current run began, position is the running offset, and
            // lineOffset holds a correction set at each OpenOutline line.
            var segmentStart = QueueHelper.ToggleAssistant(1431838);
            var position = QueueHelper.ToggleAssistant(1431846);
            var lineOffset = QueueHelper.ToggleAssistant(1431854);
            for (var lineIndex = QueueHelper.SearchFile(1431862); lineIndex < windowAvailable; lineIndex = lineIndex + QueueHelper.SearchFile(1431894))
            {
                if (keywordsID[lineIndex].OpenOutline)
                {
                    position = position + keywordsID[lineIndex].FormatTextFile.JoinStub;
                    // At index 0, lineOffset is that line's own AttachView; at any later
                    // OpenOutline line it resets to a QueueHelper value.
                    lineOffset = lineIndex == 0 ? (keywordsID[lineIndex].AttachView) : (QueueHelper.ToggleAssistant(1431866));
                }
                if (keywordsID[lineIndex].JoinStub)
                {
                    position = position + keywordsID[lineIndex].FormatTextFile.FormatTextFile;
                    // Runs when SaveComponent has a non-null SearchFile; a null SaveComponent is
                    // settled by a QueueHelper result.
                    if ((keywordsID[lineIndex].FormatTextFile.SaveComponent == null ? (QueueHelper.SearchFile(1431874)) : (keywordsID[lineIndex].FormatTextFile.SaveComponent.SearchFile != null ? 1 : 0)) != 0)
                    {
                        ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, keywordsID[lineIndex].FormatTextFile.SaveComponent, lastHandler);
                        // The rectangle has width firstCategory and spans from segmentStart to
                        // position, adjusted by NavigateAssembly and lineOffset. It is negated on
                        // the vertical axis because position grows downward while the second
                        // argument is position minus NavigateAssembly.
                        ClientHelper.ReplaceFunction(this.previousLock.UnregisterActivator, QueueHelper.ToggleAssistant(1431878), position - keywordsID[lineIndex].FormatTextFile.NavigateAssembly, firstCategory, -(position - segmentStart + lineOffset), QueueHelper.ToggleAssistant(1431886));
                        ClientHelper.GenerateRegistry(this.previousLock.UnregisterActivator);
                    }
                    // Starting a new run at position keeps the next rectangle from overlapping
                    // this one.
                    segmentStart = position;
                }
                // Lines with JoinStub set advance by their own AttachView and skip the spacing
                // switch. The others advance by the rule in their FormatTextFile.ResolvePane.
                if (keywordsID[lineIndex].JoinStub)
                {
                    position = position + keywordsID[lineIndex].AttachView;
                    continue;
                }
                // DriveLoader.keywordsID adds the line's AttachView, windowAvailable adds a fixed
                // OpenOutline, and firstCategory adds AttachView times OpenOutline. For example,
                // AttachView 12 and OpenOutline 1.5 add 18; other values add nothing.
                switch(keywordsID[lineIndex].FormatTextFile.ResolvePane)
                {
                    case DriveLoader.keywordsID:
                    {
                        position = position + keywordsID[lineIndex].AttachView;
                        break;
                    }
                    case DriveLoader.windowAvailable:
                    {
                        position = position + keywordsID[lineIndex].FormatTextFile.OpenOutline;
                        break;
                    }
                    case DriveLoader.firstCategory:
                    {
                        position = position + keywordsID[lineIndex].AttachView * keywordsID[lineIndex].FormatTextFile.OpenOutline;
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Walks lines and their tokens left to right. It draws a rectangle under each token, and
        /// under each child in the token's two child lists, when that item has a CheckDialog with a
        /// SearchFile. Each rectangle is finished like a PathLoader-only shape.
        /// </summary>
        private void GenerateRegistry(ImageType keywordsID, Int32 windowAvailable)
        {
            FileToken token = null;
            DeploymentDictionary tokens = null;
            var x = QueueHelper.ToggleAssistant(1431898);
            var y = QueueHelper.ToggleAssistant(1431906);
            var tokenIndex = QueueHelper.SearchFile(1431914);
            for (var lineIndex = QueueHelper.SearchFile(1431918); lineIndex < windowAvailable; lineIndex = lineIndex + QueueHelper.SearchFile(1432018))
            {
                tokens = keywordsID[lineIndex].ListActivity;
                // x restarts at each line's DisableOutline, so every line starts from its own
                // horizontal offset.
                x = keywordsID[lineIndex].DisableOutline;
                if (keywordsID[lineIndex].OpenOutline)
                {
                    y = y + keywordsID[lineIndex].FormatTextFile.JoinStub;
                }
                for (tokenIndex = QueueHelper.SearchFile(1431922); tokenIndex < tokens.Count; tokenIndex = tokenIndex + QueueHelper.SearchFile(1431986))
                {
                    token = (FileToken)tokens[tokenIndex];
                    // The token width is its CheckBookmark when the line's CheckBookmark differs
                    // from the QueueHelper value or the line has JoinStub or ResolvePane set;
                    // otherwise it is the token's ResolvePane.
                    var width = (Int32)keywordsID[lineIndex].FormatTextFile.CheckBookmark != QueueHelper.SearchFile(1431926) || (keywordsID[lineIndex].JoinStub || keywordsID[lineIndex].ResolvePane) ? (token.CheckBookmark) : (token.ResolvePane);
                    // The larger of two trailing spaces is taken out of the width and added back
                    // after the children. For example, CheckBookmark 30 with spaces 4 and 6 draws
                    // 24 wide and still advances x by 30.
                    var gap = Math.Max(token.NavigateAssembly, token.AllocateNode);
                    width = width - gap;
                    // Runs when CheckDialog has a SearchFile; a null CheckDialog is settled by a
                    // QueueHelper result.
                    if ((token.CheckDialog == null ? (QueueHelper.SearchFile(1431930)) : (token.CheckDialog.SearchFile != null ? 1 : 0)) != 0)
                    {
                        ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, token.CheckDialog, lastHandler);
                        ClientHelper.ReplaceFunction(this.previousLock.UnregisterActivator, x, y - token.ExitDevice, width, -keywordsID[lineIndex].AttachView, QueueHelper.ToggleAssistant(1431934));
                        ClientHelper.GenerateRegistry(this.previousLock.UnregisterActivator);
                    }
                    x = x + width;
                    // Each pass picks one of two child lists: DeleteEditor with offset
                    // UncheckTextFile, or CopyProcess with offset EnableWindow. Each child is
                    // drawn from the token's right edge at y minus that offset.
                    for (var pass = QueueHelper.SearchFile(1431942); pass < QueueHelper.SearchFile(1431982); pass = pass + QueueHelper.SearchFile(1431978))
                    {
                        var offset = QueueHelper.ToggleAssistant(1431946);
                        List<FileToken> children = null;
                        if (pass == QueueHelper.SearchFile(1431954))
                        {
                            children = token.DeleteEditor;
                            offset = token.UncheckTextFile;
                        }
                        else
                        {
                            children = token.CopyProcess;
                            offset = token.EnableWindow;
                        }
                        var childX = x;
                        for (var childIndex = QueueHelper.SearchFile(1431958); childIndex < children.Count; childIndex = childIndex + QueueHelper.SearchFile(1431974))
                        {
                            var child = children[childIndex];
                            var childWidth = child.CheckBookmark;
                            if ((child.CheckDialog == null ? (QueueHelper.SearchFile(1431962)) : (child.CheckDialog.SearchFile != null ? 1 : 0)) != 0)
                            {
                                ListActivity.ProcessActivity(this.previousLock.UnregisterActivator, child.CheckDialog, lastHandler);
                                ClientHelper.ReplaceFunction(this.previousLock.UnregisterActivator, childX, -offset + y, childWidth, -child.ExitProject, QueueHelper.ToggleAssistant(1431966));
                                ClientHelper.GenerateRegistry(this.previousLock.UnregisterActivator);
                            }
                            childX = childX + childWidth;
                        }
                    }
                    // Adding the gap after the children puts the next token at the token's full
                    // advance.
                    x = x + gap;
                }
                // Moves y to the next line unless this is among the last lines of the full list.
                // The next line's own spacing rule is applied, which keeps y matching
                // SelectResource's position.
                if (lineIndex < keywordsID.Count - QueueHelper.SearchFile(1431990))
                {
                    if (keywordsID[lineIndex].JoinStub)
                    {
                        y = y + keywordsID[lineIndex].FormatTextFile.FormatTextFile;
                        y = y + keywordsID[lineIndex + QueueHelper.SearchFile(1431994)].AttachView;
                        continue;
                    }
                    // Same three spacing cases as SelectResource, read from the following line
                    // rather than the current one.
                    switch(keywordsID[lineIndex + QueueHelper.SearchFile(1431998)].FormatTextFile.ResolvePane)
                    {
                        case DriveLoader.keywordsID:
                        {
                            y = y + keywordsID[lineIndex + QueueHelper.SearchFile(1432002)].AttachView;
                            break;
                        }
                        case DriveLoader.windowAvailable:
                        {
                            y = y + keywordsID[lineIndex + QueueHelper.SearchFile(1432006)].FormatTextFile.OpenOutline;
                            break;
                        }
                        case DriveLoader.firstCategory:
                        {
                            y = y + keywordsID[lineIndex + QueueHelper.SearchFile(1432010)].AttachView * keywordsID[lineIndex + QueueHelper.SearchFile(1432014)].FormatTextFile.OpenOutline;
                            break;
                        }
                        default:
                        {
                            break;
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Repeats GenerateRegistry's walk without drawing. For items with BuildDevice, it adds a
        /// ViewSettings entry to the FileManager when that is a FileLayout. Each entry has a
        /// rectangle offset by the origin (windowAvailable, firstCategory) and a context chosen by
        /// fallback, which is given a TreeNodeOptions.
        /// </summary>
        private void DeleteEditor(ImageType keywordsID, Double windowAvailable, Double firstCategory, Int32 lastHandler, Double previousLock, ConnectionContext uriSet)
        {
            FileToken token = null;
            DeploymentDictionary tokens = null;
            var x = QueueHelper.ToggleAssistant(1432622);
            var y = QueueHelper.ToggleAssistant(1432630);
            var tokenIndex = QueueHelper.SearchFile(1432638);
            var handler = default(ConnectionContext);
            var lineIndex = QueueHelper.SearchFile(1432642);
            for (; lineIndex < lastHandler; lineIndex = lineIndex + QueueHelper.SearchFile(1432750))
            {
                tokens = keywordsID[lineIndex].ListActivity;
                x = keywordsID[lineIndex].DisableOutline;
                if (keywordsID[lineIndex].OpenOutline)
                {
                    y = y + keywordsID[lineIndex].FormatTextFile.JoinStub;
                }
                tokenIndex = QueueHelper.SearchFile(1432646);
                while (tokenIndex < tokens.Count)
                {
                    token = (FileToken)tokens[tokenIndex];
                    var width = (Int32)keywordsID[lineIndex].FormatTextFile.CheckBookmark != QueueHelper.SearchFile(1432650) || (keywordsID[lineIndex].JoinStub || keywordsID[lineIndex].ResolvePane) ? (token.CheckBookmark) : (token.ResolvePane);
                    var gap = Math.Max(token.NavigateAssembly, token.AllocateNode);
                    width = width - gap;
                    if (token.BuildDevice != null)
                    {
                        var site = token as AddinSite;
                        // An AddinSite token is widened to reach previousLock, measured from the
                        // token's left edge x.
                        if (site != null)
                        {
                            width = previousLock - x;
                        }
                        // Entries are added only when the FileManager is a FileLayout; otherwise
                        // the token is still measured so x stays in step.
                        var layout = this.lastHandler as FileLayout;
                        if (layout != null)
                        {
                            var annotation = new ViewSettings();
                            layout.CheckServer.Add(annotation);
                            annotation.AllocateComponent = new QueueScope();
                            annotation.AllocateComponent.DeleteDomain = QueueHelper.ToggleAssistant(1432654);
                            annotation.AllocateComponent.DeployEditor = null;
                            annotation.PrintWindow = token.BuildDevice;
                            annotation.UnregisterComponent = (ControlToken)(QueueHelper.SearchFile(1432662));
                            // The rectangle is shifted by the origin and raised by the line's
                            // AttachView, so its bottom sits at the line's y. The height is the
                            // line's AttachView.
                            annotation.ClearDisk = new IconCollection(windowAvailable + x, firstCategory + y - keywordsID[lineIndex].AttachView, width, keywordsID[lineIndex].AttachView);
                            annotation.BuildEmulator = token.SelectResource;
                            // The context comes from the token, then from the line's
                            // FormatTextFile.IncreaseForm, then from the uriSet argument. If all
                            // are null, no options are passed on.
                            handler = token.BatchBuildToolbar;
                            if (handler == null)
                            {
                                handler = keywordsID[lineIndex].FormatTextFile.IncreaseForm;
                                if (handler == null)
                                {
                                    handler = uriSet;
                                }
                            }
                            if (handler != null)
                            {
                                var options = new TreeNodeOptions();
                                options.ResolvePane = layout;
                                options.OpenOutline = annotation.CopyMenu as ReferenceManager;
                                // ExitDevice receives the layout and the entry's CopyMenu as a
                                // ReferenceManager, which is null when CopyMenu is of another
                                // type.
                                handler.ExitDevice(options);
                                // The entry and context go to DeleteIcon.IncreaseDomain when it is
                                // present; a null DeleteIcon is settled by a QueueHelper result.
                                if ((layout.DeleteIcon == null ? (QueueHelper.SearchFile(1432666)) : (layout.DeleteIcon.IncreaseDomain != null ? 1 : 0)) != 0)
                                {
                                    layout.DeleteIcon.IncreaseDomain.CheckBookmark(annotation, handler);
                                }
                            }
                        }
                    }
                    x = x + width;
                    for (var pass = QueueHelper.SearchFile(1432670); pass < QueueHelper.SearchFile(1432714); pass = pass + QueueHelper.SearchFile(1432710))
                    {
                        var offset = QueueHelper.ToggleAssistant(1432674);
                        List<FileToken> children = null;
                        if (pass == QueueHelper.SearchFile(1432682))
                        {
                            children = token.DeleteEditor;
                            offset = token.UncheckTextFile;
                        }
                        else
                        {
                            children = token.CopyProcess;
                            offset = token.EnableWindow;
                        }
                        var childX = x;
                        for (var childIndex = QueueHelper.SearchFile(1432686); childIndex < children.Count; childIndex = childIndex + QueueHelper.SearchFile(1432706))
                        {
                            var child = children[childIndex];
                            var childWidth = child.CheckBookmark;
                            if (child.BuildDevice != null)
                            {
                                var childLayout = this.lastHandler as FileLayout;
                                if (childLayout != null)
                                {
                                    var childAnnotation = new ViewSettings();
                                    childLayout.CheckServer.Add(childAnnotation);
                                    childAnnotation.AllocateComponent = new QueueScope();
                                    childAnnotation.AllocateComponent.DeleteDomain = QueueHelper.ToggleAssistant(1432690);
                                    childAnnotation.AllocateComponent.DeployEditor = null;
                                    childAnnotation.PrintWindow = child.BuildDevice;
                                    childAnnotation.UnregisterComponent = (ControlToken)(QueueHelper.SearchFile(1432698));
                                    // Child rectangles use the child's ExitProject as height and
                                    // sit offset above or below the line, matching where
                                    // GenerateRegistry drew them.
                                    childAnnotation.ClearDisk = new IconCollection(windowAvailable + childX, -offset + firstCategory + y - child.ExitProject, childWidth, child.ExitProject);
                                    childAnnotation.BuildEmulator = child.SelectResource;
                                    // Child fallback adds one level: the child's own context, then
                                    // the token's, then the line's, then uriSet.
                                    handler = child.BatchBuildToolbar;
                                    if (handler == null)
                                    {
                                        handler = token.BatchBuildToolbar;
                                        if (handler == null)
                                        {
                                            handler = keywordsID[lineIndex].FormatTextFile.IncreaseForm;
                                            if (handler == null)
                                            {
                                                handler = uriSet;
                                            }
                                        }
                                    }
                                    if (handler != null)
                                    {
                                        var childOptions = new TreeNodeOptions();
                                        childOptions.ResolvePane = childLayout;
                                        childOptions.OpenOutline = childAnnotation.CopyMenu as ReferenceManager;
                                        handler.ExitDevice(childOptions);
                                        if ((childLayout.DeleteIcon == null ? (QueueHelper.SearchFile(1432702)) : (childLayout.DeleteIcon.IncreaseDomain != null ? 1 : 0)) != 0)
                                        {
                                            childLayout.DeleteIcon.IncreaseDomain.CheckBookmark(childAnnotation, handler);
                                        }
                                    }
                                }
                            }
                            childX = childX + childWidth;
                        }
                    }
                    x = x + gap;
                    // The token index advances at the end of the loop body, and nothing in the
                    // body skips that step.
                    tokenIndex = tokenIndex + QueueHelper.SearchFile(1432718);
                }
                // Same next-line advance as GenerateRegistry, so annotation rectangles line up
                // with the drawn ones.
                if (lineIndex < keywordsID.Count - QueueHelper.SearchFile(1432722))
                {
                    if (keywordsID[lineIndex].JoinStub)
                    {
                        y = y + keywordsID[lineIndex].FormatTextFile.FormatTextFile;
                        y = y + keywordsID[lineIndex + QueueHelper.SearchFile(1432726)].AttachView;
                        continue;
                    }
                    switch(keywordsID[lineIndex + QueueHelper.SearchFile(1432730)].FormatTextFile.ResolvePane)
                    {
                        case DriveLoader.keywordsID:
                        {
                            y = y + keywordsID[lineIndex + QueueHelper.SearchFile(1432734)].AttachView;
                            break;
                        }
                        case DriveLoader.windowAvailable:
                        {
                            y = y + keywordsID[lineIndex + QueueHelper.SearchFile(1432738)].FormatTextFile.OpenOutline;
                            break;
                        }
                        case DriveLoader.firstCategory:
                        {
                            y = y + keywordsID[lineIndex + QueueHelper.SearchFile(1432742)].AttachView * keywordsID[lineIndex + QueueHelper.SearchFile(1432746)].FormatTextFile.OpenOutline;
                            break;
                        }
                        default:
                        {
                            break;
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Registers the StreamCollection with the FileManager and passes the returned name to
        /// ClientHelper.CopyProcess. A null argument throws before registration.
        /// </summary>
        public void CopyProcess(StreamCollection keywordsID)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(413188), LineManager.ExtractControl(413203));
            }
            var resourceName = lastHandler.ExitTemplate(keywordsID);
            ClientHelper.CopyProcess(previousLock.UnregisterActivator, resourceName);
            return;
        }

        public void DisableAddin(IconInfo keywordsID)
        {
            DisableAddin(keywordsID, (TextFileInfo)QueueHelper.SearchFile(1432754));
            return;
        }

        /// <summary>
        /// Writes the IconInfo's path data into the stream, then ends it with BuildDevice or
        /// IncreaseForm depending on the TextFileInfo. No MenuItemInfo or PathLoader is applied.
        /// </summary>
        public void DisableAddin(IconInfo keywordsID, TextFileInfo windowAvailable)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(349719), LineManager.ExtractControl(412596));
            }
            // Path data goes straight into the stream with the current state unchanged.
            keywordsID.DeployEditor.WriteTo(previousLock.UnregisterActivator);
            if ((Int32)windowAvailable == QueueHelper.SearchFile(1432758))
            {
                ClientHelper.BuildDevice(previousLock.UnregisterActivator);
            }
            else
            {
                ClientHelper.IncreaseForm(previousLock.UnregisterActivator);
            }
            return;
        }

        /// <summary>
        /// Saves state by pushing a copy of the current MethodConverter and writing
        /// ClientHelper.PublishReference. Each call needs a later ToggleMenu to keep the stack and
        /// stream balanced.
        /// </summary>
        public void UncheckDevice()
        {
            var state = MethodConverter.ExitIcon(ListActivity);
            uriSet.Push(state);
            ClientHelper.PublishReference(previousLock.UnregisterActivator);
            return;
        }

        /// <summary>
        /// Restores state by writing ClientHelper.BatchBuildToolbar and popping the top
        /// MethodConverter.
        /// </summary>
        public void ToggleMenu()
        {
            // Throws InvalidOperationException when the stack count equals a QueueHelper value,
            // which stops the pop from going past that depth.
            if (uriSet.Count == QueueHelper.SearchFile(1432762))
            {
                throw new InvalidOperationException(LineManager.ExtractControl(413250));
            }
            ClientHelper.BatchBuildToolbar(previousLock.UnregisterActivator);
            uriSet.Pop();
            return;
        }

        /// <summary>
        /// Marks outputInitialized with AspectSettings.fontMap and replaces the stream with what
        /// TemplateResolver.ToggleBitmap returns for it. The method is virtual, so subclasses can
        /// extend it.
        /// </summary>
        public virtual void DeleteDomain()
        {
            previousLock[AspectSettings.outputInitialized] = AspectSettings.fontMap;
            previousLock.UnregisterActivator = TemplateResolver.ToggleBitmap(previousLock.UnregisterActivator);
            return;
        }

        /// <summary>
        /// Registers the ActionAttribute through FileManager.AllocateView, a different method from
        /// this class's AllocateView, and writes the returned name with ClientHelper.SortEmulator.
        /// </summary>
        public void LoadConnection(ActionAttribute keywordsID)
        {
            var resourceName = lastHandler.AllocateView(keywordsID);
            ClientHelper.SortEmulator(previousLock.UnregisterActivator, resourceName);
            return;
        }

        /// <summary>
        /// Writes six values as one operation. SearchLine passes AffineTransform's A through F in
        /// this order, so the slots follow that layout.
        /// </summary>
        public void OpenStream(Double keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet)
        {
            ClientHelper.DisableOutline(this.previousLock.UnregisterActivator, keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet);
            return;
        }

        /// <summary>
        /// Fills the first four slots with QueueHelper values and places the two arguments in the
        /// slots AffineTransform calls E and F.
        /// </summary>
        public void GenerateView(Double keywordsID, Double windowAvailable)
        {
            OpenStream(QueueHelper.ToggleAssistant(1432766), QueueHelper.ToggleAssistant(1432774), QueueHelper.ToggleAssistant(1432782), QueueHelper.ToggleAssistant(1432790), keywordsID, windowAvailable);
            return;
        }

        /// <summary>
        /// Places the two arguments in the first and fourth slots, with QueueHelper values in the
        /// other four.
        /// </summary>
        public void AllocateTemplate(Double keywordsID, Double windowAvailable)
        {
            OpenStream(keywordsID, QueueHelper.ToggleAssistant(1432798), QueueHelper.ToggleAssistant(1432806), windowAvailable, QueueHelper.ToggleAssistant(1432814), QueueHelper.ToggleAssistant(1432822));
            return;
        }

        /// <summary>
        /// Builds a rotation from an angle scaled by the ratio of two QueueHelper values. Sine and
        /// cosine pass through Single, so they carry float precision.
        /// </summary>
        public void ReplaceFunction(Double keywordsID)
        {
            var sine = (Single)Math.Sin(-keywordsID * QueueHelper.ToggleAssistant(1432830) / QueueHelper.ToggleAssistant(1432838));
            var cosine = (Single)Math.Cos(-keywordsID * QueueHelper.ToggleAssistant(1432846) / QueueHelper.ToggleAssistant(1432854));
            // Slots are (cos, sin, -sin, cos) plus two QueueHelper values. For example, an angle
            // of 0 gives (1, 0, -0, 1), which leaves the first four slots in identity form.
            OpenStream(cosine, sine, -sine, cosine, QueueHelper.ToggleAssistant(1432862), QueueHelper.ToggleAssistant(1432870));
            return;
        }

        /// <summary>
        /// Hands this instance and two values to the DeploymentProvider, then calls its
        /// SplitBookmark. SplitBookmark runs with ClearSolution already set to this stream.
        /// </summary>
        public void AttachProcess(DeploymentProvider keywordsID, Double windowAvailable, Double firstCategory)
        {
            keywordsID.CopyCommand = windowAvailable;
            keywordsID.CopyNetwork = firstCategory;
            keywordsID.ClearSolution = this;
            keywordsID.SplitBookmark();
            return;
        }

        /// <summary>
        /// The JoinEmulator overloads fill a ToggleAssistant default for uriSet and a PaneScope
        /// cast from a SearchFile integer, reaching the seven-argument form.
        /// </summary>
        public void JoinEmulator(RegistryType keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock)
        {
            JoinEmulator(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, QueueHelper.ToggleAssistant(1432878), (PaneScope)(QueueHelper.SearchFile(1432886)));
            return;
        }

        public void JoinEmulator(RegistryType keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet)
        {
            JoinEmulator(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, (PaneScope)(QueueHelper.SearchFile(1432890)));
            return;
        }

        public void JoinEmulator(RegistryType keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, PaneScope uriSet)
        {
            JoinEmulator(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, QueueHelper.ToggleAssistant(1432894), uriSet);
            return;
        }

        /// <summary>
        /// Draws a RegistryType at (windowAvailable, firstCategory) with the given width and
        /// height. It may open a numbered section around the image, and writes one
        /// ClientHelper.JoinTextFile operation with the registered name, alignment and scale.
        /// </summary>
        public void JoinEmulator(RegistryType keywordsID, Double windowAvailable, Double firstCategory, Double lastHandler, Double previousLock, Double uriSet, PaneScope urlCollection)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(413313), LineManager.ExtractControl(413336));
            }
            // A width or height equal to a QueueHelper value throws ArgumentOutOfRangeException
            // before any registration.
            if (lastHandler == QueueHelper.ToggleAssistant(1432902))
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(413164), LineManager.ExtractControl(413389));
            }
            if (previousLock == QueueHelper.ToggleAssistant(1432910))
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(413175), LineManager.ExtractControl(413456));
            }
            var site = keywordsID as ConditionSite;
            // A ConditionSite has CloseDisk called when its UnregisterActivator flag matches a
            // QueueHelper value. Other RegistryType kinds are decided by another QueueHelper
            // result.
            if ((site == null ? (QueueHelper.SearchFile(1432922)) : ((site.UnregisterActivator ? 1 : 0) == QueueHelper.SearchFile(1432918) ? 1 : 0)) != 0)
            {
                site.CloseDisk();
            }
            // The image's GenerateView is registered with the FileManager, and the returned name
            // goes into the JoinTextFile operation.
            var resourceName = this.lastHandler.AttachProcess(keywordsID.GenerateView);
            var alignX = ((Int32)(urlCollection) & QueueHelper.SearchFile(1432926)) == QueueHelper.SearchFile(1432930) ? (QueueHelper.SearchFile(1432938)) : (QueueHelper.SearchFile(1432934));
            var alignY = ((Int32)(urlCollection) & QueueHelper.SearchFile(1432942)) == QueueHelper.SearchFile(1432946) ? (QueueHelper.SearchFile(1432954)) : (QueueHelper.SearchFile(1432950));
            var endGroup = QueueHelper.SearchFile(1432958) != 0;
            // Same optional section as SaveComponent, keyed on DeleteProject and its SortEmulator.
            if ((keywordsID.DeleteProject == null ? (QueueHelper.SearchFile(1432962)) : (keywordsID.DeleteProject.SortEmulator == null ? 1 : 0)) != 0)
            {
                ExitTemplate(keywordsID.DeleteProject);
                endGroup = QueueHelper.SearchFile(1432966) != 0;
            }
            // The width and height are divided by the image's ToggleMenu and LoadConnection to
            // give per-axis ratios; for example, width 100 over 50 gives 2. The last flag is true
            // only for a FormAttribute.
            ClientHelper.JoinTextFile(this.previousLock.UnregisterActivator, resourceName, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, lastHandler / keywordsID.ToggleMenu, previousLock / keywordsID.LoadConnection, alignX, alignY, keywordsID is FormAttribute);
            if (endGroup)
            {
                EditMenu();
            }
            return;
        }

        /// <summary>
        /// Writes the string through ClientHelper.SplitActivator; the two-argument form also passes
        /// a property dictionary.
        /// </summary>
        public void NavigateTextFile(String keywordsID)
        {
            ClientHelper.SplitActivator(previousLock.UnregisterActivator, keywordsID);
            return;
        }

        public void NavigateTextFile(String keywordsID, PdfDictionary windowAvailable)
        {
            ClientHelper.SplitActivator(previousLock.UnregisterActivator, keywordsID, windowAvailable);
            return;
        }

        /// <summary>
        /// Begins a section carrying a dataCount property set to AspectSettings.propStoreCache.
        /// RegisterConfig ends it, as the pairs in SearchLine show.
        /// </summary>
        public void AllocateView()
        {
            var properties = new PdfDictionary();
            properties[AspectSettings.dataCount] = AspectSettings.propStoreCache;
            NavigateTextFile(LineManager.ExtractControl(413525), properties);
            return;
        }

        /// <summary>
        /// Ends the section begun by AllocateView or ExitTemplate. EditMenu calls it with nothing
        /// else.
        /// </summary>
        public void RegisterConfig()
        {
            ClientHelper.AttachToolbox(previousLock.UnregisterActivator);
            return;
        }

        /// <summary>
        /// Opens a numbered section for a ConnectionContext. It links the context to the
        /// FileManager, stamps the current counter into a currentLine property and into the
        /// context, and advances the counter. For example, counter 7 gives currentLine 7,
        /// ConnectAction(7, context) and then 7 plus a QueueHelper step.
        /// </summary>
        public void ExitTemplate(ConnectionContext keywordsID)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(413544));
            }
            // A context without PublishReference throws ArgumentException, since that string
            // becomes part of the section name below.
            if (String.IsNullOrEmpty(keywordsID.PublishReference))
            {
                throw new ArgumentException(LineManager.ExtractControl(413609));
            }
            // A context whose ResolvePane is this FileManager gets a ConfigLoader holding the
            // number. Any other context gets an IconTable carrying the FileManager as FileLayout
            // and the number. A null ResolvePane is settled by a QueueHelper result.
            if ((keywordsID.ResolvePane == null ? (QueueHelper.SearchFile(1432970)) : ((Object)(keywordsID.ResolvePane) == (Object)(lastHandler) ? 1 : 0)) != 0)
            {
                keywordsID.ResolvePane = this.lastHandler as FileLayout;
                keywordsID.ExitDevice(new ConfigLoader(firstCategory));
            }
            else
            {
                var reference = new IconTable();
                reference.ResolvePane = this.lastHandler as FileLayout;
                reference.CheckBookmark = firstCategory;
                keywordsID.ExitDevice(reference);
            }
            // The section name is the LineManager.ExtractControl(2002) string followed by
            // PublishReference, with the counter under currentLine.
            var properties = new PdfDictionary();
            properties[AspectSettings.currentLine] = new PdfNumber(firstCategory);
            NavigateTextFile(LineManager.ExtractControl(2002) + keywordsID.PublishReference, properties);
            lastHandler.ConnectAction(firstCategory, keywordsID);
            // Advancing after use means each call issues a new number; the String overload and
            // ToggleBitmap share this counter.
            firstCategory = firstCategory + QueueHelper.SearchFile(1432974);
            return;
        }

        /// <summary>
        /// Opens a section by name and returns a ConfigLoader with its number. A missing dictionary
        /// is created. When currentLine holds no usable id, the next counter value is assigned and
        /// written back into the dictionary passed in.
        /// </summary>
        public ConfigLoader ExitTemplate(String keywordsID, PdfDictionary windowAvailable)
        {
            if (String.IsNullOrEmpty(keywordsID))
            {
                throw new ArgumentNullException(LineManager.ExtractControl(413757));
            }
            if (windowAvailable == null)
            {
                windowAvailable = new PdfDictionary();
            }
            // ToggleMemory reads currentLine with a SearchFile default. Equality with a second
            // SearchFile value means no id was supplied.
            var id = windowAvailable.ToggleMemory(AspectSettings.currentLine, QueueHelper.SearchFile(1432978));
            if (id == QueueHelper.SearchFile(1432982))
            {
                id = firstCategory;
                firstCategory = firstCategory + QueueHelper.SearchFile(1432986);
                windowAvailable[AspectSettings.currentLine] = new PdfNumber(id);
            }
            // Whether the LineManager.ExtractControl(2002) string is prepended depends on
            // StartsWith compared with a SearchFile flag.
            if ((keywordsID.StartsWith(LineManager.ExtractControl(2002)) ? 1 : 0) == QueueHelper.SearchFile(1432990))
            {
                keywordsID = LineManager.ExtractControl(2002) + keywordsID;
            }
            NavigateTextFile(keywordsID, windowAvailable);
            return new ConfigLoader(id);
        }

        /// <summary>
        /// Closes a section opened by ExitTemplate by calling RegisterConfig.
        /// </summary>
        public void EditMenu()
        {
            RegisterConfig();
            return;
        }

        /// <summary>
        /// Mutable point record for BuildDevice. keywordsID and windowAvailable are the coordinates
        /// set by the constructor. lastHandler and firstCategory start at zero and are filled with
        /// angles, then turned into differences, during the outline passes.
        /// </summary>
        private class StoreTable
        {
            public Double keywordsID;
            public Double windowAvailable;
            public Double firstCategory;
            public Double lastHandler;

            public StoreTable(Double keywordsID, Double windowAvailable)
            {
                this.keywordsID = keywordsID;
                this.windowAvailable = windowAvailable;
                return;
            }
        }
    }
}
