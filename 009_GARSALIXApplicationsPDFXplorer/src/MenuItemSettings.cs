/*
 * Adds one clamped integer setting, DisposeReference, to the inherited EmulatorContext and
 * rebuilds a drawn appearance whenever that setting changes. The setting lives in a sub-store
 * under CloseAddin[ActivitySite.uriSet], created by the constructor or on demand by the setter
 * with a fixed type entry. DeployFile builds a store with an optional configuration entry and a
 * box sized from the page size, swapped according to the rotation value. It draws a line, a fill,
 * four corner points and a radius chosen by DisposeReference, then publishes the result under
 * CloseAddin[ActivitySite.fontEnabled] and in logList. SelectToolbar and ListClient write and read
 * DisposeReference as an XML attribute of one shared name.
 */
using System;
using System.Globalization;

namespace GARSALIX.Applications.PDFXplorer
{
    public class MenuItemSettings : EmulatorContext
    {
        public MenuItemSettings() : base()
        {
            valuesCache = (IconConverter)FileStream.ProcessOutline(2411958);
            // Builds the same sub-store shape that the DisposeReference setter creates on demand:
            // a fixed entry under previousOutput plus the initial value under handlerLength.
            MethodStack attachWindow = new MethodStack();
            attachWindow[ActivitySite.previousOutput] = ActivitySite.cancelHandle;
            attachWindow[ActivitySite.handlerLength] = new SelectionService(FileStream.AllocateMenu(2411962));
            CloseAddin[ActivitySite.uriSet] = attachWindow;
        }
        /// <summary>
        /// Wraps existing data without creating the sub-store, so DisposeReference returns its
        /// fallback until it is set.
        /// </summary>
        internal MenuItemSettings(MethodStack wrapperSet) : base(wrapperSet)
        {
            valuesCache = (IconConverter)FileStream.ProcessOutline(2411970);
        }

        public int DisposeReference
        {
            get
            {
                // Fallback used when the sub-store is missing; when the sub-store exists,
                // PublishAddin reads handlerLength with its own fallback.
                int disposeReference = FileStream.ProcessOutline(2411678);
                MethodStack attachWindow = CloseAddin[ActivitySite.uriSet] as MethodStack;
                if (attachWindow != null)
                {
                    disposeReference = attachWindow.PublishAddin(ActivitySite.handlerLength, FileStream.ProcessOutline(2411682));
                }
                return disposeReference;
            }
            set
            {
                // Values below or above the range bounded by these constants are replaced by a
                // bound value before storing, whether they come from code or from a parsed
                // attribute.
                if (value < FileStream.ProcessOutline(2411686))
                    value = FileStream.ProcessOutline(2411690);
                if (value > FileStream.ProcessOutline(2411694))
                    value = FileStream.ProcessOutline(2411698);
                MethodStack attachWindow = CloseAddin[ActivitySite.uriSet] as MethodStack;
                if (attachWindow == null)
                {
                    attachWindow = new MethodStack();
                    attachWindow[ActivitySite.previousOutput] = ActivitySite.cancelHandle;
                    CloseAddin[ActivitySite.uriSet] = attachWindow;
                }
                attachWindow[ActivitySite.handlerLength] = new SelectionService((double)value);
                // Every change redraws the appearance, because DeployFile picks the corner radius
                // from this value.
                DeployFile(FileStream.ProcessOutline(2411702) != 0);
            }
        }

        internal override void DeployFile(bool showDetails)
        {
            // Skips all rebuilding while activeUserData is set, leaving the previous appearance in
            // place.
            if (activeUserData) return;

            BookmarkStack replacementService = new BookmarkStack();
            replacementService[ActivitySite.lastNode] = ActivitySite.sessionMap;
            replacementService[ActivitySite.activeWindow] = ActivitySite.messageInstance;
            replacementService[ActivitySite.variableLength] = new SelectionService(FileStream.AllocateMenu(2411706));

            // procSet holds a single entry, versionHandle, and sits under colorDisposed in cfg,
            // which later becomes replacementService's parentFont entry.
            AspectFactory procSet = new AspectFactory();
            procSet.DisableQueue(ActivitySite.versionHandle);
            MethodStack cfg = new MethodStack();
            cfg[ActivitySite.colorDisposed] = procSet;
            string resolutionString = "";

            bool addConfiguration;
            // addConfiguration depends only on AddControl compared with two constants. When it is
            // true, a store using AddControl for both childLog and nodeDisposed is added under
            // cfg[previousTimer] with a fixed name, and resolutionString takes a fixed value that
            // BitmapHelper receives below.
            if (AddControl < FileStream.AllocateMenu(2411714))
                addConfiguration = (AddControl < FileStream.AllocateMenu(2411722) ? 1 : 0) == FileStream.ProcessOutline(2411730);
            else
                addConfiguration = FileStream.ProcessOutline(2411734) != 0;
            if (addConfiguration)
            {
                StoreInfo configurationService = new StoreInfo();
                configurationService[ActivitySite.lastNode] = ActivitySite.previousTimer;
                configurationService[ActivitySite.childLog] = new SelectionService(AddControl);
                configurationService[ActivitySite.nodeDisposed] = new SelectionService(AddControl);

                MethodStack t = new MethodStack();
                t[DeploymentProvider.FindCondition(547843)] = configurationService;
                cfg[ActivitySite.previousTimer] = t;
                resolutionString = DeploymentProvider.FindCondition(547860);
            }
            replacementService[ActivitySite.parentFont] = cfg;

            DiskQueue pageSize = RegisterReference;
            double width = pageSize.ResolveControl;
            double height = pageSize.AddPage;
            int rotation = CopyComponent;
            // For three of the rotation constants the swap flag takes a fixed value; for all other
            // rotation values it is true only when rotation equals the fourth constant. When it is
            // set, width and height trade places before the box is built.
            bool swapSides = rotation == FileStream.ProcessOutline(2411738) || rotation == FileStream.ProcessOutline(2411742) || rotation == FileStream.ProcessOutline(2411746)
                ? FileStream.ProcessOutline(2411754) != 0
                : rotation == FileStream.ProcessOutline(2411750);
            if (swapSides)
            {
                width = pageSize.AddPage;
                height = pageSize.ResolveControl;
            }
            // The array length is a constant; only the two slots indexed by constants are set
            // here, and any other slots keep the default 0.0.
            double[] boundingBox = new double[FileStream.ProcessOutline(2411758)];
            boundingBox[FileStream.ProcessOutline(2411762)] = width;
            boundingBox[FileStream.ProcessOutline(2411766)] = height;
            replacementService[ActivitySite.logAvailable] = new AspectFactory(boundingBox);

            // The second array is derived from the box and the rotation value by
            // FunctionEventArgs.ProcessOutline and stored under lastFont.
            double[] pdfViewerOptions = FunctionEventArgs.ProcessOutline(boundingBox, rotation);
            replacementService[ActivitySite.lastFont] = new AspectFactory(pdfViewerOptions);

            replacementService.DisposeProcess = new DiskContext();
            BitmapHelper.FindCondition(replacementService.DisposeProcess, resolutionString);

            ToolbarResolver iconHelper = new ToolbarResolver(replacementService);

            // Border defaults apply unless rootFont is set; in that case width, style and dash
            // pattern all come from rootFont, and the dash pattern may still be null.
            double borderWidth = FileStream.AllocateMenu(2411770);
            XmlFileCollection borderStyle = (XmlFileCollection)FileStream.ProcessOutline(2411778);
            double[] dashPattern = null;
            if (rootFont != null)
            {
                borderWidth = rootFont.ReplaceFunction;
                borderStyle = rootFont.AllocateMenu;
                dashPattern = rootFont.GenerateLine;
            }
            PartitionService line = null;
            BookmarkSerializer lineColor = NavigatePage();
            // No line is made when NavigatePage returns no colour or the width is not above the
            // constant, so SaveClient then receives a null line.
            if (lineColor != null && borderWidth > FileStream.AllocateMenu(2411782))
            {
                line = new PartitionService(lineColor, borderWidth);
                // Only the style matching the constant gets a dash pattern; a missing pattern is
                // replaced by a default array whose slots are filled from constants.
                if ((int)borderStyle == FileStream.ProcessOutline(2411794))
                {
                    if (dashPattern == null)
                    {
                        double[] defaultDash = new double[FileStream.ProcessOutline(2411798)];
                        defaultDash[FileStream.ProcessOutline(2411802)] = FileStream.AllocateMenu(2411806);
                        defaultDash[FileStream.ProcessOutline(2411814)] = FileStream.AllocateMenu(2411818);
                        dashPattern = defaultDash;
                    }
                    line.AttachControl = dashPattern;
                }
            }
            ReferenceStream fill = null;
            // Without SplitComponent the fill stays null and SaveClient draws no fill source.
            if (SplitComponent != null)
            {
                fill = new ReferenceStream(SplitComponent);
            }
            int quality = DisposeReference;
            // DisposeReference selects one of two radius constants, and Math.Min then caps the
            // radius at the width and at the height, each divided by a constant, so a small box
            // shrinks the radius.
            double radius = quality == FileStream.ProcessOutline(2411826) || quality == FileStream.ProcessOutline(2411830)
                ? FileStream.ProcessOutline(2411838) : FileStream.ProcessOutline(2411834);
            radius = Math.Min(Math.Min(width / FileStream.AllocateMenu(2411842), height / FileStream.AllocateMenu(2411850)), radius);
            EditorAttribute[] corners = new EditorAttribute[FileStream.ProcessOutline(2411858)];
            // Each corner point is inset from the box edges by the radius plus the border width
            // divided by a constant d. For example, with width 100, radius 5 and border width 2,
            // the right-hand x is 100 - 5 - 2/d, so a wider border pushes the points inward.
            corners[FileStream.ProcessOutline(2411862)] = new EditorAttribute(radius + borderWidth / FileStream.AllocateMenu(2411866), radius + borderWidth / FileStream.AllocateMenu(2411874));
            corners[FileStream.ProcessOutline(2411882)] = new EditorAttribute(width - radius - borderWidth / FileStream.AllocateMenu(2411886), radius + borderWidth / FileStream.AllocateMenu(2411894));
            corners[FileStream.ProcessOutline(2411902)] = new EditorAttribute(width - radius - borderWidth / FileStream.AllocateMenu(2411906), height - radius - borderWidth / FileStream.AllocateMenu(2411914));
            corners[FileStream.ProcessOutline(2411922)] = new EditorAttribute(radius + borderWidth / FileStream.AllocateMenu(2411926), height - radius - borderWidth / FileStream.AllocateMenu(2411934));
            // Draws through iconHelper, which wraps replacementService, using the line, fill,
            // corner points and radius plus two constant arguments.
            iconHelper.ResolveIcon.SaveClient(line, fill, corners, radius, FileStream.AllocateMenu(2411942), FileStream.ProcessOutline(2411950) != 0);

            // Runs after drawing, replacing DisposeProcess with the result of PathEditor.AddPage
            // before the store is published.
            replacementService.DisposeProcess = PathEditor.AddPage(replacementService.DisposeProcess);
            replacementService[ActivitySite.lineID] = ActivitySite.activeUri;

            MethodStack appearance = new MethodStack();
            appearance[ActivitySite.currentId] = replacementService;
            // Assigning fontEnabled and logList anew replaces any earlier appearance, so repeated
            // calls do not accumulate entries.
            CloseAddin[ActivitySite.fontEnabled] = appearance;
            logList = new DirectoryConverter(replacementService);
        }

        protected override void SelectToolbar(System.Xml.XmlWriter xwriter)
        {
            base.SelectToolbar(xwriter);    // call the back class method

            // Writes DisposeReference under the same attribute name that ListClient looks up,
            // followed by a second attribute with a fixed value.
            xwriter.WriteAttributeString(DeploymentProvider.FindCondition(547902), DisposeReference.ToString());
            xwriter.WriteAttributeString(DeploymentProvider.FindCondition(429161), DeploymentProvider.FindCondition(547921));
        }

        internal override void ListClient(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode element, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache atom)
        {
            base.ListClient(element, atom);  // call the back class method
            string s;
            if (element.Attributes.TryGetValue(atom.GetName(DeploymentProvider.FindCondition(547902)), out s))
            {
                int i;
                // A failed parse leaves i at 0; assigning through the DisposeReference setter then
                // clamps the value and rebuilds the appearance.
                int.TryParse(s, (NumberStyles)FileStream.ProcessOutline(2411954), CultureInfo.InvariantCulture, out i);
                DisposeReference = i;
            }
        }
    }
}
