/*
 * Turns decoded image samples held by a ContextSet into a byte layout chosen from its resolved
 * color space and bits-per-sample value, and applies any attached mask image or color-key range.
 * ResolveControl is the hub: it picks one helper per case, and each helper reads a plane from the
 * XmlFileManager behind InsertGroup, builds a new array and stores it back into the same
 * SortOutline slot. Helpers also update width, height or DisconnectBitmap on the ContextSet where
 * the layout changes. A null result marks an unhandled combination. Resampling helpers reconcile
 * image and mask sizes, and the remaining methods prepare streams, decode arrays and mask ranges
 * from a BookmarkStack.
 */
#region

using System.ComponentModel;

#endregion Using Directives

namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class IconScope
    {
        #region Public Constructors

        /// <summary>
        /// The constructor sets nothing up; the methods shown are static and keep no state between
        /// calls, so an instance carries nothing.
        /// </summary>
        public IconScope()
        {
        }

        #endregion Public Constructors

        #region Internal Methods

        /// <summary>
        /// Forwards to the overload that takes three flags and a DriveResolver. Each flag is true
        /// when the matching FileStream.ProcessOutline value is non-zero, and the resolver is
        /// passed as null, so callers of this form get the same defaults on every call.
        /// </summary>
        internal static ContextSet DisconnectBookmark(BookmarkStack wrapperSet)
        {
            return DisconnectBookmark(wrapperSet, FileStream.ProcessOutline(1096531) != 0, FileStream.ProcessOutline(1096535) != 0, FileStream.ProcessOutline(1096539) != 0, (DriveResolver)null);
        }

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// Decodes the BookmarkStack's image stream into an XmlFileManager. It takes a working
        /// stream from DisposeProcess.ReplaceWindow, fills two AspectFactory arrays through
        /// PathEditor.DisconnectBookmark, then hands stream, arrays and flags to
        /// PathEditor.ProcessOutline. The ref counters pass straight through to that call, so their
        /// updated values come back to the caller. When TestOptions is set, the working stream and
        /// DisposeProcess share one read position, copied in before decoding and copied back after.
        /// </summary>
        private static XmlFileManager FindCondition(BookmarkStack wrapperSet, int colorInitialized, bool childCaption, bool idInstance, ref int currentCategory, ref int containerHandle)
        {
            DockingPaneLayout stream = wrapperSet.DisposeProcess.ReplaceWindow();
            // TestOptions is turned into 0 or 1 and compared with a fixed value; on a match the
            // working stream is moved to a fixed position before the arrays are filled.
            if ((wrapperSet.TestOptions ? 1 : 0) == FileStream.ProcessOutline(1097083))
            {
                stream.Position = (long)FileStream.ProcessOutline(1097087);
            }
            AspectFactory firstArray = new AspectFactory();
            AspectFactory secondArray = new AspectFactory();
            // Both arrays have to be filled before the decode call below, because
            // PathEditor.ProcessOutline receives them as inputs.
            PathEditor.DisconnectBookmark(wrapperSet, firstArray, secondArray);
            if (wrapperSet.TestOptions)
            {
                // With TestOptions set, this overrides the fixed position chosen above and starts
                // the working stream where DisposeProcess stands after the arrays were filled.
                stream.Position = wrapperSet.DisposeProcess.Position;
            }
            XmlFileManager result = PathEditor.ProcessOutline(stream, firstArray, secondArray, childCaption, wrapperSet.TestOptions, idInstance, colorInitialized, ref currentCategory, ref containerHandle);
            if (wrapperSet.TestOptions)
            {
                // The end position is copied back only after the decode call, so the next read
                // from DisposeProcess continues from where decoding stopped.
                wrapperSet.DisposeProcess.Position = stream.Position;
            }
            return result;
        }

        /// <summary>
        /// Builds the array of doubles that AllocateStub and AllocateMenu later read by component.
        /// If the BookmarkStack holds an AspectFactory under ActivitySite.parentOutput, its values
        /// are copied in; otherwise a default is generated from the color space and idInstance. The
        /// array length comes from a ProcessOutline value rather than from childCaption, and
        /// entries that are not written keep the default 0.0.
        /// </summary>
        private static double[] ProcessOutline(BookmarkStack wrapperSet, DatabaseEditor colorInitialized, int childCaption, int idInstance)
        {
            double[] decode = new double[FileStream.ProcessOutline(1097091)];
            AspectFactory decodeArray = (object)wrapperSet[ActivitySite.parentOutput] as AspectFactory;
            if (decodeArray != null)
            {
                double[] values = decodeArray.CloseCondition();
                // The copy count is the smaller of the supplied length and childCaption times a
                // factor, so a short supplied array limits the copy instead of causing an
                // out-of-range read.
                for (int count = System.Math.Min(childCaption * FileStream.ProcessOutline(1097095), values.Length), i = FileStream.ProcessOutline(1097099); i < count; i += FileStream.ProcessOutline(1097103))
                {
                    decode[i] = values[i];
                }
            }
            else
            {
                // The upper value is computed only when a color space is given and its
                // RebuildMethod equals a fixed kind: a base value shifted left by idInstance
                // masked with a constant, minus a constant. With no color space, or with another
                // kind, a fixed value is used instead.
                double maxValue = !(colorInitialized == null || (int)colorInitialized.RebuildMethod != FileStream.ProcessOutline(1097107)) ? (FileStream.ProcessOutline(1097115) << (idInstance & FileStream.ProcessOutline(1097119))) - FileStream.ProcessOutline(1097123) : FileStream.ProcessOutline(1097111);
                for (int i = FileStream.ProcessOutline(1097127); i < childCaption * FileStream.ProcessOutline(1097151); i += FileStream.ProcessOutline(1097147))
                {
                    // Positions whose index, masked, matches a fixed value receive the upper
                    // value; the rest receive the double returned by FileStream.AllocateMenu.
                    decode[i] = (i & FileStream.ProcessOutline(1097131)) == FileStream.ProcessOutline(1097135) ? maxValue : FileStream.AllocateMenu(1097139);
                }
            }
            return decode;
        }

        /// <summary>
        /// Returns the ints stored under ActivitySite.activeMessage in an array sized
        /// colorInitialized times a factor, or null when no AspectFactory is stored there, so
        /// callers must test for null. When the stored array is shorter, the copy stops at its
        /// length and the remaining slots stay 0.
        /// </summary>
        private static int[] DetachSolution(BookmarkStack wrapperSet, int colorInitialized)
        {
            int[] range = null;
            AspectFactory maskArray = (object)wrapperSet[ActivitySite.activeMessage] as AspectFactory;
            if (maskArray != null)
            {
                int[] values = maskArray.DeployFile();
                int count = System.Math.Min(values.Length, colorInitialized * FileStream.ProcessOutline(1097155));
                range = new int[colorInitialized * FileStream.ProcessOutline(1097159)];
                for (int i = FileStream.ProcessOutline(1097163); i < count; i += FileStream.ProcessOutline(1097167))
                {
                    range[i] = values[i];
                }
            }
            return range;
        }

        /// <summary>
        /// Remaps the sample bytes of the XmlFileManager's planes in place, using two decode
        /// entries as a minimum and maximum. Each entry is truncated to int before the
        /// multiplication, so a fractional decode value loses its fraction first. scale is an
        /// integer quotient: a minimum of 10, a maximum of 110 and a childCaption of 4 give scale
        /// (110 - 10) / 4 = 25. A childCaption of zero makes that division throw
        /// DivideByZeroException.
        /// </summary>
        private static void AllocateStub(XmlFileManager wrapperSet, double[] colorInitialized, int childCaption)
        {
            int minimum = (int)colorInitialized[FileStream.ProcessOutline(1097171)] * FileStream.ProcessOutline(1097175);
            int maximum = (int)colorInitialized[FileStream.ProcessOutline(1097179)] * FileStream.ProcessOutline(1097183);
            int offset = minimum;
            int scale = (maximum - minimum) / childCaption;
            // A non-zero minimum gives the test a fixed value; with a zero minimum the result
            // depends on whether maximum equals childCaption times a factor. If the test fails,
            // the planes are left as they are.
            if ((byte)(minimum != 0 ? FileStream.ProcessOutline(1097195) : (maximum == childCaption * FileStream.ProcessOutline(1097187) ? 1 : 0) == FileStream.ProcessOutline(1097191) ? 1 : 0) != 0)
            {
                // For one particular childCaption value the bytes are inverted with the bitwise
                // complement, so 0x00 becomes 0xFF and 0x3C becomes 0xC3; offset and scale are not
                // used on this path.
                if (childCaption == FileStream.ProcessOutline(1097199))
                {
                    for (int plane = FileStream.ProcessOutline(1097203); plane < wrapperSet.SortOutline.Length; plane += FileStream.ProcessOutline(1097215))
                    {
                        for (int i = FileStream.ProcessOutline(1097207); i < wrapperSet.SortOutline[plane].Length; i += FileStream.ProcessOutline(1097211))
                        {
                            wrapperSet.SortOutline[plane][i] = (byte)~wrapperSet.SortOutline[plane][i];
                        }
                    }
                }
                else
                {
                    for (int plane = FileStream.ProcessOutline(1097219); plane < wrapperSet.SortOutline.Length; plane += FileStream.ProcessOutline(1097243))
                    {
                        for (int i = FileStream.ProcessOutline(1097223); i < wrapperSet.SortOutline[plane].Length; i += FileStream.ProcessOutline(1097239))
                        {
                            // Because + binds tighter than >>, the shifted-up byte is multiplied
                            // by scale and shifted right, offset is added to that, and only then
                            // is the sum shifted right again. The cast to byte keeps the low eight
                            // bits under the default unchecked context, so an int of 300 is stored
                            // as 44.
                            wrapperSet.SortOutline[plane][i] = (byte)(offset + ((wrapperSet.SortOutline[plane][i] << FileStream.ProcessOutline(1097227)) * scale >> FileStream.ProcessOutline(1097231)) >> FileStream.ProcessOutline(1097235));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the per-component decode range to the XmlFileManager's bytes in place. For each
        /// component it turns the decode pair into an int minimum and a range (high minus low)
        /// using a double factor from AllocateMenu. needsDecode records whether the remap is
        /// needed; when it stays false the data is not touched.
        /// </summary>
        private static void AllocateMenu(XmlFileManager wrapperSet, double[] colorInitialized, int childCaption)
        {
            int[] minimums = new int[FileStream.ProcessOutline(1097247)];
            int[] ranges = new int[FileStream.ProcessOutline(1097251)];
            bool needsDecode = FileStream.ProcessOutline(1097255) != 0;
            for (int component = FileStream.ProcessOutline(1097259); component < childCaption; component += FileStream.ProcessOutline(1097307))
            {
                // Low and high come from two slots of the decode array for this component, each
                // multiplied by a double and truncated to int; a low of 0.25 with a factor of
                // 100.0 gives (int)25.0 = 25.
                int low = (int)(colorInitialized[component * FileStream.ProcessOutline(1097263)] * FileStream.AllocateMenu(1097267));
                int high = (int)(colorInitialized[component * FileStream.ProcessOutline(1097275) + FileStream.ProcessOutline(1097279)] * FileStream.AllocateMenu(1097283));
                minimums[component] = low;
                ranges[component] = high - low;
                // Once needsDecode holds, later passes assign it from a fixed value instead of
                // re-testing; otherwise a non-zero low gives a fixed value and a zero low depends
                // on whether high equals a fixed number.
                needsDecode = (needsDecode ? FileStream.ProcessOutline(1097303) : low != 0 ? FileStream.ProcessOutline(1097299) : (high == FileStream.ProcessOutline(1097291) ? 1 : 0) == FileStream.ProcessOutline(1097295) ? 1 : 0) != 0;
            }
            if (needsDecode)
            {
                int value = FileStream.ProcessOutline(1097311);
                // The start position is saved so that, after the bytes are rewritten in place, the
                // stream is put back and can be read again from the same point.
                long position = wrapperSet.Position;
                // The outer loop runs until Peek returns a fixed end value; the inner loop handles
                // one byte per component, reading it with Peek and writing the adjusted byte with
                // WriteByte, so progress through the data depends on WriteByte moving the
                // position.
                while (wrapperSet.Peek() != FileStream.ProcessOutline(1097315))
                {
                    for (int component = FileStream.ProcessOutline(1097319); component < childCaption; component += FileStream.ProcessOutline(1097331))
                    {
                        value = wrapperSet.Peek();
                        // The sample is mapped through DialogSet.DisconnectBookmark with the
                        // component's range and shifted by its minimum; a result above a limit is
                        // clipped to a fixed value before the cast to byte.
                        value = minimums[component] + DialogSet.DisconnectBookmark(value, ranges[component]);
                        if (value > FileStream.ProcessOutline(1097323))
                        {
                            value = FileStream.ProcessOutline(1097327);
                        }
                        wrapperSet.WriteByte((byte)value);
                    }
                }
                wrapperSet.Position = position;
            }
        }

        /// <summary>
        /// Reads the raw image data of the BookmarkStack into a new XmlFileManager sized from
        /// colorInitialized times a factor and childCaption. DisposeProcess is moved to a fixed
        /// position before TemplateLoader.GenerateLine reads from it, and the loader's AllocateStub
        /// option and the two trailing flags are set from fixed values.
        /// </summary>
        private static XmlFileManager GenerateLine(BookmarkStack wrapperSet, int colorInitialized, int childCaption)
        {
            XmlFileManager image = new XmlFileManager(colorInitialized * FileStream.ProcessOutline(1097339), childCaption);
            wrapperSet.DisposeProcess.Position = (long)FileStream.ProcessOutline(1097343);
            TemplateLoader loader = new TemplateLoader(wrapperSet);
            loader.AllocateStub = FileStream.ProcessOutline(1097347) != 0;
            loader.GenerateLine((System.IO.Stream)wrapperSet.DisposeProcess, (DockingPaneLayout)image, FileStream.ProcessOutline(1097351) != 0, FileStream.ProcessOutline(1097355) != 0);
            return image;
        }

        /// <summary>
        /// Converts one ContextSet to its output byte layout and returns it, or null when the color
        /// space kind or bit count is not handled. colorInitialized is passed down as the flag that
        /// swaps two bytes per pixel or palette entry, idInstance as the row-alignment flag and
        /// childCaption to EnableCommand, while currentCategory is ORed with the mask state where
        /// it picks a helper's pixel size. The color space is resolved first, one case converts the
        /// samples, and a final stage merges an IncreaseStub mask or a color-key range.
        /// </summary>
        private static ContextSet ResolveControl(ContextSet wrapperSet, bool colorInitialized, bool childCaption, bool idInstance, bool currentCategory)
        {
            // maskRange is a local copy of the reference in RegisterSymbol; later cases may
            // replace or clear the local, and the final stage reads the local, not the property.
            int[] maskRange = wrapperSet.RegisterSymbol;
            // With an IncreaseStub mask image attached, hasMask takes a fixed value; without one
            // it is true when a RegisterSymbol range is present.
            bool hasMask = (wrapperSet.IncreaseStub != null ? FileStream.ProcessOutline(1097391) : maskRange != null ? 1 : 0) != 0;
            byte[] palette = null;
            DatabaseEditor colorSpace = wrapperSet.RebuildMethod;
            if (colorSpace == null)
            {
                // A missing color space is replaced with a new ComponentManager so that the kind
                // read next comes from a real object; the substitute stays local and is not
                // written back to wrapperSet.
                colorSpace = new ComponentManager();
            }
            FileScope kind = colorSpace.RebuildMethod;
            // Indirect color spaces are unwrapped: while the kind equals a fixed value, the space
            // is cast to DomainContext and replaced by its OpenPartition, so the switch sees the
            // first space in the chain whose kind differs.
            while ((int)kind == FileStream.ProcessOutline(1097395))
            {
                DomainContext indirect = (object)colorSpace as DomainContext;
                colorSpace = indirect.OpenPartition;
                kind = colorSpace.RebuildMethod;
            }
            // Cases are offsets from a base kind. Cases 0 and 4 share one path, as do 2 and 3;
            // offset 6 and any kind outside the listed cases fall to default and yield null.
            switch ((int)kind - FileStream.ProcessOutline(1097399))
            {
                case 0:
                case 4:
                {
                    bool defaultFlag = FileStream.ProcessOutline(1097403) != 0;
                    int bits = wrapperSet.DisconnectBitmap;
                    // Three bit counts are handled, checked in order: the first goes to FindStore,
                    // the second may go to AddPage or DetachEmulator, the third to DisableVector;
                    // any other count gives null.
                    if (bits == FileStream.ProcessOutline(1097411))
                    {
                        wrapperSet = FindStore(wrapperSet, colorInitialized, idInstance);
                    }
                    else if (bits == FileStream.ProcessOutline(1097415))
                    {
                        // AddPage runs when the test on currentCategory, hasMask and defaultFlag
                        // passes; otherwise DetachEmulator runs only if idInstance is set, and
                        // with neither the samples are returned unchanged even when
                        // colorInitialized asks for a byte swap.
                        if ((byte)(!(currentCategory | hasMask) ? FileStream.ProcessOutline(1097435) : (defaultFlag ? 1 : 0) == FileStream.ProcessOutline(1097431) ? 1 : 0) != 0)
                        {
                            wrapperSet = AddPage(wrapperSet, colorInitialized);
                        }
                        else if (idInstance)
                        {
                            wrapperSet = DetachEmulator(wrapperSet, colorInitialized);
                        }
                    }
                    else if (bits == FileStream.ProcessOutline(1097419))
                    {
                        // The swap flag given to DisableVector is derived from colorInitialized
                        // and hasMask together, while AddPage, which follows only with a mask,
                        // receives colorInitialized itself.
                        wrapperSet = DisableVector(wrapperSet, (!colorInitialized ? FileStream.ProcessOutline(1097427) : (hasMask ? 1 : 0) == FileStream.ProcessOutline(1097423) ? 1 : 0) != 0, idInstance);
                        if (hasMask)
                        {
                            wrapperSet = AddPage(wrapperSet, colorInitialized);
                        }
                    }
                    else
                    {
                        // A null result here marks the bit count as unhandled; when hasMask is
                        // true the final mask stage then skips this ContextSet.
                        wrapperSet = null;
                    }
                    break;
                }
                case 1:
                {
                    int bits = wrapperSet.DisconnectBitmap;
                    if (bits == FileStream.ProcessOutline(1097439))
                    {
                        // This kind accepts one bit count. FormatConfig gets hasMask OR
                        // currentCategory as its pixel-size flag, colorInitialized as its swap
                        // flag and idInstance as its alignment flag.
                        wrapperSet = FormatConfig(wrapperSet, hasMask | currentCategory, colorInitialized, idInstance);
                    }
                    else
                    {
                        wrapperSet = null;
                    }
                    break;
                }
                case 2:
                case 3:
                {
                    int bitsPerComponent = wrapperSet.DisconnectBitmap;
                    // The bit count minus a base picks one of four offsets; offset 2 is rejected,
                    // and other counts go to default, which accepts two more values.
                    switch (bitsPerComponent - FileStream.ProcessOutline(1097443))
                    {
                        case 0:
                            // A palette of fixed size is filled by FileStream.GenerateLine from a
                            // stored table. If a color-key range exists, the two entries located
                            // from its values get a fixed byte, and maskRange is cleared so that
                            // the final SaveClient color-key step is skipped.
                            palette = new byte[FileStream.ProcessOutline(1097455)];
                            FileStream.GenerateLine(palette, 1097459);
                            if (maskRange != null)
                            {
                                palette[FileStream.ProcessOutline(1097468) * maskRange[FileStream.ProcessOutline(1097472)] + FileStream.ProcessOutline(1097476)] = (byte)FileStream.ProcessOutline(1097480);
                                palette[FileStream.ProcessOutline(1097484) * maskRange[FileStream.ProcessOutline(1097488)] + FileStream.ProcessOutline(1097492)] = (byte)FileStream.ProcessOutline(1097496);
                                maskRange = null;
                            }
                            // With a mask, the packed indices are expanded through the palette by
                            // DisposeControl only when an IncreaseStub is present; otherwise the
                            // palette is kept on ToggleCommand and the packed rows are aligned by
                            // OrderClient when idInstance is set.
                            if ((byte)(!hasMask ? FileStream.ProcessOutline(1097500) : wrapperSet.IncreaseStub != null ? 1 : 0) != 0)
                            {
                                wrapperSet = DisposeControl(wrapperSet, palette);
                            }
                            else
                            {
                                wrapperSet.ToggleCommand = palette;
                                if (idInstance)
                                {
                                    wrapperSet = OrderClient(wrapperSet);
                                }
                            }
                            break;
                        case 1:
                            // These bit counts keep their packed samples and only attach a fixed
                            // palette; unlike the first offset, no expansion is done for a mask.
                            palette = new byte[FileStream.ProcessOutline(1097504)];
                            FileStream.GenerateLine(palette, 1097508);
                            wrapperSet.ToggleCommand = palette;
                            if (idInstance)
                            {
                                wrapperSet = OrderClient(wrapperSet);
                            }
                            break;
                        case 3:
                            palette = new byte[FileStream.ProcessOutline(1097525)];
                            FileStream.GenerateLine(palette, 1097529);
                            wrapperSet.ToggleCommand = palette;
                            if (idInstance)
                            {
                                wrapperSet = OrderClient(wrapperSet);
                            }
                            break;
                        case 2:
                            // This offset has no palette and is rejected with null.
                            wrapperSet = null;
                            break;
                        default:
                            // Two further bit counts are accepted. If DisconnectBitmap equals a
                            // fixed value, AttachControl first keeps one byte of each wider sample
                            // and sets DisconnectBitmap to a fixed value, so the samples become
                            // one byte per pixel.
                            if (bitsPerComponent == FileStream.ProcessOutline(1097447) || bitsPerComponent == FileStream.ProcessOutline(1097451))
                            {
                                if (wrapperSet.DisconnectBitmap == FileStream.ProcessOutline(1097594))
                                {
                                    wrapperSet = AttachControl(wrapperSet, idInstance);
                                }
                                palette = new byte[FileStream.ProcessOutline(1097598)];
                                // The palette maps each level to an entry with the level written
                                // into three of its bytes and a fixed value in another; for level
                                // 5 those three bytes are 5, 5 and 5.
                                for (int level = FileStream.ProcessOutline(1097606); level < FileStream.ProcessOutline(1097634); level += FileStream.ProcessOutline(1097630))
                                {
                                    int offset = FileStream.ProcessOutline(1097610) * level;
                                    palette[offset] = palette[offset + FileStream.ProcessOutline(1097614)] = palette[offset + FileStream.ProcessOutline(1097618)] = (byte)level;
                                    palette[offset + FileStream.ProcessOutline(1097622)] = (byte)FileStream.ProcessOutline(1097626);
                                }
                                if (hasMask)
                                {
                                    // With a mask, LoadDrive expands the one-byte indices through
                                    // this palette, and a color-key range is rebuilt into a new
                                    // array that repeats selected entries of the old one in six
                                    // slots.
                                    wrapperSet = LoadDrive(wrapperSet, palette);
                                    if (maskRange != null)
                                    {
                                        int[] range = new int[FileStream.ProcessOutline(1097638)];
                                        range[FileStream.ProcessOutline(1097642)] = maskRange[FileStream.ProcessOutline(1097646)];
                                        range[FileStream.ProcessOutline(1097650)] = maskRange[FileStream.ProcessOutline(1097654)];
                                        range[FileStream.ProcessOutline(1097658)] = maskRange[FileStream.ProcessOutline(1097662)];
                                        range[FileStream.ProcessOutline(1097666)] = maskRange[FileStream.ProcessOutline(1097670)];
                                        range[FileStream.ProcessOutline(1097674)] = maskRange[FileStream.ProcessOutline(1097678)];
                                        range[FileStream.ProcessOutline(1097682)] = maskRange[FileStream.ProcessOutline(1097686)];
                                        maskRange = range;
                                    }
                                }
                                else
                                {
                                    wrapperSet.ToggleCommand = palette;
                                    if (idInstance)
                                    {
                                        wrapperSet = OrderClient(wrapperSet);
                                    }
                                }
                            }
                            else
                            {
                                wrapperSet = null;
                            }
                            break;
                    }
                    break;
                }
                case 7:
                {
                    // hadMaskRange remembers whether a color-key range came with the image before
                    // a default two-value range is created for the palette test below; the branch
                    // choice after the loop depends on it.
                    bool hadMaskRange = maskRange != null;
                    if (maskRange == null)
                    {
                        maskRange = new int[FileStream.ProcessOutline(1097690)];
                        maskRange[FileStream.ProcessOutline(1097694)] = FileStream.ProcessOutline(1097698);
                        maskRange[FileStream.ProcessOutline(1097702)] = FileStream.ProcessOutline(1097706);
                    }
                    int index = FileStream.ProcessOutline(1097710);
                    ViewSettings indexed = (object)colorSpace as ViewSettings;
                    // The lookup table and entry count are read only after ClearPage is called on
                    // the indexed space, so whatever that call prepares is in place before the
                    // copy.
                    indexed.ClearPage();
                    byte[] lookup = indexed.CloneQueue;
                    int lookupOffset = FileStream.ProcessOutline(1097714);
                    int entries = indexed.RemoveTreeNode;
                    palette = new byte[FileStream.ProcessOutline(1097718)];
                    // The entry count is multiplied into a byte length, so the loop walks output
                    // bytes rather than entries.
                    entries *= FileStream.ProcessOutline(1097722);
                    for (int i = FileStream.ProcessOutline(1097726); i < entries; i += FileStream.ProcessOutline(1097762))
                    {
                        // A fixed number of bytes is copied from the lookup table at lookupOffset,
                        // which advances by its own step, into the palette at i.
                        System.Buffer.BlockCopy((System.Array)lookup, lookupOffset, (System.Array)palette, i, FileStream.ProcessOutline(1097730));
                        // The remaining byte of each entry depends on whether the running index
                        // lies inside the inclusive maskRange bounds: inside gets one fixed value,
                        // outside another. For a range of 3 to 5, indexes 3, 4 and 5 count as
                        // inside and 2 or 6 as outside.
                        palette[i + FileStream.ProcessOutline(1097734)] = (byte)(!(index < maskRange[FileStream.ProcessOutline(1097738)] || index > maskRange[FileStream.ProcessOutline(1097742)]) ? FileStream.ProcessOutline(1097750) : FileStream.ProcessOutline(1097746));
                        lookupOffset += FileStream.ProcessOutline(1097754);
                        index += FileStream.ProcessOutline(1097758);
                    }
                    // The palette is applied to the samples when the test on hasMask and
                    // hadMaskRange passes; otherwise the range is removed from the ContextSet,
                    // hasMask is reset and the palette is attached for later use.
                    if ((byte)(!hasMask ? FileStream.ProcessOutline(1097770) : (hadMaskRange ? 1 : 0) == FileStream.ProcessOutline(1097766) ? 1 : 0) != 0)
                    {
                        if (colorInitialized)
                        {
                            // The swap loop goes through the whole palette length, so every
                            // entry has its channel order reversed.
                            int limit = palette.Length;
                            for (int i = FileStream.ProcessOutline(1097778); i < limit; i += FileStream.ProcessOutline(1097790))
                            {
                                byte swap = palette[i];
                                palette[i] = palette[i + FileStream.ProcessOutline(1097782)];
                                palette[i + FileStream.ProcessOutline(1097786)] = swap;
                            }
                        }
                        int bits = wrapperSet.DisconnectBitmap;
                        // The bit count picks the unpacking helper: three offsets expand packed
                        // indices with DisposeControl, ResolveToolbar or BuildLine, offset 2
                        // leaves the samples as they are, and one further count uses LoadDrive for
                        // one-byte indices.
                        switch (bits - FileStream.ProcessOutline(1097794))
                        {
                            case 0:
                                wrapperSet = DisposeControl(wrapperSet, palette);
                                break;
                            case 1:
                                wrapperSet = ResolveToolbar(wrapperSet, palette);
                                break;
                            case 3:
                                wrapperSet = BuildLine(wrapperSet, palette);
                                break;
                            case 2:
                                break;
                            default:
                                if (bits == FileStream.ProcessOutline(1097798))
                                {
                                    wrapperSet = LoadDrive(wrapperSet, palette);
                                }
                                break;
                        }
                    }
                    else
                    {
                        wrapperSet.RegisterSymbol = null;
                        // Reassigning hasMask here changes whether the mask stage after the switch
                        // runs for this ContextSet.
                        hasMask = FileStream.ProcessOutline(1097802) != 0;
                        wrapperSet.ToggleCommand = palette;
                        if (idInstance)
                        {
                            wrapperSet = OrderClient(wrapperSet);
                        }
                    }
                    break;
                }
                case 8:
                {
                    // For this kind the palette is built by converting component values through
                    // the MenuDictionary space. One bit count gets a two-entry palette from two
                    // fixed component values; another gets one entry per level, with the level
                    // divided by a double to form the component.
                    MenuDictionary componentSpace = (object)colorSpace as MenuDictionary;
                    double[] components = new double[FileStream.ProcessOutline(1097806)];
                    int bits = wrapperSet.DisconnectBitmap;
                    if (bits == FileStream.ProcessOutline(1097810))
                    {
                        // Each of the two entries is written by SaveClient at its own palette
                        // offset, followed by a fixed byte.
                        palette = new byte[FileStream.ProcessOutline(1097818)];
                        components[FileStream.ProcessOutline(1097822)] = FileStream.AllocateMenu(1097826);
                        componentSpace.SaveClient(components, FileStream.ProcessOutline(1097834), palette, FileStream.ProcessOutline(1097838));
                        palette[FileStream.ProcessOutline(1097842)] = (byte)FileStream.ProcessOutline(1097846);
                        components[FileStream.ProcessOutline(1097850)] = FileStream.AllocateMenu(1097854);
                        componentSpace.SaveClient(components, FileStream.ProcessOutline(1097862), palette, FileStream.ProcessOutline(1097866));
                        palette[FileStream.ProcessOutline(1097870)] = (byte)FileStream.ProcessOutline(1097874);
                    }
                    else if (bits == FileStream.ProcessOutline(1097814))
                    {
                        palette = new byte[FileStream.ProcessOutline(1097878)];
                        // Each level is converted by SaveClient into the palette at level times
                        // the entry size, and a fixed byte is written at a fixed offset within
                        // that entry.
                        for (int level = FileStream.ProcessOutline(1097882); level < FileStream.ProcessOutline(1097922); level += FileStream.ProcessOutline(1097918))
                        {
                            components[FileStream.ProcessOutline(1097886)] = level / FileStream.AllocateMenu(1097890);
                            componentSpace.SaveClient(components, FileStream.ProcessOutline(1097898), palette, level * FileStream.ProcessOutline(1097902));
                            palette[level * FileStream.ProcessOutline(1097906) + FileStream.ProcessOutline(1097910)] = (byte)FileStream.ProcessOutline(1097914);
                        }
                    }
                    // Both bit counts of this case end here: with a mask the one-byte samples are
                    // expanded through the palette by LoadDrive; without one the palette is
                    // attached and rows are optionally aligned.
                    if (hasMask)
                    {
                        wrapperSet = LoadDrive(wrapperSet, palette);
                    }
                    else
                    {
                        wrapperSet.ToggleCommand = palette;
                        if (idInstance)
                        {
                            wrapperSet = OrderClient(wrapperSet);
                        }
                    }
                    break;
                }
                case 9:
                {
                    // The multi-component space reports its component count in FormatConfig. With
                    // one fixed count it builds a level palette like the previous case; with any
                    // other count it converts the pixels directly into a new buffer.
                    ProjectDictionary multiSpace = (object)colorSpace as ProjectDictionary;
                    double[] inputs = new double[multiSpace.FormatConfig];
                    palette = new byte[FileStream.ProcessOutline(1097926)];
                    if (multiSpace.FormatConfig == FileStream.ProcessOutline(1097930))
                    {
                        for (int level = FileStream.ProcessOutline(1097934); level < FileStream.ProcessOutline(1097974); level += FileStream.ProcessOutline(1097970))
                        {
                            inputs[FileStream.ProcessOutline(1097938)] = level / FileStream.AllocateMenu(1097942);
                            multiSpace.SaveClient(inputs, FileStream.ProcessOutline(1097950), palette, level * FileStream.ProcessOutline(1097954));
                            palette[level * FileStream.ProcessOutline(1097958) + FileStream.ProcessOutline(1097962)] = (byte)FileStream.ProcessOutline(1097966);
                        }
                        if (hasMask)
                        {
                            wrapperSet = LoadDrive(wrapperSet, palette);
                        }
                        else
                        {
                            wrapperSet.ToggleCommand = palette;
                            if (idInstance)
                            {
                                wrapperSet = OrderClient(wrapperSet);
                            }
                        }
                    }
                    else
                    {
                        // BatchBuild is called before the loop, ahead of the first DisposeOptions
                        // conversion.
                        multiSpace.BatchBuild();
                        int width = wrapperSet.EditDockingPane;
                        int height = wrapperSet.ClearPage;
                        // The source comes from a fixed plane of the XmlFileManager behind
                        // InsertGroup, and the converted buffer is stored back into that slot
                        // after the loop.
                        byte[] source = ((object)wrapperSet.InsertGroup as XmlFileManager).SortOutline[FileStream.ProcessOutline(1097978)];
                        // Output pixel size depends on hasMask. The source offset is the pixel
                        // number times the component count: at width 10 with 4 components, row 2
                        // column 3 reads from (2 * 10 + 3) * 4 = 92 and writes at 23 times the
                        // pixel size.
                        int pixelSize = hasMask ? FileStream.ProcessOutline(1097986) : FileStream.ProcessOutline(1097982);
                        byte[] target = new byte[width * height * pixelSize];
                        int componentCount = multiSpace.FormatConfig;
                        for (int row = FileStream.ProcessOutline(1097990); row < height; row += FileStream.ProcessOutline(1098010))
                        {
                            for (int column = FileStream.ProcessOutline(1097994); column < width; column += FileStream.ProcessOutline(1098006))
                            {
                                int sourceOffset = (row * width + column) * componentCount;
                                // The last byte of the output pixel is preset to a fixed value
                                // before DisposeOptions fills the pixel from the source
                                // components.
                                target[(row * width + column) * pixelSize + pixelSize - FileStream.ProcessOutline(1097998)] = (byte)FileStream.ProcessOutline(1098002);
                                multiSpace.DisposeOptions(source, sourceOffset, componentCount, target, (row * width + column) * pixelSize);
                            }
                        }
                        ((object)wrapperSet.InsertGroup as XmlFileManager).SortOutline[FileStream.ProcessOutline(1098014)] = target;
                    }
                    break;
                }
                case 5:
                {
                    int bits = wrapperSet.DisconnectBitmap;
                    if (bits == FileStream.ProcessOutline(1098018))
                    {
                        // This kind accepts one bit count and converts through GenerateDialog with
                        // the same flag roles as the FormatConfig case.
                        wrapperSet = GenerateDialog(wrapperSet, hasMask | currentCategory, colorInitialized, idInstance);
                    }
                    else
                    {
                        wrapperSet = null;
                    }
                    break;
                }
                default:
                    wrapperSet = null;
                    break;
            }
            // The mask stage runs under a test on hasMask, and when hasMask is true only for a
            // non-null result. An attached IncreaseStub is merged by its own bit count through
            // EnableCommand, NavigateOptions or EditDockingPane; a bit count outside those three
            // leaves image and mask as they are. Without a mask image, a remaining color-key range
            // goes to SaveClient.
            if ((byte)(!hasMask ? FileStream.ProcessOutline(1098022) : wrapperSet != null ? 1 : 0) != 0)
            {
                if (wrapperSet.IncreaseStub != null)
                {
                    int maskBits = wrapperSet.IncreaseStub.DisconnectBitmap;
                    if (maskBits == FileStream.ProcessOutline(1098026))
                    {
                        wrapperSet = EnableCommand(wrapperSet, childCaption);
                    }
                    else if (maskBits == FileStream.ProcessOutline(1098030))
                    {
                        wrapperSet = NavigateOptions(wrapperSet);
                    }
                    else if (maskBits == FileStream.ProcessOutline(1098034))
                    {
                        wrapperSet = EditDockingPane(wrapperSet);
                    }
                }
                else if (maskRange != null)
                {
                    wrapperSet = SaveClient(wrapperSet, maskRange);
                }
            }
            return wrapperSet;
        }

        /// <summary>
        /// Widens the pixels of the first plane by one byte: a fixed-size block of each source
        /// pixel is copied and a fixed byte written after it, into a buffer sized from width and
        /// height rather than from the source length. With colorInitialized set, two bytes of the
        /// output pixels are swapped afterwards.
        /// </summary>
        private static ContextSet AddPage(ContextSet wrapperSet, bool colorInitialized)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            byte[] source = image.SortOutline[FileStream.ProcessOutline(1098038)];
            byte[] target = new byte[wrapperSet.EditDockingPane * wrapperSet.ClearPage * FileStream.ProcessOutline(1098042)];
            int targetOffset = FileStream.ProcessOutline(1098046);
            for (int i = FileStream.ProcessOutline(1098050); i < source.Length; i += FileStream.ProcessOutline(1098070))
            {
                System.Buffer.BlockCopy((System.Array)source, i, (System.Array)target, targetOffset, FileStream.ProcessOutline(1098054));
                target[targetOffset + FileStream.ProcessOutline(1098058)] = (byte)FileStream.ProcessOutline(1098062);
                targetOffset += FileStream.ProcessOutline(1098066);
            }
            // The new buffer replaces the plane before the swap, so the swap works on the stored
            // array itself.
            image.SortOutline[FileStream.ProcessOutline(1098074)] = target;
            if (colorInitialized)
            {
                for (int i = FileStream.ProcessOutline(1098078); i < target.Length; i += FileStream.ProcessOutline(1098090))
                {
                    byte swap = target[i];
                    target[i] = target[i + FileStream.ProcessOutline(1098082)];
                    target[i + FileStream.ProcessOutline(1098086)] = swap;
                }
            }
            return wrapperSet;
        }

        /// <summary>
        /// Copies three bytes of each source pixel into the output pixel row by row, replaces the
        /// plane and sets DisconnectBitmap to a fixed value. childCaption recomputes the output row
        /// length through an add, divide and multiply step, which can leave extra bytes at the end
        /// of each row; colorInitialized swaps two bytes per output pixel.
        /// </summary>
        private static ContextSet DisableVector(ContextSet wrapperSet, bool colorInitialized, bool childCaption)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            byte[] source = image.SortOutline[FileStream.ProcessOutline(1098094)];
            int sourceStride = wrapperSet.EditDockingPane * FileStream.ProcessOutline(1098098);
            int targetStride = wrapperSet.EditDockingPane * FileStream.ProcessOutline(1098102);
            if (childCaption)
            {
                targetStride = (targetStride + FileStream.ProcessOutline(1098106)) / FileStream.ProcessOutline(1098110) * FileStream.ProcessOutline(1098114);
            }
            byte[] target = new byte[targetStride * wrapperSet.ClearPage];
            int targetOffset, sourceOffset;
            for (int row = FileStream.ProcessOutline(1098118); row < wrapperSet.ClearPage; row += FileStream.ProcessOutline(1098154))
            {
                for (int column = FileStream.ProcessOutline(1098122); column < wrapperSet.EditDockingPane; column += FileStream.ProcessOutline(1098150))
                {
                    sourceOffset = row * sourceStride + FileStream.ProcessOutline(1098126) * column;
                    targetOffset = row * targetStride + FileStream.ProcessOutline(1098130) * column;
                    target[targetOffset] = source[sourceOffset];
                    target[targetOffset + FileStream.ProcessOutline(1098134)] = source[sourceOffset + FileStream.ProcessOutline(1098138)];
                    target[targetOffset + FileStream.ProcessOutline(1098142)] = source[sourceOffset + FileStream.ProcessOutline(1098146)];
                }
            }
            image.SortOutline[FileStream.ProcessOutline(1098158)] = target;
            // Later readers of DisconnectBitmap, such as OrderClient, see this new value rather
            // than the bit count the samples arrived with.
            wrapperSet.DisconnectBitmap = FileStream.ProcessOutline(1098162);
            if (colorInitialized)
            {
                byte swap;
                int row = FileStream.ProcessOutline(1098166);
                // The swap revisits the output with the same stride and pixel step as the copy
                // loop, exchanging two bytes per pixel.
                for (; row < wrapperSet.ClearPage; row += FileStream.ProcessOutline(1098190))
                {
                    for (int column = FileStream.ProcessOutline(1098170); column < wrapperSet.EditDockingPane; column += FileStream.ProcessOutline(1098186))
                    {
                        targetOffset = row * targetStride + FileStream.ProcessOutline(1098174) * column;
                        swap = target[targetOffset];
                        target[targetOffset] = target[targetOffset + FileStream.ProcessOutline(1098178)];
                        target[targetOffset + FileStream.ProcessOutline(1098182)] = swap;
                    }
                }
            }
            return wrapperSet;
        }

        /// <summary>
        /// Unpacks samples narrower than a byte into separate red, green and blue bytes. Source
        /// rows use a stride computed from width through an add and divide, so each row starts on
        /// its own byte; within a row, the even flag picks between two ways of extracting the three
        /// fields from the current and next bytes. Each extracted field is masked and multiplied by
        /// a fixed factor before the cast.
        /// </summary>
        private static ContextSet FindStore(ContextSet wrapperSet, bool colorInitialized, bool childCaption)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            byte[] source = image.SortOutline[FileStream.ProcessOutline(1098194)];
            int sourceStride = (wrapperSet.EditDockingPane * FileStream.ProcessOutline(1098198) + FileStream.ProcessOutline(1098202)) / FileStream.ProcessOutline(1098206);
            int targetStride = wrapperSet.EditDockingPane * FileStream.ProcessOutline(1098210);
            if (childCaption)
            {
                targetStride = (targetStride + FileStream.ProcessOutline(1098214)) / FileStream.ProcessOutline(1098218) * FileStream.ProcessOutline(1098222);
            }
            byte[] target = new byte[targetStride * wrapperSet.ClearPage];
            int sourceOffset, targetOffset;
            bool even;
            byte red, green, blue;
            int row = FileStream.ProcessOutline(1098226);
            for (; row < wrapperSet.ClearPage; row += FileStream.ProcessOutline(1098342))
            {
                // sourceOffset and even are reset at the start of each row, so a row's extraction
                // pattern does not depend on the row before.
                sourceOffset = FileStream.ProcessOutline(1098230);
                even = FileStream.ProcessOutline(1098234) != 0;
                for (int column = FileStream.ProcessOutline(1098238); column < wrapperSet.EditDockingPane; column += FileStream.ProcessOutline(1098338))
                {
                    if (even)
                    {
                        red = (byte)((source[row * sourceStride + sourceOffset] & FileStream.ProcessOutline(1098242)) * FileStream.ProcessOutline(1098246));
                        green = (byte)((source[row * sourceStride + sourceOffset + FileStream.ProcessOutline(1098250)] >> FileStream.ProcessOutline(1098254) & FileStream.ProcessOutline(1098258)) * FileStream.ProcessOutline(1098262));
                        blue = (byte)((source[row * sourceStride + sourceOffset + FileStream.ProcessOutline(1098266)] & FileStream.ProcessOutline(1098270)) * FileStream.ProcessOutline(1098274));
                        // The even path advances sourceOffset by an extra amount on top of the
                        // common step below, so the two paths consume source bytes at different
                        // rates.
                        sourceOffset += FileStream.ProcessOutline(1098278);
                    }
                    else
                    {
                        red = (byte)((source[row * sourceStride + sourceOffset] >> FileStream.ProcessOutline(1098282) & FileStream.ProcessOutline(1098286)) * FileStream.ProcessOutline(1098290));
                        green = (byte)((source[row * sourceStride + sourceOffset] & FileStream.ProcessOutline(1098294)) * FileStream.ProcessOutline(1098298));
                        blue = (byte)((source[row * sourceStride + sourceOffset + FileStream.ProcessOutline(1098302)] >> FileStream.ProcessOutline(1098306) & FileStream.ProcessOutline(1098310)) * FileStream.ProcessOutline(1098314));
                    }
                    sourceOffset += FileStream.ProcessOutline(1098318);
                    // even is recomputed by comparing its 0 or 1 value with a fixed number, which
                    // decides the extraction path for the next column.
                    even = (even ? 1 : 0) == FileStream.ProcessOutline(1098322);
                    targetOffset = row * targetStride + FileStream.ProcessOutline(1098326) * column;
                    target[targetOffset] = red;
                    target[targetOffset + FileStream.ProcessOutline(1098330)] = green;
                    target[targetOffset + FileStream.ProcessOutline(1098334)] = blue;
                }
            }
            image.SortOutline[FileStream.ProcessOutline(1098346)] = target;
            if (colorInitialized)
            {
                byte swap;
                int swapRow = FileStream.ProcessOutline(1098350);
                for (; swapRow < wrapperSet.ClearPage; swapRow += FileStream.ProcessOutline(1098374))
                {
                    for (int column = FileStream.ProcessOutline(1098354); column < wrapperSet.EditDockingPane; column += FileStream.ProcessOutline(1098370))
                    {
                        targetOffset = swapRow * targetStride + FileStream.ProcessOutline(1098358) * column;
                        swap = target[targetOffset];
                        target[targetOffset] = target[targetOffset + FileStream.ProcessOutline(1098362)];
                        target[targetOffset + FileStream.ProcessOutline(1098366)] = swap;
                    }
                }
            }
            return wrapperSet;
        }

        /// <summary>
        /// Re-lays rows to a stride derived from width by multiply, add, divide and multiply,
        /// copying row by row with BlockCopy when the test on whether the two strides are equal
        /// passes. With colorInitialized, two bytes per pixel step are swapped in the stored plane.
        /// The swap uses targetStride for row starts but stops at sourceStride columns, so bytes
        /// past the pixel data in a padded row are left alone.
        /// </summary>
        private static ContextSet DetachEmulator(ContextSet wrapperSet, bool colorInitialized)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            int targetStride = (wrapperSet.EditDockingPane * FileStream.ProcessOutline(1098378) + FileStream.ProcessOutline(1098382)) / FileStream.ProcessOutline(1098386) * FileStream.ProcessOutline(1098390);
            int sourceStride = wrapperSet.EditDockingPane * FileStream.ProcessOutline(1098394);
            if ((targetStride == sourceStride ? 1 : 0) == FileStream.ProcessOutline(1098398))
            {
                byte[] source = image.SortOutline[FileStream.ProcessOutline(1098402)];
                byte[] target = new byte[targetStride * wrapperSet.ClearPage];
                for (int row = FileStream.ProcessOutline(1098406); row < wrapperSet.ClearPage; row += FileStream.ProcessOutline(1098410))
                {
                    // Each row is copied whole at sourceStride length into slots targetStride
                    // apart.
                    System.Buffer.BlockCopy((System.Array)source, row * sourceStride, (System.Array)target, row * targetStride, sourceStride);
                }
                image.SortOutline[FileStream.ProcessOutline(1098414)] = target;
            }
            if (colorInitialized)
            {
                byte[] data = image.SortOutline[FileStream.ProcessOutline(1098418)];
                int offset;
                int row = FileStream.ProcessOutline(1098422);
                for (; row < wrapperSet.ClearPage; row += FileStream.ProcessOutline(1098442))
                {
                    for (int column = FileStream.ProcessOutline(1098426); column < sourceStride; column += FileStream.ProcessOutline(1098438))
                    {
                        offset = row * targetStride + column;
                        byte swap = data[offset];
                        data[offset] = data[offset + FileStream.ProcessOutline(1098430)];
                        data[offset + FileStream.ProcessOutline(1098434)] = swap;
                    }
                }
            }
            return wrapperSet;
        }

        /// <summary>
        /// Reduces wide samples to one byte per pixel by taking a single byte from each source
        /// sample, then sets DisconnectBitmap to a fixed value. Here colorInitialized is the
        /// alignment flag: it recomputes the output row length from width so rows may carry extra
        /// bytes.
        /// </summary>
        private static ContextSet AttachControl(ContextSet wrapperSet, bool colorInitialized)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            byte[] source = image.SortOutline[FileStream.ProcessOutline(1098446)];
            int sourceStride = wrapperSet.EditDockingPane * FileStream.ProcessOutline(1098450);
            int targetStride = wrapperSet.EditDockingPane;
            if (colorInitialized)
            {
                targetStride = (targetStride + FileStream.ProcessOutline(1098454)) / FileStream.ProcessOutline(1098458) * FileStream.ProcessOutline(1098462);
            }
            byte[] target = new byte[targetStride * wrapperSet.ClearPage];
            int targetOffset, sourceOffset;
            int row = FileStream.ProcessOutline(1098466);
            for (; row < wrapperSet.ClearPage; row += FileStream.ProcessOutline(1098482))
            {
                for (int column = FileStream.ProcessOutline(1098470); column < wrapperSet.EditDockingPane; column += FileStream.ProcessOutline(1098478))
                {
                    sourceOffset = row * sourceStride + FileStream.ProcessOutline(1098474) * column;
                    // Output rows start targetStride apart and only width bytes are written per
                    // row, so any bytes past them keep the zero the new array starts with.
                    targetOffset = row * targetStride + column;
                    target[targetOffset] = source[sourceOffset];
                }
            }
            image.SortOutline[FileStream.ProcessOutline(1098486)] = target;
            wrapperSet.DisconnectBitmap = FileStream.ProcessOutline(1098490);
            return wrapperSet;
        }

        /// <summary>
        /// Expands packed palette indices into full palette entries. A packed row occupies stride
        /// bytes, derived from width by an add and divide so each row starts on its own byte; for
        /// each column, the byte holding it is found by division and the index is pulled out by a
        /// shift that depends on the column's remainder and a mask. The palette entry at index
        /// times the entry size is copied into an output without row padding.
        /// </summary>
        private static ContextSet DisposeControl(ContextSet wrapperSet, byte[] colorInitialized)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            byte[] source = image.SortOutline[FileStream.ProcessOutline(1098494)];
            byte[] target = new byte[wrapperSet.EditDockingPane * wrapperSet.ClearPage * FileStream.ProcessOutline(1098498)];
            int stride = (wrapperSet.EditDockingPane + FileStream.ProcessOutline(1098502)) / FileStream.ProcessOutline(1098506);
            byte packed = (byte)FileStream.ProcessOutline(1098510);
            int index = FileStream.ProcessOutline(1098514);
            for (int row = FileStream.ProcessOutline(1098518); row < wrapperSet.ClearPage; row += FileStream.ProcessOutline(1098562))
            {
                for (int column = FileStream.ProcessOutline(1098522); column < wrapperSet.EditDockingPane; column += FileStream.ProcessOutline(1098558))
                {
                    packed = source[row * stride + column / FileStream.ProcessOutline(1098526)];
                    index = packed >> (FileStream.ProcessOutline(1098530) - column % FileStream.ProcessOutline(1098534) & FileStream.ProcessOutline(1098538)) & FileStream.ProcessOutline(1098542);
                    System.Buffer.BlockCopy((System.Array)colorInitialized, FileStream.ProcessOutline(1098546) * index, (System.Array)target, FileStream.ProcessOutline(1098550) * (row * wrapperSet.EditDockingPane + column), FileStream.ProcessOutline(1098554));
                }
            }
            image.SortOutline[FileStream.ProcessOutline(1098566)] = target;
            return wrapperSet;
        }

        /// <summary>
        /// Works like DisposeControl, but the column's remainder is multiplied by a second factor
        /// before forming the shift amount; rows, offsets and output layout follow the same scheme.
        /// </summary>
        private static ContextSet ResolveToolbar(ContextSet wrapperSet, byte[] colorInitialized)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            byte[] source = image.SortOutline[FileStream.ProcessOutline(1098570)];
            byte[] target = new byte[wrapperSet.EditDockingPane * wrapperSet.ClearPage * FileStream.ProcessOutline(1098574)];
            int stride = (wrapperSet.EditDockingPane + FileStream.ProcessOutline(1098578)) / FileStream.ProcessOutline(1098582);
            byte packed = (byte)FileStream.ProcessOutline(1098586);
            int index = FileStream.ProcessOutline(1098590);
            for (int row = FileStream.ProcessOutline(1098594); row < wrapperSet.ClearPage; row += FileStream.ProcessOutline(1098642))
            {
                for (int column = FileStream.ProcessOutline(1098598); column < wrapperSet.EditDockingPane; column += FileStream.ProcessOutline(1098638))
                {
                    packed = source[row * stride + column / FileStream.ProcessOutline(1098602)];
                    index = packed >> (FileStream.ProcessOutline(1098606) - FileStream.ProcessOutline(1098610) * (column % FileStream.ProcessOutline(1098614)) & FileStream.ProcessOutline(1098618)) & FileStream.ProcessOutline(1098622);
                    System.Buffer.BlockCopy((System.Array)colorInitialized, FileStream.ProcessOutline(1098626) * index, (System.Array)target, FileStream.ProcessOutline(1098630) * (row * wrapperSet.EditDockingPane + column), FileStream.ProcessOutline(1098634));
                }
            }
            image.SortOutline[FileStream.ProcessOutline(1098646)] = target;
            return wrapperSet;
        }

        /// <summary>
        /// Uses the same unpacking scheme as ResolveToolbar with its own stride, shift and mask
        /// values; ResolveControl picks it for a different bit count.
        /// </summary>
        private static ContextSet BuildLine(ContextSet wrapperSet, byte[] colorInitialized)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            byte[] source = image.SortOutline[FileStream.ProcessOutline(1098650)];
            byte[] target = new byte[wrapperSet.EditDockingPane * wrapperSet.ClearPage * FileStream.ProcessOutline(1098654)];
            int stride = (wrapperSet.EditDockingPane + FileStream.ProcessOutline(1098658)) / FileStream.ProcessOutline(1098662);
            byte packed = (byte)FileStream.ProcessOutline(1098666);
            int index = FileStream.ProcessOutline(1098670);
            for (int row = FileStream.ProcessOutline(1098674); row < wrapperSet.ClearPage; row += FileStream.ProcessOutline(1098722))
            {
                for (int column = FileStream.ProcessOutline(1098678); column < wrapperSet.EditDockingPane; column += FileStream.ProcessOutline(1098718))
                {
                    packed = source[row * stride + column / FileStream.ProcessOutline(1098682)];
                    index = packed >> (FileStream.ProcessOutline(1098686) - FileStream.ProcessOutline(1098690) * (column % FileStream.ProcessOutline(1098694)) & FileStream.ProcessOutline(1098698)) & FileStream.ProcessOutline(1098702);
                    System.Buffer.BlockCopy((System.Array)colorInitialized, FileStream.ProcessOutline(1098706) * index, (System.Array)target, FileStream.ProcessOutline(1098710) * (row * wrapperSet.EditDockingPane + column), FileStream.ProcessOutline(1098714));
                }
            }
            image.SortOutline[FileStream.ProcessOutline(1098726)] = target;
            return wrapperSet;
        }

        /// <summary>
        /// Expands one-byte indices through a palette: for each index byte, the entry at index
        /// times the entry size is copied to the output at the pixel number times the output size.
        /// The output is sized from width and height while the loop runs over the index array's
        /// length, so the two have to agree.
        /// </summary>
        private static ContextSet LoadDrive(ContextSet wrapperSet, byte[] colorInitialized)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            byte[] indices = image.SortOutline[FileStream.ProcessOutline(1098730)];
            byte[] target = new byte[wrapperSet.EditDockingPane * wrapperSet.ClearPage * FileStream.ProcessOutline(1098734)];
            for (int i = FileStream.ProcessOutline(1098738); i < indices.Length; i += FileStream.ProcessOutline(1098754))
            {
                System.Buffer.BlockCopy((System.Array)colorInitialized, FileStream.ProcessOutline(1098742) * indices[i], (System.Array)target, FileStream.ProcessOutline(1098746) * i, FileStream.ProcessOutline(1098750));
            }
            image.SortOutline[FileStream.ProcessOutline(1098758)] = target;
            return wrapperSet;
        }

        /// <summary>
        /// Pads row data to an aligned length. The raw row length comes from DisconnectBitmap:
        /// three counts compute it from width with an add and divide, one more uses width itself,
        /// and offset 2 or any other count keeps the initial fixed value. The plane is replaced
        /// with a newly laid-out array rather than changed in place.
        /// </summary>
        private static ContextSet OrderClient(ContextSet wrapperSet)
        {
            int rowBytes = FileStream.ProcessOutline(1098762);
            int alignedRowBytes;
            int bits = wrapperSet.DisconnectBitmap;
            switch (bits - FileStream.ProcessOutline(1098766))
            {
                case 0:
                    rowBytes = (wrapperSet.EditDockingPane + FileStream.ProcessOutline(1098790)) / FileStream.ProcessOutline(1098794);
                    break;
                case 1:
                    rowBytes = (wrapperSet.EditDockingPane + FileStream.ProcessOutline(1098782)) / FileStream.ProcessOutline(1098786);
                    break;
                case 2:
                    break;
                case 3:
                    rowBytes = (wrapperSet.EditDockingPane + FileStream.ProcessOutline(1098774)) / FileStream.ProcessOutline(1098778);
                    break;
                default:
                    if (bits == FileStream.ProcessOutline(1098770))
                    {
                        rowBytes = wrapperSet.EditDockingPane;
                    }
                    break;
            }
            // The aligned length is computed from the raw one by an add, divide and multiply step;
            // the rows are re-laid only when the comparison below passes.
            alignedRowBytes = (rowBytes + FileStream.ProcessOutline(1098798)) / FileStream.ProcessOutline(1098802) * FileStream.ProcessOutline(1098806);
            if ((rowBytes == alignedRowBytes ? 1 : 0) == FileStream.ProcessOutline(1098810))
            {
                XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
                byte[] source = image.SortOutline[FileStream.ProcessOutline(1098814)];
                byte[] target = new byte[alignedRowBytes * wrapperSet.ClearPage];
                for (int row = FileStream.ProcessOutline(1098818); row < wrapperSet.ClearPage; row += FileStream.ProcessOutline(1098822))
                {
                    System.Buffer.BlockCopy((System.Array)source, row * rowBytes, (System.Array)target, row * alignedRowBytes, rowBytes);
                }
                image.SortOutline[FileStream.ProcessOutline(1098826)] = target;
            }
            return wrapperSet;
        }

        /// <summary>
        /// Converts three source bytes per pixel, each divided by a double into a component,
        /// through a LineInfo converter into an output pixel, and writes that pixel into rows that
        /// may be padded. colorInitialized picks the pixel size and presets one byte of the shared
        /// pixel buffer; childCaption swaps two bytes per output pixel afterwards.
        /// </summary>
        private static ContextSet UpdateAction(ContextSet wrapperSet, bool colorInitialized, bool childCaption, bool idInstance)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            int width = wrapperSet.EditDockingPane;
            int height = wrapperSet.ClearPage;
            int pixelSize = colorInitialized ? FileStream.ProcessOutline(1098834) : FileStream.ProcessOutline(1098830);
            byte[] pixel = new byte[pixelSize];
            if (colorInitialized)
            {
                // The pixel buffer is allocated once and reused across the loop, so this preset
                // byte stays unless SaveClient overwrites it.
                pixel[FileStream.ProcessOutline(1098838)] = (byte)FileStream.ProcessOutline(1098842);
            }
            int stride = width * pixelSize;
            // Padding applies only under the combined test of idInstance and colorInitialized; the
            // padded stride is derived from width times a factor, not from pixelSize.
            if ((byte)(!idInstance ? FileStream.ProcessOutline(1098850) : (colorInitialized ? 1 : 0) == FileStream.ProcessOutline(1098846) ? 1 : 0) != 0)
            {
                stride = (width * FileStream.ProcessOutline(1098854) + FileStream.ProcessOutline(1098858)) / FileStream.ProcessOutline(1098862) * FileStream.ProcessOutline(1098866);
            }
            byte[] target = new byte[stride * height];
            int sourceStride = width * FileStream.ProcessOutline(1098870);
            int sourceRow, targetRow;
            byte[] source = image.SortOutline[FileStream.ProcessOutline(1098874)];
            double[] components = new double[FileStream.ProcessOutline(1098878)];
            LineInfo converter = new LineInfo();
            for (int row = FileStream.ProcessOutline(1098882); row < height; row += FileStream.ProcessOutline(1098954))
            {
                sourceRow = row * sourceStride;
                targetRow = row * stride;
                // Source and target advance independently, the source by a fixed step within
                // sourceStride and the target by pixelSize, so the two layouts may differ in bytes
                // per pixel.
                for (int sourceColumn = FileStream.ProcessOutline(1098886), targetColumn = FileStream.ProcessOutline(1098890); sourceColumn < sourceStride; sourceColumn += FileStream.ProcessOutline(1098950), targetColumn += pixelSize)
                {
                    components[FileStream.ProcessOutline(1098894)] = source[sourceRow + sourceColumn] / FileStream.AllocateMenu(1098898);
                    components[FileStream.ProcessOutline(1098906)] = source[sourceRow + sourceColumn + FileStream.ProcessOutline(1098910)] / FileStream.AllocateMenu(1098914);
                    components[FileStream.ProcessOutline(1098922)] = source[sourceRow + sourceColumn + FileStream.ProcessOutline(1098926)] / FileStream.AllocateMenu(1098930);
                    converter.SaveClient(components, FileStream.ProcessOutline(1098938), pixel, FileStream.ProcessOutline(1098942));
                    System.Buffer.BlockCopy((System.Array)pixel, FileStream.ProcessOutline(1098946), (System.Array)target, targetRow + targetColumn, pixelSize);
                }
            }
            if (childCaption)
            {
                int offset;
                byte swap;
                int rowLength = width * pixelSize;
                for (int row = FileStream.ProcessOutline(1098958); row < height; row += FileStream.ProcessOutline(1098974))
                {
                    targetRow = row * stride;
                    // The swap loop covers width times pixelSize bytes per row and skips any
                    // padding at the row end.
                    for (int column = FileStream.ProcessOutline(1098962); column < rowLength; column += pixelSize)
                    {
                        offset = targetRow + column;
                        swap = target[offset];
                        target[offset] = target[offset + FileStream.ProcessOutline(1098966)];
                        target[offset + FileStream.ProcessOutline(1098970)] = swap;
                    }
                }
            }
            image.SortOutline[FileStream.ProcessOutline(1098978)] = target;
            return wrapperSet;
        }

        /// <summary>
        /// Converts four source bytes per pixel, each divided by a double, into red, green and blue
        /// through DirectoryDictionary.DisconnectBookmark, then scales and offsets those doubles
        /// into output bytes. Pixel size, the preset byte, row padding and the optional two-byte
        /// swap follow the same pattern as UpdateAction.
        /// </summary>
        private static ContextSet FormatConfig(ContextSet wrapperSet, bool colorInitialized, bool childCaption, bool idInstance)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            int width = wrapperSet.EditDockingPane;
            int height = wrapperSet.ClearPage;
            int pixelSize = colorInitialized ? FileStream.ProcessOutline(1098986) : FileStream.ProcessOutline(1098982);
            byte[] pixel = new byte[pixelSize];
            if (colorInitialized)
            {
                pixel[FileStream.ProcessOutline(1098990)] = (byte)FileStream.ProcessOutline(1098994);
            }
            int stride = width * pixelSize;
            if ((byte)(!idInstance ? FileStream.ProcessOutline(1099002) : (colorInitialized ? 1 : 0) == FileStream.ProcessOutline(1098998) ? 1 : 0) != 0)
            {
                stride = (width * FileStream.ProcessOutline(1099006) + FileStream.ProcessOutline(1099010)) / FileStream.ProcessOutline(1099014) * FileStream.ProcessOutline(1099018);
            }
            byte[] target = new byte[stride * height];
            int sourceStride = width * FileStream.ProcessOutline(1099022);
            int sourceRow, targetRow;
            byte[] source = image.SortOutline[FileStream.ProcessOutline(1099026)];
            double[] components = new double[FileStream.ProcessOutline(1099030)];
            // red, green and blue start from fixed doubles and are passed by ref to the converter
            // for each pixel, so its results carry into the byte writes below.
            double red = FileStream.AllocateMenu(1099034);
            double green = FileStream.AllocateMenu(1099042);
            double blue = FileStream.AllocateMenu(1099050);
            for (int row = FileStream.ProcessOutline(1099058); row < height; row += FileStream.ProcessOutline(1099202))
            {
                sourceRow = row * sourceStride;
                targetRow = row * stride;
                for (int sourceColumn = FileStream.ProcessOutline(1099062), targetColumn = FileStream.ProcessOutline(1099066); sourceColumn < sourceStride; sourceColumn += FileStream.ProcessOutline(1099198), targetColumn += pixelSize)
                {
                    components[FileStream.ProcessOutline(1099070)] = source[sourceRow + sourceColumn] / FileStream.AllocateMenu(1099074);
                    components[FileStream.ProcessOutline(1099082)] = source[sourceRow + sourceColumn + FileStream.ProcessOutline(1099086)] / FileStream.AllocateMenu(1099090);
                    components[FileStream.ProcessOutline(1099098)] = source[sourceRow + sourceColumn + FileStream.ProcessOutline(1099102)] / FileStream.AllocateMenu(1099106);
                    components[FileStream.ProcessOutline(1099114)] = source[sourceRow + sourceColumn + FileStream.ProcessOutline(1099118)] / FileStream.AllocateMenu(1099122);
                    DirectoryDictionary.DisconnectBookmark(components, FileStream.ProcessOutline(1099130), ref red, ref green, ref blue);
                    // Each channel is multiplied and offset as a double and then cast to byte,
                    // which drops the fraction; 200.7 is stored as 200.
                    pixel[FileStream.ProcessOutline(1099134)] = (byte)(red * FileStream.AllocateMenu(1099138) + FileStream.AllocateMenu(1099146));
                    pixel[FileStream.ProcessOutline(1099154)] = (byte)(green * FileStream.AllocateMenu(1099158) + FileStream.AllocateMenu(1099166));
                    pixel[FileStream.ProcessOutline(1099174)] = (byte)(blue * FileStream.AllocateMenu(1099178) + FileStream.AllocateMenu(1099186));
                    System.Buffer.BlockCopy((System.Array)pixel, FileStream.ProcessOutline(1099194), (System.Array)target, targetRow + targetColumn, pixelSize);
                }
            }
            if (childCaption)
            {
                int offset;
                byte swap;
                int rowLength = width * pixelSize;
                for (int row = FileStream.ProcessOutline(1099206); row < height; row += FileStream.ProcessOutline(1099222))
                {
                    targetRow = row * stride;
                    for (int column = FileStream.ProcessOutline(1099210); column < rowLength; column += pixelSize)
                    {
                        offset = targetRow + column;
                        swap = target[offset];
                        target[offset] = target[offset + FileStream.ProcessOutline(1099214)];
                        target[offset + FileStream.ProcessOutline(1099218)] = swap;
                    }
                }
            }
            image.SortOutline[FileStream.ProcessOutline(1099226)] = target;
            return wrapperSet;
        }

        /// <summary>
        /// Converts three source bytes per pixel through a ControlDictionary: the first byte is
        /// divided and then multiplied by doubles, while the other two have a fixed integer
        /// subtracted. The byte is promoted to int before the subtraction, so those components can
        /// be negative; with 10 subtracted, a byte of 4 gives -6.
        /// </summary>
        private static ContextSet GenerateDialog(ContextSet wrapperSet, bool colorInitialized, bool childCaption, bool idInstance)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            int width = wrapperSet.EditDockingPane;
            int height = wrapperSet.ClearPage;
            int pixelSize = colorInitialized ? FileStream.ProcessOutline(1099234) : FileStream.ProcessOutline(1099230);
            byte[] pixel = new byte[pixelSize];
            if (colorInitialized)
            {
                pixel[FileStream.ProcessOutline(1099238)] = (byte)FileStream.ProcessOutline(1099242);
            }
            int stride = width * pixelSize;
            if ((byte)(!idInstance ? FileStream.ProcessOutline(1099250) : (colorInitialized ? 1 : 0) == FileStream.ProcessOutline(1099246) ? 1 : 0) != 0)
            {
                stride = (width * FileStream.ProcessOutline(1099254) + FileStream.ProcessOutline(1099258)) / FileStream.ProcessOutline(1099262) * FileStream.ProcessOutline(1099266);
            }
            byte[] target = new byte[stride * height];
            int sourceStride = width * FileStream.ProcessOutline(1099270);
            int sourceRow, targetRow;
            byte[] source = image.SortOutline[FileStream.ProcessOutline(1099274)];
            double[] components = new double[FileStream.ProcessOutline(1099278)];
            ControlDictionary converter = new ControlDictionary();
            for (int row = FileStream.ProcessOutline(1099282); row < height; row += FileStream.ProcessOutline(1099354))
            {
                sourceRow = row * sourceStride;
                targetRow = row * stride;
                for (int sourceColumn = FileStream.ProcessOutline(1099286), targetColumn = FileStream.ProcessOutline(1099290); sourceColumn < sourceStride; sourceColumn += FileStream.ProcessOutline(1099350), targetColumn += pixelSize)
                {
                    components[FileStream.ProcessOutline(1099294)] = source[sourceRow + sourceColumn] / FileStream.AllocateMenu(1099298) * FileStream.AllocateMenu(1099306);
                    components[FileStream.ProcessOutline(1099314)] = source[sourceRow + sourceColumn + FileStream.ProcessOutline(1099318)] - FileStream.ProcessOutline(1099322);
                    components[FileStream.ProcessOutline(1099326)] = source[sourceRow + sourceColumn + FileStream.ProcessOutline(1099330)] - FileStream.ProcessOutline(1099334);
                    converter.SaveClient(components, FileStream.ProcessOutline(1099338), pixel, FileStream.ProcessOutline(1099342));
                    System.Buffer.BlockCopy((System.Array)pixel, FileStream.ProcessOutline(1099346), (System.Array)target, targetRow + targetColumn, pixelSize);
                }
            }
            if (childCaption)
            {
                int offset;
                byte swap;
                int rowLength = width * pixelSize;
                for (int row = FileStream.ProcessOutline(1099358); row < height; row += FileStream.ProcessOutline(1099374))
                {
                    targetRow = row * stride;
                    for (int column = FileStream.ProcessOutline(1099362); column < rowLength; column += pixelSize)
                    {
                        offset = targetRow + column;
                        swap = target[offset];
                        target[offset] = target[offset + FileStream.ProcessOutline(1099366)];
                        target[offset + FileStream.ProcessOutline(1099370)] = swap;
                    }
                }
            }
            image.SortOutline[FileStream.ProcessOutline(1099378)] = target;
            return wrapperSet;
        }

        /// <summary>
        /// Applies a color-key range in place: for each pixel step the compound test compares
        /// channel bytes with the bounds in colorInitialized, and when it passes one byte of that
        /// pixel is overwritten with a fixed value. ResolveControl passes its local maskRange,
        /// which may be the RegisterSymbol array or one it built.
        /// </summary>
        private static ContextSet SaveClient(ContextSet wrapperSet, int[] colorInitialized)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            byte[] data = image.SortOutline[FileStream.ProcessOutline(1099382)];
            for (int i = FileStream.ProcessOutline(1099386); i < data.Length; i += FileStream.ProcessOutline(1099446))
            {
                // The inner && chain is evaluated as one group inside the negation, and the last
                // comparison is checked only when that group holds.
                if ((byte)(!(data[i] >= colorInitialized[FileStream.ProcessOutline(1099390)] && (data[i] <= colorInitialized[FileStream.ProcessOutline(1099394)] && data[i + FileStream.ProcessOutline(1099398)] >= colorInitialized[FileStream.ProcessOutline(1099402)] && data[i + FileStream.ProcessOutline(1099406)] <= colorInitialized[FileStream.ProcessOutline(1099410)] && data[i + FileStream.ProcessOutline(1099414)] >= colorInitialized[FileStream.ProcessOutline(1099418)])) ? FileStream.ProcessOutline(1099434) : (data[i + FileStream.ProcessOutline(1099422)] > colorInitialized[FileStream.ProcessOutline(1099426)] ? 1 : 0) == FileStream.ProcessOutline(1099430) ? 1 : 0) != 0)
                {
                    data[i + FileStream.ProcessOutline(1099438)] = (byte)FileStream.ProcessOutline(1099442);
                }
            }
            return wrapperSet;
        }

        /// <summary>
        /// Merges a packed mask image from IncreaseStub into one byte of each image pixel. With
        /// colorInitialized set, differing sizes are reconciled first: when the image is wider or
        /// taller the mask is expanded by QuoteServer, when it is smaller the image is resampled to
        /// the mask size and wrapperSet's width and height updated, and the remaining case
        /// resamples the mask. The second block writes the packed mask again when its size test
        /// passes.
        /// </summary>
        private static ContextSet EnableCommand(ContextSet wrapperSet, bool colorInitialized)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            byte[] target = image.SortOutline[FileStream.ProcessOutline(1099450)];
            XmlFileManager maskImage = (object)wrapperSet.IncreaseStub.InsertGroup as XmlFileManager;
            byte[] mask = maskImage.SortOutline[FileStream.ProcessOutline(1099454)];
            int height = wrapperSet.ClearPage;
            int width = wrapperSet.EditDockingPane;
            int packed, rowStart, maskRowStart;
            bool maskExpanded = FileStream.ProcessOutline(1099458) != 0;
            if (colorInitialized)
            {
                // The size test uses a fixed value when widths differ and otherwise compares
                // heights; resampling starts only when it passes.
                if ((byte)(width != wrapperSet.IncreaseStub.EditDockingPane ? FileStream.ProcessOutline(1099466) : (height == wrapperSet.IncreaseStub.ClearPage ? 1 : 0) == FileStream.ProcessOutline(1099462) ? 1 : 0) != 0)
                {
                    if ((byte)(width > wrapperSet.IncreaseStub.EditDockingPane ? FileStream.ProcessOutline(1099470) : height > wrapperSet.IncreaseStub.ClearPage ? 1 : 0) != 0)
                    {
                        // QuoteServer returns one byte per image pixel, and maskExpanded, set from
                        // a fixed value, tells the writer below whether to copy bytes directly or
                        // extract bits.
                        mask = QuoteServer(mask, wrapperSet.IncreaseStub.EditDockingPane, wrapperSet.IncreaseStub.ClearPage, width, height);
                        maskExpanded = FileStream.ProcessOutline(1099474) != 0;
                    }
                    else if ((byte)(width < wrapperSet.IncreaseStub.EditDockingPane ? FileStream.ProcessOutline(1099478) : height < wrapperSet.IncreaseStub.ClearPage ? 1 : 0) != 0)
                    {
                        // Below a fixed size the image is enlarged with bilinear SortToolbar;
                        // otherwise nearest-neighbour ClearPage is used.
                        if ((byte)(width < FileStream.ProcessOutline(1099482) ? FileStream.ProcessOutline(1099490) : height < FileStream.ProcessOutline(1099486) ? 1 : 0) != 0)
                        {
                            target = SortToolbar(target, width, height, wrapperSet.IncreaseStub.EditDockingPane, wrapperSet.IncreaseStub.ClearPage);
                        }
                        else
                        {
                            target = ClearPage(target, width, height, wrapperSet.IncreaseStub.EditDockingPane, wrapperSet.IncreaseStub.ClearPage);
                        }
                        image.SortOutline[FileStream.ProcessOutline(1099494)] = target;
                        // Chained assignment updates the ContextSet and the local together, so the
                        // loops below and the later size test use the new dimensions.
                        width = wrapperSet.EditDockingPane = wrapperSet.IncreaseStub.EditDockingPane;
                        height = wrapperSet.ClearPage = wrapperSet.IncreaseStub.ClearPage;
                    }
                    else
                    {
                        mask = QuoteServer(mask, wrapperSet.IncreaseStub.EditDockingPane, wrapperSet.IncreaseStub.ClearPage, width, height);
                        maskExpanded = FileStream.ProcessOutline(1099498) != 0;
                    }
                }
                if (maskExpanded)
                {
                    for (int row = FileStream.ProcessOutline(1099502); row < height; row += FileStream.ProcessOutline(1099522))
                    {
                        rowStart = row * width;
                        for (int column = FileStream.ProcessOutline(1099506); column < width; column += FileStream.ProcessOutline(1099518))
                        {
                            // The expanded mask is indexed by pixel number, while the image byte
                            // sits at the pixel number times the pixel size plus a fixed offset.
                            target[FileStream.ProcessOutline(1099510) * (rowStart + column) + FileStream.ProcessOutline(1099514)] = mask[rowStart + column];
                        }
                    }
                }
                else
                {
                    // For an unexpanded mask, rows start maskStride bytes apart, derived from
                    // width; the column's byte is found by division and its bits are shifted,
                    // masked and multiplied into a byte.
                    int maskStride = (width + FileStream.ProcessOutline(1099526)) / FileStream.ProcessOutline(1099530);
                    for (int row = FileStream.ProcessOutline(1099534); row < height; row += FileStream.ProcessOutline(1099578))
                    {
                        rowStart = row * width;
                        maskRowStart = row * maskStride;
                        for (int column = FileStream.ProcessOutline(1099538); column < width; column += FileStream.ProcessOutline(1099574))
                        {
                            packed = mask[maskRowStart + column / FileStream.ProcessOutline(1099542)];
                            target[FileStream.ProcessOutline(1099546) * (rowStart + column) + FileStream.ProcessOutline(1099550)] = (byte)(FileStream.ProcessOutline(1099554) * (packed >> (FileStream.ProcessOutline(1099558) - column % FileStream.ProcessOutline(1099562) & FileStream.ProcessOutline(1099566)) & FileStream.ProcessOutline(1099570)));
                        }
                    }
                }
            }
            // This block runs even when colorInitialized is false, and in this method the mask is
            // resampled only under colorInitialized, so here it is read with maskStride derived
            // from the image's own width.
            if ((byte)(width != wrapperSet.IncreaseStub.EditDockingPane ? FileStream.ProcessOutline(1099582) : height == wrapperSet.IncreaseStub.ClearPage ? 1 : 0) != 0)
            {
                int maskStride = (width + FileStream.ProcessOutline(1099586)) / FileStream.ProcessOutline(1099590);
                for (int row = FileStream.ProcessOutline(1099594); row < height; row += FileStream.ProcessOutline(1099638))
                {
                    rowStart = row * width;
                    maskRowStart = row * maskStride;
                    for (int column = FileStream.ProcessOutline(1099598); column < width; column += FileStream.ProcessOutline(1099634))
                    {
                        packed = mask[maskRowStart + column / FileStream.ProcessOutline(1099602)];
                        target[FileStream.ProcessOutline(1099606) * (rowStart + column) + FileStream.ProcessOutline(1099610)] = (byte)(FileStream.ProcessOutline(1099614) * (packed >> (FileStream.ProcessOutline(1099618) - column % FileStream.ProcessOutline(1099622) & FileStream.ProcessOutline(1099626)) & FileStream.ProcessOutline(1099630)));
                    }
                }
                // IncreaseStub is cleared only here, so when this test fails the mask stays
                // attached to the returned ContextSet.
                wrapperSet.IncreaseStub = null;
            }
            return wrapperSet;
        }

        /// <summary>
        /// Merges a mask with one byte per pixel into the image, then detaches IncreaseStub
        /// unconditionally. When sizes differ: if the image is wider or taller, CheckMenuItem
        /// resamples the mask; an image of a fixed size is replicated to fill the mask's size; a
        /// smaller image that passes a size check is enlarged with SortToolbar; other mismatches
        /// resample the mask. Width and height on wrapperSet are updated whenever the image is
        /// replaced.
        /// </summary>
        private static ContextSet NavigateOptions(ContextSet wrapperSet)
        {
            XmlFileManager image = (object)wrapperSet.InsertGroup as XmlFileManager;
            byte[] target = image.SortOutline[FileStream.ProcessOutline(1099642)];
            XmlFileManager maskImage = (object)wrapperSet.IncreaseStub.InsertGroup as XmlFileManager;
            byte[] mask = maskImage.SortOutline[FileStream.ProcessOutline(1099646)];
            int height = wrapperSet.ClearPage;
            int width = wrapperSet.EditDockingPane;
            int rowStart;
            if ((byte)(width != wrapperSet.IncreaseStub.EditDockingPane ? FileStream.ProcessOutline(1099654) : (height == wrapperSet.IncreaseStub.ClearPage ? 1 : 0) == FileStream.ProcessOutline(1099650) ? 1 : 0) != 0)
            {
                if ((byte)(width > wrapperSet.IncreaseStub.EditDockingPane ? FileStream.ProcessOutline(1099658) : height > wrapperSet.IncreaseStub.ClearPage ? 1 : 0) != 0)
                {
                    mask = CheckMenuItem(mask, wrapperSet.IncreaseStub.EditDockingPane, wrapperSet.IncreaseStub.ClearPage, width, height);
                }
                else if ((byte)(width != FileStream.ProcessOutline(1099662) ? FileStream.ProcessOutline(1099670) : height == FileStream.ProcessOutline(1099666) ? 1 : 0) != 0)
                {
                    // The same leading block of the image, at a fixed offset and length, is copied
                    // again and again across the new buffer, so the result repeats that block at
                    // the mask's size.
                    int pixelCount = wrapperSet.IncreaseStub.EditDockingPane * wrapperSet.IncreaseStub.ClearPage;
                    byte[] expanded = new byte[pixelCount * FileStream.ProcessOutline(1099674)];
                    for (int i = FileStream.ProcessOutline(1099678); i < expanded.Length; i += FileStream.ProcessOutline(1099690))
                    {
                        System.Buffer.BlockCopy((System.Array)target, FileStream.ProcessOutline(1099682), (System.Array)expanded, i, FileStream.ProcessOutline(1099686));
                    }
                    target = expanded;
                    image.SortOutline[FileStream.ProcessOutline(1099694)] = target;
                    wrapperSet.EditDockingPane = wrapperSet.IncreaseStub.EditDockingPane;
                    wrapperSet.ClearPage = wrapperSet.IncreaseStub.ClearPage;
                    height = wrapperSet.ClearPage;
                    width = wrapperSet.EditDockingPane;
                }
                else if ((byte)(!(width < wrapperSet.IncreaseStub.EditDockingPane || height < wrapperSet.IncreaseStub.ClearPage) ? FileStream.ProcessOutline(1099710) : width < FileStream.ProcessOutline(1099698) ? FileStream.ProcessOutline(1099706) : height < FileStream.ProcessOutline(1099702) ? 1 : 0) != 0)
                {
                    target = SortToolbar(target, width, height, wrapperSet.IncreaseStub.EditDockingPane, wrapperSet.IncreaseStub.ClearPage);
                    image.SortOutline[FileStream.ProcessOutline(1099714)] = target;
                    wrapperSet.EditDockingPane = wrapperSet.IncreaseStub.EditDockingPane;
                    wrapperSet.ClearPage = wrapperSet.IncreaseStub.ClearPage;
                    height = wrapperSet.ClearPage;
                    width = wrapperSet.EditDockingPane;
                }
                else
                {
                    mask = CheckMenuItem(mask, wrapperSet.IncreaseStub.EditDockingPane, wrapperSet.IncreaseStub.ClearPage, width, height);
                }
            }
            for (int row = FileStream.ProcessOutline(1099718); row < height; row += FileStream.ProcessOutline(1099738))
            {
                rowStart = row * width;
                for (int column = FileStream.ProcessOutline(1099722); column < width; column += FileStream.ProcessOutline(1099734))
                {
                    // After any resampling both buffers share the same width, so rowStart indexes
                    // the mask directly and the image byte sits at the pixel number times the
                    // pixel size plus a fixed offset.
                    target[FileStream.ProcessOutline(1099726) * (rowStart + column) + FileStream.ProcessOutline(1099730)] = mask[rowStart + column];
                }
            }
            wrapperSet.IncreaseStub = null;
            return wrapperSet;
        }

        /// <summary>
        /// Reduces mask samples to one byte each by taking one byte of each fixed-size group,
        /// replaces the mask plane with that result and hands off to NavigateOptions, which reads
        /// this one-byte layout.
        /// </summary>
        private static ContextSet EditDockingPane(ContextSet wrapperSet)
        {
            XmlFileManager maskImage = (object)wrapperSet.IncreaseStub.InsertGroup as XmlFileManager;
            byte[] source = maskImage.SortOutline[FileStream.ProcessOutline(1099742)];
            byte[] target = new byte[wrapperSet.IncreaseStub.EditDockingPane * wrapperSet.IncreaseStub.ClearPage];
            // The loop bound is the source length divided by the group size, while the target is
            // sized from the mask's width times height; the two agree when the mask plane holds
            // one group per pixel.
            for (int i = FileStream.ProcessOutline(1099746); i < source.Length / FileStream.ProcessOutline(1099758); i += FileStream.ProcessOutline(1099754))
            {
                target[i] = source[FileStream.ProcessOutline(1099750) * i];
            }
            maskImage.SortOutline[FileStream.ProcessOutline(1099762)] = target;
            return NavigateOptions(wrapperSet);
        }

        /// <summary>
        /// Resizes a pixel buffer from colorInitialized by childCaption to idInstance by
        /// currentCategory with nearest-neighbour sampling: each output pixel copies three bytes
        /// from the source pixel at the truncated scaled position and sets one more byte to a fixed
        /// value. For a source width of 100 and a target width of 150, scaleX is 1.5, so output
        /// column 4 reads source column (int)(4 / 1.5) = (int)2.67 = 2.
        /// </summary>
        private static byte[] ClearPage(byte[] wrapperSet, int colorInitialized, int childCaption, int idInstance, int currentCategory)
        {
            byte[] result = new byte[idInstance * currentCategory * FileStream.ProcessOutline(1099766)];
            double scaleX = (double)idInstance / (double)colorInitialized;
            double scaleY = (double)currentCategory / (double)childCaption;
            int sourceX, sourceY;
            int row = FileStream.ProcessOutline(1099770);
            for (; row < currentCategory; row += FileStream.ProcessOutline(1099834))
            {
                for (int column = FileStream.ProcessOutline(1099774); column < idInstance; column += FileStream.ProcessOutline(1099830))
                {
                    // Truncation toward zero maps several output columns onto one source column
                    // when enlarging; with the example scale, output columns 3 and 4 both read
                    // source column 2.
                    sourceX = (int)(column / scaleX);
                    sourceY = (int)(row / scaleY);
                    result[FileStream.ProcessOutline(1099778) * (row * idInstance + column)] = wrapperSet[FileStream.ProcessOutline(1099782) * (sourceY * colorInitialized + sourceX)];
                    result[FileStream.ProcessOutline(1099786) * (row * idInstance + column) + FileStream.ProcessOutline(1099790)] = wrapperSet[FileStream.ProcessOutline(1099794) * (sourceY * colorInitialized + sourceX) + FileStream.ProcessOutline(1099798)];
                    result[FileStream.ProcessOutline(1099802) * (row * idInstance + column) + FileStream.ProcessOutline(1099806)] = wrapperSet[FileStream.ProcessOutline(1099810) * (sourceY * colorInitialized + sourceX) + FileStream.ProcessOutline(1099814)];
                    result[FileStream.ProcessOutline(1099818) * (row * idInstance + column) + FileStream.ProcessOutline(1099822)] = (byte)FileStream.ProcessOutline(1099826);
                }
            }
            return result;
        }

        /// <summary>
        /// Resizes a pixel buffer with bilinear interpolation: the source position is split into an
        /// integer corner (left, top) and fractions, the four neighbouring pixels are weighted by
        /// those fractions for three channels, and a fixed byte fills the remaining one. Enlarging
        /// a 4-pixel-wide source to 8 gives scaleX 2.0; output column 3 maps to sourceX 1.5, so
        /// left is 1 and fractionX is 0.5.
        /// </summary>
        private static byte[] SortToolbar(byte[] wrapperSet, int colorInitialized, int childCaption, int idInstance, int currentCategory)
        {
            byte[] result = new byte[idInstance * currentCategory * FileStream.ProcessOutline(1099838)];
            double scaleX = (double)idInstance / (double)colorInitialized;
            double scaleY = (double)currentCategory / (double)childCaption;
            byte topLeft, topRight, bottomRight, bottomLeft, red, green, blue;
            int row = FileStream.ProcessOutline(1099842);
            for (; row < currentCategory; row += FileStream.ProcessOutline(1100078))
            {
                for (int column = FileStream.ProcessOutline(1099846); column < idInstance; column += FileStream.ProcessOutline(1100074))
                {
                    double sourceX = column / scaleX;
                    double sourceY = row / scaleY;
                    int left = (int)System.Math.Floor(column / scaleX);
                    int top = (int)System.Math.Floor(row / scaleY);
                    // right and bottom step past left and top only while those lie below a bound
                    // taken from the source size; otherwise they reuse left and top, so the
                    // neighbour reads stay on the same column or row.
                    int right = left < colorInitialized - FileStream.ProcessOutline(1099850) ? left + FileStream.ProcessOutline(1099854) : left;
                    int bottom = top < childCaption - FileStream.ProcessOutline(1099858) ? top + FileStream.ProcessOutline(1099862) : top;
                    double fractionX = sourceX - left;
                    double fractionY = sourceY - top;
                    topLeft = wrapperSet[FileStream.ProcessOutline(1099866) * (top * colorInitialized + left)];
                    topRight = wrapperSet[FileStream.ProcessOutline(1099870) * (top * colorInitialized + right)];
                    bottomRight = wrapperSet[FileStream.ProcessOutline(1099874) * (bottom * colorInitialized + right)];
                    bottomLeft = wrapperSet[FileStream.ProcessOutline(1099878) * (bottom * colorInitialized + left)];
                    // Math.Round uses its default midpoint rule, rounding halves to the nearest
                    // even integer, so 150.5 becomes 150 and 151.5 becomes 152 before the cast to
                    // byte.
                    red = (byte)System.Math.Round(topLeft * (FileStream.AllocateMenu(1099882) - fractionX) * (FileStream.AllocateMenu(1099890) - fractionY) + topRight * fractionX * (FileStream.AllocateMenu(1099898) - fractionY) + bottomLeft * (FileStream.AllocateMenu(1099906) - fractionX) * fractionY + bottomRight * fractionX * fractionY);
                    topLeft = wrapperSet[FileStream.ProcessOutline(1099914) * (top * colorInitialized + left) + FileStream.ProcessOutline(1099918)];
                    topRight = wrapperSet[FileStream.ProcessOutline(1099922) * (top * colorInitialized + right) + FileStream.ProcessOutline(1099926)];
                    bottomRight = wrapperSet[FileStream.ProcessOutline(1099930) * (bottom * colorInitialized + right) + FileStream.ProcessOutline(1099934)];
                    bottomLeft = wrapperSet[FileStream.ProcessOutline(1099938) * (bottom * colorInitialized + left) + FileStream.ProcessOutline(1099942)];
                    green = (byte)System.Math.Round(topLeft * (FileStream.AllocateMenu(1099946) - fractionX) * (FileStream.AllocateMenu(1099954) - fractionY) + topRight * fractionX * (FileStream.AllocateMenu(1099962) - fractionY) + bottomLeft * (FileStream.AllocateMenu(1099970) - fractionX) * fractionY + bottomRight * fractionX * fractionY);
                    topLeft = wrapperSet[FileStream.ProcessOutline(1099978) * (top * colorInitialized + left) + FileStream.ProcessOutline(1099982)];
                    topRight = wrapperSet[FileStream.ProcessOutline(1099986) * (top * colorInitialized + right) + FileStream.ProcessOutline(1099990)];
                    bottomRight = wrapperSet[FileStream.ProcessOutline(1099994) * (bottom * colorInitialized + right) + FileStream.ProcessOutline(1099998)];
                    bottomLeft = wrapperSet[FileStream.ProcessOutline(1100002) * (bottom * colorInitialized + left) + FileStream.ProcessOutline(1100006)];
                    blue = (byte)System.Math.Round(topLeft * (FileStream.AllocateMenu(1100010) - fractionX) * (FileStream.AllocateMenu(1100018) - fractionY) + topRight * fractionX * (FileStream.AllocateMenu(1100026) - fractionY) + bottomLeft * (FileStream.AllocateMenu(1100034) - fractionX) * fractionY + bottomRight * fractionX * fractionY);
                    result[FileStream.ProcessOutline(1100042) * (row * idInstance + column)] = red;
                    result[FileStream.ProcessOutline(1100046) * (row * idInstance + column) + FileStream.ProcessOutline(1100050)] = green;
                    result[FileStream.ProcessOutline(1100054) * (row * idInstance + column) + FileStream.ProcessOutline(1100058)] = blue;
                    result[FileStream.ProcessOutline(1100062) * (row * idInstance + column) + FileStream.ProcessOutline(1100066)] = (byte)FileStream.ProcessOutline(1100070);
                }
            }
            return result;
        }

        /// <summary>
        /// Bilinear resize for a buffer with one byte per pixel, as NavigateOptions uses for masks;
        /// the corner reads index the buffer by pixel number with no channel offsets, and the
        /// output holds idInstance times currentCategory bytes.
        /// </summary>
        private static byte[] CheckMenuItem(byte[] wrapperSet, int colorInitialized, int childCaption, int idInstance, int currentCategory)
        {
            byte[] result = new byte[idInstance * currentCategory];
            double scaleX = (double)idInstance / (double)colorInitialized;
            double scaleY = (double)currentCategory / (double)childCaption;
            byte topLeft, topRight, bottomRight, bottomLeft, value;
            int row = FileStream.ProcessOutline(1100082);
            for (; row < currentCategory; row += FileStream.ProcessOutline(1100142))
            {
                for (int column = FileStream.ProcessOutline(1100086); column < idInstance; column += FileStream.ProcessOutline(1100138))
                {
                    double sourceX = column / scaleX;
                    double sourceY = row / scaleY;
                    int left = (int)System.Math.Floor(column / scaleX);
                    int top = (int)System.Math.Floor(row / scaleY);
                    int right = left < colorInitialized - FileStream.ProcessOutline(1100090) ? left + FileStream.ProcessOutline(1100094) : left;
                    int bottom = top < childCaption - FileStream.ProcessOutline(1100098) ? top + FileStream.ProcessOutline(1100102) : top;
                    double fractionX = sourceX - left;
                    double fractionY = sourceY - top;
                    topLeft = wrapperSet[top * colorInitialized + left];
                    topRight = wrapperSet[top * colorInitialized + right];
                    bottomRight = wrapperSet[bottom * colorInitialized + right];
                    bottomLeft = wrapperSet[bottom * colorInitialized + left];
                    value = (byte)System.Math.Round(topLeft * (FileStream.AllocateMenu(1100106) - fractionX) * (FileStream.AllocateMenu(1100114) - fractionY) + topRight * fractionX * (FileStream.AllocateMenu(1100122) - fractionY) + bottomLeft * (FileStream.AllocateMenu(1100130) - fractionX) * fractionY + bottomRight * fractionX * fractionY);
                    result[row * idInstance + column] = value;
                }
            }
            return result;
        }

        /// <summary>
        /// Bilinear resize of a packed mask: each corner value is taken by locating its byte in the
        /// packed row, shifting and masking out its bits and multiplying the result, and the four
        /// corners are blended into one output byte per pixel.
        /// </summary>
        private static byte[] QuoteServer(byte[] wrapperSet, int colorInitialized, int childCaption, int idInstance, int currentCategory)
        {
            byte[] result = new byte[idInstance * currentCategory];
            double scaleX = (double)idInstance / (double)colorInitialized;
            double scaleY = (double)currentCategory / (double)childCaption;
            byte packed;
            // Packed source rows are stride bytes long, computed from the source width by an add
            // and divide, so the byte for column left sits at top * stride plus left divided by a
            // fixed count.
            int stride = (colorInitialized + FileStream.ProcessOutline(1100146)) / FileStream.ProcessOutline(1100150);
            byte topLeft, topRight, bottomRight, bottomLeft, value;
            int row = FileStream.ProcessOutline(1100154);
            for (; row < currentCategory; row += FileStream.ProcessOutline(1100310))
            {
                for (int column = FileStream.ProcessOutline(1100158); column < idInstance; column += FileStream.ProcessOutline(1100306))
                {
                    double sourceX = column / scaleX;
                    double sourceY = row / scaleY;
                    int left = (int)System.Math.Floor(column / scaleX);
                    int top = (int)System.Math.Floor(row / scaleY);
                    int right = left < colorInitialized - FileStream.ProcessOutline(1100162) ? left + FileStream.ProcessOutline(1100166) : left;
                    int bottom = top < childCaption - FileStream.ProcessOutline(1100170) ? top + FileStream.ProcessOutline(1100174) : top;
                    double fractionX = sourceX - left;
                    double fractionY = sourceY - top;
                    packed = wrapperSet[top * stride + left / FileStream.ProcessOutline(1100178)];
                    topLeft = (byte)(FileStream.ProcessOutline(1100182) * (packed >> (FileStream.ProcessOutline(1100186) - left % FileStream.ProcessOutline(1100190) & FileStream.ProcessOutline(1100194)) & FileStream.ProcessOutline(1100198)));
                    packed = wrapperSet[top * stride + right / FileStream.ProcessOutline(1100202)];
                    topRight = (byte)(FileStream.ProcessOutline(1100206) * (packed >> (FileStream.ProcessOutline(1100210) - right % FileStream.ProcessOutline(1100214) & FileStream.ProcessOutline(1100218)) & FileStream.ProcessOutline(1100222)));
                    packed = wrapperSet[bottom * stride + right / FileStream.ProcessOutline(1100226)];
                    bottomRight = (byte)(FileStream.ProcessOutline(1100230) * (packed >> (FileStream.ProcessOutline(1100234) - right % FileStream.ProcessOutline(1100238) & FileStream.ProcessOutline(1100242)) & FileStream.ProcessOutline(1100246)));
                    packed = wrapperSet[bottom * stride + left / FileStream.ProcessOutline(1100250)];
                    bottomLeft = (byte)(FileStream.ProcessOutline(1100254) * (packed >> (FileStream.ProcessOutline(1100258) - left % FileStream.ProcessOutline(1100262) & FileStream.ProcessOutline(1100266)) & FileStream.ProcessOutline(1100270)));
                    value = (byte)System.Math.Round(topLeft * (FileStream.AllocateMenu(1100274) - fractionX) * (FileStream.AllocateMenu(1100282) - fractionY) + topRight * fractionX * (FileStream.AllocateMenu(1100290) - fractionY) + bottomLeft * (FileStream.AllocateMenu(1100298) - fractionX) * fractionY + bottomRight * fractionX * fractionY);
                    result[row * idInstance + column] = value;
                }
            }
            return result;
        }

        #endregion Private Methods
    }
}
