/*
 * Keeps an integer setting in a sub-dictionary of BuildAssistant and rebuilds a ViewEditor content
 * dictionary from that setting, the object's size and its extra settings. Unlike ActionQueue,
 * neither constructor calls FormatRegistry. Content is first built when ExtractToolbox is
 * assigned, directly or by Detach, or when FormatRegistry is called elsewhere. FormatRegistry
 * always passes four inset corner positions to configurator.InsertActivity.BuildDevice, then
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
    public class QueueManager : DiskAttribute
    {
        /// <summary>
        /// Creates the generatorSet sub-dictionary with its managerHeader entry and a starting
        /// number, which the ExtractToolbox getter then reads.
        /// </summary>
        public QueueManager()
            : base()
        {
            this.category = (VectorToken)QueueHelper.SearchFile(0x285275);
            PdfDictionary tgtProps = new PdfDictionary();
            tgtProps[AspectSettings.managerHeader] = AspectSettings.namesCache;
            tgtProps[AspectSettings.filterHandle] = new PdfNumber(QueueHelper.ToggleAssistant(0x285279));
            this.BuildAssistant[AspectSettings.generatorSet] = tgtProps;
        }

        /// <summary>
        /// Adopts an existing dictionary and sets only category.
        /// </summary>
        internal QueueManager(PdfDictionary keywordsID)
            : base(keywordsID)
        {
            this.category = (VectorToken)QueueHelper.SearchFile(0x285281);
        }

        public int ExtractToolbox
        {
            // Returns one looked-up value when the generatorSet entry is missing or is not a
            // PdfDictionary, and ToggleMemory's fallback when only the filterHandle key is absent.
            get
            {
                int value = QueueHelper.SearchFile(0x28515d);
                PdfDictionary src = this.BuildAssistant[AspectSettings.generatorSet] as PdfDictionary;

                if (null != src)
                {
                    value = src.ToggleMemory(AspectSettings.filterHandle,QueueHelper.SearchFile(0x285161));
                }

                return value;
            }

            // Clamps the value into a looked-up range, recreates the sub-dictionary if needed,
            // stores the number and always calls FormatRegistry. During isLoading that call does
            // nothing.
            set
            {
                if (value < QueueHelper.SearchFile(0x285165))
                {
                    value = QueueHelper.SearchFile(0x285169);
                }

                if (value > QueueHelper.SearchFile(0x28516d))
                {
                    value = QueueHelper.SearchFile(0x285171);
                }

                PdfDictionary src = this.BuildAssistant[AspectSettings.generatorSet] as PdfDictionary;

                if (null == src)
                {
                    src = new PdfDictionary();
                    src[AspectSettings.managerHeader] = AspectSettings.namesCache;
                    this.BuildAssistant[AspectSettings.generatorSet] = src;
                }

                src[AspectSettings.filterHandle] = new PdfNumber((double)value);
                this.FormatRegistry(QueueHelper.SearchFile(0x285175) != 0);
            }
        }

        internal override void FormatRegistry(bool keywordsID)
        {
            if (!this.isLoading)
            {
                ViewEditor saveController = new ViewEditor();
                saveController[AspectSettings.dataCount] = AspectSettings.lineInstance;
                saveController[AspectSettings.logDisposed] = AspectSettings.rootNames;
                saveController[AspectSettings.addressAvailable] = new PdfNumber(QueueHelper.ToggleAssistant(0x285179));

                PdfArray paytableList = new PdfArray();
                paytableList.CheckDeployment(AspectSettings.nextGenerator);

                PdfDictionary controllerList = new PdfDictionary();
                controllerList[AspectSettings.versionList] = paytableList;
                String windowHandle = "";

                // Only when this nested condition holds does controllerList gain an addressSet
                // group with ResolvePackage stored twice, and windowHandle get the name used by
                // PaneSerializer.SearchFile below.
                if (
                       this.ResolvePackage < QueueHelper.ToggleAssistant(0x285181)
                           ?
                       (!(this.ResolvePackage >= QueueHelper.ToggleAssistant(0x285189)) ? 1 : 0) == QueueHelper.SearchFile(0x285191)
                           :
                       QueueHelper.SearchFile(0x285195) != 0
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
            
                DomainDesigner margin = this.SelectFile;
                double imageCount = margin.DeployEditor;
                double compoundCount = margin.LoadOutline;
                Int32 intercodeSoftproof = this.ClearFile;

                // If ClearFile matches one of three looked-up values, a looked-up flag decides;
                // otherwise equality with a fourth value decides. On a match the dimensions swap,
                // so DeployEditor 600 and LoadOutline 800 give imageCount 800 and compoundCount
                // 600. sessionHandle, lineList and the corner positions below all use this swapped
                // pair.
                if (
                      (
                       intercodeSoftproof == QueueHelper.SearchFile(0x285199)
                       || intercodeSoftproof == QueueHelper.SearchFile(0x28519d)
                       || intercodeSoftproof == QueueHelper.SearchFile(0x2851a1)
                      )
                      ? QueueHelper.SearchFile(0x2851a9) != 0
                      : intercodeSoftproof == QueueHelper.SearchFile(0x2851a5)
                    )
                {
                    imageCount = margin.LoadOutline;
                    compoundCount = margin.DeployEditor;
                }
                double[] borderSwitch = new double[]{ imageCount, compoundCount };
                saveController[AspectSettings.sessionHandle] = new PdfArray(borderSwitch);
                double[] guidesFiletype = ClientHelper.RebuildToolbar(borderSwitch, intercodeSoftproof);
                saveController[AspectSettings.lineList] = new PdfArray(guidesFiletype);

                // Here the BitmapEventArgs is created after the size arrays are stored, and
                // PaneSerializer.SearchFile is called once, with no ratio step.
                saveController.UnregisterActivator = new BitmapEventArgs();
#pragma warning disable CS0618
                PaneSerializer.SearchFile(saveController.UnregisterActivator, windowHandle);
#pragma warning restore CS0618

                RegistryType configurator = new RegistryType(saveController);
                // The watermark values default to looked-up values and are replaced by
                // nextCancel's values when it exists. watermarkGuide is built only when
                // BatchBuildPciture returns an object and watermarkSubstrate is above the
                // threshold; otherwise it stays null.
                double watermarkSubstrate = QueueHelper.ToggleAssistant(0x2851b9);
                VectorManager watermarkOffsetMode = (VectorManager)QueueHelper.SearchFile(0x2851c1);
                double[] watermarkOffset = null;
                if (this.nextCancel != null)
                {
                    watermarkSubstrate = this.nextCancel.DeleteDomain;
                    watermarkOffsetMode = this.nextCancel.ToggleAssistant;
                    watermarkOffset = this.nextCancel.BuildFile;
                }

                MenuItemInfo watermarkGuide = null;
                MethodSerializer tvTile = this.BatchBuildPciture();
                if (tvTile != null && watermarkSubstrate > QueueHelper.ToggleAssistant(0x2851c5))
                {
                    watermarkGuide = new MenuItemInfo(tvTile, watermarkSubstrate);
                    if ((int)watermarkOffsetMode == QueueHelper.SearchFile(0x2851d1))
                    {
                        if (watermarkOffset == null){
                            watermarkOffset=new double[]{
                                QueueHelper.ToggleAssistant(0x2851dd),
                                QueueHelper.ToggleAssistant(0x2851e9)};}

                        watermarkGuide.ListActivity = watermarkOffset;
                    }
                }

                PathLoader printList = null;
                if (this.ShowConnection != null)
                {
                    printList = new PathLoader(this.ShowConnection);
                }

                // bleedsize depends on whether ExtractToolbox equals one of two settings, and is
                // then capped by each dimension divided by its own looked-up divisor.
                Int32 markMode = this.ExtractToolbox;
                Double bleedsize = markMode == QueueHelper.SearchFile(0x2851f1)
                    || markMode == QueueHelper.SearchFile(0x2851f5) ? QueueHelper.SearchFile(0x2851fd) : QueueHelper.SearchFile(0x2851f9);
                bleedsize = Math.Min(Math.Min(imageCount / QueueHelper.ToggleAssistant(0x285201), compoundCount / QueueHelper.ToggleAssistant(0x285209)), bleedsize);

                // Four corners are built in the order (low,low), (high,low), (high,high),
                // (low,high). Each is inset from the edges by bleedsize plus watermarkSubstrate
                // over its own divisor. If bleedsize is 10 and every watermark term is 5 on a 600
                // by 800 page, the corners are (15,15), (585,15), (585,785) and (15,785).
                PartitionCollection[] bitmapList = new PartitionCollection[]
                   {         
                        new PartitionCollection(bleedsize + watermarkSubstrate / QueueHelper.ToggleAssistant(0x285219),
                            bleedsize + watermarkSubstrate / QueueHelper.ToggleAssistant(0x285221)),
                        new PartitionCollection(imageCount - bleedsize - watermarkSubstrate / QueueHelper.ToggleAssistant(0x28522d),
                            bleedsize + watermarkSubstrate / QueueHelper.ToggleAssistant(0x285235)),
                        new PartitionCollection(imageCount - bleedsize - watermarkSubstrate / QueueHelper.ToggleAssistant(0x285241),
                            compoundCount - bleedsize - watermarkSubstrate / QueueHelper.ToggleAssistant(0x285249)),
                        new PartitionCollection(bleedsize + watermarkSubstrate / QueueHelper.ToggleAssistant(0x285255),
                            compoundCount - bleedsize - watermarkSubstrate / QueueHelper.ToggleAssistant(0x28525d))
                   };

                // BuildDevice runs on every rebuild here, and CopyProcess is not called on the
                // configurator.
                configurator.InsertActivity.BuildDevice(watermarkGuide, printList, bitmapList, bleedsize,
                    QueueHelper.ToggleAssistant(0x285265), QueueHelper.SearchFile(0x28526d) != 0);

                // The final UnregisterActivator is the ToggleBitmap result. A new dictionary
                // holding saveController replaces the previousNames entry, and parentMapping is
                // recreated around it.
                saveController.UnregisterActivator = TemplateResolver.ToggleBitmap(saveController.UnregisterActivator);
                saveController[AspectSettings.outputInitialized] = AspectSettings.fontMap;

                PdfDictionary optsItems = new PdfDictionary();
                optsItems[AspectSettings.containerDisposed] = saveController;
                this.BuildAssistant[AspectSettings.previousNames] = optsItems;

                this.parentMapping = new LineEditor(saveController);
            }
        }

        /// <summary>
        /// Writes the base attributes, then the setting and one fixed name/value pair; Detach reads
        /// the setting back.
        /// </summary>
        protected override void ToggleMemory(System.Xml.XmlWriter keywordsID)
        {
            base.ToggleMemory(keywordsID);
            keywordsID.WriteAttributeString(LineManager.ExtractControl(0x98d91), this.ExtractToolbox.ToString());
            keywordsID.WriteAttributeString(LineManager.ExtractControl(0x7bc07), LineManager.ExtractControl(0x98da4));
        }

        /// <summary>
        /// Restores base state first. If the setting attribute exists, it is parsed with invariant
        /// culture, and a failed parse leaves 0. The result goes through the clamping setter, which
        /// also calls FormatRegistry.
        /// </summary>
        internal override void Detach(XmlNode keywordsID, XmlNameCache windowAvailable)
        {
            base.Detach(keywordsID, windowAvailable);
            String configNode;

            if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(0x98d91)), out configNode))
            {
                int zoomSetting;
                int.TryParse(configNode, (NumberStyles)QueueHelper.SearchFile(0x285271), CultureInfo.InvariantCulture, out zoomSetting);
                this.ExtractToolbox = zoomSetting;
            }
        }
    }
}
