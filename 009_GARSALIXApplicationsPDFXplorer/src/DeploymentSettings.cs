/*
 * Converts points and rectangles between a FileLayout's coordinates and coordinates relative to
 * its area, and processes PDF dictionaries. Both point conversions take the area from
 * ToggleMemory, falling back to LoadDeployment, and pick their formula from the layout's
 * OpenStream orientation; the rectangle methods build on them corner by corner. A recursive walk
 * over caption and line dictionaries regenerates rendered page images, sharing a visited map so
 * each dictionary is handled once. The remaining methods merge named property groups into a
 * summary and look values up through a chain of parent dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace GARSALIX.Applications.PDFXplorer
{
    class DeploymentSettings
    {
        #region MANAGMENT
        /// <summary>
        /// ToggleMemory is used when set and LoadDeployment otherwise. A copy of the point is then
        /// converted, so the caller's PartitionCollection is left unchanged.
        /// </summary>
        internal static PartitionCollection ExtractControl(PartitionCollection keywordsID, FileLayout windowAvailable)
        {
            DomainDesigner objEffArea = windowAvailable.ToggleMemory;
            if (objEffArea == null)
            {
                objEffArea = windowAvailable.LoadDeployment;
            }

            PartitionCollection szActual = new PartitionCollection(keywordsID.keywordsID, keywordsID.windowAvailable);

            ExtractControl(szActual,
                                objEffArea.SearchFile,
                                objEffArea.RebuildToolbar,
                                objEffArea.ToggleAssistant,
                                objEffArea.BuildFile,
                                windowAvailable.OpenStream);
            return szActual;
        }

        internal static void ExtractControl(PartitionCollection keywordsID,
                                double windowAvailable, double firstCategory, double lastHandler, double previousLock,
                                int uriSet)
        {
            // left and top start from constants and keep them when uriSet matches none of the
            // orientation branches.
            double left = QueueHelper.ToggleAssistant(65217);
            double top = QueueHelper.ToggleAssistant(65225);
            // Orientation 0 offsets from the first area value and measures down from the fourth.
            // For example, the point (110, 700) with values 10 and 800 becomes (100, 100).
            if (uriSet == 0)
            {
                left = (keywordsID.keywordsID - windowAvailable);
                top = (previousLock - keywordsID.windowAvailable);
            }
            else if (uriSet == QueueHelper.SearchFile(65237) || uriSet == QueueHelper.SearchFile(65253))
            {
                left = (keywordsID.windowAvailable - firstCategory);
                top = (keywordsID.keywordsID - windowAvailable);
            }
            else if (uriSet == QueueHelper.SearchFile(65241) || uriSet == QueueHelper.SearchFile(65257))
            {
                left = (lastHandler - keywordsID.keywordsID);
                top = (keywordsID.windowAvailable - firstCategory);
            }
            else if (uriSet == QueueHelper.SearchFile(65245) || uriSet == QueueHelper.SearchFile(65261))
            {
                left = (previousLock - keywordsID.windowAvailable);
                top = (lastHandler - keywordsID.keywordsID);
            }
            // The result is written into the point passed in, so this overload changes its
            // argument.
            keywordsID.keywordsID = left;
            keywordsID.windowAvailable = top;
        }

        internal static PartitionCollection SearchFile(PartitionCollection keywordsID, FileLayout windowAvailable)
        {
            // The area is chosen as in ExtractControl: ToggleMemory first, with LoadDeployment as
            // the fallback.
            DomainDesigner objEffArea = windowAvailable.ToggleMemory;
            if (objEffArea == null)
            {
                objEffArea = windowAvailable.LoadDeployment;
            }

            double left = objEffArea.SearchFile;
            double right = objEffArea.RebuildToolbar;
            double top = objEffArea.ToggleAssistant;
            double bottom = objEffArea.BuildFile;
            int nOrientation = windowAvailable.OpenStream;

            PartitionCollection szActual = SearchFile(keywordsID, left, right, top, bottom, nOrientation);

            return szActual;
        }

        internal static PartitionCollection SearchFile(PartitionCollection keywordsID,
                                double windowAvailable, double firstCategory, double lastHandler, double previousLock,
                                int uriSet)
        {
            // x and y fall back to constants when uriSet matches none of the branches.
            double x = QueueHelper.ToggleAssistant(65265);
            double y = QueueHelper.ToggleAssistant(65273);

            // Orientation 0 adds the first area value and subtracts from the fourth. For example,
            // the point (100, 100) with values 10 and 800 gives (110, 700).
            if (uriSet == 0)
            {
                x = windowAvailable + keywordsID.SearchFile;
                y = previousLock - keywordsID.RebuildToolbar;
            }
            else if (uriSet == QueueHelper.SearchFile(65285) || uriSet == QueueHelper.SearchFile(65301))
            {
                x = windowAvailable + keywordsID.RebuildToolbar;
                y = firstCategory + keywordsID.SearchFile;
            }
            else if (uriSet == QueueHelper.SearchFile(65289) || uriSet == QueueHelper.SearchFile(65305))
            {
                x = lastHandler - keywordsID.SearchFile;
                y = firstCategory + keywordsID.RebuildToolbar;
            }
            else if (uriSet == QueueHelper.SearchFile(65293) || uriSet == QueueHelper.SearchFile(65309))
            {
                x = lastHandler - keywordsID.RebuildToolbar;
                y = previousLock - keywordsID.SearchFile;
            }

            // A new PartitionCollection is returned, and the input point is only read.
            PartitionCollection szActual = new PartitionCollection(x, y);

            return szActual;
        }
        #endregion

        #region CUSTOMIZATION
        internal static IconCollection RebuildToolbar(DomainDesigner keywordsID, FileLayout windowAvailable)
        {
            // The two corners are converted separately, so under orientations that flip or swap
            // axes the converted first corner need not stay the upper-left one.
            PartitionCollection ptTopLeft = ExtractControl(keywordsID.ToggleDialog, windowAvailable);
            PartitionCollection ptBottomRight = ExtractControl(keywordsID.DeleteDomain, windowAvailable);

            // Min and Abs rebuild a proper box whatever the corner order. For example, converted
            // corners (10, 50) and (40, 20) give left 10, top 20, width 30 and height 30.
            double left = Math.Min(ptTopLeft.SearchFile, ptBottomRight.SearchFile);
            double top = Math.Min(ptTopLeft.RebuildToolbar, ptBottomRight.RebuildToolbar);
            double width = Math.Abs(ptBottomRight.SearchFile - ptTopLeft.SearchFile);
            double height = Math.Abs(ptBottomRight.RebuildToolbar - ptTopLeft.RebuildToolbar);

            IconCollection szActual = new IconCollection(left, top, width, height);

            return szActual;
        }

        internal static DomainDesigner ToggleDialog(IconCollection keywordsID, FileLayout windowAvailable)
        {
            // The box origin, and the origin plus its size (BuildFile added to the first value,
            // DeleteDomain to the second), are both mapped back through SearchFile.
            PartitionCollection gptTopLeft = SearchFile(new PartitionCollection(keywordsID.ToggleDialog, keywordsID.ToggleAssistant), windowAvailable);
            PartitionCollection gptBottomRight = SearchFile(new PartitionCollection(keywordsID.ToggleDialog + keywordsID.BuildFile, keywordsID.ToggleAssistant + keywordsID.DeleteDomain), windowAvailable);

            // The corners go into the DomainDesigner in the order they come out, without Min or
            // Abs. Under orientation 0, where the second value is flipped, the first corner
            // therefore gets the larger second value.
            DomainDesigner gdRect = new DomainDesigner(gptTopLeft.SearchFile, gptTopLeft.RebuildToolbar, gptBottomRight.SearchFile, gptBottomRight.RebuildToolbar);
            return gdRect;
        }
        #endregion

        #region CLEANUP
        /// <summary>
        /// Walks a dictionary, and recursively the caption dictionaries of its line entries,
        /// refreshing rendered page images. windowAvailable records every dictionary already
        /// visited.
        /// </summary>
        internal static void ToggleAssistant(PdfDictionary keywordsID, Dictionary<PdfDictionary, PdfDictionary> windowAvailable, int firstCategory)
        {
            // Each dictionary is recorded before any recursion, so a line that leads back to an
            // already visited dictionary is skipped instead of being walked again.
            if (windowAvailable.ContainsKey(keywordsID))
                return;

            windowAvailable[keywordsID] = keywordsID;

            // When captions are absent or not a dictionary, processing goes straight to the line
            // entries below.
            PdfDictionary szCaptions = keywordsID[AspectSettings.addressInstance] as PdfDictionary;
            if (szCaptions != null)
            {
                string[] captions = szCaptions.HideNode;

                for (int captionsI = QueueHelper.SearchFile(65313); captionsI < captions.Length; captionsI += QueueHelper.SearchFile(65349))
                {
                    GroupEditor googleCaptionID = AspectSettings.HideOutline(captions[captionsI]);
                    PdfDictionary szCaption = szCaptions[googleCaptionID] as PdfDictionary;

                    if (szCaption != null)
                    {
                        // Only captions holding a FunctionService under this key are processed;
                        // its PublishSolution supplies the page to render.
                        FunctionService szThumbnailContent = szCaption[FunctionToken.lastHandler] as FunctionService;
                        if (szThumbnailContent != null)
                        {
                            PdfNumber zoomLevel = szCaption[FunctionToken.previousLock] as PdfNumber;
                            // A caption with no PdfNumber stamp is handled according to a
                            // constant. One with a stamp is compared with firstCategory, which is
                            // written back at the end of this block.
                            if (zoomLevel == null
                                ? QueueHelper.SearchFile(65321) != 0
                                : (zoomLevel.EditPage == firstCategory ? 1 : 0) == QueueHelper.SearchFile(65317))
                            {
                                ReferenceContext szPage = szThumbnailContent.PublishSolution as ReferenceContext;

                                string type = szCaption.BuildEmulator(LineManager.ExtractControl(347941), "");
                                // For one caption type, another key receives the page's
                                // CheckServer value before rendering.
                                if (type == LineManager.ExtractControl(347960))
                                    szCaption[LineManager.ExtractControl(347983)] = szPage.CheckServer();

                                // Pages whose BuildDevice flag matches the constant are skipped
                                // before any rendering or stamping.
                                if ((szPage.BuildDevice ? 1 : 0) == QueueHelper.SearchFile(65325))
                                    continue;

                                // QuoteCondition returns the main image data and also fills
                                // afRender, which is used below as an optional second image.
                                BitmapEventArgs afRender = new BitmapEventArgs();
                                BitmapEventArgs data = szPage.QuoteCondition(afRender);
                                bool changed = szPage.UncheckDevice;
                                // When the page reports a change, BuildFile rewrites the caption's
                                // text. The same flag later decides whether the target and content
                                // texts are rewritten too.
                                if ((changed ? 1 : 0) == QueueHelper.SearchFile(65329))
                                    BuildFile(szCaption, AspectSettings.rootOptions);

                                // The content dictionary is read from the caption itself or,
                                // failing that, from the dictionary at a fixed index of the array
                                // under queryAvailable.
                                PdfDictionary content = szCaption[AspectSettings.nextName] as PdfDictionary;
                                if (content == null)
                                {
                                    PdfArray szLink = szCaption[AspectSettings.queryAvailable] as PdfArray;
                                    if (szLink != null)
                                    {
                                        PdfDictionary target = szLink[QueueHelper.SearchFile(65333)] as PdfDictionary;
                                        if (target != null)
                                        {
                                            if ((changed ? 1 : 0) == QueueHelper.SearchFile(65337))
                                                BuildFile(target, AspectSettings.rootOptions);
                                            content = target[AspectSettings.nextName] as PdfDictionary;
                                        }
                                    }
                                }
                                if (content != null)
                                {
                                    if ((changed ? 1 : 0) == QueueHelper.SearchFile(65341))
                                        BuildFile(content, AspectSettings.lockList);

                                    // The main image is stored as a ViewEditor whose length entry
                                    // comes from data.Length, replacing any earlier image under
                                    // lastCaption.
                                    ViewEditor bmpPage = new ViewEditor();
                                    bmpPage.UnregisterActivator = TemplateResolver.ToggleBitmap(data);
                                    bmpPage[AspectSettings.outputInitialized] = AspectSettings.fontMap;
                                    bmpPage[AspectSettings.activeCancel] = new PdfNumber(data.Length);
                                    content[AspectSettings.lastCaption] = bmpPage;

                                    // The second image is stored only when afRender holds more
                                    // data than a constant; otherwise the node entry is left as it
                                    // was.
                                    if (afRender.Length > QueueHelper.SearchFile(65345))
                                    {
                                        ViewEditor bmpContent = new ViewEditor();
                                        bmpContent.UnregisterActivator = TemplateResolver.ToggleBitmap(afRender);
                                        bmpContent[AspectSettings.outputInitialized] = AspectSettings.fontMap;
                                        content[AspectSettings.node] = bmpContent;
                                    }
                                }

                                // The caption is stamped with firstCategory, which the check above
                                // compares on later calls.
                                szCaption[FunctionToken.previousLock] = new ComponentFactory(firstCategory);
                            }
                        }
                    }
                }
            }

            // Line entries whose type string matches a fixed name lead through captionHeader into
            // a recursive call that reuses the same visited map and firstCategory.
            PdfDictionary szLines = keywordsID[AspectSettings.lineInstance] as PdfDictionary;
            if (szLines != null)
            {
                string[] lines = szLines.HideNode;
                GroupEditor googleLineID = null;
                for (int lineStart = QueueHelper.SearchFile(65353); lineStart < lines.Length; lineStart += QueueHelper.SearchFile(65357))
                {
                    googleLineID = AspectSettings.HideOutline(lines[lineStart]);
                    PdfDictionary szLine = szLines[googleLineID] as PdfDictionary;
                    if (szLine != null)
                    {
                        string type = szLine.BuildEmulator(LineManager.ExtractControl(2322), "");
                        if (type == LineManager.ExtractControl(15898))
                        {
                            PdfDictionary line = szLine[AspectSettings.captionHeader] as PdfDictionary;
                            if (line != null)
                                ToggleAssistant(line, windowAvailable, firstCategory);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the string under windowAvailable and finds a marker in it. When the index check
        /// passes, it keeps only the text after the marker (offset by a constant), prepends a fixed
        /// string and stores the result back as a new GroupEditor.
        /// </summary>
        private static void BuildFile(PdfDictionary keywordsID, GroupEditor windowAvailable)
        {
            string szCaption = keywordsID.BuildEmulator(windowAvailable, "");
            int lastBracket = szCaption.IndexOf(LineManager.ExtractControl(348004));
            if ((lastBracket == QueueHelper.SearchFile(65361) ? 1 : 0) == QueueHelper.SearchFile(65365))
            {
                szCaption = LineManager.ExtractControl(2002) + szCaption.Substring(lastBracket + QueueHelper.SearchFile(65369));
                keywordsID[windowAvailable] = new GroupEditor(szCaption);
            }
        }
        #endregion

        #region PRESENTATION
        /// <summary>
        /// Builds a new summary dictionary from seven named property groups plus a fixed category
        /// list; the two input dictionaries are only read.
        /// </summary>
        internal static PdfDictionary DeleteDomain(PdfDictionary keywordsID, PdfDictionary windowAvailable)
        {
            PdfDictionary szSummary = new PdfDictionary();

            //First add all available properties
            DeleteDomain(LineManager.ExtractControl(348007), szSummary, keywordsID);
            DeleteDomain(LineManager.ExtractControl(348018), szSummary, keywordsID);
            DeleteDomain(LineManager.ExtractControl(348035), szSummary, keywordsID);
            DeleteDomain(LineManager.ExtractControl(348056), szSummary, keywordsID);
            DeleteDomain(LineManager.ExtractControl(15851), szSummary, keywordsID);
            DeleteDomain(LineManager.ExtractControl(348073), szSummary, keywordsID);
            DeleteDomain(LineManager.ExtractControl(3031), szSummary, keywordsID);
            //...and any new properties
            DeleteDomain(LineManager.ExtractControl(348007), szSummary, windowAvailable);
            DeleteDomain(LineManager.ExtractControl(348018), szSummary, windowAvailable);
            DeleteDomain(LineManager.ExtractControl(348035), szSummary, windowAvailable);
            DeleteDomain(LineManager.ExtractControl(348056), szSummary, windowAvailable);
            DeleteDomain(LineManager.ExtractControl(15851), szSummary, windowAvailable);
            DeleteDomain(LineManager.ExtractControl(348073), szSummary, windowAvailable);
            DeleteDomain(LineManager.ExtractControl(3031), szSummary, windowAvailable);

            // A fixed four-name array is attached under its own key, regardless of what the inputs
            // contain.
            PdfArray szCategories = new PdfArray();
            szCategories.CheckDeployment(new GroupEditor(LineManager.ExtractControl(348096)));
            szCategories.CheckDeployment(new GroupEditor(LineManager.ExtractControl(16968)));
            szCategories.CheckDeployment(new GroupEditor(LineManager.ExtractControl(348105)));
            szCategories.CheckDeployment(new GroupEditor(LineManager.ExtractControl(348120)));
            szSummary[LineManager.ExtractControl(348135)] = szCategories;

            return szSummary;
        }

        private static void DeleteDomain(string keywordsID, PdfDictionary windowAvailable, PdfDictionary firstCategory)
        {
            // Nothing is copied when the source is absent (decided by a constant) or lacks the
            // named entry.
            if (firstCategory == null ? QueueHelper.SearchFile(65373) != 0 : firstCategory[keywordsID] == null)
                return;

            GroupEditor value = AspectSettings.HideOutline(keywordsID);
            // The target group is looked up by the GroupEditor form of the name; a missing group
            // is created and stored under the plain string name.
            PdfDictionary szStack = windowAvailable[value] as PdfDictionary;

            if (szStack == null)
            {
                szStack = new PdfDictionary();
                windowAvailable[keywordsID] = szStack;
            }

            // If the source entry exists but is not a dictionary, the cast gives null and the
            // newly created target group stays empty.
            firstCategory = firstCategory[value] as PdfDictionary;

            if (firstCategory != null)
            {
                string[] properties = firstCategory.HideNode;

                string[] baseProps = properties;
                for (int basePropsI = QueueHelper.SearchFile(65377); basePropsI < baseProps.Length; basePropsI += QueueHelper.SearchFile(65381))
                {
                    string property = baseProps[basePropsI];
                    // Properties already present in the target are never overwritten, so earlier
                    // calls take precedence.
                    if (szStack[property] == null)
                        szStack[property] = firstCategory[property];
                }
            }
        }

        /// <summary>
        /// Looks up windowAvailable on the dictionary itself, then on each ancestor reached through
        /// the userDataInitialized entry, returning the first value found or null.
        /// </summary>
        internal static PdfObject DeployEditor(PdfDictionary keywordsID, GroupEditor windowAvailable)
        {
            PdfDictionary windowType = null;
            PdfObject szActual = keywordsID[windowAvailable];
            if (szActual == null)
            {
                windowType = keywordsID[AspectSettings.userDataInitialized] as PdfDictionary;

                while (windowType != null)
                {
                    szActual = windowType[windowAvailable];

                    if (szActual != null)
                        break;

                    PdfDictionary szParents = windowType[AspectSettings.userDataInitialized] as PdfDictionary;

                    // A parent that refers to itself ends the walk with null instead of looping on
                    // the same dictionary.
                    if (ReferenceEquals(szParents, windowType))
                    {
                        szActual = null;
                        break;
                    }
                    else
                    {
                        windowType = szParents;
                    }
                }
            }

            return szActual;
        }

        internal static PdfArray LoadOutline(PdfDictionary keywordsID)
        {
            // The reasonMap entry, found through the parent chain, is preferred. reasonHandle is
            // tried only when that lookup gives nothing that is a PdfArray, and the result is null
            // if neither is.
            PdfArray szCategories = DeployEditor(keywordsID, AspectSettings.reasonMap) as PdfArray;

            if (szCategories == null)
            {
                szCategories = DeployEditor(keywordsID, AspectSettings.reasonHandle) as PdfArray;
            }

            return szCategories;
        }
        #endregion
    }
}
