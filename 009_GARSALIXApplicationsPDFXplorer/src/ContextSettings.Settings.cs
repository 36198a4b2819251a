/*
 * Keeps a set of stored point paths, a bounding box and a scope object inside the element's
 * settings dictionary, and builds the element's drawing content from them. Points reach the
 * dictionary through ConnectContext and ListTemplate. The points are transformed against
 * activityResource, packed as number pairs under windowList, and the padded bounds are written
 * under versionInitialized. FormatRegistry then turns the paths, the image settings held by
 * messageLength and the element rectangle into a content stream stored under previousNames.
 * CheckPlugin and ToggleMemory write the same paths and scope values as XML, and Detach parses
 * them back in the same layout.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Runtime.CompilerServices;
    using XmlWriter = System.Xml.XmlWriter;
    using XmlNode = GARSALIX.Components.PDF4NET.Core.Xml.XmlNode;
    using XmlNameCache = GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache;

    public class ContextSettings : DatabaseDesigner
    {
        /// <summary>
        /// Paths as last assigned through ConnectContext, held so that BatchBuildEditor can write
        /// them into the dictionary later.
        /// </summary>
        private PartitionCollection[][] lastUserData;
        /// <summary>
        /// Scope object that carries the image settings; its ToggleDialog refers back to this
        /// instance, and it is exposed as UnregisterAssembly.
        /// </summary>
        private QueueScope messageLength;

        /// <summary>
        /// Fills a new settings dictionary with defaults: a type entry, an empty path list, and
        /// initial arrays for the bounds and the namesCache entry.
        /// </summary>
        public ContextSettings()
        {
            base.BuildAssistant[AspectSettings.logDisposed] = AspectSettings.currentColor;
            base.BuildAssistant[AspectSettings.windowList] = new PdfArray();
            PdfDictionary list = base.BuildAssistant;
            GroupEditor versionInitialized = AspectSettings.versionInitialized;
            // Builds the default bounds array, whose length and entries are looked up at run time.
            double[] numArray6 = new double[QueueHelper.SearchFile(2647982)];
            numArray6[QueueHelper.SearchFile(2647986)] = QueueHelper.ToggleAssistant(2647990);
            numArray6[QueueHelper.SearchFile(2647998)] = QueueHelper.ToggleAssistant(2648002);
            list[versionInitialized] =  new PdfArray(numArray6);
            PdfDictionary list2 = base.BuildAssistant;
            GroupEditor namesCache = AspectSettings.namesCache;
            double[] numArray10 = new double[QueueHelper.SearchFile(2648010)];
            numArray10[QueueHelper.SearchFile(2648014)] = QueueHelper.ToggleAssistant(2648018);
            list2[namesCache] =  new PdfArray(numArray10);
            this.category = (VectorToken)QueueHelper.SearchFile(2648026);
            this.messageLength = new QueueScope();
            // The scope is linked back to its owner, so that changes made through it can reach
            // this element.
            this.messageLength.ToggleDialog = this;
        }

        /// <summary>
        /// Wraps an existing dictionary, for example one read from a file, without writing any
        /// defaults into it.
        /// </summary>
        internal ContextSettings(PdfDictionary keywordsID) : base(keywordsID)
        {
            this.category = (VectorToken)QueueHelper.SearchFile(2648030);
            PdfDictionary list = keywordsID[AspectSettings.idCollection] as PdfDictionary;
            // A scope is built only when the dictionary has an idCollection sub-dictionary or a
            // namesCache entry. If the sub-dictionary is missing but namesCache is present, the
            // scope starts empty. Otherwise messageLength stays null.
            if ((list != null) || (keywordsID[AspectSettings.namesCache] != null))
            {
                this.messageLength = (list != null) ? new QueueScope(list) : new QueueScope();
                this.messageLength.ToggleDialog = this;
            }
        }

        /// <summary>
        /// Decodes windowList into one point array per path. It returns null when the entry is
        /// absent or empty, and a row stays null when its entry is not an array.
        /// </summary>
        public PartitionCollection[][] ConnectContext
        {
            get
            {
                PartitionCollection[][] lineArray = null;
                PdfArray rtLines = base.BuildAssistant[AspectSettings.windowList] as PdfArray;
                if ((rtLines != null) && (rtLines.JoinTextFile > 0))
                {
                    lineArray = new PartitionCollection[rtLines.JoinTextFile][];
                    for (int i = 0; i < lineArray.Length; i++)
                    {
                        PdfArray rt = rtLines[i] as PdfArray;
                        if (rt != null)
                        {
                            // Integer division of the element count drops any remainder that does
                            // not make a full point.
                            lineArray[i] = new PartitionCollection[rt.JoinTextFile / QueueHelper.SearchFile(2647302)];
                            for (int j = 0; j < lineArray[i].Length; j++)
                            {
                                double x = rt.OrderTreeNode(QueueHelper.SearchFile(2647310) * j);
                                double y = rt.OrderTreeNode((QueueHelper.SearchFile(2647314) * j) + QueueHelper.SearchFile(2647318));

                                // With a ViewToolbox, each stored point is mapped through
                                // DeploymentSettings.ExtractControl. ListTemplate applies
                                // DeploymentSettings.SearchFile when writing, so reading and
                                // writing make a round trip.
                                if (base.ViewToolbox != null)
                                {
                                    lineArray[i][j] = DeploymentSettings.ExtractControl(new PartitionCollection(x, y), base.ViewToolbox);
                                }
                                else
                                {
                                    lineArray[i][j] =  new PartitionCollection(x, y);
                                }
                            }
                        }
                    }
                 }
                return lineArray;
            }
            // The points are always kept in lastUserData. If activityResource is still null, writing to the
            // settings waits until BatchBuildEditor runs. Setting null clears the stored paths at
            // once.
            set
            {
                this.lastUserData = value;
                if (value == null)
                {
                    base.BuildAssistant[AspectSettings.windowList] = null;
                }
                else if (this.activityResource !=  null)
                {
                    this.ListTemplate(this.lastUserData);
                }
            }
        }

        /// <summary>
        /// Exposes the scope; setting it also copies the scope's data into the settings dictionary.
        /// </summary>
        public QueueScope UnregisterAssembly
        {
            get
            {
                return this.messageLength;
            }
            set
            {
                this.messageLength = value;
                if (this.messageLength != null)
                {
                    // The scope's RebuildToolbar value becomes the idCollection entry. The owner
                    // link is then reset, and the appearance is rebuilt because the image settings
                    // may have changed.
                    base.BuildAssistant[AspectSettings.idCollection] = this.messageLength.RebuildToolbar;
                    this.messageLength.ToggleDialog = this;
                    this.FormatRegistry(QueueHelper.SearchFile(2647330) != 0);
                }
                else
                {
                    // A null scope leaves messageLength null and calls ExitIcon on the dictionary
                    // with a looked-up key.
                    base.BuildAssistant.ExitIcon(LineManager.ExtractControl(347041));
                }
            }
        }

        /// <summary>
        /// Moving the element's origin moves every stored point by the same offset.
        /// </summary>
        public override IconCollection ClearDisk
        {
            get
            {
                return base.ClearDisk;
            }
            set
            {
                // The value is compared with default(IconCollection), so a null or default value
                // is rejected before any point changes.
                if (value ==  default(IconCollection))
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(346875));
                }
                // Example: an old origin of (10, 20) and a new one of (15, 18) give num = 5 and
                // num2 = -2, so a point at (30, 40) moves to (35, 38).
                double num = value.ToggleDialog - base.ClearDisk.ToggleDialog;
                double num2 = value.ToggleAssistant - base.ClearDisk.ToggleAssistant;
                PartitionCollection[][] lineArray = this.ConnectContext;
                // With no stored paths there is nothing to move. The setter itself never assigns
                // base.ClearDisk, on either path.
                if (lineArray == null)
                {
                    return;
                }
                for (int i = 0; i < lineArray.Length; i++)
                {
                    for (int j = 0; j < lineArray[i].Length; j++)
                    {
                        lineArray[i][j].SearchFile += num;
                        lineArray[i][j].RebuildToolbar += num2;
                    }
                }
                // Writing back goes through the ConnectContext setter, so the points are
                // re-encoded and the bounds are recomputed, or they are only kept in lastUserData
                // while activityResource is null.
                this.ConnectContext = lineArray;
            }
        }

        /// <summary>
        /// The FileLayout argument is not read here; this only replays the stored paths once the
        /// element is being built.
        /// </summary>
        protected override void BatchBuildEditor(FileLayout keywordsID)
        {
            if (this.lastUserData != null)
            {
                this.ListTemplate(this.lastUserData);
            }
        }

        
    /// <summary>
        /// Templates the specified line array.
        /// </summary>
        /// <param name="keywordsID">The keywords ID.</param>
        private void ListTemplate(PartitionCollection[][] keywordsID)
        {
            // Starting values for the running minimum x and y and the maximum x and y, looked up
            // at run time.
            double num6 = QueueHelper.ToggleAssistant(2647350);
            double num7 = QueueHelper.ToggleAssistant(2647358);
            double num8 = QueueHelper.ToggleAssistant(2647366);
            double num9 = QueueHelper.ToggleAssistant(2647374);
            bool flag =  false;
            PdfArray list = new PdfArray();
            // The path list is replaced before the loop, so earlier paths are dropped even if none
            // of the new rows is usable.
            base.BuildAssistant[AspectSettings.windowList] = list;
            for (int i = 0; i < keywordsID.Length; i++)
            {
                // Null or empty rows add no sub-array. A row whose points are all null still adds
                // an empty one.
                if ((keywordsID[i] !=  default(PartitionCollection[])) && (keywordsID[i].Length > 0))
                {
                    PdfArray item = new PdfArray();
                    for (int j = 0; j < keywordsID[i].Length; j++)
                    {
                        if (keywordsID[i][j] !=  default(PartitionCollection))
                        {
                            // Each point is transformed against activityResource before it is
                            // stored, and the bounds are tracked on the transformed values.
                            PartitionCollection lineArray = DeploymentSettings.SearchFile(keywordsID[i][j], this.activityResource);
                            item.CheckDeployment(new PdfNumber(lineArray.SearchFile));
                            item.CheckDeployment(new PdfNumber(lineArray.RebuildToolbar));
                            // Example: for transformed points (3, 4) and (7, 1), the minimum x
                            // ends at or below 3, the maximum x at or above 7, the minimum y at or
                            // below 1 and the maximum y at or above 4.
                            if (lineArray.SearchFile < num6)
                            {
                                num6 = lineArray.SearchFile;
                            }
                            if (lineArray.SearchFile > num8)
                            {
                                num8 = lineArray.SearchFile;
                            }
                            if (lineArray.RebuildToolbar < num7)
                            {
                                num7 = lineArray.RebuildToolbar;
                            }
                            if (lineArray.RebuildToolbar > num9)
                            {
                                num9 = lineArray.RebuildToolbar;
                            }
                            flag = true;
                        }
                    }
                    list.CheckDeployment(item);
                }
            }
            // The bounds are written only when at least one point was stored; otherwise the
            // previous versionInitialized entry stays.
            if (flag)
            {
                 PdfDictionary settingsList = base.BuildAssistant;
                 GroupEditor boundsKey = AspectSettings.versionInitialized;
                 double[] bounds = new double[QueueHelper.SearchFile(2647414)];
                 // The minimum corner is moved down and the maximum corner up by looked-up
                 // margins, so the bounds enclose the paths with some room.
                 bounds[QueueHelper.SearchFile(2647418)] = num6 - QueueHelper.ToggleAssistant(2647422);
                 bounds[QueueHelper.SearchFile(2647430)] = num7 - QueueHelper.ToggleAssistant(2647434);
                 bounds[QueueHelper.SearchFile(2647442)] = num8 + QueueHelper.ToggleAssistant(2647446);
                 bounds[QueueHelper.SearchFile(2647454)] = num9 + QueueHelper.ToggleAssistant(2647458);
                 settingsList[boundsKey] =  new PdfArray(bounds);
            }
            // The appearance is rebuilt after the new paths are written, because FormatRegistry
            // reads windowList.
            this.FormatRegistry(QueueHelper.SearchFile(2647466) != 0);
        }

        /// <summary>
        /// Recomputes the bounding box from the points already in windowList, without transforming
        /// them, and may write it to versionInitialized.
        /// </summary>
        internal void InsertPlugin()
        {
            double num3 = QueueHelper.ToggleAssistant(2647470);
            double num4 = QueueHelper.ToggleAssistant(2647478);
            double num5 = QueueHelper.ToggleAssistant(2647486);
            double num6 = QueueHelper.ToggleAssistant(2647494);
            double num7;
            double num8;
            bool flag =  false;
            PdfArray list = base.BuildAssistant[AspectSettings.windowList] as PdfArray;
            if ((list != null) && (list.JoinTextFile > 0))
            {
                for (int i = 0; i < list.JoinTextFile; i++)
                {
                    PdfArray item = list[i] as PdfArray;
                    if (item !=  default(PdfArray))
                    {
                        // Each sub-array is read as point pairs. The count comes from integer
                        // division, so an unpaired trailing number is ignored.
                        int num2 = item.JoinTextFile / QueueHelper.SearchFile(2647518);
                        for (int j = 0; j < num2; j++)
                        {
                            num7 = item.OrderTreeNode(QueueHelper.SearchFile(2647526) * j);
                            num8 = item.OrderTreeNode((QueueHelper.SearchFile(2647530) * j) + QueueHelper.SearchFile(2647534));
                            if (num7 < num3)
                            {
                                num3 = num7;
                            }
                            if (num7 > num5)
                            {
                                num5 = num7;
                            }
                            if (num8 < num4)
                            {
                                num4 = num8;
                            }
                            if (num8 > num6)
                            {
                                num6 = num8;
                            }
                            flag =  true;
                        }
                    }
                }
            }
            // Runs only when xmlTemplateTable has no previousNames entry. When that entry exists,
            // the bounds are left as they are.
            if (base.xmlTemplateTable[AspectSettings.previousNames] == null)
             {
                DomainDesigner cropRect = this.SelectFile;
                bool update;
                // When there are points and the minimum corner fails SelectFile.ToggleBitmap, a
                // looked-up flag decides. Otherwise the ToggleBitmap result for the maximum corner
                // is compared with a looked-up value, which also covers the case with no points,
                // using the starting values.
                if (!flag || cropRect.ToggleBitmap(num3, num4))
                {
                    update = (cropRect.ToggleBitmap(num5, num6) ? 1 : 0) == QueueHelper.SearchFile(2647550);
                }
                else
                {
                    update = QueueHelper.SearchFile(2647554) != 0;
                }
                // Uses the same padding as ListTemplate, so both methods produce bounds of the
                // same form.
                if (update)
                {
                     PdfDictionary settingsList = base.BuildAssistant;
                     GroupEditor boundsKey = AspectSettings.versionInitialized;
                     double[] bounds = new double[QueueHelper.SearchFile(2647558)];
                     bounds[QueueHelper.SearchFile(2647562)] = num3 - QueueHelper.ToggleAssistant(2647566);
                     bounds[QueueHelper.SearchFile(2647574)] = num4 - QueueHelper.ToggleAssistant(2647578);
                     bounds[QueueHelper.SearchFile(2647586)] = num5 + QueueHelper.ToggleAssistant(2647590);
                     bounds[QueueHelper.SearchFile(2647598)] = num6 + QueueHelper.ToggleAssistant(2647602);
                     settingsList[boundsKey] =  new PdfArray(bounds);
                }
            }
        }

        /// <summary>
        /// Builds the drawing content: the image, optionally smoothed, clipped to the stored paths,
        /// and sized to the element's rectangle with its rotation. Nothing is built while
        /// isLoading is set.
        /// </summary>
        internal override void FormatRegistry(bool keywordsID)
        {
            if (this.isLoading)
            {
            }
            else
            {
                // Stream dictionary for the content, with type, subtype and a looked-up numeric
                // entry, plus a group dictionary holding one list entry.
                ViewEditor STEditorSettings = new ViewEditor();
                STEditorSettings[AspectSettings.dataCount] = AspectSettings.lineInstance;
                STEditorSettings[AspectSettings.logDisposed] = AspectSettings.rootNames;
                STEditorSettings[AspectSettings.addressAvailable] = new PdfNumber(QueueHelper.ToggleAssistant(2647610));
                PdfArray list = new PdfArray();
                list.CheckDeployment(AspectSettings.nextGenerator);
                PdfDictionary item = new PdfDictionary();
                item[AspectSettings.versionList] = list;
                // Stays empty unless the ResolvePackage range check passes. In either case it is
                // written first into the content stream.
                string mimeResolve = "";
                bool hasFilter;
                // ResolvePackage is checked against two looked-up thresholds. Below the first, the
                // lower threshold decides, through a comparison with a looked-up value; otherwise
                // a looked-up flag decides.
                if (this.ResolvePackage < QueueHelper.ToggleAssistant(2647618))
                {
                    hasFilter = ((this.ResolvePackage >= QueueHelper.ToggleAssistant(2647626)) ? 0 : 1) == QueueHelper.SearchFile(2647634);
                }
                else
                {
                    hasFilter = QueueHelper.SearchFile(2647638) != 0;
                }
                if (hasFilter)
                {
                    ReferenceManager manager = new ReferenceManager();
                    manager[AspectSettings.dataCount] = AspectSettings.addressSet;
                    // The same ResolvePackage value is written into both numeric entries of the
                    // manager, which sits in a parameters dictionary under a looked-up key.
                    manager[AspectSettings.lineEnabled] = new PdfNumber(this.ResolvePackage);
                    manager[AspectSettings.optionsInitialized] = new PdfNumber(this.ResolvePackage);
                    PdfDictionary parameters = new PdfDictionary();
                    parameters[LineManager.ExtractControl(626006)] = manager;
                    item[AspectSettings.addressSet] = parameters;
                    mimeResolve = LineManager.ExtractControl(636638);
                }
                STEditorSettings[AspectSettings.captionHeader] = item;
                STEditorSettings.UnregisterActivator = new BitmapEventArgs();
                // A fresh BitmapEventArgs stream is created, and later numbers and operators are
                // appended to it through PaneSerializer.
                PaneSerializer.SearchFile(STEditorSettings.UnregisterActivator, mimeResolve);
                DomainDesigner designer = this.SelectFile;
                double cropWidth = designer.DeployEditor;
                double cropHeight = designer.LoadOutline;
                int rotation = this.ClearFile;
                bool swap;
                // Three rotation values give a looked-up flag, and only one other value sets swap
                // directly. Any other rotation leaves swap false.
                if ((rotation == QueueHelper.SearchFile(2647642)) || (rotation == QueueHelper.SearchFile(2647646)) || (rotation == QueueHelper.SearchFile(2647650)))
                {
                    swap = QueueHelper.SearchFile(2647658) != 0;
                }
                else
                {
                    swap = rotation == QueueHelper.SearchFile(2647654);
                }
                // When swapping, width and height are exchanged, and the two ratios written with
                // the operator scale between the original and the swapped sizes.
                if (swap)
                {
                    cropWidth = designer.LoadOutline;
                    cropHeight = designer.DeployEditor;
                    // Example: a DeployEditor of 200 and a LoadOutline of 100 give cropWidth 100
                    // and cropHeight 200, so num3 = 200 / 100 = 2 and num4 = 100 / 200 = 0.5.
                    double num3 = designer.DeployEditor / cropWidth;
                    double num4 = designer.LoadOutline / cropHeight;
                    double[] numArray7 = new double[QueueHelper.SearchFile(2647662)];
                    numArray7[QueueHelper.SearchFile(2647666)] = num4;
                    numArray7[QueueHelper.SearchFile(2647670)] = num3;
                    PaneSerializer.RebuildToolbar((Stream) STEditorSettings.UnregisterActivator, numArray7);
                    PaneSerializer.SearchFile(STEditorSettings.UnregisterActivator, LineManager.ExtractControl(626050));
                }
                // The box array holds the possibly swapped width and height. The same values,
                // transformed by ClientHelper for the rotation, fill the lineList entry.
                double[] numArray8 = new double[QueueHelper.SearchFile(2647674)];
                numArray8[QueueHelper.SearchFile(2647678)] = cropWidth;
                numArray8[QueueHelper.SearchFile(2647682)] = cropHeight;
                 double[] numArray2 =  numArray8;
                 STEditorSettings[AspectSettings.sessionHandle] =  new PdfArray(numArray2);
                 numArray2 = ClientHelper.RebuildToolbar(numArray2, rotation);
                 STEditorSettings[AspectSettings.lineList] =  new PdfArray(numArray2);
                // The image, the clip paths and the size are drawn only when the scope has a
                // MethodSerializer and DeleteDomain is above a looked-up threshold. Otherwise the
                // stream keeps only the operators written so far.
                double deleteDomain = this.messageLength.DeleteDomain;
                if ((this.messageLength.DeployEditor !=  default(MethodSerializer)) && (deleteDomain > QueueHelper.ToggleAssistant(2647686)))
                {
                    // OpenOutline chooses a level from inputIndices, and that level is passed to
                    // PaneSerializer.ExtractControl for writing.
                    int resolutionClosestLevelBigger = this.messageLength.DeployEditor.OpenOutline(this.inputIndices, QueueHelper.SearchFile(2647698));
                    PaneSerializer.ExtractControl(STEditorSettings.UnregisterActivator, this.inputIndices, QueueHelper.SearchFile(2647702), resolutionClosestLevelBigger, QueueHelper.SearchFile(2647706) != 0);
                    double[] numArray10 = new double[QueueHelper.SearchFile(2647710)];
                    numArray10[QueueHelper.SearchFile(2647714)] = deleteDomain;
                    PaneSerializer.RebuildToolbar((Stream) STEditorSettings.UnregisterActivator, numArray10);
                    PaneSerializer.SearchFile(STEditorSettings.UnregisterActivator, LineManager.ExtractControl(347601));
                    PaneSerializer.SearchFile(STEditorSettings.UnregisterActivator, LineManager.ExtractControl(636663));
                    // For one scope mode the size operands are written. BuildFile is used when it
                    // is set; otherwise looked-up defaults are multiplied by DeleteDomain.
                    if ((int)this.messageLength.ToggleAssistant == QueueHelper.SearchFile(2647718))
                    {
                        double[] widthHeight = this.messageLength.BuildFile;
                        if (widthHeight ==  default(double[]))
                        {
                            double[] numArray12 = new double[QueueHelper.SearchFile(2647722)];
                            numArray12[QueueHelper.SearchFile(2647726)] = QueueHelper.ToggleAssistant(2647730) * deleteDomain;
                            numArray12[QueueHelper.SearchFile(2647738)] = QueueHelper.ToggleAssistant(2647742) * deleteDomain;
                            widthHeight = numArray12;
                        }
                        PaneSerializer.SearchFile(STEditorSettings.UnregisterActivator, LineManager.ExtractControl(347636));
                        PaneSerializer.RebuildToolbar((Stream) STEditorSettings.UnregisterActivator, widthHeight);
                        PaneSerializer.SearchFile(STEditorSettings.UnregisterActivator, LineManager.ExtractControl(628445));
                    }
                    // Each stored path is emitted relative to the element origin held by
                    // designer.SearchFile and designer.RebuildToolbar.
                    PdfArray list2 = base.BuildAssistant[AspectSettings.windowList] as PdfArray;
                    if (list2 !=  default(PdfArray))
                    {
                        for (int i = 0; i < list2.JoinTextFile; i++)
                        {
                            PdfArray item2 = list2[i] as PdfArray;
                            if ((item2 != default(PdfArray)) && (item2.JoinTextFile > 0))
                            {
                                double[] numArray14 = item2.IncreaseDomain();
                                double num11;
                                double num12;
                                // The first point is written once with its own operator.
                                if (numArray14.Length > 0)
                                {
                                    // Example: a point at (110, 220) with a designer origin of
                                    // (100, 200) is written as (10, 20).
                                    num11 = numArray14[QueueHelper.SearchFile(2647766)] - designer.SearchFile;
                                    num12 = numArray14[QueueHelper.SearchFile(2647770)] - designer.RebuildToolbar;
                                    double[] numArray15 = new double[QueueHelper.SearchFile(2647774)];
                                    numArray15[QueueHelper.SearchFile(2647778)] = num11;
                                    numArray15[QueueHelper.SearchFile(2647782)] = num12;
                                    PaneSerializer.RebuildToolbar((Stream) STEditorSettings.UnregisterActivator, numArray15);
                                    PaneSerializer.SearchFile(STEditorSettings.UnregisterActivator, LineManager.ExtractControl(347762));
                                }
                                // Every point, including the first, is then written with a second
                                // operator, stepping through the flat array by a looked-up stride.
                                for (int j = 0; j < numArray14.Length; j += QueueHelper.SearchFile(2647806))
                                {
                                    num11 = numArray14[j] - designer.SearchFile;
                                    num12 = numArray14[j + QueueHelper.SearchFile(2647790)] - designer.RebuildToolbar;
                                    double[] numArray16 = new double[QueueHelper.SearchFile(2647794)];
                                    numArray16[QueueHelper.SearchFile(2647798)] = num11;
                                    numArray16[QueueHelper.SearchFile(2647802)] = num12;
                                    PaneSerializer.RebuildToolbar((Stream) STEditorSettings.UnregisterActivator, numArray16);
                                    PaneSerializer.SearchFile(STEditorSettings.UnregisterActivator, LineManager.ExtractControl(347767));
                                }
                                // A closing operator is added only for paths that produced points,
                                // so empty sub-arrays emit nothing.
                                if (numArray14.Length > 0)
                                {
                                    PaneSerializer.SearchFile(STEditorSettings.UnregisterActivator, LineManager.ExtractControl(347714));
                                }
                            }
                        }
                    }
                }
                // The finished stream is passed through TemplateResolver.ToggleBitmap and replaces
                // the one held by the stream dictionary.
                STEditorSettings.UnregisterActivator = TemplateResolver.ToggleBitmap((Stream) STEditorSettings.UnregisterActivator);
                STEditorSettings[AspectSettings.outputInitialized] = AspectSettings.fontMap;
                PdfDictionary list3 = new PdfDictionary();
                list3[AspectSettings.containerDisposed] = STEditorSettings;
                // The stream dictionary is wrapped under containerDisposed and stored as
                // previousNames, so each rebuild replaces the previous content.
                base.BuildAssistant[AspectSettings.previousNames] = list3;
                // parentMapping is rebuilt from the same stream dictionary, so it matches the
                // stored content.
                this.parentMapping = new LineEditor(STEditorSettings);
            }
        }

        
    /// <summary>
        /// Writes the xml.
        /// </summary>
        /// <param name="keywordsID">The keywords ID.</param>
        protected override bool UnregisterTemplate(XmlWriter keywordsID)
        {
            // Opens the element with a looked-up name and returns a looked-up flag to the caller.
            keywordsID.WriteStartElement(LineManager.ExtractControl(628192));
            return QueueHelper.SearchFile(2647818) != 0;
        }

        
    /// <summary>
        /// Writes the xml with associated name.
        /// </summary>
        /// <param name="keywordsID">The keywords ID.</param>
        protected override void ToggleMemory(XmlWriter keywordsID)
        {
            // The base attributes come first. The two attributes added here use the same names
            // that Detach reads back.
            base.ToggleMemory(keywordsID);
            MethodSerializer outputIntent = this.messageLength.DeployEditor;
            // The serialized MethodSerializer is written only when the scope holds one.
            if (outputIntent !=  default(MethodSerializer))
            {
                keywordsID.WriteAttributeString(LineManager.ExtractControl(628487), outputIntent.JoinStub().AddControl());
            }
            // InvariantCulture keeps the decimal separator stable, so that 1.5 is written as "1.5"
            // on any locale and parses back in Detach.
            keywordsID.WriteAttributeString(LineManager.ExtractControl(413164), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(628498), new object[] { this.messageLength.DeleteDomain }));
        }

        
    /// <summary>
        /// Writes the xml.
        /// </summary>
        /// <param name="keywordsID">The keywords ID.</param>
        protected override void CheckPlugin(XmlWriter keywordsID, int windowAvailable)
        {
            // The paths are written as child elements after the base content; nothing is written
            // when windowList is missing or empty.
            base.CheckPlugin(keywordsID, windowAvailable);
            PdfArray list = base.BuildAssistant[AspectSettings.windowList] as PdfArray;
            if ((list !=  default(PdfArray)) && (list.JoinTextFile > 0))
            {
                keywordsID.WriteStartElement(LineManager.ExtractControl(636680));
                for (int i = 0; i < list.JoinTextFile; i++)
                {
                    PdfArray item = list[i] as PdfArray;
                    // Sub-entries that are not arrays produce no child element, so the XML may
                    // hold fewer paths than windowList.
                    if (item !=  default(PdfArray))
                    {
                        double[] cropRoundSettingss = item.IncreaseDomain();
                        keywordsID.WriteStartElement(LineManager.ExtractControl(636695));
                        // Each point is formatted as a pair in InvariantCulture, in the text
                        // layout that Detach splits apart again.
                        for (int j = 0; j < (cropRoundSettingss.Length / QueueHelper.SearchFile(2647874)); j += QueueHelper.SearchFile(2647870))
                        {
                            keywordsID.WriteString(string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(636710), new object[] { cropRoundSettingss[QueueHelper.SearchFile(2647854) * j], cropRoundSettingss[(QueueHelper.SearchFile(2647862) * j) + QueueHelper.SearchFile(2647866)] }));
                        }
                        keywordsID.WriteEndElement();
                    }
                }
                keywordsID.WriteEndElement();
            }
        }

        /// <summary>
        /// Restores the scope values and the paths from the XML written by ToggleMemory and
        /// CheckPlugin. It does not touch lastUserData and does not rebuild the appearance.
        /// </summary>
        internal override void Detach(XmlNode keywordsID, XmlNameCache windowAvailable)
        {
            base.Detach(keywordsID, windowAvailable);
            string content =  default(string);
            string str2 =  default(string);
            // Each scope attribute is applied only when present, which keeps the current scope
            // values when one is missing.
            if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(628487)), out content))
            {
                this.messageLength.DeployEditor = ConditionContext.AttachTreeNode(content);
            }
            if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(413164)), out str2))
            {
                double deleteDomain;
                // When parsing fails, TryParse sets the out value to 0, so a malformed attribute
                // sets DeleteDomain to 0.
                double.TryParse(str2, (NumberStyles)QueueHelper.SearchFile(2647882), CultureInfo.InvariantCulture, out deleteDomain);
                this.messageLength.DeleteDomain = deleteDomain;
            }
            XmlNode cropRect = keywordsID;
            // The child lookup uses a one-element name path that matches the container element
            // written by CheckPlugin.
            string[] exportProfile = new string[QueueHelper.SearchFile(2647886)];
            exportProfile[QueueHelper.SearchFile(2647890)] = LineManager.ExtractControl(636680);
            XmlNode node2 = cropRect.SelectSingleNode(exportProfile);
            if (node2 !=  default(XmlNode))
            {
                PdfArray list = new PdfArray();
                // Found paths replace windowList entirely. When the container is absent, the
                // existing paths stay.
                base.BuildAssistant[AspectSettings.windowList] = list;
                List<XmlNode> childNodes = node2.ChildNodes;
                for (int i = 0; i < childNodes.Count; i++)
                {
                    XmlNode node3 = childNodes[i];
                    char[] separator = new char[QueueHelper.SearchFile(2647898)];
                    separator[QueueHelper.SearchFile(2647902)] = (char)QueueHelper.SearchFile(2647906);
                    // Every child becomes one sub-array, even one whose content yields no tokens.
                    string[] strArray3 = node3.Content.Split(separator, (StringSplitOptions)QueueHelper.SearchFile(2647910));
                    PdfArray item = new PdfArray();
                    for (int j = 0; j < strArray3.Length; j++)
                    {
                        char[] pointSeparator = new char[QueueHelper.SearchFile(2647918)];
                        pointSeparator[QueueHelper.SearchFile(2647922)] = (char)QueueHelper.SearchFile(2647926);
                        string[] strArray4 = strArray3[j].Split(pointSeparator, (StringSplitOptions)QueueHelper.SearchFile(2647930));
                        // Looked-up defaults apply when a token has too few parts. A part that
                        // fails to parse becomes 0, because TryParse writes zero on failure.
                        double num = QueueHelper.ToggleAssistant(2647934);
                        double num2 = QueueHelper.ToggleAssistant(2647942);
                        if ((uint)strArray4.Length > (uint)QueueHelper.SearchFile(2647950))
                        {
                            double.TryParse(strArray4[QueueHelper.SearchFile(2647954)], (NumberStyles)QueueHelper.SearchFile(2647958), CultureInfo.InvariantCulture, out num);
                        }
                        if (strArray4.Length > QueueHelper.SearchFile(2647962))
                        {
                            double.TryParse(strArray4[QueueHelper.SearchFile(2647966)], (NumberStyles)QueueHelper.SearchFile(2647970), CultureInfo.InvariantCulture, out num2);
                        }
                        item.CheckDeployment(new PdfNumber(num));
                        item.CheckDeployment(new PdfNumber(num2));
                    }
                    // Each parsed path is appended in document order, which keeps the point order
                    // written by CheckPlugin.
                    list.CheckDeployment(item);
                }
            }
        }
    }
}
