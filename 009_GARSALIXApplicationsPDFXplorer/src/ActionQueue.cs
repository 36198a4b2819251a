/*
 * Keeps an integer setting in the generatorSet sub-dictionary of BuildAssistant and regenerates a
 * ViewEditor content dictionary whenever that setting changes. The default constructor creates the
 * sub-dictionary and then calls FormatRegistry. The ExtractToolbox setter clamps and stores the
 * value, then calls FormatRegistry again, and Detach loads the setting through the same setter.
 * FormatRegistry builds saveController from the object's size, orientation and extra settings, and
 * passes positions from the addressID array to configurator.InsertActivity.BuildDevice. It then
 * stores saveController under previousNames and wraps it in parentMapping.
 */
using System;
using System.Globalization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ActionQueue : FunctionList
    {
        /// <summary>
        /// The generatorSet sub-dictionary is created before the closing FormatRegistry call,
        /// because that call can read ExtractToolbox, whose getter returns a fixed fallback
        /// whenever the entry is missing.
        /// </summary>
        public ActionQueue()
            : base()
        {
            this.category = (VectorToken)QueueHelper.SearchFile(0x285139);
            PdfDictionary tgtProps = new PdfDictionary();
            tgtProps[AspectSettings.managerHeader] = AspectSettings.namesCache;
            tgtProps[AspectSettings.filterHandle] = new PdfNumber(QueueHelper.ToggleAssistant(0x28513d));
            this.BuildAssistant[AspectSettings.generatorSet] = tgtProps;
            this.BuildAssistant[AspectSettings.nodeToken] = new GroupEditor(LineManager.ExtractControl(0x98dd7));
            this.userDataCount = QueueHelper.ToggleAssistant(0x285145);
            this.FormatRegistry(QueueHelper.SearchFile(0x28514d) != 0);
        }

        /// <summary>
        /// Adopts an existing dictionary and sets only category and userDataCount; this constructor
        /// does not call FormatRegistry.
        /// </summary>
        internal ActionQueue(PdfDictionary keywordsID)
            : base(keywordsID)
        {
            this.category = (VectorToken)QueueHelper.SearchFile(0x285151);
            this.userDataCount = QueueHelper.ToggleAssistant(0x285155);
        }

        public int ExtractToolbox
        {
            // Uses ToggleMemory's fallback when filterHandle is absent, and a separate fixed value
            // when generatorSet is missing or is not a PdfDictionary.
            get
            {
                int value = QueueHelper.SearchFile(0x285049);
                PdfDictionary src = this.BuildAssistant[AspectSettings.generatorSet] as PdfDictionary;

                if (null != src)
                {
                    value = src.ToggleMemory(AspectSettings.filterHandle,QueueHelper.SearchFile(0x28504d));
                }

                return value;
            }

            // Clamps the value into a range from QueueHelper.SearchFile lookups, recreates a
            // missing sub-dictionary with the same managerHeader entry the constructor gives it,
            // then stores the number. Every assignment, including the one from Detach, ends in
            // FormatRegistry, which does nothing while isLoading is set.
            set
            {
                if (value < QueueHelper.SearchFile(0x285051))
                {
                    value = QueueHelper.SearchFile(0x285055);
                }

                if (value > QueueHelper.SearchFile(0x285059))
                {
                    value = QueueHelper.SearchFile(0x28505d);
                }

                PdfDictionary src =this.BuildAssistant[AspectSettings.generatorSet] as PdfDictionary;

                if (null == src)
                {
                    src = new PdfDictionary();
                    src[AspectSettings.managerHeader] = AspectSettings.namesCache;
                    this.BuildAssistant[AspectSettings.generatorSet] = src;
                }

                src[AspectSettings.filterHandle] = new PdfNumber((double)value);

                this.FormatRegistry(QueueHelper.SearchFile(0x285061) != 0);
            }
        }

        internal override void FormatRegistry(bool keywordsID)
        {
            if (!this.isLoading)
            {
                    ViewEditor saveController = new ViewEditor();
                    saveController[AspectSettings.dataCount] = AspectSettings.lineInstance;
                    saveController[AspectSettings.logDisposed] = AspectSettings.rootNames;
                    saveController[AspectSettings.addressAvailable] = new PdfNumber(QueueHelper.ToggleAssistant(0x285065));

                    PdfArray paytableList = new PdfArray();
                    paytableList.CheckDeployment(AspectSettings.nextGenerator);

                    PdfDictionary controllerList = new PdfDictionary();
                    controllerList[AspectSettings.versionList] = paytableList;
                    String windowHandle = "";
                    // imageCount and compoundCount start as the two SelectFile dimensions; the
                    // orientation check below may swap them.
                    DomainDesigner assertionList = this.SelectFile;
                    double imageCount = assertionList.DeployEditor;
                    double compoundCount = assertionList.LoadOutline;
                    Int32 contextHandle = this.ClearFile;

                // When ResolvePackage is below the first threshold, the test compares a 0/1 flag
                // from a second threshold with a looked-up value; otherwise it is a looked-up
                // flag. Only when it holds does controllerList get an addressSet group with
                // ResolvePackage stored twice, and windowHandle a name for
                // PaneSerializer.SearchFile.
                if (
                       this.ResolvePackage < QueueHelper.ToggleAssistant(0x28506d)
                           ?
                       (!(this.ResolvePackage >= QueueHelper.ToggleAssistant(0x285075)) ? 1 : 0) == QueueHelper.SearchFile(0x28507d)
                           :
                       QueueHelper.SearchFile(0x285081) != 0
                    )
                    {
                        ReferenceManager addressMap = new ReferenceManager();
                        addressMap[AspectSettings.dataCount] = AspectSettings.addressSet;
                        addressMap[AspectSettings.lineEnabled] = new PdfNumber(this.ResolvePackage);
                        addressMap[AspectSettings.optionsInitialized] = new PdfNumber(this.ResolvePackage);


                        PdfDictionary canvasList = new PdfDictionary();
                        canvasList[LineManager.ExtractControl(0x98d56)] = addressMap;
                        controllerList[AspectSettings.addressSet] = canvasList;

                        windowHandle = LineManager.ExtractControl(0x98d67);
                    }

                    saveController[AspectSettings.captionHeader] = controllerList;
                    // A fresh BitmapEventArgs is assigned before any PaneSerializer call, so every
                    // later PaneSerializer call and TemplateResolver.ToggleBitmap work from this
                    // object.
                    saveController.UnregisterActivator = new BitmapEventArgs();
#pragma warning disable CS0618
                    PaneSerializer.SearchFile(saveController.UnregisterActivator, windowHandle);
#pragma warning restore CS0618

                    // If ClearFile matches one of three looked-up values, a looked-up flag
                    // decides; otherwise equality with a fourth value decides. On a match the
                    // dimensions swap and their ratios are passed on. For example, DeployEditor
                    // 600 and LoadOutline 800 give imageCount 800, compoundCount 600, rateScale
                    // 600/800 = 0.75 and rateScale2 800/600 ≈ 1.333, sent as {1.333, 0.75}. A zero
                    // dimension yields an infinite or NaN ratio, not an exception.
                    if (
                         (
                          contextHandle == QueueHelper.SearchFile(0x285085)
                           ||
                          contextHandle == QueueHelper.SearchFile(0x285089)
                           ||
                          contextHandle == QueueHelper.SearchFile(0x28508d)
                         )
                   ?
                         QueueHelper.SearchFile(0x285095) != 0
                   :
                         contextHandle == QueueHelper.SearchFile(0x285091)
                    )
                    {
                        imageCount = assertionList.LoadOutline;
                        compoundCount = assertionList.DeployEditor;
                        double rateScale = assertionList.DeployEditor / imageCount;
                        double rateScale2 = assertionList.LoadOutline / compoundCount;

                        PaneSerializer.RebuildToolbar(saveController.UnregisterActivator, new double[]
                            {
                                rateScale2,
                                rateScale
                            }
                        );

#pragma warning disable CS0618
                        PaneSerializer.SearchFile(saveController.UnregisterActivator, LineManager.ExtractControl(0x98d82));
#pragma warning restore CS0618
                    }


                    // The possibly swapped pair becomes sessionHandle. Together with contextHandle
                    // it is also the input to ClientHelper.RebuildToolbar, whose result becomes
                    // lineList.
                    double[] borderSwitch = new double[]{ imageCount, compoundCount };
                    saveController[AspectSettings.sessionHandle] = new PdfArray(borderSwitch);
                    double[] guidesFiletype = ClientHelper.RebuildToolbar(borderSwitch, contextHandle);
                    saveController[AspectSettings.lineList] = new PdfArray(guidesFiletype);

                    RegistryType configurator = new RegistryType(saveController);
                    configurator.CopyProcess();

                    // Looked-up defaults are replaced by nextCancel's three values when it exists;
                    // its offset array may still be null.
                    double watermarkSubstrate = QueueHelper.ToggleAssistant(0x2850b1);
                    VectorManager watermarkOffsetMode = (VectorManager)QueueHelper.SearchFile(0x2850b9);
                    double[] watermarkOffset = null;
                if (this.nextCancel != null)
                {
                    watermarkSubstrate = this.nextCancel.DeleteDomain;
                    watermarkOffsetMode = this.nextCancel.ToggleAssistant;
                    watermarkOffset = this.nextCancel.BuildFile;
                }

                MenuItemInfo watermarkGuide = null;

                MethodSerializer tvTile = this.BatchBuildPciture();

                // watermarkGuide stays null unless BatchBuildPciture returns an object and
                // watermarkSubstrate is above the threshold. The offset is set only in one mode,
                // with a fixed pair as the fallback.
                if (tvTile != null && watermarkSubstrate > QueueHelper.ToggleAssistant(0x2850bd)){
                    watermarkGuide=new MenuItemInfo(tvTile, watermarkSubstrate);

                if ((int)watermarkOffsetMode==QueueHelper.SearchFile(0x2850c9))
                {
                                        
                    if (watermarkOffset == null){
                        watermarkOffset = new double[]{QueueHelper.ToggleAssistant(0x2850d5),QueueHelper.ToggleAssistant(0x2850e1)};}

                    watermarkGuide.ListActivity = watermarkOffset;
                }
                }

                PathLoader printList = null;

                if (this.ShowConnection != null)
                {
                    printList = new PathLoader(this.ShowConnection);
                }

                // Positions exist only when addressID holds a PdfArray whose JoinTextFile exceeds
                // a looked-up value; otherwise BuildDevice is skipped entirely.
                PdfArray Medialist = this.BuildAssistant[AspectSettings.addressID] as PdfArray;

                if (Medialist!=null && Medialist.JoinTextFile > QueueHelper.SearchFile(0x2850e9))
                {
                    double[] medialeng = Medialist.IncreaseDomain();
                    int Resmode = ExtractToolbox;
                    // bleedsize depends on whether ExtractToolbox equals one of two settings, and
                    // is then capped by each dimension divided by its own looked-up divisor.
                    Double bleedsize = Resmode == QueueHelper.SearchFile(0x2850f1)
                        || Resmode == QueueHelper.SearchFile(0x2850f5) ? QueueHelper.SearchFile(0x2850fd) : QueueHelper.SearchFile(0x2850f9);
                    bleedsize = Math.Min(Math.Min(imageCount / QueueHelper.ToggleAssistant(0x285101), compoundCount / QueueHelper.ToggleAssistant(0x285109)), bleedsize);

                    // The flat number list is cut into groups by integer division, so a trailing
                    // partial group is dropped. Each second coordinate is measured from
                    // compoundCount: compoundCount 800, a stored 700 and a RebuildToolbar offset
                    // of 0 give 100.
                    PartitionCollection[] bitmapList = new PartitionCollection[medialeng.Length / QueueHelper.SearchFile(0x285111)];
                    for (int pointIndex = QueueHelper.SearchFile(0x285115); pointIndex < bitmapList.Length; pointIndex += QueueHelper.SearchFile(0x285125))
                    {
                        bitmapList[pointIndex] = new PartitionCollection(medialeng[QueueHelper.SearchFile(0x285119) * pointIndex] - assertionList.SearchFile,
                            compoundCount - (medialeng[QueueHelper.SearchFile(0x28511d) * pointIndex + QueueHelper.SearchFile(0x285121)] - assertionList.RebuildToolbar));
                    }

                    configurator.InsertActivity.BuildDevice(watermarkGuide, printList, bitmapList, bleedsize,
                        QueueHelper.ToggleAssistant(0x285129), QueueHelper.SearchFile(0x285131) != 0);

                }


                // The final UnregisterActivator is the ToggleBitmap result. A new dictionary
                // holding saveController then replaces the previousNames entry, and parentMapping
                // is recreated around it.
                saveController.UnregisterActivator = TemplateResolver.ToggleBitmap(saveController.UnregisterActivator);
                saveController[AspectSettings.outputInitialized] = AspectSettings.fontMap;

                PdfDictionary optsItems = new PdfDictionary();
                optsItems[AspectSettings.containerDisposed] = saveController;
                this.BuildAssistant[AspectSettings.previousNames] = optsItems;

                this.parentMapping = new LineEditor(saveController);
            }
        }

        /// <summary>
        /// Writes the base attributes first, then the setting and two fixed name/value pairs;
        /// Detach reads the setting back.
        /// </summary>
        protected override void ToggleMemory(System.Xml.XmlWriter keywordsID)
        {
            base.ToggleMemory(keywordsID);
            keywordsID.WriteAttributeString(LineManager.ExtractControl(0x98d91), this.ExtractToolbox.ToString());
            keywordsID.WriteAttributeString(LineManager.ExtractControl(0x7bc07), LineManager.ExtractControl(0x98da4));
            keywordsID.WriteAttributeString(LineManager.ExtractControl(0x98db1), LineManager.ExtractControl(0x98dbe));
        }

        /// <summary>
        /// Restores base state first and applies the setting only when its attribute exists. A
        /// failed parse leaves 0, which the setter clamps and stores like any other value.
        /// </summary>
        internal override void Detach(XmlNode keywordsID, XmlNameCache windowAvailable)
        {
            base.Detach(keywordsID, windowAvailable);
            String configNode;

            if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(0x98d91)), out configNode))
            {
                int zoomSetting;
                int.TryParse(configNode, (NumberStyles)QueueHelper.SearchFile(0x285135), CultureInfo.InvariantCulture, out zoomSetting);
                this.ExtractToolbox = zoomSetting;
            }
        }
    }
}
