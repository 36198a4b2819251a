/*
 * Converts the decoded sample bytes of an image into interleaved pixel buffers, then folds in
 * colour-key ranges and mask images. LoadOutline drives the work. It resolves the colour space,
 * unwrapping ToolboxResolver layers, and uses the space type and the ExitDevice layout to pick an
 * expander, palette builder or converter. Most helpers replace the buffer in GenerateView of the
 * ToolboxDesigner behind GenerateRegistry and return the same DriveLayout. A mask in
 * DisconnectBitmap is merged afterwards, resizing one side to match the other. Counts, offsets and
 * flags come from QueueHelper.SearchFile and QueueHelper.ToggleAssistant lookups, so branch
 * outcomes depend on those values.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class WindowLoader
    {
        /// <summary>
        /// Forwards to the overload that also takes three flags and an OutlineLayout. Each flag is
        /// true when its QueueHelper.SearchFile value is nonzero, and the OutlineLayout argument is
        /// null.
        /// </summary>
        internal static DriveLayout ExtractControl(ViewEditor keywordsID)
        {
            return ExtractControl(keywordsID, QueueHelper.SearchFile(1111667) != 0, QueueHelper.SearchFile(1111671) != 0, QueueHelper.SearchFile(1111675) != 0, (OutlineLayout)null);
        }

        /// <summary>
        /// Builds a ToolboxDesigner from the stream of keywordsID.UnregisterActivator. It fetches a
        /// StreamBuffer, collects the filter names and parameters through TemplateResolver, and
        /// hands everything to TemplateResolver.RebuildToolbar.
        /// </summary>
        private static ToolboxDesigner SearchFile(ViewEditor keywordsID, int windowAvailable, bool firstCategory, bool lastHandler, ref int previousLock, ref int uriSet)
        {
            StreamBuffer source = keywordsID.UnregisterActivator.GenerateRegistry();

            // AllocateCondition is turned into 0 or 1 and compared with a looked-up value. On a
            // match, the new StreamBuffer is moved to a looked-up start offset before anything is
            // read from it.
            if ((keywordsID.AllocateCondition ? 1 : 0) == QueueHelper.SearchFile(1112219))
            {
                source.Position = QueueHelper.SearchFile(1112223);
            }

            PdfArray filters = new PdfArray();
            PdfArray filterParams = new PdfArray();
            // The filter chain has to be filled before decoding, because RebuildToolbar receives
            // both arrays. TemplateResolver.ExtractControl writes into the two empty PdfArray
            // instances created just above.
            TemplateResolver.ExtractControl(keywordsID, filters, filterParams);

            // With AllocateCondition set, the StreamBuffer is aligned to the current position of
            // UnregisterActivator. Decoding then begins where that shared reader last stopped
            // rather than at the buffer's own start.
            if (keywordsID.AllocateCondition)
            {
                source.Position = keywordsID.UnregisterActivator.Position;
            }

            // previousLock and uriSet are passed on by ref, so whatever RebuildToolbar stores in
            // them reaches this method's caller unchanged.
            ToolboxDesigner result = TemplateResolver.RebuildToolbar(source, filters, filterParams, firstCategory, keywordsID.AllocateCondition, lastHandler, windowAvailable, ref previousLock, ref uriSet);

            // The position is copied back to UnregisterActivator only in the AllocateCondition
            // case, keeping the two readers in step. The next read from UnregisterActivator then
            // starts after the bytes this call consumed.
            if (keywordsID.AllocateCondition)
            {
                keywordsID.UnregisterActivator.Position = source.Position;
            }

            return result;
        }

        /// <summary>
        /// Produces the decode array for an image. It copies the PdfArray stored under
        /// AspectSettings.categoryLength when there is one, and otherwise builds a default from the
        /// colour space and lastHandler. The array length is a fixed looked-up size whatever
        /// firstCategory is; firstCategory only bounds how many entries are filled.
        /// </summary>
        private static double[] RebuildToolbar(ViewEditor keywordsID, BitmapInvoker windowAvailable, int firstCategory, int lastHandler)
        {
            double[] decode = new double[QueueHelper.SearchFile(1112227)];
            PdfArray entry = keywordsID[AspectSettings.categoryLength] as PdfArray;

            if (entry != null)
            {
                // At most firstCategory times a looked-up factor entries are copied, and never
                // more than the PdfArray holds. Slots the loop does not reach keep the 0.0 that
                // new double[] gives them.
                double[] values = entry.IncreaseDomain();
                for (int count = Math.Min(firstCategory * QueueHelper.SearchFile(1112231), values.Length), i = QueueHelper.SearchFile(1112235); i < count; i += QueueHelper.SearchFile(1112239))
                {
                    decode[i] = values[i];
                }
            }
            else
            {
                int maxValue;
                // The default upper bound is a looked-up value, unless a colour space is present
                // and its ExitDevice matches a looked-up type. Only then is it derived from
                // lastHandler: a looked-up value is shifted left by lastHandler masked with
                // another looked-up value, and a third is subtracted.
                if (windowAvailable == null || (int)windowAvailable.ExitDevice != QueueHelper.SearchFile(1112243))
                {
                    maxValue = QueueHelper.SearchFile(1112247);
                }
                else
                {
                    maxValue = (QueueHelper.SearchFile(1112251) << (lastHandler & QueueHelper.SearchFile(1112255))) - QueueHelper.SearchFile(1112259);
                }

                double upper = maxValue;
                // Which value an index receives depends only on the index ANDed with a looked-up
                // mask. Matching indexes get the upper bound and the rest get a ToggleAssistant
                // value, so entries repeat in a fixed pattern across components.
                for (int i = QueueHelper.SearchFile(1112263); i < firstCategory * QueueHelper.SearchFile(1112287); i += QueueHelper.SearchFile(1112283))
                {
                    decode[i] = (i & QueueHelper.SearchFile(1112267)) == QueueHelper.SearchFile(1112271) ? upper : QueueHelper.ToggleAssistant(1112275);
                }
            }

            return decode;
        }

        /// <summary>
        /// Copies the integer array stored under AspectSettings.activeValues into a new array of
        /// windowAvailable times a looked-up length. Returns null when the entry is missing or is
        /// not a PdfArray. When the stored array is shorter than the allocation, the unfilled tail
        /// stays 0.
        /// </summary>
        private static int[] ToggleDialog(ViewEditor keywordsID, int windowAvailable)
        {
            int[] mask = null;
            PdfArray entry = keywordsID[AspectSettings.activeValues] as PdfArray;

            if (entry != null)
            {
                // TestNetwork supplies the stored values as ints. Only the first count of them are
                // visited, stepping by a looked-up amount.
                int[] values = entry.TestNetwork();
                int count = Math.Min(values.Length, windowAvailable * QueueHelper.SearchFile(1112291));
                mask = new int[windowAvailable * QueueHelper.SearchFile(1112295)];
                for (int i = QueueHelper.SearchFile(1112299); i < count; i += QueueHelper.SearchFile(1112303))
                {
                    mask[i] = values[i];
                }
            }

            return mask;
        }

        /// <summary>
        /// Applies the first decode pair to every sample byte of the ToolboxDesigner in place; the
        /// samples are held as jagged rows in GenerateView. Depending on the checks below, it
        /// leaves the bytes alone, inverts every byte, or maps each byte linearly from low across
        /// range. firstCategory is a divisor, so zero raises DivideByZeroException before any byte
        /// changes.
        /// </summary>
        private static void ToggleAssistant(ToolboxDesigner keywordsID, double[] windowAvailable, int firstCategory)
        {
            // The cast binds before the multiplication: the decode entry is truncated to an int
            // first and then scaled. A fractional entry such as 0.5 therefore becomes 0 whatever
            // the factor is. BuildFile multiplies first and truncates afterwards, so the two
            // methods differ on the same array.
            int low = (int)windowAvailable[QueueHelper.SearchFile(1112307)] * QueueHelper.SearchFile(1112311);
            int high = (int)windowAvailable[QueueHelper.SearchFile(1112315)] * QueueHelper.SearchFile(1112319);
            int offset = low;
            // Integer division drops the remainder. For example, high 100, low 10 and
            // firstCategory 4 give 90 / 4 = 22, not 22.5.
            int range = (high - low) / firstCategory;

            // When low is nonzero, a looked-up value alone decides. When low is zero, whether high
            // equals firstCategory times a looked-up factor is compared with another looked-up
            // value. If the whole expression is zero, the bytes stay untouched.
            if ((low != 0 ? QueueHelper.SearchFile(1112331) : (high == firstCategory * QueueHelper.SearchFile(1112323) ? 1 : 0) == QueueHelper.SearchFile(1112327) ? 1 : 0) != 0)
            {
                // When firstCategory equals a looked-up value, every byte of every row is replaced
                // by its bitwise complement. For example, 0x0F becomes 0xF0 after the cast back to
                // byte.
                if (firstCategory == QueueHelper.SearchFile(1112335))
                {
                    for (int i = QueueHelper.SearchFile(1112339); i < keywordsID.GenerateView.Length; i += QueueHelper.SearchFile(1112351))
                    {
                        for (int j = QueueHelper.SearchFile(1112343); j < keywordsID.GenerateView[i].Length; j += QueueHelper.SearchFile(1112347))
                        {
                            keywordsID.GenerateView[i][j] = (byte)~keywordsID.GenerateView[i][j];
                        }
                    }
                }
                else
                {
                    for (int i = QueueHelper.SearchFile(1112355); i < keywordsID.GenerateView.Length; i += QueueHelper.SearchFile(1112379))
                    {
                        for (int j = QueueHelper.SearchFile(1112359); j < keywordsID.GenerateView[i].Length; j += QueueHelper.SearchFile(1112375))
                        {
                            // Precedence shapes this formula. The shifted sample times range is
                            // shifted right first, then added to offset. Because + binds tighter
                            // than >>, the last shift applies to that whole sum. The byte cast
                            // keeps only the low eight bits in an unchecked context.
                            keywordsID.GenerateView[i][j] = (byte)(offset + ((keywordsID.GenerateView[i][j] << QueueHelper.SearchFile(1112363)) * range >> QueueHelper.SearchFile(1112367)) >> QueueHelper.SearchFile(1112371));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remaps every sample of a ToolboxDesigner in place, using one low bound and one range per
        /// component taken from the decode array. Bounds are computed for all firstCategory
        /// components first. The stream is rewritten only when mustMap ends up true, and its
        /// position is restored afterwards.
        /// </summary>
        private static void BuildFile(ToolboxDesigner keywordsID, double[] windowAvailable, int firstCategory)
        {
            int[] offsets = new int[QueueHelper.SearchFile(1112383)];
            int[] ranges = new int[QueueHelper.SearchFile(1112387)];
            bool mustMap = QueueHelper.SearchFile(1112391) != 0;

            for (int i = QueueHelper.SearchFile(1112395); i < firstCategory; i += QueueHelper.SearchFile(1112443))
            {
                // Here the multiplication comes before the int cast, so a decode entry of 0.5
                // keeps its fraction until after scaling. The low bound comes from slot i times a
                // looked-up stride, and the high bound from that slot plus a looked-up offset.
                int low = (int)(windowAvailable[i * QueueHelper.SearchFile(1112399)] * QueueHelper.ToggleAssistant(1112403));
                int high = (int)(windowAvailable[i * QueueHelper.SearchFile(1112411) + QueueHelper.SearchFile(1112415)] * QueueHelper.ToggleAssistant(1112419));
                offsets[i] = low;
                ranges[i] = high - low;
                // mustMap accumulates across components. Once it is true, a looked-up value
                // decides whether it stays true. Otherwise, a nonzero low bound yields a looked-up
                // value, and a zero low bound compares the high-bound test with yet another
                // looked-up value.
                mustMap = (mustMap ? QueueHelper.SearchFile(1112439) : low != 0 ? QueueHelper.SearchFile(1112435) : (high == QueueHelper.SearchFile(1112427) ? 1 : 0) == QueueHelper.SearchFile(1112431) ? 1 : 0) != 0;
            }

            if (mustMap)
            {
                int value = QueueHelper.SearchFile(1112447);
                // The start position is saved because the loop below runs through the whole
                // stream. Restoring it at the end lets the next reader see the remapped samples
                // from where this method began.
                long startPosition = keywordsID.Position;

                // The outer loop stops only when Peek returns a looked-up end value, so it relies
                // on the position moving on as bytes are written. The inner loop handles one
                // sample per component, in component order.
                while (keywordsID.Peek() != QueueHelper.SearchFile(1112451))
                {
                    for (int i = QueueHelper.SearchFile(1112455); i < firstCategory; i += QueueHelper.SearchFile(1112467))
                    {
                        value = keywordsID.Peek();
                        // AssemblyStack.ExtractControl combines the sample with the component's
                        // range, and the component's low bound is added. A result above a
                        // looked-up limit is replaced by a looked-up value before being cut to a
                        // byte.
                        value = offsets[i] + AssemblyStack.ExtractControl(value, ranges[i]);
                        if (value > QueueHelper.SearchFile(1112459))
                        {
                            value = QueueHelper.SearchFile(1112463);
                        }
                        keywordsID.WriteByte((byte)value);
                    }
                }

                // Rewinds to the saved start so the stream is left where this method found it.
                keywordsID.Position = startPosition;
            }
        }

        /// <summary>
        /// Decodes the image data of keywordsID into a new ToolboxDesigner sized from
        /// windowAvailable and firstCategory. UnregisterActivator is rewound to a looked-up
        /// position first, because the ProcessInvoker reads from it. Its ToggleAssistant flag and
        /// the call's two flags come from lookups, and result is filled by that call and returned.
        /// </summary>
        private static ToolboxDesigner DeleteDomain(ViewEditor keywordsID, int windowAvailable, int firstCategory)
        {
            ToolboxDesigner result = new ToolboxDesigner(windowAvailable * QueueHelper.SearchFile(1112475), firstCategory);

            keywordsID.UnregisterActivator.Position = QueueHelper.SearchFile(1112479);
            ProcessInvoker decoder = new ProcessInvoker(keywordsID);
            decoder.ToggleAssistant = QueueHelper.SearchFile(1112483) != 0;

            decoder.DeleteDomain(keywordsID.UnregisterActivator, result, QueueHelper.SearchFile(1112487) != 0, QueueHelper.SearchFile(1112491) != 0);

            return result;
        }

        /// <summary>
        /// Builds an image's final pixel buffer in two stages: a switch on the resolved
        /// colour-space type converts or expands the samples, then a mask or colour-key step fills
        /// the extra byte of each pixel. windowAvailable goes to the helpers that swap two bytes
        /// per pixel, and lastHandler to those that realign row strides. previousLock helps pick
        /// the pixel size in the converter branches, and firstCategory goes to BuildDevice. Returns
        /// the input object, or null for an unhandled layout.
        /// </summary>
        private static DriveLayout LoadOutline(DriveLayout keywordsID, bool windowAvailable, bool firstCategory, bool lastHandler, bool previousLock)
        {
            int[] colorRange = keywordsID.CheckDialog;
            // When a mask image is attached, hasMask depends on a looked-up value. Without one, it
            // is true exactly when a colour-key range (CheckDialog) is present.
            bool hasMask = (keywordsID.DisconnectBitmap != null ? QueueHelper.SearchFile(1112527) : colorRange != null ? 1 : 0) != 0;
            byte[] palette = null;

            BitmapInvoker colorSpace = keywordsID.DeleteEditor;
            // An image without a colour space is handled as gray: a new GrayColorSpace stands in,
            // so the switch below always has a type to test.
            if (colorSpace == null)
            {
                colorSpace = new GrayColorSpace();
            }

            StoreStream spaceType = colorSpace.ExitDevice;
            // Wrapped colour spaces are unwrapped here. While the type matches a looked-up value,
            // the space is treated as a ToolboxResolver and replaced by its ToggleMenu, until a
            // different type appears.
            while ((int)spaceType == QueueHelper.SearchFile(1112531))
            {
                ToolboxResolver resolver = colorSpace as ToolboxResolver;
                colorSpace = resolver.ToggleMenu;
                spaceType = colorSpace.ExitDevice;
            }

            // Cases are offsets from a looked-up base type. Any type outside the listed offsets
            // sets the result to null.
            switch ((int)spaceType - QueueHelper.SearchFile(1112535))
            {
                case 0:
                case 4:
                    {
                        // keepLayout is a looked-up flag used only in the layout test further down
                        // this branch.
                        bool keepLayout = QueueHelper.SearchFile(1112539) != 0;
                        // format is the sample layout held in ExitDevice. Any layout not matched
                        // by the branches below sets the result to null.
                        int format = keywordsID.ExitDevice;

                        if (format <= QueueHelper.SearchFile(1112547))
                        {
                            if (format == QueueHelper.SearchFile(1112551))
                            {
                                keywordsID = ListActivity(keywordsID, windowAvailable, lastHandler);
                            }
                            else if (format == QueueHelper.SearchFile(1112555))
                            {
                                keywordsID = OpenNetwork(keywordsID, windowAvailable, lastHandler);
                            }
                            else
                            {
                                keywordsID = null;
                            }
                        }
                        else if (format == QueueHelper.SearchFile(1112559))
                        {
                            // When neither previousLock nor hasMask holds, a looked-up value
                            // decides; otherwise keepLayout is compared with a looked-up value. A
                            // true result widens each pixel through ToggleBitmap. Otherwise, with
                            // lastHandler set, AttachView only realigns the rows.
                            if ((!(previousLock | hasMask) ? QueueHelper.SearchFile(1112579) : (keepLayout ? 1 : 0) == QueueHelper.SearchFile(1112575) ? 1 : 0) != 0)
                            {
                                keywordsID = ToggleBitmap(keywordsID, windowAvailable);
                            }
                            else if (lastHandler)
                            {
                                keywordsID = AttachView(keywordsID, windowAvailable);
                            }
                        }
                        else if (format == QueueHelper.SearchFile(1112563))
                        {
                            // The swap flag handed to IncreaseXmlFile mixes windowAvailable with
                            // hasMask. ToggleBitmap, which follows when hasMask holds, swaps again
                            // on its own when windowAvailable is set, so together they decide how
                            // many swaps the buffer sees.
                            keywordsID = IncreaseXmlFile(keywordsID, (!windowAvailable ? QueueHelper.SearchFile(1112571) : (hasMask ? 1 : 0) == QueueHelper.SearchFile(1112567) ? 1 : 0) != 0, lastHandler);
                            if (hasMask)
                            {
                                keywordsID = ToggleBitmap(keywordsID, windowAvailable);
                            }
                        }
                        else
                        {
                            keywordsID = null;
                        }
                    }
                    break;

                case 1:
                    {
                        // Only one sample layout is converted in this branch; any other yields
                        // null. The converter receives hasMask or previousLock so it can choose a
                        // pixel size with room for the extra byte.
                        if (keywordsID.ExitDevice == QueueHelper.SearchFile(1112583))
                        {
                            keywordsID = SortEmulator(keywordsID, hasMask | previousLock, windowAvailable, lastHandler);

                            // When colorRange is null, a looked-up value decides; otherwise its
                            // length must equal a looked-up count. A range that passes is pushed
                            // through the same conversion as the pixels, because BatchBuildToolbar
                            // later compares it against converted pixels.
                            if ((colorRange == null ? QueueHelper.SearchFile(1112591) : colorRange.Length == QueueHelper.SearchFile(1112587) ? 1 : 0) != 0)
                            {
                                int[] converted = new int[QueueHelper.SearchFile(1112595)];
                                double[] components = new double[QueueHelper.SearchFile(1112599)];
                                double red = QueueHelper.ToggleAssistant(1112603);
                                double green = QueueHelper.ToggleAssistant(1112611);
                                double blue = QueueHelper.ToggleAssistant(1112619);

                                // First pass: four entries of colorRange, each divided by a
                                // ToggleAssistant value, form the components. After conversion,
                                // each channel is scaled and offset by ToggleAssistant values and
                                // truncated to int.
                                components[QueueHelper.SearchFile(1112627)] = colorRange[QueueHelper.SearchFile(1112631)] / QueueHelper.ToggleAssistant(1112635);
                                components[QueueHelper.SearchFile(1112643)] = colorRange[QueueHelper.SearchFile(1112647)] / QueueHelper.ToggleAssistant(1112651);
                                components[QueueHelper.SearchFile(1112659)] = colorRange[QueueHelper.SearchFile(1112663)] / QueueHelper.ToggleAssistant(1112667);
                                components[QueueHelper.SearchFile(1112675)] = colorRange[QueueHelper.SearchFile(1112679)] / QueueHelper.ToggleAssistant(1112683);

                                CmykConversion.ExtractControl(components, QueueHelper.SearchFile(1112691), ref red, ref green, ref blue);

                                converted[QueueHelper.SearchFile(1112695)] = (int)(red * QueueHelper.ToggleAssistant(1112699) + QueueHelper.ToggleAssistant(1112707));
                                converted[QueueHelper.SearchFile(1112715)] = (int)(green * QueueHelper.ToggleAssistant(1112719) + QueueHelper.ToggleAssistant(1112727));
                                converted[QueueHelper.SearchFile(1112735)] = (int)(blue * QueueHelper.ToggleAssistant(1112739) + QueueHelper.ToggleAssistant(1112747));

                                // The second pass does the same with four other entries of
                                // colorRange and fills the other three slots of converted. red,
                                // green and blue are reused and read back from the call.
                                components[QueueHelper.SearchFile(1112755)] = colorRange[QueueHelper.SearchFile(1112759)] / QueueHelper.ToggleAssistant(1112763);
                                components[QueueHelper.SearchFile(1112771)] = colorRange[QueueHelper.SearchFile(1112775)] / QueueHelper.ToggleAssistant(1112779);
                                components[QueueHelper.SearchFile(1112787)] = colorRange[QueueHelper.SearchFile(1112791)] / QueueHelper.ToggleAssistant(1112795);
                                components[QueueHelper.SearchFile(1112803)] = colorRange[QueueHelper.SearchFile(1112807)] / QueueHelper.ToggleAssistant(1112811);

                                CmykConversion.ExtractControl(components, QueueHelper.SearchFile(1112819), ref red, ref green, ref blue);

                                converted[QueueHelper.SearchFile(1112823)] = (int)(red * QueueHelper.ToggleAssistant(1112827) + QueueHelper.ToggleAssistant(1112835));
                                converted[QueueHelper.SearchFile(1112843)] = (int)(green * QueueHelper.ToggleAssistant(1112847) + QueueHelper.ToggleAssistant(1112855));
                                converted[QueueHelper.SearchFile(1112863)] = (int)(blue * QueueHelper.ToggleAssistant(1112867) + QueueHelper.ToggleAssistant(1112875));

                                // From here on colorRange holds the converted bounds, which is
                                // what the mask step after the switch receives.
                                colorRange = converted;
                            }
                        }
                        else
                        {
                            keywordsID = null;
                        }
                    }
                    break;

                case 2:
                case 3:
                    {
                        int format = keywordsID.ExitDevice;

                        // The inner switch works on the sample layout relative to a looked-up
                        // base. Cases 0, 1 and 3 use fixed palettes filled by
                        // QueueHelper.BuildFile, case 2 is rejected, and the default branch
                        // handles two more layouts with a generated ramp.
                        switch (format - QueueHelper.SearchFile(1112883))
                        {
                            case 0:
                                {
                                    byte[] table = new byte[QueueHelper.SearchFile(1112895)];
                                    // QueueHelper.BuildFile fills the new table in place from the
                                    // given key, and that table becomes the palette used below.
                                    QueueHelper.BuildFile(table, 1112899);
                                    palette = table;

                                    if (colorRange != null)
                                    {
                                        // Both range entries are clamped to a looked-up maximum
                                        // before use, because they are used as palette indexes
                                        // right after.
                                        if (colorRange[QueueHelper.SearchFile(1112908)] > QueueHelper.SearchFile(1112912))
                                        {
                                            colorRange[QueueHelper.SearchFile(1112916)] = QueueHelper.SearchFile(1112920);
                                        }
                                        if (colorRange[QueueHelper.SearchFile(1112924)] > QueueHelper.SearchFile(1112928))
                                        {
                                            colorRange[QueueHelper.SearchFile(1112932)] = QueueHelper.SearchFile(1112936);
                                        }

                                        // Each clamped entry selects a palette slot at a looked-up
                                        // stride times the entry plus a looked-up offset, and that
                                        // slot receives a looked-up byte. colorRange is then
                                        // cleared so the mask step after the switch does not apply
                                        // the range again.
                                        palette[QueueHelper.SearchFile(1112940) * colorRange[QueueHelper.SearchFile(1112944)] + QueueHelper.SearchFile(1112948)] = (byte)QueueHelper.SearchFile(1112952);
                                        palette[QueueHelper.SearchFile(1112956) * colorRange[QueueHelper.SearchFile(1112960)] + QueueHelper.SearchFile(1112964)] = (byte)QueueHelper.SearchFile(1112968);
                                        colorRange = null;
                                    }

                                    // With no mask, a looked-up value decides; with one, the
                                    // presence of DisconnectBitmap does. A true result expands
                                    // every packed index through CheckBookmark. Otherwise the
                                    // palette stays attached in CopyProcess and only the row
                                    // alignment is adjusted.
                                    if ((!hasMask ? QueueHelper.SearchFile(1112972) : keywordsID.DisconnectBitmap != null ? 1 : 0) != 0)
                                    {
                                        keywordsID = CheckBookmark(keywordsID, palette);
                                    }
                                    else
                                    {
                                        keywordsID.CopyProcess = palette;
                                        if (lastHandler)
                                        {
                                            keywordsID = FormatTextFile(keywordsID);
                                        }
                                    }
                                }
                                break;

                            case 1:
                                {
                                    byte[] table = new byte[QueueHelper.SearchFile(1112976)];
                                    QueueHelper.BuildFile(table, 1112980);
                                    palette = table;
                                    // The palette is attached, not applied. With lastHandler set,
                                    // FormatTextFile realigns the rows of the still-packed
                                    // samples.
                                    keywordsID.CopyProcess = palette;
                                    if (lastHandler)
                                    {
                                        keywordsID = FormatTextFile(keywordsID);
                                    }
                                }
                                break;

                            case 3:
                                {
                                    byte[] table = new byte[QueueHelper.SearchFile(1112997)];
                                    QueueHelper.BuildFile(table, 1113001);
                                    palette = table;
                                    keywordsID.CopyProcess = palette;
                                    if (lastHandler)
                                    {
                                        keywordsID = FormatTextFile(keywordsID);
                                    }
                                }
                                break;

                            case 2:
                                keywordsID = null;
                                break;

                            default:
                                if (format == QueueHelper.SearchFile(1112887) || format == QueueHelper.SearchFile(1112891))
                                {
                                    // When ExitDevice matches a looked-up layout, ExitProject
                                    // first reduces the samples to one byte per pixel. The palette
                                    // lookup below then sees one index per byte.
                                    if (keywordsID.ExitDevice == QueueHelper.SearchFile(1113066))
                                    {
                                        keywordsID = ExitProject(keywordsID, lastHandler);
                                    }

                                    palette = new byte[QueueHelper.SearchFile(1113070)];
                                    int entryPos = QueueHelper.SearchFile(1113074);
                                    // The generated palette is a ramp. The entry for each level
                                    // starts at a looked-up stride times level; three of its slots
                                    // receive the level itself and one receives a looked-up byte.
                                    // For example, level 7 writes 7 three times.
                                    for (int level = QueueHelper.SearchFile(1113078); level < QueueHelper.SearchFile(1113106); level += QueueHelper.SearchFile(1113102))
                                    {
                                        entryPos = QueueHelper.SearchFile(1113082) * level;
                                        palette[entryPos] = palette[entryPos + QueueHelper.SearchFile(1113086)] = palette[entryPos + QueueHelper.SearchFile(1113090)] = (byte)level;
                                        palette[entryPos + QueueHelper.SearchFile(1113094)] = (byte)QueueHelper.SearchFile(1113098);
                                    }

                                    // With a mask, the indexes are expanded through JoinStub. A
                                    // colorRange that is present is widened to six entries copied
                                    // from its own values, so BatchBuildToolbar can test every
                                    // bound against the expanded pixels.
                                    if (hasMask)
                                    {
                                        keywordsID = JoinStub(keywordsID, palette);
                                        if (colorRange != null)
                                        {
                                            int[] expanded = new int[QueueHelper.SearchFile(1113110)];
                                            expanded[QueueHelper.SearchFile(1113114)] = colorRange[QueueHelper.SearchFile(1113118)];
                                            expanded[QueueHelper.SearchFile(1113122)] = colorRange[QueueHelper.SearchFile(1113126)];
                                            expanded[QueueHelper.SearchFile(1113130)] = colorRange[QueueHelper.SearchFile(1113134)];
                                            expanded[QueueHelper.SearchFile(1113138)] = colorRange[QueueHelper.SearchFile(1113142)];
                                            expanded[QueueHelper.SearchFile(1113146)] = colorRange[QueueHelper.SearchFile(1113150)];
                                            expanded[QueueHelper.SearchFile(1113154)] = colorRange[QueueHelper.SearchFile(1113158)];
                                            colorRange = expanded;
                                        }
                                    }
                                    else
                                    {
                                        keywordsID.CopyProcess = palette;
                                        if (lastHandler)
                                        {
                                            keywordsID = FormatTextFile(keywordsID);
                                        }
                                    }
                                }
                                else
                                {
                                    keywordsID = null;
                                }
                                break;
                        }
                    }
                    break;

                case 7:
                    {
                        // hadRange records whether a colour-key range was supplied before a
                        // looked-up default pair replaces it. The branch after the palette loop
                        // depends on that original state.
                        bool hadRange = colorRange != null;
                        if (colorRange == null)
                        {
                            int[] defaultRange = new int[QueueHelper.SearchFile(1113162)];
                            defaultRange[QueueHelper.SearchFile(1113166)] = QueueHelper.SearchFile(1113170);
                            defaultRange[QueueHelper.SearchFile(1113174)] = QueueHelper.SearchFile(1113178);
                            colorRange = defaultRange;
                        }

                        int index = QueueHelper.SearchFile(1113182);
                        ActivityOptions indexed = colorSpace as ActivityOptions;
                        // IncreaseForm is called on the indexed space before its table (EditMenu)
                        // and entry count (RegisterConfig) are read, so both are taken only after
                        // that call.
                        indexed.IncreaseForm();
                        byte[] lookup = indexed.EditMenu;
                        int lookupPos = QueueHelper.SearchFile(1113186);
                        int entryCount = indexed.RegisterConfig;
                        palette = new byte[QueueHelper.SearchFile(1113190)];
                        // entryCount becomes a byte count: the number of entries from
                        // RegisterConfig times a looked-up width per palette entry.
                        entryCount *= QueueHelper.SearchFile(1113194);

                        for (int entryPos = QueueHelper.SearchFile(1113198); entryPos < entryCount; entryPos += QueueHelper.SearchFile(1113234))
                        {
                            // For each entry, a looked-up number of bytes is copied from the
                            // lookup table. The next slot gets one of two looked-up values
                            // depending on whether the entry's index lies in colorRange inclusive.
                            // With a range of 3 to 5, index 4 is inside and index 6 is not.
                            Buffer.BlockCopy(lookup, lookupPos, palette, entryPos, QueueHelper.SearchFile(1113202));
                            palette[entryPos + QueueHelper.SearchFile(1113206)] = (byte)(index >= colorRange[QueueHelper.SearchFile(1113210)] && index <= colorRange[QueueHelper.SearchFile(1113214)] ? QueueHelper.SearchFile(1113222) : QueueHelper.SearchFile(1113218));
                            lookupPos += QueueHelper.SearchFile(1113226);
                            index += QueueHelper.SearchFile(1113230);
                        }

                        // Without a mask, a looked-up value decides; with one, hadRange is
                        // compared with a looked-up value. A true result expands the indexes to
                        // full pixels now. Any swap is done once inside the palette entries, so
                        // every pixel copied from them arrives already swapped.
                        if ((!hasMask ? QueueHelper.SearchFile(1113242) : (hadRange ? 1 : 0) == QueueHelper.SearchFile(1113238) ? 1 : 0) != 0)
                        {
                            if (windowAvailable)
                            {
                                int limit = palette.Length;
                                for (int pos = QueueHelper.SearchFile(1113250); pos < limit; pos += QueueHelper.SearchFile(1113262))
                                {
                                    byte swap = palette[pos];
                                    palette[pos] = palette[pos + QueueHelper.SearchFile(1113254)];
                                    palette[pos + QueueHelper.SearchFile(1113258)] = swap;
                                }
                            }

                            int format = keywordsID.ExitDevice;
                            // The index layout picks the expander: three packed layouts go to
                            // CheckBookmark, ResolvePane and OpenOutline, and offset 2 leaves the
                            // buffer untouched. One further layout uses JoinStub, with one index
                            // per byte.
                            switch (format - QueueHelper.SearchFile(1113266))
                            {
                                case 0:
                                    keywordsID = CheckBookmark(keywordsID, palette);
                                    break;
                                case 1:
                                    keywordsID = ResolvePane(keywordsID, palette);
                                    break;
                                case 3:
                                    keywordsID = OpenOutline(keywordsID, palette);
                                    break;
                                case 2:
                                    break;
                                default:
                                    if (format == QueueHelper.SearchFile(1113270))
                                    {
                                        keywordsID = JoinStub(keywordsID, palette);
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // Otherwise the palette is kept next to the still-packed indexes, and
                            // CheckDialog is cleared because the range is now recorded in each
                            // entry's extra slot. hasMask is reset from a lookup, which decides
                            // whether the mask step after the switch runs.
                            keywordsID.CheckDialog = null;
                            hasMask = QueueHelper.SearchFile(1113274) != 0;
                            keywordsID.CopyProcess = palette;
                            if (lastHandler)
                            {
                                keywordsID = FormatTextFile(keywordsID);
                            }
                        }
                    }
                    break;

                case 8:
                    {
                        // Each palette entry comes from the IconSettings space's SortEmulator,
                        // which converts components into palette at the given offset. Only one
                        // slot of components is set per entry.
                        IconSettings converter = colorSpace as IconSettings;
                        double[] components = new double[QueueHelper.SearchFile(1113278)];
                        int format = keywordsID.ExitDevice;

                        if (format == QueueHelper.SearchFile(1113282))
                        {
                            // For this layout the palette has two entries, built from two
                            // ToggleAssistant input values, each followed by a fixed looked-up
                            // byte.
                            palette = new byte[QueueHelper.SearchFile(1113290)];
                            components[QueueHelper.SearchFile(1113294)] = QueueHelper.ToggleAssistant(1113298);
                            converter.SortEmulator(components, QueueHelper.SearchFile(1113306), palette, QueueHelper.SearchFile(1113310));
                            palette[QueueHelper.SearchFile(1113314)] = (byte)QueueHelper.SearchFile(1113318);
                            components[QueueHelper.SearchFile(1113322)] = QueueHelper.ToggleAssistant(1113326);
                            converter.SortEmulator(components, QueueHelper.SearchFile(1113334), palette, QueueHelper.SearchFile(1113338));
                            palette[QueueHelper.SearchFile(1113342)] = (byte)QueueHelper.SearchFile(1113346);
                        }
                        else if (format == QueueHelper.SearchFile(1113286))
                        {
                            palette = new byte[QueueHelper.SearchFile(1113350)];
                            // For the other layout a ramp is generated. Each level is divided by a
                            // ToggleAssistant value, converted into the entry at level times a
                            // looked-up stride, and given a fixed byte in a looked-up slot.
                            for (int level = QueueHelper.SearchFile(1113354); level < QueueHelper.SearchFile(1113394); level += QueueHelper.SearchFile(1113390))
                            {
                                components[QueueHelper.SearchFile(1113358)] = level / QueueHelper.ToggleAssistant(1113362);
                                converter.SortEmulator(components, QueueHelper.SearchFile(1113370), palette, level * QueueHelper.SearchFile(1113374));
                                palette[level * QueueHelper.SearchFile(1113378) + QueueHelper.SearchFile(1113382)] = (byte)QueueHelper.SearchFile(1113386);
                            }
                        }

                        // With a mask, the palette is applied right away, since the mask step
                        // writes into expanded pixels; otherwise it is attached in CopyProcess.
                        if (hasMask)
                        {
                            keywordsID = JoinStub(keywordsID, palette);
                        }
                        else
                        {
                            keywordsID.CopyProcess = palette;
                            if (lastHandler)
                            {
                                keywordsID = FormatTextFile(keywordsID);
                            }
                        }
                    }
                    break;

                case 9:
                    {
                        DeviceNColorSpace converter = colorSpace as DeviceNColorSpace;
                        // components is sized from the space's own component count
                        // (FormatTextFile), so it matches what SortEmulator and GenerateView
                        // consume.
                        double[] components = new double[converter.FormatTextFile];
                        palette = new byte[QueueHelper.SearchFile(1113398)];

                        // When the space has a looked-up number of components, a palette ramp is
                        // enough, as in the previous branch. Any other count converts every pixel
                        // directly.
                        if (converter.FormatTextFile == QueueHelper.SearchFile(1113402))
                        {
                            for (int level = QueueHelper.SearchFile(1113406); level < QueueHelper.SearchFile(1113446); level += QueueHelper.SearchFile(1113442))
                            {
                                components[QueueHelper.SearchFile(1113410)] = level / QueueHelper.ToggleAssistant(1113414);
                                converter.SortEmulator(components, QueueHelper.SearchFile(1113422), palette, level * QueueHelper.SearchFile(1113426));
                                palette[level * QueueHelper.SearchFile(1113430) + QueueHelper.SearchFile(1113434)] = (byte)QueueHelper.SearchFile(1113438);
                            }

                            if (hasMask)
                            {
                                keywordsID = JoinStub(keywordsID, palette);
                            }
                            else
                            {
                                keywordsID.CopyProcess = palette;
                                if (lastHandler)
                                {
                                    keywordsID = FormatTextFile(keywordsID);
                                }
                            }
                        }
                        else
                        {
                            // OpenStream is called on the converter before any pixel is converted
                            // in this path.
                            converter.OpenStream();
                            int width = keywordsID.IncreaseForm;
                            int height = keywordsID.SaveComponent;
                            byte[] source = (keywordsID.GenerateRegistry as ToolboxDesigner).GenerateView[QueueHelper.SearchFile(1113450)];
                            // pixelSize is larger when hasMask holds, giving each pixel room for
                            // the byte the mask step writes later.
                            int pixelSize = hasMask ? QueueHelper.SearchFile(1113458) : QueueHelper.SearchFile(1113454);
                            byte[] target = new byte[width * height * pixelSize];
                            int componentCount = converter.FormatTextFile;

                            for (int row = QueueHelper.SearchFile(1113462); row < height; row += QueueHelper.SearchFile(1113482))
                            {
                                for (int col = QueueHelper.SearchFile(1113466); col < width; col += QueueHelper.SearchFile(1113478))
                                {
                                    // Samples are read as one byte per component, so a pixel's
                                    // source offset is its linear index times componentCount. With
                                    // width 10 and componentCount 5, the pixel at row 2, col 3
                                    // starts at (2 * 10 + 3) * 5 = 115.
                                    int sourcePos = (row * width + col) * componentCount;
                                    // The last byte of each target pixel receives a looked-up
                                    // value before GenerateView writes the converted colour from
                                    // the pixel's start.
                                    target[(row * width + col) * pixelSize + pixelSize - QueueHelper.SearchFile(1113470)] = (byte)QueueHelper.SearchFile(1113474);
                                    converter.GenerateView(source, sourcePos, componentCount, target, (row * width + col) * pixelSize);
                                }
                            }

                            (keywordsID.GenerateRegistry as ToolboxDesigner).GenerateView[QueueHelper.SearchFile(1113486)] = target;
                        }
                    }
                    break;

                case 5:
                    // As in the four-component branch, only one sample layout is accepted.
                    // PublishReference receives hasMask or previousLock to choose its pixel size.
                    if (keywordsID.ExitDevice == QueueHelper.SearchFile(1113490))
                    {
                        keywordsID = PublishReference(keywordsID, hasMask | previousLock, windowAvailable, lastHandler);
                    }
                    else
                    {
                        keywordsID = null;
                    }
                    break;

                default:
                    keywordsID = null;
                    break;
            }

            // Mask step: without hasMask a looked-up value decides, and with it the result must be
            // non-null. An attached DisconnectBitmap whose data is present is merged according to
            // its layout. Otherwise, a remaining colorRange marks matching pixels through
            // BatchBuildToolbar.
            if ((!hasMask ? QueueHelper.SearchFile(1113494) : keywordsID != null ? 1 : 0) != 0)
            {
                if ((keywordsID.DisconnectBitmap == null ? QueueHelper.SearchFile(1113498) : keywordsID.DisconnectBitmap.GenerateRegistry != null ? 1 : 0) != 0)
                {
                    int maskFormat = keywordsID.DisconnectBitmap.ExitDevice;

                    // Three mask layouts are merged. Bit-packed masks go to BuildDevice and one
                    // byte per pixel goes to IncreaseForm. A wider layout goes to SaveComponent,
                    // which narrows it before calling IncreaseForm.
                    if (maskFormat == QueueHelper.SearchFile(1113502))
                    {
                        keywordsID = BuildDevice(keywordsID, firstCategory);
                    }
                    else if (maskFormat == QueueHelper.SearchFile(1113506))
                    {
                        keywordsID = IncreaseForm(keywordsID);
                    }
                    else if (maskFormat == QueueHelper.SearchFile(1113510))
                    {
                        keywordsID = SaveComponent(keywordsID);
                    }
                }
                else if (colorRange != null)
                {
                    keywordsID = BatchBuildToolbar(keywordsID, colorRange);
                }
            }

            return keywordsID;
        }

        /// <summary>
        /// Widens every pixel. Each group of a looked-up number of source bytes is copied into a
        /// slot of a looked-up size, and a looked-up byte is written after the copied group. The
        /// target is sized from width and height, not from the source length. The new buffer
        /// replaces the source in GenerateView before the optional swap.
        /// </summary>
        private static DriveLayout ToggleBitmap(DriveLayout keywordsID, bool windowAvailable)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            byte[] source = image.GenerateView[QueueHelper.SearchFile(1113514)];
            byte[] target = new byte[keywordsID.IncreaseForm * keywordsID.SaveComponent * QueueHelper.SearchFile(1113518)];
            int targetPos = QueueHelper.SearchFile(1113522);

            for (int sourcePos = QueueHelper.SearchFile(1113526); sourcePos < source.Length; sourcePos += QueueHelper.SearchFile(1113546))
            {
                Buffer.BlockCopy(source, sourcePos, target, targetPos, QueueHelper.SearchFile(1113530));
                target[targetPos + QueueHelper.SearchFile(1113534)] = (byte)QueueHelper.SearchFile(1113538);
                targetPos += QueueHelper.SearchFile(1113542);
            }

            image.GenerateView[QueueHelper.SearchFile(1113550)] = target;

            // With windowAvailable set, two bytes a looked-up distance apart are exchanged within
            // every slot of the new buffer.
            if (windowAvailable)
            {
                for (int pos = QueueHelper.SearchFile(1113554); pos < target.Length; pos += QueueHelper.SearchFile(1113566))
                {
                    byte swap = target[pos];
                    target[pos] = target[pos + QueueHelper.SearchFile(1113558)];
                    target[pos + QueueHelper.SearchFile(1113562)] = swap;
                }
            }

            return keywordsID;
        }

        /// <summary>
        /// Copies three bytes per pixel from a source with a looked-up number of bytes per pixel
        /// into a new buffer, optionally at a recomputed row stride. windowAvailable swaps two of
        /// the three bytes afterwards.
        /// </summary>
        private static DriveLayout IncreaseXmlFile(DriveLayout keywordsID, bool windowAvailable, bool firstCategory)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            byte[] source = image.GenerateView[QueueHelper.SearchFile(1113570)];
            int sourceStride = keywordsID.IncreaseForm * QueueHelper.SearchFile(1113574);
            int stride = keywordsID.IncreaseForm * QueueHelper.SearchFile(1113578);

            if (firstCategory)
            {
                // With firstCategory set, stride is recomputed by integer division and
                // multiplication with looked-up values. Rows are then placed at multiples of this
                // stride, and any bytes between rows stay zero from the allocation.
                stride = (stride + QueueHelper.SearchFile(1113582)) / QueueHelper.SearchFile(1113586) * QueueHelper.SearchFile(1113590);
            }

            byte[] target = new byte[stride * keywordsID.SaveComponent];
            int targetPos, sourcePos;

            for (int row = QueueHelper.SearchFile(1113594); row < keywordsID.SaveComponent; row += QueueHelper.SearchFile(1113630))
            {
                for (int col = QueueHelper.SearchFile(1113598); col < keywordsID.IncreaseForm; col += QueueHelper.SearchFile(1113626))
                {
                    sourcePos = row * sourceStride + QueueHelper.SearchFile(1113602) * col;
                    targetPos = row * stride + QueueHelper.SearchFile(1113606) * col;
                    target[targetPos] = source[sourcePos];
                    target[targetPos + QueueHelper.SearchFile(1113610)] = source[sourcePos + QueueHelper.SearchFile(1113614)];
                    target[targetPos + QueueHelper.SearchFile(1113618)] = source[sourcePos + QueueHelper.SearchFile(1113622)];
                }
            }

            image.GenerateView[QueueHelper.SearchFile(1113634)] = target;
            // The new layout is recorded in ExitDevice, which FormatTextFile and the other layout
            // tests read.
            keywordsID.ExitDevice = QueueHelper.SearchFile(1113638);

            if (windowAvailable)
            {
                byte swap;
                for (int row = QueueHelper.SearchFile(1113642); row < keywordsID.SaveComponent; row += QueueHelper.SearchFile(1113666))
                {
                    for (int col = QueueHelper.SearchFile(1113646); col < keywordsID.IncreaseForm; col += QueueHelper.SearchFile(1113662))
                    {
                        sourcePos = row * stride + QueueHelper.SearchFile(1113650) * col;
                        swap = target[sourcePos];
                        target[sourcePos] = target[sourcePos + QueueHelper.SearchFile(1113654)];
                        target[sourcePos + QueueHelper.SearchFile(1113658)] = swap;
                    }
                }
            }

            return keywordsID;
        }

        /// <summary>
        /// Unpacks samples that share bytes into three bytes per pixel. sourceStride is derived
        /// from width with integer arithmetic, and each row restarts at a looked-up offset of its
        /// own source row, so a row never continues bits from the previous one. Each extracted
        /// value is multiplied by a looked-up factor before the byte cast.
        /// </summary>
        private static DriveLayout OpenNetwork(DriveLayout keywordsID, bool windowAvailable, bool firstCategory)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            byte[] source = image.GenerateView[QueueHelper.SearchFile(1113670)];
            int sourceStride = (keywordsID.IncreaseForm * QueueHelper.SearchFile(1113674) + QueueHelper.SearchFile(1113678)) / QueueHelper.SearchFile(1113682);
            int stride = keywordsID.IncreaseForm * QueueHelper.SearchFile(1113686);

            if (firstCategory)
            {
                stride = (stride + QueueHelper.SearchFile(1113690)) / QueueHelper.SearchFile(1113694) * QueueHelper.SearchFile(1113698);
            }

            byte[] target = new byte[stride * keywordsID.SaveComponent];
            int sourcePos, targetPos;
            bool highNibble;
            byte red, green, blue;

            for (int row = QueueHelper.SearchFile(1113702); row < keywordsID.SaveComponent; row += QueueHelper.SearchFile(1113818))
            {
                sourcePos = QueueHelper.SearchFile(1113706);
                highNibble = QueueHelper.SearchFile(1113710) != 0;

                for (int col = QueueHelper.SearchFile(1113714); col < keywordsID.IncreaseForm; col += QueueHelper.SearchFile(1113814))
                {
                    // Two patterns alternate through highNibble. In one, the three values come
                    // from the low bits of the current byte, a shifted field of the next byte and
                    // the low bits of the byte after. In the other, they come from a shifted field
                    // and the low bits of the current byte, then a shifted field of the next.
                    if (highNibble)
                    {
                        red = (byte)((source[row * sourceStride + sourcePos] & QueueHelper.SearchFile(1113718)) * QueueHelper.SearchFile(1113722));
                        green = (byte)((source[row * sourceStride + sourcePos + QueueHelper.SearchFile(1113726)] >> QueueHelper.SearchFile(1113730) & QueueHelper.SearchFile(1113734)) * QueueHelper.SearchFile(1113738));
                        blue = (byte)((source[row * sourceStride + sourcePos + QueueHelper.SearchFile(1113742)] & QueueHelper.SearchFile(1113746)) * QueueHelper.SearchFile(1113750));
                        sourcePos += QueueHelper.SearchFile(1113754);
                    }
                    else
                    {
                        red = (byte)((source[row * sourceStride + sourcePos] >> QueueHelper.SearchFile(1113758) & QueueHelper.SearchFile(1113762)) * QueueHelper.SearchFile(1113766));
                        green = (byte)((source[row * sourceStride + sourcePos] & QueueHelper.SearchFile(1113770)) * QueueHelper.SearchFile(1113774));
                        blue = (byte)((source[row * sourceStride + sourcePos + QueueHelper.SearchFile(1113778)] >> QueueHelper.SearchFile(1113782) & QueueHelper.SearchFile(1113786)) * QueueHelper.SearchFile(1113790));
                    }

                    // sourcePos advances by a looked-up step on every pixel, plus an extra step
                    // after the first pattern. highNibble flips when its 0-or-1 form matches a
                    // looked-up value.
                    sourcePos += QueueHelper.SearchFile(1113794);
                    highNibble = (highNibble ? 1 : 0) == QueueHelper.SearchFile(1113798);

                    targetPos = row * stride + QueueHelper.SearchFile(1113802) * col;
                    target[targetPos] = red;
                    target[targetPos + QueueHelper.SearchFile(1113806)] = green;
                    target[targetPos + QueueHelper.SearchFile(1113810)] = blue;
                }
            }

            image.GenerateView[QueueHelper.SearchFile(1113822)] = target;

            if (windowAvailable)
            {
                byte swap;
                for (int row = QueueHelper.SearchFile(1113826); row < keywordsID.SaveComponent; row += QueueHelper.SearchFile(1113850))
                {
                    for (int col = QueueHelper.SearchFile(1113830); col < keywordsID.IncreaseForm; col += QueueHelper.SearchFile(1113846))
                    {
                        targetPos = row * stride + QueueHelper.SearchFile(1113834) * col;
                        swap = target[targetPos];
                        target[targetPos] = target[targetPos + QueueHelper.SearchFile(1113838)];
                        target[targetPos + QueueHelper.SearchFile(1113842)] = swap;
                    }
                }
            }

            return keywordsID;
        }

        /// <summary>
        /// Unpacks bit-packed samples into three bytes per pixel with a BitReader over the pixel
        /// array. Each value read by ToggleAssistant is multiplied by a looked-up factor before the
        /// byte cast. Rows use the same stride rule and optional byte swap as OpenNetwork.
        /// </summary>
        private static DriveLayout ListActivity(DriveLayout keywordsID, bool windowAvailable, bool firstCategory)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            byte[] source = image.GenerateView[QueueHelper.SearchFile(1113854)];
            int sourceStride = (keywordsID.IncreaseForm * QueueHelper.SearchFile(1113858) + QueueHelper.SearchFile(1113862)) / QueueHelper.SearchFile(1113866);
            int stride = keywordsID.IncreaseForm * QueueHelper.SearchFile(1113870);

            if (firstCategory)
            {
                stride = (stride + QueueHelper.SearchFile(1113874)) / QueueHelper.SearchFile(1113878) * QueueHelper.SearchFile(1113882);
            }

            byte[] target = new byte[stride * keywordsID.SaveComponent];
            int targetPos;
            byte red, green, blue;
            BitReader bits = new BitReader(new FixedCapacityStream(image.GenerateView[QueueHelper.SearchFile(1113886)]));

            for (int row = QueueHelper.SearchFile(1113890); row < keywordsID.SaveComponent; row += QueueHelper.SearchFile(1113938))
            {
                // LoadOutline on the reader runs at the start of every row, before any sample of
                // that row is read.
                bits.LoadOutline();

                for (int col = QueueHelper.SearchFile(1113894); col < keywordsID.IncreaseForm; col += QueueHelper.SearchFile(1113934))
                {
                    red = (byte)(bits.ToggleAssistant(QueueHelper.SearchFile(1113898)) * QueueHelper.SearchFile(1113902));
                    green = (byte)(bits.ToggleAssistant(QueueHelper.SearchFile(1113906)) * QueueHelper.SearchFile(1113910));
                    blue = (byte)(bits.ToggleAssistant(QueueHelper.SearchFile(1113914)) * QueueHelper.SearchFile(1113918));

                    targetPos = row * stride + QueueHelper.SearchFile(1113922) * col;
                    target[targetPos] = red;
                    target[targetPos + QueueHelper.SearchFile(1113926)] = green;
                    target[targetPos + QueueHelper.SearchFile(1113930)] = blue;
                }
            }

            image.GenerateView[QueueHelper.SearchFile(1113942)] = target;

            if (windowAvailable)
            {
                byte swap;
                for (int row = QueueHelper.SearchFile(1113946); row < keywordsID.SaveComponent; row += QueueHelper.SearchFile(1113970))
                {
                    for (int col = QueueHelper.SearchFile(1113950); col < keywordsID.IncreaseForm; col += QueueHelper.SearchFile(1113966))
                    {
                        targetPos = row * stride + QueueHelper.SearchFile(1113954) * col;
                        swap = target[targetPos];
                        target[targetPos] = target[targetPos + QueueHelper.SearchFile(1113958)];
                        target[targetPos + QueueHelper.SearchFile(1113962)] = swap;
                    }
                }
            }

            return keywordsID;
        }

        /// <summary>
        /// Keeps each pixel's bytes as they are and changes only the row layout. When the computed
        /// stride and the unpadded row length compare as a looked-up value requires, rows are
        /// copied one by one into a buffer of stride bytes per row. The swap walks only rowBytes of
        /// each row, so padding bytes are never touched.
        /// </summary>
        private static DriveLayout AttachView(DriveLayout keywordsID, bool windowAvailable)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            int stride = (keywordsID.IncreaseForm * QueueHelper.SearchFile(1113974) + QueueHelper.SearchFile(1113978)) / QueueHelper.SearchFile(1113982) * QueueHelper.SearchFile(1113986);
            int rowBytes = keywordsID.IncreaseForm * QueueHelper.SearchFile(1113990);

            if ((stride == rowBytes ? 1 : 0) == QueueHelper.SearchFile(1113994))
            {
                byte[] source = image.GenerateView[QueueHelper.SearchFile(1113998)];
                byte[] target = new byte[stride * keywordsID.SaveComponent];
                for (int row = QueueHelper.SearchFile(1114002); row < keywordsID.SaveComponent; row += QueueHelper.SearchFile(1114006))
                {
                    Buffer.BlockCopy(source, row * rowBytes, target, row * stride, rowBytes);
                }
                image.GenerateView[QueueHelper.SearchFile(1114010)] = target;
            }

            if (windowAvailable)
            {
                byte[] pixels = image.GenerateView[QueueHelper.SearchFile(1114014)];
                int pos;
                for (int row = QueueHelper.SearchFile(1114018); row < keywordsID.SaveComponent; row += QueueHelper.SearchFile(1114038))
                {
                    for (int col = QueueHelper.SearchFile(1114022); col < rowBytes; col += QueueHelper.SearchFile(1114034))
                    {
                        pos = row * stride + col;
                        byte swap = pixels[pos];
                        pixels[pos] = pixels[pos + QueueHelper.SearchFile(1114026)];
                        pixels[pos + QueueHelper.SearchFile(1114030)] = swap;
                    }
                }
            }

            return keywordsID;
        }

        /// <summary>
        /// Keeps one byte from every source pixel, at a looked-up multiple of the column, and
        /// writes one byte per pixel, at a stride recomputed when windowAvailable is set.
        /// ExitDevice is set to a looked-up layout so later tests treat the buffer as one byte per
        /// pixel.
        /// </summary>
        private static DriveLayout ExitProject(DriveLayout keywordsID, bool windowAvailable)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            byte[] source = image.GenerateView[QueueHelper.SearchFile(1114042)];
            int sourceStride = keywordsID.IncreaseForm * QueueHelper.SearchFile(1114046);
            int stride = keywordsID.IncreaseForm;

            if (windowAvailable)
            {
                stride = (stride + QueueHelper.SearchFile(1114050)) / QueueHelper.SearchFile(1114054) * QueueHelper.SearchFile(1114058);
            }

            byte[] target = new byte[stride * keywordsID.SaveComponent];
            int targetPos, sourcePos;

            for (int row = QueueHelper.SearchFile(1114062); row < keywordsID.SaveComponent; row += QueueHelper.SearchFile(1114078))
            {
                for (int col = QueueHelper.SearchFile(1114066); col < keywordsID.IncreaseForm; col += QueueHelper.SearchFile(1114074))
                {
                    sourcePos = row * sourceStride + QueueHelper.SearchFile(1114070) * col;
                    targetPos = row * stride + col;
                    target[targetPos] = source[sourcePos];
                }
            }

            image.GenerateView[QueueHelper.SearchFile(1114082)] = target;
            keywordsID.ExitDevice = QueueHelper.SearchFile(1114086);

            return keywordsID;
        }

        /// <summary>
        /// Expands packed palette indexes into full pixels. Each source row takes (width + a) / b
        /// bytes for looked-up a and b, and each column's index is shifted out of its byte and
        /// masked. A palette entry of a looked-up size is then copied into a buffer sized width
        /// times height times that size.
        /// </summary>
        private static DriveLayout CheckBookmark(DriveLayout keywordsID, byte[] windowAvailable)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            byte[] source = image.GenerateView[QueueHelper.SearchFile(1114090)];
            byte[] target = new byte[keywordsID.IncreaseForm * keywordsID.SaveComponent * QueueHelper.SearchFile(1114094)];
            int stride = (keywordsID.IncreaseForm + QueueHelper.SearchFile(1114098)) / QueueHelper.SearchFile(1114102);
            byte packed = (byte)QueueHelper.SearchFile(1114106);
            int index = QueueHelper.SearchFile(1114110);

            for (int row = QueueHelper.SearchFile(1114114); row < keywordsID.SaveComponent; row += QueueHelper.SearchFile(1114158))
            {
                for (int col = QueueHelper.SearchFile(1114118); col < keywordsID.IncreaseForm; col += QueueHelper.SearchFile(1114154))
                {
                    packed = source[row * stride + col / QueueHelper.SearchFile(1114122)];
                    // Because - binds tighter than &, the shift count is (a looked-up value minus
                    // col modulo a looked-up value) masked by a looked-up value. The shifted byte
                    // is then masked again to keep only the index bits.
                    index = packed >> (QueueHelper.SearchFile(1114126) - col % QueueHelper.SearchFile(1114130) & QueueHelper.SearchFile(1114134)) & QueueHelper.SearchFile(1114138);
                    Buffer.BlockCopy(windowAvailable, QueueHelper.SearchFile(1114142) * index, target, QueueHelper.SearchFile(1114146) * (row * keywordsID.IncreaseForm + col), QueueHelper.SearchFile(1114150));
                }
            }

            image.GenerateView[QueueHelper.SearchFile(1114162)] = target;

            return keywordsID;
        }

        /// <summary>
        /// The same expansion as CheckBookmark, except that col modulo a looked-up value is
        /// multiplied by another looked-up value inside the shift count. Each step along the row
        /// therefore moves the shift by that multiple.
        /// </summary>
        private static DriveLayout ResolvePane(DriveLayout keywordsID, byte[] windowAvailable)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            byte[] source = image.GenerateView[QueueHelper.SearchFile(1114166)];
            byte[] target = new byte[keywordsID.IncreaseForm * keywordsID.SaveComponent * QueueHelper.SearchFile(1114170)];
            int stride = (keywordsID.IncreaseForm + QueueHelper.SearchFile(1114174)) / QueueHelper.SearchFile(1114178);
            byte packed = (byte)QueueHelper.SearchFile(1114182);
            int index = QueueHelper.SearchFile(1114186);

            for (int row = QueueHelper.SearchFile(1114190); row < keywordsID.SaveComponent; row += QueueHelper.SearchFile(1114238))
            {
                for (int col = QueueHelper.SearchFile(1114194); col < keywordsID.IncreaseForm; col += QueueHelper.SearchFile(1114234))
                {
                    packed = source[row * stride + col / QueueHelper.SearchFile(1114198)];
                    index = packed >> (QueueHelper.SearchFile(1114202) - QueueHelper.SearchFile(1114206) * (col % QueueHelper.SearchFile(1114210)) & QueueHelper.SearchFile(1114214)) & QueueHelper.SearchFile(1114218);
                    Buffer.BlockCopy(windowAvailable, QueueHelper.SearchFile(1114222) * index, target, QueueHelper.SearchFile(1114226) * (row * keywordsID.IncreaseForm + col), QueueHelper.SearchFile(1114230));
                }
            }

            image.GenerateView[QueueHelper.SearchFile(1114242)] = target;

            return keywordsID;
        }

        /// <summary>
        /// Identical in structure to ResolvePane, with its own looked-up row width, shift factor
        /// and masks; LoadOutline routes a different packed index layout here.
        /// </summary>
        private static DriveLayout OpenOutline(DriveLayout keywordsID, byte[] windowAvailable)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            byte[] source = image.GenerateView[QueueHelper.SearchFile(1114246)];
            byte[] target = new byte[keywordsID.IncreaseForm * keywordsID.SaveComponent * QueueHelper.SearchFile(1114250)];
            int stride = (keywordsID.IncreaseForm + QueueHelper.SearchFile(1114254)) / QueueHelper.SearchFile(1114258);
            byte packed = (byte)QueueHelper.SearchFile(1114262);
            int index = QueueHelper.SearchFile(1114266);

            for (int row = QueueHelper.SearchFile(1114270); row < keywordsID.SaveComponent; row += QueueHelper.SearchFile(1114318))
            {
                for (int col = QueueHelper.SearchFile(1114274); col < keywordsID.IncreaseForm; col += QueueHelper.SearchFile(1114314))
                {
                    packed = source[row * stride + col / QueueHelper.SearchFile(1114278)];
                    index = packed >> (QueueHelper.SearchFile(1114282) - QueueHelper.SearchFile(1114286) * (col % QueueHelper.SearchFile(1114290)) & QueueHelper.SearchFile(1114294)) & QueueHelper.SearchFile(1114298);
                    Buffer.BlockCopy(windowAvailable, QueueHelper.SearchFile(1114302) * index, target, QueueHelper.SearchFile(1114306) * (row * keywordsID.IncreaseForm + col), QueueHelper.SearchFile(1114310));
                }
            }

            image.GenerateView[QueueHelper.SearchFile(1114322)] = target;

            return keywordsID;
        }

        /// <summary>
        /// Expands one index byte per pixel through the palette: every visited source byte selects
        /// an entry of a looked-up size, copied into the matching pixel slot. The loop runs over
        /// the source length while the target is sized from width and height, so the two must agree
        /// for every index to land inside the buffer.
        /// </summary>
        private static DriveLayout JoinStub(DriveLayout keywordsID, byte[] windowAvailable)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            byte[] source = image.GenerateView[QueueHelper.SearchFile(1114326)];
            byte[] target = new byte[keywordsID.IncreaseForm * keywordsID.SaveComponent * QueueHelper.SearchFile(1114330)];

            for (int i = QueueHelper.SearchFile(1114334); i < source.Length; i += QueueHelper.SearchFile(1114350))
            {
                Buffer.BlockCopy(windowAvailable, QueueHelper.SearchFile(1114338) * source[i], target, QueueHelper.SearchFile(1114342) * i, QueueHelper.SearchFile(1114346));
            }

            image.GenerateView[QueueHelper.SearchFile(1114354)] = target;

            return keywordsID;
        }

        /// <summary>
        /// Realigns the rows of the current buffer without changing pixel data. rowBytes comes from
        /// the layout in ExitDevice: three layouts use integer formulas on width, one uses width
        /// itself, and offset 2 and unknown layouts keep a looked-up default. When rowBytes and the
        /// derived stride compare as required, each row is copied to row times stride and the gaps
        /// stay zero.
        /// </summary>
        private static DriveLayout FormatTextFile(DriveLayout keywordsID)
        {
            int rowBytes = QueueHelper.SearchFile(1114358);
            int stride;
            int format = keywordsID.ExitDevice;

            switch (format - QueueHelper.SearchFile(1114362))
            {
                case 0:
                    rowBytes = (keywordsID.IncreaseForm + QueueHelper.SearchFile(1114386)) / QueueHelper.SearchFile(1114390);
                    break;
                case 1:
                    rowBytes = (keywordsID.IncreaseForm + QueueHelper.SearchFile(1114378)) / QueueHelper.SearchFile(1114382);
                    break;
                case 2:
                    break;
                case 3:
                    rowBytes = (keywordsID.IncreaseForm + QueueHelper.SearchFile(1114370)) / QueueHelper.SearchFile(1114374);
                    break;
                default:
                    if (format == QueueHelper.SearchFile(1114366))
                    {
                        rowBytes = keywordsID.IncreaseForm;
                    }
                    break;
            }

            stride = (rowBytes + QueueHelper.SearchFile(1114394)) / QueueHelper.SearchFile(1114398) * QueueHelper.SearchFile(1114402);

            if ((rowBytes == stride ? 1 : 0) == QueueHelper.SearchFile(1114406))
            {
                ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
                byte[] source = image.GenerateView[QueueHelper.SearchFile(1114410)];
                byte[] target = new byte[stride * keywordsID.SaveComponent];
                for (int row = QueueHelper.SearchFile(1114414); row < keywordsID.SaveComponent; row += QueueHelper.SearchFile(1114418))
                {
                    Buffer.BlockCopy(source, row * rowBytes, target, row * stride, rowBytes);
                }
                image.GenerateView[QueueHelper.SearchFile(1114422)] = target;
            }

            return keywordsID;
        }

        /// <summary>
        /// Converts three bytes per source pixel into pixels of pixelSize bytes through a new
        /// PageTree converter. The same pixel buffer is reused for every pixel. The fixed byte
        /// written before the loop is therefore copied into each target pixel unless SortEmulator
        /// writes over it.
        /// </summary>
        private static DriveLayout DisableOutline(DriveLayout keywordsID, bool windowAvailable, bool firstCategory, bool lastHandler)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            int width = keywordsID.IncreaseForm;
            int height = keywordsID.SaveComponent;
            int pixelSize = windowAvailable ? QueueHelper.SearchFile(1114430) : QueueHelper.SearchFile(1114426);
            byte[] pixel = new byte[pixelSize];

            if (windowAvailable)
            {
                pixel[QueueHelper.SearchFile(1114434)] = (byte)QueueHelper.SearchFile(1114438);
            }

            int stride = width * pixelSize;
            // When lastHandler is false, a looked-up value decides; otherwise windowAvailable is
            // compared with a looked-up value. A true result rebuilds stride from width with
            // integer arithmetic, and the gaps between rows stay zero.
            if ((!lastHandler ? QueueHelper.SearchFile(1114446) : (windowAvailable ? 1 : 0) == QueueHelper.SearchFile(1114442) ? 1 : 0) != 0)
            {
                stride = (width * QueueHelper.SearchFile(1114450) + QueueHelper.SearchFile(1114454)) / QueueHelper.SearchFile(1114458) * QueueHelper.SearchFile(1114462);
            }

            byte[] target = new byte[stride * height];
            int sourceStride = width * QueueHelper.SearchFile(1114466);
            int sourceRow, targetRow;
            byte[] source = image.GenerateView[QueueHelper.SearchFile(1114470)];
            double[] components = new double[QueueHelper.SearchFile(1114474)];
            PageTree converter = new PageTree();

            for (int row = QueueHelper.SearchFile(1114478); row < height; row += QueueHelper.SearchFile(1114550))
            {
                sourceRow = row * sourceStride;
                targetRow = row * stride;

                // col walks the source row in looked-up steps while targetCol advances by
                // pixelSize, so source and target offsets stay paired for every pixel.
                for (int col = QueueHelper.SearchFile(1114482), targetCol = QueueHelper.SearchFile(1114486); col < sourceStride; col += QueueHelper.SearchFile(1114546), targetCol += pixelSize)
                {
                    components[QueueHelper.SearchFile(1114490)] = source[sourceRow + col] / QueueHelper.ToggleAssistant(1114494);
                    components[QueueHelper.SearchFile(1114502)] = source[sourceRow + col + QueueHelper.SearchFile(1114506)] / QueueHelper.ToggleAssistant(1114510);
                    components[QueueHelper.SearchFile(1114518)] = source[sourceRow + col + QueueHelper.SearchFile(1114522)] / QueueHelper.ToggleAssistant(1114526);
                    converter.SortEmulator(components, QueueHelper.SearchFile(1114534), pixel, QueueHelper.SearchFile(1114538));
                    Buffer.BlockCopy(pixel, QueueHelper.SearchFile(1114542), target, targetRow + targetCol, pixelSize);
                }
            }

            if (firstCategory)
            {
                int pos;
                byte swap;
                int rowBytes = width * pixelSize;
                for (int row = QueueHelper.SearchFile(1114554); row < height; row += QueueHelper.SearchFile(1114570))
                {
                    targetRow = row * stride;
                    for (int col = QueueHelper.SearchFile(1114558); col < rowBytes; col += pixelSize)
                    {
                        pos = targetRow + col;
                        swap = target[pos];
                        target[pos] = target[pos + QueueHelper.SearchFile(1114562)];
                        target[pos + QueueHelper.SearchFile(1114566)] = swap;
                    }
                }
            }

            image.GenerateView[QueueHelper.SearchFile(1114574)] = target;

            return keywordsID;
        }

        /// <summary>
        /// Converts four bytes per source pixel into three colour bytes plus an optional extra
        /// byte. Each byte becomes a double by dividing by a ToggleAssistant value, and
        /// CmykConversion.ExtractControl turns the four components into red, green and blue. Each
        /// of these is scaled, offset and truncated by the byte cast, so 254.7 becomes 254.
        /// </summary>
        private static DriveLayout SortEmulator(DriveLayout keywordsID, bool windowAvailable, bool firstCategory, bool lastHandler)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            int width = keywordsID.IncreaseForm;
            int height = keywordsID.SaveComponent;
            int pixelSize = windowAvailable ? QueueHelper.SearchFile(1114582) : QueueHelper.SearchFile(1114578);
            byte[] pixel = new byte[pixelSize];

            if (windowAvailable)
            {
                pixel[QueueHelper.SearchFile(1114586)] = (byte)QueueHelper.SearchFile(1114590);
            }

            int stride = width * pixelSize;
            if ((!lastHandler ? QueueHelper.SearchFile(1114598) : (windowAvailable ? 1 : 0) == QueueHelper.SearchFile(1114594) ? 1 : 0) != 0)
            {
                stride = (width * QueueHelper.SearchFile(1114602) + QueueHelper.SearchFile(1114606)) / QueueHelper.SearchFile(1114610) * QueueHelper.SearchFile(1114614);
            }

            byte[] target = new byte[stride * height];
            int sourceStride = width * QueueHelper.SearchFile(1114618);
            int sourceRow, targetRow;
            byte[] source = image.GenerateView[QueueHelper.SearchFile(1114622)];
            double[] components = new double[QueueHelper.SearchFile(1114626)];
            // red, green and blue are set once before the loop and passed by ref to every
            // conversion, so each call starts from what the previous one left in them.
            double red = QueueHelper.ToggleAssistant(1114630);
            double green = QueueHelper.ToggleAssistant(1114638);
            double blue = QueueHelper.ToggleAssistant(1114646);

            for (int row = QueueHelper.SearchFile(1114654); row < height; row += QueueHelper.SearchFile(1114798))
            {
                sourceRow = row * sourceStride;
                targetRow = row * stride;

                for (int col = QueueHelper.SearchFile(1114658), targetCol = QueueHelper.SearchFile(1114662); col < sourceStride; col += QueueHelper.SearchFile(1114794), targetCol += pixelSize)
                {
                    components[QueueHelper.SearchFile(1114666)] = source[sourceRow + col] / QueueHelper.ToggleAssistant(1114670);
                    components[QueueHelper.SearchFile(1114678)] = source[sourceRow + col + QueueHelper.SearchFile(1114682)] / QueueHelper.ToggleAssistant(1114686);
                    components[QueueHelper.SearchFile(1114694)] = source[sourceRow + col + QueueHelper.SearchFile(1114698)] / QueueHelper.ToggleAssistant(1114702);
                    components[QueueHelper.SearchFile(1114710)] = source[sourceRow + col + QueueHelper.SearchFile(1114714)] / QueueHelper.ToggleAssistant(1114718);

                    CmykConversion.ExtractControl(components, QueueHelper.SearchFile(1114726), ref red, ref green, ref blue);

                    pixel[QueueHelper.SearchFile(1114730)] = (byte)(red * QueueHelper.ToggleAssistant(1114734) + QueueHelper.ToggleAssistant(1114742));
                    pixel[QueueHelper.SearchFile(1114750)] = (byte)(green * QueueHelper.ToggleAssistant(1114754) + QueueHelper.ToggleAssistant(1114762));
                    pixel[QueueHelper.SearchFile(1114770)] = (byte)(blue * QueueHelper.ToggleAssistant(1114774) + QueueHelper.ToggleAssistant(1114782));

                    Buffer.BlockCopy(pixel, QueueHelper.SearchFile(1114790), target, targetRow + targetCol, pixelSize);
                }
            }

            // With firstCategory set, two bytes of each pixel are exchanged. The walk covers width
            // times pixelSize bytes of each row, so stride padding is skipped.
            if (firstCategory)
            {
                int pos;
                byte swap;
                int rowBytes = width * pixelSize;
                for (int row = QueueHelper.SearchFile(1114802); row < height; row += QueueHelper.SearchFile(1114818))
                {
                    targetRow = row * stride;
                    for (int col = QueueHelper.SearchFile(1114806); col < rowBytes; col += pixelSize)
                    {
                        pos = targetRow + col;
                        swap = target[pos];
                        target[pos] = target[pos + QueueHelper.SearchFile(1114810)];
                        target[pos + QueueHelper.SearchFile(1114814)] = swap;
                    }
                }
            }

            image.GenerateView[QueueHelper.SearchFile(1114822)] = target;

            return keywordsID;
        }

        /// <summary>
        /// Converts three bytes per source pixel through a new PcitureType converter. Pixel size,
        /// stride and the optional swap follow the same rules as SortEmulator.
        /// </summary>
        private static DriveLayout PublishReference(DriveLayout keywordsID, bool windowAvailable, bool firstCategory, bool lastHandler)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            int width = keywordsID.IncreaseForm;
            int height = keywordsID.SaveComponent;
            int pixelSize = windowAvailable ? QueueHelper.SearchFile(1114830) : QueueHelper.SearchFile(1114826);
            byte[] pixel = new byte[pixelSize];

            if (windowAvailable)
            {
                pixel[QueueHelper.SearchFile(1114834)] = (byte)QueueHelper.SearchFile(1114838);
            }

            int stride = width * pixelSize;
            if ((!lastHandler ? QueueHelper.SearchFile(1114846) : (windowAvailable ? 1 : 0) == QueueHelper.SearchFile(1114842) ? 1 : 0) != 0)
            {
                stride = (width * QueueHelper.SearchFile(1114850) + QueueHelper.SearchFile(1114854)) / QueueHelper.SearchFile(1114858) * QueueHelper.SearchFile(1114862);
            }

            byte[] target = new byte[stride * height];
            int sourceStride = width * QueueHelper.SearchFile(1114866);
            int sourceRow, targetRow;
            byte[] source = image.GenerateView[QueueHelper.SearchFile(1114870)];
            double[] components = new double[QueueHelper.SearchFile(1114874)];
            PcitureType converter = new PcitureType();

            for (int row = QueueHelper.SearchFile(1114878); row < height; row += QueueHelper.SearchFile(1114950))
            {
                sourceRow = row * sourceStride;
                targetRow = row * stride;

                for (int col = QueueHelper.SearchFile(1114882), targetCol = QueueHelper.SearchFile(1114886); col < sourceStride; col += QueueHelper.SearchFile(1114946), targetCol += pixelSize)
                {
                    // The first byte is divided and then multiplied by ToggleAssistant values. The
                    // second and third have a looked-up offset subtracted, so they can be negative
                    // when they reach the converter.
                    components[QueueHelper.SearchFile(1114890)] = source[sourceRow + col] / QueueHelper.ToggleAssistant(1114894) * QueueHelper.ToggleAssistant(1114902);
                    components[QueueHelper.SearchFile(1114910)] = source[sourceRow + col + QueueHelper.SearchFile(1114914)] - QueueHelper.SearchFile(1114918);
                    components[QueueHelper.SearchFile(1114922)] = source[sourceRow + col + QueueHelper.SearchFile(1114926)] - QueueHelper.SearchFile(1114930);
                    converter.SortEmulator(components, QueueHelper.SearchFile(1114934), pixel, QueueHelper.SearchFile(1114938));
                    Buffer.BlockCopy(pixel, QueueHelper.SearchFile(1114942), target, targetRow + targetCol, pixelSize);
                }
            }

            if (firstCategory)
            {
                int pos;
                byte swap;
                int rowBytes = width * pixelSize;
                for (int row = QueueHelper.SearchFile(1114954); row < height; row += QueueHelper.SearchFile(1114970))
                {
                    targetRow = row * stride;
                    for (int col = QueueHelper.SearchFile(1114958); col < rowBytes; col += pixelSize)
                    {
                        pos = targetRow + col;
                        swap = target[pos];
                        target[pos] = target[pos + QueueHelper.SearchFile(1114962)];
                        target[pos + QueueHelper.SearchFile(1114966)] = swap;
                    }
                }
            }

            image.GenerateView[QueueHelper.SearchFile(1114974)] = target;

            return keywordsID;
        }

        /// <summary>
        /// Marks pixels whose colour falls inside the key range. It walks the buffer in looked-up
        /// steps and writes a looked-up byte at a fixed offset of each pixel that passes the test.
        /// The buffer is changed in place and the same DriveLayout is returned.
        /// </summary>
        private static DriveLayout BatchBuildToolbar(DriveLayout keywordsID, int[] windowAvailable)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            byte[] pixels = image.GenerateView[QueueHelper.SearchFile(1114978)];

            for (int i = QueueHelper.SearchFile(1114982); i < pixels.Length; i += QueueHelper.SearchFile(1115042))
            {
                // The first five bound checks must all pass before the last upper-bound check
                // matters, and that check is then compared with a looked-up value. If any of the
                // five fails, a looked-up value alone decides whether the pixel is marked.
                if ((!(pixels[i] >= windowAvailable[QueueHelper.SearchFile(1114986)] && pixels[i] <= windowAvailable[QueueHelper.SearchFile(1114990)] && pixels[i + QueueHelper.SearchFile(1114994)] >= windowAvailable[QueueHelper.SearchFile(1114998)] && (pixels[i + QueueHelper.SearchFile(1115002)] <= windowAvailable[QueueHelper.SearchFile(1115006)] && pixels[i + QueueHelper.SearchFile(1115010)] >= windowAvailable[QueueHelper.SearchFile(1115014)])) ? QueueHelper.SearchFile(1115030) : (pixels[i + QueueHelper.SearchFile(1115018)] > windowAvailable[QueueHelper.SearchFile(1115022)] ? 1 : 0) == QueueHelper.SearchFile(1115026) ? 1 : 0) != 0)
                {
                    pixels[i + QueueHelper.SearchFile(1115034)] = (byte)QueueHelper.SearchFile(1115038);
                }
            }

            return keywordsID;
        }

        /// <summary>
        /// Merges a bit-packed mask into the extra byte of every pixel. When sizes differ, a
        /// smaller mask is expanded to image size with EnableWindow. A smaller image is enlarged to
        /// mask size, by blended sampling in UncheckTextFile when it is small in a dimension and by
        /// nearest sampling in NavigateAssembly otherwise, and its width and height are updated to
        /// match.
        /// </summary>
        private static DriveLayout BuildDevice(DriveLayout keywordsID, bool windowAvailable)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            byte[] pixels = image.GenerateView[QueueHelper.SearchFile(1115046)];
            ToolboxDesigner maskImage = keywordsID.DisconnectBitmap.GenerateRegistry as ToolboxDesigner;
            byte[] mask = maskImage.GenerateView[QueueHelper.SearchFile(1115050)];

            int height = keywordsID.SaveComponent;
            int width = keywordsID.IncreaseForm;
            int packed, rowStart, maskRow;
            bool maskExpanded = QueueHelper.SearchFile(1115054) != 0;
            bool unused = QueueHelper.SearchFile(1115058) != 0;

            // When the widths differ, a looked-up value decides. With equal widths, whether the
            // heights match is compared with a looked-up value.
            if ((width != keywordsID.DisconnectBitmap.IncreaseForm ? QueueHelper.SearchFile(1115066) : (height == keywordsID.DisconnectBitmap.SaveComponent ? 1 : 0) == QueueHelper.SearchFile(1115062) ? 1 : 0) != 0)
            {
                if ((width > keywordsID.DisconnectBitmap.IncreaseForm ? QueueHelper.SearchFile(1115070) : height > keywordsID.DisconnectBitmap.SaveComponent ? 1 : 0) != 0)
                {
                    mask = EnableWindow(mask, keywordsID.DisconnectBitmap.IncreaseForm, keywordsID.DisconnectBitmap.SaveComponent, width, height);
                    maskExpanded = QueueHelper.SearchFile(1115074) != 0;
                }
                else if ((width < keywordsID.DisconnectBitmap.IncreaseForm ? QueueHelper.SearchFile(1115078) : height < keywordsID.DisconnectBitmap.SaveComponent ? 1 : 0) != 0)
                {
                    if ((width < QueueHelper.SearchFile(1115082) ? QueueHelper.SearchFile(1115090) : height < QueueHelper.SearchFile(1115086) ? 1 : 0) != 0)
                    {
                        pixels = UncheckTextFile(pixels, width, height, keywordsID.DisconnectBitmap.IncreaseForm, keywordsID.DisconnectBitmap.SaveComponent);
                    }
                    else
                    {
                        pixels = NavigateAssembly(pixels, width, height, keywordsID.DisconnectBitmap.IncreaseForm, keywordsID.DisconnectBitmap.SaveComponent);
                    }

                    image.GenerateView[QueueHelper.SearchFile(1115094)] = pixels;

                    // After the image is enlarged, its width and height take the mask's values,
                    // and the locals follow so the merge loops below use the new size.
                    width = keywordsID.IncreaseForm = keywordsID.DisconnectBitmap.IncreaseForm;
                    height = keywordsID.SaveComponent = keywordsID.DisconnectBitmap.SaveComponent;
                }
                else
                {
                    mask = EnableWindow(mask, keywordsID.DisconnectBitmap.IncreaseForm, keywordsID.DisconnectBitmap.SaveComponent, width, height);
                    maskExpanded = QueueHelper.SearchFile(1115098) != 0;
                }
            }

            // An expanded mask holds one byte per pixel, copied straight into the pixel's extra
            // slot. A packed mask is read bit by bit, with rows of (width + a) / b bytes and each
            // extracted field scaled by a looked-up factor.
            if (maskExpanded)
            {
                for (int row = QueueHelper.SearchFile(1115102); row < height; row += QueueHelper.SearchFile(1115122))
                {
                    rowStart = row * width;
                    for (int col = QueueHelper.SearchFile(1115106); col < width; col += QueueHelper.SearchFile(1115118))
                    {
                        pixels[QueueHelper.SearchFile(1115110) * (rowStart + col) + QueueHelper.SearchFile(1115114)] = mask[rowStart + col];
                    }
                }
            }
            else
            {
                int maskStride = (width + QueueHelper.SearchFile(1115126)) / QueueHelper.SearchFile(1115130);
                for (int row = QueueHelper.SearchFile(1115134); row < height; row += QueueHelper.SearchFile(1115178))
                {
                    rowStart = row * width;
                    maskRow = row * maskStride;
                    for (int col = QueueHelper.SearchFile(1115138); col < width; col += QueueHelper.SearchFile(1115174))
                    {
                        packed = mask[maskRow + col / QueueHelper.SearchFile(1115142)];
                        pixels[QueueHelper.SearchFile(1115146) * (rowStart + col) + QueueHelper.SearchFile(1115150)] = (byte)(QueueHelper.SearchFile(1115154) * (packed >> (QueueHelper.SearchFile(1115158) - col % QueueHelper.SearchFile(1115162) & QueueHelper.SearchFile(1115166)) & QueueHelper.SearchFile(1115170)));
                    }
                }
            }

            // When this dimension test passes, the packed mask is written once more by the same
            // loop. DisconnectBitmap is then cleared so the mask is not merged again.
            if ((width != keywordsID.DisconnectBitmap.IncreaseForm ? QueueHelper.SearchFile(1115182) : height == keywordsID.DisconnectBitmap.SaveComponent ? 1 : 0) != 0)
            {
                int maskStride = (width + QueueHelper.SearchFile(1115186)) / QueueHelper.SearchFile(1115190);
                for (int row = QueueHelper.SearchFile(1115194); row < height; row += QueueHelper.SearchFile(1115238))
                {
                    rowStart = row * width;
                    maskRow = row * maskStride;
                    for (int col = QueueHelper.SearchFile(1115198); col < width; col += QueueHelper.SearchFile(1115234))
                    {
                        packed = mask[maskRow + col / QueueHelper.SearchFile(1115202)];
                        pixels[QueueHelper.SearchFile(1115206) * (rowStart + col) + QueueHelper.SearchFile(1115210)] = (byte)(QueueHelper.SearchFile(1115214) * (packed >> (QueueHelper.SearchFile(1115218) - col % QueueHelper.SearchFile(1115222) & QueueHelper.SearchFile(1115226)) & QueueHelper.SearchFile(1115230)));
                    }
                }

                keywordsID.DisconnectBitmap = null;
            }

            return keywordsID;
        }

        /// <summary>
        /// Merges a mask with one byte per pixel into the extra byte of every pixel, and always
        /// clears DisconnectBitmap. A smaller mask is resampled by AllocateNode. An image of a
        /// looked-up size is filled with copies of one pixel at mask size. Otherwise scaleImage
        /// decides between enlarging the image with UncheckTextFile and resampling the mask.
        /// </summary>
        private static DriveLayout IncreaseForm(DriveLayout keywordsID)
        {
            ToolboxDesigner image = keywordsID.GenerateRegistry as ToolboxDesigner;
            byte[] pixels = image.GenerateView[QueueHelper.SearchFile(1115242)];
            ToolboxDesigner maskImage = keywordsID.DisconnectBitmap.GenerateRegistry as ToolboxDesigner;
            byte[] mask = maskImage.GenerateView[QueueHelper.SearchFile(1115246)];

            int height = keywordsID.SaveComponent;
            int width = keywordsID.IncreaseForm;
            int rowStart;

            if ((width != keywordsID.DisconnectBitmap.IncreaseForm ? QueueHelper.SearchFile(1115254) : (height == keywordsID.DisconnectBitmap.SaveComponent ? 1 : 0) == QueueHelper.SearchFile(1115250) ? 1 : 0) != 0)
            {
                if ((width > keywordsID.DisconnectBitmap.IncreaseForm ? QueueHelper.SearchFile(1115258) : height > keywordsID.DisconnectBitmap.SaveComponent ? 1 : 0) != 0)
                {
                    mask = AllocateNode(mask, keywordsID.DisconnectBitmap.IncreaseForm, keywordsID.DisconnectBitmap.SaveComponent, width, height);
                }
                else if ((width != QueueHelper.SearchFile(1115262) ? QueueHelper.SearchFile(1115270) : height == QueueHelper.SearchFile(1115266) ? 1 : 0) != 0)
                {
                    // The filled buffer holds the mask's pixel count times a looked-up size. Every
                    // slot receives the same bytes, copied from a looked-up offset of the old
                    // buffer, so the whole image repeats one pixel.
                    int pixelCount = keywordsID.DisconnectBitmap.IncreaseForm * keywordsID.DisconnectBitmap.SaveComponent;
                    byte[] filled = new byte[pixelCount * QueueHelper.SearchFile(1115274)];
                    for (int i = QueueHelper.SearchFile(1115278); i < filled.Length; i += QueueHelper.SearchFile(1115290))
                    {
                        Buffer.BlockCopy(pixels, QueueHelper.SearchFile(1115282), filled, i, QueueHelper.SearchFile(1115286));
                    }
                    pixels = filled;
                    image.GenerateView[QueueHelper.SearchFile(1115294)] = pixels;

                    keywordsID.IncreaseForm = keywordsID.DisconnectBitmap.IncreaseForm;
                    keywordsID.SaveComponent = keywordsID.DisconnectBitmap.SaveComponent;

                    height = keywordsID.SaveComponent;
                    width = keywordsID.IncreaseForm;
                }
                else
                {
                    int scaleImage;
                    // scaleImage is nonzero only when the image is smaller in a dimension and a
                    // looked-up test on width or height allows it. Otherwise a looked-up value
                    // decides, and a zero result resamples the mask instead.
                    if (width < keywordsID.DisconnectBitmap.IncreaseForm || height < keywordsID.DisconnectBitmap.SaveComponent)
                    {
                        scaleImage = width < QueueHelper.SearchFile(1115298) ? QueueHelper.SearchFile(1115306) : height < QueueHelper.SearchFile(1115302) ? 1 : 0;
                    }
                    else
                    {
                        scaleImage = QueueHelper.SearchFile(1115310);
                    }

                    if (scaleImage != 0)
                    {
                        pixels = UncheckTextFile(pixels, width, height, keywordsID.DisconnectBitmap.IncreaseForm, keywordsID.DisconnectBitmap.SaveComponent);
                        image.GenerateView[QueueHelper.SearchFile(1115314)] = pixels;

                        keywordsID.IncreaseForm = keywordsID.DisconnectBitmap.IncreaseForm;
                        keywordsID.SaveComponent = keywordsID.DisconnectBitmap.SaveComponent;

                        height = keywordsID.SaveComponent;
                        width = keywordsID.IncreaseForm;
                    }
                    else
                    {
                        mask = AllocateNode(mask, keywordsID.DisconnectBitmap.IncreaseForm, keywordsID.DisconnectBitmap.SaveComponent, width, height);
                    }
                }
            }

            // By this point mask must hold one byte per image pixel, indexed by row times width
            // plus col using the possibly updated width.
            for (int row = QueueHelper.SearchFile(1115318); row < height; row += QueueHelper.SearchFile(1115338))
            {
                rowStart = row * width;
                for (int col = QueueHelper.SearchFile(1115322); col < width; col += QueueHelper.SearchFile(1115334))
                {
                    pixels[QueueHelper.SearchFile(1115326) * (rowStart + col) + QueueHelper.SearchFile(1115330)] = mask[rowStart + col];
                }
            }

            keywordsID.DisconnectBitmap = null;

            return keywordsID;
        }

        /// <summary>
        /// Narrows a mask that has several bytes per sample to one byte per pixel by keeping the
        /// byte at every looked-up multiple of the index. It replaces the mask buffer, then merges
        /// through IncreaseForm. The narrowing must come first because IncreaseForm reads the mask
        /// as one byte per pixel.
        /// </summary>
        private static DriveLayout SaveComponent(DriveLayout keywordsID)
        {
            ToolboxDesigner maskImage = keywordsID.DisconnectBitmap.GenerateRegistry as ToolboxDesigner;
            byte[] source = maskImage.GenerateView[QueueHelper.SearchFile(1115342)];
            byte[] gray = new byte[keywordsID.DisconnectBitmap.IncreaseForm * keywordsID.DisconnectBitmap.SaveComponent];

            for (int i = QueueHelper.SearchFile(1115346); i < source.Length / QueueHelper.SearchFile(1115358); i += QueueHelper.SearchFile(1115354))
            {
                gray[i] = source[QueueHelper.SearchFile(1115350) * i];
            }

            maskImage.GenerateView[QueueHelper.SearchFile(1115362)] = gray;

            return IncreaseForm(keywordsID);
        }

        /// <summary>
        /// Resizes an image buffer from windowAvailable by firstCategory pixels to lastHandler by
        /// previousLock by picking the nearest source pixel. Three bytes are copied per pixel and
        /// the extra byte is set to a looked-up value.
        /// </summary>
        private static byte[] NavigateAssembly(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
        {
            byte[] result = new byte[lastHandler * previousLock * QueueHelper.SearchFile(1115366)];

            // The ratios use double division, so they are never truncated. Each target coordinate
            // is divided by its ratio and truncated: with source width 100 and target width 200,
            // scaleX is 2.0 and target x 5 reads source x 2.
            double scaleX = (double)lastHandler / (double)windowAvailable;
            double scaleY = (double)previousLock / (double)firstCategory;

            int sourceX, sourceY;

            for (int y = QueueHelper.SearchFile(1115370); y < previousLock; y += QueueHelper.SearchFile(1115434))
            {
                for (int x = QueueHelper.SearchFile(1115374); x < lastHandler; x += QueueHelper.SearchFile(1115430))
                {
                    sourceX = (int)(x / scaleX);
                    sourceY = (int)(y / scaleY);
                    result[QueueHelper.SearchFile(1115378) * (y * lastHandler + x)] = keywordsID[QueueHelper.SearchFile(1115382) * (sourceY * windowAvailable + sourceX)];
                    result[QueueHelper.SearchFile(1115386) * (y * lastHandler + x) + QueueHelper.SearchFile(1115390)] = keywordsID[QueueHelper.SearchFile(1115394) * (sourceY * windowAvailable + sourceX) + QueueHelper.SearchFile(1115398)];
                    result[QueueHelper.SearchFile(1115402) * (y * lastHandler + x) + QueueHelper.SearchFile(1115406)] = keywordsID[QueueHelper.SearchFile(1115410) * (sourceY * windowAvailable + sourceX) + QueueHelper.SearchFile(1115414)];
                    result[QueueHelper.SearchFile(1115418) * (y * lastHandler + x) + QueueHelper.SearchFile(1115422)] = (byte)QueueHelper.SearchFile(1115426);
                }
            }

            return result;
        }

        /// <summary>
        /// Resizes with blending: for each target pixel, the four surrounding source pixels are
        /// combined per channel, weighted by fracX and fracY. With source width 100 and target
        /// width 300, scaleX is 3.0, so target x 4 maps to 1.333, left is 1 and fracX is 0.333.
        /// right and bottom step forward only while inside a looked-up edge limit; otherwise they
        /// repeat left or top.
        /// </summary>
        private static byte[] UncheckTextFile(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
        {
            byte[] result = new byte[lastHandler * previousLock * QueueHelper.SearchFile(1115438)];

            double scaleX = (double)lastHandler / (double)windowAvailable;
            double scaleY = (double)previousLock / (double)firstCategory;

            byte topLeft, topRight, bottomRight, bottomLeft, red, green, blue;

            for (int y = QueueHelper.SearchFile(1115442); y < previousLock; y += QueueHelper.SearchFile(1115678))
            {
                for (int x = QueueHelper.SearchFile(1115446); x < lastHandler; x += QueueHelper.SearchFile(1115674))
                {
                    double sourceX = x / scaleX;
                    double sourceY = y / scaleY;
                    int left = (int)Math.Floor(x / scaleX);
                    int top = (int)Math.Floor(y / scaleY);
                    int right = left < windowAvailable - QueueHelper.SearchFile(1115450) ? left + QueueHelper.SearchFile(1115454) : left;
                    int bottom = top < firstCategory - QueueHelper.SearchFile(1115458) ? top + QueueHelper.SearchFile(1115462) : top;
                    double fracX = sourceX - left;
                    double fracY = sourceY - top;

                    topLeft = keywordsID[QueueHelper.SearchFile(1115466) * (top * windowAvailable + left)];
                    topRight = keywordsID[QueueHelper.SearchFile(1115470) * (top * windowAvailable + right)];
                    bottomRight = keywordsID[QueueHelper.SearchFile(1115474) * (bottom * windowAvailable + right)];
                    bottomLeft = keywordsID[QueueHelper.SearchFile(1115478) * (bottom * windowAvailable + left)];
                    // Math.Round uses banker's rounding by default, so a blended 2.5 becomes 2 and
                    // 3.5 becomes 4 before the byte cast.
                    red = (byte)Math.Round(topLeft * (QueueHelper.ToggleAssistant(1115482) - fracX) * (QueueHelper.ToggleAssistant(1115490) - fracY) + topRight * fracX * (QueueHelper.ToggleAssistant(1115498) - fracY) + bottomLeft * (QueueHelper.ToggleAssistant(1115506) - fracX) * fracY + bottomRight * fracX * fracY);

                    topLeft = keywordsID[QueueHelper.SearchFile(1115514) * (top * windowAvailable + left) + QueueHelper.SearchFile(1115518)];
                    topRight = keywordsID[QueueHelper.SearchFile(1115522) * (top * windowAvailable + right) + QueueHelper.SearchFile(1115526)];
                    bottomRight = keywordsID[QueueHelper.SearchFile(1115530) * (bottom * windowAvailable + right) + QueueHelper.SearchFile(1115534)];
                    bottomLeft = keywordsID[QueueHelper.SearchFile(1115538) * (bottom * windowAvailable + left) + QueueHelper.SearchFile(1115542)];
                    green = (byte)Math.Round(topLeft * (QueueHelper.ToggleAssistant(1115546) - fracX) * (QueueHelper.ToggleAssistant(1115554) - fracY) + topRight * fracX * (QueueHelper.ToggleAssistant(1115562) - fracY) + bottomLeft * (QueueHelper.ToggleAssistant(1115570) - fracX) * fracY + bottomRight * fracX * fracY);

                    topLeft = keywordsID[QueueHelper.SearchFile(1115578) * (top * windowAvailable + left) + QueueHelper.SearchFile(1115582)];
                    topRight = keywordsID[QueueHelper.SearchFile(1115586) * (top * windowAvailable + right) + QueueHelper.SearchFile(1115590)];
                    bottomRight = keywordsID[QueueHelper.SearchFile(1115594) * (bottom * windowAvailable + right) + QueueHelper.SearchFile(1115598)];
                    bottomLeft = keywordsID[QueueHelper.SearchFile(1115602) * (bottom * windowAvailable + left) + QueueHelper.SearchFile(1115606)];
                    blue = (byte)Math.Round(topLeft * (QueueHelper.ToggleAssistant(1115610) - fracX) * (QueueHelper.ToggleAssistant(1115618) - fracY) + topRight * fracX * (QueueHelper.ToggleAssistant(1115626) - fracY) + bottomLeft * (QueueHelper.ToggleAssistant(1115634) - fracX) * fracY + bottomRight * fracX * fracY);

                    result[QueueHelper.SearchFile(1115642) * (y * lastHandler + x)] = red;
                    result[QueueHelper.SearchFile(1115646) * (y * lastHandler + x) + QueueHelper.SearchFile(1115650)] = green;
                    result[QueueHelper.SearchFile(1115654) * (y * lastHandler + x) + QueueHelper.SearchFile(1115658)] = blue;
                    result[QueueHelper.SearchFile(1115662) * (y * lastHandler + x) + QueueHelper.SearchFile(1115666)] = (byte)QueueHelper.SearchFile(1115670);
                }
            }

            return result;
        }

        /// <summary>
        /// The same blending resize as UncheckTextFile for buffers with one byte per pixel, such as
        /// masks. The result has lastHandler times previousLock bytes.
        /// </summary>
        private static byte[] AllocateNode(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
        {
            byte[] result = new byte[lastHandler * previousLock];

            double scaleX = (double)lastHandler / (double)windowAvailable;
            double scaleY = (double)previousLock / (double)firstCategory;

            byte topLeft, topRight, bottomRight, bottomLeft, value;

            for (int y = QueueHelper.SearchFile(1115682); y < previousLock; y += QueueHelper.SearchFile(1115742))
            {
                for (int x = QueueHelper.SearchFile(1115686); x < lastHandler; x += QueueHelper.SearchFile(1115738))
                {
                    double sourceX = x / scaleX;
                    double sourceY = y / scaleY;
                    int left = (int)Math.Floor(x / scaleX);
                    int top = (int)Math.Floor(y / scaleY);
                    int right = left < windowAvailable - QueueHelper.SearchFile(1115690) ? left + QueueHelper.SearchFile(1115694) : left;
                    int bottom = top < firstCategory - QueueHelper.SearchFile(1115698) ? top + QueueHelper.SearchFile(1115702) : top;
                    double fracX = sourceX - left;
                    double fracY = sourceY - top;

                    topLeft = keywordsID[top * windowAvailable + left];
                    topRight = keywordsID[top * windowAvailable + right];
                    bottomRight = keywordsID[bottom * windowAvailable + right];
                    bottomLeft = keywordsID[bottom * windowAvailable + left];

                    value = (byte)Math.Round(topLeft * (QueueHelper.ToggleAssistant(1115706) - fracX) * (QueueHelper.ToggleAssistant(1115714) - fracY) + topRight * fracX * (QueueHelper.ToggleAssistant(1115722) - fracY) + bottomLeft * (QueueHelper.ToggleAssistant(1115730) - fracX) * fracY + bottomRight * fracX * fracY);

                    result[y * lastHandler + x] = value;
                }
            }

            return result;
        }

        /// <summary>
        /// Blending resize for a bit-packed mask. Each of the four neighbours is read from the byte
        /// at row times stride plus column divided by a looked-up value, then shifted, masked and
        /// scaled by a looked-up factor before the weighted sum. The output has one byte per pixel,
        /// the form BuildDevice's expanded path expects.
        /// </summary>
        private static byte[] EnableWindow(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
        {
            byte[] result = new byte[lastHandler * previousLock];

            double scaleX = (double)lastHandler / (double)windowAvailable;
            double scaleY = (double)previousLock / (double)firstCategory;

            byte packed;
            // stride is the packed source row width in bytes, computed from windowAvailable with
            // integer arithmetic on looked-up values.
            int stride = (windowAvailable + QueueHelper.SearchFile(1115746)) / QueueHelper.SearchFile(1115750);
            byte topLeft, topRight, bottomRight, bottomLeft, value;

            for (int y = QueueHelper.SearchFile(1115754); y < previousLock; y += QueueHelper.SearchFile(1115910))
            {
                for (int x = QueueHelper.SearchFile(1115758); x < lastHandler; x += QueueHelper.SearchFile(1115906))
                {
                    double sourceX = x / scaleX;
                    double sourceY = y / scaleY;
                    int left = (int)Math.Floor(x / scaleX);
                    int top = (int)Math.Floor(y / scaleY);
                    int right = left < windowAvailable - QueueHelper.SearchFile(1115762) ? left + QueueHelper.SearchFile(1115766) : left;
                    int bottom = top < firstCategory - QueueHelper.SearchFile(1115770) ? top + QueueHelper.SearchFile(1115774) : top;
                    double fracX = sourceX - left;
                    double fracY = sourceY - top;

                    packed = keywordsID[top * stride + left / QueueHelper.SearchFile(1115778)];
                    topLeft = (byte)(QueueHelper.SearchFile(1115782) * (packed >> (QueueHelper.SearchFile(1115786) - left % QueueHelper.SearchFile(1115790) & QueueHelper.SearchFile(1115794)) & QueueHelper.SearchFile(1115798)));
                    packed = keywordsID[top * stride + right / QueueHelper.SearchFile(1115802)];
                    topRight = (byte)(QueueHelper.SearchFile(1115806) * (packed >> (QueueHelper.SearchFile(1115810) - right % QueueHelper.SearchFile(1115814) & QueueHelper.SearchFile(1115818)) & QueueHelper.SearchFile(1115822)));
                    packed = keywordsID[bottom * stride + right / QueueHelper.SearchFile(1115826)];
                    bottomRight = (byte)(QueueHelper.SearchFile(1115830) * (packed >> (QueueHelper.SearchFile(1115834) - right % QueueHelper.SearchFile(1115838) & QueueHelper.SearchFile(1115842)) & QueueHelper.SearchFile(1115846)));
                    packed = keywordsID[bottom * stride + left / QueueHelper.SearchFile(1115850)];
                    bottomLeft = (byte)(QueueHelper.SearchFile(1115854) * (packed >> (QueueHelper.SearchFile(1115858) - left % QueueHelper.SearchFile(1115862) & QueueHelper.SearchFile(1115866)) & QueueHelper.SearchFile(1115870)));

                    value = (byte)Math.Round(topLeft * (QueueHelper.ToggleAssistant(1115874) - fracX) * (QueueHelper.ToggleAssistant(1115882) - fracY) + topRight * fracX * (QueueHelper.ToggleAssistant(1115890) - fracY) + bottomLeft * (QueueHelper.ToggleAssistant(1115898) - fracX) * fracY + bottomRight * fracX * fracY);

                    result[y * lastHandler + x] = value;
                }
            }

            return result;
        }
    }
}
