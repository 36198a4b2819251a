/*
 * Builds ConditionToken objects from MethodStack dictionaries. DisconnectBookmark and AddPage
 * first set the token's ClearPage through ActivityProvider.LoadDrive, either directly or through a
 * helper. GenerateLine and ReplaceFunction then fill the token from the same dictionary.
 * GenerateLine picks an entry from the loaded object's InsertActivity, builds a names array from
 * the cancelID entry or from fallbacks, maps each slot to a ushort through the loaded object, and
 * stores both arrays. ReplaceFunction builds RegisterSymbol from a widths array, or else from the
 * names that GenerateLine stored, so it has to run second. The AllocateMenu overloads load from a
 * stream and then put its position back.
 */
using System;
using System.IO;
namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class ComponentInvoker
    {
        /// <summary>
        /// Creates a token from the wrapperSet dictionary, with colorInitialized passed through to
        /// ProcessOutline. Returns null when loading gave no ResolveControl; otherwise it returns
        /// the token with its names, mapping and widths filled in.
        /// </summary>
        internal static ConditionToken DisconnectBookmark(MethodStack wrapperSet, MethodSettings colorInitialized)
        {
            // ClearProject is used as a lookup with a fallback, so a missing timerSet or
            // activeWindow entry gives an empty string and not null.
            string fontName = wrapperSet.ClearProject(ActivitySite.timerSet, "");
            string subtype = wrapperSet.ClearProject(ActivitySite.activeWindow, "");
            // noEncoding is true unless cancelID holds a nested MethodStack. A plain name there,
            // or no entry at all, counts as no encoding dictionary.
            bool noEncoding = wrapperSet[ActivitySite.cancelID] as MethodStack == null;
            ConditionToken token = new ConditionToken();
            MethodStack descriptor = wrapperSet[ActivitySite.parentKeywords] as MethodStack;
            // When a parentKeywords dictionary is present, the ProcessOutline overload loads the
            // token from it. Otherwise the token is loaded by name only through DetachSolution.
            if (descriptor != null)
            {
                ProcessOutline(token, descriptor, fontName, subtype, FileStream.ProcessOutline(111686) != 0, colorInitialized);
            }
            else
            {
                // For this one looked-up font name, noEncoding is replaced by a fixed flag,
                // whatever the dictionary contained.
                if (fontName == DeploymentProvider.FindCondition(352044))
                {
                    noEncoding = FileStream.ProcessOutline(111690) != 0;
                }
                DetachSolution(token, fontName, FileStream.ProcessOutline(111694) != 0, noEncoding);
            }
            // This reads ClearPage.ResolveControl, so ClearPage itself has to be set by both
            // loading paths above.
            if (token.ClearPage.ResolveControl == null)
            {
                return null;
            }
            else
            {
                // GenerateLine runs first because ReplaceFunction's fallback reads the names array
                // that GenerateLine writes to ResolveControl.ConnectImage.
                GenerateLine(token, wrapperSet);
                ReplaceFunction(token, wrapperSet);
                return token;
            }
        }
        /// <summary>
        /// Loads ClearPage by name with no stream and an empty second argument. Then it copies the
        /// loaded object's DisposeReference into UpdateAction, which GenerateLine later masks to
        /// work out its symbolic flag.
        /// </summary>
        private static void DetachSolution(ConditionToken wrapperSet, string colorInitialized, bool childCaption, bool idInstance)
        {
            wrapperSet.SortToolbar = FileStream.ProcessOutline(111866) != 0;
            wrapperSet.ClearPage = ActivityProvider.LoadDrive(null, "", colorInitialized, FileStream.ProcessOutline(111870), FileStream.ProcessOutline(111874) != 0, FileStream.ProcessOutline(111878) != 0, idInstance);
            // When no object was loaded, UpdateAction keeps whatever value it already had.
            if (wrapperSet.ClearPage.ResolveControl != null)
            {
                wrapperSet.UpdateAction = wrapperSet.ClearPage.ResolveControl.DisposeReference;
            }
        }
        /// <summary>
        /// Same as DetachSolution, except that childCaption is passed as LoadDrive's second
        /// argument and currentCategory takes the slot that DetachSolution fills with a constant.
        /// UpdateAction is not set here.
        /// </summary>
        private static void AllocateStub(ConditionToken wrapperSet, string colorInitialized, string childCaption, bool idInstance, bool currentCategory)
        {
            wrapperSet.SortToolbar = FileStream.ProcessOutline(111882) != 0;
            wrapperSet.ClearPage = ActivityProvider.LoadDrive(null, childCaption, colorInitialized, FileStream.ProcessOutline(111886), FileStream.ProcessOutline(111890) != 0, currentCategory, FileStream.ProcessOutline(111894) != 0);
        }
        /// <summary>
        /// Takes the stream and an optional override of childCaption from the BookmarkStack. The
        /// activeWindow entry replaces childCaption only when it is present, because the original
        /// value is the lookup default.
        /// </summary>
        private static bool AllocateMenu(ConditionToken wrapperSet, string colorInitialized, string childCaption, BookmarkStack idInstance, bool currentCategory)
        {
            childCaption = idInstance.ClearProject(ActivitySite.activeWindow, childCaption);
            Stream stream = idInstance.InsertLine;
            return AllocateMenu(wrapperSet, colorInitialized, childCaption, stream, FileStream.ProcessOutline(111898) != 0, currentCategory);
        }
        /// <summary>
        /// Loads ClearPage from the stream and returns whether anything was produced.
        /// </summary>
        private static bool AllocateMenu(ConditionToken wrapperSet, string colorInitialized, string childCaption, Stream idInstance, bool currentCategory, bool containerHandle)
        {
            // The position is saved before LoadDrive and restored after it, so callers find the
            // stream where they left it however far the load read.
            long position = idInstance.Position;
            wrapperSet.SortToolbar = currentCategory;
            wrapperSet.ClearPage = ActivityProvider.LoadDrive(idInstance, childCaption, colorInitialized, FileStream.ProcessOutline(111902), FileStream.ProcessOutline(111906) != 0, containerHandle, FileStream.ProcessOutline(111910) != 0);
            idInstance.Position = position;
            return wrapperSet.ClearPage != null;
        }
        /// <summary>
        /// Fills the token's names and ReplaceWindow arrays for the loaded object. The steps are:
        /// choose an InsertActivity entry, build names from the encoding data, pick a fontKind, map
        /// every slot to a ushort, backfill names that are missing, then store the results and
        /// QuoteServer.
        /// </summary>
        private static void GenerateLine(ConditionToken wrapperSet, MethodStack colorInitialized)
        {
            FormManager font = wrapperSet.ClearPage.ResolveControl;
            int index = FileStream.ProcessOutline(111914);
            // symbolic is true when the masked bits of UpdateAction equal a fixed pattern. It
            // changes the choice of map, the choice of names fallback and the choice of mapping
            // branch below.
            bool symbolic = (wrapperSet.UpdateAction & FileStream.ProcessOutline(111918)) == FileStream.ProcessOutline(111922);
            DirectoryType selectedMap = null;
            // Picks a default entry at a fixed index, but only when InsertActivity is longer than
            // a threshold. When InsertActivity is null, the outcome is a constant.
            if ((font.InsertActivity == null ? FileStream.ProcessOutline(111930) : ((uint)font.InsertActivity.Length > (uint)FileStream.ProcessOutline(111926) ? 1 : 0)) != 0)
            {
                selectedMap = font.InsertActivity[FileStream.ProcessOutline(111934)];
            }
            EmulatorDesigner fontKind = font.BuildControl;
            int code;
            ushort[] glyphs;
            string[] names;
            ConditionCollection encodingName;
            string subtype;
            DirectoryType map;
            if (font.InsertActivity != null)
            {
                index = FileStream.ProcessOutline(111938);
                // Scans every entry in order and never breaks out of the loop, so the last entry
                // that matches wins over earlier matches and over the default.
                for (; index < font.InsertActivity.Length; index += FileStream.ProcessOutline(112002))
                {
                    map = font.InsertActivity[index];
                    // What counts as a match depends on the loaded object's BuildControl kind.
                    // Each test compares the pair (NavigateDirectory, TestMenu) with fixed values.
                    if ((int)fontKind == FileStream.ProcessOutline(111942))
                    {
                        if (map.NavigateDirectory == FileStream.ProcessOutline(111946))
                        {
                            selectedMap = map;
                        }
                        else if ((map.NavigateDirectory != FileStream.ProcessOutline(111950) ? FileStream.ProcessOutline(111958) : (map.TestMenu == FileStream.ProcessOutline(111954) ? 1 : 0)) != 0)
                        {
                            selectedMap = map;
                        }
                    }
                    else if ((int)fontKind == FileStream.ProcessOutline(111962))
                    {
                        if ((map.NavigateDirectory != FileStream.ProcessOutline(111966) ? FileStream.ProcessOutline(111974) : (map.TestMenu == FileStream.ProcessOutline(111970) ? 1 : 0)) != 0)
                        {
                            selectedMap = map;
                        }
                        else if ((map.NavigateDirectory != FileStream.ProcessOutline(111978) ? FileStream.ProcessOutline(111986) : (map.TestMenu == FileStream.ProcessOutline(111982) ? 1 : 0)) != 0)
                        {
                            selectedMap = map;
                        }
                        else
                        {
                            int matches;
                            // This pair is accepted only when symbolic is set; otherwise the
                            // result is a constant.
                            if (symbolic && map.NavigateDirectory == FileStream.ProcessOutline(111990)) matches = map.TestMenu == FileStream.ProcessOutline(111994) ? 1 : 0; else matches = FileStream.ProcessOutline(111998);
                            if (matches != 0)
                            {
                                selectedMap = map;
                            }
                        }
                    }
                }
            }
            // DeleteControl is left alone when nothing matched. It is read again in the mapping
            // branches below.
            if (selectedMap != null)
            {
                font.DeleteControl = selectedMap;
            }
            code = FileStream.ProcessOutline(112006);
            glyphs = new ushort[FileStream.ProcessOutline(112010)];
            names = new string[FileStream.ProcessOutline(112014)];
            // cancelID can hold a plain name (ConditionCollection) or a dictionary (MethodStack).
            // The two cases are told apart by type tests.
            encodingName = colorInitialized[ActivitySite.cancelID] as ConditionCollection;
            MethodStack encodingDictionary;
            ConditionCollection baseEncoding;
            AspectFactory differences;
            SelectionService codeEntry;
            ConditionCollection nameEntry;
            // A plain name is expanded directly into a names array through
            // ConnectionProvider.ReplaceFunction. The differences are then not applied.
            if (encodingName != null)
            {
                names = ConnectionProvider.ReplaceFunction(encodingName.CopyComponent);
            }
            else
            {
                encodingDictionary = colorInitialized[ActivitySite.cancelID] as MethodStack;
                if (encodingDictionary != null)
                {
                    baseEncoding = encodingDictionary[ActivitySite.cancelList] as ConditionCollection;
                    if (baseEncoding != null)
                    {
                        // A base name inside the dictionary wins. Without one, a fixed fallback
                        // name may be used, depending on SortToolbar and symbolic.
                        names = ConnectionProvider.ReplaceFunction(baseEncoding.CopyComponent);
                    }
                    else if ((wrapperSet.SortToolbar ? FileStream.ProcessOutline(112022) : ((symbolic ? 1 : 0) == FileStream.ProcessOutline(112018) ? 1 : 0)) != 0)
                    {
                        names = ConnectionProvider.ReplaceFunction(DeploymentProvider.FindCondition(351937));
                    }
                    differences = encodingDictionary[ActivitySite.addressLength] as AspectFactory;
                    if (differences != null)
                    {
                        index = FileStream.ProcessOutline(112026);
                        // Walks the differences list. A numeric entry sets the running code, and
                        // each name after it is written at that code, after which the code moves
                        // on by a fixed step. This lets one number start a run of names.
                        for (; index < differences.GeneratePlugin; index += FileStream.ProcessOutline(112050))
                        {
                            codeEntry = differences[index] as SelectionService;
                            if (codeEntry != null)
                            {
                                code = (int)codeEntry.CopyComponent;
                            }
                            nameEntry = differences[index] as ConditionCollection;
                            // A name is written only when the code is at or above a lower bound
                            // and below names.Length, so codes out of range are skipped without
                            // any write.
                            if ((!(nameEntry != null && code >= FileStream.ProcessOutline(112030)) ? FileStream.ProcessOutline(112034) : (code < names.Length ? 1 : 0)) != 0)
                            {
                                if (nameEntry.CopyComponent.Length > FileStream.ProcessOutline(112038))
                                {
                                    int target = code;
                                    code = target + FileStream.ProcessOutline(112042);
                                    // The name is stored without its leading characters, and only
                                    // when it is longer than the amount cut off.
                                    names[target] = nameEntry.CopyComponent.Substring(FileStream.ProcessOutline(112046));
                                }
                            }
                        }
                    }
                }
                else if ((!wrapperSet.SortToolbar ? FileStream.ProcessOutline(112058) : ((int)wrapperSet.ClearPage.ResolveControl.BuildControl == FileStream.ProcessOutline(112054) ? 1 : 0)) != 0)
                {
                    names = (wrapperSet.ClearPage.ResolveControl as StoreLoader).ConnectImage;
                }
                else if ((wrapperSet.SortToolbar ? FileStream.ProcessOutline(112066) : ((symbolic ? 1 : 0) == FileStream.ProcessOutline(112062) ? 1 : 0)) != 0)
                {
                    names = ConnectionProvider.ReplaceFunction(DeploymentProvider.FindCondition(351937));
                }
                else if (wrapperSet.ClearPage.ResolveControl.LoadLine == DeploymentProvider.FindCondition(356564))
                {
                    names = ConnectionProvider.ReplaceFunction(DeploymentProvider.FindCondition(343498));
                }
                else if (wrapperSet.ClearPage.ResolveControl.LoadLine == DeploymentProvider.FindCondition(356577))
                {
                    names = ConnectionProvider.ReplaceFunction(DeploymentProvider.FindCondition(352044));
                }
            }
            // The previous names are kept in fontNames so that slots still empty can be filled
            // from them at the end.
            string[] fontNames = font.ConnectImage;
            // The new names are assigned before the mapping loops, which then call
            // GenerateTemplate and ViewOptions on the font.
            font.ConnectImage = names;
            index = FileStream.ProcessOutline(112070);
            // Starting values: each slot is mapped by its own index, and later branches overwrite
            // these when they find a better value.
            for (; index < FileStream.ProcessOutline(112078); index += FileStream.ProcessOutline(112074))
            {
                glyphs[index] = (ushort)font.GenerateTemplate(index);
            }
            subtype = colorInitialized.ClearProject(ActivitySite.activeWindow, "");
            // The subtype string from activeWindow can override fontKind. A TemplateSite supplies
            // its own AddQueue, and a VectorSettings check runs after that, so VectorSettings wins
            // when an object is both.
            if (subtype == DeploymentProvider.FindCondition(20988))
            {
                fontKind = (EmulatorDesigner)FileStream.ProcessOutline(112082);
                if (font is TemplateSite)
                {
                    fontKind = (font as TemplateSite).AddQueue;
                }
                if (font is VectorSettings)
                {
                    fontKind = (EmulatorDesigner)FileStream.ProcessOutline(112086);
                }
            }
            else if (subtype == DeploymentProvider.FindCondition(343435))
            {
                fontKind = (EmulatorDesigner)FileStream.ProcessOutline(112090);
                if (font is TemplateSite)
                {
                    fontKind = (font as TemplateSite).AddQueue;
                }
                if (font is VectorSettings)
                {
                    fontKind = (EmulatorDesigner)FileStream.ProcessOutline(112094);
                }
            }
            else if (subtype == DeploymentProvider.FindCondition(21100))
            {
                if ((font is ResourceList ? FileStream.ProcessOutline(112098) : (font is PageStack ? 1 : 0)) != 0)
                {
                    fontKind = (EmulatorDesigner)FileStream.ProcessOutline(112102);
                }
                else if (font is TemplateSite)
                {
                    fontKind = (font as TemplateSite).AddQueue;
                }
                else
                {
                    fontKind = (EmulatorDesigner)FileStream.ProcessOutline(112106);
                }
            }
            else if (subtype == DeploymentProvider.FindCondition(21251))
            {
                fontKind = (EmulatorDesigner)FileStream.ProcessOutline(112110);
            }
            else if (subtype == DeploymentProvider.FindCondition(21119))
            {
                fontKind = (EmulatorDesigner)FileStream.ProcessOutline(112114);
            }
            // Maps by name only: every non-null name is looked up through ViewOptions and replaces
            // the starting value.
            if ((int)fontKind == FileStream.ProcessOutline(112118))
            {
                index = FileStream.ProcessOutline(112122);
                for (; index < FileStream.ProcessOutline(112134); index += FileStream.ProcessOutline(112130))
                {
                    if (names[index] != null)
                    {
                        glyphs[index] = (ushort)font.ViewOptions(names[index]);
                    }
                }
            }
            else if ((int)fontKind == FileStream.ProcessOutline(112138))
            {
                int useUnicodeMap;
                // Converts names through PaneInvoker only when not symbolic and the selected map's
                // NavigateDirectory matches. When DeleteControl is null, the result is a constant.
                if (!symbolic && font.DeleteControl != null) useUnicodeMap = font.DeleteControl.NavigateDirectory == FileStream.ProcessOutline(112142) ? 1 : 0; else useUnicodeMap = FileStream.ProcessOutline(112146);
                if (useUnicodeMap != 0)
                {
                    index = FileStream.ProcessOutline(112150);
                    for (; index < FileStream.ProcessOutline(112166); index += FileStream.ProcessOutline(112162))
                    {
                        if (names[index] != null)
                        {
                            int unicode = PaneInvoker.ProcessOutline(names[index]);
                            // A sentinel result from the name conversion gives a fixed value in
                            // place of a GenerateTemplate lookup.
                            if (unicode == FileStream.ProcessOutline(112154))
                            {
                                glyphs[index] = (ushort)FileStream.ProcessOutline(112158);
                            }
                            else
                            {
                                glyphs[index] = (ushort)font.GenerateTemplate(unicode);
                            }
                        }
                    }
                }
                else
                {
                    int useStandardMap;
                    if (!symbolic && font.DeleteControl != null) useStandardMap = font.DeleteControl.NavigateDirectory == FileStream.ProcessOutline(112170) ? 1 : 0; else useStandardMap = FileStream.ProcessOutline(112174);
                    if (useStandardMap != 0)
                    {
                        index = FileStream.ProcessOutline(112178);
                        for (; index < FileStream.ProcessOutline(112194); index += FileStream.ProcessOutline(112190))
                        {
                            if (names[index] != null)
                            {
                                // Array.IndexOf returns -1 for a name missing from
                                // ConnectionProvider.childCaption. The comparison below decides
                                // whether to fall back to a ViewOptions lookup by name.
                                code = Array.IndexOf<string>(ConnectionProvider.childCaption, names[index]);
                                if ((code > FileStream.ProcessOutline(112182) ? 1 : 0) == FileStream.ProcessOutline(112186))
                                {
                                    glyphs[index] = (ushort)font.ViewOptions(names[index]);
                                }
                                else
                                {
                                    glyphs[index] = (ushort)font.GenerateTemplate(code);
                                }
                            }
                        }
                    }
                    else if ((font.DeleteControl == null ? FileStream.ProcessOutline(112206) : (((int)font.DeleteControl.Encoding == FileStream.ProcessOutline(112198) ? 1 : 0) == FileStream.ProcessOutline(112202) ? 1 : 0)) != 0)
                    {
                        index = FileStream.ProcessOutline(112210);
                        for (; index < FileStream.ProcessOutline(112222); index += FileStream.ProcessOutline(112218))
                        {
                            if (names[index] != null)
                            {
                                glyphs[index] = (ushort)font.ViewOptions(names[index]);
                                if (glyphs[index] == FileStream.ProcessOutline(112214))
                                {
                                    glyphs[index] = (ushort)font.GenerateTemplate(index);
                                }
                            }
                        }
                    }
                }
            }
            index = FileStream.ProcessOutline(112226);
            // Backfills names. A slot with a nonzero value is filled only when its name is null;
            // for zero values a constant decides. The fill comes from the previous names when
            // present, and otherwise from the default ConnectionProvider.currentCategory table.
            for (; index < FileStream.ProcessOutline(112242); index += FileStream.ProcessOutline(112238))
            {
                if ((glyphs[index] == 0 ? FileStream.ProcessOutline(112230) : (names[index] == null ? 1 : 0)) != 0)
                {
                    if ((fontNames == null ? FileStream.ProcessOutline(112234) : (fontNames[index] != null ? 1 : 0)) != 0)
                    {
                        names[index] = fontNames[index];
                    }
                    else
                    {
                        names[index] = ConnectionProvider.currentCategory[index];
                    }
                }
            }
            // The array is assigned again because names may have been a separate array when it was
            // first assigned. After this, the font and the token share the final names.
            font.ConnectImage = names;
            wrapperSet.ReplaceWindow = glyphs;
            wrapperSet.QuoteServer = ServerLayout.UpdateAction(FileStream.ProcessOutline(112246) != 0, FileStream.ProcessOutline(112250));
            // A plain encoding name is also recorded on QuoteServer. The dictionary form leaves
            // the default from ServerLayout.UpdateAction in place.
            if (encodingName != null)
            {
                wrapperSet.QuoteServer.GenerateLine = encodingName.CopyComponent;
            }
        }
        /// <summary>
        /// Runs the scaling overload with a fixed default scale. AddPage passes its own scale
        /// instead.
        /// </summary>
        private static void ReplaceFunction(ConditionToken wrapperSet, MethodStack colorInitialized)
        {
            ReplaceFunction(wrapperSet, colorInitialized, FileStream.AllocateMenu(112254));
        }
        /// <summary>
        /// Fills RegisterSymbol from the dictionary's widths array, each width scaled by
        /// childCaption. Without widths it rebuilds IncreaseStub and asks ResourceList for the
        /// entries, by font name and the names GenerateLine stored.
        /// </summary>
        private static void ReplaceFunction(ConditionToken wrapperSet, MethodStack colorInitialized, double childCaption)
        {
            // This write survives only when widths exist, because the else branch replaces the
            // whole IncreaseStub array.
            wrapperSet.IncreaseStub[FileStream.ProcessOutline(112262)] = (ushort)wrapperSet.EditDockingPane;
            AspectFactory widths = colorInitialized[ActivitySite.handlerList] as AspectFactory;
            if (widths != null)
            {
                int firstChar = (int)colorInitialized.SearchAssistant(ActivitySite.variableCache, FileStream.AllocateMenu(112266));
                int lastChar = (int)colorInitialized.SearchAssistant(ActivitySite.parentData, FileStream.AllocateMenu(112274));
                // A range outside the allowed bounds, or one with firstChar greater than lastChar,
                // collapses to a single fixed code, so the array size below always stays positive.
                if ((!(firstChar >= FileStream.ProcessOutline(112282) && lastChar <= FileStream.ProcessOutline(112286)) ? FileStream.ProcessOutline(112290) : (firstChar > lastChar ? 1 : 0)) != 0)
                {
                    firstChar = lastChar = FileStream.ProcessOutline(112294);
                }
                int width = FileStream.ProcessOutline(112298);
                // RegisterSymbol holds one fixed-width record per code in the range. Each record
                // stores the code twice, as start and end, followed by its width.
                wrapperSet.RegisterSymbol = new int[FileStream.ProcessOutline(112302) * (lastChar - firstChar + FileStream.ProcessOutline(112306))];
                int count = lastChar - firstChar + FileStream.ProcessOutline(112310);
                // The count is cut to the number of widths supplied. Records past the end of the
                // list keep zero in every field, because new int arrays start zeroed.
                if (count > widths.GeneratePlugin)
                {
                    count = widths.GeneratePlugin;
                }
                for (int i = FileStream.ProcessOutline(112314); i < count; i += FileStream.ProcessOutline(112338))
                {
                    // The cast to int truncates the scaled width toward zero.
                    width = (int)(widths.ConnectView(i) * childCaption);
                    wrapperSet.RegisterSymbol[FileStream.ProcessOutline(112318) * i] = i + firstChar;
                    wrapperSet.RegisterSymbol[FileStream.ProcessOutline(112322) * i + FileStream.ProcessOutline(112326)] = i + firstChar;
                    wrapperSet.RegisterSymbol[FileStream.ProcessOutline(112330) * i + FileStream.ProcessOutline(112334)] = width;
                }
            }
            else
            {
                int[] defaults = new int[FileStream.ProcessOutline(112342)];
                defaults[FileStream.ProcessOutline(112346)] = FileStream.ProcessOutline(112350);
                defaults[FileStream.ProcessOutline(112354)] = FileStream.ProcessOutline(112358);
                wrapperSet.IncreaseStub = defaults;
                string fontName = colorInitialized.ClearProject(ActivitySite.timerSet, "");
                // With no timerSet name, a fixed default font name is used so that AddAction
                // always gets a name.
                if (fontName == "")
                {
                    fontName = DeploymentProvider.FindCondition(341519);
                }
                wrapperSet.RegisterSymbol = ResourceList.AddAction(fontName, wrapperSet.ClearPage.ResolveControl.ConnectImage);
            }
        }
        /// <summary>
        /// Builds a token for a font loaded by a fixed name. It applies the dictionary's matrix and
        /// bounds to the loaded OutlineQueue, then runs GenerateLine and ReplaceFunction. The width
        /// scale here comes from the matrix rather than from the fixed default.
        /// </summary>
        internal static ConditionToken AddPage(MethodStack wrapperSet)
        {
            ConditionToken token = new ConditionToken();
            token.ClearPage = ActivityProvider.LoadDrive(null, DeploymentProvider.FindCondition(343452), "", FileStream.ProcessOutline(112706), FileStream.ProcessOutline(112710) != 0, FileStream.ProcessOutline(112714) != 0, FileStream.ProcessOutline(112718) != 0);
            OutlineQueue userFont = token.ClearPage.ResolveControl as OutlineQueue;
            AspectFactory matrix = wrapperSet[ActivitySite.lockEnabled] as AspectFactory;
            // The matrix is used only when it has the expected number of entries. Its six values
            // become the TextFileLayout.
            if ((matrix == null ? FileStream.ProcessOutline(112726) : (matrix.GeneratePlugin == FileStream.ProcessOutline(112722) ? 1 : 0)) != 0)
            {
                double[] values = OutlineConverter.FindCondition(matrix);
                userFont.PrintEmulator = new TextFileLayout(values[FileStream.ProcessOutline(112730)], values[FileStream.ProcessOutline(112734)], values[FileStream.ProcessOutline(112738)], values[FileStream.ProcessOutline(112742)], values[FileStream.ProcessOutline(112746)], values[FileStream.ProcessOutline(112750)]);
            }
            AspectFactory bounds = wrapperSet[ActivitySite.cancelMap] as AspectFactory;
            // Bounds replace CopyContext only when the count check passes. Otherwise the existing
            // CopyContext is transformed below.
            if ((bounds == null ? FileStream.ProcessOutline(112758) : (bounds.GeneratePlugin == FileStream.ProcessOutline(112754) ? 1 : 0)) != 0)
            {
                userFont.CopyContext = OutlineConverter.FindCondition(bounds);
            }
            // This runs after both optional updates, so the bounds are transformed by whichever
            // layout is in place at that point.
            userFont.CopyContext = userFont.PrintEmulator.InsertGroup(userFont.CopyContext[FileStream.ProcessOutline(112762)], userFont.CopyContext[FileStream.ProcessOutline(112766)], userFont.CopyContext[FileStream.ProcessOutline(112770)], userFont.CopyContext[FileStream.ProcessOutline(112774)]);
            GenerateLine(token, wrapperSet);
            // The widths are scaled by the layout's GenerateLine factor times a constant, so a
            // changed matrix also changes every width in RegisterSymbol.
            ReplaceFunction(token, wrapperSet, userFont.PrintEmulator.GenerateLine * FileStream.AllocateMenu(112778));
            MethodStack resources = wrapperSet[ActivitySite.idAvailable] as MethodStack;
            // Resources are optional. RebuildControl runs only when idAvailable holds a nested
            // dictionary.
            if (resources != null)
            {
                userFont.RebuildControl(resources);
            }
            return token;
        }
    }
}
