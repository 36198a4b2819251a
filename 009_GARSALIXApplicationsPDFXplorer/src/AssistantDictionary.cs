/*
 * Produces gray image dictionaries from DriveLayout sources, choosing a converter from the color
 * space reported by DeleteEditor.ExitDevice. OpenOutline is the dispatcher. Packed byte formats go
 * to JoinStub, YUV410P passes the source stream through, YVYU422 converts decoded samples held in
 * an ActivityOptions, and everything else goes to DisableOutline. Each branch builds a ViewEditor
 * from the source's SortEmulator.QuoteCondition, sets outputInitialized to fontMap and a childPath
 * value, and stores a stream wrapped by TemplateResolver.ToggleBitmap. Gray levels use the weights
 * 0.299, 0.587 and 0.114, with 0.5 added before the byte cast.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using GARSALIX.Components.PDFRender4NET;
using GARSALIX.Components.PDFRender4NET.IO.Write.Primitives;

namespace GARSALIX.Applications.PDFXplorer
    {
    public class AssistantDictionary : ComponentDictionary
        {
        /// <summary>
        /// The constructor.
        /// </summary>
        public AssistantDictionary()   
            {
            }

        /// <summary>
        /// Vietnamese and DoubleByte share one decoder. The YUV410P branch copies no pixels and
        /// sets no addressDisposed entry, unlike JoinStub and DisableOutline.
        /// </summary>
        private ViewEditor OpenOutline(DriveLayout selectedX)
            {
            ViewEditor r = null; 
            if (selectedX.DeleteEditor.ExitDevice == UndellorLanguageEnum.Vietnamese ||
                    selectedX.DeleteEditor.ExitDevice == UndellorLanguageEnum.DoubleByte)
                {
                r = JoinStub(selectedX);
                }  
            else if (selectedX.DeleteEditor.ExitDevice == UndellorLanguageEnum.YUV410P)
                {
                r = new ViewEditor(selectedX.SortEmulator.QuoteCondition); 
                r[AspectSettings.outputInitialized] = AspectSettings.fontMap; 
                r[AspectSettings.childPath] = AspectSettings.filterLength; 
                // The source stream is wrapped as is, so this branch does no gray conversion.
                r.UnregisterActivator = TemplateResolver.ToggleBitmap(selectedX.GenerateRegistry); 
                }            
            else if (selectedX.DeleteEditor.ExitDevice == UndellorLanguageEnum.YVYU422)
                {
                r = FormatTextFile(selectedX); 
                }            
            else
                {
                r = DisableOutline(selectedX); 
                }
            return r;
            }

        /// <summary>
        /// Decodes either three-byte pixels or packed pixel pairs, depending on the layout; any
        /// other layout leaves tempOut empty.
        /// </summary>
        private ViewEditor JoinStub(DriveLayout selectedX)
            {
            BitmapEventArgs tempOut = new BitmapEventArgs();
            if (selectedX.ExitDevice == UndellorAlgorithmEnum.Zigzag)
                {
                byte[] buffer = new byte[3];
                // Stops at the first read that returns fewer than 3 bytes, so a trailing 1 or 2
                // bytes are dropped.
                while (selectedX.GenerateRegistry.Read(buffer, 0, 3) == 3)
                    {
                    byte gray = (byte)(0.299 * buffer[0] + 
                            0.587 * buffer[1] + 0.114 * buffer[2] + 0.5);
                    tempOut.WriteByte(gray);
                    }
                }
            else if (selectedX.ExitDevice == UndellorAlgorithmEnum.Snake)
                {
                bool flag = true;
                byte temp1 = 0;
                byte temp2 = 0;
                byte r = 0;
                byte g = 0;
                byte b = 0;
                // The outer counter steps by 2 over SaveComponent and the inner by 3 over
                // IncreaseForm, so a 4 by 9 source runs the body 2 × 3 = 6 times. The flag is
                // reset on each outer pass, so every pass starts with a two-byte read.
                for (int i = 0; i < selectedX.SaveComponent; i += 2)
                    {// Compute buffer every 'x' * 2 pixels.
                    flag = true;
                    for (int j = 0; j < selectedX.IncreaseForm; j += 3)
                        {// Compute 'x' pixels a time.
                        // Pixels alternate. The first of a pair reads two bytes; the second reads
                        // one more and reuses temp2, so each pair consumes three bytes.
                        if (flag)
                            {
                            temp1 = (byte)selectedX.GenerateRegistry.ReadByte();
                            temp2 = (byte)selectedX.GenerateRegistry.ReadByte();
                            // The AND masks keep only the high bits that carry each channel and
                            // clear the low bits.
                            r = (byte)(temp1 & 0xF8);
                            // Trace for temp1 = 0xFF, temp2 = 0x80: r = 248, g = 0x1FE0 & 0xFC =
                            // 224, b = 128. Gray is then 74.152 + 131.488 + 14.592 + 0.5 = 220.7,
                            // stored as 220.
                            g = (byte)(temp1 << 5 & 0xFC);
                            b = (byte)(temp2 & 0xF8);
                            }
                        else
                            {
                            temp1 = (byte)selectedX.GenerateRegistry.ReadByte();
                            // temp2 still holds the second byte read for the previous pixel; temp1
                            // is the newly read byte.
                            r = (byte)(temp2 << 5 & 0xF8);
                            g = (byte)(temp1 & 0xFC);
                            b = (byte)(temp1 << 3 & 0xF8);
                            }
                        byte gray = (byte)(0.299 * r + 0.587 * g + 0.114 * b + 0.5);
                        tempOut.WriteByte(gray);
                        flag = !flag;
                        }
                    }
                }
            // Rewinds before wrapping so the wrapped stream is read from its first byte.
            tempOut.Position = 0; 
            ViewEditor result = new ViewEditor(selectedX.SortEmulator.QuoteCondition); 
            result[AspectSettings.outputInitialized] = AspectSettings.fontMap; 
            result[AspectSettings.childPath] = AspectSettings.filterLength; 
            result[AspectSettings.addressDisposed] = new ImageLoader(8);
            result.UnregisterActivator = TemplateResolver.ToggleBitmap(tempOut); 
            return result;
            }

        /// <summary>
        /// Converts decoded samples rather than the stream. IncreaseForm runs on the
        /// ActivityOptions, and EditMenu is read as three bytes per pixel; e.g. 10 bytes give 3
        /// gray bytes and the last byte is ignored.
        /// </summary>
        private ViewEditor FormatTextFile(DriveLayout selectedX)
            {
            (selectedX.DeleteEditor as ActivityOptions).IncreaseForm(); 
            byte[] buffer = (selectedX.DeleteEditor as ActivityOptions).EditMenu; 
            byte[] grayData = new byte[buffer.Length / 3];  // Gray image data            
            for (int j = 0; j < grayData.Length; j += 1)
                {
                grayData[j] = (byte)(0.299 * buffer[3 * j + 0] + 
                        0.587 * buffer[3 * j + 1] + 0.114 * buffer[3 * j + 2] + 0.5);
                }            
            // The gray bytes go into a fresh ActivityOptions with a DiskContext. Only its
            // DisconnectBitmap is kept, as the result's childPath.
            ActivityOptions sst = new ActivityOptions();
            sst.AllocateView = new DiskContext();
            sst.RegisterConfig = grayData.Length; 
            sst.ExitTemplate = grayData; 
            ViewEditor result = new ViewEditor(selectedX.SortEmulator.QuoteCondition); 
            result[AspectSettings.outputInitialized] = AspectSettings.fontMap; 
            result[AspectSettings.childPath] = sst.DisconnectBitmap; 
            // The stored stream is the original source stream, not the gray bytes computed above.
            result.UnregisterActivator = TemplateResolver.ToggleBitmap(selectedX.GenerateRegistry); 
            return result;
            }           

        private ViewEditor DisableOutline(DriveLayout selectedX)
            {
            // Bytes per pixel, used both as the read size and as the count of values normalized.
            int rowLength = (int)selectedX.DeleteEditor.FormatTextFile;
            BitmapEventArgs memGray = new BitmapEventArgs();
            ViewEditor result; 
            // Only RGB24 is converted. For any other color space memGray stays empty, but the
            // result is still built.
            if (selectedX.DeleteEditor.ExitDevice == UndellorLanguageEnum.RGB24)
                {
                double[] pixel = new double[rowLength];
                // Each loop reads exactly one pixel into the urlLength buffer and stops at the
                // first short read.
                while (selectedX.GenerateRegistry.Read(urlLength, 0, 
                        rowLength) == rowLength)
                    {
                    for (int i = 0; i < rowLength; i += 1)
                        {
                        pixel[i] = urlLength[i] / 255.0;
                        }                

                    // urlLength is passed to SortEmulator together with the normalized pixel, and
                    // the gray level is computed from urlLength after that call.
                    selectedX.DeleteEditor.SortEmulator(pixel, 3, urlLength, 3);
                    byte gray = (byte)(0.299 * urlLength[0] + 
                            0.587 * urlLength[1] + 0.114 * urlLength[2] + 0.5);
                    memGray.WriteByte(gray);
                    }
                }

            memGray.Position = 0; 
            result = new ViewEditor(selectedX.SortEmulator.QuoteCondition); 
            result[AspectSettings.outputInitialized] = AspectSettings.fontMap; 
            result[AspectSettings.childPath] = AspectSettings.filterLength; 
            result[AspectSettings.addressDisposed] = new ImageLoader(8);
            result.UnregisterActivator = TemplateResolver.ToggleBitmap(memGray); 
            return result;
            }
        }    
    }
