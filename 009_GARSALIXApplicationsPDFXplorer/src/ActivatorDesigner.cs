/*
 * Draws one page's content onto target through a stack of graphics states. Each state holds a
 * TextFile with a clip object and two VectorToken bounds, and it also holds a blend mode and an
 * optional name. currentTransform is rebuilt from baseTransform on every OrderCondition call.
 * ListPartition, BuildStub, UncheckDomain and AllocateProject each reset windowList,
 * solutionStream, activatorSet and pluginService, load a path into editor, pass the top state's
 * clip bounds to pluginService, then get a ContextHelper, pick a loader by blend mode, attach the
 * clip if there is one and hand the work to deviceLayout. CloneWindow and HideBitmap push and pop
 * states, and layers from UncheckDomain are taken from processStream and returned to it when their
 * state is popped.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Owns every helper it drives and shares them across calls, so the drawing methods are not
    /// reentrant: each one starts by resetting the shared helpers before refilling them.
    /// </summary>
    internal class ActivatorDesigner
    {
        /// <summary>
        /// Passed to target.ReplaceAssembly and to AllocateProject's helpers to get the
        /// ContextHelper for this page.
        /// </summary>
        private int pageIndex;
        /// <summary>
        /// Applied to target in the constructor and to every new layer UncheckDomain creates, so
        /// layers share the page's options.
        /// </summary>
        private int pageOptions;

        private object tag;
        /// <summary>
        /// Rebuilt by OrderCondition as baseTransform combined with a given matrix, and read by the
        /// drawing methods for line width, path placement and image mapping.
        /// </summary>
        private AspectOptions currentTransform;
        private AspectOptions baseTransform;
        private AspectOptions secondaryTransform;
        /// <summary>
        /// Never empty after construction: the constructor pushes one state whose bounds both come
        /// from target.urlCache, and every method that peeks relies on that.
        /// </summary>
        private Stack<NodeType> stateStack;
        /// <summary>
        /// Indexed by the top state's blend mode cast to int, so each blend mode that can be set
        /// must fall inside the array. Several slots share the BitmapSettings type but each slot
        /// gets its own instance.
        /// </summary>
        private ControlLoader[] loaders;
        /// <summary>
        /// One resolver is reused for every call, so fields such as parentPath and outputPosition
        /// carry over from one call to the next unless they are set again.
        /// </summary>
        private StreamResolver resolver;
        /// <summary>
        /// Refilled from the top state's clip whenever that state has one, then handed to resolver
        /// for that single call.
        /// </summary>
        private ControlAttribute clipAttribute;
        private WindowList windowList;
        private ConfigAttribute configAttribute;
        private SolutionStream solutionStream;
        private ActivatorSet activatorSet;
        private EditorAttribute editor;
        private PluginService pluginService;
        private DeviceLayout deviceLayout;
        /// <summary>
        /// Holds layers for reuse: UncheckDomain asks it for one of a given size before creating a
        /// new one, and HideBitmap hands a layer back when its owning state is popped.
        /// </summary>
        private ProcessStream processStream;
        private TreeNodeAttribute target;

        internal ActivatorDesigner(TreeNodeAttribute target, int pageIndex, int pageOptions, int[] deviceSettings)
        {
            this.target = target;
            this.pageIndex = pageIndex;
            this.pageOptions = pageOptions;
            currentTransform = new AspectOptions();
            baseTransform = new AspectOptions();
            secondaryTransform = new AspectOptions();
            resolver = new StreamResolver();
            windowList = new WindowList();
            configAttribute = new ConfigAttribute(windowList);
            solutionStream = new SolutionStream();
            activatorSet = new ActivatorSet();
            editor = new EditorAttribute(AspectSettings.AllocateQueue(105760), solutionStream);
            pluginService = new PluginService(configAttribute);
            deviceLayout = new DeviceLayout(deviceSettings);
            clipAttribute = new ControlAttribute();
            processStream = new ProcessStream();
            stateStack = new Stack<NodeType>();
            // Must run before the initial state is built, since that state's bounds are copied
            // from target.urlCache right after.
            target.UncheckDomain(pageOptions);
            TextFile initialFile = new TextFile();
            // The two bounds start as separate copies made from the same source, so later clipping
            // of one does not change the other.
            initialFile.outputCache = new VectorToken(target.urlCache);
            initialFile.nextValues = new VectorToken(target.urlCache);
            NodeType initialState = new NodeType();
            initialState.keywordsToken = initialFile;
            stateStack.Push(initialState);
            // The array size and each slot index come from AspectSettings, and a slot left unset
            // stays null.
            loaders = new ControlLoader[AspectSettings.DisposeTreeNode(105768)];
            loaders[AspectSettings.DisposeTreeNode(105772)] = new BitmapSettings();
            loaders[AspectSettings.DisposeTreeNode(105776)] = new FormDesigner();
            loaders[AspectSettings.DisposeTreeNode(105780)] = new File();
            loaders[AspectSettings.DisposeTreeNode(105784)] = new DomainContext();
            loaders[AspectSettings.DisposeTreeNode(105788)] = new DriveTable();
            loaders[AspectSettings.DisposeTreeNode(105792)] = new ClientList();
            loaders[AspectSettings.DisposeTreeNode(105796)] = new SymbolManager();
            loaders[AspectSettings.DisposeTreeNode(105800)] = new SelectionInfo();
            loaders[AspectSettings.DisposeTreeNode(105804)] = new LineOptions();
            loaders[AspectSettings.DisposeTreeNode(105808)] = new BookmarkToken();
            loaders[AspectSettings.DisposeTreeNode(105812)] = new DirectoryInvoker();
            loaders[AspectSettings.DisposeTreeNode(105816)] = new WindowTree();
            loaders[AspectSettings.DisposeTreeNode(105820)] = new BitmapSettings();
            loaders[AspectSettings.DisposeTreeNode(105824)] = new BitmapSettings();
            loaders[AspectSettings.DisposeTreeNode(105828)] = new BitmapSettings();
            loaders[AspectSettings.DisposeTreeNode(105832)] = new BitmapSettings();
        }

        /// <summary>
        /// A plain slot for caller data that no method in this class reads.
        /// </summary>
        internal object IncreaseComponent
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        /// <summary>
        /// Returns the live baseTransform object. ClearPciture swaps in a new instance rather than
        /// editing it, so a reference held from before then goes stale.
        /// </summary>
        internal AspectOptions AddMethod
        {
            get
            {
                return baseTransform;
            }
        }

        internal TreeNodeAttribute RebuildDrive
        {
            get
            {
                return target;
            }
        }

        /// <summary>
        /// Returns the clip object of the top state's TextFile, which may be null when no clip has
        /// been set. The drawing methods test that same field to decide whether to attach
        /// clipAttribute.
        /// </summary>
        internal SolutionAttribute UncheckLine()
        {
            NodeType state = stateStack.Peek();
            return state.keywordsToken.keywordsToken;
        }

        /// <summary>
        /// Copies baseTransform into currentTransform before applying matrix, so repeated calls do
        /// not add up: each result is base combined with only the latest matrix.
        /// </summary>
        internal void OrderCondition(AspectOptions matrix)
        {
            currentTransform.UncheckDomain(baseTransform);
            currentTransform.AddProject(matrix);
        }

        internal void ClearPciture(AspectOptions matrix)
        {
            // Stores a copy, so later changes to the caller's matrix do not reach baseTransform.
            baseTransform = new AspectOptions(matrix);
        }

        internal void NavigateDockingPane(AspectOptions matrix)
        {
            secondaryTransform = new AspectOptions(matrix);
        }

        /// <summary>
        /// Reports the same four fields of the top state's nextValues bounds that the drawing
        /// methods hand to clipAttribute.PublishPciture with the clip object.
        /// </summary>
        internal void CleanBitmap(ref int left, ref int top, ref int right, ref int bottom)
        {
            NodeType state = stateStack.Peek();
            left = state.keywordsToken.nextValues.nextValues;
            top = state.keywordsToken.nextValues.keywordsToken;
            right = state.keywordsToken.nextValues.DetachView;
            bottom = state.keywordsToken.nextValues.AllocateQueue;
        }

        internal void CloseBuilder(byte red, byte green, byte blue, byte alpha)
        {
            target.ConnectConnection(red, green, blue, alpha);
        }

        internal void CloneWindow(string name)
        {
            // Copies the top state so that changes made under the pushed state can be undone by
            // popping it. The name lets HideBitmap pop back to this exact entry.
            NodeType state = new NodeType(stateStack.Peek());
            state.nextValues = name;
            stateStack.Push(state);
        }

        internal void SplitImage(GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode blendMode)
        {
            NodeType state = stateStack.Peek();
            // Only changes the top state. The value is later cast to int to index loaders, so it
            // has to match one of the filled slots.
            state.addressPosition = blendMode;
        }

        internal GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode SaveProcess()
        {
            NodeType state = stateStack.Peek();
            return state.addressPosition;
        }

        /// <summary>
        /// Does nothing unless the stack holds more entries than an AspectSettings threshold, which
        /// keeps the base state in place.
        /// </summary>
        internal void HideBitmap(string name)
        {
            if (stateStack.Count > AspectSettings.DisposeTreeNode(104159))
            {
                NodeType state;
                if (name != null)
                {
                    state = stateStack.Pop();
                    // Pops further while the popped state's name differs from name and the
                    // remaining count stays above a threshold. A name that was never pushed
                    // therefore unwinds the stack down to that limit.
                    while ((state.nextValues == name ? AspectSettings.DisposeTreeNode(104167) : stateStack.Count > AspectSettings.DisposeTreeNode(104163) ? 1 : 0) != 0)
                    {
                        state = stateStack.Pop();
                    }
                }
                else
                {
                    state = stateStack.Pop();
                }
                // The popped state's layer is finished only when it has one and the stack count
                // and a reference comparison against the new top state's layer agree. This stops a
                // layer that the new top state still owns from being released.
                if ((state.keywordsToken.addressPosition == null ? AspectSettings.DisposeTreeNode(104183) : stateStack.Count == AspectSettings.DisposeTreeNode(104171) ? AspectSettings.DisposeTreeNode(104179) : (ReferenceEquals(state.keywordsToken.addressPosition, stateStack.Peek().keywordsToken.addressPosition) ? 1 : 0) == AspectSettings.DisposeTreeNode(104175) ? 1 : 0) != 0)
                {
                    (state.keywordsToken.addressPosition as TreeNodeAttribute).ConnectConnection(AspectSettings.DisposeTreeNode(104187));
                    // Returns the finished layer to processStream, where UncheckDomain can pick it
                    // up again for a later layer of the same size.
                    processStream.DisposeTreeNode(state.keywordsToken.addressPosition);
                }
            }
        }

        /// <summary>
        /// Draws path using image through pluginService.DisconnectEmulator. The steps must run in
        /// this order: the shared helpers are reset, editor gets the width and the path,
        /// pluginService gets the clip and the image, and only then is deviceLayout called.
        /// </summary>
        internal void ListPartition(AddinDictionary path, PluginToken image, bool interpolate, byte[] idBytes)
        {
            windowList.UncheckView();
            solutionStream.UncheckView();
            activatorSet.UncheckView();
            pluginService.RebuildDrive();
            double width = currentTransform.DisposeServer;
            // Gives the width from currentTransform a lower bound taken from AspectSettings, so a
            // tiny or zero value is raised before it reaches editor.
            if (width < AspectSettings.AllocateQueue(104191))
            {
                width = AspectSettings.AllocateQueue(104199);
            }
            editor.ReplaceRegistry(width);
            editor.ClearPciture(path.UnregisterPage, AspectSettings.DisposeTreeNode(104207) != 0, activatorSet);
            NodeType state = stateStack.Peek();
            // Clips the plugin output to the top state's nextValues bounds. UncheckDomain clamps
            // against these same fields.
            pluginService.UncheckLine(state.keywordsToken.nextValues.nextValues, state.keywordsToken.nextValues.keywordsToken, state.keywordsToken.nextValues.addressPosition, state.keywordsToken.nextValues.outputCache);
            pluginService.DisconnectEmulator(editor, image, currentTransform, AspectSettings.AllocateQueue(104211), AspectSettings.DisposeTreeNode(104219) != 0, interpolate);
            // Builds one int from four entries of idBytes, each shifted by an AspectSettings
            // amount and added together. idBytes must be long enough for every index used, or this
            // line throws.
            int id = (idBytes[AspectSettings.DisposeTreeNode(104223)] << AspectSettings.DisposeTreeNode(104227)) + (idBytes[AspectSettings.DisposeTreeNode(104231)] << AspectSettings.DisposeTreeNode(104235)) + (idBytes[AspectSettings.DisposeTreeNode(104239)] << AspectSettings.DisposeTreeNode(104243)) + idBytes[AspectSettings.DisposeTreeNode(104247)];
            ContextHelper context = target.ReplaceAssembly(pageIndex);
            // The id only matters through LoadMenu, whose result is stored on the shared resolver
            // for deviceLayout to use.
            resolver.namesEnabled = context.LoadMenu(id);
            // The loader is chosen from the blend mode of the state that is on top when the call
            // is made.
            context.childLock = loaders[(int)state.addressPosition];
            if (state.keywordsToken.keywordsToken != null)
            {
                clipAttribute.PublishPciture(state.keywordsToken.keywordsToken, state.keywordsToken.nextValues.nextValues, state.keywordsToken.nextValues.keywordsToken, state.keywordsToken.nextValues.DetachView, state.keywordsToken.nextValues.AllocateQueue);
                // Is set on both branches so that a clip left over from an earlier call is never
                // applied to this one.
                resolver.outputPosition = clipAttribute;
            }
            else
            {
                resolver.outputPosition = null;
            }
            deviceLayout.ShowBuilder(pluginService, resolver, context, AspectSettings.DisposeTreeNode(104255) != 0);
        }

        /// <summary>
        /// Works like ListPartition, but fills path with shading instead of an image. editor takes
        /// the path through OrderCondition together with currentTransform, and it gets a width
        /// taken from AspectSettings rather than from the transform.
        /// </summary>
        internal void BuildStub(AddinDictionary path, DeviceDesigner shading, bool smooth, byte[] idBytes)
        {
            windowList.UncheckView();
            solutionStream.UncheckView();
            activatorSet.UncheckView();
            pluginService.RebuildDrive();
            editor.ReplaceRegistry(AspectSettings.AllocateQueue(104259));
            editor.OrderCondition(path.UnregisterPage, currentTransform, AspectSettings.DisposeTreeNode(104267) != 0, activatorSet);
            NodeType state = stateStack.Peek();
            pluginService.UncheckLine(state.keywordsToken.nextValues.nextValues, state.keywordsToken.nextValues.keywordsToken, state.keywordsToken.nextValues.addressPosition, state.keywordsToken.nextValues.outputCache);
            pluginService.SaveProcess(editor, AspectSettings.DisposeTreeNode(104271));
            pluginService.AddMethod(shading);
            int id = (idBytes[AspectSettings.DisposeTreeNode(104279)] << AspectSettings.DisposeTreeNode(104283)) + (idBytes[AspectSettings.DisposeTreeNode(104287)] << AspectSettings.DisposeTreeNode(104291)) + (idBytes[AspectSettings.DisposeTreeNode(104295)] << AspectSettings.DisposeTreeNode(104299)) + idBytes[AspectSettings.DisposeTreeNode(104303)];
            ContextHelper context = target.ReplaceAssembly(pageIndex);
            resolver.namesEnabled = context.LoadMenu(id);
            // smooth is stored on the shared resolver only for the deviceLayout call below, and it
            // is reset afterwards.
            resolver.parentPath = smooth;
            context.childLock = loaders[(int)state.addressPosition];
            if (state.keywordsToken.keywordsToken != null)
            {
                clipAttribute.PublishPciture(state.keywordsToken.keywordsToken, state.keywordsToken.nextValues.nextValues, state.keywordsToken.nextValues.keywordsToken, state.keywordsToken.nextValues.DetachView, state.keywordsToken.nextValues.AllocateQueue);
                resolver.outputPosition = clipAttribute;
            }
            else
            {
                resolver.outputPosition = null;
            }
            deviceLayout.ShowBuilder(pluginService, resolver, context, AspectSettings.DisposeTreeNode(104307) != 0);
            // Restores parentPath to the AspectSettings value. ListPartition never sets this
            // field, so without the reset a smooth flag from here would carry into its calls.
            resolver.parentPath = AspectSettings.DisposeTreeNode(104311) != 0;
        }

        /// <summary>
        /// Fills path with image or shading, works out the device bounds of what was drawn, and
        /// renders into a layer sized to those bounds. It then records that layer and those bounds
        /// on the top state's TextFile. When clipOnly is set on a state whose TextFile has
        /// childLock set, the state's own clip bounds are not used.
        /// </summary>
        internal void UncheckDomain(AddinDictionary path, PluginToken image, DeviceDesigner shading, bool clipOnly)
        {
            windowList.UncheckView();
            solutionStream.UncheckView();
            activatorSet.UncheckView();
            pluginService.RebuildDrive();
            editor.ReplaceRegistry(AspectSettings.AllocateQueue(104315));
            if (image != null)
            {
                // With an image, the path goes to editor with a freshly built AspectOptions
                // instead of currentTransform, while currentTransform is still passed to
                // DisconnectEmulator below.
                editor.OrderCondition(path.UnregisterPage, new AspectOptions(), AspectSettings.DisposeTreeNode(104323) != 0, activatorSet);
            }
            else
            {
                editor.OrderCondition(path.UnregisterPage, currentTransform, AspectSettings.DisposeTreeNode(104327) != 0, activatorSet);
            }
            NodeType state = stateStack.Peek();
            // Uses a non-short-circuit & on two bools. Both sides are plain fields, so the result
            // is the same as with &&.
            if (state.keywordsToken.childLock & clipOnly)
            {
                // When clipOnly applies to a clip-tracking state, the plugin clip comes from
                // AspectSettings values instead of the state's bounds.
                pluginService.UncheckLine(AspectSettings.AllocateQueue(104331), AspectSettings.AllocateQueue(104339), AspectSettings.AllocateQueue(104347), AspectSettings.AllocateQueue(104355));
            }
            else
            {
                pluginService.UncheckLine(state.keywordsToken.nextValues.nextValues, state.keywordsToken.nextValues.keywordsToken, state.keywordsToken.nextValues.addressPosition, state.keywordsToken.nextValues.outputCache);
            }
            SolutionAttribute layer;
            VectorToken bounds;
            if (image != null)
            {
                // Uses GenerateOutline as the image width and falls back to PublishPciture when it
                // is below an AspectSettings threshold.
                double width = currentTransform.GenerateOutline;
                if (width < AspectSettings.AllocateQueue(104363))
                {
                    width = currentTransform.PublishPciture;
                }
                pluginService.DisconnectEmulator(editor, image, currentTransform, width, AspectSettings.DisposeTreeNode(104371) != 0, AspectSettings.DisposeTreeNode(104375) != 0);
            }
            else
            {
                pluginService.SaveProcess(editor, AspectSettings.DisposeTreeNode(104379));
                pluginService.AddMethod(shading);
            }
            layer = null;
            // Takes the bounds from pluginService.filterID when OrderOutline is set, growing the
            // third and fourth values by AspectSettings amounts. Otherwise it uses a default
            // VectorToken.
            bounds = pluginService.filterID.OrderOutline ? new VectorToken(pluginService.filterID.parentValues, pluginService.filterID.childLock, pluginService.filterID.lastHandler + AspectSettings.DisposeTreeNode(104383), pluginService.filterID.parentPath + AspectSettings.DisposeTreeNode(104387)) : new VectorToken();
            // In the case tested here, the third and fourth bound values are lowered to at most
            // the state's own. For example, 500 against a state value of 300 becomes 300, while
            // 200 stays 200.
            if ((state.keywordsToken.childLock & clipOnly ? 1 : 0) == AspectSettings.DisposeTreeNode(104391))
            {
                if (bounds.addressPosition > state.keywordsToken.nextValues.addressPosition)
                {
                    bounds.addressPosition = state.keywordsToken.nextValues.addressPosition;
                }
                if (bounds.outputCache > state.keywordsToken.nextValues.outputCache)
                {
                    bounds.outputCache = state.keywordsToken.nextValues.outputCache;
                }
            }
            // A layer is made only when the bound values pass this test against each other.
            // Otherwise layer stays null, and that null is what GenerateOutline receives.
            if ((bounds.addressPosition <= bounds.nextValues ? AspectSettings.DisposeTreeNode(104395) : bounds.outputCache > bounds.keywordsToken ? 1 : 0) != 0)
            {
                // First tries to reuse a pooled layer with the exact DetachView and AllocateQueue
                // size.
                layer = processStream.ShowBuilder(bounds.DetachView, bounds.AllocateQueue);
                if (layer == null)
                {
                    // No pooled layer fits, so target creates a new one, and it gets the page
                    // options just as target did in the constructor.
                    layer = target.FindForm(bounds.nextValues, bounds.keywordsToken, bounds.DetachView, bounds.AllocateQueue);
                    (layer as TreeNodeAttribute).UncheckDomain(pageOptions);
                }
                else
                {
                    (layer as TreeNodeAttribute).parentPath = bounds.DetachView;
                    (layer as TreeNodeAttribute).outputPosition = bounds.AllocateQueue;
                    // A reused layer keeps its old position values, so all four are overwritten
                    // here to match the new bounds.
                    layer.RebuildDrive.nextValues = bounds.nextValues;
                    layer.RebuildDrive.keywordsToken = bounds.keywordsToken;
                    layer.RebuildDrive.addressPosition = bounds.addressPosition;
                    layer.RebuildDrive.outputCache = bounds.outputCache;
                }
                // Draws into the layer's own context rather than the page context from
                // target.ReplaceAssembly.
                ContextHelper context = layer.SaveProcess() as ContextHelper;
                // The clip is attached only when the state has a clip object and the childLock and
                // clipOnly test allows it. In the other cases outputPosition is set to null.
                if ((state.keywordsToken.keywordsToken == null ? AspectSettings.DisposeTreeNode(104407) : !state.keywordsToken.childLock ? AspectSettings.DisposeTreeNode(104403) : (clipOnly ? 1 : 0) == AspectSettings.DisposeTreeNode(104399) ? 1 : 0) != 0)
                {
                    clipAttribute.PublishPciture(state.keywordsToken.keywordsToken, state.keywordsToken.nextValues.nextValues, state.keywordsToken.nextValues.keywordsToken, state.keywordsToken.nextValues.DetachView, state.keywordsToken.nextValues.AllocateQueue);
                    resolver.outputPosition = clipAttribute;
                }
                else
                {
                    resolver.outputPosition = null;
                }
                deviceLayout.ShowBuilder(pluginService, resolver, context, AspectSettings.DisposeTreeNode(104411) != 0);
            }
            // Runs even when no layer was made, so the state always records the latest bounds for
            // this fill.
            state.keywordsToken.GenerateOutline(layer, bounds, clipOnly);
        }

        /// <summary>
        /// Builds bounds from position and size. For example, x 10, y 20, width 30 and height 40
        /// give the values 10, 20, 40 and 60. These are then combined with the state's nextValues
        /// bounds through FormatSelection.
        /// </summary>
        internal void SortPage(int x, int y, int width, int height)
        {
            NodeType state = stateStack.Peek();
            VectorToken bounds = new VectorToken(x, y, x + width, y + height);
            bounds = VectorToken.FormatSelection(bounds, state.keywordsToken.nextValues);
            SolutionAttribute layer = null;
            // Asks the state's current layer owner for a layer matching the bounds. With no owner,
            // layer stays null.
            if (state.keywordsToken.addressPosition != null)
            {
                layer = state.keywordsToken.addressPosition.UncheckLine(bounds);
            }
            state.keywordsToken.GenerateOutline(layer, bounds, AspectSettings.DisposeTreeNode(104415) != 0);
        }

        internal void ExitPlugin(SolutionAttribute layer)
        {
            NodeType state = stateStack.Peek();
            // Passes layer straight to the top state's TextFile and does nothing else.
            state.keywordsToken.PublishPciture(layer);
        }

        /// <summary>
        /// Renders form content. Each of form and overlay gets a copy of currentTransform scaled by
        /// AspectSettings values divided by its SortPage size, wrapped in a ConfigService. overlay,
        /// when given, is built at once through BuildStub.
        /// </summary>
        internal void AllocateProject(ConfigCollection form, ConfigCollection overlay, bool smooth)
        {
            AspectOptions formTransform = new AspectOptions(currentTransform);
            formTransform.AddProject(AspectOptions.ListPartition(AspectSettings.AllocateQueue(104419) / form.SortPage.RebuildDrive, AspectSettings.AllocateQueue(104427) / form.SortPage.UncheckLine));
            // Called on the transform copy after scaling and before it is wrapped. The same order
            // is used for overlay.
            formTransform.RemovePartition();
            form.UncheckDomain = new ConfigService(formTransform);
            AddinDictionary path;
            NodeType state;
            ContextHelper context;
            if (overlay != null)
            {
                AspectOptions overlayTransform = new AspectOptions(currentTransform);
                overlayTransform.AddProject(AspectOptions.ListPartition(AspectSettings.AllocateQueue(104435) / overlay.SortPage.RebuildDrive, AspectSettings.AllocateQueue(104443) / overlay.SortPage.UncheckLine));
                overlayTransform.RemovePartition();
                overlay.UncheckDomain = new ConfigService(overlayTransform);
                overlay.BuildStub();
            }
            windowList.UncheckView();
            solutionStream.UncheckView();
            activatorSet.UncheckView();
            pluginService.RebuildDrive();
            editor.ReplaceRegistry(AspectSettings.AllocateQueue(104451));
            path = new AddinDictionary();
            // The path is made of one AddMethod point, three UncheckLine segments and
            // RemovePartition, all with AspectSettings coordinates, and it goes through
            // currentTransform.
            path.AddMethod(AspectSettings.AllocateQueue(104459), AspectSettings.AllocateQueue(104467));
            path.UncheckLine(AspectSettings.AllocateQueue(104475), AspectSettings.AllocateQueue(104483));
            path.UncheckLine(AspectSettings.AllocateQueue(104491), AspectSettings.AllocateQueue(104499));
            path.UncheckLine(AspectSettings.AllocateQueue(104507), AspectSettings.AllocateQueue(104515));
            path.RemovePartition();
            editor.OrderCondition(path.UnregisterPage, currentTransform, AspectSettings.DisposeTreeNode(104523) != 0, activatorSet);
            state = stateStack.Peek();
            pluginService.UncheckLine(state.keywordsToken.nextValues.nextValues, state.keywordsToken.nextValues.keywordsToken, state.keywordsToken.nextValues.addressPosition, state.keywordsToken.nextValues.outputCache);
            pluginService.SaveProcess(editor, AspectSettings.DisposeTreeNode(104527));
            context = target.ReplaceAssembly(pageIndex);
            // Uses a fixed AspectSettings id rather than bytes supplied by the caller, unlike
            // ListPartition and BuildStub.
            resolver.namesEnabled = context.LoadMenu(AspectSettings.DisposeTreeNode(104531));
            context.childLock = loaders[(int)state.addressPosition];
            if (state.keywordsToken.keywordsToken != null)
            {
                clipAttribute.PublishPciture(state.keywordsToken.keywordsToken, state.keywordsToken.nextValues.nextValues, state.keywordsToken.nextValues.keywordsToken, state.keywordsToken.nextValues.DetachView, state.keywordsToken.nextValues.AllocateQueue);
                resolver.outputPosition = clipAttribute;
            }
            else
            {
                resolver.outputPosition = null;
            }
            resolver.parentPath = smooth;
            // The deviceLayout call here takes form in place of the flag passed by the other
            // drawing methods.
            deviceLayout.DisposeTreeNode(pluginService, resolver, context, form);
            // Resets parentPath for the same reason as in BuildStub.
            resolver.parentPath = AspectSettings.DisposeTreeNode(104535) != 0;
        }

        /// <summary>
        /// Maps three fixed points through currentTransform, then takes the distance from the first
        /// to the second as width and from the second to the third as height, each plus an
        /// AspectSettings value and cut down to int. For example, mapped points (0,0), (3,4) and
        /// (3,10) give 5 and 6 before the addition.
        /// </summary>
        private void DisconnectEmulator(out int width, out int height)
        {
            double x0, y0;
            currentTransform.ClearPciture(AspectSettings.AllocateQueue(104539), AspectSettings.AllocateQueue(104547), out x0, out y0);
            double x1, y1;
            currentTransform.ClearPciture(AspectSettings.AllocateQueue(104555), AspectSettings.AllocateQueue(104563), out x1, out y1);
            double x2, y2;
            currentTransform.ClearPciture(AspectSettings.AllocateQueue(104571), AspectSettings.AllocateQueue(104579), out x2, out y2);
            width = (int)(Math.Sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0)) + AspectSettings.AllocateQueue(104587));
            height = (int)(Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)) + AspectSettings.AllocateQueue(104595));
        }

        internal void CopyConfig(TreeNodeAttribute form, int x, int y)
        {
            // Copies form from its own area: the first two edge arguments are form.urlCache's
            // nextValues and keywordsToken, the next two are form's parentPath and outputPosition,
            // and no layer is passed.
            CopyConfig(form, form.urlCache.nextValues, form.urlCache.keywordsToken, form.parentPath, form.outputPosition, x, y, null, AspectSettings.DisposeTreeNode(104876));
        }

        internal void CopyConfig(TreeNodeAttribute form, int left, int top, int right, int bottom, int x, int y, SolutionAttribute layer, int flags)
        {
            // Gets the page context on every call, so the loader assigned here follows the blend
            // mode of whatever state is on top at that moment.
            ContextHelper context = target.ReplaceAssembly(pageIndex);
            NodeType state = stateStack.Peek();
            context.childLock = loaders[(int)state.addressPosition];
            context.UnregisterPage(form, left, top, right, bottom, x, y, layer, flags);
        }
    }
}
