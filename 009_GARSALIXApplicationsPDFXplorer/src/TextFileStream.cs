/*
 * Runs transforms over images and over stored property values. RebuildDrive takes one of two
 * routes depending on the transform's kind: it either converts a ProjectTable's raw output into
 * bytes and gives it a fresh ImageLayout, or copies the image into an ImageContext and rebuilds it
 * through UncheckLine, putting the activeKeywords table back. After either route, any property
 * array under optionsEnabled in that table is passed through OrderCondition. UncheckLine and
 * OrderCondition both push values through a transform into the shared outputBuffer and then fill
 * their results according to the transform's output kind, so each call overwrites what the
 * previous one left there.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class TextFileStream : MenuType
    {
        /// <summary>
        /// First list of transforms.
        /// </summary>
        private System.Collections.Generic.List<SymbolOptions> transformList;

        /// <summary>
        /// Second list of transforms.
        /// </summary>
        private System.Collections.Generic.List<SymbolOptions> alternateTransformList;

        /// <summary>
        /// Output values of the last transform.
        /// </summary>
        private double[] outputBuffer;

        /// <summary>
        /// Cache of transforms.
        /// </summary>
        private System.Collections.Generic.Dictionary<MenuItemInfo, System.Collections.Generic.Dictionary<ActivitySettings, SymbolOptions>> transformCache;

        private bool optionEnabled;

        /// <summary>
        /// Initializes an instance of the <see cref="TextFileStream"/> class.
        /// </summary>
        public TextFileStream()
        {
            // Each list starts out holding one ConditionCollection.
            transformList = new System.Collections.Generic.List<SymbolOptions>();
            transformList.Add(new ConditionCollection());

            alternateTransformList = new System.Collections.Generic.List<SymbolOptions>();
            alternateTransformList.Add(new ConditionCollection());

            transformCache = new System.Collections.Generic.Dictionary<MenuItemInfo, System.Collections.Generic.Dictionary<ActivitySettings, SymbolOptions>>();
            // Sized once here and reused by every UncheckLine and OrderCondition call, so it has
            // to hold the widest transform output.
            outputBuffer = new double[AspectSettings.DisposeTreeNode(8356)];
            optionEnabled = AspectSettings.DisposeTreeNode(8360) != 0;
        }

        protected override void OrderOutline()
        {
            AddinStack addindata = SplitImage.PublishOutline[ConfigDictionary.idCollection] as AddinStack;
            if (addindata != null)
            {
            }
        }

        /// <summary>
        /// Applies the specified transform to the image and its property values.
        /// </summary>
        private ToolboxCollection RebuildDrive(ToolboxCollection image, SymbolOptions transform, bool encode)
        {
            // Read before the image may be replaced below, so the table can be attached to the
            // rebuilt image.
            AddinStack addindata = (image[ConfigDictionary.activeKeywords] as AddinStack);

            if ((int)transform.AllocateProject == AspectSettings.DisposeTreeNode(7840))
            {
                // The result of the as cast is used without a null check, so this branch requires
                // every transform of this kind to be a ProjectTable.
                ProjectTable ept = transform as ProjectTable;
                // The nested ?: tests the layout's kind against two AspectSettings values, and
                // each case's outcome is itself decided by another AspectSettings value.
                if ((int)ept.OpenPage.RebuildDrive == AspectSettings.DisposeTreeNode(7844)
                    ? AspectSettings.DisposeTreeNode(7856) != 0
                    : ((int)ept.OpenPage.RebuildDrive == AspectSettings.DisposeTreeNode(7848) ? 1 : 0) == AspectSettings.DisposeTreeNode(7852))
                {
                    // CleanBitmap runs first, and the raw output is read from the ProjectTable
                    // only after it.
                    ept.CleanBitmap();

                    double[] rawOutput = ept.UncheckQueue;

                    // count is the raw length divided by the values per sample; integer division
                    // drops any incomplete trailing sample.
                    int count = rawOutput.Length / AspectSettings.DisposeTreeNode(7860);
                    double[] labxyz = new double[AspectSettings.DisposeTreeNode(7864)];
                    byte[] imgOutput = new byte[count * AspectSettings.DisposeTreeNode(7868)];

                    for (int i = AspectSettings.DisposeTreeNode(7872); i < count; i += AspectSettings.DisposeTreeNode(8020))
                    {
                        // Each sample's three raw values go through ProcessSettings.ShowBuilder,
                        // which fills four entries of labxyz; each entry is then scaled, offset
                        // and cast to a byte, the cast dropping the fraction.
                        ProcessSettings.ShowBuilder(rawOutput[AspectSettings.DisposeTreeNode(7876) * i], rawOutput[AspectSettings.DisposeTreeNode(7880) * i + AspectSettings.DisposeTreeNode(7884)], rawOutput[AspectSettings.DisposeTreeNode(7888) * i + AspectSettings.DisposeTreeNode(7892)], out labxyz[AspectSettings.DisposeTreeNode(7896)], out labxyz[AspectSettings.DisposeTreeNode(7900)], out labxyz[AspectSettings.DisposeTreeNode(7904)], out labxyz[AspectSettings.DisposeTreeNode(7908)]);
                        imgOutput[AspectSettings.DisposeTreeNode(7912) * i] = (byte)(labxyz[AspectSettings.DisposeTreeNode(7916)] * AspectSettings.AllocateQueue(7920) + AspectSettings.AllocateQueue(7928));
                        imgOutput[AspectSettings.DisposeTreeNode(7936) * i + AspectSettings.DisposeTreeNode(7940)] = (byte)(labxyz[AspectSettings.DisposeTreeNode(7944)] * AspectSettings.AllocateQueue(7948) + AspectSettings.AllocateQueue(7956));
                        imgOutput[AspectSettings.DisposeTreeNode(7964) * i + AspectSettings.DisposeTreeNode(7968)] = (byte)(labxyz[AspectSettings.DisposeTreeNode(7972)] * AspectSettings.AllocateQueue(7976) + AspectSettings.AllocateQueue(7984));
                        imgOutput[AspectSettings.DisposeTreeNode(7992) * i + AspectSettings.DisposeTreeNode(7996)] = (byte)(labxyz[AspectSettings.DisposeTreeNode(8000)] * AspectSettings.AllocateQueue(8004) + AspectSettings.AllocateQueue(8012));
                    }
                    // A fresh ImageLayout replaces the old one before the converted bytes are
                    // attached.
                    ept.OpenPage = new ImageLayout();

                    ept.UncheckEditor = imgOutput;
                }
            }
            else
            {
                // UncheckLine returns a new ToolboxCollection without the keyword table, so the
                // table read at the start is stored on it again.
                ImageContext bitmapHandler = PluginInvoker.CopyEmulator(image);
                image = UncheckLine(bitmapHandler, encode);
                image[ConfigDictionary.activeKeywords] = addindata;
            }

            // Runs after either branch, so property values are transformed even when only the
            // transform's own data changed.
            if (addindata != null)
            {
                AspectStack propsData = (addindata[ConfigDictionary.optionsEnabled] as AspectStack);
                if (propsData != null)
                {
                    // Replaces the entry with a new AspectStack built from the transformed values;
                    // the old array is left as it was.
                    addindata[ConfigDictionary.optionsEnabled] = OrderCondition(propsData, transform);
                }
            }
            return image;
        }

        /// <summary>
        /// Transforms the samples of the image into a new image.
        /// </summary>
        private ToolboxCollection UncheckLine(ImageContext image, bool encode)
        {
            // buff and variableLength are the same array: Read fills it, the loop takes input from
            // it, and then its leading entries are overwritten with output bytes.
            byte[] buff = variableLength;

            ServerLoader dest = new ServerLoader();

            int noOfChar = image.BuildStub.AddMethod;

            // Samples are converted only for the one ListPartition value; for any other, the
            // destination stays empty but the header below is still built.
            if (image.ListPartition == AspectSettings.DisposeTreeNode(8024))
            {
                double[] inData = new double[noOfChar];
                double[] outData = new double[AspectSettings.DisposeTreeNode(8028)];

                // Reads one sample of noOfChar bytes per pass and stops at the first short read,
                // so a trailing partial sample is dropped.
                while ((image.SplitImage.Read(variableLength, AspectSettings.DisposeTreeNode(8244), noOfChar)) == noOfChar)
                {
                    for (int j = AspectSettings.DisposeTreeNode(8032); j < noOfChar; j += AspectSettings.DisposeTreeNode(8044))
                    {
                        // Each input byte is turned into a double by dividing it by an
                        // AspectSettings value.
                        inData[j] = buff[j] / AspectSettings.AllocateQueue(8036);
                    }

                    // Results land in the shared outputBuffer, and outData is then filled
                    // according to the transform's output kind.
                    image.BuildStub.OrderCondition(inData, AspectSettings.DisposeTreeNode(8048), outputBuffer, AspectSettings.DisposeTreeNode(8052));

                    if ((int)image.BuildStub.RebuildDrive == AspectSettings.DisposeTreeNode(8056))
                    {
                        ProcessSettings.ShowBuilder(outputBuffer[AspectSettings.DisposeTreeNode(8060)], outputBuffer[AspectSettings.DisposeTreeNode(8064)], outputBuffer[AspectSettings.DisposeTreeNode(8068)], out outData[AspectSettings.DisposeTreeNode(8072)], out outData[AspectSettings.DisposeTreeNode(8076)], out outData[AspectSettings.DisposeTreeNode(8080)], out outData[AspectSettings.DisposeTreeNode(8084)]);
                    }
                    else if ((int)image.BuildStub.RebuildDrive == AspectSettings.DisposeTreeNode(8088))
                    {
                        // The loop is bounded by outData.Length, so outputBuffer must hold at
                        // least that many values.
                        for (int j = AspectSettings.DisposeTreeNode(8092); j < outData.Length; j += AspectSettings.DisposeTreeNode(8096))
                        {
                            outData[j] = outputBuffer[j];
                        }
                    }
                    else if ((int)image.BuildStub.RebuildDrive == AspectSettings.DisposeTreeNode(8100))
                    {
                        // For this output kind, three outData entries share one constant, and one
                        // entry is another constant minus a single transform output.
                        outData[AspectSettings.DisposeTreeNode(8104)] = outData[AspectSettings.DisposeTreeNode(8108)] = outData[AspectSettings.DisposeTreeNode(8112)] = AspectSettings.AllocateQueue(8116);
                        outData[AspectSettings.DisposeTreeNode(8124)] = AspectSettings.AllocateQueue(8128) - outputBuffer[AspectSettings.DisposeTreeNode(8136)];
                    }

                    // The output bytes overwrite the start of buff, which the next Read refills.
                    buff[AspectSettings.DisposeTreeNode(8140)] = (byte)(outData[AspectSettings.DisposeTreeNode(8144)] * AspectSettings.AllocateQueue(8148) + AspectSettings.AllocateQueue(8156));
                    buff[AspectSettings.DisposeTreeNode(8164)] = (byte)(outData[AspectSettings.DisposeTreeNode(8168)] * AspectSettings.AllocateQueue(8172) + AspectSettings.AllocateQueue(8180));
                    buff[AspectSettings.DisposeTreeNode(8188)] = (byte)(outData[AspectSettings.DisposeTreeNode(8192)] * AspectSettings.AllocateQueue(8196) + AspectSettings.AllocateQueue(8204));
                    buff[AspectSettings.DisposeTreeNode(8212)] = (byte)(outData[AspectSettings.DisposeTreeNode(8216)] * AspectSettings.AllocateQueue(8220) + AspectSettings.AllocateQueue(8228));

                    dest.Write(buff, AspectSettings.DisposeTreeNode(8236), AspectSettings.DisposeTreeNode(8240));
                }
            }

            dest.Position = AspectSettings.DisposeTreeNode(8248);

            // The new image copies RebuildDrive and UncheckLine from the source; its other header
            // entries are fixed ConfigDictionary constants.
            ToolboxCollection bitdata = new ToolboxCollection();
            bitdata[ConfigDictionary.childTimer] = ConfigDictionary.nextUrl;
            bitdata[ConfigDictionary.filterPosition] = ConfigDictionary.windowInitialized;
            bitdata[ConfigDictionary.childData] = new LineTable(image.RebuildDrive);
            bitdata[ConfigDictionary.lockEnabled] = new LineTable(image.UncheckLine);
            bitdata[ConfigDictionary.captionEnabled] = ConfigDictionary.managerCache;
            bitdata[ConfigDictionary.nextUserData] = new LineTable(AspectSettings.AllocateQueue(8252));
            // With encode set, the stream goes through EmulatorTree.LoadMenu and the lastData
            // entry is added; otherwise the raw stream is attached unchanged.
            if (encode)
            {
                bitdata[ConfigDictionary.lastData] = ConfigDictionary.lastMessage;
                bitdata.ResolveAction = EmulatorTree.LoadMenu(dest);
            }
            else
            {
                bitdata.ResolveAction = dest;
            }

            return bitdata;
        }

        /// <summary>
        /// Transforms the specified property values.
        /// </summary>
        private AspectStack OrderCondition(AspectStack values, SymbolOptions transform)
        {
            double[] postProcPropsData = new double[AspectSettings.DisposeTreeNode(8260)];
            // The input values come from the property array itself, so the transform sees the
            // stored values directly.
            double[] inData = values.OrderFunction();

            // Writes into the same outputBuffer that UncheckLine uses, so the results are copied
            // out before the method returns.
            transform.OrderCondition(inData, AspectSettings.DisposeTreeNode(8264), outputBuffer, AspectSettings.DisposeTreeNode(8268));

            if ((int)transform.RebuildDrive == AspectSettings.DisposeTreeNode(8272))
            {
                ProcessSettings.ShowBuilder(outputBuffer[AspectSettings.DisposeTreeNode(8276)], outputBuffer[AspectSettings.DisposeTreeNode(8280)], outputBuffer[AspectSettings.DisposeTreeNode(8284)], out postProcPropsData[AspectSettings.DisposeTreeNode(8288)], out postProcPropsData[AspectSettings.DisposeTreeNode(8292)], out postProcPropsData[AspectSettings.DisposeTreeNode(8296)], out postProcPropsData[AspectSettings.DisposeTreeNode(8300)]);
            }
            else if ((int)transform.RebuildDrive == AspectSettings.DisposeTreeNode(8304))
            {
                // Copies only as many values as postProcPropsData holds, and outputBuffer must be
                // at least that long.
                for (int i = AspectSettings.DisposeTreeNode(8308); i < postProcPropsData.Length; i += AspectSettings.DisposeTreeNode(8312))
                {
                    postProcPropsData[i] = outputBuffer[i];
                }
            }
            else if ((int)transform.RebuildDrive == AspectSettings.DisposeTreeNode(8316))
            {
                // Same post-processing as the matching branch in UncheckLine: three entries share
                // a constant and one is derived from a single transform output.
                postProcPropsData[AspectSettings.DisposeTreeNode(8320)] = postProcPropsData[AspectSettings.DisposeTreeNode(8324)] = postProcPropsData[AspectSettings.DisposeTreeNode(8328)] = AspectSettings.AllocateQueue(8332);
                postProcPropsData[AspectSettings.DisposeTreeNode(8340)] = AspectSettings.AllocateQueue(8344) - outputBuffer[AspectSettings.DisposeTreeNode(8352)];
            }
            // Returns a new AspectStack, leaving the caller's values untouched.
            return new AspectStack(postProcPropsData);
        }

    }
}
