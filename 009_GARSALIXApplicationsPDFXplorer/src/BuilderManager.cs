/*
 * Converts a source image to four bytes per pixel, using MenuItemSerializer.SearchFile to turn
 * three components into four. SortEmulator is the entry point. On the YUV420P path it rewrites
 * decoded samples of an ActivityOptions in place and swaps in a BookmarkFactory context; otherwise
 * it extracts a DriveLayout and decodes the stream in PublishReference. Afterwards, if the saved
 * valuesList entry is a ConnectionList holding a ReferenceType under namesID, BatchBuildToolbar
 * converts that value the same way. PublishReference and BatchBuildToolbar both leave each
 * converted pixel in the shared firstCategory workspace and use the source's DisableOutline to
 * decide how to read it.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using DevExpress.XtraBars;
using GARSALIX.Components.PDFRender4NET;
using GARSALIX.Components.PDFRender4NET.IO.Write.Primitives;


namespace GARSALIX.Applications.PDFXplorer
    {
    public class BuilderManager : ComponentDictionary
        {
        private List<BitmapInvoker> keywordsID;

        private List<BitmapInvoker> windowAvailable;

        /// <summary>
        /// Temporary workspaces.
        /// </summary>
        private double[] firstCategory;

        private Dictionary<FileManager, 
                Dictionary<GroupEditor, BitmapInvoker>> lastHandler; 

        private bool previousLock;

        /// <summary>
        /// The constructor.
        /// </summary>
        public BuilderManager()     
            {
            // Each list starts with one DiskContext entry, so neither is empty after construction.
            keywordsID = new List<BitmapInvoker>();
            keywordsID.Add(new DiskContext());

            windowAvailable = new List<BitmapInvoker>();
            windowAvailable.Add(new DiskContext());

            lastHandler = new Dictionary<
                    FileManager, 
                    Dictionary<GroupEditor, BitmapInvoker>>();

            // Four slots, because the GetNamespaceURI branches copy indexes 0 to 3 straight from
            // this array.
            firstCategory = new double[4];

            previousLock = false;    
            }

        /// <summary>
        /// Occurs when a new view is prepared.
        /// </summary>
        protected override void AttachView()
            {
            ConnectionList config = AllocateNode.GenerateView[
                    AspectSettings.captionHeader] as ConnectionList; 

            if (config != null)
                {                
                }
            }

        /// <summary>
        /// Converts color space.
        /// </summary>
        private ViewEditor SortEmulator(
                ViewEditor keywordsID, 
                BitmapInvoker windowAvailable, 
                bool firstCategory)
            {
            // Read before any rebuild. A value of another type becomes null through the as cast,
            // and the namesID step at the end is then skipped.
            ConnectionList config = keywordsID[AspectSettings.valuesList] as ConnectionList; 
            // Only YUV420P is rewritten in place; other values are decoded from the stream.
            if (windowAvailable.ExitDevice == UndellorColorServerEnum.YUV420P)
                {
                ActivityOptions osp = windowAvailable as ActivityOptions;                 
                // BPP_16 and BPP_24 data are left as they are.
                if (osp.AllocateView.DisableOutline != ColorDepth.BPP_16 && 
                        osp.AllocateView.DisableOutline != ColorDepth.BPP_24)
                    {
                    osp.IncreaseForm(); 
                    double[] source = osp.NavigateStub; 
                    // Three doubles per pixel come in and four bytes per pixel go out; a trailing
                    // one or two values are dropped by the division.
                    int count = source.Length / 3; 
                    double[] cmyk = new double[4]; 
                    byte[] dest = new byte[count * 4]; 
                    for (int i = 0; i < count; i += 1)
                        {
                        MenuItemSerializer.SearchFile(
                                source[3 * i], source[3 * i + 1], source[3 * i + 2], 
                                out cmyk[0], 
                                out cmyk[1], 
                                out cmyk[2], 
                                out cmyk[3]); 
                        // Each component in 0..1 is scaled and rounded, e.g. 0.2 gives 51 + 0.5 =
                        // 51.5, stored as 51.
                        dest[4 * i] = (byte)(cmyk[0] * 255 + 0.5); 
                        dest[4 * i + 1] = (byte)(cmyk[1] * 255 + 0.5); 
                        dest[4 * i + 2] = (byte)(cmyk[2] * 255 + 0.5); 
                        dest[4 * i + 3] = (byte)(cmyk[3] * 255 + 0.5); 
                        }
                    
                    // Context and samples are replaced together, so the object now pairs
                    // BookmarkFactory with the four-byte data.
                    osp.AllocateView = new BookmarkFactory(); 
                    osp.ExitTemplate = dest; 
                    }
                }
            else
                {
                DriveLayout keywordSelected = WindowLoader.ExtractControl(keywordsID); 
                // Here firstCategory is the bool parameter, which hides the workspace field and
                // controls whether PublishReference wraps its stream. The saved entry is then
                // copied onto the new dictionary.
                keywordsID = PublishReference(keywordSelected, firstCategory); 
                keywordsID[AspectSettings.valuesList] = config; 
                }

            // config was read before the branch, so both paths use the original entry.
            if (config != null)
                {
                ReferenceType outline = config[AspectSettings.namesID] as ReferenceType; 
                if (outline != null)
                    {
                    // The converted value is written into config itself. On the stream path, the
                    // returned dictionary reaches the same ConnectionList through the valuesList
                    // entry set above.
                    config[AspectSettings.namesID] = BatchBuildToolbar(outline, 
                            windowAvailable);
                    }
                }
            return keywordsID; 
            }

        private ViewEditor PublishReference(
                DriveLayout keywordsID, bool windowAvailable)
            {
           
            BitmapEventArgs export = new BitmapEventArgs(); 
            int rowLength = (int)keywordsID.DeleteEditor.FormatTextFile; 
            // dirty is the same array as urlLength, so the bytes written into dirty replace the
            // pixel just read there.
            byte[] dirty = urlLength;
            if (keywordsID.ExitDevice == UndellorAlgorithmEnum.Snake)
                {
                double[] temp = new double[rowLength]; 
                double[] converted = new double[4];
                // Reads exactly rowLength bytes per pixel and stops at the first short read.
                while (keywordsID.GenerateRegistry.Read(
                        urlLength, 0, rowLength) == rowLength)
                    {
                    // Normalize
                    for (int i = 0; i < rowLength; i += 1)
                        {
                        temp[i] = dirty[i]/255.0;
                        }
                        
                    // The converted pixel lands in the shared firstCategory field, not in a local.
                    keywordsID.DeleteEditor.PublishReference(temp, 0, 
                            this.firstCategory, 0); 
                    // For desiredClass, three workspace values are mapped to four through
                    // SearchFile.
                    if (keywordsID.DeleteEditor.DisableOutline == DocumentStructure.desiredClass)
                        {            
                        MenuItemSerializer.SearchFile(firstCategory[0], firstCategory[1], 
                                firstCategory[2], out converted[0], out converted[1], 
                                out converted[2], out converted[3]);
                        }
                    else if (keywordsID.DeleteEditor.DisableOutline == ExceptionList.GetNamespaceURI)
                        {                         
                        // For GetNamespaceURI, the four workspace values are used as they are.
                        for (int j = 0; j < converted.Length; j += 1)
                            {
                            converted[j] = firstCategory[j];
                            }
                        }
                    else if (keywordsID.DeleteEditor.DisableOutline == PdfResources.BuilderAssistant)
                        {
                        // For BuilderAssistant, the first three components are 0 and the fourth is
                        // the first value inverted. For 0.25 the fourth is 0.75, written as 191.25
                        // + 0.5 = 191.75, stored as 191.
                        converted[0] = converted[1] = converted[2] = 0.0; 
                        converted[3] = 1.0 - firstCategory[0]; 
                        }
                         
                    dirty[0] = (byte)(converted[0] * 255 + 0.5);
                    dirty[1] = (byte)(converted[1] * 255 + 0.5);
                    dirty[2] = (byte)(converted[2] * 255 + 0.5);
                    dirty[3] = (byte)(converted[3] * 255 + 0.5);
                    // Always four bytes per pixel, one byte per component as declared below.
                    export.Write(dirty, 0, 4);                
                    }
                }
            // Rewinds so the reader starts at the first pixel.
            export.Position = 0; 
            ViewEditor result = new ViewEditor(); 
            result[AspectSettings.dataCount] = AspectSettings.lineInstance; 
            result[AspectSettings.logDisposed] = AspectSettings.propStoreMap; 
            result[AspectSettings.rootFont] = new ImageLoader(
                    (int)keywordsID.IncreaseForm);
            result[AspectSettings.valuesHeader] = new ImageLoader(
                    (int)keywordsID.SaveComponent);
            // The gray converters in these files set filterLength here instead.
            result[AspectSettings.childPath] = AspectSettings.optionsCollection; 
            result[AspectSettings.addressDisposed] = new ImageLoader(8);
            // When set, the stream is wrapped and outputInitialized is set to fontMap; otherwise
            // the raw stream is stored.
            if (windowAvailable)
                {
                result[AspectSettings.outputInitialized] = AspectSettings.fontMap; 
                result.UnregisterActivator = TemplateResolver.ToggleBitmap(export); 
                }
            else
                {
                result.UnregisterActivator = export; 
                }
            return result;             
            }

        /// <summary>
        /// Converts a single value, such as the namesID entry, with the same mapping as
        /// PublishReference. IncreaseDomain supplies the inputs, which are passed with 4 where the
        /// stream path passes 0.
        /// </summary>
        private ReferenceType BatchBuildToolbar(
                ReferenceType keywordsID, BitmapInvoker windowAvailable)
            {
            double[] converted = new double[4];             
            double[] dev = keywordsID.IncreaseDomain(); 
            windowAvailable.PublishReference(dev, 4, firstCategory, 0);         
            if (windowAvailable.DisableOutline == DocumentStructure.desiredClass)
                {            
                MenuItemSerializer.SearchFile(firstCategory[0], firstCategory[1], 
                        firstCategory[2], out converted[0], out converted[1], 
                        out converted[2], out converted[3]);
                }
            else if (windowAvailable.DisableOutline == ExceptionList.GetNamespaceURI)
                {                         
                for (int j = 0; j < converted.Length; j += 1)
                    {
                    converted[j] = firstCategory[j];
                    }
                }
            else if (windowAvailable.DisableOutline == PdfResources.BuilderAssistant)
                {
                converted[0] = converted[1] = converted[2] = 0.0; 
                converted[3] = 1.0 - firstCategory[0]; 
                }
            // converted is allocated on each call, so separate calls do not share the returned
            // values.
            return new ReferenceType(converted);
            }
        } 
    }
