/*
 * Turns strokes, fills, clip paths, images and tiling patterns into calls on a renderer, driven by
 * a stack of AddinContext graphics states. The constructor builds a set of reusable rasterizing
 * helpers. It pushes a root state whose clip rectangles come from controller.managerCache. It also
 * fills the engines table, which is indexed by blend mode. The stroke, fill, clip, image and
 * pattern methods follow one sequence. They reset the helpers, configure qualityLevel, clip
 * dictionaryObject to the top state's keywordsID rectangle, get a fresh renderer from
 * controller.PublishSolution(dpiX), pick the engine for the top state's blend mode, attach
 * diskModified as a mask when the clip has a windowAvailable stream, and hand everything to
 * additionalProps. The device matrix clipRect is rebuilt only by PublishReference, so callers set
 * clipBox and the transformation there before drawing.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// A graphics state contains all graphics parameters that can be set by operators in a content stream
    /// </summary>
    public class DiskQueue
    {
        /// <summary>
        /// Passed to controller.PublishSolution each time a renderer is created, while dpiY goes to
        /// SelectResource on the controller and on newly created clip streams.
        /// </summary>
        int dpiX;
        int dpiY;
        /// <summary>
        /// Plain storage read and written only through JoinStub; nothing else in this class uses
        /// it.
        /// </summary>
        object current;
        /// <summary>
        /// Replaced wholesale by BatchBuildToolbar. It is copied into clipRect by PublishReference
        /// and passed directly to the pattern source in GenerateView.
        /// </summary>
        AffineTransform clipBox;
        /// <summary>
        /// clipBox multiplied by the last transformation given to PublishReference. Line width,
        /// image-to-device mapping and on-screen image size are all derived from it.
        /// </summary>
        AffineTransform clipRect;
        AffineTransform imageClipBox;
        /// <summary>
        /// Bottom entry is the root state pushed by the constructor. EnableWindow stops popping at
        /// a count threshold, so Peek stays valid.
        /// </summary>
        Stack<AddinContext> graphics;
        /// <summary>
        /// Indexed by (int)blendMode, so every blend mode used must cast to an index inside this
        /// array. Any slot not assigned in the constructor stays null.
        /// </summary>
        RegistryOptions[] engines;
        /// <summary>
        /// Shared per-draw settings handed to additionalProps: activeWrapper holds the renderer
        /// colour, firstPropStore the optional mask, and urlLength the caller's option.
        /// </summary>
        ControlSettings text;
        DatabaseService diskModified;
        AssemblySettings imageRes;
        RasterizerCellStore imageAA;
        ControlEditor internalState;
        PluginQueue activeMethod;
        ImageAttribute qualityLevel;
        QueueAttribute dictionaryObject;
        VectorHelper additionalProps;
        /// <summary>
        /// Holds clip streams released by EnableWindow so that GenerateRegistry can reuse one of
        /// matching size instead of asking the controller for a new one.
        /// </summary>
        ConditionTree typefaceCache;
        ActivatorFactory controller;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiskQueue"/> class.
        /// </summary>
        /// <param name="controller">The PDF controller.</param>
        /// <param name="dpiX">The horizontal resolution in DPI.</param>
        /// <param name="dpiY">The vertical resolution in DPI.</param>
        /// <param name="topMargin">The top margin.</param>
        internal DiskQueue(ActivatorFactory controller, int dpiX, int dpiY, int[] topMargin)
        {
            this.controller = controller;
            this.dpiX = dpiX;
            this.dpiY = dpiY;
            this.clipBox = new AffineTransform();
            this.clipRect = new AffineTransform();
            this.imageClipBox = new AffineTransform();
            this.text = new ControlSettings();
            this.imageRes = new AssemblySettings();
            this.imageAA = new RasterizerCellStore(imageRes);
            this.internalState = new ControlEditor();
            this.activeMethod = new PluginQueue();
            this.qualityLevel = new ImageAttribute(QueueHelper.ToggleAssistant(94623), internalState);
            this.dictionaryObject = new QueueAttribute(imageAA);
            this.additionalProps = new VectorHelper(topMargin);
            this.diskModified = new DatabaseService();
            this.typefaceCache = new ConditionTree();
            this.graphics = new Stack<AddinContext>();
            // The controller is given dpiY before the root clip is built from its managerCache.
            controller.SelectResource(dpiY);
            // The root clip's two rectangles are separate ReferenceInfo objects built from the
            // same controller.managerCache, so shrinking one does not move the other.
            Control emptyMatrix = new Control();
            emptyMatrix.lastHandler = new ReferenceInfo(controller.managerCache);
            emptyMatrix.keywordsID = new ReferenceInfo(controller.managerCache);
            AddinContext rootGraphicsState = new AddinContext();
            rootGraphicsState.clipState = emptyMatrix;
            this.graphics.Push(rootGraphicsState);
            // Array length and slot indices come from QueueHelper. Several slots receive their own
            // ActionResolver instance rather than sharing one.
            this.engines = new RegistryOptions[QueueHelper.SearchFile(94631)];
            engines[QueueHelper.SearchFile(94635)] = new ActionResolver();
            engines[QueueHelper.SearchFile(94639)] = new StubAttribute();
            engines[QueueHelper.SearchFile(94643)] = new SelectionHelper();
            engines[QueueHelper.SearchFile(94647)] = new ResourceContext();
            engines[QueueHelper.SearchFile(94651)] = new PcitureManager();
            engines[QueueHelper.SearchFile(94655)] = new DockingPaneStack();
            engines[QueueHelper.SearchFile(94659)] = new NodeDesigner();
            engines[QueueHelper.SearchFile(94663)] = new TextFileStack();
            engines[QueueHelper.SearchFile(94667)] = new MethodOptions();
            engines[QueueHelper.SearchFile(94671)] = new SoftLightBlend();
            engines[QueueHelper.SearchFile(94675)] = new PaneTable();
            engines[QueueHelper.SearchFile(94679)] = new PackageSerializer();
            engines[QueueHelper.SearchFile(94683)] = new AspectInvoker();
            engines[QueueHelper.SearchFile(94687)] = new ActionResolver();
            engines[QueueHelper.SearchFile(94691)] = new ActionResolver();
            engines[QueueHelper.SearchFile(94695)] = new ActionResolver();
        }

        /// <summary>
        /// Gets or sets the current object.
        /// </summary>
        internal object JoinStub
        {
            get
            {
                return this.current;
            }
            set
            {
                this.current = value;
            }
        }

        /// <summary>
        /// Returns the live clipBox object. Because BatchBuildToolbar assigns a new object instead
        /// of changing this one, a reference held from here stops tracking later clip boxes.
        /// </summary>
        internal AffineTransform FormatTextFile
        {
            get { return this.clipBox; }
        }

        internal ActivatorFactory DisableOutline
        {
            get { return controller; }
        }

        /// <summary>
        /// Gets the current stream.
        /// </summary>
        /// <returns></returns>
        internal TextFileSite SortEmulator()
        {
            // Returns the top state's windowAvailable stream. The drawing methods feed that same
            // stream to diskModified as a mask.
            AddinContext g = this.graphics.Peek();
            return g.clipState.windowAvailable;
        }

        internal void PublishReference(AffineTransform transformationMatrix)
        {
            // clipRect is given clipBox first and then multiplied by the new matrix. Since
            // BatchBuildToolbar does not touch clipRect, call this again after changing the clip
            // box.
            this.clipRect.GenerateRegistry(clipBox);
            this.clipRect.Multiply(transformationMatrix);
        }

        internal void BatchBuildToolbar(AffineTransform clip)
        {
            this.clipBox = new AffineTransform(clip);
        }

        internal void BuildDevice(AffineTransform clip)
        {
            this.imageClipBox = new AffineTransform(clip);
        }

        /// <summary>
        /// Gets the clipping rectangle.
        /// </summary>
        /// <param name="x">The X coordinate of clipping rectangle.</param>
        /// <param name="y">The Y coordinate of clipping rectangle.</param>
        /// <param name="width">The width of clipping rectangle.</param>
        /// <param name="height">The height of clipping rectangle.</param>
        internal void IncreaseForm(ref int x, ref int y, ref int width, ref int height)
        {
            // Width and height come from the rectangle's ToggleDialog and ToggleAssistant. Its
            // firstCategory and lastHandler, which the drawing methods pass as the clip's other
            // two coordinates, are not used here.
            AddinContext g = this.graphics.Peek();
            x = g.clipState.keywordsID.keywordsID;
            y = g.clipState.keywordsID.windowAvailable;
            width = g.clipState.keywordsID.ToggleDialog;
            height = g.clipState.keywordsID.ToggleAssistant;
        }

        internal void SaveComponent(byte component1, byte component2, byte component3, byte component4)
        {
            // The four bytes are forwarded to the controller in the same order, unchanged.
            controller.CopyProcess(component1, component2, component3, component4);
        }

        internal void NavigateAssembly(string layerTitle)
        {
            // The copy constructor builds a new Control from the current clip, so clip changes on
            // the new top do not alter the saved state. It does not copy layerName, so the pushed
            // state carries only the title set here.
            AddinContext g = new AddinContext(graphics.Peek());
            g.layerName = layerTitle;
            this.graphics.Push(g);
        }

        internal void UncheckTextFile(GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode blendMode)
        {
            // Only the top state changes, so the previous blend mode returns when EnableWindow
            // pops this state.
            AddinContext g = this.graphics.Peek();
            g.blendMode = blendMode;
        }

        internal GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode AllocateNode()
        {
            AddinContext g = this.graphics.Peek();
            return g.blendMode;
        }

        /// <summary>
        /// Restores graphics state.
        /// </summary>
        internal void EnableWindow(string layerTitle)
        {
            // Nothing is popped unless the stack is above a QueueHelper threshold, which keeps the
            // root state from being removed.
            if (graphics.Count > QueueHelper.SearchFile(92822))
            {
                AddinContext restore;
                // A null title restores one level. A named title pops until a state with that
                // layerName comes off or the count reaches the loop threshold; if no name matches,
                // the loop simply stops at that count.
                if (layerTitle == null)
                {
                    restore = this.graphics.Pop();
                }
                else
                {
                    restore = this.graphics.Pop();
                    while (restore.layerName != layerTitle && graphics.Count > QueueHelper.SearchFile(92826))
                    {
                        restore = this.graphics.Pop();
                    }
                }
                // Only the state returned by the last Pop is examined. Its firstCategory is
                // released when no state remains below it or the new top does not share it.
                if (restore.clipState.firstCategory != null &&
                    (graphics.Count == QueueHelper.SearchFile(92834) ||
                    restore.clipState.firstCategory != this.graphics.Peek().clipState.firstCategory))
                {
                    (restore.clipState.firstCategory as ActivatorFactory).CopyProcess(QueueHelper.SearchFile(92850));
                    // The released object goes into typefaceCache, where GenerateRegistry looks it
                    // up by width and height.
                    typefaceCache.SearchFile(restore.clipState.firstCategory);
                }
            }
        }

        internal void SearchLine(ToolbarStream paint, LineStyleSnapshot path, bool option, byte[] color)
        {
            // The four resets clear what the previous draw left in the shared helpers before this
            // stroke is set up.
            this.imageRes.RebuildToolbar();
            this.internalState.RebuildToolbar();
            this.activeMethod.RebuildToolbar();
            this.dictionaryObject.DisableOutline();
            // Stroke width follows the average scale of clipRect. A lower bound from QueueHelper
            // replaces any smaller value, including zero, so a degenerate matrix still gives a
            // drawable width.
            double lineWidth = this.clipRect.MeanScale;
            if (lineWidth < QueueHelper.ToggleAssistant(92854))
            {
                lineWidth = QueueHelper.ToggleAssistant(92862);
            }
            this.qualityLevel.ExitProject(lineWidth);
            this.qualityLevel.BatchBuildToolbar(paint, QueueHelper.SearchFile(92870) != 0, this.activeMethod);
            AddinContext g = this.graphics.Peek();
            // The rasterizer is clipped to the top state's clip rectangle, not to the page.
            this.dictionaryObject.SortEmulator(g.clipState.keywordsID.keywordsID, g.clipState.keywordsID.windowAvailable, g.clipState.keywordsID.firstCategory, g.clipState.keywordsID.lastHandler);
            this.dictionaryObject.DeleteEditor(this.qualityLevel, path, this.clipRect, QueueHelper.ToggleAssistant(92874), QueueHelper.SearchFile(92882) != 0, option);
            // Four entries of color are each shifted by a QueueHelper amount and added into one
            // int, so color must be at least as long as the highest index read.
            int imageMaskColor = (color[QueueHelper.SearchFile(92886)] << QueueHelper.SearchFile(92890)) + (color[QueueHelper.SearchFile(92894)] << QueueHelper.SearchFile(92898)) + (color[QueueHelper.SearchFile(92902)] << QueueHelper.SearchFile(92906)) + color[QueueHelper.SearchFile(92910)];
            // A new renderer is obtained for each draw, so engine and colour settings do not carry
            // over between calls.
            FormLoader renderer = this.controller.PublishSolution(this.dpiX);
            this.text.activeWrapper = renderer.LoadOutline(imageMaskColor);
            renderer.uriSet = this.engines[(int)g.blendMode];
            // The mask stream is cropped through diskModified to the clip's position and size.
            // Without a mask, firstPropStore is cleared so an earlier draw's mask is not reused.
            if (g.clipState.windowAvailable != null)
            {
                this.diskModified.DeleteDomain(g.clipState.windowAvailable, g.clipState.keywordsID.keywordsID, g.clipState.keywordsID.windowAvailable, g.clipState.keywordsID.ToggleDialog, g.clipState.keywordsID.ToggleAssistant);
                text.firstPropStore = this.diskModified;
            }
            else
            {
                text.firstPropStore = null;
            }
            this.additionalProps.ExtractControl(this.dictionaryObject, this.text, renderer, QueueHelper.SearchFile(92918) != 0);
        }

        internal void SelectResource(ToolbarStream paint, TextFileInfo path, bool option, byte[] color)
        {
            this.imageRes.RebuildToolbar();
            this.internalState.RebuildToolbar();
            this.activeMethod.RebuildToolbar();
            this.dictionaryObject.DisableOutline();
            // Fills use a fixed line-width setting, and the paint is mapped through clipRect
            // rather than by a scale derived from it.
            this.qualityLevel.ExitProject(QueueHelper.ToggleAssistant(92922));
            this.qualityLevel.PublishReference(paint, this.clipRect, QueueHelper.SearchFile(92930) != 0, this.activeMethod);
            AddinContext g = this.graphics.Peek();
            this.dictionaryObject.SortEmulator(g.clipState.keywordsID.keywordsID, g.clipState.keywordsID.windowAvailable, g.clipState.keywordsID.firstCategory, g.clipState.keywordsID.lastHandler);
            this.dictionaryObject.AllocateNode(this.qualityLevel, QueueHelper.SearchFile(92934));
            this.dictionaryObject.FormatTextFile(path);
            int glyphDataAreaColor = (color[QueueHelper.SearchFile(92942)] << QueueHelper.SearchFile(92946)) + (color[QueueHelper.SearchFile(92950)] << QueueHelper.SearchFile(92954)) + (color[QueueHelper.SearchFile(92958)] << QueueHelper.SearchFile(92962)) + color[QueueHelper.SearchFile(92966)];
            FormLoader renderer = this.controller.PublishSolution(this.dpiX);
            this.text.activeWrapper = renderer.LoadOutline(glyphDataAreaColor);
            // The option applies only to this fill and is reset at the end, because SearchLine
            // never sets urlLength and relies on this reset.
            this.text.urlLength = option;
            renderer.uriSet = this.engines[(int)g.blendMode];
            if (g.clipState.windowAvailable != null)
            {
                this.diskModified.DeleteDomain(g.clipState.windowAvailable, g.clipState.keywordsID.keywordsID, g.clipState.keywordsID.windowAvailable, g.clipState.keywordsID.ToggleDialog, g.clipState.keywordsID.ToggleAssistant);
                text.firstPropStore = this.diskModified;
            }
            else
            {
                text.firstPropStore = null;
            }
            this.additionalProps.ExtractControl(this.dictionaryObject, this.text, renderer, QueueHelper.SearchFile(92970) != 0);
            this.text.urlLength = QueueHelper.SearchFile(92974) != 0;
        }

        /// <summary>
        /// Rasterizes a stroke or fill path into an off-screen clip stream and records it on the
        /// top state with BuildFile. When strokePath is null, fillPath is drawn instead.
        /// </summary>
        internal void GenerateRegistry(ToolbarStream paint, LineStyleSnapshot strokePath, TextFileInfo fillPath, bool clip)
        {
            this.imageRes.RebuildToolbar();
            this.internalState.RebuildToolbar();
            this.activeMethod.RebuildToolbar();
            this.dictionaryObject.DisableOutline();
            this.qualityLevel.ExitProject(QueueHelper.ToggleAssistant(92978));
            // A stroke path is mapped to the device through DeleteEditor's matrix, so its paint
            // gets an identity transform. A fill uses clipRect.
            if (strokePath != null)
            {
                this.qualityLevel.PublishReference(paint, new AffineTransform(), QueueHelper.SearchFile(92986) != 0, this.activeMethod);
            }
            else
            {
                this.qualityLevel.PublishReference(paint, this.clipRect, QueueHelper.SearchFile(92990) != 0, this.activeMethod);
            }

            AddinContext g = this.graphics.Peek();
            // When the current clip has uriSet and clip is requested, the rasterizer gets a fixed
            // rectangle from QueueHelper instead of the current clip.
            if (g.clipState.uriSet & clip)
            {
                this.dictionaryObject.SortEmulator(QueueHelper.ToggleAssistant(92994), QueueHelper.ToggleAssistant(93002), QueueHelper.ToggleAssistant(93010), QueueHelper.ToggleAssistant(93018));
            }
            else
            {
                this.dictionaryObject.SortEmulator(g.clipState.keywordsID.keywordsID, g.clipState.keywordsID.windowAvailable, g.clipState.keywordsID.firstCategory, g.clipState.keywordsID.lastHandler);
            }

            TextFileSite imageStream;
            ReferenceInfo outputRect;
            if (strokePath != null)
            {
                // The mask width defaults to clipRect.A. When A is below the QueueHelper
                // threshold, as when the matrix is turned a quarter turn and A is 0, B is used
                // instead.
                double maskRenderWidth = this.clipRect.A;
                if (maskRenderWidth < QueueHelper.ToggleAssistant(93026))
                {
                    maskRenderWidth = this.clipRect.B;
                }
                this.dictionaryObject.DeleteEditor(this.qualityLevel, strokePath, this.clipRect, maskRenderWidth, QueueHelper.SearchFile(93034) != 0, QueueHelper.SearchFile(93038) != 0);
            }
            else
            {
                this.dictionaryObject.AllocateNode(this.qualityLevel, QueueHelper.SearchFile(93042));
                this.dictionaryObject.FormatTextFile(fillPath);
            }

            imageStream = null;
            // With content from the rasterizer, the output rectangle is its bounds with the far
            // edges widened by QueueHelper amounts. Otherwise it is an empty ReferenceInfo.
            outputRect = this.dictionaryObject.nodeInitialized.ListActivity ? new ReferenceInfo(this.dictionaryObject.nodeInitialized.previousLock, this.dictionaryObject.nodeInitialized.uriSet, this.dictionaryObject.nodeInitialized.urlCollection + QueueHelper.SearchFile(93046), this.dictionaryObject.nodeInitialized.urlLength + QueueHelper.SearchFile(93050)) : new ReferenceInfo();

            // In this case the far edges are pulled in so the new stream never extends past the
            // current clip.
            if ((g.clipState.uriSet & clip ? 1 : 0) == QueueHelper.SearchFile(93054))
            {
                if (outputRect.firstCategory > g.clipState.keywordsID.firstCategory)
                {
                    outputRect.firstCategory = g.clipState.keywordsID.firstCategory;
                }
                if (outputRect.lastHandler > g.clipState.keywordsID.lastHandler)
                {
                    outputRect.lastHandler = g.clipState.keywordsID.lastHandler;
                }
            }

            // A stream is made only when the rectangle has positive extent in both directions.
            // Otherwise imageStream stays null and BuildFile records an empty clip.
            if (outputRect.firstCategory > outputRect.keywordsID && outputRect.lastHandler > outputRect.windowAvailable)
            {
                // A cached stream of the same size is reused. It is then moved to the new position
                // by rewriting its size fields and FormatTextFile rectangle.
                imageStream = this.typefaceCache.ExtractControl(outputRect.ToggleDialog, outputRect.ToggleAssistant);
                if (imageStream == null)
                {
                    // A new stream from the controller gets dpiY, matching how the constructor
                    // prepared the controller itself.
                    imageStream = this.controller.EditMenu(outputRect.keywordsID, outputRect.windowAvailable, outputRect.ToggleDialog, outputRect.ToggleAssistant);
                    (imageStream as ActivatorFactory).SelectResource(this.dpiY);
                }
                else
                {
                    (imageStream as ActivatorFactory).urlLength = outputRect.ToggleDialog;
                    (imageStream as ActivatorFactory).firstPropStore = outputRect.ToggleAssistant;

                    imageStream.FormatTextFile.keywordsID = outputRect.keywordsID;
                    imageStream.FormatTextFile.windowAvailable = outputRect.windowAvailable;
                    imageStream.FormatTextFile.firstCategory = outputRect.firstCategory;
                    imageStream.FormatTextFile.lastHandler = outputRect.lastHandler;
                }
                FormLoader renderer = imageStream.UncheckTextFile() as FormLoader;

                // The mask is applied only when the clip has a stream and either uriSet is off or
                // clip matches the QueueHelper value.
                if (g.clipState.windowAvailable != null && (!g.clipState.uriSet || (clip ? 1 : 0) == QueueHelper.SearchFile(93062)))
                {
                    this.diskModified.DeleteDomain(g.clipState.windowAvailable, g.clipState.keywordsID.keywordsID, g.clipState.keywordsID.windowAvailable, g.clipState.keywordsID.ToggleDialog, g.clipState.keywordsID.ToggleAssistant);
                    text.firstPropStore = this.diskModified;
                }
                else
                {
                    text.firstPropStore = null;
                }
                this.additionalProps.ExtractControl(this.dictionaryObject, this.text, renderer, QueueHelper.SearchFile(93074) != 0);
            }

            // Runs even when no stream was drawn, so the clip state is updated in every case.
            g.clipState.BuildFile(imageStream, outputRect, clip);
        }

        internal void DisconnectBitmap(int x, int y, int width, int height)
        {
            AddinContext rg = this.graphics.Peek();
            // The width and height form become corners, so x=10, y=20, width=30, height=40 gives
            // (10, 20, 40, 60) before intersection with the current clip.
            ReferenceInfo rc = new ReferenceInfo(x, y, x + width, y + height);
            rc = ReferenceInfo.ListActivity(rc, rg.clipState.keywordsID);
            TextFileSite grayscalImageStream = null;
            if (rg.clipState.firstCategory != null)
            {
                // When the clip already holds a stream, only the intersected region of it is kept
                // for the new clip.
                grayscalImageStream = rg.clipState.firstCategory.DisableOutline(rc);
            }
            rg.clipState.BuildFile(grayscalImageStream, rc, QueueHelper.SearchFile(93078) != 0);
        }

        internal void CheckDialog(TextFileSite bitmap)
        {
            AddinContext rg = this.graphics.Peek();
            // Passes the bitmap unchanged to the top state's clip.
            rg.clipState.DeleteDomain(bitmap);
        }

        /// <summary>
        /// Draws an image through the unit-square mapping in clipRect. The optional mask gets its
        /// own matrix.
        /// </summary>
        internal void ExitDevice(ConditionStack image, ConditionStack imageMask, bool option)
        {
            AffineTransform rm = new AffineTransform(this.clipRect);
            // Scaling by a constant over the pixel width (IncreaseForm) and height
            // (SaveComponent), then inverting, turns device positions into source-pixel positions
            // for the sampler.
            rm.Multiply(AffineTransform.SearchLine(QueueHelper.ToggleAssistant(93082) / image.ExitDevice.IncreaseForm, QueueHelper.ToggleAssistant(93090) / image.ExitDevice.SaveComponent));
            rm.Invert();
            image.CheckDialog = new PaneInvoker(rm);
            if (imageMask != null)
            {
                AffineTransform bm = new AffineTransform(this.clipRect);
                bm.Multiply(AffineTransform.SearchLine(QueueHelper.ToggleAssistant(93098) / imageMask.ExitDevice.IncreaseForm, QueueHelper.ToggleAssistant(93106) / imageMask.ExitDevice.SaveComponent));
                bm.Invert();
                imageMask.CheckDialog = new PaneInvoker(bm);
                // The mask is prepared after its matrix is set and before the shared helpers are
                // reset for the image draw.
                imageMask.DisconnectBitmap();
            }
            this.imageRes.RebuildToolbar();
            this.internalState.RebuildToolbar();
            this.activeMethod.RebuildToolbar();
            this.dictionaryObject.DisableOutline();
            this.qualityLevel.ExitProject(QueueHelper.ToggleAssistant(93114));
            // The paint is a ServerService built from two fixed components, and the colour below
            // is also fixed. The image content is supplied later through
            // additionalProps.SearchFile.
            double[] components = new double[QueueHelper.SearchFile(93122)];
            components[QueueHelper.SearchFile(93126)] = QueueHelper.ToggleAssistant(93130);
            components[QueueHelper.SearchFile(93138)] = QueueHelper.ToggleAssistant(93142);
            this.qualityLevel.PublishReference(new ServerService(components), this.clipRect, QueueHelper.SearchFile(93150) != 0, this.activeMethod);
            AddinContext g = this.graphics.Peek();
            this.dictionaryObject.SortEmulator(g.clipState.keywordsID.keywordsID, g.clipState.keywordsID.windowAvailable, g.clipState.keywordsID.firstCategory, g.clipState.keywordsID.lastHandler);
            // No path is given to the rasterizer after AllocateNode, unlike the fill in
            // SelectResource.
            this.dictionaryObject.AllocateNode(this.qualityLevel, QueueHelper.SearchFile(93154));
            FormLoader renderer = this.controller.PublishSolution(this.dpiX);
            this.text.activeWrapper = renderer.LoadOutline(QueueHelper.SearchFile(93158));
            renderer.uriSet = this.engines[(int)g.blendMode];
            if (g.clipState.windowAvailable != null)
            {
                this.diskModified.DeleteDomain(g.clipState.windowAvailable, g.clipState.keywordsID.keywordsID, g.clipState.keywordsID.windowAvailable, g.clipState.keywordsID.ToggleDialog, g.clipState.keywordsID.ToggleAssistant);
                text.firstPropStore = this.diskModified;
            }
            else
            {
                text.firstPropStore = null;
            }

            // Replace the image colors with their average color
            if (this.controller.SaveConfig == QueueHelper.SearchFile(93162) && this.controller.AttachToolbox == QueueHelper.SearchFile(93166) && image is Drive)
            {
                DriveLayout imageInfo = image.ExitDevice;
                // Changes the image's byte array in place, so later draws of the same DriveLayout
                // see the averaged pixels.
                byte[] imgBits = (imageInfo.GenerateRegistry as ToolboxDesigner).GenerateView[QueueHelper.SearchFile(93174)];
                int avgColorR = QueueHelper.SearchFile(93178);
                int avgColorG = QueueHelper.SearchFile(93182);
                int avgColorB = QueueHelper.SearchFile(93186);
                for (int i = QueueHelper.SearchFile(93190); i < imgBits.Length; i += QueueHelper.SearchFile(93202))
                {
                    avgColorR += imgBits[i];
                    avgColorG += imgBits[i + QueueHelper.SearchFile(93194)];
                    avgColorB += imgBits[i + QueueHelper.SearchFile(93198)];
                }
                // Each channel total is divided by the array length over a QueueHelper divisor.
                // For example, red bytes 10, 20 and 30 total 60, and when that divisor yields
                // three pixels, every red byte becomes 20.
                avgColorR /= imgBits.Length / QueueHelper.SearchFile(93206);
                avgColorG /= imgBits.Length / QueueHelper.SearchFile(93210);
                avgColorB /= imgBits.Length / QueueHelper.SearchFile(93214);
                for (int i = QueueHelper.SearchFile(93218); i < imgBits.Length; i += QueueHelper.SearchFile(93230))
                {
                    imgBits[i] = (byte)avgColorR;
                    imgBits[i + QueueHelper.SearchFile(93222)] = (byte)avgColorG;
                    imgBits[i + QueueHelper.SearchFile(93226)] = (byte)avgColorB;
                }
            }
            // As in SelectResource, the option is set only for this draw and then reset.
            this.text.urlLength = option;
            this.additionalProps.SearchFile(this.dictionaryObject, this.text, renderer, image);
            this.text.urlLength = QueueHelper.SearchFile(93234) != 0;
        }

        /// <summary>
        /// Maps three fixed points through clipRect and measures the two edges between them. For
        /// example, if the first two map to (0,0) and (3,4), the width is 5 plus the QueueHelper
        /// offset, truncated to int.
        /// </summary>
        void DeleteEditor(out int imageWidth, out int imageHeight)
        {
            double cx, cy;
            this.clipRect.TransformPoint(QueueHelper.ToggleAssistant(93238), QueueHelper.ToggleAssistant(93246), out cx, out cy);

            double tr_x, tr_y;
            this.clipRect.TransformPoint(QueueHelper.ToggleAssistant(93254), QueueHelper.ToggleAssistant(93262), out tr_x, out tr_y);

            double br_x, br_y;
            this.clipRect.TransformPoint(QueueHelper.ToggleAssistant(93270), QueueHelper.ToggleAssistant(93278), out br_x, out br_y);
            imageWidth = (int)(Math.Sqrt((tr_x - cx) * (tr_x - cx) + (tr_y - cy) * (tr_y - cy)) + QueueHelper.ToggleAssistant(93286));
            imageHeight = (int)(Math.Sqrt((br_x - tr_x) * (br_x - tr_x) + (br_y - tr_y) * (br_y - tr_y)) + QueueHelper.ToggleAssistant(93294));
        }

        internal void CopyProcess(DriveLayout imageInfo, double smoothness, bool option, BuilderSite interpolationMode)
        {
            int imageWidth, imageHeight;
            DeleteEditor(out imageWidth, out imageHeight);

            ConditionStack transformedImage = null;
            DatabaseSettings type;
            // The sampling mode depends on whether the drawn size exceeds the source pixel size in
            // either direction, choosing one mode for enlarging and another otherwise.
            if (imageWidth > imageInfo.IncreaseForm || imageHeight > imageInfo.SaveComponent)
            {
                type = interpolationMode.IncreaseXmlFile;
            }
            else
            {
                type = interpolationMode.ToggleBitmap;
            }
            switch (type)
            {
                case DatabaseSettings.keywordsID:
                    // smoothness is scaled and offset, then cast to byte. Outside a checked
                    // context, values past 255 wrap rather than clamp.
                    transformedImage = new MemoryToken(imageInfo, null, (byte)(smoothness * QueueHelper.ToggleAssistant(93314) + QueueHelper.ToggleAssistant(93322)));
                    break;
                case DatabaseSettings.windowAvailable:
                    transformedImage = new Drive(imageInfo, null, (byte)(smoothness * QueueHelper.ToggleAssistant(93330) + QueueHelper.ToggleAssistant(93338)));
                    break;
                case DatabaseSettings.firstCategory:
                    ProcessEventArgs args = new ProcessEventArgs();
                    args.AttachView(new DriveOptions(), QueueHelper.SearchFile(93346) != 0);
                    transformedImage = new OutlineDictionary(imageInfo, null, args, (byte)(smoothness * QueueHelper.ToggleAssistant(93350) + QueueHelper.ToggleAssistant(93358)));
                    break;
            }
            // The chosen sampler becomes the image drawn by ExitDevice, with no mask.
            ExitDevice(transformedImage, null, option);
        }

        /// <summary>
        /// Follows the same structure as CopyProcess, but uses the ListActivity/OpenNetwork modes
        /// and a different set of samplers.
        /// </summary>
        internal void UncheckDevice(DriveLayout imageInfo, double smoothness, bool option, BuilderSite interpolationMode)
        {
            int imageWidth, imageHeight;
            DeleteEditor(out imageWidth, out imageHeight);

            ConditionStack transformedImage = null;
            DatabaseSettings type;
            if (imageWidth > imageInfo.IncreaseForm || imageHeight > imageInfo.SaveComponent)
            {
                type = interpolationMode.ListActivity;
            }
            else
            {
                type = interpolationMode.OpenNetwork;
            }
            switch (type)
            {
                case DatabaseSettings.keywordsID:
                    transformedImage = new TemplateProvider(imageInfo, null, (byte)(smoothness * QueueHelper.ToggleAssistant(93559) + QueueHelper.ToggleAssistant(93567)));
                    break;
                case DatabaseSettings.windowAvailable:
                    transformedImage = new SolutionSet(imageInfo, null, (byte)(smoothness * QueueHelper.ToggleAssistant(93575) + QueueHelper.ToggleAssistant(93583)));
                    break;
                case DatabaseSettings.firstCategory:
                    ProcessEventArgs args = new ProcessEventArgs();
                    args.AttachView(new DriveOptions(), QueueHelper.SearchFile(93591) != 0);
                    transformedImage = new ProjectStream(imageInfo, null, args, (byte)(smoothness * QueueHelper.ToggleAssistant(93595) + QueueHelper.ToggleAssistant(93603)));
                    break;
            }
            ExitDevice(transformedImage, null, option);
        }

        /// <summary>
        /// Image data already expanded to four bytes a pixel (StubToken samples it by the nearest
        /// pixel). Which sampler each mode takes and the smoothness byte's scale are only in the
        /// hidden tables, which are absent.
        /// </summary>
        internal void DisableAddin(DriveLayout imageInfo, double smoothness, bool option, BuilderSite interpolationMode)
        {
            throw new NotSupportedException("DiskQueue.DisableAddin: the four-byte sampler's numbers are only in the hidden tables.");
        }

        /// <summary>
        /// Same choice as UncheckDevice, with maskBits passed to each sampler.
        /// </summary>
        internal void ToggleMenu(DriveLayout imageInfo, byte[] maskBits, double smoothness, bool option, BuilderSite interpolationMode)
        {
            int imageWidth, imageHeight;
            DeleteEditor(out imageWidth, out imageHeight);

            ConditionStack transformedImage = null;
            DatabaseSettings type;
            if (imageWidth > imageInfo.IncreaseForm || imageHeight > imageInfo.SaveComponent)
            {
                type = interpolationMode.ListActivity;
            }
            else
            {
                type = interpolationMode.OpenNetwork;
            }
            switch (type)
            {
                case DatabaseSettings.keywordsID:
                    transformedImage = new BitmapSettings(imageInfo, null, maskBits, (byte)(smoothness * QueueHelper.ToggleAssistant(93623) + QueueHelper.ToggleAssistant(93631)));
                    break;
                case DatabaseSettings.windowAvailable:
                    transformedImage = new ConnectionSerializer(imageInfo, null, maskBits, (byte)(smoothness * QueueHelper.ToggleAssistant(93639) + QueueHelper.ToggleAssistant(93647)));
                    break;
                case DatabaseSettings.firstCategory:
                    ProcessEventArgs args = new ProcessEventArgs();
                    args.AttachView(new DriveOptions(), QueueHelper.SearchFile(93655) != 0);
                    transformedImage = new PageQueue(imageInfo, null, args, maskBits, (byte)(smoothness * QueueHelper.ToggleAssistant(93659) + QueueHelper.ToggleAssistant(93667)));
                    break;
            }
            ExitDevice(transformedImage, null, option);
        }

        /// <summary>
        /// Masked variant that uses the ExitProject/AttachView modes. It shares the first two
        /// samplers with ToggleMenu.
        /// </summary>
        internal void LoadConnection(DriveLayout imageInfo, byte[] maskBits, double smoothness, bool option, BuilderSite interpolationMode)
        {
            int imageWidth, imageHeight;
            DeleteEditor(out imageWidth, out imageHeight);

            ConditionStack transformedImage = null;
            DatabaseSettings type;
            if (imageWidth > imageInfo.IncreaseForm || imageHeight > imageInfo.SaveComponent)
            {
                type = interpolationMode.ExitProject;
            }
            else
            {
                type = interpolationMode.AttachView;
            }
            switch (type)
            {
                case DatabaseSettings.keywordsID:
                    transformedImage = new BitmapSettings(imageInfo, null, maskBits, (byte)(smoothness * QueueHelper.ToggleAssistant(93687) + QueueHelper.ToggleAssistant(93695)));
                    break;
                case DatabaseSettings.windowAvailable:
                    transformedImage = new ConnectionSerializer(imageInfo, null, maskBits, (byte)(smoothness * QueueHelper.ToggleAssistant(93703) + QueueHelper.ToggleAssistant(93711)));
                    break;
                case DatabaseSettings.firstCategory:
                    ProcessEventArgs args = new ProcessEventArgs();
                    args.AttachView(new DriveOptions(), QueueHelper.SearchFile(93719) != 0);
                    transformedImage = new ProjectAttribute(imageInfo, null, args, maskBits, (byte)(smoothness * QueueHelper.ToggleAssistant(93723) + QueueHelper.ToggleAssistant(93731)));
                    break;
            }
            ExitDevice(transformedImage, null, option);
        }

        /// <summary>
        /// Paints a tiling pattern with alpha over the current clip, which the recorded path was
        /// made just before (ClientEditor.UncheckTextFile/AllocateNode, as for a shading): the clip
        /// rectangle is filled, like the unit rectangle in ExitDevice, from the pattern's cell.
        /// </summary>
        internal void GenerateView(GroupStack pattern, double alpha)
        {
            this.imageRes.RebuildToolbar();
            this.internalState.RebuildToolbar();
            this.activeMethod.RebuildToolbar();
            this.dictionaryObject.DisableOutline();
            this.qualityLevel.ExitProject(QueueHelper.ToggleAssistant(93114));
            AddinContext g = this.graphics.Peek();
            // The clip rectangle is used both as the paint's four components and as the rasterizer
            // bounds. Because it is already in device space, the paint gets an identity transform.
            ReferenceInfo clip = g.clipState.keywordsID;
            this.qualityLevel.PublishReference(new ServerService(new double[] { clip.keywordsID, clip.windowAvailable, clip.firstCategory, clip.lastHandler }), new AffineTransform(), QueueHelper.SearchFile(93150) != 0, this.activeMethod);
            this.dictionaryObject.SortEmulator(clip.keywordsID, clip.windowAvailable, clip.firstCategory, clip.lastHandler);
            this.dictionaryObject.AllocateNode(this.qualityLevel, QueueHelper.SearchFile(93154));
            FormLoader renderer = this.controller.PublishSolution(this.dpiX);
            this.text.activeWrapper = renderer.LoadOutline(QueueHelper.SearchFile(93158));
            renderer.uriSet = this.engines[(int)g.blendMode];
            if (g.clipState.windowAvailable != null)
            {
                this.diskModified.DeleteDomain(g.clipState.windowAvailable, clip.keywordsID, clip.windowAvailable, clip.ToggleDialog, clip.ToggleAssistant);
                text.firstPropStore = this.diskModified;
            }
            else
            {
                text.firstPropStore = null;
            }
            // The pattern source receives clipBox, not clipRect.
            this.additionalProps.SearchFile(this.dictionaryObject, this.text, renderer, new PatternCellSource(pattern, this.clipBox, alpha));
        }

        internal void OpenStream(ActivatorFactory page, int tx, int ty)
        {
            // The page's managerCache keywordsID and windowAvailable, then its urlLength and
            // firstPropStore, fill the next four parameters, followed by tx and ty, no image and a
            // fixed angle.
            this.OpenStream(page, page.managerCache.keywordsID, page.managerCache.windowAvailable, page.urlLength, page.firstPropStore, tx, ty, null, QueueHelper.SearchFile(93739));
        }

        internal void OpenStream(ActivatorFactory page, int rotation, int renderingOptions, int srcFile, int desFile, int rows, int cols, TextFileSite image, int angle)
        {
            // Only the blend engine is set on the renderer. Clip and mask helpers are not
            // involved, unlike the path and image draws.
            FormLoader renderer = this.controller.PublishSolution(this.dpiX);

            AddinContext rg = this.graphics.Peek();
            renderer.uriSet = this.engines[(int)rg.blendMode];

            renderer.DeployEditor(page, rotation, renderingOptions, srcFile, desFile, rows, cols, image, angle);
        }
    }
}
