using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The mode of the tools being used.
    /// </summary>
    public class FileResolver : IDisposable
    {
        /// <summary>
        /// The view that owns this mode; editor controls are added to its control collection.
        /// </summary>
        protected FunctionEventArgs rootReason;
        protected MenuItemEventArgs wrapperInitialized;
        /// <summary>
        /// Starts from the parent's value and is replaced through OrderTreeNode.
        /// </summary>
        protected int lineID;
        /// <summary>
        /// Guards disposal: ExitIcon runs only while this is set, and it is reset afterwards so
        /// Dispose runs the cleanup at most once.
        /// </summary>
        protected bool keywordsList;

        /// <summary>
        /// The default constructo of the mode of the tools being used.
        /// </summary>
        /// <param name="parent"></param>
        internal FileResolver(FunctionEventArgs parent)
        {
            this.rootReason = parent;
            this.lineID = parent.ChangeIcon;
        }

        internal MenuItemEventArgs FormatRegistry
        {
            get { return this.wrapperInitialized; }
        }

        /// <summary>
        /// Called when mouse down on the model view.
        /// </summary>
        /// <param name="scaling"></param>
        /// <param name="point"></param>
        /// <param name="button"></param>
        internal virtual void FindDialog(MenuItemEventArgs scaling, Point point, MouseButtons button)
        {
        }

        /// <summary>
        /// Called when mouse move in the model view.
        /// </summary>
        /// <param name="scaling"></param>
        /// <param name="point"></param>
        /// <param name="button"></param>
        internal virtual void CheckDeployment(MenuItemEventArgs scaling, Point point, MouseButtons button)
        {
        }

        /// <summary>
        /// Called when mouse up in the model view.
        /// </summary>
        /// <param name="scaling"></param>
        /// <param name="point"></param>
        /// <param name="button"></param>
        internal virtual void ChangeResource(MenuItemEventArgs scaling, Point point, MouseButtons button)
        {
        }

        /// <summary>
        /// Called when double click in the model view.
        /// </summary>
        /// <param name="scaling"></param>
        /// <param name="point"></param>
        /// <param name="button"></param>
        internal virtual void ConnectAction(MenuItemEventArgs scaling, Point point, MouseButtons button)
        {
        }

        /// <summary>
        /// Called when model's context menu selected in the model view.
        /// </summary>
        /// <param name="scaling"></param>
        /// <param name="point"></param>
        /// <param name="button"></param>
        internal virtual void DisposeDockingPane(MenuItemEventArgs scaling, Point point, MouseButtons button)
        {
        }

        /// <summary>
        /// Base modes claim no mouse input; returns false so the caller keeps its default handling.
        /// </summary>
        internal virtual bool JoinTextFile(Point point, MouseButtons button)
        {
            return false;
        }

        /// <summary>
        /// Called when key down in the model view.
        /// </summary>
        /// <param name="keyEventArgs"></param>
        internal virtual bool QuoteAssembly(KeyEventArgs keyEventArgs)
        {
            // False means the key was not handled by this mode.
            return false;
        }

        /// <summary>
        /// Called when overlay in the model view.
        /// </summary>
        /// <param name="gp"></param>
        internal virtual void TestCondition(Graphics gp)
        {
        }

        internal virtual void OrderTreeNode(int px)
        {
            this.lineID = px;
        }

        /// <summary>
        /// Called when model's primary selection changed.
        /// </summary>
        /// <param name="primarySelection"></param>
        internal virtual void SearchNode(object primarySelection)
        {
        }

        /// <summary>
        /// Returns the correct point in image by fitting it to model.
        /// </summary>
        /// <param name="point">The point need to be modified.</param>
        /// <returns>The fitted point.</returns>
        protected PointF CheckServer(PointF point)
        {
            // Clamps into the rectangle starting at the scaling offsets with size ClearDisk by
            // RemoveFile; with origin 10 and width 100, an X of 130 becomes 110 and 4 becomes 10.
            // Requires wrapperInitialized to be set.
            if (point.X < this.wrapperInitialized.BuildEmulator)
            {
                point.X = this.wrapperInitialized.BuildEmulator;
            }
            if (point.Y < this.wrapperInitialized.SelectFile)
            {
                point.Y = this.wrapperInitialized.SelectFile;
            }
            if (point.X > this.wrapperInitialized.BuildEmulator + this.wrapperInitialized.ClearDisk)
            {
                point.X = this.wrapperInitialized.BuildEmulator + this.wrapperInitialized.ClearDisk;
            }
            if (point.Y > this.wrapperInitialized.SelectFile + this.wrapperInitialized.RemoveFile)
            {
                point.Y = this.wrapperInitialized.SelectFile + this.wrapperInitialized.RemoveFile;
            }
            return point;
        }

        /// <summary>
        /// Returns the correct point in image by fitting it to model.
        /// </summary>
        /// <param name="point">The point need to be modified.</param>
        /// <returns>The fitted point.</returns>
        protected Point CheckServer(Point point)
        {
            // Clamping is done in floating point and the result truncated, so fractional offsets
            // round toward zero.
            PointF pf = point;
            pf = this.CheckServer(pf);
            point.X = (int)pf.X;
            point.Y = (int)pf.Y;
            return point;
        }

        /// <summary>
        /// Clears file from template.
        /// </summary>
        /// <param name="source">The source of the file to clear from template.</param>
        protected void ClearFile(AssistantConverter source)
        {
            BookmarkToken file = BookmarkToken.CopyProcess(source);
            // The copy is kept inactive until the first notification accepts it, and is only added
            // and activated when ExitProject is set; otherwise it is dropped.
            file.AllocateView = false;
            file.EditMenu = this.wrapperInitialized.FindDialog;
            QueueProvider args = new QueueProvider(file);
            this.rootReason.NavigateProcess(args);
            if (args.ExitProject)
            {
                this.wrapperInitialized.FindDialog.LoadOutline.Add(file);
                args = new QueueProvider(file);
                // A second notification is raised with fresh arguments after the copy joins the
                // collection.
                this.rootReason.CleanGroup(args);
                file.AllocateView = true;
                file.NavigateAssembly();
            }
        }

        /// <summary>
        /// Inserts a ModeOfTool object based on IResourceType.
        /// </summary>
        /// <param name="resourceType">IResourceType enum.</param>
        /// <param name="model">The model the ModeOfTool works applied on.</param>
        /// <returns>A new ModeOfTool instance.</returns>
        internal static FileResolver InsertActivity(XmlFileType resourceType, FunctionEventArgs model)
        {
            // Several types share one mode class, differing only by the flag or kind passed in;
            // unknown types fall back to this plain base mode, which ignores input.
            FileResolver mode = null;
            switch (resourceType)
            {
                case XmlFileType.ShowFrameTitle:
                    mode = new PackageEditor(model);
                    break;
                case XmlFileType.UnchangedLock:
                    mode = new BuilderSet(model, false);
                    break;
                case XmlFileType.UploadExtension:
                    mode = new FormFactory(model);
                    break;
                case XmlFileType.CellLock:
                    mode = new StreamType(model);
                    break;
                case XmlFileType.FocusAppearance:
                    mode = new PackageType(model);
                    break;
                case XmlFileType.CallFeature:
                    mode = new SelectionSite(model, false);
                    break;
                case XmlFileType.NameDomain:
                    mode = new SelectionSite(model, true);
                    break;
                case XmlFileType.MessageLength:
                    mode = new OptionsOptions(model);
                    break;
                case XmlFileType.LineLock:
                    mode = new AssistantSettings(model);
                    break;
                case XmlFileType.DatabaseExtension:
                    mode = new EditorService(model, null);
                    break;
                case XmlFileType.ExitExtension:
                    mode = new ToolboxSite(model);
                    break;
                case XmlFileType.CountExtension:
                    mode = new PluginInfo(model, VectorToken.API);
                    break;
                case XmlFileType.ExitList:
                    mode = new PluginInfo(model, VectorToken.Command);
                    break;
                case XmlFileType.PathExtension:
                    mode = new PluginInfo(model, VectorToken.Parameter);
                    break;
                case XmlFileType.ResumeCount:
                    mode = new LineType(model);
                    break;
                case XmlFileType.CallList:
                    mode = new BuilderSet(model, true);
                    break;
                case XmlFileType.Flow:
                case XmlFileType.ForeachFlow:
                case XmlFileType.TableModelDesigner:
                case XmlFileType.AlbumEditor:
                case XmlFileType.ProjectChooser:
                case XmlFileType.TemplateEditor:
                case XmlFileType.FileResolver:
                    mode = new SymbolSite(model);
                    break;
                case XmlFileType.EnableDeployment:
                    mode = new SolutionSite(model, model.DetachPciture, ConnectionProvider.File);
                    break;
                case XmlFileType.SetServer:
                    mode = new ActionSettings(model, model.UnregisterActivator, ConnectionProvider.Directory);
                    break;
                case XmlFileType.DatabaseEdit:
                    mode = new ActionSettings(model, model.Enable, ConnectionProvider.Directory);
                    break;
                case XmlFileType.DatabaseName:
                    mode = new ActionSettings(model, model.GenerateDatabase, ConnectionProvider.Directory);
                    break;
                case XmlFileType.CaptionPosition:
                    mode = new ActionSettings(model, model.HideWindow, ConnectionProvider.Directory);
                    break;
                case XmlFileType.TemplateDictionary:
                default:
                    mode = new FileResolver(model);
                    break;
            }
            return mode;
        }

        private void LoadReference(bool disposing)
        {
            if (keywordsList)
            {
                this.ExitIcon();
                keywordsList = false;
            }
        }

        protected virtual void ExitIcon()
        {
        }

        public void Dispose()
        {
            this.LoadReference(true);
            // No finalizer-run cleanup is needed once Dispose has run.
            GC.SuppressFinalize(this);
        }
    }
}
