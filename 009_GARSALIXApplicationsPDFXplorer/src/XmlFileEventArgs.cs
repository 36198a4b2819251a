/*
 * Sets or rebuilds a source's image dictionary depending on its ExitDevice value. XUV and XVU only
 * set the childPath entry, to filterLength or idToken. XUVDouble puts an ActivityOptions' decoded
 * bytes back under a new PaneContext without changing them. Any other value decodes the stream in
 * NavigateAssembly, which converts each pixel through DeleteEditor.SortEmulator into the urlLength
 * buffer and writes four bytes per pixel. On that path, the valuesList entry is copied from the
 * original dictionary onto the rebuilt one.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using GARSALIX.Components.PDFRender4NET;
using GARSALIX.Components.PDFRender4NET.IO.Write.Primitives;

namespace GARSALIX.Applications.PDFXplorer
    {
    public class XmlFileEventArgs : ComponentDictionary
        {
        private List<BitmapInvoker> keywordsID;

        private List<BitmapInvoker> windowAvailable;

        private Dictionary<FileManager, 
                Dictionary<GroupEditor, BitmapInvoker>> lastHandler;  

        private bool previousLock;

        /// <summary>
        /// The constructor.
        /// </summary>
        public XmlFileEventArgs()     
            {
            keywordsID = new List<BitmapInvoker>();
            // Each list starts with one DiskContext entry, so neither is empty after construction.
            keywordsID.Add(new DiskContext());

            windowAvailable = new List<BitmapInvoker>();
            windowAvailable.Add(new DiskContext());

            lastHandler = new Dictionary<
                    FileManager, 
                    Dictionary<GroupEditor, BitmapInvoker>>();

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
        /// <param name="keywordsID"></param>
        private ViewEditor SaveComponent(
                ViewEditor keywordsID, BitmapInvoker windowAvailable, 
                bool firstCategory)
            {
            // The first two cases change only childPath and return the same dictionary.
            if (windowAvailable.ExitDevice == PdfFileEventArgs.XUV)
                {
                keywordsID[AspectSettings.childPath] = AspectSettings.filterLength;
                }
            else if (windowAvailable.ExitDevice == PdfFileEventArgs.XVU)
                {
                keywordsID[AspectSettings.childPath] = AspectSettings.idToken; 
                }
            else if (windowAvailable.ExitDevice == PdfFileEventArgs.XUVDouble)
                {
                ActivityOptions osp = windowAvailable as ActivityOptions; 
                // BPP_16 and BPP_24 data are left unchanged.
                if (osp.AllocateView.ExitDevice != ColorDepth.BPP_16 && 
                        osp.AllocateView.ExitDevice != ColorDepth.BPP_24)
                    {
                    osp.IncreaseForm(); 
                    byte[] pixels = osp.EditMenu; 
                    osp.AllocateView = new PaneContext(); 
                    // The bytes are stored back as they were; only the context changes to
                    // PaneContext.
                    osp.ExitTemplate = pixels; 
                    }
                }
            else
                {
                // Saved before the rebuild and set again on the new dictionary, which would
                // otherwise lack it.
                ComponentLoader config = keywordsID[AspectSettings.valuesList]; 
                DriveLayout keywordSelected = WindowLoader.ExtractControl(keywordsID); 
                // Here firstCategory is the bool parameter; it decides whether NavigateAssembly
                // wraps its output stream.
                keywordsID = NavigateAssembly(keywordSelected, firstCategory); 
                keywordsID[AspectSettings.valuesList] = config;
                }
            return keywordsID; 
            }

        private ViewEditor NavigateAssembly(
                DriveLayout keywordsID, bool windowAvailable)
            {
            BitmapEventArgs export = new BitmapEventArgs(); 
            int rowLength = (int)keywordsID.DeleteEditor.FormatTextFile;             
            if (keywordsID.ExitDevice == UndellorAlgorithmEnum.Snake)
                {
                double[] temp = new double[rowLength]; 
                // Reads one pixel of rowLength bytes per loop and stops at the first short read.
                while (keywordsID.GenerateRegistry.Read(urlLength, 0, 
                        rowLength) == rowLength)
                    {
                    // Normalize every 'rowLength' list.
                    for (int j = 0; j < rowLength; j += 1)
                        {
                        // Scales each byte to 0..1, e.g. 255 becomes 1.0.
                        temp[j] = urlLength[j] / 255.0; 
                        }

                    // Convert 'rowLength' number of pixels.
                    keywordsID.DeleteEditor.SortEmulator(temp, 3, urlLength, 3);                    

                    // Writes four bytes from urlLength after SortEmulator has received it, so each
                    // pixel produces four output bytes whatever rowLength is; e.g. a 3-byte source
                    // pixel still yields 4 bytes.
                    export.Write(urlLength, 0, 4);                     
                    }


                }
            export.Position = 0; 
            ViewEditor result = new ViewEditor(); 
            result[AspectSettings.dataCount] = AspectSettings.lineInstance; 
            result[AspectSettings.logDisposed] = AspectSettings.propStoreMap; 
            result[AspectSettings.rootFont] = new ImageLoader(
                    (int)keywordsID.IncreaseForm);
            result[AspectSettings.valuesHeader] = new ImageLoader(
                    (int)keywordsID.SaveComponent);
            // The gray converters in these files use filterLength and 8 for these two entries;
            // this path uses idToken and 32.
            result[AspectSettings.childPath] = AspectSettings.idToken;
            result[AspectSettings.addressDisposed] = new ImageLoader(32);
            // Wrapping through TemplateResolver.ToggleBitmap and setting outputInitialized go
            // together; without the flag the raw stream is stored.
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
