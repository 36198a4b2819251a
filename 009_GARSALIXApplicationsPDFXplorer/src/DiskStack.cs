/*
 * Keeps a BookmarkTable subclass whose PrintProject entries hold a colour and an optional
 * SelectionLayout, and rebuilds a generated ToolboxCollection whenever either of them, or the view
 * size, changes. The CloseNetwork and ShowCondition setters write their values into PrintProject
 * and then call CheckOutline. CheckOutline reads the view size, the rotation, the
 * SelectionLayout's settings and the two colours, writes numbers and strings into a ServerLoader
 * through ClientInvoker, and stores the result under firstNode and in fontCache. ViewDeployment
 * writes this state as XML attributes. OpenMenu reads them back through the same setters, so
 * loading triggers the same rebuild; the sessionHandle flag suppresses rebuilding.
 */
#pragma warning disable 1591
using System;
using System.Globalization;

using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    public class DiskStack : BookmarkTable
    {
        /// <summary>
        /// Optional SelectionLayout whose PublishPciture, AllocateQueue and GenerateOutline drive
        /// part of CheckOutline; whenever one is attached, its DetachView points back at this
        /// object.
        /// </summary>
        protected SelectionLayout activeUri;

        /// <summary>
        /// Fills in default PrintProject entries for a new instance and then builds the generated
        /// content once, so fontCache and firstNode exist from the start.
        /// </summary>
        public DiskStack()
        {
            this.PrintProject[ConfigDictionary.filterPosition] = ConfigDictionary.handlerInstance;
            this.PrintProject[ConfigDictionary.containerCount] = new AspectStack(new Double[] { 0, 1 });
            this.PrintProject[ConfigDictionary.categoryID] = new AspectStack(new Double[] { 1 });

            firstValues = AspectContext.None;
            // Called with false here, while the setters pass true; CheckOutline itself never reads
            // the argument.
            this.CheckOutline(false);
        }

        /// <summary>
        /// Wraps an existing dictionary without calling CheckOutline, so any generated content
        /// already stored in the dictionary stays as it is until a setter runs.
        /// </summary>
        internal DiskStack(AddinStack dictionary) :
            base(dictionary)
        {
            firstValues = AspectContext.None;

            // A missing or wrongly typed outputCount entry leaves activeUri null, and CheckOutline
            // then treats the border width as 0.
            AddinStack scaleShift = dictionary[ConfigDictionary.outputCount] as AddinStack;
            if (scaleShift != null)
            {
                activeUri = new SelectionLayout(scaleShift);
                activeUri.DetachView = this;
            }
        }

        public ReferenceTable CloseNetwork
        {
            get
            {
                ReferenceTable operation = null;

                AspectStack scaleShift = this.PrintProject[ConfigDictionary.category] as AspectStack;
                if (scaleShift != null)
                {
                    // The array length picks the colour type, and any length other than 1, 3 or 4
                    // yields null. A fresh object is built on every read.
                    Double[] doubles = scaleShift.OrderFunction();

                    switch (doubles.Length)
                    {
                        case 1:
                            operation = new DomainResolver(doubles[0]);
                            break;
                        case 3:
                            // Each component is scaled from 0..1 to a byte and rounded half up,
                            // for example 0.5 * 255 + 0.5 = 128.
                            operation = new LineTree((byte)(doubles[0] * 255 + 0.5),
                                                            (byte)(doubles[1] * 255 + 0.5),
                                                            (byte)(doubles[2] * 255 + 0.5));
                            break;
                        case 4:
                            operation = new AssemblyConverter(doubles[0], doubles[1], doubles[2], doubles[3]);
                            break;
                    }
                }

                return operation;
            }

            set
            {
                // Compares the new value with a freshly built getter result before storing it and
                // rebuilding.
                if (this.CloseNetwork != value)
                {
                    // Only colours whose CloneWindow.AllocateProject is one of the three listed
                    // ColorDialogType values are accepted; any other non-null colour throws before
                    // anything is stored.
                    if (value != null &&
                        value.CloneWindow.AllocateProject != ColorDialogType.Ctm &&
                        value.CloneWindow.AllocateProject != ColorDialogType.CssRgb &&
                        value.CloneWindow.AllocateProject != ColorDialogType.CtmInverse)
                    {
                        throw new ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(549722), TextFileSerializer.ShowBuilder(549749));
                    }

                    if (value != null)
                    {
                        Double[] doubles = value.SplitImage;

                        this.PrintProject[ConfigDictionary.category] =
                            new AspectStack(doubles);
                    }
                    else
                    {
                        // Assigning null clears the colour entry, so later reads of CloseNetwork
                        // return null.
                        this.PrintProject[ConfigDictionary.category] = null;
                    }

                    this.CheckOutline(true);
                }
            }
        }

        public SelectionLayout ShowCondition
        {
            get
            {
                return activeUri;
            }

            set
            {
                // The field is replaced before the branch runs, so a null assignment also drops
                // the previous layout.
                activeUri = value;

                if (activeUri != null)
                {
                    this.PrintProject[ConfigDictionary.outputCount] = activeUri.UncheckView;
                    activeUri.DetachView = this;

                    this.CheckOutline(true);
                }
                else
                {
                    // The null branch drops an entry from PrintProject but does not call
                    // CheckOutline, so the generated content stays as built until the next
                    // rebuild.
                    this.PrintProject.LoadView(TextFileSerializer.ShowBuilder(343931));
                }
            }
        }

        internal override ToolboxTree ViewMenuItem
        {
            get
            {
                return base.ViewMenuItem;
            }

            set
            {
                // A new view size changes the dimensions CheckOutline uses, so the content is
                // rebuilt right away.
                base.ViewMenuItem = value;

                this.CheckOutline(true);
            }
        }

        internal override void CheckOutline(bool checking)
        {
            // While sessionHandle is set, no rebuild happens and fontCache and firstNode keep
            // their previous values.
            if (sessionHandle)
            {
                return;
            }

            ToolboxCollection configuration = new ToolboxCollection();
            configuration[ConfigDictionary.childTimer] = ConfigDictionary.nextUrl;
            configuration[ConfigDictionary.filterPosition] = ConfigDictionary.parentLine;
            configuration[ConfigDictionary.previousFont] = new LineTable(0);

            AspectStack dictionary = new AspectStack();
            dictionary.DisposeActivity(ConfigDictionary.parentFilter);

            AddinStack keywords = new AddinStack();
            keywords[ConfigDictionary.colorAvailable] = dictionary;

            // Stays empty unless DeleteEditor is in range; when set, it is the first text written
            // to the generated content.
            string objectTment = "";

            // Only values from 255 up to, but not including, 17995 add the PathEditor entry and
            // its prefix text.
            if (DeleteEditor >= 255 && DeleteEditor < 17995)
            {
                PathEditor image = new PathEditor();
                image[ConfigDictionary.childTimer] = ConfigDictionary.rootKeywords;
                image[ConfigDictionary.categorySet] = new LineTable(DeleteEditor);
                image[ConfigDictionary.firstReason] = new LineTable(DeleteEditor);

                AddinStack settings = new AddinStack();
                settings[TextFileSerializer.ShowBuilder(547400)] = image;
                keywords[ConfigDictionary.rootKeywords] = settings;

                objectTment = TextFileSerializer.ShowBuilder(547417);
            }

            configuration[ConfigDictionary.idCollection] = keywords;
            ToolboxTree font = this.ViewMenuItem;
            double readonlyWindow = font.UnregisterPage;
            double emulatorManager = font.LoadMenu;
            int status = this.HideDockingPane;
            // At quarter-turn rotations width and height swap, for example a 200 x 50 view at 90
            // gives {50, 200}.
            if (status == 90 || status == 270 || status == -90 || status == -270)
            {
                readonlyWindow = font.LoadMenu;
                emulatorManager = font.UnregisterPage;
            }

            Double[] scaleShift = new double[] { readonlyWindow, emulatorManager };

            configuration[ConfigDictionary.uriInstance] = new AspectStack(scaleShift);

            // The possibly swapped size is combined with the rotation by AspectTable, and the
            // result is stored separately under userDataList.
            Double[] signature = AspectTable.DisposeTreeNode(scaleShift, status);

            configuration[ConfigDictionary.userDataList] = new AspectStack(signature);

            configuration.ResolveAction = new ServerLoader();
            ClientInvoker.ShowBuilder(configuration.ResolveAction, objectTment);

            // Indexed by imageData, so 0 selects the empty string and 1 to 3 select one of the
            // other three strings.
            string[] stringOccurs = { "", TextFileSerializer.ShowBuilder(31056), TextFileSerializer.ShowBuilder(348254), TextFileSerializer.ShowBuilder(13593) };

            // imageData gets bit 1 when the first colour is written, which also requires a
            // positive border width, and bit 2 when CloseNetwork is set; with both, it is 3.
            int imageData = 0;
            Double mainStatement = 0;
            OutlineType swatchLevel = OutlineType.Unset;
            Double[] oldObject = null;

            if (activeUri != null)
            {
                mainStatement = activeUri.PublishPciture;
                swatchLevel = activeUri.AllocateQueue;
                oldObject = activeUri.GenerateOutline;
            }

            ReferenceTable anchorSet = this.DisconnectBookmark();
            if (anchorSet != null && mainStatement > 0)
            {
                // AddProject registers the colour under filterID, and the returned number is
                // passed to CopyEmulator in slot 0; the CloseNetwork colour uses slot 1.
                int service = anchorSet.AddProject(filterID, 0);

                ClientInvoker.CopyEmulator(configuration.ResolveAction, filterID, 0, service, false);

                imageData = 1;
            }

            if (this.CloseNetwork != null)
            {
                int ddataSet = this.CloseNetwork.AddProject(filterID, 0);

                ClientInvoker.CopyEmulator(configuration.ResolveAction, filterID, 1, ddataSet, false);

                imageData += 2;
            }

            if (mainStatement > 0)
            {
                ClientInvoker.DisposeTreeNode(configuration.ResolveAction, new double[] { mainStatement });
                ClientInvoker.ShowBuilder(configuration.ResolveAction, TextFileSerializer.ShowBuilder(344488));
            }

            if (swatchLevel == OutlineType.JpegDll)
            {
                if (oldObject == null)
                {
                    // With no stored array, the JpegDll branch falls back to {0, 0, 1, 1}.
                    oldObject = new double[] { 0, 0, 1, 1 };
                }

                ClientInvoker.ShowBuilder(configuration.ResolveAction, TextFileSerializer.ShowBuilder(344523));
                ClientInvoker.DisposeTreeNode(configuration.ResolveAction, oldObject);
                ClientInvoker.ShowBuilder(configuration.ResolveAction, TextFileSerializer.ShowBuilder(549830));
            }

            // The rectangle is inset by half the border width on each side, for example a 200 x 50
            // size with width 4 gives {2, 2, 196, 46}; with no layout the width is 0 and the
            // rectangle covers the full size.
            ClientInvoker.DisposeTreeNode(configuration.ResolveAction, new double[] { mainStatement / 2, mainStatement / 2, readonlyWindow - mainStatement, emulatorManager - mainStatement });
            ClientInvoker.ShowBuilder(configuration.ResolveAction, TextFileSerializer.ShowBuilder(560243));
            ClientInvoker.ShowBuilder(configuration.ResolveAction, stringOccurs[imageData] + TextFileSerializer.ShowBuilder(28517));

            // The collected output is passed through EmulatorTree.LoadMenu, and its result
            // replaces ResolveAction before the collection is stored.
            configuration.ResolveAction = EmulatorTree.LoadMenu(configuration.ResolveAction);

            configuration[ConfigDictionary.lastData] = ConfigDictionary.lastMessage;

            // Storing the configuration under firstNode, and in fontCache, is what makes the
            // rebuilt content visible to the rest of the object.
            AddinStack inspectorAlign = new AddinStack();
            inspectorAlign[ConfigDictionary.uriList] = configuration;
            this.PrintProject[ConfigDictionary.firstNode] = inspectorAlign;

            fontCache = new PaneInfo(configuration);
        }

        /// <summary>
        /// Opens the element for this object; ViewDeployment then writes its attributes.
        /// </summary>
        protected override Boolean ResolvePackage(System.Xml.XmlWriter parentRecordData)
        {
            parentRecordData.WriteStartElement(TextFileSerializer.ShowBuilder(347378));

            return true;
        }

        protected override void ViewDeployment(System.Xml.XmlWriter parentRecordData)
        {
            base.ViewDeployment(parentRecordData);

            // The colour is written in the text form produced by
            // IncreaseComponent().InsertPciture(), which OpenMenu reads back through
            // LineTree.FindAspect.
            ReferenceTable operation = this.CloseNetwork;
            if (operation != null)
            {
                parentRecordData.WriteAttributeString(TextFileSerializer.ShowBuilder(549839), operation.IncreaseComponent().InsertPciture());
            }


            if (activeUri != null)
            {
                ReferenceTable unalignedDialog = activeUri.UnregisterPage;
                if (unalignedDialog != null)
                {
                    parentRecordData.WriteAttributeString(TextFileSerializer.ShowBuilder(549868), unalignedDialog.IncreaseComponent().InsertPciture());
                }

                // The invariant culture keeps the decimal separator the same on every system,
                // matching the invariant parse in OpenMenu.
                parentRecordData.WriteAttributeString(TextFileSerializer.ShowBuilder(408876),
                    String.Format(CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(549879), activeUri.PublishPciture));

                Double[] os = activeUri.GenerateOutline;
                if (os != null)
                {
                    // Each value is formatted with the same pattern and appended in order;
                    // OpenMenu splits the attribute on spaces and drops empty entries.
                    System.Text.StringBuilder mapProject = new System.Text.StringBuilder();
                    for (int i = 0; i < os.Length; i += 1)
                    {
                        mapProject.AppendFormat(CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(549900), os[i]);
                    }
                    parentRecordData.WriteAttributeString(TextFileSerializer.ShowBuilder(549929), mapProject.ToString());
                }

                bool isKeyboardBusy = false;

                AddinStack doubleCollection = this.PrintProject[ConfigDictionary.logSet] as AddinStack;
                if (doubleCollection != null)
                {
                    // The AllocateQueue attribute is written only when logSet's CopyIcon lookup
                    // for captionSet returns 0 or more.
                    isKeyboardBusy = doubleCollection.CopyIcon(ConfigDictionary.captionSet, 0) >= 0;
                }

                if (isKeyboardBusy)
                {
                    parentRecordData.WriteAttributeString(TextFileSerializer.ShowBuilder(430815),
                        activeUri.AllocateQueue.ToString().ToLower());
                }
            }
        }

        /// <summary>
        /// Restores the state written by ViewDeployment, attribute by attribute, through the
        /// property setters, so each assignment can rebuild the content.
        /// </summary>
        internal override void OpenMenu(XmlNode parentRecordData, XmlNameCache cacheException)
        {
            base.OpenMenu(parentRecordData, cacheException);

            String sentimentBlock;
            if (parentRecordData.Attributes.TryGetValue(cacheException.GetName(TextFileSerializer.ShowBuilder(549839)), out sentimentBlock))
            {
                // Goes through the CloseNetwork setter, so a parsed colour of a type not accepted
                // there throws here.
                this.CloseNetwork = LineTree.FindAspect(sentimentBlock);
            }

            // A new layout always replaces any existing one, even when the element has none of the
            // layout attributes.
            this.ShowCondition = new SelectionLayout();
            String unalignedDialog;
            if (parentRecordData.Attributes.TryGetValue(cacheException.GetName(TextFileSerializer.ShowBuilder(549868)), out unalignedDialog))
            {
                this.ShowCondition.UnregisterPage = LineTree.FindAspect(unalignedDialog);
            }

            string layout;
            Double scalableFont;
            if (parentRecordData.Attributes.TryGetValue(cacheException.GetName(TextFileSerializer.ShowBuilder(408876)), out layout))
            {
                // If parsing fails, TryParse leaves 0, so an unreadable width is stored as 0.
                Double.TryParse(layout, NumberStyles.Float, CultureInfo.InvariantCulture, out scalableFont);
                this.ShowCondition.PublishPciture = scalableFont;
            }

            String configurationSettings;
            if (parentRecordData.Attributes.TryGetValue(cacheException.GetName(TextFileSerializer.ShowBuilder(549929)), out configurationSettings))
            {
                String[] array = configurationSettings.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Double[] weightList = new double[array.Length];

                for (int i = 0; i < array.Length; i += 1)
                {
                    // An entry that fails to parse becomes 0 in the array, and the parse result is
                    // not checked.
                    Boolean result = Double.TryParse(array[i], NumberStyles.Float, CultureInfo.InvariantCulture, out weightList[i]);
                }

                this.ShowCondition.GenerateOutline = weightList;
            }

            String colorSpace;
            // A missing attribute leaves colorSpace null, which matches none of the five strings,
            // so AllocateQueue keeps the new layout's default.
            bool hher = parentRecordData.Attributes.TryGetValue(cacheException.GetName(TextFileSerializer.ShowBuilder(430815)), out colorSpace);
            if (colorSpace == TextFileSerializer.ShowBuilder(549942))
            {
                this.ShowCondition.AllocateQueue = OutlineType.Standard;
            }
            else if (colorSpace == TextFileSerializer.ShowBuilder(549953))
            {
                this.ShowCondition.AllocateQueue = OutlineType.StandardDll;
            }
            else if (colorSpace == TextFileSerializer.ShowBuilder(549966))
            {
                this.ShowCondition.AllocateQueue = OutlineType.CCM;
            }
            else if (colorSpace == TextFileSerializer.ShowBuilder(549981))
            {
                this.ShowCondition.AllocateQueue = OutlineType.TopFaxGray;
            }
            else if (colorSpace == TextFileSerializer.ShowBuilder(549992))
            {
                this.ShowCondition.AllocateQueue = OutlineType.JpegDll;
            }
        }
    }
}
