/*
 * Acts as a drawing device that forwards page content to a current drawing context (managerID),
 * which paints into a current target surface (propStoreCount) under a current transform
 * (outputHandle). FormatConfig must run first, because it creates the context, the transforms and
 * the colour buffer that every handler reads. Each handler takes a BookmarkContext and reads its
 * payload (idInstance), its transform (currentCategory) and a numeric rootName. It then chooses a
 * path, clip, image or fill call on managerID. Group handlers come in pairs that save and restore
 * state on two parallel stacks: RegisterSymbol with DisconnectBitmap, ToggleCommand with
 * UnregisterForm, and PrintNode with OpenPartition. Each pair must stay balanced.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Most fields are null until FormatConfig runs. The group handlers replace managerID,
    /// propStoreCount and outputHandle while a group is open, and restore them when it closes.
    /// </summary>
    class DeviceFactory : BitmapList
    {
        /// <summary>
        /// Given to the constructor and copied by EnableCommand. Its OpenPartition value is the
        /// last argument of every image call made in InsertGroup and IncreaseStub.
        /// </summary>
        private DirectoryContext wrapperSet;
        /// <summary>
        /// Sized in the constructor. The same array is passed to every EditorInfo this class
        /// creates, so all contexts built here share it.
        /// </summary>
        private int[] colorInitialized;
        /// <summary>
        /// Index set through NavigateOptions(Int32). It selects the slot in an outline's
        /// AttachControl and DisposeControl tables, and it is passed as the last argument of the
        /// colour and resampling calls.
        /// </summary>
        private int childCaption;
        /// <summary>
        /// Taken from the constructor's first argument, handed to every new EditorInfo, and copied
        /// into the instance that EnableCommand returns.
        /// </summary>
        private int idInstance;
        private int currentCategory;
        private double containerHandle;
        private double outputInitialized;
        /// <summary>
        /// Stored by FormatConfig. RegisterSymbol compares group bounds against multiples of its
        /// AllocateMenu and GenerateLine, and passes it to queue.OrderClient when choosing
        /// alternate bounds.
        /// </summary>
        private DiskQueue rootName;
        /// <summary>
        /// The context that nearly every handler forwards to. Group handlers replace it and later
        /// restore it from syncObjectEnabled, so whichever group is innermost receives the drawing.
        /// </summary>
        private EditorInfo managerID;
        /// <summary>
        /// The surface being painted. Group handlers swap in a new surface for the group and take
        /// the previous one back from activeCancel when the group ends.
        /// </summary>
        private PartitionSettings propStoreCount;
        /// <summary>
        /// Pushed and popped in step with activeCancel by the group handlers. An unmatched end
        /// handler pops an empty stack, and Stack&lt;T&gt;.Pop then throws
        /// InvalidOperationException.
        /// </summary>
        private Stack<EditorInfo> syncObjectEnabled;
        private Stack<PartitionSettings> activeCancel;
        /// <summary>
        /// Current transform into the surface. Handlers build new layouts from it before changing
        /// offsets. After a group ends it is reset to the FormatConfig value of the restored
        /// context.
        /// </summary>
        private TextFileLayout outputHandle;
        /// <summary>
        /// Built once in FormatConfig from the scaled outputHandle. Every new EditorInfo receives
        /// it through EditDockingPane, so all group contexts share the same secondary transform.
        /// </summary>
        private TextFileLayout captionToken;
        /// <summary>
        /// Colour buffer allocated in FormatConfig. CheckMenuItem, ListDatabase and IncreaseStub
        /// each refill it from a colour source and then overwrite one entry. Its contents are
        /// therefore those of the most recent such call.
        /// </summary>
        private Byte[] messageMap;
        /// <summary>
        /// Copied from FormatConfig's last argument. When false, ListDatabase skips the rectangle
        /// test and passes the starting value of isRectangle straight through.
        /// </summary>
        private Boolean valuesCount;
        private Dictionary<string, string> queryHeader;
        /// <summary>
        /// Only the dictionary, the stacks, the shared array and the two constructor values are set
        /// here. FormatConfig must follow before any drawing handler runs, or managerID and
        /// outputHandle are null.
        /// </summary>
        internal DeviceFactory(Int32 wrapperSet, DirectoryContext colorInitialized)
        {
            queryHeader = new Dictionary<string, string>();
            // Seeds the dictionary exposed by LoadDrive with a single entry. Both key and value
            // come from DeploymentProvider.FindCondition.
            queryHeader[DeploymentProvider.FindCondition(343821)] = DeploymentProvider.FindCondition(26676);
            syncObjectEnabled = new Stack<EditorInfo>();
            activeCancel = new Stack<PartitionSettings>();
            this.colorInitialized = new Int32[FileStream.ProcessOutline(95554)];
            idInstance = wrapperSet;
            this.wrapperSet = colorInitialized;
        }

        /// <summary>
        /// Returns the dictionary instance held by this object, so changes made by a caller are
        /// seen by later readers.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Dictionary<String, String> LoadDrive
        {
            get
            {
                return queryHeader;
            }
        }

        /// <summary>
        /// Builds a page layout from four edge values and an integer category. The category is
        /// reduced to one of four branches, and each branch translates by the negation of a
        /// different pair of edges and applies a signed unit scale. A category that matches none of
        /// the tested values leaves branch at -1, so an empty TextFileLayout is returned unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TextFileLayout OrderClient(Double wrapperSet, Double colorInitialized, Double childCaption, Double idInstance, Int32 currentCategory)
        {
            Double unitX = FileStream.AllocateMenu(93874);
            Double unitY = FileStream.AllocateMenu(93882);

            TextFileLayout layout = new TextFileLayout();
            Int32 branch = -1;
            // Two ranges are tested in turn. Branches 1, 2 and 3 can each be reached from two
            // different category values, one in each range.
            if (currentCategory <= FileStream.ProcessOutline(93890))
            {
                if (currentCategory == FileStream.ProcessOutline(93894)) { branch = 1; }
                else if (currentCategory == FileStream.ProcessOutline(93898)) { branch = 2; }
                else if (currentCategory == FileStream.ProcessOutline(93902)) { branch = 3; }
            }
            else if (currentCategory <= FileStream.ProcessOutline(93906))
            {
                // The literal 0 is the only value that selects branch 0.
                if (currentCategory == 0) { branch = 0; }
                else if (currentCategory == FileStream.ProcessOutline(93910)) { branch = 1; }
            }
            else if (currentCategory == FileStream.ProcessOutline(93914)) { branch = 2; }
            else if (currentCategory == FileStream.ProcessOutline(93918)) { branch = 3; }

            // Each case uses a different pair of edges as its origin. Case 0 uses (wrapperSet,
            // idInstance), case 1 uses (wrapperSet, colorInitialized), case 2 uses (childCaption,
            // colorInitialized) and case 3 uses (childCaption, idInstance). The signs passed for
            // unitX and unitY also differ by case.
            switch (branch)
            {
                case 0:
                    {
                        layout.UpdateAction(-wrapperSet, -idInstance);
                        layout.OrderClient(TextFileLayout.ReplaceWindow(unitX, -unitY), FileStream.ProcessOutline(93922) != 0);
                        break;
                    }
                case 1:
                    {
                        layout.FormatConfig(FileStream.AllocateMenu(93926));
                        layout.GenerateDialog(unitX, -unitY);
                        layout.UpdateAction(-wrapperSet, -colorInitialized);
                        break;
                    }
                case 2:
                    {
                        layout.GenerateDialog(-unitX, unitY);
                        layout.UpdateAction(-childCaption, -colorInitialized);
                        break;
                    }
                case 3:
                    {
                        layout.FormatConfig(FileStream.AllocateMenu(93934));
                        layout.GenerateDialog(unitX, -unitY);
                        layout.UpdateAction(-childCaption, -idInstance);
                        break;
                    }
            }
            return layout;
        }

        /// <summary>
        /// Allocates one Int32 per pixel, childCaption × idInstance, then delegates. For example,
        /// 100 × 50 gives a 5000-entry buffer. A negative product throws OverflowException at
        /// allocation.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PartitionSettings UpdateAction(Int32 wrapperSet, Int32 colorInitialized, Int32 childCaption, Int32 idInstance)
        {
            Int32[] pixels = new Int32[childCaption * idInstance];
            return this.UpdateAction(pixels, wrapperSet, colorInitialized, childCaption, idInstance);
        }

        /// <summary>
        /// Builds a PluginManager from the last two arguments, which hold the same width and height
        /// positions as the overload above.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PartitionSettings UpdateAction(Int32[] wrapperSet, Int32 colorInitialized, Int32 childCaption, Int32 idInstance, Int32 currentCategory)
        {
            PartitionSettings settings = new PluginManager(idInstance, currentCategory);

            return settings;
        }

        /// <summary>
        /// Sets up a page before drawing starts. It stores the target surface, creates the root
        /// context and clips it either to the idInstance rectangle or to the rectangle held on the
        /// target. It builds outputHandle from the supplied layout, scales it by
        /// (outputInitialized, rootName), and derives captionToken from the scaled result. Finally
        /// it stores the remaining values and allocates messageMap.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FormatConfig(PartitionSettings wrapperSet, TextFileLayout colorInitialized, ComponentFactory childCaption, ComponentFactory idInstance, DiskQueue currentCategory, Int32 containerHandle, Double outputInitialized, Double rootName, Boolean managerID)
        {
            propStoreCount = wrapperSet;
            this.managerID = new EditorInfo(wrapperSet, this.childCaption, this.idInstance, this.colorInitialized);
            // A null rectangle makes the clip fall back to the rectangle stored in the target
            // surface's syncObjectEnabled.
            if (idInstance != null)
            {
                this.managerID.RegisterSymbol(idInstance.wrapperSet, idInstance.colorInitialized, idInstance.AllocateStub, idInstance.AllocateMenu);
            }
            else
            {
                this.managerID.RegisterSymbol(wrapperSet.syncObjectEnabled.wrapperSet, wrapperSet.syncObjectEnabled.colorInitialized, wrapperSet.syncObjectEnabled.AllocateStub, wrapperSet.syncObjectEnabled.AllocateMenu);
            }
            outputHandle = new TextFileLayout(colorInitialized);
            outputHandle.OrderClient(TextFileLayout.ReplaceWindow(outputInitialized, rootName), FileStream.ProcessOutline(93942) != 0);
            // Built after the scale is applied, so captionToken carries the scaled transform too.
            captionToken = new TextFileLayout(outputHandle);
            this.managerID.NavigateOptions(outputHandle);
            this.managerID.EditDockingPane(captionToken);
            valuesCount = managerID;
            this.currentCategory = containerHandle;
            this.rootName = currentCategory;
            this.containerHandle = outputInitialized;
            this.outputInitialized = rootName;
            messageMap = new Byte[FileStream.ProcessOutline(93946)];
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void GenerateDialog()
        {

        }

        /// <summary>
        /// Forwards to the current surface. Before FormatConfig, propStoreCount is null and this
        /// call throws NullReferenceException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SaveClient()
        {
            propStoreCount.ReplaceWindow();
        }

        /// <summary>
        /// The returned device shares idInstance and the DirectoryContext but has none of the page
        /// state. It needs its own FormatConfig call before drawing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public BitmapList EnableCommand()
        {
            return new DeviceFactory(idInstance, wrapperSet);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void NavigateOptions(Int32 wrapperSet)
        {
            childCaption = wrapperSet;
        }

        /// <summary>
        /// The `as String` cast yields null when the payload is not a string, and that null is
        /// passed on to CheckMenuItem.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void EditDockingPane(BookmarkContext wrapperSet)
        {
            managerID.CheckMenuItem(wrapperSet.idInstance as String);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearPage(BookmarkContext wrapperSet)
        {
            managerID.AttachWindow(wrapperSet.idInstance as String);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SortToolbar(BookmarkContext wrapperSet)
        {
            managerID.QuoteServer(wrapperSet.syncObjectEnabled);
        }

        /// <summary>
        /// Fills messageMap from the context's colour source, then overwrites one entry with
        /// rootName scaled and cast to Byte, where a fractional result is truncated. It then sets
        /// the context transform and fills the path. The last flag comes from a bit test on the
        /// integer value of the context's outputHandle.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CheckMenuItem(BookmarkContext wrapperSet)
        {
            wrapperSet.containerHandle.SaveClient(wrapperSet.outputInitialized, FileStream.ProcessOutline(93950), messageMap, FileStream.ProcessOutline(93954), childCaption);
            // This must follow SaveClient, which rewrites the whole buffer and would otherwise
            // overwrite this entry.
            messageMap[FileStream.ProcessOutline(93958)] = (Byte)(wrapperSet.rootName * FileStream.AllocateMenu(93962));

            managerID.EnableCommand(wrapperSet.currentCategory);
            managerID.ReplaceWindow(wrapperSet.idInstance as DialogInvoker, wrapperSet.propStoreCount, ((Int32)wrapperSet.outputHandle & FileStream.ProcessOutline(93970)) == FileStream.ProcessOutline(93974), messageMap);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void QuoteServer(BookmarkContext wrapperSet)
        {
            managerID.EnableCommand(wrapperSet.currentCategory);
            // Applies the context transform first, then forwards the path, the stroke data and a
            // fixed mode to managerID.IncreaseStub.
            managerID.IncreaseStub(wrapperSet.idInstance as DialogInvoker, wrapperSet.propStoreCount, (ProjectEditor)FileStream.ProcessOutline(93978), FileStream.ProcessOutline(93982) != 0);
        }

        /// <summary>
        /// Stroke-style counterpart of CheckMenuItem. It prepares messageMap the same way,
        /// optionally detects whether the path is an axis-aligned rectangle after transformation,
        /// and passes that result to InsertGroup along with the colour buffer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ListDatabase(BookmarkContext wrapperSet)
        {
            wrapperSet.containerHandle.SaveClient(wrapperSet.outputInitialized, FileStream.ProcessOutline(93986), messageMap, FileStream.ProcessOutline(93990), childCaption);
            messageMap[FileStream.ProcessOutline(93994)] = (Byte)(wrapperSet.rootName * FileStream.AllocateMenu(93998));

            Boolean isRectangle = FileStream.ProcessOutline(94006) != 0;
            if (valuesCount)
            {
                Double left = FileStream.AllocateMenu(94010), top = FileStream.AllocateMenu(94018), right = FileStream.AllocateMenu(94026), bottom = FileStream.AllocateMenu(94034);
                // The out call overwrites these starting values. isRectangle then reflects only
                // whether the path's points form a rectangle in user space.
                isRectangle = BatchBuild(wrapperSet.idInstance as DialogInvoker, out left, out top, out right, out bottom);
                if (isRectangle)
                {
                    TextFileLayout transform = new TextFileLayout(outputHandle);
                    transform.OrderClient(wrapperSet.currentCategory);
                    // Maps the corners in order: (left,top) gives 1, (left,bottom) gives 2,
                    // (right,bottom) gives 3 and (right,top) gives 4. The next test uses the edges
                    // 1–2 and 2–3.
                    Double x1, y1; transform.NavigateOptions(left, top, out x1, out y1);
                    Double x2, y2; transform.NavigateOptions(left, bottom, out x2, out y2);
                    Double x3, y3; transform.NavigateOptions(right, bottom, out x3, out y3);
                    Double x4, y4; transform.NavigateOptions(right, top, out x4, out y4);
                    // Uses exact equality with no tolerance. If y1 == y2 and x2 == x3, the left
                    // edge became horizontal and the bottom edge vertical, and a constant decides.
                    // Otherwise, if x1 != x2 a constant also decides. Only when x1 == x2 must y2
                    // == y3 hold.
                    isRectangle = (y1 == y2 && x2 == x3) ? FileStream.ProcessOutline(94046) != 0 : ((x1 != x2) ? FileStream.ProcessOutline(94042) != 0 : y2 == y3);
                }
            }
            managerID.EnableCommand(wrapperSet.currentCategory);
            // The mode passed to InsertGroup is picked from a bit test on the integer value of the
            // context's outputHandle.
            managerID.InsertGroup(wrapperSet.idInstance as DialogInvoker, ((Int32)wrapperSet.outputHandle & FileStream.ProcessOutline(94050)) != FileStream.ProcessOutline(94054) ? (ProjectEditor)FileStream.ProcessOutline(94058) : (ProjectEditor)FileStream.ProcessOutline(94062), isRectangle,
                messageMap);
        }

        /// <summary>
        /// Sets a clip from a path. If the path is a rectangle that stays axis-aligned after
        /// transformation, the clip is a plain integer rectangle. Otherwise the transformed path
        /// itself is used.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AttachWindow(BookmarkContext wrapperSet)
        {

            // mode keeps only the masked bits of the context's outputHandle. It decides whether a
            // rectangle test is attempted, and later the final flag of IncreaseStub.
            Byte mode = (Byte)((Int32)wrapperSet.outputHandle & FileStream.ProcessOutline(94066));
            Double left = FileStream.AllocateMenu(94070), top = FileStream.AllocateMenu(94078), right = FileStream.AllocateMenu(94086), bottom = FileStream.AllocateMenu(94094);
            Boolean isRectangle = FileStream.ProcessOutline(94102) != 0;
            // For any other mode, isRectangle keeps its starting value and the four edges keep
            // their starting values from FileStream.AllocateMenu.
            if (mode == FileStream.ProcessOutline(94106))
            {
                isRectangle = BatchBuild(wrapperSet.idInstance as DialogInvoker, out left, out top, out right, out bottom);
            }
            if (isRectangle)
            {
                TextFileLayout transform = new TextFileLayout(outputHandle);
                transform.OrderClient(wrapperSet.currentCategory);

                Double x1, y1; transform.NavigateOptions(left, top, out x1, out y1);
                Double x2, y2; transform.NavigateOptions(left, bottom, out x2, out y2);
                Double x3, y3; transform.NavigateOptions(right, bottom, out x3, out y3);
                Double x4, y4; transform.NavigateOptions(right, top, out x4, out y4);

                // Unlike ListDatabase, this test uses a tolerance. When the left edge maps to a
                // near-vertical line (|x1 - x2| below the threshold), a constant decides.
                // Otherwise the edge must be near-horizontal, meaning the transform swapped the
                // axes.
                isRectangle = Math.Abs(x1 - x2) < FileStream.AllocateMenu(94110) ? FileStream.ProcessOutline(94126) != 0 : Math.Abs(y1 - y2) < FileStream.AllocateMenu(94118);
                if (isRectangle)
                {
                    // Taking min and max over all four corners makes the result independent of
                    // flips. For example, a y-flip that sends top to 700 and bottom to 500 still
                    // gives top = 500.
                    left = Math.Min(Math.Min(x1, x2), Math.Min(x3, x4));
                    top = Math.Min(Math.Min(y1, y2), Math.Min(y3, y4));
                    right = Math.Max(Math.Max(x1, x2), Math.Max(x3, x4));
                    bottom = Math.Max(Math.Max(y1, y2), Math.Max(y3, y4));
                }
            }
            if (isRectangle)
            {

                // The (Int32) cast truncates toward zero, so the fractional part of the span plus
                // the added offset is dropped. A width equal to the tested value is replaced
                // before use.
                Int32 width = (Int32)(right - left + FileStream.AllocateMenu(94130));
                if (width == FileStream.ProcessOutline(94138)) { width = FileStream.ProcessOutline(94142); }

                Int32 height = (Int32)(bottom - top + FileStream.AllocateMenu(94146));
                if (height == FileStream.ProcessOutline(94154)) { height = FileStream.ProcessOutline(94158); }

                // The origin is also offset and truncated, so the clip is a whole-pixel rectangle
                // of width by height.
                managerID.RegisterSymbol((Int32)(left + FileStream.AllocateMenu(94162)), (Int32)(top + FileStream.AllocateMenu(94170)), width, height);
            }
            else
            {
                managerID.EnableCommand(wrapperSet.currentCategory);
                // The second argument is null here, whereas QuoteServer passes stroke data. The
                // mode depends on the outputHandle bits, and the last flag compares mode with a
                // value from FileStream.ProcessOutline.
                managerID.IncreaseStub(wrapperSet.idInstance as DialogInvoker, null,
                    ((Int32)wrapperSet.outputHandle & FileStream.ProcessOutline(94178)) == FileStream.ProcessOutline(94182) ? (ProjectEditor)FileStream.ProcessOutline(94190) : (ProjectEditor)FileStream.ProcessOutline(94186), mode > (UInt32)FileStream.ProcessOutline(94194));
            }
        }

        /// <summary>
        /// Draws an image. It maps the image through its transform, limits it to the current clip
        /// and optional crop, and allocates a target surface for the visible area. It then
        /// resamples into that surface with the image's interpolation setting and composites the
        /// result onto the current surface at the clip origin.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReplaceWindow(BookmarkContext wrapperSet)
        {

            ViewOptions image = wrapperSet.idInstance as ViewOptions;
            // An image without a LoadDrive source has nothing to draw, so the call returns before
            // touching the context.
            if (image.LoadDrive == null) { return; }

            TextFileLayout imageTransform = new TextFileLayout(outputHandle);
            imageTransform.OrderClient(image.UpdateAction);

            Int32 clipX = FileStream.ProcessOutline(94198), clipY = FileStream.ProcessOutline(94202), clipWidth = FileStream.ProcessOutline(94206), clipHeight = FileStream.ProcessOutline(94210);
            // The context writes its clip rectangle back through the ref arguments as x, y, width
            // and height.
            managerID.ClearPage(ref clipX, ref clipY, ref clipWidth, ref clipHeight);
            // Returns early when the clip is empty. A zero width is decided by a constant;
            // otherwise the height is compared with a value from FileStream.ProcessOutline.
            if (clipWidth == 0 ? FileStream.ProcessOutline(94218) != 0 : clipHeight == FileStream.ProcessOutline(94214)) { return; }

            // Converts the width and height into right and bottom edges. For example, x=10, y=20,
            // width=100, height=50 gives (10, 20, 110, 70).
            ComponentFactory clipBounds = new ComponentFactory(clipX, clipY, clipX + clipWidth, clipY + clipHeight);

            Byte[] maskColor = null;
            // The mask colour is read only when the image's FormatConfig flag is set. Otherwise
            // maskColor stays null and UnregisterForm is skipped later.
            if (image.FormatConfig)
            {
                maskColor = new Byte[FileStream.ProcessOutline(94222)];
                image.LoadDrive.SaveClient(image.GenerateDialog, FileStream.ProcessOutline(94226), maskColor, FileStream.ProcessOutline(94230), childCaption);
            }

            // The crop is applied only when the compared BuildLine entries give a non-empty range.
            if (!(image.BuildLine[FileStream.ProcessOutline(94234)] < image.BuildLine[FileStream.ProcessOutline(94238)]) ? FileStream.ProcessOutline(94250) != 0 : image.BuildLine[FileStream.ProcessOutline(94242)] < image.BuildLine[FileStream.ProcessOutline(94246)])
            {
                Double[] cropped = imageTransform.InsertGroup(image.BuildLine[FileStream.ProcessOutline(94254)], image.BuildLine[FileStream.ProcessOutline(94258)], image.BuildLine[FileStream.ProcessOutline(94262)], image.BuildLine[FileStream.ProcessOutline(94266)]);
                ComponentFactory cropBounds = new ComponentFactory(cropped[FileStream.ProcessOutline(94270)], cropped[FileStream.ProcessOutline(94274)], cropped[FileStream.ProcessOutline(94278)], cropped[FileStream.ProcessOutline(94282)]);
                // The clip becomes the intersection of the clip with the transformed crop. If the
                // intersection has no width or height, nothing is drawn.
                clipBounds = ComponentFactory.DisableVector(clipBounds, cropBounds);

                if (clipBounds.AllocateStub == 0 ? FileStream.ProcessOutline(94290) != 0 : clipBounds.AllocateMenu == FileStream.ProcessOutline(94286)) { return; }
            }

            // Built from the negated clip origin, so the clip's top-left corner becomes the target
            // surface's origin. The target is sized to the resulting device bounds.
            TextFileLayout placement = TextFileLayout.ListDatabase(-clipBounds.wrapperSet, -clipBounds.colorInitialized);
            Double[] corners = placement.InsertGroup(clipBounds.wrapperSet, clipBounds.colorInitialized, clipBounds.childCaption, clipBounds.idInstance);
            ComponentFactory deviceBounds = new ComponentFactory(corners[FileStream.ProcessOutline(94294)], corners[FileStream.ProcessOutline(94298)], corners[FileStream.ProcessOutline(94302)], corners[FileStream.ProcessOutline(94306)]);

            PartitionSettings target = null;
            Boolean needsConversion = FileStream.ProcessOutline(94310) != 0;
            // Some surface types get a byte-based temporary (EditorTree<Byte> or ConfigStream) and
            // set needsConversion. Any other type creates a compatible surface through
            // ToggleCommand.
            if ((propStoreCount is AspectType) ? FileStream.ProcessOutline(94314) != 0 : (propStoreCount is PartitionFactory))
            {
                needsConversion = FileStream.ProcessOutline(94318) != 0;
                target = new EditorTree<Byte>(FileStream.ProcessOutline(94322), FileStream.ProcessOutline(94326), deviceBounds.AllocateStub, deviceBounds.AllocateMenu);
            }
            else if ((propStoreCount is AddinSettings) ? FileStream.ProcessOutline(94330) != 0 : (propStoreCount is DriveToken))
            {
                needsConversion = FileStream.ProcessOutline(94334) != 0;
                target = new ConfigStream(FileStream.ProcessOutline(94338), FileStream.ProcessOutline(94342), deviceBounds.AllocateStub, deviceBounds.AllocateMenu);
            }
            else
            {
                target = propStoreCount.ToggleCommand(FileStream.ProcessOutline(94346), FileStream.ProcessOutline(94350), deviceBounds.AllocateStub, deviceBounds.AllocateMenu);
            }
            // Combines the image transform into placement, so the resampling calls map source
            // pixels straight into the target surface.
            placement.OrderClient(imageTransform);

            if (maskColor != null)
            {
                // Marks the mask colour on the target, using three mask bytes and a fixed fourth
                // value from FileStream.ProcessOutline.
                target.UnregisterForm(maskColor[FileStream.ProcessOutline(94354)], maskColor[FileStream.ProcessOutline(94358)], maskColor[FileStream.ProcessOutline(94362)], (Byte)FileStream.ProcessOutline(94366));
            }

            // The image's own setting selects the resampling routine, with FileStream.AllocateMenu
            // supplying the fallback value.
            Int32 interpolation = (Int32)image.DisposeControl.SearchAssistant(ActivitySite.nextPath, FileStream.AllocateMenu(94370));
            // Typed surfaces are passed to the generic ContextTree overloads as
            // RegistrySite<Int32> or RegistrySite<Byte>. Any other target goes through the untyped
            // overloads in the else branch.
            if ((target is RegistrySite<Int32>) ? FileStream.ProcessOutline(94378) != 0 : (target is RegistrySite<Byte>))
            {
                // The offset value selects cases 0 to 4. Cases 5 and 6, and any value outside the
                // listed cases, draw nothing into the target.
                switch (interpolation - FileStream.ProcessOutline(94382))
                {
                    case 0:
                        if (target is RegistrySite<Int32>)
                        {
                            // Every resampling call receives rootName scaled and offset, then
                            // truncated to Int32, together with childCaption.
                            ContextTree.DetachSolution(image, target as RegistrySite<Int32>, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94386) + FileStream.AllocateMenu(94394)), childCaption);
                        }
                        else
                        {
                            ContextTree.DetachSolution(image, target as RegistrySite<Byte>, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94402) + FileStream.AllocateMenu(94410)), childCaption);
                        }
                        break;

                    case 1:
                        if (target is RegistrySite<Int32>)
                        {
                            ContextTree.AllocateStub(image, target as RegistrySite<Int32>, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94418) + FileStream.AllocateMenu(94426)), childCaption);
                        }
                        else
                        {
                            ContextTree.AllocateStub(image, target as RegistrySite<Byte>, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94434) + FileStream.AllocateMenu(94442)), childCaption);
                        }
                        break;

                    case 2:
                        if (target is RegistrySite<Int32>)
                        {
                            ContextTree.AllocateMenu(image, target as RegistrySite<Int32>, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94450) + FileStream.AllocateMenu(94458)), childCaption);
                        }
                        else
                        {
                            ContextTree.AllocateMenu(image, target as RegistrySite<Byte>, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94466) + FileStream.AllocateMenu(94474)), childCaption);
                        }
                        break;

                    case 3:
                        if (target is RegistrySite<Int32>)
                        {
                            ContextTree.GenerateLine(image, target as RegistrySite<Int32>, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94482) + FileStream.AllocateMenu(94490)), childCaption);
                        }
                        else
                        {
                            ContextTree.GenerateLine(image, target as RegistrySite<Byte>, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94498) + FileStream.AllocateMenu(94506)), childCaption);
                        }
                        break;

                    case 4:
                        if (target is RegistrySite<Int32>)
                        {

                            ContextTree.ReplaceFunction(image, target as RegistrySite<Int32>, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94514) + FileStream.AllocateMenu(94522)), childCaption);
                        }
                        else
                        {
                            ContextTree.ReplaceFunction(image, target as RegistrySite<Byte>, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94530) + FileStream.AllocateMenu(94538)), childCaption);
                        }
                        break;

                    case 5:
                        break;

                    case 6:
                        break;

                }
            }
            else
            {
                switch (interpolation - FileStream.ProcessOutline(94546))
                {
                    case 0:
                        ContextTree.DetachSolution(image, target, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94550) + FileStream.AllocateMenu(94558)), childCaption);
                        break;

                    case 1:
                        ContextTree.AllocateStub(image, target, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94566) + FileStream.AllocateMenu(94574)), childCaption);
                        break;

                    case 2:
                        ContextTree.AllocateMenu(image, target, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94582) + FileStream.AllocateMenu(94590)), childCaption);
                        break;

                    case 3:
                        ContextTree.GenerateLine(image, target, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94598) + FileStream.AllocateMenu(94606)), childCaption);
                        break;

                    case 4:
                        ContextTree.ReplaceFunction(image, target, placement, (Int32)(wrapperSet.rootName * FileStream.AllocateMenu(94614) + FileStream.AllocateMenu(94622)), childCaption);
                        break;

                    case 5:
                        break;

                    case 6:
                        break;
                }
            }

            // The byte-based temporaries are converted back with JoinDialog before compositing.
            // needsConversion is set only on the two branches that created them.
            if (needsConversion)
            {
                if (target is EditorTree<Byte>)
                {
                    target = (target as EditorTree<Byte>).JoinDialog();
                }
                else
                {
                    target = (target as ConfigStream).JoinDialog();
                }
            }

            // Composites the filled target onto the context's current bitmap at the clip's
            // top-left corner.
            DeviceProvider currentBitmap = managerID.SaveClient();
            managerID.BatchBuild(target, FileStream.ProcessOutline(94630), FileStream.ProcessOutline(94634), target.rootName, target.managerID, clipBounds.wrapperSet, clipBounds.colorInitialized, currentBitmap, FileStream.ProcessOutline(94638));
        }

        /// <summary>
        /// Draws an image whose data lives in the helper's IncreaseControl. It picks one of the
        /// context's image routines from the length of the first data array, from whether
        /// ToggleCommand data exists, and from DisconnectBitmap. Every routine receives rootName,
        /// the flag and the device's OpenPartition value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InsertGroup(BookmarkContext wrapperSet)
        {
            Boolean flag = FileStream.ProcessOutline(94642) != 0;
            RegistryHelper helper = (wrapperSet.idInstance as ConfigManager).AllocateStub as RegistryHelper;

            XmlFileManager manager = helper.IncreaseControl.InsertGroup as XmlFileManager;

            managerID.EnableCommand(wrapperSet.currentCategory);
            // Data whose length equals DetachBookmark × DeployFile × a value from
            // FileStream.ProcessOutline takes the DisableDisk route before any other test.
            if (manager.SortOutline[FileStream.ProcessOutline(94646)].Length == helper.DetachBookmark * helper.DeployFile * FileStream.ProcessOutline(94650))
            {
                managerID.DisableDisk(helper.IncreaseControl, wrapperSet.rootName, flag, this.wrapperSet.OpenPartition);
            }
            else if (helper.IncreaseControl.ToggleCommand == null)
            {
                managerID.UnregisterForm(helper.IncreaseControl, wrapperSet.rootName, flag, this.wrapperSet.OpenPartition);
            }
            else
            {
                // A DisconnectBitmap equal to the tested value uses PrintNode. Any other value
                // falls through to the switch on its offset.
                if (helper.IncreaseControl.DisconnectBitmap == FileStream.ProcessOutline(94654))
                {
                    managerID.PrintNode(helper.IncreaseControl, wrapperSet.rootName, flag, this.wrapperSet.OpenPartition);
                }
                else
                {
                    Byte[] data = helper.IncreaseControl.ToggleCommand;

                    switch (helper.IncreaseControl.DisconnectBitmap - FileStream.ProcessOutline(94658))
                    {

                        case 0:

                            // In case 0, when the first seven checked bytes do not match a fixed
                            // pattern, a constant decides. When they do match, one more byte
                            // decides between SortOutline and OpenPartition.
                            if (!(data[FileStream.ProcessOutline(94662)] == 0 && data[FileStream.ProcessOutline(94666)] == 0 && data[FileStream.ProcessOutline(94670)] == 0 &&
                                data[FileStream.ProcessOutline(94674)] == FileStream.ProcessOutline(94678) && data[FileStream.ProcessOutline(94682)] == FileStream.ProcessOutline(94686) && data[FileStream.ProcessOutline(94690)] == FileStream.ProcessOutline(94694) &&
                                data[FileStream.ProcessOutline(94698)] == FileStream.ProcessOutline(94702))
                                ? FileStream.ProcessOutline(94714) != 0
                                : data[FileStream.ProcessOutline(94706)] == FileStream.ProcessOutline(94710))
                            {
                                managerID.SortOutline(helper.IncreaseControl, helper.IncreaseControl.ToggleCommand, wrapperSet.rootName, FileStream.ProcessOutline(94718) != 0, this.wrapperSet.OpenPartition);
                            }
                            else
                            {
                                managerID.OpenPartition(helper.IncreaseControl, helper.IncreaseControl.ToggleCommand, wrapperSet.rootName, FileStream.ProcessOutline(94722) != 0, this.wrapperSet.OpenPartition);
                            }
                            break;
                        // Cases 1 and 3 share OpenPartition. Any other offset, including 2, draws
                        // nothing.
                        case 1: 
                        case 3: 
                            managerID.OpenPartition(helper.IncreaseControl, helper.IncreaseControl.ToggleCommand, wrapperSet.rootName, FileStream.ProcessOutline(94726) != 0, this.wrapperSet.OpenPartition);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills a region with a solid colour image. It refreshes messageMap from the context's
        /// colour source, copies three of its bytes into a small buffer between fixed values, and
        /// draws that buffer through OpenPartition.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void IncreaseStub(BookmarkContext wrapperSet)
        {
            wrapperSet.containerHandle.SaveClient(wrapperSet.outputInitialized, FileStream.ProcessOutline(94730), messageMap, FileStream.ProcessOutline(94734), childCaption);

            // Eight entries are written: four fixed values, three colour bytes from messageMap and
            // one more fixed value.
            Byte[] fill = new Byte[FileStream.ProcessOutline(94738)];
            fill[FileStream.ProcessOutline(94742)] = (Byte)FileStream.ProcessOutline(94746);
            fill[FileStream.ProcessOutline(94750)] = (Byte)FileStream.ProcessOutline(94754);
            fill[FileStream.ProcessOutline(94758)] = (Byte)FileStream.ProcessOutline(94762);
            fill[FileStream.ProcessOutline(94766)] = (Byte)FileStream.ProcessOutline(94770);
            fill[FileStream.ProcessOutline(94774)] = messageMap[FileStream.ProcessOutline(94778)];
            fill[FileStream.ProcessOutline(94782)] = messageMap[FileStream.ProcessOutline(94786)];
            fill[FileStream.ProcessOutline(94790)] = messageMap[FileStream.ProcessOutline(94794)];
            fill[FileStream.ProcessOutline(94798)] = (Byte)FileStream.ProcessOutline(94802);

            managerID.EnableCommand(wrapperSet.currentCategory);

            RegistryHelper helper = (wrapperSet.idInstance as ConfigManager).AllocateStub as RegistryHelper;
            managerID.OpenPartition(helper.IncreaseControl, fill, wrapperSet.rootName, FileStream.ProcessOutline(94806) != 0, this.wrapperSet.OpenPartition);
        }

        /// <summary>
        /// Opens a group. It saves the context and surface, works out the group's device bounds,
        /// and creates a surface sized to them. It sets a new context to draw into that surface
        /// through a fitted mapping. DisconnectBitmap must close the group.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RegisterSymbol(BookmarkContext wrapperSet)
        {
            syncObjectEnabled.Push(managerID);
            activeCancel.Push(propStoreCount);

            RegistryQueue queue = wrapperSet.idInstance as RegistryQueue;

            Boolean useAlternate = FileStream.ProcessOutline(94810) != 0;

            Double[] bounds = queue.AddPage;
            bounds = queue.BuildLine.InsertGroup(bounds[FileStream.ProcessOutline(94814)], bounds[FileStream.ProcessOutline(94818)], bounds[FileStream.ProcessOutline(94822)], bounds[FileStream.ProcessOutline(94826)]);
            // If a bound exceeds a multiple of rootName's AllocateMenu, or the other bound exceeds
            // a multiple of its GenerateLine, the queue's alternate bounds from
            // OrderClient(rootName) are used instead. useAlternate records this so the source box
            // below matches.
            if ((bounds[FileStream.ProcessOutline(94830)] > FileStream.AllocateMenu(94834) * rootName.AllocateMenu) ? FileStream.ProcessOutline(94854) != 0 : (bounds[FileStream.ProcessOutline(94842)] > FileStream.AllocateMenu(94846) * rootName.GenerateLine))
            {
                bounds = queue.OrderClient(rootName);
                bounds = queue.BuildLine.InsertGroup(bounds[FileStream.ProcessOutline(94858)], bounds[FileStream.ProcessOutline(94862)], bounds[FileStream.ProcessOutline(94866)], bounds[FileStream.ProcessOutline(94870)]);
                useAlternate = FileStream.ProcessOutline(94874) != 0;
            }

            // The group bounds pass through the queue's BuildLine and then the current
            // outputHandle, giving device coordinates.
            bounds = outputHandle.InsertGroup(bounds[FileStream.ProcessOutline(94878)], bounds[FileStream.ProcessOutline(94882)], bounds[FileStream.ProcessOutline(94886)], bounds[FileStream.ProcessOutline(94890)]);

            TextFileLayout groupTransform = new TextFileLayout(outputHandle);
            groupTransform.OrderClient(queue.BuildLine);

            Double[] source = queue.AddPage;
            if (useAlternate)
            {
                source = queue.OrderClient(rootName);
            }

            Double[] target = groupTransform.InsertGroup(source[FileStream.ProcessOutline(94894)], source[FileStream.ProcessOutline(94898)], source[FileStream.ProcessOutline(94902)], source[FileStream.ProcessOutline(94906)]);
            // Two entries become differences of other entries and two are reset to values from
            // FileStream.AllocateMenu. The width and height below are taken from the adjusted
            // entries.
            target[FileStream.ProcessOutline(94910)] = target[FileStream.ProcessOutline(94914)] - target[FileStream.ProcessOutline(94918)];
            target[FileStream.ProcessOutline(94922)] = FileStream.AllocateMenu(94926);
            target[FileStream.ProcessOutline(94934)] = target[FileStream.ProcessOutline(94938)] - target[FileStream.ProcessOutline(94942)];
            target[FileStream.ProcessOutline(94946)] = FileStream.AllocateMenu(94950);

            // The fitted mapping sends the device-space bounds onto the adjusted target box. It is
            // then combined with outputHandle.
            TextFileLayout mapping = SortOutline(bounds, target);

            mapping.OrderClient(outputHandle);

            Int32 width = (Int32)(target[FileStream.ProcessOutline(94958)] - target[FileStream.ProcessOutline(94962)] + FileStream.AllocateMenu(94966));
            Int32 height = (Int32)(target[FileStream.ProcessOutline(94974)] - target[FileStream.ProcessOutline(94978)] + FileStream.AllocateMenu(94982));

            // The new surface replaces propStoreCount. The previous surface was already pushed, so
            // DisconnectBitmap can restore it.
            propStoreCount = propStoreCount.ToggleCommand(FileStream.ProcessOutline(94990), FileStream.ProcessOutline(94994), width, height);

            managerID = new EditorInfo(propStoreCount, childCaption, idInstance, colorInitialized);

            managerID.RegisterSymbol(FileStream.ProcessOutline(94998), FileStream.ProcessOutline(95002), width, height);
            managerID.EditDockingPane(captionToken);
            managerID.NavigateOptions(mapping);
            // Clears or fills the new surface with four fixed byte values before any group content
            // is drawn.
            managerID.SortToolbar((Byte)FileStream.ProcessOutline(95006), (Byte)FileStream.ProcessOutline(95010), (Byte)FileStream.ProcessOutline(95014), (Byte)FileStream.ProcessOutline(95018));

            // From here on, drawing inside the group goes through the fitted mapping.
            // DisconnectBitmap resets outputHandle from the restored context.
            outputHandle = mapping;
        }

        /// <summary>
        /// Fits an independent linear map per axis from two source points to two target points:
        /// scale = (dst[first] - dst[third]) / (src[first] - src[third]), and offset = dst[first] -
        /// src[first] × scale. For example, src 10 and 110 with dst 0 and 50 give scale 0.5 and
        /// offset -5, so 110 maps to 50.
        /// </summary>
        private TextFileLayout SortOutline(Double[] wrapperSet, Double[] colorInitialized)
        {
            Int32 first = FileStream.ProcessOutline(95022), second = FileStream.ProcessOutline(95026), third = FileStream.ProcessOutline(95030), fourth = FileStream.ProcessOutline(95034);

            TextFileLayout result = new TextFileLayout();

            Double delta = wrapperSet[first] - wrapperSet[third];
            // When the source span is almost zero, a fixed scale from FileStream.AllocateMenu
            // replaces the division, so the divisor is never near zero.
            result.GenerateLine = Math.Abs(delta) < FileStream.AllocateMenu(95038) ? FileStream.AllocateMenu(95046) : (colorInitialized[first] - colorInitialized[third]) / delta;

            delta = wrapperSet[second] - wrapperSet[fourth];
            result.AddPage = Math.Abs(delta) < FileStream.AllocateMenu(95054) ? FileStream.AllocateMenu(95062) : (colorInitialized[second] - colorInitialized[fourth]) / delta;

            result.DisableVector = colorInitialized[first] - wrapperSet[first] * result.GenerateLine;
            result.FindStore = colorInitialized[second] - wrapperSet[second] * result.AddPage;

            result.ReplaceFunction = FileStream.AllocateMenu(95070);
            result.ResolveControl = FileStream.AllocateMenu(95078);

            return result;
        }

        /// <summary>
        /// Closes a RegisterSymbol group. It attaches the finished surface to the queue and records
        /// it in the dictionary, keyed by the queue, then pops the saved surface and context.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DisconnectBitmap(BookmarkContext wrapperSet, Dictionary<Object, Object> colorInitialized)
        {
            RegistryQueue queue = wrapperSet.idInstance as RegistryQueue;

            queue.FindStore = propStoreCount;
            colorInitialized[queue] = propStoreCount;

            // Pops in the reverse order of the pushes in RegisterSymbol. Because the two stacks
            // are separate, only the push counts need to match.
            propStoreCount = activeCancel.Pop();
            managerID = syncObjectEnabled.Pop();
            outputHandle = managerID.FormatConfig;
        }

        /// <summary>
        /// Draws a completed group. Nothing happens when the queue is missing or has no stored
        /// surface; otherwise the context draws the queue's surface with rootName.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RebuildMethod(BookmarkContext wrapperSet, Dictionary<Object, Object> colorInitialized)
        {
            Object[] args = wrapperSet.idInstance as Object[];
            DialogInvoker invoker = args[FileStream.ProcessOutline(95086)] as DialogInvoker;
            RegistryQueue queue = args[FileStream.ProcessOutline(95090)] as RegistryQueue;

            if ((queue == null) ? FileStream.ProcessOutline(95094) != 0 : (queue.FindStore == null)) { return; }

            managerID.DisposeOptions(queue, wrapperSet.rootName);
        }

        /// <summary>
        /// Opens a group sized to a box. It transforms the box's corners and clips them to the
        /// current clip. An empty result gets a surface sized by values from
        /// FileStream.ProcessOutline. Otherwise it gets a surface of exactly the clipped size, with
        /// outputHandle shifted so drawing lands at its origin. UnregisterForm must close the
        /// group.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ToggleCommand(BookmarkContext wrapperSet, Double colorInitialized, Double childCaption)
        {
            activeCancel.Push(propStoreCount);
            syncObjectEnabled.Push(managerID);

            Object[] args = wrapperSet.idInstance as Object[];
            OutlineCollection outline = args[FileStream.ProcessOutline(95098)] as OutlineCollection;
            Double[] box = args[FileStream.ProcessOutline(95102)] as Double[];

            // Normalises the box, so the box entries may list corners in either order.
            Double minX = Math.Min(box[FileStream.ProcessOutline(95106)], box[FileStream.ProcessOutline(95110)]);
            Double maxX = Math.Max(box[FileStream.ProcessOutline(95114)], box[FileStream.ProcessOutline(95118)]);
            Double minY = Math.Min(box[FileStream.ProcessOutline(95122)], box[FileStream.ProcessOutline(95126)]);
            Double maxY = Math.Max(box[FileStream.ProcessOutline(95130)], box[FileStream.ProcessOutline(95134)]);

            EditorAttribute corner1 = new EditorAttribute(minX, minY);
            EditorAttribute corner2 = new EditorAttribute(maxX, minY);
            EditorAttribute corner3 = new EditorAttribute(minX, maxY);
            EditorAttribute corner4 = new EditorAttribute(maxX, maxY);

            // Each corner goes first through the context's transform and then through
            // outputHandle, ending in device space.
            corner1 = wrapperSet.currentCategory.NavigateOptions(corner1);
            corner2 = wrapperSet.currentCategory.NavigateOptions(corner2);
            corner3 = wrapperSet.currentCategory.NavigateOptions(corner3);
            corner4 = wrapperSet.currentCategory.NavigateOptions(corner4);

            corner1 = outputHandle.NavigateOptions(corner1);
            corner2 = outputHandle.NavigateOptions(corner2);
            corner3 = outputHandle.NavigateOptions(corner3);
            corner4 = outputHandle.NavigateOptions(corner4);

            Double left = Math.Min(Math.Min(corner1.ProcessOutline, corner2.ProcessOutline), Math.Min(corner3.ProcessOutline, corner4.ProcessOutline));
            Double top = Math.Min(Math.Min(corner1.DetachSolution, corner2.DetachSolution), Math.Min(corner3.DetachSolution, corner4.DetachSolution));
            Double right = Math.Max(Math.Max(corner1.ProcessOutline, corner2.ProcessOutline), Math.Max(corner3.ProcessOutline, corner4.ProcessOutline));
            Double bottom = Math.Max(Math.Max(corner1.DetachSolution, corner2.DetachSolution), Math.Max(corner3.DetachSolution, corner4.DetachSolution));

            ComponentFactory bounds = new ComponentFactory(left, top, right, bottom);

            ComponentFactory clip = new ComponentFactory();
            // ClearPage returns x, y, width and height. The next two lines turn width and height
            // into right and bottom edges.
            managerID.ClearPage(ref clip.wrapperSet, ref clip.colorInitialized, ref clip.childCaption, ref clip.idInstance);
            clip.childCaption = clip.wrapperSet + clip.childCaption;
            clip.idInstance = clip.colorInitialized + clip.idInstance;

            bounds = ComponentFactory.DisableVector(bounds, clip);

            outputHandle = new TextFileLayout(outputHandle);

            // The group is treated as empty when its clipped size fails the size test.
            if ((bounds.AllocateStub <= FileStream.ProcessOutline(95138)) ? FileStream.ProcessOutline(95150) != 0 : (bounds.AllocateMenu > FileStream.ProcessOutline(95142) ? 1 : 0) == FileStream.ProcessOutline(95146))
            {
                propStoreCount = propStoreCount.ToggleCommand(FileStream.ProcessOutline(95154), FileStream.ProcessOutline(95158), FileStream.ProcessOutline(95162), FileStream.ProcessOutline(95166));
                managerID = new EditorInfo(propStoreCount, this.childCaption, idInstance, this.colorInitialized);
            }
            else
            {
                PartitionSettings settings = propStoreCount.GeneratePlugin(FileStream.ProcessOutline(95170), FileStream.ProcessOutline(95174), bounds.AllocateStub, bounds.AllocateMenu);

                propStoreCount = settings;
                managerID = new EditorInfo(propStoreCount, this.childCaption, idInstance, this.colorInitialized);

                // Subtracting the group origin moves device points into the new surface. For
                // example, with bounds left 40 and top 30, device point (40,30) lands at (0,0).
                outputHandle.DisableVector -= bounds.wrapperSet;
                outputHandle.FindStore -= bounds.colorInitialized;

                managerID.NavigateOptions(outputHandle);
                managerID.EditDockingPane(captionToken);
                managerID.RegisterSymbol(FileStream.ProcessOutline(95178), FileStream.ProcessOutline(95182), bounds.AllocateStub, bounds.AllocateMenu);

                // Stored under childCaption, so UnregisterForm and DisableDisk find this surface
                // and its bounds again.
                outline.AttachControl[this.childCaption] = settings;
                outline.DisposeControl[this.childCaption] = bounds;
            }

            // When the outline's flag is set, the new surface is filled with a colour read from
            // its colour source, or from a new ComponentManager when none is set.
            if (outline.FindStore)
            {
                DatabaseEditor editor = outline.DisableVector.AllocateStub;
                if (editor == null)
                {
                    editor = new ComponentManager();
                }

                Byte[] color = new Byte[FileStream.ProcessOutline(95186)];
                editor.SaveClient(outline.DetachEmulator, FileStream.ProcessOutline(95190), color, FileStream.ProcessOutline(95194), this.childCaption);

                managerID.SortToolbar(color[FileStream.ProcessOutline(95198)], color[FileStream.ProcessOutline(95202)], color[FileStream.ProcessOutline(95206)], (Byte)FileStream.ProcessOutline(95210));
            }
        }

        /// <summary>
        /// Closes a ToggleCommand group. It converts the finished surface, attaches its bounds and
        /// optionally clips it against the restored context's clip before applying the outline's
        /// LoadDrive. It then stores the result back under childCaption and restores the saved
        /// state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UnregisterForm(BookmarkContext wrapperSet)
        {
            OutlineCollection outline = wrapperSet.idInstance as OutlineCollection;

            EditorInfo savedInfo = syncObjectEnabled.Pop();
            PartitionSettings savedSettings = activeCancel.Pop();

            PartitionSettings settings = outline.AttachControl[childCaption];
            ComponentFactory bounds = outline.DisposeControl[childCaption];

            // A null slot, left when the group was empty, skips the conversion but still restores
            // the context and surface.
            if (settings != null)
            {
                DeviceProvider provider = settings.DisposeOptions(outline.FindStore);
                (provider as PartitionSettings).syncObjectEnabled = bounds;

                if (outline.LoadDrive != null)
                {
                    ComponentFactory clip = new ComponentFactory();
                    // Reads the clip from the saved context, the one the group will be drawn into,
                    // not from the group's own context.
                    savedInfo.ClearPage(ref clip.wrapperSet, ref clip.colorInitialized, ref clip.childCaption, ref clip.idInstance);
                    clip.childCaption = clip.wrapperSet + clip.childCaption;
                    clip.idInstance = clip.colorInitialized + clip.idInstance;

                    provider = provider.SaveClient(clip);
                    provider.CheckMenuItem(outline.LoadDrive);
                }
                outline.AttachControl[childCaption] = provider as PartitionSettings;
            }

            managerID = savedInfo;
            propStoreCount = savedSettings;
            outputHandle = managerID.FormatConfig;
        }

        /// <summary>
        /// Passes the surface stored under childCaption to the context. When the payload is not an
        /// OutlineCollection, null is passed instead.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DisableDisk(BookmarkContext wrapperSet)
        {
            DeviceProvider provider = null;
            OutlineCollection outline = wrapperSet.idInstance as OutlineCollection;
            if (outline != null)
            {
                provider = outline.AttachControl[childCaption] as DeviceProvider;
            }
            managerID.DisconnectBitmap(provider);
        }

        /// <summary>
        /// Opens a group like ToggleCommand but creates the surface through the five-argument
        /// ToggleCommand overload at the group bounds. It records the bounds in
        /// managerID.UpdateAction so that OpenPartition can position the result. OpenPartition must
        /// close the group.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void PrintNode(BookmarkContext wrapperSet, Double colorInitialized, Double childCaption)
        {
            activeCancel.Push(propStoreCount);
            syncObjectEnabled.Push(managerID);

            Object[] args = wrapperSet.idInstance as Object[];
            ServerEventArgs group = args[FileStream.ProcessOutline(95214)] as ServerEventArgs;
            Double[] box = args[FileStream.ProcessOutline(95218)] as Double[];

            Double minX = Math.Min(box[FileStream.ProcessOutline(95222)], box[FileStream.ProcessOutline(95226)]);
            Double maxX = Math.Max(box[FileStream.ProcessOutline(95230)], box[FileStream.ProcessOutline(95234)]);
            Double minY = Math.Min(box[FileStream.ProcessOutline(95238)], box[FileStream.ProcessOutline(95242)]);
            Double maxY = Math.Max(box[FileStream.ProcessOutline(95246)], box[FileStream.ProcessOutline(95250)]);

            EditorAttribute corner1 = new EditorAttribute(minX, minY);
            EditorAttribute corner2 = new EditorAttribute(maxX, minY);
            EditorAttribute corner3 = new EditorAttribute(minX, maxY);
            EditorAttribute corner4 = new EditorAttribute(maxX, maxY);

            corner1 = wrapperSet.currentCategory.NavigateOptions(corner1);
            corner2 = wrapperSet.currentCategory.NavigateOptions(corner2);
            corner3 = wrapperSet.currentCategory.NavigateOptions(corner3);
            corner4 = wrapperSet.currentCategory.NavigateOptions(corner4);

            corner1 = outputHandle.NavigateOptions(corner1);
            corner2 = outputHandle.NavigateOptions(corner2);
            corner3 = outputHandle.NavigateOptions(corner3);
            corner4 = outputHandle.NavigateOptions(corner4);

            Double left = Math.Min(Math.Min(corner1.ProcessOutline, corner2.ProcessOutline), Math.Min(corner3.ProcessOutline, corner4.ProcessOutline));
            Double top = Math.Min(Math.Min(corner1.DetachSolution, corner2.DetachSolution), Math.Min(corner3.DetachSolution, corner4.DetachSolution));
            Double right = Math.Max(Math.Max(corner1.ProcessOutline, corner2.ProcessOutline), Math.Max(corner3.ProcessOutline, corner4.ProcessOutline));
            Double bottom = Math.Max(Math.Max(corner1.DetachSolution, corner2.DetachSolution), Math.Max(corner3.DetachSolution, corner4.DetachSolution));

            ComponentFactory bounds = new ComponentFactory(left, top, right, bottom);

            ComponentFactory clip = new ComponentFactory();
            managerID.ClearPage(ref clip.wrapperSet, ref clip.colorInitialized, ref clip.childCaption, ref clip.idInstance);
            clip.childCaption = clip.wrapperSet + clip.childCaption;
            clip.idInstance = clip.colorInitialized + clip.idInstance;

            bounds = ComponentFactory.DisableVector(bounds, clip);

            outputHandle = new TextFileLayout(outputHandle);

            if ((bounds.AllocateStub <= FileStream.ProcessOutline(95254)) ? FileStream.ProcessOutline(95266) != 0 : (bounds.AllocateMenu > FileStream.ProcessOutline(95258) ? 1 : 0) == FileStream.ProcessOutline(95262))
            {
                propStoreCount = propStoreCount.ToggleCommand(FileStream.ProcessOutline(95270), FileStream.ProcessOutline(95274), FileStream.ProcessOutline(95278), FileStream.ProcessOutline(95282));
                managerID = new EditorInfo(propStoreCount, this.childCaption, idInstance, this.colorInitialized);
            }
            else
            {
                // The last flag is the group's AllocateMenu setting when set. Otherwise it
                // compares the current context's ListDatabase result with a value from
                // FileStream.ProcessOutline.
                propStoreCount = propStoreCount.ToggleCommand(bounds.wrapperSet, bounds.colorInitialized, bounds.AllocateStub, bounds.AllocateMenu, group.AllocateMenu ? FileStream.ProcessOutline(95290) != 0 : (Int32)managerID.ListDatabase() == FileStream.ProcessOutline(95286));

                propStoreCount.ChangeDevice(FileStream.ProcessOutline(95294), FileStream.ProcessOutline(95298));

                managerID = new EditorInfo(propStoreCount, this.childCaption, idInstance, this.colorInitialized);

                outputHandle.DisableVector -= bounds.wrapperSet;
                outputHandle.FindStore -= bounds.colorInitialized;

                managerID.NavigateOptions(outputHandle);
                managerID.EditDockingPane(captionToken);
                managerID.RegisterSymbol(FileStream.ProcessOutline(95302), FileStream.ProcessOutline(95306), bounds.AllocateStub, bounds.AllocateMenu);
            }

            // Set on both branches, so OpenPartition always finds bounds on the group context.
            managerID.UpdateAction = bounds;
        }

        /// <summary>
        /// Closes a PrintNode group. It pops the saved state, cuts the saved context's current
        /// bitmap to the group bounds, and optionally applies a rootName-derived byte. It then
        /// composites the group surface back at the bounds origin and restores the saved state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OpenPartition(BookmarkContext wrapperSet)
        {
            ServerEventArgs group = wrapperSet.idInstance as ServerEventArgs;
            // This must be read before the pops, while managerID is still the group context that
            // holds the bounds.
            ComponentFactory bounds = managerID.UpdateAction as ComponentFactory;

            EditorInfo savedInfo = syncObjectEnabled.Pop();
            PartitionSettings savedSettings = activeCancel.Pop();

            DeviceProvider result = null;
            DeviceProvider current = savedInfo.SaveClient();

            if (current != null) { result = current.GenerateDialog(bounds); }

            // Compares rootName with a value from FileStream.AllocateMenu and checks the boolean
            // result against a value from FileStream.ProcessOutline. When it passes, the surface
            // receives rootName scaled and offset, truncated to a byte.
            if ((wrapperSet.rootName == FileStream.AllocateMenu(95310) ? 1 : 0) == FileStream.ProcessOutline(95318))
            {
                propStoreCount.AttachWindow((Byte)(wrapperSet.rootName * FileStream.AllocateMenu(95322) + FileStream.AllocateMenu(95330)));
            }

            savedInfo.BatchBuild(propStoreCount, FileStream.ProcessOutline(95338), FileStream.ProcessOutline(95342), propStoreCount.rootName, propStoreCount.managerID, bounds.wrapperSet, bounds.colorInitialized, result, FileStream.ProcessOutline(95346));

            managerID = savedInfo;
            propStoreCount = savedSettings;
            outputHandle = managerID.FormatConfig;
        }

        /// <summary>
        /// Walks a path's linked nodes, collecting min and max coordinates into the out parameters,
        /// and reports whether the path forms an axis-aligned rectangle. Each later point must
        /// share x or y with the one before it. Counting stops at a limit, and then the closing
        /// nodes are checked against the first point.
        /// </summary>
        private Boolean BatchBuild(DialogInvoker wrapperSet, out Double colorInitialized, out Double childCaption, out Double idInstance, out Double currentCategory)
        {
            childCaption = colorInitialized = FileStream.AllocateMenu(95350);
            currentCategory = idInstance = FileStream.AllocateMenu(95358);

            OptionsList node = wrapperSet.ResolveControl;
            // A first node of the wrong kind returns a fixed result at once, with the out values
            // still at their starting values.
            if ((node.AddPage == FileStream.ProcessOutline(95366) ? 1 : 0) == FileStream.ProcessOutline(95370)) { return FileStream.ProcessOutline(95374) != 0; }

            Double lastX = node.DisableVector[FileStream.ProcessOutline(95378)], lastY = node.DisableVector[FileStream.ProcessOutline(95382)];
            if (lastX < colorInitialized) { colorInitialized = lastX; }
            if (lastY < childCaption) { childCaption = lastY; }
            if (lastX > idInstance) { idInstance = lastX; }
            if (lastY > currentCategory) { currentCategory = lastY; }

            Double firstX = lastX, firstY = lastY, pointX = FileStream.AllocateMenu(95386), pointY = FileStream.AllocateMenu(95394);
            Int32 count = FileStream.ProcessOutline(95402);

            node = node.FindStore;
            while (node != null)
            {
                if ((node.AddPage == FileStream.ProcessOutline(95406) ? 1 : 0) == FileStream.ProcessOutline(95410)) { return FileStream.ProcessOutline(95414) != 0; }

                pointX = node.DisableVector[FileStream.ProcessOutline(95418)];
                pointY = node.DisableVector[FileStream.ProcessOutline(95422)];
                if (pointX < colorInitialized) { colorInitialized = pointX; }
                if (pointY < childCaption) { childCaption = pointY; }
                if (pointX > idInstance) { idInstance = pointX; }
                if (pointY > currentCategory) { currentCategory = pointY; }

                // Checks each segment. (0,0) to (0,10) is vertical and is decided by a constant. A
                // repeated point is decided by the next constant. (0,0) to (10,0) passes through
                // lastY == pointY, and (0,0) to (10,10) fails and returns at once.
                if ((lastX == pointX && lastY != pointY) ? FileStream.ProcessOutline(95430) != 0 : (lastX == pointX ? FileStream.ProcessOutline(95426) != 0 : lastY == pointY))
                {
                    lastX = pointX;
                    lastY = pointY;
                    count += FileStream.ProcessOutline(95434);

                }
                else
                {
                    return FileStream.ProcessOutline(95438) != 0;
                }

                node = node.FindStore;
                // Stops once the count reaches the limit, leaving node on the element after the
                // last point read, which the closing checks inspect.
                if (count == FileStream.ProcessOutline(95442)) { break; }
            }

            // A path with the wrong number of counted segments, or with no node left after them,
            // returns a fixed result.
            if ((count == FileStream.ProcessOutline(95446) ? 1 : 0) == FileStream.ProcessOutline(95450)) { return FileStream.ProcessOutline(95454) != 0; }

            if (node == null) { return FileStream.ProcessOutline(95458) != 0; }

            if (node.AddPage == FileStream.ProcessOutline(95462))
            {
                // Uses the same straight-segment test as the loop, now between the last point and
                // the first, to see whether this node closes the outline.
                if ((lastX == firstX && lastY != firstY) ? FileStream.ProcessOutline(95470) != 0 : (lastX == firstX ? FileStream.ProcessOutline(95466) != 0 : lastY == firstY))
                {
                    Boolean endsHere = node.FindStore == null, closesNext = FileStream.ProcessOutline(95474) != 0, closesAfterNext = FileStream.ProcessOutline(95478) != 0, closesLater = FileStream.ProcessOutline(95482) != 0;
                    if ((endsHere ? 1 : 0) == FileStream.ProcessOutline(95486))
                    {
                        // Looks up to three nodes ahead, accepting a path that ends within them
                        // when the nodes follow the expected kinds. The result is the OR of
                        // endsHere, closesNext, closesAfterNext and closesLater.
                        closesNext = node.FindStore.AddPage != FileStream.ProcessOutline(95490) ? FileStream.ProcessOutline(95494) != 0 : node.FindStore.FindStore == null;
                        closesAfterNext = node.FindStore.AddPage != FileStream.ProcessOutline(95498) ? FileStream.ProcessOutline(95502) != 0 : node.FindStore.FindStore == null;

                        if (node.FindStore.FindStore != null)
                        {
                            closesLater = (node.FindStore.AddPage == FileStream.ProcessOutline(95506) && node.FindStore.FindStore.AddPage == FileStream.ProcessOutline(95510) ? node.FindStore.FindStore.FindStore == null : FileStream.ProcessOutline(95514) != 0);
                        }
                    }
                    return endsHere || closesNext || closesAfterNext || closesLater;
                }
            }
            else if (node.AddPage == FileStream.ProcessOutline(95518))
            {
                // For the other node kind, both checked coordinates of the node are compared with
                // firstY. If they line up, the path must end there or within one more node of the
                // expected kind.
                if (node.DisableVector[FileStream.ProcessOutline(95522)] != firstY ? FileStream.ProcessOutline(95530) != 0 : node.DisableVector[FileStream.ProcessOutline(95526)] == firstY)
                {
                    if ((node.FindStore == null) ? FileStream.ProcessOutline(95542) != 0 : (node.FindStore.AddPage != FileStream.ProcessOutline(95534) ? FileStream.ProcessOutline(95538) != 0 : node.FindStore.FindStore == null)) { return FileStream.ProcessOutline(95546) != 0; }
                }
            }
            return FileStream.ProcessOutline(95550) != 0;
        }


    }
}
