/*
 * Turns each content-stream operator into a typed command object and passes it to the target
 * ComponentDictionary through ListActivity. LoadReference overrides the ContentStreamParser hook
 * and receives the operator type, its numeric operands and its resource objects. It first forwards
 * the same call to an optional nested ContentExtractor. It then compares the operator type, in
 * order, against values read from QueueHelper.SearchFile, builds at most one object and hands it
 * on if one was built. The nested extractor exists only when target.EnableWindow is true, and
 * several branches take an object from its ViewToolbox and then clear it. OperandCount limits the
 * variable-length operand copies to what the array actually holds.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Keeps two pieces of state across operators: the target that collects the built objects, and
    /// the optional nested extractor whose ViewToolbox carries objects from one operator to a later
    /// one.
    /// </summary>
    class DriveResolver : ContentStreamParser
    {
        /// <summary>
        /// Stays null unless target.EnableWindow was true at construction. When it is set, it sees
        /// every operator before the branches below run, and its ViewToolbox holds the objects that
        /// some branches take and then clear.
        /// </summary>
        private ContentExtractor nestedResolver;
        /// <summary>
        /// Receives every object built by LoadReference through ListActivity. Its EnableWindow flag
        /// is read once in the constructor.
        /// </summary>
        private ComponentDictionary target;

        /// <summary>
        /// The same data buffer goes to the base parser and to the nested extractor, so both work
        /// over the same content.
        /// </summary>
        internal DriveResolver(FileManager file, ComponentDictionary target, byte[] data)
            : base(file, data)
        {
            this.target = target;
            // EnableWindow is checked only here. Changing it on target later does not add or
            // remove the nested extractor.
            if (target.EnableWindow)
            {
                // The second argument to ContentExtractor is read from QueueHelper each time an
                // instance is constructed.
                this.nestedResolver = new ContentExtractor(file, QueueHelper.SearchFile(6904), data);
                // The DirectorySite copies file.GenerateView and two lookups, each turned into a
                // bool by testing for non-zero. It is then attached to the nested extractor before
                // any operator is processed.
                DirectorySite directorySite = new DirectorySite(null);
                directorySite.DeleteDomain = file.GenerateView;
                directorySite.OpenNetwork = QueueHelper.SearchFile(6908) != 0;
                directorySite.ListActivity = QueueHelper.SearchFile(6912) != 0;
                this.nestedResolver.AttachDirectory = directorySite;
            }
        }

        /// <summary>
        /// Handles one operator. It calls the nested extractor, picks the first branch whose lookup
        /// value equals the operator type, builds the matching object from operands, resources or
        /// ViewToolbox contents, and passes it to the target. Operators that match no branch build
        /// nothing.
        /// </summary>
        public override void LoadReference(PDFContentStreamOperatorType operatorType, double[] operands, List<PdfObject> resources)
        {
            // This call comes before any branch on purpose. The branches that read ViewToolbox
            // expect the nested extractor to have already handled the current operator. If the
            // order were reversed, they would read whatever the previous operator left behind.
            if (this.nestedResolver != null)
            {
                this.nestedResolver.LoadReference(operatorType, operands, resources);
            }

            // Stays null when no branch matches. The check at the end then skips ListActivity, so
            // unrecognised operators are dropped silently.
            ConfigTable cached = null;
            // Nine operator values share this branch and build a ConfigTable from the operator
            // type alone. The branches are tested top to bottom, so if two lookups ever returned
            // the same value, the earlier branch would win.
            if ((int)operatorType == QueueHelper.SearchFile(5968) || (int)operatorType == QueueHelper.SearchFile(5972) || (int)operatorType == QueueHelper.SearchFile(5976) || (int)operatorType == QueueHelper.SearchFile(5980) || (int)operatorType == QueueHelper.SearchFile(5984) || (int)operatorType == QueueHelper.SearchFile(5988) || (int)operatorType == QueueHelper.SearchFile(5992) || (int)operatorType == QueueHelper.SearchFile(5996) || (int)operatorType == QueueHelper.SearchFile(6000))
            {
                cached = new ConfigTable(operatorType);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6008) || (int)operatorType == QueueHelper.SearchFile(6012) || (int)operatorType == QueueHelper.SearchFile(6016) || (int)operatorType == QueueHelper.SearchFile(6020) || (int)operatorType == QueueHelper.SearchFile(6024) || (int)operatorType == QueueHelper.SearchFile(6028) || (int)operatorType == QueueHelper.SearchFile(6032) || (int)operatorType == QueueHelper.SearchFile(6036) || (int)operatorType == QueueHelper.SearchFile(6040) || (int)operatorType == QueueHelper.SearchFile(6044))
            {
                // Stays null when there is no nested extractor, or when the ViewToolbox entry is
                // not an AspectLayout, because the "as" cast gives null on a type mismatch.
                AspectLayout layout = null;
                if (this.nestedResolver != null)
                {
                    layout = this.nestedResolver.ViewToolbox[QueueHelper.SearchFile(6052)] as AspectLayout;
                    // Clearing the toolbox right after the read stops the same entry from being
                    // picked up by a later operator.
                    this.nestedResolver.ViewToolbox.Clear();
                }

                // Ten operator values share this branch. Each passes its own type plus the layout,
                // which may be null, to ClientLayout.
                cached = new ClientLayout(operatorType, layout);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6056) || (int)operatorType == QueueHelper.SearchFile(6060))
            {
                AspectLayout layout = null;
                if (this.nestedResolver != null)
                {
                    // Same take-then-clear pattern as the group above, but reading from a
                    // different toolbox position and used for just two operator values.
                    layout = this.nestedResolver.ViewToolbox[QueueHelper.SearchFile(6068)] as AspectLayout;
                    this.nestedResolver.ViewToolbox.Clear();
                }
                cached = new StreamList(operatorType, layout);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6072))
            {
                // Fixed-arity branches like this one read operands at positions given by lookups.
                // The operands array must be at least as long as the highest position read, or the
                // indexing throws IndexOutOfRangeException.
                cached = new ToolbarDictionary(operands[QueueHelper.SearchFile(6076)], operands[QueueHelper.SearchFile(6080)], operands[QueueHelper.SearchFile(6084)], operands[QueueHelper.SearchFile(6088)], operands[QueueHelper.SearchFile(6092)], operands[QueueHelper.SearchFile(6096)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6100))
            {
                cached = new CommandTable(operands[QueueHelper.SearchFile(6104)], operands[QueueHelper.SearchFile(6108)], operands[QueueHelper.SearchFile(6112)], operands[QueueHelper.SearchFile(6116)], operands[QueueHelper.SearchFile(6120)], operands[QueueHelper.SearchFile(6124)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6128))
            {
                cached = new FileScope(operands[QueueHelper.SearchFile(6132)], operands[QueueHelper.SearchFile(6136)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6140))
            {
                cached = new DeviceDictionary(operands[QueueHelper.SearchFile(6144)], operands[QueueHelper.SearchFile(6148)], operands[QueueHelper.SearchFile(6152)], operands[QueueHelper.SearchFile(6156)], operands[QueueHelper.SearchFile(6160)], operands[QueueHelper.SearchFile(6164)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6168))
            {
                // Single-operand branches pass the double through unchanged, with no conversion.
                cached = new ActionLoader(operands[QueueHelper.SearchFile(6172)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6176))
            {
                cached = new MemoryInvoker(operands[QueueHelper.SearchFile(6180)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6184))
            {
                cached = new ResourceList(operands[QueueHelper.SearchFile(6188)], operands[QueueHelper.SearchFile(6192)], operands[QueueHelper.SearchFile(6196)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6200))
            {
                cached = new ViewInvoker(operands[QueueHelper.SearchFile(6204)], operands[QueueHelper.SearchFile(6208)], operands[QueueHelper.SearchFile(6212)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6216))
            {
                cached = new AddinTree(operands[QueueHelper.SearchFile(6220)], operands[QueueHelper.SearchFile(6224)], operands[QueueHelper.SearchFile(6228)], operands[QueueHelper.SearchFile(6232)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6236))
            {
                cached = new DriveFactory(operands[QueueHelper.SearchFile(6240)], operands[QueueHelper.SearchFile(6244)], operands[QueueHelper.SearchFile(6248)], operands[QueueHelper.SearchFile(6252)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6256))
            {
                cached = new OptionsLoader(operands[QueueHelper.SearchFile(6260)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6264))
            {
                // The operand is first truncated toward zero by the int cast and only then turned
                // into the NetworkSerializer enum, so 2.7 becomes 2 and -1.5 becomes -1.
                cached = new WindowScope((NetworkSerializer)(int)operands[QueueHelper.SearchFile(6268)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6272))
            {
                // Same truncate-then-enum conversion as the branch above, but into ServerDesigner.
                cached = new TreeNodeCollection((ServerDesigner)(int)operands[QueueHelper.SearchFile(6276)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6280))
            {
                cached = new ConnectionCollection(operands[QueueHelper.SearchFile(6284)], operands[QueueHelper.SearchFile(6288)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6292))
            {
                cached = new NetworkTable(operands[QueueHelper.SearchFile(6296)], operands[QueueHelper.SearchFile(6300)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6304))
            {
                cached = new Emulator(operands[QueueHelper.SearchFile(6308)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6312))
            {
                cached = new Addin(operands[QueueHelper.SearchFile(6316)], operands[QueueHelper.SearchFile(6320)], operands[QueueHelper.SearchFile(6324)], operands[QueueHelper.SearchFile(6328)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6332))
            {
                // The copy length comes from the count operand, capped by what lies after the
                // start position. For example, with 5 operands, start 1 and a count of 10, only 4
                // values are copied. A NaN or non-positive count gives an empty array.
                double[] values = new double[OperandCount(operands, operands[QueueHelper.SearchFile(6336)], QueueHelper.SearchFile(6340))];
                // The source offset is the same start position that was passed to OperandCount, so
                // the copy never reads past the end of operands.
                Array.Copy(operands, QueueHelper.SearchFile(6340), values, QueueHelper.SearchFile(6344), values.Length);
                cached = new WindowHelper(values);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6348))
            {
                // Same bounded variable-length copy as the WindowHelper branch, using its own set
                // of lookup positions.
                double[] values = new double[OperandCount(operands, operands[QueueHelper.SearchFile(6352)], QueueHelper.SearchFile(6356))];
                Array.Copy(operands, QueueHelper.SearchFile(6356), values, QueueHelper.SearchFile(6360), values.Length);
                cached = new StubLoader(values);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6364))
            {
                double[] components = null;
                // Components are gathered only when this operand is greater than the
                // ToggleAssistant threshold. Otherwise BuilderList receives null instead of an
                // empty array.
                if (operands[QueueHelper.SearchFile(6368)] > QueueHelper.ToggleAssistant(6372))
                {
                    components = new double[OperandCount(operands, operands[QueueHelper.SearchFile(6380)], QueueHelper.SearchFile(6384))];
                    Array.Copy(operands, QueueHelper.SearchFile(6384), components, QueueHelper.SearchFile(6388), components.Length);
                }

                GroupEditor name = null;
                // The Count test guards the index. name ends up null when there are too few
                // resources or the element is not a GroupEditor.
                if (resources.Count > QueueHelper.SearchFile(6392))
                {
                    name = resources[QueueHelper.SearchFile(6396)] as GroupEditor;
                }

                cached = new BuilderList(components, name);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6400))
            {
                double[] components = null;
                // Same threshold test and bounded copy as the BuilderList branch, feeding
                // ActivityDesigner instead.
                if (operands[QueueHelper.SearchFile(6404)] > QueueHelper.ToggleAssistant(6408))
                {
                    components = new double[OperandCount(operands, operands[QueueHelper.SearchFile(6416)], QueueHelper.SearchFile(6420))];
                    Array.Copy(operands, QueueHelper.SearchFile(6420), components, QueueHelper.SearchFile(6424), components.Length);
                }

                GroupEditor name = null;
                if (resources.Count > QueueHelper.SearchFile(6428))
                {
                    name = resources[QueueHelper.SearchFile(6432)] as GroupEditor;
                }

                cached = new ActivityDesigner(components, name);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6436))
            {
                cached = new SelectionContext(operands[QueueHelper.SearchFile(6440)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6444))
            {
                cached = new ViewSet(operands[QueueHelper.SearchFile(6448)], operands[QueueHelper.SearchFile(6452)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6456))
            {
                cached = new DomainProvider(operands[QueueHelper.SearchFile(6460)], operands[QueueHelper.SearchFile(6464)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6468))
            {
                cached = new ProjectList(operands[QueueHelper.SearchFile(6472)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6476))
            {
                cached = new NodeResolver(operands[QueueHelper.SearchFile(6480)], operands[QueueHelper.SearchFile(6484)], operands[QueueHelper.SearchFile(6488)], operands[QueueHelper.SearchFile(6492)], operands[QueueHelper.SearchFile(6496)], operands[QueueHelper.SearchFile(6500)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6504))
            {
                cached = new NodeList((int)operands[QueueHelper.SearchFile(6508)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6512))
            {
                cached = new Resource(operands[QueueHelper.SearchFile(6516)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6520))
            {
                cached = new OptionsStream(operands[QueueHelper.SearchFile(6524)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6528))
            {
                cached = new WindowDictionary(operands[QueueHelper.SearchFile(6532)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6536))
            {
                cached = new DialogSet(operands[QueueHelper.SearchFile(6540)], operands[QueueHelper.SearchFile(6544)], operands[QueueHelper.SearchFile(6548)], operands[QueueHelper.SearchFile(6552)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6556))
            {
                cached = new SymbolHelper(operands[QueueHelper.SearchFile(6560)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6564))
            {
                cached = new AddinQueue(operands[QueueHelper.SearchFile(6568)], operands[QueueHelper.SearchFile(6572)], operands[QueueHelper.SearchFile(6576)], operands[QueueHelper.SearchFile(6580)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6584))
            {
                GroupEditor name = null;
                PdfObject resource = null;
                // When there are too few resources, both name and resource stay null, and
                // DeleteEditor is then called with null.
                if (resources.Count > QueueHelper.SearchFile(6588))
                {
                    name = resources[QueueHelper.SearchFile(6592)] as GroupEditor;
                    FileManager file = timerMap as FileManager;
                    // The name is first resolved through the file. If that lookup returns null,
                    // the name object itself is used as the resource.
                    resource = file.TestCondition(name);
                    if (resource == null)
                    {
                        resource = name;
                    }
                }

                cached = new ImageSite(name, BitmapInvoker.DeleteEditor(resource));
                // The owning FileManager is attached after construction, so the built object can
                // refer back to the file it came from.
                cached.UnregisterTemplate = timerMap as FileManager;
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6596))
            {
                GroupEditor name = null;
                PdfObject resource = null;
                if (resources.Count > QueueHelper.SearchFile(6600))
                {
                    name = resources[QueueHelper.SearchFile(6604)] as GroupEditor;
                    FileManager file = timerMap as FileManager;
                    // Same resolve-or-fall-back step as the ImageSite branch, feeding StreamHelper
                    // instead.
                    resource = file.TestCondition(name);
                    if (resource == null)
                    {
                        resource = name;
                    }
                }

                cached = new StreamHelper(name, BitmapInvoker.DeleteEditor(resource));
                cached.UnregisterTemplate = timerMap as FileManager;
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6608))
            {
                GroupEditor name = null;
                if (resources.Count > QueueHelper.SearchFile(6612))
                {
                    name = resources[QueueHelper.SearchFile(6616)] as GroupEditor;
                }

                cached = new BuilderDictionary(name);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6620))
            {
                GroupEditor name = null;
                ReferenceManager reference = null;

                if (resources.Count > QueueHelper.SearchFile(6624))
                {
                    name = resources[QueueHelper.SearchFile(6628)] as GroupEditor;
                    FileManager file = timerMap as FileManager;
                    // The lookup result is kept only if it is a ReferenceManager. Any other type
                    // gives null through the "as" cast.
                    reference = file.DisposeDockingPane(name) as ReferenceManager;
                }

                cached = new PaneDictionary(name, reference);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6632))
            {
                GroupEditor name = null;
                if (resources.Count > QueueHelper.SearchFile(6636))
                {
                    name = resources[QueueHelper.SearchFile(6640)] as GroupEditor;
                }

                cached = new ToolboxHelper(name);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6644))
            {
                GroupEditor name = null;
                if (resources.Count > QueueHelper.SearchFile(6648))
                {
                    name = resources[QueueHelper.SearchFile(6652)] as GroupEditor;
                }

                // The second argument is read from resources at its own position, separately from
                // the guarded name read above.
                cached = new BuilderService(name, resources[QueueHelper.SearchFile(6656)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6660))
            {
                GroupEditor name = null;
                if (resources.Count > QueueHelper.SearchFile(6664))
                {
                    name = resources[QueueHelper.SearchFile(6668)] as GroupEditor;
                }

                cached = new TreeNodeDesigner(name);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6672))
            {
                GroupEditor name = null;
                if (resources.Count > QueueHelper.SearchFile(6676))
                {
                    name = resources[QueueHelper.SearchFile(6680)] as GroupEditor;
                }

                // Like the BuilderService branch, this passes the guarded name plus a second
                // resource element to TreeNodeLoader.
                cached = new TreeNodeLoader(name, resources[QueueHelper.SearchFile(6684)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6688))
            {
                GroupEditor name = null;
                if (resources.Count > QueueHelper.SearchFile(6692))
                {
                    name = resources[QueueHelper.SearchFile(6696)] as GroupEditor;
                }

                cached = new DiskType(name);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6700))
            {
                PdfArray array = null;
                if (resources.Count > QueueHelper.SearchFile(6704))
                {
                    // Only a PdfArray is accepted here. Any other resource type leaves array null,
                    // so ProcessFactory receives null values.
                    array = resources[QueueHelper.SearchFile(6708)] as PdfArray;
                }

                // IncreaseDomain is called only when the resource is a PdfArray, and a null
                // value array is passed otherwise.
                double[] values = array != null ? array.IncreaseDomain() : null;
                cached = new ProcessFactory(values, operands[QueueHelper.SearchFile(6712)]);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6716))
            {
                string text = null;

                GroupEditor name = resources[QueueHelper.SearchFile(6720)] as GroupEditor;
                FileManager file = timerMap as FileManager;
                // editor is null when the resolved object is not a ViewEditor, which sends
                // execution to the outer else below.
                ViewEditor editor = file.CheckDeployment(name) as ViewEditor;
                ActionSet actions = null;
                // actions is taken only when the toolbox holds more entries than the lookup
                // threshold. The toolbox is cleared even if the ContextHelper path below ends up
                // not using actions.
                if ((nestedResolver != null) && (nestedResolver.ViewToolbox.Count > QueueHelper.SearchFile(6724)))
                {
                    actions = nestedResolver.ViewToolbox[QueueHelper.SearchFile(6732)] as ActionSet;
                    nestedResolver.ViewToolbox.Clear();
                }

                if (editor != null)
                {
                    text = editor.BuildEmulator(LineManager.ExtractControl(2322), null);
                    // The two strings are compared with ==, which is ordinal value equality for
                    // strings. A null text from BuildEmulator is never equal, so it goes to
                    // ContextHelper.
                    if (text == LineManager.ExtractControl(14706))
                    {
                        cached = new AssistantTable(resources[QueueHelper.SearchFile(6736)] as GroupEditor, editor, actions);
                    }
                    else
                    {
                        // This path keeps only the GroupEditor and drops the editor and the
                        // actions that were just taken from the toolbox.
                        cached = new ContextHelper(resources[QueueHelper.SearchFile(6740)] as GroupEditor);
                    }
                }
                else
                {
                    cached = new AssistantTable(resources[QueueHelper.SearchFile(6744)] as GroupEditor, null, actions);
                }

                // All three sub-cases above assign cached, so this assignment always has a target
                // and links the result to the file.
                cached.UnregisterTemplate = file;
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6748))
            {
                GroupEditor name = null;
                OptionsTree tree = null;
                if (resources.Count > QueueHelper.SearchFile(6752))
                {
                    name = resources[QueueHelper.SearchFile(6756)] as GroupEditor;
                    FileManager file = timerMap as FileManager;
                    // The tree is built only when ChangeResource returns a dictionary. Otherwise
                    // BookmarkEditor receives a null tree.
                    PdfDictionary connections = file.ChangeResource(name);
                    if (connections != null)
                    {
                        tree = OptionsTree.PublishImage(connections);
                    }
                }

                // The BookmarkEditor is always built, even when name and tree are both null. It
                // takes one operand alongside them.
                BookmarkEditor bookmark = new BookmarkEditor(name, operands[QueueHelper.SearchFile(6760)], tree);
                bookmark.UnregisterTemplate = timerMap as FileManager;
                cached = bookmark;
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6764))
            {
                SolutionService service = null;
                if (resources.Count > QueueHelper.SearchFile(6768))
                {
                    service = resources[QueueHelper.SearchFile(6772)] as SolutionService;
                }

                PageTextToken token = null;
                // Same take-then-clear pattern for a PageTextToken. The token stays null if the
                // entry has another type.
                if ((nestedResolver != null) && (nestedResolver.ViewToolbox.Count > QueueHelper.SearchFile(6776)))
                {
                    token = nestedResolver.ViewToolbox[QueueHelper.SearchFile(6784)] as PageTextToken;
                    nestedResolver.ViewToolbox.Clear();
                }

                cached = new EmulatorService(service, token);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6788))
            {
                PdfArray reference = null;
                if (resources.Count > QueueHelper.SearchFile(6792))
                {
                    // Only a PdfArray is kept from resources. Otherwise EmulatorLoader receives a
                    // null reference together with the token.
                    reference = resources[QueueHelper.SearchFile(6796)] as PdfArray;
                }

                PageTextToken token = null;
                if ((nestedResolver != null) && (nestedResolver.ViewToolbox.Count > QueueHelper.SearchFile(6800)))
                {
                    token = nestedResolver.ViewToolbox[QueueHelper.SearchFile(6808)] as PageTextToken;
                    nestedResolver.ViewToolbox.Clear();
                }

                cached = new EmulatorLoader(reference, token);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6812))
            {
                SolutionService service = null;
                if (resources.Count > QueueHelper.SearchFile(6816))
                {
                    service = resources[QueueHelper.SearchFile(6820)] as SolutionService;
                }

                PageTextToken token = null;
                // Same service and token gathering as the EmulatorService branch, feeding
                // LineCollection instead.
                if ((nestedResolver != null) && (nestedResolver.ViewToolbox.Count > QueueHelper.SearchFile(6824)))
                {
                    token = nestedResolver.ViewToolbox[QueueHelper.SearchFile(6832)] as PageTextToken;
                    nestedResolver.ViewToolbox.Clear();
                }

                cached = new LineCollection(service, token);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6836))
            {
                SolutionService service = null;
                if (resources.Count > QueueHelper.SearchFile(6840))
                {
                    service = resources[QueueHelper.SearchFile(6844)] as SolutionService;
                }

                PageTextToken token = null;
                if ((nestedResolver != null) && (nestedResolver.ViewToolbox.Count > QueueHelper.SearchFile(6848)))
                {
                    token = nestedResolver.ViewToolbox[QueueHelper.SearchFile(6856)] as PageTextToken;
                    nestedResolver.ViewToolbox.Clear();
                }

                // MemoryFactory takes two operands between the service and the token, in addition
                // to the pattern shared with the branches above.
                cached = new MemoryFactory(service, operands[QueueHelper.SearchFile(6860)], operands[QueueHelper.SearchFile(6864)], token);
            }
            else if ((int)operatorType == QueueHelper.SearchFile(6868))
            {
                ActionSet actions = null;
                // This branch has two paths. If the nested extractor has a toolbox entry, the
                // resolver is built from it. Otherwise the data is read from a dictionary produced
                // by fontCount.
                if ((nestedResolver != null) && (nestedResolver.ViewToolbox.Count > QueueHelper.SearchFile(6872)))
                {
                    actions = nestedResolver.ViewToolbox[QueueHelper.SearchFile(6880)] as ActionSet;
                    nestedResolver.ViewToolbox.Clear();
                    // The explicit cast throws InvalidCastException if SortEmulator is not a
                    // PdfDictionary, unlike the "as" casts used elsewhere in this method.
                    cached = new DeploymentResolver((PdfDictionary)actions.DisableAddin.SortEmulator, actions.DisableAddin.GenerateRegistry.DisconnectBitmap(), actions);
                }
                else
                {
                    PdfDictionary connections = fontCount.DeleteDomain(parentNames, QueueHelper.SearchFile(6884), QueueHelper.SearchFile(6888));

                    // name and child are both read from the dictionary before the entry is set to
                    // null further down, so they reflect the dictionary's earlier state.
                    GroupEditor name = connections[AspectSettings.propStoreDisposed] as GroupEditor;
                    // CopyMenu receives the file, the dictionary and a flag from a lookup tested
                    // for non-zero. Its GenerateRegistry supplies the bytes below.
                    DriveLayout layout = CopyMenu(timerMap as FileManager, connections, QueueHelper.SearchFile(6892) != 0, null);
                    PdfObject child = connections[AspectSettings.childPath];

                    // The array is sized to GenerateRegistry.Length so that WriteTo fills it
                    // exactly. A MemoryStream built over a fixed array cannot grow, and writing
                    // past its end throws NotSupportedException.
                    byte[] bytes = new byte[layout.GenerateRegistry.Length];
                    System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
                    layout.GenerateRegistry.WriteTo(stream);
                    if (layout.PublishReference)
                    {
                        // Starting at a lookup offset and stepping by a lookup stride, each
                        // visited byte is replaced by its bitwise complement. For example, 0x0F
                        // becomes 0xF0, and applying the loop twice restores the original bytes.
                        for (int i = QueueHelper.SearchFile(6896); i < bytes.Length; i += QueueHelper.SearchFile(6900))
                        {
                            bytes[i] = (byte)~bytes[i];
                        }
                    }
                    // The null is assigned after the bytes have been taken, so DeploymentResolver
                    // receives the dictionary with this entry set to null.
                    connections[AspectSettings.outputInitialized] = null;
                    // FormatRegistry and DeleteIcon are set after construction from the child and
                    // name values read earlier.
                    cached = new DeploymentResolver(connections, bytes);
                    (cached as DeploymentResolver).FormatRegistry = child;
                    (cached as DeploymentResolver).DeleteIcon = name;
                }
            }

            // At most one object is passed per operator, and only when a branch built one.
            if (cached != null)
            {
                this.target.ListActivity(cached);
            }
        }

        /// <summary>
        /// Returns how many values to copy from start: the count truncated toward zero, capped at
        /// operands.Length minus start. For example, with 8 operands and start 2, a count of 10
        /// gives 6 and a count of 3.9 gives 3.
        /// </summary>
        private static int OperandCount(double[] operands, double count, int start)
        {
            int available = operands.Length - start;
            // The NaN test is needed because every comparison with NaN is false. Without it, a NaN
            // count would fall through to the last line, fail the count < available test, and
            // return every remaining operand.
            if (double.IsNaN(count) || count <= 0 || available <= 0)
            {
                return 0;
            }

            // The int cast truncates, so a count just below available, such as 5.5 with 6
            // available, gives 5.
            return count < available ? (int)count : available;
        }
    }
}
