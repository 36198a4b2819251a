/*
 * Turns a source image into one gray byte per pixel. It does this in one of two ways: by rewriting
 * the decoded samples of a color-space object in place, or by decoding a stream into a new image
 * dictionary. BuildDevice is the entry point. On the RGB555 path it folds four-byte pixels into
 * gray and swaps the object's context; otherwise it extracts a DriveLayout through WindowLoader
 * and hands it to IncreaseForm. IncreaseForm reads the stream one row at a time, converts each
 * pixel through DeleteEditor into the shared firstCategory workspace, and fills the result's
 * width, height and stream entries. BuildDevice then copies the original valuesList entry onto
 * whatever dictionary it returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using DevExpress.XtraBars;
using GARSALIX.Components.PDFRender4NET;
using GARSALIX.Components.PDFRender4NET.IO.Write.Primitives;


namespace GARSALIX.Applications.PDFXplorer
    {
    public class ActivatorList : ComponentDictionary
        {
        private List<BitmapInvoker> keywordsID;

        private List<BitmapInvoker> windowAvailable;

        /// <summary>
        /// Temporary workspaces.
        /// </summary>
        private double[] firstCategory;

        private Dictionary<FileManager, 
                Dictionary<GroupEditor, BitmapInvoker>> lastHandler;  

        /// <summary>
        /// The constructor.
        /// </summary>
        public ActivatorList()     
            {
            // Each list starts with one DiskContext entry, so neither is empty after construction.
            keywordsID = new List<BitmapInvoker>();
            keywordsID.Add(new DiskContext());

            windowAvailable = new List<BitmapInvoker>();
            windowAvailable.Add(new DiskContext());

            lastHandler = new Dictionary<
                    FileManager, 
                    Dictionary<GroupEditor, BitmapInvoker>>();

            // This workspace has three slots. In IncreaseForm, DeleteEditor.PublishReference
            // writes each converted pixel here. The desiredClass branch then reads indexes 0 to 2,
            // and the BuilderAssistant branch reads only index 0.
            firstCategory = new double[3];    
            }

        /// <summary>
        /// Calls ToggleAssistant only when the collection has a FormatTextFile whose ExitDevice is
        /// neither YUV444P nor YUV422P. A null FormatTextFile short-circuits the test before
        /// ExitDevice is read.
        /// </summary>
        protected override void ExitProject(StreamCollection keywordsID)
            {
            if (keywordsID.FormatTextFile != null && 
                    keywordsID.FormatTextFile.ExitDevice != UndellorLanguageEnum.YUV444P && 
                    keywordsID.FormatTextFile.ExitDevice != UndellorLanguageEnum.YUV422P)
                {
                keywordsID.ToggleAssistant();
                }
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
        /// <param name="keywordsID"></param>
        private ViewEditor BuildDevice(
                ViewEditor keywordsID, BitmapInvoker windowAvailable, 
                bool firstCategory)
            {
            // The valuesList entry is read before any rebuild because the else branch replaces
            // keywordsID with a new dictionary; the assignment just before the return carries the
            // entry over.
            ComponentLoader config = keywordsID[AspectSettings.valuesList]; 
            // Only the RGB555 case is rewritten in place; every other value goes through the
            // stream decoder in IncreaseForm.
            if (windowAvailable.ExitDevice == UndellorColorServerEnum.RGB555)
                {
                ActivityOptions osp = windowAvailable as ActivityOptions; 
                // Data already at BPP_32 is left untouched, so the dictionary comes back unchanged
                // apart from the valuesList write.
                if (osp.AllocateView.DisableOutline != ColorDepth.BPP_32)
                    {
                    osp.IncreaseForm(); 
                    byte[] src = osp.EditMenu; 
                    // Four bytes per pixel. A length that is not a multiple of four loses its
                    // trailing bytes through integer division, e.g. 10 bytes give 2 gray pixels.
                    int count = src.Length / 4; 
                    byte[] dest = new byte[count]; 
                    for (int i = 0; i < count; i += 1)
                        {
                        // Weighted sum of bytes 0, 1 and 2 of each pixel, with the fourth byte
                        // ignored and 0.5 added so the byte cast rounds. For 200, 100, 50 the sum
                        // is 59.8 + 58.7 + 5.7 = 124.2, plus 0.5 is 124.7, stored as 124.
                        dest[i] = (byte)(0.299 * src[4 * i] + 
                                0.587 * src[4 * i + 1] + 0.114 * src[4 * i + 2] +
                                0.5);
                        }

                    // The context is swapped along with the samples, the same DiskContext and
                    // gray-bytes pairing that AssistantDictionary.FormatTextFile uses.
                    osp.AllocateView = new DiskContext(); 
                    osp.ExitTemplate = dest; 
                    }
                }
            else
                {
                // Decodes from the stream instead. Here firstCategory is the bool parameter, which
                // hides the workspace field and decides whether IncreaseForm wraps its output
                // stream.
                DriveLayout keywordSelected = WindowLoader.ExtractControl(keywordsID); 
                keywordsID = IncreaseForm(keywordSelected, firstCategory);
                }
            // On the RGB555 path this writes back the value the entry already held; on the other
            // path it moves the entry onto the new dictionary.
            keywordsID[AspectSettings.valuesList] = config; 

            return keywordsID; 
            }

        /// <summary>
        /// Reads a block per row and emits one gray byte per pixel.
        /// </summary>
        private ViewEditor IncreaseForm(
                DriveLayout keywordsID, bool windowAvailable)
            {
            BitmapEventArgs export = new BitmapEventArgs();             
            // Bytes per pixel in the stream; each pixel spans rowLength consecutive bytes of the
            // row buffer.
            int rowLength = (int)keywordsID.DeleteEditor.FormatTextFile;
            // Pixels per row. It also becomes the result's rootFont entry, while dataLength, the
            // row count, becomes valuesHeader.
            int columnLength = keywordsID.IncreaseForm; 
            int dataLength = keywordsID.SaveComponent;
            // Decided once before the loop; when true, DeleteEditor conversion is skipped for
            // every pixel.
            bool greyImage = keywordsID.DeleteEditor.ExitDevice == 
                    UndellorLanguageEnum.YUV400P; 
            
            // Only Snake layouts are decoded. Any other layout leaves export empty, but the result
            // still gets its width, height and format entries.
            if (keywordsID.ExitDevice == UndellorAlgorithmEnum.Snake)
                {
                double[] temp = new double[rowLength];             
                double r = 0.0; 
                double g = 0.0; 
                double b = 0.0;  
                double gray = 0.0; 
                // Holds one row, columnLength pixels of rowLength bytes each; e.g. 100 pixels of 3
                // bytes give a 300-byte buffer that is reused for every row.
                byte[] buffer = new byte[keywordsID.IncreaseForm * rowLength]; 
                for (int i = 0; i < dataLength; i += 1)
                    {// Compute buffer every 'x' pixels.
                    // Reads repeat until the buffer is full; a short tail at the end of the
                    // stream is zeroed.
                    int readCount = 0;
                    while (readCount < buffer.Length)
                        {
                        int n = keywordsID.GenerateRegistry.Read(buffer, readCount, 
                                buffer.Length - readCount);
                        if (n <= 0)
                            {
                            break;
                            }
                        readCount += n;
                        }
                    // Without this clear, a short final read would leave bytes from the previous
                    // row in the buffer.
                    Array.Clear(buffer, readCount, buffer.Length - readCount);
                    for (int j = 0; j < columnLength; j += 1)
                        {// Compute 'x' pixels a time.
                        if (greyImage)
                            {
                            // A gray source holds rowLength bytes per pixel; the first is the level.
                            gray = buffer[j * rowLength];
                            // Gray source bytes are already 0 to 255, so there is no scaling;
                            // adding 0.5 to a whole number does not change the truncated result.
                            export.WriteByte((byte)(gray + 0.5)); 
                            }
                        else
                            {
                            // Normalize every 'rowLength' list.
                            for (int k = 0; k < rowLength; k += 1)
                                {
                                // Scales each byte to 0..1, e.g. 128 becomes about 0.502.
                                temp[k] = buffer[j * rowLength + k]/255.0; 
                                }

                            // Convert 'rowLength' number of pixels.
                            keywordsID.DeleteEditor.PublishReference(
                                    temp, 3, this.firstCategory, 0);
                            // The converted pixel was written into the shared firstCategory field,
                            // so its contents hold only until the next pixel.
                            // DeleteEditor.DisableOutline picks how to read it.
                            if (keywordsID.DeleteEditor.DisableOutline == 
                                    DocumentStructure.desiredClass)
                                {          
                                // Weighted sum of the three converted components. They are in
                                // 0..1, so scaling to a byte happens only when the value is
                                // written.
                                gray = 0.299*firstCategory[0] + 0.587*firstCategory[1] +
                                            0.114*firstCategory[2];
                                }
                            else if (keywordsID.DeleteEditor.DisableOutline == 
                                ExceptionList.GetNamespaceURI)
                                {                 
                                // ExtractControl reads firstCategory from index 0 and returns r, g
                                // and b by reference; these are then weighted the same way.
                                MenuItemSerializer.ExtractControl(firstCategory, 0, 
                                        ref r, ref g, ref b); 
                                gray = (0.299 * r + 0.587 * g + 0.114 * b); 
                                }
                            else if (keywordsID.DeleteEditor.DisableOutline == 
                                        PdfResources.BuilderAssistant)
                                {                         
                                // A single-component result is used directly as the gray level.
                                gray = firstCategory[0];
                                }
 
                            // Turns 0..1 into a rounded byte, e.g. 0.5 gives 127.5 + 0.5 = 128.
                            export.WriteByte((byte)(gray*255 + 0.5)); 
                            }
                        }
                    }
                }

            // Rewinds so that whoever reads UnregisterActivator starts at the first gray byte.
            export.Position = 0; 
            ViewEditor result = new ViewEditor(); 
            result[AspectSettings.dataCount] = AspectSettings.lineInstance; 
            result[AspectSettings.logDisposed] = AspectSettings.propStoreMap; 
            // Width in pixels; valuesHeader below carries the row count.
            result[AspectSettings.rootFont] = new ImageLoader(
                    (int)keywordsID.IncreaseForm);
            result[AspectSettings.valuesHeader] = new ImageLoader(
                    (int)keywordsID.SaveComponent);
            result[AspectSettings.childPath] = AspectSettings.filterLength; 
            // The gray and four-byte converters in these files set 8 here;
            // XmlFileEventArgs.NavigateAssembly sets 32.
            result[AspectSettings.addressDisposed] = new ImageLoader(8);
            // When the flag is set, the stream goes through TemplateResolver.ToggleBitmap and
            // outputInitialized is set to fontMap. Otherwise the raw stream is stored and
            // outputInitialized is left unset.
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
        }
    }
