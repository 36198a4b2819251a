/*
 * Adapts pixel output to five kinds of destination images through DriveStream subclasses. Each
 * class holds one destination image and, in the methods it overrides, makes absolute coordinates
 * relative by subtracting the image origin kept in syncObjectEnabled. It then hands a row, an
 * offset and data to containerHandle or, in DomainTable, copies bytes in directly. FileSettings
 * and EmulatorSettings first reduce each packed int to alpha and a gray level in a scratch buffer.
 * ConditionResolver splits each int into four bytes, and AssistantLayout passes ints through.
 * EmulatorSettings alone computes flat offsets, with rootName as the row width.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer {
    /// <summary>
    /// Destination is an AspectType whose DisableQueue holds one byte array per row; pixels are
    /// written as gray and alpha bytes built in the scratch buffer colorInitialized.
    /// </summary>
    internal class FileSettings : DriveStream {
        // Private fields
        private AspectType wrapperSet;
        private byte[] colorInitialized;
        // Private constants
        private const int childCaption = 65536;

        internal FileSettings(AspectType wrapperSet) {
            this.wrapperSet = wrapperSet;
            // Scratch buffer for converted pixels; its tabled size caps how many pixels one
            // ReplaceFunction call can convert, since writing past it throws
            // IndexOutOfRangeException.
            colorInitialized = new byte[FileStream.ProcessOutline(70697)];
        }
        internal override int AddPage(int wrapperSet)
        {
            // Splits the packed int into four byte fields by shift and mask.
            byte alpha = (byte)(wrapperSet >> FileStream.ProcessOutline(70541) & FileStream.ProcessOutline(70545));
            byte red = (byte)(wrapperSet >> FileStream.ProcessOutline(70549) & FileStream.ProcessOutline(70553));

            byte green = (byte)(wrapperSet >> FileStream.ProcessOutline(70557) & FileStream.ProcessOutline(70561));
            byte blue = (byte)(wrapperSet & FileStream.ProcessOutline(70565));
            byte gray = (byte)((red + green + blue) / FileStream.ProcessOutline(70569));    //  Compute the average gray level
            // Recombines alpha, shifted back up, with gray in the low bits; the separate colour
            // fields are not kept.
            return alpha << FileStream.ProcessOutline(70573) | gray;
        } // AddPage


        internal override void GenerateLine(ClientAttribute wrapperSet) 
        {
            // row is the scanline, and last, from OrderClient, is the bound tested against index
            // on each pass over the span entries in syncObjectEnabled.
            int row = wrapperSet.LoadDrive;
            int last = wrapperSet.OrderClient();

            int index = FileStream.ProcessOutline(70577);

            byte[][] rows = this.wrapperSet.DisableQueue;
            while ((index > last ? 1 : 0) == FileStream.ProcessOutline(70585)) {
                SymbolFactory segment = wrapperSet.syncObjectEnabled[index];
                // Rows and columns are made relative to the image origin: with origin column 10
                // and row 20, scanline 25 and span start 14, it writes rows[5] from offset 4,
                // passing on the span's length and its offset into propStoreCount.
                containerHandle.FindCondition(rows[row - this.wrapperSet.syncObjectEnabled.colorInitialized], segment.wrapperSet - this.wrapperSet.syncObjectEnabled.wrapperSet, segment.colorInitialized, wrapperSet.activeCancel, wrapperSet.propStoreCount, segment.childCaption);
                index += FileStream.ProcessOutline(70581);
            }
        } // GenerateLine
        /// <summary>
        /// Converts childCaption packed pixels from idInstance, starting at currentCategory, into
        /// scratch, then hands the run to containerHandle for row colorInitialized from column
        /// wrapperSet, along with the containerHandle bytes and outputInitialized.
        /// </summary>
        internal override void ReplaceFunction(int wrapperSet, int colorInitialized, int childCaption, int[] idInstance, int currentCategory, byte[] containerHandle, int outputInitialized) {
            byte red;
            byte green;
            byte blue;
            byte alpha;
            byte[][] rows;
            for (int i = FileStream.ProcessOutline(70589); i < childCaption; i += FileStream.ProcessOutline(70637)) {
                alpha = (byte)(idInstance[currentCategory + i] >> FileStream.ProcessOutline(70593) & FileStream.ProcessOutline(70597));
                red = (byte)(idInstance[currentCategory + i] >> FileStream.ProcessOutline(70601) & FileStream.ProcessOutline(70605));

                green = (byte)(idInstance[currentCategory + i] >> FileStream.ProcessOutline(70609) & FileStream.ProcessOutline(70613));
                blue = (byte)(idInstance[currentCategory + i] & FileStream.ProcessOutline(70617));
                this.colorInitialized[FileStream.ProcessOutline(70621) * i] = (byte)((red + green + blue) / FileStream.ProcessOutline(70625));    //  Compute the average gray level
                // Alpha fills the companion slot of pixel i, at a tabled offset from its gray
                // byte.
                this.colorInitialized[FileStream.ProcessOutline(70629) * i + FileStream.ProcessOutline(70633)] = alpha;
            }


            rows = this.wrapperSet.DisableQueue;

            // One call covers the whole run; the row is taken relative to the image's top, the
            // start column relative to its left, and currentCategory is scaled before being passed
            // as the scratch offset.
            this.containerHandle.FindCondition(rows[colorInitialized - this.wrapperSet.syncObjectEnabled.colorInitialized], wrapperSet - this.wrapperSet.syncObjectEnabled.wrapperSet, childCaption, this.colorInitialized, currentCategory * FileStream.ProcessOutline(70641), containerHandle, outputInitialized);
        } // ReplaceFunction


        /// <summary>
        /// Copies a block currentCategory rows high and idInstance wide from the source at column
        /// colorInitialized, row childCaption to this image at column containerHandle, row
        /// outputInitialized, optionally through a mask.
        /// </summary>
        internal override void ResolveControl(PartitionSettings wrapperSet, 
                           int colorInitialized, int childCaption, 
                           int idInstance, int currentCategory,
                           int containerHandle, int outputInitialized, DeviceProvider rootName,
                           int managerID)  
        {
            
            // The source must be a PartitionFactory; any other type makes the as-cast null and
            // reading DisableQueue throws NullReferenceException.
            byte[][] sourceRows = ((object)wrapperSet as PartitionFactory).DisableQueue;

            // By default the mask is read from the same column as the source.
            int maskOffset = colorInitialized;
            int maskStep = FileStream.ProcessOutline(70645);

            byte[][] mask;
            byte[][] rows;

            // Without a mask a synthetic one is built: one filled row of rootName bytes, all set
            // to the same tabled value, read from a tabled offset.
            if (rootName == null)  
            {  
                managerID = FileStream.ProcessOutline(70649);
                maskOffset = FileStream.ProcessOutline(70653);

                mask = new byte[FileStream.ProcessOutline(70657)][];
                mask[FileStream.ProcessOutline(70661)] = new byte[wrapperSet.rootName];

                for (int j = FileStream.ProcessOutline(70665); j < wrapperSet.rootName; j += FileStream.ProcessOutline(70677))
                {
                    mask[FileStream.ProcessOutline(70669)][j] = (byte)FileStream.ProcessOutline(70673);
                }
            } else {
                // A given mask must be an AspectType; its rows are chosen by i * maskStep for each
                // block row.
                maskStep = FileStream.ProcessOutline(70681);
                mask = ((object)rootName as AspectType).DisableQueue;
            }
               

            rows = this.wrapperSet.DisableQueue;
            // For each block row, both destination and source rows are made relative to their
            // images' tops, the destination column relative to its left, and the source column is
            // scaled before the call.
            for (int i = FileStream.ProcessOutline(70685); i < currentCategory; i += FileStream.ProcessOutline(70693)) {

                this.containerHandle.FindCondition(rows[i + outputInitialized - this.wrapperSet.syncObjectEnabled.colorInitialized], containerHandle - this.wrapperSet.syncObjectEnabled.wrapperSet, idInstance,

                 sourceRows[i + childCaption - wrapperSet.syncObjectEnabled.colorInitialized], colorInitialized * FileStream.ProcessOutline(70689),

                mask[i * maskStep], maskOffset);

            }

        } // ResolveControl

    }



    /// <summary>
    /// Same pixel conversion as FileSettings, but the PathLoader destination keeps all pixels in
    /// one flat byte array with rootName as the row width, so each position is computed rather than
    /// looked up by row.
    /// </summary>
    internal class EmulatorSettings : DriveStream {

        private PathLoader wrapperSet;
        private byte[] colorInitialized;
        private const int childCaption = 16384;
        

        internal EmulatorSettings(PathLoader wrapperSet) {
            this.wrapperSet = wrapperSet;
            // Scratch buffer whose tabled size caps the pixels one ReplaceFunction call can
            // convert.
            colorInitialized = new byte[FileStream.ProcessOutline(70853)];
        }
        internal override int AddPage(int wrapperSet) 
        {
            byte alpha = (byte)(wrapperSet >> FileStream.ProcessOutline(70701) & FileStream.ProcessOutline(70705));
            byte red = (byte)(wrapperSet >> FileStream.ProcessOutline(70709) & FileStream.ProcessOutline(70713));

            byte green = (byte)(wrapperSet >> FileStream.ProcessOutline(70717) & FileStream.ProcessOutline(70721));
            byte blue = (byte)(wrapperSet & FileStream.ProcessOutline(70725));
            byte gray = (byte)((red + green + blue) / FileStream.ProcessOutline(70729));    //  Compute the average gray level
             
            return alpha << FileStream.ProcessOutline(70733) | gray;
        } // AddPage
        internal override void GenerateLine(ClientAttribute wrapperSet) {
            int row = wrapperSet.LoadDrive;
            int last = wrapperSet.OrderClient();

            int index = FileStream.ProcessOutline(70737);

            while ((index > last ? 1 : 0) == FileStream.ProcessOutline(70749)) {
                SymbolFactory segment = wrapperSet.syncObjectEnabled[index];
                // Flat offset = (relative row * rootName + relative column) * a tabled scale: with
                // origin (0, 0), rootName 100, row 3 and column 7, the unscaled index is 3*100 + 7
                // = 307.
                containerHandle.ProcessOutline(this.wrapperSet.DisableQueue, ((row - this.wrapperSet.syncObjectEnabled.colorInitialized) * this.wrapperSet.rootName + (segment.wrapperSet - this.wrapperSet.syncObjectEnabled.wrapperSet)) *
                   FileStream.ProcessOutline(70741), segment.colorInitialized, wrapperSet.activeCancel, wrapperSet.propStoreCount, segment.childCaption);
                index += FileStream.ProcessOutline(70745);
            }
        } // GenerateLine

        internal override void ReplaceFunction(int wrapperSet, int colorInitialized, int childCaption, int[] idInstance, int currentCategory, byte[] containerHandle, int outputInitialized) {
            byte red;
            byte green;
            byte blue;
            byte alpha;

            int i = FileStream.ProcessOutline(70753);
            for (; i < childCaption; i += FileStream.ProcessOutline(70801)) {
                alpha = (byte)(idInstance[currentCategory + i] >> FileStream.ProcessOutline(70757) & FileStream.ProcessOutline(70761));
                red = (byte)(idInstance[currentCategory + i] >> FileStream.ProcessOutline(70765) & FileStream.ProcessOutline(70769));

                green = (byte)(idInstance[currentCategory + i] >> FileStream.ProcessOutline(70773) & FileStream.ProcessOutline(70777));
                blue = (byte)(idInstance[currentCategory + i] & FileStream.ProcessOutline(70781));
                this.colorInitialized[FileStream.ProcessOutline(70785) * i] = (byte)((red + green + blue) / FileStream.ProcessOutline(70789));    
                this.colorInitialized[FileStream.ProcessOutline(70793) * i + FileStream.ProcessOutline(70797)] = alpha;
            }

           
            // Same flat-offset rule as GenerateLine, applied to row colorInitialized and column
            // wrapperSet.
            this.containerHandle.ProcessOutline(this.wrapperSet.DisableQueue, ((colorInitialized - this.wrapperSet.syncObjectEnabled.colorInitialized) * this.wrapperSet.rootName + (wrapperSet - 
                this.wrapperSet.syncObjectEnabled.wrapperSet)) * FileStream.ProcessOutline(70805), childCaption, this.colorInitialized, currentCategory * FileStream.ProcessOutline(70809), containerHandle, outputInitialized);
        } // ReplaceFunction

        internal override void ResolveControl(PartitionSettings wrapperSet,
                           int colorInitialized, int childCaption, int idInstance,
                           int currentCategory, int containerHandle, int outputInitialized,
                           DeviceProvider rootName, int managerID) 
        {
            // The source must be a PathLoader; any other type makes the as-cast null and this line
            // throws NullReferenceException.
            byte[] source = ((object)wrapperSet as PathLoader).DisableQueue;

            int maskOffset = colorInitialized;
            // The mask stride defaults to the source's width, so mask index i * maskStride +
            // maskOffset follows the source layout.
            int maskStride = wrapperSet.rootName;
            byte[] mask;

            // Without a mask, a flat one of rootName bytes is filled with a tabled value, and the
            // stride and offset come from the table instead.
            if (rootName == null) {
                managerID = FileStream.ProcessOutline(70813);
                maskOffset = FileStream.ProcessOutline(70817);
                maskStride = FileStream.ProcessOutline(70821);

                
                mask = new byte[wrapperSet.rootName];

                for (int j = FileStream.ProcessOutline(70825); j < wrapperSet.rootName; j += FileStream.ProcessOutline(70833)) {
                    mask[j] = (byte)FileStream.ProcessOutline(70829);
                }
            } else {
                // A given mask must be an AddinSettings; its flat DisableQueue is read with the
                // source stride.
                mask = ((object)rootName as AddinSettings).DisableQueue;
            }
            for (int i = FileStream.ProcessOutline(70837); i < currentCategory; i += FileStream.ProcessOutline(70849)) {
                // Both sides use the flat-offset rule, each with its own origin and rootName
                // width, and the mask index moves on by maskStride for each block row.
                this.containerHandle.ProcessOutline(this.wrapperSet.DisableQueue, ((i + outputInitialized - this.wrapperSet.syncObjectEnabled.colorInitialized) * this.wrapperSet.rootName + (containerHandle - 
                    this.wrapperSet.syncObjectEnabled.wrapperSet)) * FileStream.ProcessOutline(70841),

                     idInstance, source, ((i + childCaption - wrapperSet.syncObjectEnabled.colorInitialized) * wrapperSet.rootName + colorInitialized) * FileStream.ProcessOutline(70845), mask, i * maskStride + maskOffset
                );
            }

        }
    }

    /// <summary>
    /// The RegistrySite&lt;int&gt; destination stores ints per row, so pixels reach
    /// containerHandle.DisconnectBookmark unconverted and no scratch buffer is needed.
    /// </summary>
    internal class AssistantLayout : DriveStream {
        // Private fields
        private RegistrySite<int> idInstance;

        internal AssistantLayout(RegistrySite<int> wrapperSet) {
            idInstance = wrapperSet;
        }

        // Public methods
        internal override void GenerateLine(ClientAttribute wrapperSet) {
            int row = wrapperSet.LoadDrive;
            int last = wrapperSet.OrderClient();

            int index = FileStream.ProcessOutline(71001);
          
            while ((index > last ? 1 : 0) == FileStream.ProcessOutline(71009)) {
                SymbolFactory segment = wrapperSet.syncObjectEnabled[index];
                // Same span walk as FileSettings, but columns are not scaled and rows are int
                // arrays.
                containerHandle.DisconnectBookmark(idInstance.DisableQueue[row - idInstance.syncObjectEnabled.colorInitialized], segment.wrapperSet - idInstance.syncObjectEnabled.wrapperSet, segment.colorInitialized, wrapperSet.activeCancel, wrapperSet.propStoreCount, segment.childCaption);
                index += FileStream.ProcessOutline(71005);
            }

        } // GenerateLine

        internal override void ReplaceFunction(int wrapperSet, int colorInitialized, int childCaption, int[] idInstance, int currentCategory, byte[] containerHandle, int outputInitialized) {
            // Forwards the caller's int array and currentCategory offset as they are, after making
            // row and column relative to the image origin.
            this.containerHandle.DisconnectBookmark(this.idInstance.DisableQueue[colorInitialized - this.idInstance.syncObjectEnabled.colorInitialized], wrapperSet - this.idInstance.syncObjectEnabled.wrapperSet, childCaption, idInstance, currentCategory, containerHandle, outputInitialized);
        } // ReplaceFunction

        internal override void ResolveControl(PartitionSettings wrapperSet, 
                           int colorInitialized, int childCaption, 
                           int idInstance, int currentCategory,
                           int containerHandle, int outputInitialized, DeviceProvider rootName,
                           int managerID)  
        {
            // Source rows are int arrays from a RegistrySite<int>; any other source type makes
            // this cast null.
            int[][] sourceRows = ((object)wrapperSet as RegistrySite<int>).DisableQueue;

            int maskOffset = colorInitialized;
            int maskStep = FileStream.ProcessOutline(71013);

            byte[][] mask;

            if (rootName == null)  
            {  
                managerID = FileStream.ProcessOutline(71017);
                maskOffset = FileStream.ProcessOutline(71021);

                mask = new byte[FileStream.ProcessOutline(71025)][];
                mask[FileStream.ProcessOutline(71029)] = new byte[wrapperSet.rootName];

                for (int j = FileStream.ProcessOutline(71033); j < wrapperSet.rootName; j += FileStream.ProcessOutline(71045))
                {
                    mask[FileStream.ProcessOutline(71037)][j] = (byte)FileStream.ProcessOutline(71041);
                }
            } else {
                maskStep = FileStream.ProcessOutline(71049);
                mask = ((object)rootName as AspectType).DisableQueue;
            }
                
            

            for (int i = FileStream.ProcessOutline(71053); i < currentCategory; i += FileStream.ProcessOutline(71057)) {

                // Unlike the byte-based classes, the source column colorInitialized is passed
                // unscaled, matching the int rows on both sides.
                this.containerHandle.DisconnectBookmark(this.idInstance.DisableQueue[i + outputInitialized - this.idInstance.syncObjectEnabled.colorInitialized], containerHandle - this.idInstance.syncObjectEnabled.wrapperSet, idInstance,

                 sourceRows[i + childCaption - wrapperSet.syncObjectEnabled.colorInitialized], colorInitialized,

                mask[i * maskStep], maskOffset);

            }

        } // ResolveControl
        
    }

    /// <summary>
    /// The RegistrySite&lt;byte&gt; destination holds byte rows; each packed int is split into four
    /// bytes in scratch, and column offsets are scaled by a tabled factor.
    /// </summary>
    internal class ConditionResolver : DriveStream {
        // Private fields
        private RegistrySite<byte> wrapperSet;
        private byte[] colorInitialized;
        // Private constants
        private const int childCaption = 65536;


        internal ConditionResolver(RegistrySite<byte> wrapperSet) {
            this.wrapperSet = wrapperSet;
            colorInitialized = new byte[FileStream.ProcessOutline(71261)];
        }


        // Public methods
        internal override void GenerateLine(ClientAttribute wrapperSet) {
            int row = wrapperSet.LoadDrive;
            int last = wrapperSet.OrderClient();
            int index = FileStream.ProcessOutline(71117);
            while ((index > last ? 1 : 0) == FileStream.ProcessOutline(71129)) {
                SymbolFactory segment = wrapperSet.syncObjectEnabled[index];

                // Column relative to the image's left, scaled to a byte position within the row.
                containerHandle.DetachSolution(this.wrapperSet.DisableQueue[row - this.wrapperSet.syncObjectEnabled.colorInitialized], (segment.wrapperSet - this.wrapperSet.syncObjectEnabled.wrapperSet) * FileStream.ProcessOutline(71121), segment.colorInitialized, wrapperSet.activeCancel, wrapperSet.propStoreCount, segment.childCaption);
                index += FileStream.ProcessOutline(71125);
            }
        } // GenerateLine

        internal override void ReplaceFunction(int wrapperSet, int colorInitialized, int childCaption, int[] idInstance, int currentCategory, byte[] containerHandle, int outputInitialized) {
            for (int i = FileStream.ProcessOutline(71133); i < childCaption; i += FileStream.ProcessOutline(71193)) {
                // The four fields go to tabled offsets within pixel i's group, so their order in
                // the buffer is set by these offsets, not by the order of the shifts.
                this.colorInitialized[FileStream.ProcessOutline(71137) * i + FileStream.ProcessOutline(71141)] = (byte)(idInstance[currentCategory + i] >> FileStream.ProcessOutline(71145) & FileStream.ProcessOutline(71149));
                this.colorInitialized[FileStream.ProcessOutline(71153) * i] = (byte)(idInstance[currentCategory + i] >> FileStream.ProcessOutline(71157) & FileStream.ProcessOutline(71161));
                this.colorInitialized[FileStream.ProcessOutline(71165) * i + FileStream.ProcessOutline(71169)] = (byte)(idInstance[currentCategory + i] >> FileStream.ProcessOutline(71173) & FileStream.ProcessOutline(71177));
                this.colorInitialized[FileStream.ProcessOutline(71181) * i + FileStream.ProcessOutline(71185)] = (byte)(idInstance[currentCategory + i] & FileStream.ProcessOutline(71189));
            }

            // Hands the converted run to DetachSolution with the destination column and scratch
            // offset both scaled.
            this.containerHandle.DetachSolution(this.wrapperSet.DisableQueue[colorInitialized - this.wrapperSet.syncObjectEnabled.colorInitialized], (wrapperSet - this.wrapperSet.syncObjectEnabled.wrapperSet) * FileStream.ProcessOutline(71197), childCaption, this.colorInitialized, currentCategory * FileStream.ProcessOutline(71201), containerHandle, outputInitialized);
        } // ReplaceFunction

        internal override void ResolveControl(PartitionSettings wrapperSet, 
                           int colorInitialized, int childCaption, 
                           int idInstance, int currentCategory,
                           int containerHandle, int outputInitialized, DeviceProvider rootName,
                           int managerID)  
        {
            // The source must be a RegistrySite<byte>; any other type makes the cast null and
            // reading DisableQueue throws NullReferenceException.
            byte[][] sourceRows = ((object)wrapperSet as RegistrySite<byte>).DisableQueue;

            int maskOffset = colorInitialized;
            int maskStep = FileStream.ProcessOutline(71205);

            byte[][] mask;

            // Mask handling matches FileSettings: a synthetic filled row when none is given,
            // otherwise AspectType mask rows chosen by maskStep.
            if (rootName == null)  
            {  
                managerID = FileStream.ProcessOutline(71209);
                maskOffset = FileStream.ProcessOutline(71213);

                mask = new byte[FileStream.ProcessOutline(71217)][];
                mask[FileStream.ProcessOutline(71221)] = new byte[wrapperSet.rootName];

                for (int j = FileStream.ProcessOutline(71225); j < wrapperSet.rootName; j += FileStream.ProcessOutline(71237))
                {
                    mask[FileStream.ProcessOutline(71229)][j] = (byte)FileStream.ProcessOutline(71233);
                }
            } else {
                maskStep = FileStream.ProcessOutline(71241);
                mask = ((object)rootName as AspectType).DisableQueue;
            }
               

            for (int i = FileStream.ProcessOutline(71245); i < currentCategory; i += FileStream.ProcessOutline(71257)) {

                // Destination and source columns are both scaled to byte positions, and rows are
                // made relative to each image's top.
                this.containerHandle.DetachSolution(this.wrapperSet.DisableQueue[i + outputInitialized - this.wrapperSet.syncObjectEnabled.colorInitialized], (containerHandle - this.wrapperSet.syncObjectEnabled.wrapperSet) * FileStream.ProcessOutline(71249),

                 sourceRows[i + childCaption - wrapperSet.syncObjectEnabled.colorInitialized], colorInitialized * FileStream.ProcessOutline(71253),

                mask[i * maskStep], maskOffset);

            }

        } // ResolveControl
        
    }

    /// <summary>
    /// An AspectType destination that takes span data as raw bytes; only DisableVector and
    /// GenerateLine are overridden here, and the rest comes from DriveStream.
    /// </summary>
    internal class DomainTable : DriveStream {
        // Private fields
        private AspectType currentCategory;

        internal DomainTable(AspectType wrapperSet) {
            currentCategory = wrapperSet;
        }

        //  Public methods

        internal override DeviceProvider DisableVector() {
            // Returns the wrapped destination image itself.
            return currentCategory;
        }


        internal override void GenerateLine(ClientAttribute wrapperSet) {
            int row = wrapperSet.LoadDrive;
            int last = wrapperSet.OrderClient();

            int index = FileStream.ProcessOutline(71421);
            while ((index > last ? 1 : 0) == FileStream.ProcessOutline(71429)) {
                SymbolFactory segment = wrapperSet.syncObjectEnabled[index];
                // Copies segment.colorInitialized bytes from the line's propStoreCount at
                // segment.childCaption straight into the row; Buffer.BlockCopy throws
                // ArgumentException if either range runs past its array.
                System.Buffer.BlockCopy(wrapperSet.propStoreCount, segment.childCaption,
                              currentCategory.DisableQueue[row - currentCategory.syncObjectEnabled.colorInitialized], segment.wrapperSet - currentCategory.syncObjectEnabled.wrapperSet, segment.colorInitialized);
                index += FileStream.ProcessOutline(71425);
            }
        }
    }
} // namespace
