using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
   #region DriveLayout

   /// <summary>
   /// Represents image data.
   /// </summary>
   public class DriveLayout
   {
      #region Fields

      /// <summary>
      /// The attributes table.
      /// </summary>
      private ViewEditor keywordsID;
      /// <summary>
      /// Where the image data are available.
      /// </summary>
      private bool windowAvailable;
      /// <summary>
      /// The colors table.
      /// </summary>
      private VectorList firstCategory;
      /// <summary>
      /// The image width.
      /// </summary>
      private int lastHandler;
      /// <summary>
      /// The image height.
      /// </summary>
      private int previousLock;
      /// <summary>
      /// The length of the first diagonal of the source quadrilateral.
      /// </summary>
      private double uriSet;
      /// <summary>
      /// The length of the second diagonal of the source quadrilateral.
      /// </summary>
      private double urlCollection;
      /// <summary>
      /// The length of the base of the source quadrilateral.
      /// </summary>
      private double urlLength;
      /// <summary>
      /// The length of the base of the destination quadrilateral.
      /// </summary>
      private double firstPropStore;
      /// <summary>
      /// The text to be drawn.
      /// </summary>
      private string linePosition;
      /// <summary>
      /// The address of the source quadrilateral corners.
      /// </summary>
      private PartitionCollection[] managerCache;
      /// <summary>
      /// The image stream.
      /// </summary>
      private StreamBuffer activeWrapper;
      /// <summary>
      /// The soft mask when the image has alpha.
      /// </summary>
      private DriveLayout nextUrl;
      /// <summary>
      /// The color mask when the image has an indexed, grayscale or RGB image.
      /// </summary>
      private int[] activePropStore;
      /// <summary>
      /// The number of components of the image.
      /// </summary>
      private int rootVariable;
      /// <summary>
      /// Quantizer to reduce the number of bits.
      /// </summary>
      private BitmapInvoker versionMap;
      private byte[] pathCollection;
      /// <summary>
      /// The red color.
      /// </summary>
      private byte reasonList;
      /// <summary>
      /// The green color.
      /// </summary>
      private byte logCount;
      /// <summary>
      /// The blue color.
      /// </summary>
      private byte nodeInitialized;
      /// <summary>
      /// The alpha value.
      /// </summary>
      private byte firstValues;
      #endregion

      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="DriveLayout" /> class.
      /// </summary>
      internal DriveLayout()
      {
         // All four fill components start at zero, which OpenStream treats as clearing the buffer.
         this.firstValues = 0;
         this.nodeInitialized = this.logCount = this.reasonList = 0;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="DriveLayout" /> class that is a deep copy of the specified image.
      /// </summary>
      /// <param name="keywordsID">The image of type <see cref="DriveLayout" />.</param>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public DriveLayout(DriveLayout keywordsID)
         : this()
      {
         this.keywordsID = keywordsID.keywordsID;
         windowAvailable = keywordsID.windowAvailable;
         firstCategory = keywordsID.firstCategory;
         lastHandler = keywordsID.lastHandler;
         previousLock = keywordsID.previousLock;
         uriSet = keywordsID.uriSet;
         urlCollection = keywordsID.urlCollection;
         urlLength = keywordsID.urlLength;
         firstPropStore = keywordsID.firstPropStore;
         linePosition = keywordsID.linePosition;
         managerCache = keywordsID.managerCache;
         // The stream is taken through GenerateRegistry, not shared, so copies do not move each
         // other's read position. The soft mask is deep-copied in the same way below, while the
         // tables and arrays stay shared.
         activeWrapper = keywordsID.activeWrapper.GenerateRegistry();
         rootVariable = keywordsID.rootVariable;
         versionMap = keywordsID.versionMap;
         activePropStore = keywordsID.activePropStore;
         if (keywordsID.nextUrl != null)
         {
            this.nextUrl = new DriveLayout(keywordsID.nextUrl);
         }
      }
      #endregion

      #region Properties

      /// <summary>
      /// Gets or sets the attributes table.
      /// </summary>
      /// <value>A value of type <see cref="ViewEditor" />.</value>
      public ViewEditor SortEmulator
      {
         get { return keywordsID; }
         internal set { keywordsID = value; }
      }

      /// <summary>
      /// Gets or sets a values indicating if the image date are available.
      /// </summary>
      /// <value>A value of type <see cref="Boolean" />.</value>
      public bool PublishReference
      {
         get { return windowAvailable; }
         internal set { windowAvailable = value; }
      }

      /// <summary>
      /// Gets a value indicating if the image has an alpha channel.
      /// </summary>
      /// <value>A value of type <see cref="Boolean" />.</value>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public bool BatchBuildToolbar
      {
         get
         {
            bool result = false;
            PdfBoolean value = keywordsID[AspectSettings.handlerInstance] as PdfBoolean;
            if (value != null)
            {
               result = value.EditPage;
            }
            return result;
         }
      }

      /// <summary>
      /// Gets or sets the colors table.
      /// </summary>
      /// <value>A value of type <see cref="VectorList" />.</value>
      public VectorList BuildDevice
      {
         get { return firstCategory; }
         internal set { firstCategory = value; }
      }

      /// <summary>
      /// Gets or sets the image width.
      /// </summary>
      /// <value>A value of type <see cref="Int32" />.</value>
      public int IncreaseForm
      {
         get { return lastHandler; }
         internal set { lastHandler = value; }
      }

      /// <summary>
      /// Gets or sets the image height.
      /// </summary>
      /// <value>A value of type <see cref="Int32" />.</value>
      public int SaveComponent
      {
         get { return previousLock; }
         internal set { previousLock = value; }
      }

      /// <summary>
      /// Gets or sets the length of the first diagonal of the source quadrilateral.
      /// </summary>
      /// <value>A value of type <see cref="Double" />.</value>
      public double NavigateAssembly
      {
         get { return uriSet; }
         internal set { uriSet = value; }
      }

      /// <summary>
      /// Gets or sets the length of the second diagonal of the source quadrilateral.
      /// </summary>
      /// <value>A value of type <see cref="Double" />.</value>
      public double UncheckTextFile
      {
         get { return urlCollection; }
         internal set { urlCollection = value; }
      }

      /// <summary>
      /// Gets or sets the length of the base of the source quadrilateral.
      /// </summary>
      /// <value>A value of type <see cref="Double" />.</value>
      public double AllocateNode
      {
         get { return urlLength; }
         internal set { urlLength = value; }
      }

      /// <summary>
      /// Gets or sets the length of the base of the destination quadrilateral.
      /// </summary>
      /// <value>A value of type <see cref="Double" />.</value>
      public double EnableWindow
      {
         get { return firstPropStore; }
         internal set { firstPropStore = value; }
      }

      /// <summary>
      /// Gets or sets the text to be drawn.
      /// </summary>
      /// <value>A value of type <see cref="String" />.</value>
      public string SearchLine
      {
         get { return linePosition; }
         internal set { linePosition = value; }
      }

      /// <summary>
      /// Gets or sets the address of the source quadrilateral corners.
      /// </summary>
      /// <value>A value of type <see cref="PartitionCollection" /> array.</value>
      public PartitionCollection[] SelectResource
      {
         get { return managerCache; }
         internal set
         {
            managerCache = value;
            // Corners 1 and 3 give the first diagonal and corners 0 and 2 the second, so the array
            // needs at least four corners. For corners (0,0), (4,0), (4,3), (0,3), the diagonal
            // from corner 1 to corner 3 is sqrt(16 + 9) = 5.
            uriSet = Math.Sqrt((managerCache[1].SearchFile - managerCache[3].SearchFile) * (managerCache[1].SearchFile - managerCache[3].SearchFile) +
                (managerCache[1].RebuildToolbar - managerCache[3].RebuildToolbar) * (managerCache[1].RebuildToolbar - managerCache[3].RebuildToolbar));
            urlCollection = Math.Sqrt((managerCache[0].SearchFile - managerCache[2].SearchFile) * (managerCache[0].SearchFile - managerCache[2].SearchFile) +
                (managerCache[0].RebuildToolbar - managerCache[2].RebuildToolbar) * (managerCache[0].RebuildToolbar - managerCache[2].RebuildToolbar));
         }
      }

      /// <summary>
      /// Gets or sets the image stream.
      /// </summary>
      /// <value>A value of type <see cref="StreamBuffer" />.</value>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public StreamBuffer GenerateRegistry
      {
         get { return activeWrapper; }
         set { activeWrapper = value; }
      }

      /// <summary>
      /// Gets or sets the soft mask when the image has an alpha channel.
      /// </summary>
      /// <value>A value of type <see cref="DriveLayout" />.</value>
      public DriveLayout DisconnectBitmap
      {
         get { return nextUrl; }
         internal set { nextUrl = value; }
      }

      /// <summary>
      /// Gets or sets the color mask to be used when the image is an indexed, grayscale or RGB image.
      /// </summary>
      /// <value>A value of type <see cref="Int32" /> array.</value>
      public int[] CheckDialog
      {
         get { return activePropStore; }
         internal set { activePropStore = value; }
      }

      /// <summary>
      /// Gets or sets the number of components of the image.
      /// </summary>
      /// <value>A value of type <see cref="Int32" />.</value>
      public int ExitDevice
      {
         get { return rootVariable; }
         internal set { rootVariable = value; }
      }

      /// <summary>
      /// Gets or sets the quantizer to reduce the number of bits.
      /// </summary>
      /// <value>A value of type <see cref="BitmapInvoker" />.</value>
      public BitmapInvoker DeleteEditor
      {
         get { return versionMap; }
         internal set { versionMap = value; }
      }

      public byte[] CopyProcess
      {
         get { return pathCollection; }
         internal set { pathCollection = value; }
      }

      #endregion

      #region Methods

      /// <summary>
      /// Copies the image data to the specified stream.
      /// </summary>
      /// <param name="keywordsID">The destination stream.</param>
      /// <param name="windowAvailable">An enumeration value that specifies the copy mode.</param>
      public void DisableAddin(Stream keywordsID, AspectResolver windowAvailable)
      {
         if (activeWrapper == null)
         {
            throw new InvalidOperationException(LineManager.ExtractControl(624568));
         }
         // This mode writes the stored bytes as they are, without decoding or re-encoding.
         if (windowAvailable == AspectResolver.previousLock)
         {
            activeWrapper.WriteTo(keywordsID);
         }
         else
         {
            StreamBuffer iStream = activeWrapper;
            // For Flate-encoded data, the decoded image is rebuilt from the attributes table and
            // its stream is used in place of the raw one.
            if (firstCategory == VectorList.FlateVector || firstCategory == VectorList.FlateVectorLossy)
            {
               DriveLayout image = WindowLoader.ExtractControl(this.keywordsID);
               iStream = image.GenerateRegistry;
            }
            switch (windowAvailable)
            {
               case AspectResolver.uriSet:
                  iStream.WriteTo(keywordsID);
                  break;
               case AspectResolver.keywordsID:
               case AspectResolver.windowAvailable:
               case AspectResolver.firstCategory:
                  // The mode's enum value is passed on as an int, so these three modes share one
                  // encoder path.
                  UncheckDevice(iStream, keywordsID, (int)windowAvailable);
                  break;
               case AspectResolver.lastHandler:
                  ToggleMenu(iStream, keywordsID);
                  break;
            }
         }
         // The stored stream is rewound after every mode so that a later call reads from the start
         // again.
         activeWrapper.Position = 0;
      }

      /// <summary>
      /// Writes the image data to the specified stream.
      /// </summary>
      /// <param name="keywordsID">The source stream.</param>
      /// <param name="windowAvailable">The destination stream.</param>
      /// <param name="firstCategory">The copy mode.</param>
      private void UncheckDevice(StreamBuffer keywordsID, Stream windowAvailable, int firstCategory)
      {
         const int DEFAULT_CAPACITY = 32768;
         StoreStream validator = StoreStream.InputFile;
         if (versionMap != null)
         {
            validator = versionMap.ExitDevice;
         }
         if (validator == StoreStream.PdfIccCodec)
         {
            validator = (versionMap as ToolboxResolver).ToggleMenu.ExitDevice;
         }
         // The data is encoded as it is unless the image has three components and a colour space
         // converter is set. When the converter is a ToolboxResolver, its inner converter decides
         // the path.
         if (rootVariable != 3 || validator == StoreStream.InputFile)
         {
            // The raw bytes are decoded first. The encoder is then given the decoded stream, not
            // the source.
            Group4Encoder decoder = new Group4Encoder(lastHandler, previousLock, keywordsID, false);
            StreamBuffer iDecoded = decoder.NavigateAssembly();
            decoder = null;
            short algorithm = (short)NativeList.InstantiateForm;
            if (this.keywordsID[AspectSettings.pathCache] != null)
            {
               // With a pathCache entry present, the named flag in the attributes table chooses
               // between two algorithms. Otherwise the same check is made on the propStoreLength
               // entry, if there is one.
               algorithm = (short)(this.keywordsID.SelectFile(LineManager.ExtractControl(502059), false) ? NativeList.SqlModule : NativeList.SearchDialog);
            }
            else
            {
               PdfDictionary local = this.keywordsID[AspectSettings.propStoreLength] as PdfDictionary;
               if (local != null)
               {
                  algorithm = (short)(local.SelectFile(LineManager.ExtractControl(499624), false) ? NativeList.SqlModule : NativeList.ShowDataForm);
               }
            }
            GroupSettings mce = new GroupSettings(lastHandler, previousLock, iDecoded);
            mce.FormatTextFile = rootVariable;
            mce.SearchLine = algorithm;
            // This path uses a 4096 argument, against 16384 on the colour-space path below.
            mce.SelectResource(windowAvailable, DEFAULT_CAPACITY, firstCategory, 4096);
         }
         else
         {
            GroupSettings mce = new GroupSettings(lastHandler, previousLock, keywordsID);
            mce.FormatTextFile = rootVariable;
            switch (versionMap.ExitDevice)
            {
               case StoreStream.BinaryModuleLoad:
               case StoreStream.TextModuleLoad:
                  mce.SearchLine = (short)NativeList.SearchTopToolbar;
                  break;
               case StoreStream.BinaryDeviceLoad:
               case StoreStream.TextDeviceLoad:
                  mce.SearchLine = (short)NativeList.DockPanel;
                  break;
               case StoreStream.PdfIndexedCodec:
                  mce.SearchLine = (short)NativeList.SaveOptions;
                  (versionMap as ActivityOptions).IncreaseForm();
                  mce.SortEmulator = (versionMap as ActivityOptions).EditMenu;
                  break;
               case StoreStream.TextActivityLoad:
                  mce.SearchLine = (short)NativeList.GroupBox;
                  break;
               default:
                  {
                     // Each pixel reads FormatTextFile bytes and scales them to 0..1, so 128
                     // becomes about 0.502. The converter then writes three output bytes for the
                     // pixel. The result is handed over as a separate rewound stream.
                     BitmapEventArgs mde = new BitmapEventArgs();
                     byte[] buffer = new byte[3];
                     byte[] uncoded = new byte[versionMap.FormatTextFile];
                     double[] source = new double[versionMap.FormatTextFile];
                     for (int row = 0; row < previousLock; row++)
                     {
                        for (int col = 0; col < lastHandler; col++)
                        {
                           keywordsID.Read(uncoded, 0, uncoded.Length);
                           for (int i = 0; i < source.Length; i++)
                           {
                              source[i] = uncoded[i] / 255.0;
                           }
                           versionMap.SortEmulator(source, 0, buffer, 0);
                           mde.Write(buffer, 0, buffer.Length);
                        }
                     }
                     mde.Position = 0;
                     mce.DisableOutline = mde;
                     mce.SearchLine = (short)NativeList.SearchDialog;
                  }
                  break;
            }
            mce.SelectResource(windowAvailable, DEFAULT_CAPACITY, firstCategory, 16384);
         }
      }

      /// <summary>
      /// Writes the image data to the specified stream. A soft mask or a color mask, when present, is written as the alpha channel.
      /// </summary>
      /// <param name="keywordsID">The source stream.</param>
      /// <param name="windowAvailable">The destination stream.</param>
      private void ToggleMenu(StreamBuffer keywordsID, Stream windowAvailable)
      {
         bool flag = true;
         StreamBuffer softMask = null;
         if (nextUrl != null)
         {
            // The soft mask is used only when it matches the image width and height and its
            // ExitDevice is 8. It is then read one byte per pixel in step with the image.
            if (nextUrl.IncreaseForm == this.IncreaseForm && nextUrl.SaveComponent == this.SaveComponent &&
                nextUrl.ExitDevice == 8)
            {
               softMask = nextUrl.activeWrapper;
               softMask.Position = 0;
               flag = false;
            }
         }
         // A colour-key array needs at least eight entries before it counts.
         if (activePropStore != null && activePropStore.Length >= 8)
         {
            flag = false;
         }
         StoreStream validator = StoreStream.InputFile;
         if (versionMap != null)
         {
            validator = versionMap.ExitDevice;
         }
         if (validator == StoreStream.PdfIccCodec)
         {
            validator = (versionMap as ToolboxResolver).ToggleMenu.ExitDevice;
         }
         if (validator == StoreStream.InputFile || validator == StoreStream.BinaryModuleLoad || validator == StoreStream.BinaryDeviceLoad ||
             validator == StoreStream.TextDeviceLoad || validator == StoreStream.PdfIndexedCodec)
         {
            if (versionMap != null && !flag && (versionMap.ExitDevice == StoreStream.BinaryDeviceLoad ||
                                               versionMap.ExitDevice == StoreStream.TextDeviceLoad))
            {
               // Each pixel is expanded from three bytes to four, and the fourth byte becomes the
               // alpha.
               byte[] buffer = new byte[4];
               keywordsID.Position = 0;
               BitmapEventArgs mme = new BitmapEventArgs();
               for (int i = 0; i < lastHandler * previousLock; i++)
               {
                  // The return value of Read is not checked. A short read leaves the previous
                  // pixel's bytes in the buffer.
                  keywordsID.Read(buffer, 0, 3);
                  if (softMask != null)
                  {
                     buffer[3] = (byte)softMask.ReadByte();
                  }
                  else
                  {
                     byte opaqueness = 0;
                     // The colour key holds a min/max pair per channel in entries 0–5. A pixel
                     // that lies inside all three ranges gets alpha 0, and any other pixel gets
                     // 255. For example, with ranges 0–10, 0–10 and 0–10, the pixel (5,5,5)
                     // becomes transparent.
                     if (buffer[0] < activePropStore[0] || buffer[0] > activePropStore[1] || buffer[1] < activePropStore[2] ||
                         buffer[1] > activePropStore[3] || buffer[2] < activePropStore[4] || buffer[2] > activePropStore[5])
                     {
                        opaqueness = 255;
                     }
                     buffer[3] = opaqueness;
                  }
                  mme.Write(buffer, 0, buffer.Length);
               }
               mme.Position = 0;
               keywordsID = mme;
            }
            AssemblyEventArgs mcg = new AssemblyEventArgs(this.lastHandler, this.previousLock, keywordsID);
            mcg.FormatTextFile = this.rootVariable;
            // Without a converter the encoder is told the data needs no conversion.
            if (versionMap == null)
            {
               mcg.PublishReference = StoreStream.InputFile;
            }
            else
            {
               mcg.PublishReference = versionMap.ExitDevice;
               if (versionMap.ExitDevice == StoreStream.PdfIndexedCodec)
               {
                  (versionMap as ActivityOptions).IncreaseForm();
                  mcg.SortEmulator = (versionMap as ActivityOptions).EditMenu;
               }
            }
            mcg.ListActivity(windowAvailable);
         }
         else
         {
            BitmapEventArgs mme = new BitmapEventArgs();
            // The output is three bytes per pixel, plus a fourth alpha byte only when a soft mask
            // is used.
            int count = 3;
            if (softMask != null)
            {
               count += 1;
            }
            byte[] buffer = new byte[count];
            byte[] uncoded = new byte[versionMap.FormatTextFile];
            double[] source = new double[versionMap.FormatTextFile];
            for (int row = 0; row < previousLock; row++)
            {
               for (int col = 0; col < lastHandler; col++)
               {
                  int bytes = keywordsID.Read(uncoded, 0, uncoded.Length);
                  for (int i = 0; i < source.Length; i++)
                  {
                     source[i] = uncoded[i] / 255.0;
                  }
                  versionMap.SortEmulator(source, 0, buffer, 0);
                  if (softMask != null)
                  {
                     buffer[3] = (byte)softMask.ReadByte();
                  }
                  mme.Write(buffer, 0, buffer.Length);
               }
            }
            mme.Position = 0;
            AssemblyEventArgs mcg = new AssemblyEventArgs(this.lastHandler, this.previousLock, mme);
            mcg.FormatTextFile = this.rootVariable;
            mcg.ListActivity(windowAvailable);
         }
         // The soft mask is rewound so that the next write starts at its first byte.
         if (softMask != null)
         {
            softMask.Position = 0;
         }
      }

      /// <summary>
      /// Fills the first plane of the image buffer with the current fill colour, laid out by the
      /// number of components.
      /// </summary>
      internal void OpenStream()
      {
         ToolboxDesigner encoder = activeWrapper as ToolboxDesigner;
         byte[] buffer = encoder.GenerateView[0];
         // An all-zero colour simply clears the buffer, whatever the component count.
         if (reasonList == 0 && (logCount == 0 && nodeInitialized == 0) && firstValues == 0)
         {
            Array.Clear(buffer, 0, buffer.Length);
         }
         else
         {
            switch (rootVariable)
            {
               case 1:
                  // With one component, a zero red value fills with 0xFF and any other value fills
                  // with 0.
                  byte opi = (byte)((reasonList == 0) ? 0xff : 0);
                  for (int i = 0; i < buffer.Length; i++)
                  {
                     buffer[i] = opi;
                  }
                  break;
               case 2:
                  for (int i = 0; i < buffer.Length; i++)
                  {
                     buffer[i] = reasonList;
                  }
                  break;
               case 3:
                  {
                     byte[] first = { reasonList, logCount, nodeInitialized };
                     // Only whole pixels are written. Trailing bytes that do not make a full pixel
                     // are left unchanged.
                     for (int i = 0; i + 3 <= buffer.Length; i += 3)
                     {
                        Buffer.BlockCopy(first, 0, buffer, i, 3);
                     }
                  }
                  break;
               case 4:
                  {
                     byte[] first = { reasonList, logCount, nodeInitialized, firstValues };
                     for (int i = 0; i + 4 <= buffer.Length; i += 4)
                     {
                        Buffer.BlockCopy(first, 0, buffer, i, 4);
                     }
                  }
                  break;
               default:
                  Array.Clear(buffer, 0, buffer.Length);
                  break;
            }
         }
      }

      /// <summary>
      /// Fills the inclusive range of rows from the second to the fourth argument, using the same
      /// horizontal span on each row.
      /// </summary>
      internal void GenerateView(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
      {
         for (int i = windowAvailable; i <= lastHandler; i++)
         {
            AllocateTemplate(keywordsID, firstCategory, i);
         }
      }

      internal void AllocateTemplate(int keywordsID, int windowAvailable, int firstCategory)
      {
         // A zero end position means there is nothing to fill.
         if (windowAvailable == 0)
         {
            return;
         }
         // The two span ends are swapped if needed, so the span always runs from low to high.
         if (windowAvailable < keywordsID)
         {
            int l = windowAvailable;
            windowAvailable = keywordsID;
            keywordsID = l;
         }
         // The number of bits per pixel picks the fill routine. The values 1, 3, 4 and 16 are
         // handled, and any other value throws.
         int scanline = 1;
         if (versionMap != null)
         {
            scanline = rootVariable * versionMap.FormatTextFile;
         }
         switch (scanline)
         {
            case 1:
               ReplaceFunction(keywordsID, windowAvailable, firstCategory);
               break;
            case 3:
               AttachProcess(keywordsID, windowAvailable, firstCategory);
               break;
            case 4:
               JoinEmulator(keywordsID, windowAvailable, firstCategory);
               break;
            case 16:
               NavigateTextFile(keywordsID, windowAvailable, firstCategory);
               break;
            default:
               throw new DirectoryToken(LineManager.ExtractControl(624667));
         }
      }

      /// <summary>
      /// Sets or clears the bits of a 1-bit row from the start column to the end column, inclusive,
      /// with the most significant bit first. When the red fill is zero the bits are cleared,
      /// otherwise they are set.
      /// </summary>
      private void ReplaceFunction(int keywordsID, int windowAvailable, int firstCategory)
      {
         ToolboxDesigner encoder = activeWrapper as ToolboxDesigner;
         int w = windowAvailable - keywordsID + 1;
         // Rows are padded to whole bytes. A width of 20 gives (20 + 7) / 8 = 3 bytes per row.
         int lstep = (lastHandler + 7) / 8;
         int index = lstep * firstCategory + keywordsID / 8;
         int shift = keywordsID % 8;
         byte val = encoder.GenerateView[0][index];
         // The first byte covers at most the bits from shift to the end of that byte. For a span
         // from 3 to 12, w = 10, shift = 3 and dw = 5. The mask is 0xFF >> 3 = 0x1F, and the
         // second shift is 0, so bits 3–7 are covered.
         int dw = Math.Min(w, 8 - shift);
         int mask = 0xff >> (shift & 0x07);
         mask = mask & (0xff << (8 - (shift + dw) & 0x07));
         if (reasonList == 0)
         {
            mask = ~mask;
            val = (byte)(val & mask);
         }
         else
         {
            val = (byte)(val | mask);
         }
         encoder.GenerateView[0][index] = val;
         index += 1;
         w -= dw;
         // Whole middle bytes are written with the red fill value directly.
         while (w >= 8)
         {
            encoder.GenerateView[0][index] = reasonList;
            index += 1;
            w -= 8;
         }
         if (w > 0)
         {
            val = encoder.GenerateView[0][index];
            // The remaining w bits sit at the top of the last byte. With w = 5, the mask 0xFF << 3
            // keeps 0xF8 once narrowed to a byte.
            mask = 0xff << (8 - w & 0x07);
            if (reasonList == 0)
            {
               mask = ~mask;
               val = (byte)(val & mask);
            }
            else
            {
               val = (byte)(val | mask);
            }
            encoder.GenerateView[0][index] = val;
         }
      }

      private void AttachProcess(int keywordsID, int windowAvailable, int firstCategory)
      {
         ToolboxDesigner isets = activeWrapper as ToolboxDesigner;
         // Rows in this layout are one byte per pixel, so the offset is the width times the row
         // plus the column.
         int index = lastHandler * firstCategory + keywordsID;
         for (int i = keywordsID; i <= windowAvailable; i++)
         {
            isets.GenerateView[0][index++] = reasonList;
         }
      }

      private void JoinEmulator(int keywordsID, int windowAvailable, int firstCategory)
      {
         ToolboxDesigner isets = activeWrapper as ToolboxDesigner;
         // Rows in this layout are four bytes per pixel.
         int scanline = lastHandler * 4;
         int index = scanline * firstCategory + 4 * keywordsID;
         for (int i = keywordsID; i <= windowAvailable; i++)
         {
            isets.GenerateView[0][index++] = reasonList;
            isets.GenerateView[1][index++] = logCount;
            isets.GenerateView[2][index++] = nodeInitialized;
            index++;
         }
      }

      private void NavigateTextFile(int keywordsID, int windowAvailable, int firstCategory)
      {
         ToolboxDesigner isets = activeWrapper as ToolboxDesigner;
         int scanline = lastHandler * 4;
         int index = scanline * firstCategory + 4 * keywordsID;
         for (int i = keywordsID; i <= windowAvailable; i++)
         {
            isets.GenerateView[0][index++] = reasonList;
            isets.GenerateView[1][index++] = logCount;
            isets.GenerateView[2][index++] = nodeInitialized;
            isets.GenerateView[3][index++] = firstValues;
         }
      }

      #endregion
   }

   #endregion
}
