/*
 * Turns entries from a ToolbarType-keyed dictionary into PDF objects and stream data. Each entry's
 * DeleteDomain is either a plain value or an offset into the stream of a BinaryNumberReader, with
 * LoadOutline giving the count. The reader methods NavigateAssembly, UncheckTextFile, AllocateNode
 * and EnableWindow fill the block list and array fields from that stream, and the int and double
 * properties fall back to constants when an entry is missing. SearchLine sets the three fields
 * that pick the private writers' branches, so it should run before them; it also returns the
 * dictionary, adding an indexed lookup array when lookup bytes are present. DisconnectBitmap and
 * CheckDialog walk the blocks given by the offset and length arrays, optionally inflate, decode,
 * predict and re-pack them, and hand ZlibStream output to target.ToggleBitmap, while
 * GenerateRegistry splits packed rows into main and extra bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents the options to be applied for the operation. 
    /// </summary>
    partial class ToolboxOptions
    {
        bool firstOverlap;

        /// <summary>
        /// Selects the branches of the writers. SearchLine sets it from an entry or a constant
        /// default, and DisconnectBitmap and CheckDialog subtract a constant from it to choose
        /// their switch case, so those writers see the field's initial value until SearchLine has
        /// run.
        /// </summary>
        AspectStream updateStamp;

        /// <summary>
        /// Set by SearchLine from the one entry it requires. It decides the value stored under
        /// childPath, the pixelSize of the predictor branch in DisconnectBitmap, and the
        /// messageAvailable flag of the parameter-dictionary branch.
        /// </summary>
        DeploymentSite maxForeignType;

        /// <summary>
        /// Set by SearchLine. The predictor branches of DisconnectBitmap and CheckDialog compare it
        /// with a constant and apply the running per-column sum only on a match.
        /// </summary>
        int maxSequenceId;

        /// <summary>
        /// Source of every stream read here. DeleteDomain is the stream that is bounds-checked,
        /// seeked and read, RebuildToolbar and ToggleAssistant read single values, and the reader's
        /// runtime type decides byte swapping in NavigateAssembly.
        /// </summary>
        BinaryNumberReader catalogContext;

        /// <summary>
        /// Entries keyed by ToolbarType, used by every lookup in this class. ListActivity returns
        /// this same instance, so entries added through that property are the ones the properties
        /// and readers find.
        /// </summary>
        System.Collections.Generic.Dictionary<ToolbarType, LineTree> enterTab;

        /// <summary>
        /// Stream offset of each data block, paired by index with completeWavesHeaderLength. It is
        /// only read here; the block readers call SaveComponent first and do nothing when this
        /// array is still null afterwards.
        /// </summary>
        uint[] preiodEventCounts;

        /// <summary>
        /// Byte length of the block at the same index in preiodEventCounts. NavigateAssembly and
        /// the block-decoding path stop at the first index this array does not cover.
        /// </summary>
        uint[] completeWavesHeaderLength;

        /// <summary>
        /// Blocks appended in order by NavigateAssembly. The non-block-decoding path of
        /// DisconnectBitmap loops over its Count while taking offsets from preiodEventCounts, so
        /// NavigateAssembly has to have run for that path to write anything.
        /// </summary>
        List<byte[]> visualHeader;

        /// <summary>
        /// Second block list, created empty by the constructor and handed out live through
        /// ExitProject.
        /// </summary>
        List<byte[]> bitmapData;

        /// <summary>
        /// Interleaved lookup bytes, built by UncheckTextFile or assigned through CheckBookmark.
        /// When non-null, SearchLine wraps them in an indexed lookup array instead of storing the
        /// plain filterLength value.
        /// </summary>
        byte[] platformLlc;

        /// <summary>
        /// Values filled by AllocateNode. NavigateAssembly checks one element to choose byte
        /// swapping, and GenerateRegistry reads its Length and sums its elements into pixel sizes,
        /// so the array must be assigned before GenerateRegistry is called.
        /// </summary>
        uint[] edgesCounts;

        /// <summary>
        /// Filled by EnableWindow. The writers only test it for null: a non-null array switches
        /// them to the re-packing paths and changes pixelSize in the predictor branches.
        /// </summary>
        uint[] edgesCountsReadOrderInverse;

        /// <summary>
        /// Creates a new instance of toolbox options.
        /// </summary>
        /// <param name="allResources">All the resources.</param>
        /// <param name="append">if set to <c>true</c> [append].</param>
        internal ToolboxOptions(BinaryNumberReader allResources, bool append)
        {
            catalogContext = allResources;
            this.firstOverlap = append;
            // The dictionary and both lists are created here and never replaced. The array fields,
            // by contrast, stay null until a reader method or setter assigns them.
            this.enterTab = new Dictionary<ToolbarType, LineTree>();
            this.visualHeader = new List<byte[]>();
            this.bitmapData = new List<byte[]>();
        }

        /// <summary>
        /// Gets the entries by type.
        /// </summary>
        internal Dictionary<ToolbarType, LineTree> ListActivity
        {
            // Returns the live dictionary rather than a copy, so callers fill in the entries that
            // the rest of the class reads.
            get { return enterTab; }
        }

        /// <summary>
        /// Gets the list of data blocks read from the source.
        /// </summary>
        internal List<byte[]> AttachView
        {
            // Live list. NavigateAssembly appends to it and never clears it, so calling that
            // method twice adds every block twice.
            get { return visualHeader; }
        }

        /// <summary>
        /// Gets the second list of data blocks.
        /// </summary>
        internal List<byte[]> ExitProject
        {
            get { return bitmapData; }
        }

        /// <summary>
        /// Gets or sets the cached lookup data.
        /// </summary>
        internal byte[] CheckBookmark
        {
            get { return platformLlc; }
            // Replacing the array changes what SearchLine puts into the lookup array. Setting null
            // makes the lastHandler case fall back to filterLength.
            set { platformLlc = value; }
        }

        /// <summary>
        /// Gets or sets the values read by <see cref="AllocateNode"/>.
        /// </summary>
        internal uint[] ResolvePane
        {
            get { return edgesCounts; }
            // Setting this bypasses AllocateNode; NavigateAssembly and GenerateRegistry read
            // whatever array is set here.
            set { edgesCounts = value; }
        }

        /// <summary>
        /// Gets or sets the values read by <see cref="EnableWindow"/>.
        /// </summary>
        internal uint[] OpenOutline
        {
            get { return edgesCountsReadOrderInverse; }
            // Only whether the assigned array is null or not affects the writers.
            set { edgesCountsReadOrderInverse = value; }
        }

        /// <summary>
        /// Gets the value of the entry, or the default when it is missing.
        /// </summary>
        internal int JoinStub
        {
            get
            {
                // Starts from a constant default and is replaced by the entry's DeleteDomain, cast
                // to int, when the key is present. GenerateRegistry and the predictor branches
                // multiply the result by a pixel size to get a row length. The
                // parameter-dictionary branch passes it to MemoryManager and Group4Encoder.
                int xMin = QueueHelper.SearchFile(1270305);
                if (enterTab.ContainsKey((ToolbarType)QueueHelper.SearchFile(1270309)))
                {
                    // The presence test and this indexer take their keys from separate constant
                    // calls. Both must give the same key, or the indexer throws
                    // KeyNotFoundException.
                    LineTree ec = enterTab[(ToolbarType)QueueHelper.SearchFile(1270313)];
                    xMin = (int)ec.DeleteDomain;
                }
                return xMin;
            }
        }

        /// <summary>
        /// Gets the value of the entry, or the default when it is missing.
        /// </summary>
        internal int FormatTextFile
        {
            get
            {
                // Same fallback pattern as JoinStub. The block-decoding path starts its
                // remaining-row count from this value, and Group4Encoder receives it alongside
                // JoinStub.
                int xMax = QueueHelper.SearchFile(1270317);
                if (enterTab.ContainsKey((ToolbarType)QueueHelper.SearchFile(1270321)))
                {
                    LineTree ec = enterTab[(ToolbarType)QueueHelper.SearchFile(1270325)];
                    xMax = (int)ec.DeleteDomain;
                }
                return xMax;
            }
        }

        /// <summary>
        /// Gets the value of the entry, or the default when it is missing.
        /// </summary>
        internal double DisableOutline
        {
            get
            {
                // The default comes from ToggleAssistant as a double, but an entry's DeployEditor
                // goes through an int cast first. Any fractional part it has is therefore dropped:
                // 72.5 would come back as 72.0.
                double yMin = QueueHelper.ToggleAssistant(1270329);
                if (enterTab.ContainsKey((ToolbarType)QueueHelper.SearchFile(1270337)))
                {
                    LineTree ec = enterTab[(ToolbarType)QueueHelper.SearchFile(1270341)];
                    yMin = (int)ec.DeployEditor;
                }
                return yMin;
            }
        }

        /// <summary>
        /// Gets the value of the entry, or the default when it is missing.
        /// </summary>
        internal double SortEmulator
        {
            get
            {
                // Same truncating pattern as DisableOutline, with its own default and key.
                double yMax = QueueHelper.ToggleAssistant(1270345);
                if (enterTab.ContainsKey((ToolbarType)QueueHelper.SearchFile(1270353)))
                {
                    LineTree ec = enterTab[(ToolbarType)QueueHelper.SearchFile(1270357)];
                    yMax = (int)ec.DeployEditor;
                }
                return yMax;
            }
        }
        /// <summary>
        /// Gets the value of the entry, or the default when it is missing.
        /// </summary>
        internal int PublishReference
        {
            get
            {
                // Same fallback pattern as JoinStub, with its own default and key.
                int lineGap = QueueHelper.SearchFile(1270361);
                if (enterTab.ContainsKey((ToolbarType)QueueHelper.SearchFile(1270365)))
                {
                    LineTree ec = enterTab[(ToolbarType)QueueHelper.SearchFile(1270369)];
                    lineGap = (int)ec.DeleteDomain;
                }
                return lineGap;
            }
        }

        /// <summary>
        /// Gets the value of the entry, or the default when it is missing.
        /// </summary>
        internal int BatchBuildToolbar
        {
            get
            {
                int value = QueueHelper.SearchFile(1270373);
                if (enterTab.ContainsKey((ToolbarType)QueueHelper.SearchFile(1270377)))
                {
                    LineTree ec = enterTab[(ToolbarType)QueueHelper.SearchFile(1270381)];
                    value = (int)ec.DeleteDomain;
                }
                return value;
            }
        }

        /// <summary>
        /// Reads the data blocks from the source into the block list.
        /// </summary>
        internal void NavigateAssembly()
        {
            // Runs first so the offset and length arrays can be used. If the offset array is still
            // null afterwards, the method adds no blocks.
            SaveComponent();
            if (preiodEventCounts != null)
            {
                // Visits the blocks in stored order, so AttachView ends up holding them in that
                // order.
                for (int i = QueueHelper.SearchFile(1270573); i < preiodEventCounts.Length; i += QueueHelper.SearchFile(1270637))
                {
                    // A block without a length, or one that does not lie inside the stream, ends
                    // the whole method rather than being skipped. Blocks already appended stay,
                    // and later blocks are not read, even when they would fit.
                    if (completeWavesHeaderLength == null || i >= completeWavesHeaderLength.Length
                        || !FitsInStream(catalogContext.DeleteDomain, preiodEventCounts[i], completeWavesHeaderLength[i]))
                    {
                        return;
                    }
                    // FitsInStream has already bounded the length by int.MaxValue and by the bytes
                    // left after the offset, so this cast and allocation never get a negative or
                    // oversized length.
                    byte[] data = new byte[(int)completeWavesHeaderLength[i]];
                    long offset = catalogContext.DeleteDomain.Seek((long)preiodEventCounts[i], (SeekOrigin)QueueHelper.SearchFile(1270577));
                    int read = catalogContext.DeleteDomain.Read(data, QueueHelper.SearchFile(1270581), data.Length);
                    // A single Read call may return fewer bytes than requested. Its equality with
                    // data.Length, as 1 or 0, is matched against a constant, and a match ends the
                    // method without appending this block.
                    if ((read == data.Length ? 1 : 0) == QueueHelper.SearchFile(1270585))
                    {
                        return;
                    }

                    // When edgesCounts is present and its element at a constant index equals a
                    // constant, swapping depends on whether the reader is a
                    // LittleEndianNumberReader. Otherwise a constant alone decides.
                    bool swapBytes = (edgesCounts != null && (int)edgesCounts[QueueHelper.SearchFile(1270589)] == QueueHelper.SearchFile(1270593))
                        ? catalogContext is LittleEndianNumberReader
                        : QueueHelper.SearchFile(1270597) != 0;
                    if (swapBytes)
                    {
                        // Integer division drops any remainder, so bytes after the last complete
                        // group are left unchanged.
                        int ushortCount = data.Length / QueueHelper.SearchFile(1270601);
                        for (int j = QueueHelper.SearchFile(1270605); j < ushortCount; j += QueueHelper.SearchFile(1270633))
                        {
                            // Keeps the byte that the next line overwrites, so the loop can write
                            // it to the second position afterwards instead of losing it.
                            byte value = data[j * QueueHelper.SearchFile(1270609)];
                            data[j * QueueHelper.SearchFile(1270613)] = data[j * QueueHelper.SearchFile(1270617) + QueueHelper.SearchFile(1270621)];
                            data[j * QueueHelper.SearchFile(1270625) + QueueHelper.SearchFile(1270629)] = value;
                        }
                    }

                    // The list keeps a reference to this array, so later changes made through
                    // AttachView show up in the stored block.
                    visualHeader.Add(data);
                }
            }
        }

        /// <summary>
        /// Reads the lookup entry into the cached lookup data.
        /// </summary>
        internal void UncheckTextFile()
        {
            // Without the entry the method leaves platformLlc as it was, which may be null or data
            // from an earlier call or setter.
            if (enterTab.ContainsKey((ToolbarType)QueueHelper.SearchFile(1270641)))
            {
                LineTree entry = enterTab[(ToolbarType)QueueHelper.SearchFile(1270645)];
                // The entry's DeleteDomain is the offset, and LoadOutline the byte count checked
                // against the stream. A range that does not fit leaves platformLlc untouched.
                if (!FitsInStream(catalogContext.DeleteDomain, (long)entry.DeleteDomain, (long)entry.LoadOutline))
                {
                    return;
                }
                // The output holds LoadOutline bytes. Count, which is LoadOutline divided by a
                // constant, is how many values each of the three passes reads; integer division
                // drops any remainder.
                platformLlc = new byte[entry.LoadOutline];
                int count = entry.LoadOutline / QueueHelper.SearchFile(1270649);
                // A single seek precedes all three passes, so they read one contiguous run: every
                // value of the first pass, then all of the second, then all of the third. Each
                // pass writes at the same stride times i, the later ones at a constant offset,
                // which interleaves the three runs in platformLlc.
                catalogContext.DeleteDomain.Seek((long)entry.DeleteDomain, (SeekOrigin)QueueHelper.SearchFile(1270653));
                byte[] buffer = new byte[QueueHelper.SearchFile(1270657)];

                for (int i = QueueHelper.SearchFile(1270661); i < count; i += QueueHelper.SearchFile(1270709))
                {
                    catalogContext.DeleteDomain.Read(buffer, QueueHelper.SearchFile(1270665), buffer.Length);
                    // Combines two buffer bytes into one number by weighting one with a constant.
                    // Values above a threshold are rescaled with a constant factor, a double
                    // divisor and a double offset before the byte cast; smaller values are stored
                    // as they are.
                    int value = QueueHelper.SearchFile(1270669) * buffer[QueueHelper.SearchFile(1270673)] + buffer[QueueHelper.SearchFile(1270677)];
                    platformLlc[QueueHelper.SearchFile(1270681) * i] = value > QueueHelper.SearchFile(1270685)
                        ? (byte)(QueueHelper.SearchFile(1270689) * value / QueueHelper.ToggleAssistant(1270693) + QueueHelper.ToggleAssistant(1270701))
                        : (byte)value;
                }

                for (int i = QueueHelper.SearchFile(1270713); i < count; i += QueueHelper.SearchFile(1270765))
                {
                    catalogContext.DeleteDomain.Read(buffer, QueueHelper.SearchFile(1270717), buffer.Length);
                    // Second run, stored at the first offset within each stride and combined and
                    // rescaled the same way.
                    int value = QueueHelper.SearchFile(1270721) * buffer[QueueHelper.SearchFile(1270725)] + buffer[QueueHelper.SearchFile(1270729)];
                    platformLlc[QueueHelper.SearchFile(1270733) * i + QueueHelper.SearchFile(1270737)] = value > QueueHelper.SearchFile(1270741)
                        ? (byte)(QueueHelper.SearchFile(1270745) * value / QueueHelper.ToggleAssistant(1270749) + QueueHelper.ToggleAssistant(1270757))
                        : (byte)value;
                }

                for (int i = QueueHelper.SearchFile(1270769); i < count; i += QueueHelper.SearchFile(1270821))
                {
                    catalogContext.DeleteDomain.Read(buffer, QueueHelper.SearchFile(1270773), buffer.Length);
                    // Third run, stored at the second offset within each stride and combined and
                    // rescaled like the first pass.
                    int value = QueueHelper.SearchFile(1270777) * buffer[QueueHelper.SearchFile(1270781)] + buffer[QueueHelper.SearchFile(1270785)];
                    platformLlc[QueueHelper.SearchFile(1270789) * i + QueueHelper.SearchFile(1270793)] = value > QueueHelper.SearchFile(1270797)
                        ? (byte)(QueueHelper.SearchFile(1270801) * value / QueueHelper.ToggleAssistant(1270805) + QueueHelper.ToggleAssistant(1270813))
                        : (byte)value;
                }
            }
        }

        /// <summary>
        /// Reads the values returned by <see cref="ResolvePane"/>.
        /// </summary>
        internal void AllocateNode()
        {
            // Without the entry, edgesCounts keeps its current value, which may be null.
            if (enterTab.ContainsKey((ToolbarType)QueueHelper.SearchFile(1270825)))
            {
                LineTree entry = enterTab[(ToolbarType)QueueHelper.SearchFile(1270829)];
                // When the count equals a constant, the value sits inline in DeleteDomain. A small
                // array of constant size receives it at a constant index, and the stream is not
                // touched.
                if (entry.LoadOutline == QueueHelper.SearchFile(1270833))
                {
                    edgesCounts = new uint[QueueHelper.SearchFile(1270837)];
                    edgesCounts[QueueHelper.SearchFile(1270841)] = entry.DeleteDomain;
                }
                else
                {
                    // Otherwise DeleteDomain is an offset and LoadOutline the count. If that range
                    // is outside the stream, the method returns and edgesCounts keeps its previous
                    // value.
                    if (!FitsInStream(catalogContext.DeleteDomain, (long)entry.DeleteDomain, (long)entry.LoadOutline))
                    {
                        return;
                    }
                    catalogContext.DeleteDomain.Seek((long)entry.DeleteDomain, (SeekOrigin)QueueHelper.SearchFile(1270845));
                    // Allocated only after the bounds check passes, with one slot per counted
                    // value.
                    edgesCounts = new uint[entry.LoadOutline];
                    for (int i = QueueHelper.SearchFile(1270849); i < entry.LoadOutline; i += QueueHelper.SearchFile(1270857))
                    {
                        // The entry's BuildFile field decides which reader method produces each
                        // value: RebuildToolbar when it matches a constant, ToggleAssistant
                        // otherwise. The test is repeated for each value but gives the same answer
                        // throughout.
                        if ((int)entry.BuildFile == QueueHelper.SearchFile(1270853))
                        {
                            edgesCounts[i] = catalogContext.RebuildToolbar();
                        }
                        else
                        {
                            edgesCounts[i] = catalogContext.ToggleAssistant();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the values returned by <see cref="OpenOutline"/>.
        /// </summary>
        internal void EnableWindow()
        {
            // Mirror of AllocateNode that writes edgesCountsReadOrderInverse under its own key.
            // Because the writers only test this array for null, even the inline one-value case
            // switches them to re-packing.
            if (enterTab.ContainsKey((ToolbarType)QueueHelper.SearchFile(1270861)))
            {
                LineTree entry = enterTab[(ToolbarType)QueueHelper.SearchFile(1270865)];
                if (entry.LoadOutline == QueueHelper.SearchFile(1270869))
                {
                    edgesCountsReadOrderInverse = new uint[QueueHelper.SearchFile(1270873)];
                    edgesCountsReadOrderInverse[QueueHelper.SearchFile(1270877)] = entry.DeleteDomain;
                }
                else
                {
                    // A range outside the stream returns early and leaves the field as it was, so
                    // an earlier non-null array would still enable re-packing.
                    if (!FitsInStream(catalogContext.DeleteDomain, (long)entry.DeleteDomain, (long)entry.LoadOutline))
                    {
                        return;
                    }
                    catalogContext.DeleteDomain.Seek((long)entry.DeleteDomain, (SeekOrigin)QueueHelper.SearchFile(1270881));
                    edgesCountsReadOrderInverse = new uint[entry.LoadOutline];
                    for (int i = QueueHelper.SearchFile(1270885); i < entry.LoadOutline; i += QueueHelper.SearchFile(1270893))
                    {
                        if ((int)entry.BuildFile == QueueHelper.SearchFile(1270889))
                        {
                            edgesCountsReadOrderInverse[i] = catalogContext.RebuildToolbar();
                        }
                        else
                        {
                            edgesCountsReadOrderInverse[i] = catalogContext.ToggleAssistant();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks that a block of the given size at the given offset lies within the stream.
        /// </summary>
        private static bool FitsInStream(Stream stream, long offset, long count)
        {
            // Stream.Length throws NotSupportedException on streams that cannot seek, so callers
            // need a seekable stream.
            long streamLength = stream.Length;
            // Checks run left to right and stop at the first failure. Since offset is already
            // known to lie between zero and the length, streamLength minus offset cannot be
            // negative. For a 1000-byte stream, offset 900 with count 100 passes, while count 101
            // or offset 1001 fails. Capping count at int.MaxValue lets callers cast it to int for
            // array sizes.
            return offset >= 0 && count >= 0 && count <= int.MaxValue
                && offset <= streamLength && count <= streamLength - offset;
        }

        /// <summary>
        /// Builds the dictionary describing the image.
        /// </summary>
        /// <param name="option">The option passed on to the dictionary builder.</param>
        /// <returns>The dictionary.</returns>
        internal ViewEditor SearchLine(bool option)
        {
            // Set to a default first, then overwritten from the entry that the method requires.
            maxForeignType = (DeploymentSite)QueueHelper.SearchFile(1270897);
            // The presence test, turned into 1 or 0, is matched against a constant. A match throws
            // WindowList with a message from LineManager; otherwise the indexer below relies on
            // the key being there.
            if ((enterTab.ContainsKey((ToolbarType)QueueHelper.SearchFile(1270901)) ? 1 : 0) == QueueHelper.SearchFile(1270905))
            {
                throw new WindowList(LineManager.ExtractControl(366210));
            }

            LineTree entry = enterTab[(ToolbarType)QueueHelper.SearchFile(1270909)];
            maxForeignType = (DeploymentSite)(int)entry.DeleteDomain;

            // updateStamp and maxSequenceId stay in fields after this call. DisconnectBitmap and
            // CheckDialog read them, so those writers pick their branch from whatever the last
            // SearchLine call found.
            updateStamp = (AspectStream)QueueHelper.SearchFile(1270913);
            if (enterTab.ContainsKey((ToolbarType)QueueHelper.SearchFile(1270917)))
            {
                LineTree stampEntry = enterTab[(ToolbarType)QueueHelper.SearchFile(1270921)];
                updateStamp = (AspectStream)(int)stampEntry.DeleteDomain;
            }

            maxSequenceId = QueueHelper.SearchFile(1270925);
            if (enterTab.ContainsKey((ToolbarType)QueueHelper.SearchFile(1270929)))
            {
                LineTree sequenceEntry = enterTab[(ToolbarType)QueueHelper.SearchFile(1270933)];
                maxSequenceId = (int)sequenceEntry.DeleteDomain;
            }

            // The base dictionary is built from the three values just read and the caller's
            // option. The switch then sets only childPath, and a maxForeignType outside the listed
            // cases leaves the dictionary as SelectResource returned it.
            ViewEditor dictionary = SelectResource(updateStamp, maxSequenceId, maxForeignType, option);
            switch (maxForeignType)
            {
                case DeploymentSite.keywordsID:
                case DeploymentSite.windowAvailable:
                    dictionary[AspectSettings.childPath] = AspectSettings.filterLength;
                    break;
                case DeploymentSite.firstCategory:
                    dictionary[AspectSettings.childPath] = AspectSettings.idToken;
                    break;
                case DeploymentSite.lastHandler:
                    // Uses the lookup data only when UncheckTextFile or CheckBookmark provided it;
                    // otherwise this case stores the same filterLength value as keywordsID.
                    if (platformLlc != null)
                    {
                        // The inner dictionary carries fontMap under outputInitialized and gets
                        // its stream from TemplateResolver.ToggleBitmap applied to a MemoryStream
                        // over platformLlc.
                        ViewEditor lookup = new ViewEditor();
                        lookup[AspectSettings.outputInitialized] = AspectSettings.fontMap;
                        lookup.UnregisterActivator = TemplateResolver.ToggleBitmap(new MemoryStream(platformLlc));
                        // Four elements are added in call order: wrapperCount, idToken, a number
                        // computed from the lookup length, and the inner dictionary. Reordering
                        // the CheckDeployment calls reorders the array.
                        PdfArray space = new PdfArray();
                        space.CheckDeployment(AspectSettings.wrapperCount);
                        space.CheckDeployment(AspectSettings.idToken);
                        // The byte length is divided by a constant with integer division before
                        // the subtraction and the conversion to double, so any remainder is
                        // discarded.
                        space.CheckDeployment(new PdfNumber((double)(platformLlc.Length / QueueHelper.SearchFile(1270937) - QueueHelper.SearchFile(1270941))));
                        space.CheckDeployment(lookup);
                        dictionary[AspectSettings.childPath] = space;
                    }
                    else
                    {
                        dictionary[AspectSettings.childPath] = AspectSettings.filterLength;
                    }
                    break;
                case DeploymentSite.uriSet:
                    dictionary[AspectSettings.childPath] = AspectSettings.optionsCollection;
                    break;
            }
            return dictionary;
        }

        /// <summary>
        /// Splits the rows of the source into the main data and the extra values.
        /// </summary>
        private BitmapEventArgs GenerateRegistry(Stream source, DeploymentSite category, Stream extraOutput, out bool extraFound)
        {
            // Packed rows accumulate in result, and extra bytes go to extraOutput when a stream is
            // given.
            BitmapEventArgs result = new BitmapEventArgs();
            // These defaults stay in force unless category matches the constant below. In that
            // case the pixel sizes and both row lengths are recomputed.
            int inputRowLength = QueueHelper.SearchFile(1271265);
            int outputRowLength = QueueHelper.SearchFile(1271269);
            int inputPixelSize = QueueHelper.SearchFile(1271273);
            int outputPixelSize = QueueHelper.SearchFile(1271277);
            int extraSize = QueueHelper.SearchFile(1271281);
            int width = JoinStub;
            // Starts from a constant and can only change through the extra-byte scan inside the
            // loop.
            extraFound = QueueHelper.SearchFile(1271285) != 0;

            if ((int)category == QueueHelper.SearchFile(1271289))
            {
                // When edgesCounts has the expected number of elements, each size comes from a sum
                // of elements, cast to int and then divided by a constant: elements 8, 8, 8 and 8
                // sum to 32 before that division. Otherwise constant sizes apply.
                if (edgesCounts.Length == QueueHelper.SearchFile(1271293))
                {
                    inputPixelSize = (int)(edgesCounts[QueueHelper.SearchFile(1271297)] + edgesCounts[QueueHelper.SearchFile(1271301)] + edgesCounts[QueueHelper.SearchFile(1271305)] + edgesCounts[QueueHelper.SearchFile(1271309)]) / QueueHelper.SearchFile(1271313);
                    outputPixelSize = (int)(edgesCounts[QueueHelper.SearchFile(1271317)] + edgesCounts[QueueHelper.SearchFile(1271321)] + edgesCounts[QueueHelper.SearchFile(1271325)]) / QueueHelper.SearchFile(1271329);
                    extraSize = (int)edgesCounts[QueueHelper.SearchFile(1271333)] / QueueHelper.SearchFile(1271337);
                }
                else
                {
                    inputPixelSize = QueueHelper.SearchFile(1271341);
                    outputPixelSize = QueueHelper.SearchFile(1271345);
                    extraSize = QueueHelper.SearchFile(1271349);
                }
                // Row lengths are pixel size times the width from JoinStub. A width of zero gives
                // empty row buffers.
                inputRowLength = inputPixelSize * width;
                outputRowLength = outputPixelSize * width;
            }

            byte[] inputRow = new byte[inputRowLength];
            byte[] outputRow = new byte[outputRowLength];
            // Each pass refills the whole input row buffer and continues while Read returns more
            // than a constant.
            while (source.Read(inputRow, QueueHelper.SearchFile(1271393), inputRow.Length) > QueueHelper.SearchFile(1271397))
            {
                for (int i = QueueHelper.SearchFile(1271353); i < width; i += QueueHelper.SearchFile(1271357))
                {
                    // Copies the first outputPixelSize bytes of every input pixel to its packed
                    // place. With an input size of 4 and an output size of 3, bytes 4i to 4i+2 go
                    // to 3i to 3i+2, and byte 4i+3 stays out of the row.
                    Array.Copy(inputRow, inputPixelSize * i, outputRow, outputPixelSize * i, outputPixelSize);
                }

                if (extraOutput != null)
                {
                    for (int i = QueueHelper.SearchFile(1271361); i < width; i += QueueHelper.SearchFile(1271385))
                    {
                        // The extra bytes of each pixel start right after its first
                        // outputPixelSize bytes. In the 4-and-3 example with extraSize 1, byte
                        // 4i+3 is written here.
                        extraOutput.Write(inputRow, inputPixelSize * i + outputPixelSize, extraSize);
                        for (int j = QueueHelper.SearchFile(1271365); j < extraSize; j += QueueHelper.SearchFile(1271381))
                        {
                            // Each extra byte is compared with a constant. When that outcome, as 1
                            // or 0, matches another constant, extraFound is set, and nothing in
                            // the loop sets it back.
                            if ((inputRow[inputPixelSize * i + outputPixelSize + j] == QueueHelper.SearchFile(1271369) ? 1 : 0) == QueueHelper.SearchFile(1271373))
                            {
                                extraFound = QueueHelper.SearchFile(1271377) != 0;
                            }
                        }
                    }
                }

                // The packed row is appended once per read, after its extra bytes have been
                // written.
                result.Write(outputRow, QueueHelper.SearchFile(1271389), outputRow.Length);
            }
            return result;
        }

        /// <summary>
        /// Writes the image data of the source to the target.
        /// </summary>
        private void DisconnectBitmap(Stream source, MethodStream target, long objectNumber)
        {
            // Calls SaveComponent every time, then writes nothing if the offset array is still
            // null.
            SaveComponent();
            if (preiodEventCounts == null)
            {
                return;
            }

            // Fixed-size working buffers: readBuffer takes each raw chunk, rowBuffer the re-packed
            // bytes, and outputBuffer the ZlibStream output.
            byte[] readBuffer = new byte[QueueHelper.SearchFile(1271401)];
            byte[] rowBuffer = new byte[QueueHelper.SearchFile(1271405)];
            byte[] outputBuffer = new byte[QueueHelper.SearchFile(1271409)];
            // A MemoryStream over an existing array cannot grow, so the output of each single
            // write has to fit into outputBuffer. That is why its Position is reset before each
            // write and the new Position is passed on with outputBuffer right after.
            MemoryStream outputStream = new MemoryStream(outputBuffer);
            // One ZlibStream writer serves every block of a call. In each branch that uses it, it
            // is finished and closed once, after the last block.
            ZlibStream writer = new ZlibStream(outputStream, (ZlibDirection)QueueHelper.SearchFile(1271413), (GroupContext)QueueHelper.SearchFile(1271417));
            int rowLength = QueueHelper.SearchFile(1271421);
            int readCount = QueueHelper.SearchFile(1271425);

            // Case labels are relative to a constant base: mode is updateStamp minus that base. A
            // value below the base gives a negative mode and lands in the default case.
            int mode = (int)updateStamp - QueueHelper.SearchFile(1271429);
            switch (mode)
            {
                // These two modes write nothing to the target.
                case 5:
                case 6:
                    return;

                // Passes each block's bytes to the writer unchanged, or re-packed when
                // edgesCountsReadOrderInverse is set.
                case 0:
                    {
                        // Every branch that uses the writer calls GenerateRegistry on
                        // target.ToggleBitmap with the object number before the first chunk, and
                        // CheckDialog after the final flush.
                        target.ToggleBitmap.GenerateRegistry((int)objectNumber, QueueHelper.SearchFile(1271437));
                        for (int i = QueueHelper.SearchFile(1271441); i < preiodEventCounts.Length; i += QueueHelper.SearchFile(1271517))
                        {
                            source.Seek((long)preiodEventCounts[i], (SeekOrigin)QueueHelper.SearchFile(1271445));
                            // Reads go through a SubStream built from the block's offset and
                            // length rather than through source directly.
                            SubStream strip = new SubStream(source, new long[] { (long)preiodEventCounts[i], completeWavesHeaderLength[i] });
                            readCount = strip.Read(readBuffer, QueueHelper.SearchFile(1271449), readBuffer.Length);
                            while (readCount > QueueHelper.SearchFile(1271513))
                            {
                                if (edgesCountsReadOrderInverse != null)
                                {
                                    rowLength = QueueHelper.SearchFile(1271453);
                                    // Takes three bytes per step of j, at j and at two constant
                                    // offsets from it, into consecutive rowBuffer slots. rowLength
                                    // ends as the number of bytes copied.
                                    for (int j = QueueHelper.SearchFile(1271457); j < readCount; j += QueueHelper.SearchFile(1271481))
                                    {
                                        rowBuffer[rowLength] = readBuffer[j];
                                        rowLength += QueueHelper.SearchFile(1271461);
                                        rowBuffer[rowLength] = readBuffer[j + QueueHelper.SearchFile(1271469)];
                                        rowLength += QueueHelper.SearchFile(1271465);
                                        rowBuffer[rowLength] = readBuffer[j + QueueHelper.SearchFile(1271477)];
                                        rowLength += QueueHelper.SearchFile(1271473);
                                    }
                                    outputStream.Position = QueueHelper.SearchFile(1271485);
                                    writer.Write(rowBuffer, QueueHelper.SearchFile(1271489), rowLength);
                                    target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1271493), (int)outputStream.Position, target.LoadOutline);
                                }
                                else
                                {
                                    outputStream.Position = QueueHelper.SearchFile(1271497);
                                    writer.Write(readBuffer, QueueHelper.SearchFile(1271501), readCount);
                                    target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1271505), (int)outputStream.Position, target.LoadOutline);
                                }
                                readCount = strip.Read(readBuffer, QueueHelper.SearchFile(1271509), readBuffer.Length);
                            }
                        }
                        // After all blocks, Finish and Close push out what the writer still holds.
                        // That last output goes through the same reset-and-forward step before
                        // CheckDialog is called on target.ToggleBitmap.
                        outputStream.Position = QueueHelper.SearchFile(1271521);
                        writer.Finish();
                        writer.Close();
                        target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1271525), (int)outputStream.Position, target.LoadOutline);
                        target.ToggleBitmap.CheckDialog(target.LoadOutline);
                        return;
                    }

                // Decodes each block with an AssistantHelper, optionally applies a running
                // per-column sum, and then passes the result to the writer as the raw branch does.
                case 4:
                    {
                        // inputStream wraps readBuffer without copying, so each chunk read into
                        // readBuffer is what the decoder sees once inputStream.Position is reset.
                        MemoryStream inputStream = new MemoryStream(readBuffer);
                        FixedCapacityStream decoded = new FixedCapacityStream(QueueHelper.SearchFile(1271725));
                        AssistantHelper decoder = new AssistantHelper((PdfDictionary)null, QueueHelper.SearchFile(1271729) != 0);
                        int[] previous = new int[QueueHelper.SearchFile(1271733)];
                        int position = QueueHelper.SearchFile(1271737);
                        int column = QueueHelper.SearchFile(1271741);
                        // pixelSize starts from a constant and is replaced when maxForeignType
                        // matches one of two constants. It grows by a further constant when
                        // edgesCountsReadOrderInverse is set. It must not exceed the length of
                        // previous, because column, which is j modulo pixelSize, indexes that
                        // array.
                        int pixelSize = QueueHelper.SearchFile(1271745);
                        if ((int)maxForeignType == QueueHelper.SearchFile(1271749))
                        {
                            pixelSize = QueueHelper.SearchFile(1271757);
                        }
                        else if ((int)maxForeignType == QueueHelper.SearchFile(1271753))
                        {
                            pixelSize = QueueHelper.SearchFile(1271761);
                        }
                        if (edgesCountsReadOrderInverse != null)
                        {
                            pixelSize += QueueHelper.SearchFile(1271765);
                        }
                        int width = JoinStub;

                        target.ToggleBitmap.GenerateRegistry((int)objectNumber, QueueHelper.SearchFile(1271769));
                        for (int i = QueueHelper.SearchFile(1271773); i < preiodEventCounts.Length; i += QueueHelper.SearchFile(1271949))
                        {
                            // Each block starts with fresh predictor state, and the decoder is
                            // reset through LoadOutline and IncreaseXmlFile, so no values carry
                            // over from the previous block.
                            previous[QueueHelper.SearchFile(1271777)] = previous[QueueHelper.SearchFile(1271781)] = previous[QueueHelper.SearchFile(1271785)] = previous[QueueHelper.SearchFile(1271789)] = QueueHelper.SearchFile(1271793);
                            position = QueueHelper.SearchFile(1271797);
                            column = QueueHelper.SearchFile(1271801);
                            decoder.LoadOutline(null, QueueHelper.SearchFile(1271805) != 0);
                            decoder.IncreaseXmlFile();
                            source.Seek((long)preiodEventCounts[i], (SeekOrigin)QueueHelper.SearchFile(1271809));
                            SubStream strip = new SubStream(source, new long[] { (long)preiodEventCounts[i], completeWavesHeaderLength[i] });
                            readCount = strip.Read(readBuffer, QueueHelper.SearchFile(1271813), readBuffer.Length);
                            while (readCount > QueueHelper.SearchFile(1271945))
                            {
                                // Both positions are reset, so the decoder reads the chunk from
                                // its start and writes from the start of decoded. length is then
                                // how far it wrote.
                                inputStream.Position = QueueHelper.SearchFile(1271817);
                                decoded.Position = QueueHelper.SearchFile(1271821);
                                decoder.ToggleBitmap();
                                decoder.ListActivity(inputStream, decoded);
                                byte[] data = decoded.CopyProcess;
                                long length = decoded.Position;

                                // When maxSequenceId matches a constant, each byte becomes the sum
                                // of itself and the last result in its column, reduced by a
                                // constant modulus. Starting from the reset value r, bytes 10, 5
                                // and 3 in one column become r+10, r+15 and r+18, each taken
                                // modulo that constant. For a pixelSize of 3, bytes 0, 3 and 6
                                // share column 0.
                                if (maxSequenceId == QueueHelper.SearchFile(1271825))
                                {
                                    for (int j = QueueHelper.SearchFile(1271829); j < length; j += QueueHelper.SearchFile(1271873))
                                    {
                                        column = j % pixelSize;
                                        data[j] = (byte)((data[j] + previous[column]) % QueueHelper.SearchFile(1271833));
                                        previous[column] = data[j];
                                        position += QueueHelper.SearchFile(1271837);
                                        // position counts bytes within one row of width times
                                        // pixelSize. When it wraps to the constant, the per-column
                                        // state is cleared so rows do not feed into each other. A
                                        // width of zero makes this modulo throw
                                        // DivideByZeroException.
                                        position %= width * pixelSize;
                                        if (position == QueueHelper.SearchFile(1271841))
                                        {
                                            previous[QueueHelper.SearchFile(1271845)] = previous[QueueHelper.SearchFile(1271849)] = previous[QueueHelper.SearchFile(1271853)] = previous[QueueHelper.SearchFile(1271857)] = QueueHelper.SearchFile(1271861);
                                            position = QueueHelper.SearchFile(1271865);
                                            column = QueueHelper.SearchFile(1271869);
                                        }
                                    }
                                }

                                // Same three-byte re-pack as the raw branch, but each later byte
                                // is taken only while its index is below length. A short final
                                // group therefore contributes only the bytes it has.
                                if (edgesCountsReadOrderInverse != null)
                                {
                                    rowLength = QueueHelper.SearchFile(1271877);
                                    for (int j = QueueHelper.SearchFile(1271881); j < length; j += QueueHelper.SearchFile(1271913))
                                    {
                                        rowBuffer[rowLength] = data[j];
                                        rowLength += QueueHelper.SearchFile(1271885);
                                        if (j + QueueHelper.SearchFile(1271889) < length)
                                        {
                                            rowBuffer[rowLength] = data[j + QueueHelper.SearchFile(1271897)];
                                            rowLength += QueueHelper.SearchFile(1271893);
                                        }
                                        if (j + QueueHelper.SearchFile(1271901) < length)
                                        {
                                            rowBuffer[rowLength] = data[j + QueueHelper.SearchFile(1271909)];
                                            rowLength += QueueHelper.SearchFile(1271905);
                                        }
                                    }
                                    outputStream.Position = QueueHelper.SearchFile(1271917);
                                    writer.Write(rowBuffer, QueueHelper.SearchFile(1271921), rowLength);
                                    target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1271925), (int)outputStream.Position, target.LoadOutline);
                                }
                                else
                                {
                                    outputStream.Position = QueueHelper.SearchFile(1271929);
                                    writer.Write(data, QueueHelper.SearchFile(1271933), (int)length);
                                    target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1271937), (int)outputStream.Position, target.LoadOutline);
                                }
                                readCount = strip.Read(readBuffer, QueueHelper.SearchFile(1271941), readBuffer.Length);
                            }
                        }
                        outputStream.Position = QueueHelper.SearchFile(1271953);
                        writer.Finish();
                        writer.Close();
                        target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1271957), (int)outputStream.Position, target.LoadOutline);
                        target.ToggleBitmap.CheckDialog(target.LoadOutline);
                        return;
                    }

                case 1:
                case 2:
                case 3:
                    {
                        // Builds the parameter dictionary for CcittFaxDecoder. messageCache gets
                        // JoinStub, queryCollection gets a kind chosen by which constant
                        // updateStamp equals, and messageAvailable gets a flag chosen by
                        // maxForeignType.
                        PdfDictionary parameters = new PdfDictionary();
                        parameters[AspectSettings.messageCache] = new PdfNumber((double)JoinStub);
                        int kind = (int)updateStamp == QueueHelper.SearchFile(1271961)
                            ? QueueHelper.SearchFile(1271977)
                            : (int)updateStamp == QueueHelper.SearchFile(1271965) ? QueueHelper.SearchFile(1271973) : QueueHelper.SearchFile(1271969);
                        parameters[AspectSettings.queryCollection] = new PdfNumber((double)kind);
                        if ((int)maxForeignType == QueueHelper.SearchFile(1271981))
                        {
                            parameters[AspectSettings.messageAvailable] = new PdfBoolean(QueueHelper.SearchFile(1271985) != 0);
                        }
                        else
                        {
                            parameters[AspectSettings.messageAvailable] = new PdfBoolean(QueueHelper.SearchFile(1271989) != 0);
                        }

                        // Defaults for the rows-per-block value and the block options, each
                        // overridden by its entry when present.
                        int rowsPerBlock = QueueHelper.SearchFile(1271993);
                        int blockOptions = QueueHelper.SearchFile(1271997);
                        if (enterTab.ContainsKey((ToolbarType)QueueHelper.SearchFile(1272001)))
                        {
                            rowsPerBlock = (int)enterTab[(ToolbarType)QueueHelper.SearchFile(1272005)].DeleteDomain;
                        }
                        if (enterTab.ContainsKey((ToolbarType)QueueHelper.SearchFile(1272009)))
                        {
                            blockOptions = (int)enterTab[(ToolbarType)QueueHelper.SearchFile(1272013)].DeleteDomain;
                        }

                        BitmapEventArgs encoded = new BitmapEventArgs();
                        // If updateStamp equals the first constant, a fixed constant decides.
                        // Otherwise blocks are decoded one by one only when it equals the second
                        // constant.
                        bool decodeBlocks = (int)updateStamp == QueueHelper.SearchFile(1272017)
                            ? QueueHelper.SearchFile(1272025) != 0
                            : (int)updateStamp == QueueHelper.SearchFile(1272021);
                        if (decodeBlocks)
                        {
                            List<byte[]> blocks = new List<byte[]>();
                            // remainingRows counts down by rowsPerBlock per block, and blockRows
                            // is the smaller of the two whenever rowsPerBlock passes the test
                            // below. With FormatTextFile 100 and rowsPerBlock 40, the blocks get
                            // 40, 40 and 20 rows.
                            int remainingRows = FormatTextFile;
                            int blockRows = FormatTextFile;
                            for (int i = QueueHelper.SearchFile(1272029); i < preiodEventCounts.Length; i += QueueHelper.SearchFile(1272045))
                            {
                                // A block outside the stream or without a length ends the method.
                                // The output gathered so far in encoded is then dropped without
                                // reaching the target.
                                if (i >= completeWavesHeaderLength.Length
                                    || !FitsInStream(source, preiodEventCounts[i], completeWavesHeaderLength[i]))
                                {
                                    return;
                                }
                                source.Seek((long)preiodEventCounts[i], (SeekOrigin)QueueHelper.SearchFile(1272033));
                                byte[] block = new byte[(int)completeWavesHeaderLength[i]];
                                source.Read(block, QueueHelper.SearchFile(1272037), block.Length);
                                // The list is cleared each time, so MemoryManager sees only the
                                // current block.
                                blocks.Clear();
                                blocks.Add(block);
                                // The unsigned comparison treats a negative rowsPerBlock as very
                                // large: -1 becomes 4294967295 and passes the test, after which
                                // Math.Min with the remaining rows decides.
                                if ((uint)rowsPerBlock > (uint)QueueHelper.SearchFile(1272041))
                                {
                                    blockRows = Math.Min(remainingRows, rowsPerBlock);
                                }
                                MemoryManager blockDecoder = new MemoryManager(updateStamp, JoinStub, blockRows, rowsPerBlock, blocks, blockOptions);
                                // Each block's decoded output is appended to encoded in block
                                // order.
                                BitmapEventArgs decodedBlock = blockDecoder.ReplaceFunction();
                                decodedBlock.WriteTo(encoded);
                                remainingRows -= rowsPerBlock;
                            }
                        }
                        else
                        {
                            // The same unsigned test decides whether wrapperCollection is put into
                            // the parameters before the decoder is created from them.
                            if ((uint)rowsPerBlock > (uint)QueueHelper.SearchFile(1272049))
                            {
                                parameters[AspectSettings.wrapperCollection] = new PdfNumber((double)rowsPerBlock);
                            }
                            CcittFaxDecoder blockDecoder = new CcittFaxDecoder(parameters);
                            // Loops over the Count of the block list that NavigateAssembly filled,
                            // but takes offsets and lengths from the arrays. The two must
                            // therefore line up index by index.
                            for (int i = QueueHelper.SearchFile(1272053); i < visualHeader.Count; i += QueueHelper.SearchFile(1272061))
                            {
                                source.Seek((long)preiodEventCounts[i], (SeekOrigin)QueueHelper.SearchFile(1272057));
                                SubStream strip = new SubStream(source, new long[] { (long)preiodEventCounts[i], completeWavesHeaderLength[i] });
                                BitmapEventArgs decodedBlock = new BitmapEventArgs();
                                blockDecoder.ExitTemplate(strip, decodedBlock);
                                decodedBlock.WriteTo(encoded);
                                // ReplaceFunction is called on the decoder after each block,
                                // before the next block is decoded.
                                blockDecoder.ReplaceFunction();
                            }
                            parameters[AspectSettings.wrapperCollection] = null;
                        }

                        // Rewinds encoded so Group4Encoder reads all gathered rows from the start,
                        // with JoinStub and FormatTextFile as its other arguments.
                        encoded.Position = QueueHelper.SearchFile(1272065);
                        Group4Encoder converter = new Group4Encoder(JoinStub, FormatTextFile, encoded, QueueHelper.SearchFile(1272069) != 0);
                        // Both results are cast to BitmapEventArgs, so a different stream type
                        // throws InvalidCastException. This branch bypasses the writer:
                        // target.ToggleBitmap.SearchLine receives the data with the object number,
                        // and its result is written straight to target.LoadOutline.
                        encoded = (BitmapEventArgs)converter.NavigateAssembly();
                        encoded = (BitmapEventArgs)target.ToggleBitmap.SearchLine(encoded, (int)objectNumber, QueueHelper.SearchFile(1272073));
                        encoded.WriteTo(target.LoadOutline);
                        return;
                    }

                case 7:
                default:
                    {
                        // Besides mode 7, the default case accepts only the updateStamp value
                        // equal to this constant; any other value writes nothing.
                        if (mode != 7 && (int)updateStamp != QueueHelper.SearchFile(1271433))
                        {
                            return;
                        }

                        byte[] data = null;
                        long length = QueueHelper.SearchFile(1271529);
                        // The inflater's output for each chunk lands in a FixedCapacityStream and
                        // is re-packed or passed to the writer before the next chunk overwrites
                        // it.
                        FixedCapacityStream inflated = new FixedCapacityStream(QueueHelper.SearchFile(1271533));
                        ZlibStream inflater = new ZlibStream(inflated, (ZlibDirection)QueueHelper.SearchFile(1271537), (GroupContext)QueueHelper.SearchFile(1271541));
                        target.ToggleBitmap.GenerateRegistry((int)objectNumber, QueueHelper.SearchFile(1271545));
                        for (int i = QueueHelper.SearchFile(1271549); i < preiodEventCounts.Length; i += QueueHelper.SearchFile(1271713))
                        {
                            source.Seek((long)preiodEventCounts[i], (SeekOrigin)QueueHelper.SearchFile(1271553));
                            SubStream strip = new SubStream(source, new long[] { (long)preiodEventCounts[i], completeWavesHeaderLength[i] });
                            readCount = strip.Read(readBuffer, QueueHelper.SearchFile(1271557), readBuffer.Length);
                            while (readCount > QueueHelper.SearchFile(1271637))
                            {
                                // Resetting inflated first means data holds only this chunk's
                                // output, with length giving how many bytes it produced.
                                inflated.Position = QueueHelper.SearchFile(1271561);
                                inflater.Write(readBuffer, QueueHelper.SearchFile(1271565), readCount);
                                data = inflated.CopyProcess;
                                length = inflated.Position;
                                if (edgesCountsReadOrderInverse != null)
                                {
                                    rowLength = QueueHelper.SearchFile(1271569);
                                    for (int j = QueueHelper.SearchFile(1271573); j < length; j += QueueHelper.SearchFile(1271605))
                                    {
                                        rowBuffer[rowLength] = data[j];
                                        rowLength += QueueHelper.SearchFile(1271577);
                                        if (j + QueueHelper.SearchFile(1271581) < length)
                                        {
                                            rowBuffer[rowLength] = data[j + QueueHelper.SearchFile(1271589)];
                                            rowLength += QueueHelper.SearchFile(1271585);
                                        }
                                        if (j + QueueHelper.SearchFile(1271593) < length)
                                        {
                                            rowBuffer[rowLength] = data[j + QueueHelper.SearchFile(1271601)];
                                            rowLength += QueueHelper.SearchFile(1271597);
                                        }
                                    }
                                    outputStream.Position = QueueHelper.SearchFile(1271609);
                                    writer.Write(rowBuffer, QueueHelper.SearchFile(1271613), rowLength);
                                    target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1271617), (int)outputStream.Position, target.LoadOutline);
                                }
                                else
                                {
                                    outputStream.Position = QueueHelper.SearchFile(1271621);
                                    writer.Write(data, QueueHelper.SearchFile(1271625), (int)length);
                                    target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1271629), (int)outputStream.Position, target.LoadOutline);
                                }
                                readCount = strip.Read(readBuffer, QueueHelper.SearchFile(1271633), readBuffer.Length);
                            }

                            // After a strip's last chunk, Finish and Close release what the
                            // inflater still holds. That output is passed on only when length
                            // exceeds a constant.
                            inflated.Position = QueueHelper.SearchFile(1271641);
                            inflater.Finish();
                            inflater.Close();
                            data = inflated.CopyProcess;
                            length = inflated.Position;
                            if (length > QueueHelper.SearchFile(1271645))
                            {
                                if (edgesCountsReadOrderInverse != null)
                                {
                                    rowLength = QueueHelper.SearchFile(1271649);
                                    for (int j = QueueHelper.SearchFile(1271653); j < length; j += QueueHelper.SearchFile(1271685))
                                    {
                                        rowBuffer[rowLength] = data[j];
                                        rowLength += QueueHelper.SearchFile(1271657);
                                        if (j + QueueHelper.SearchFile(1271661) < length)
                                        {
                                            rowBuffer[rowLength] = data[j + QueueHelper.SearchFile(1271669)];
                                            rowLength += QueueHelper.SearchFile(1271665);
                                        }
                                        if (j + QueueHelper.SearchFile(1271673) < length)
                                        {
                                            rowBuffer[rowLength] = data[j + QueueHelper.SearchFile(1271681)];
                                            rowLength += QueueHelper.SearchFile(1271677);
                                        }
                                    }
                                    outputStream.Position = QueueHelper.SearchFile(1271689);
                                    writer.Write(rowBuffer, QueueHelper.SearchFile(1271693), rowLength);
                                    target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1271697), (int)outputStream.Position, target.LoadOutline);
                                }
                                else
                                {
                                    outputStream.Position = QueueHelper.SearchFile(1271701);
                                    writer.Write(data, QueueHelper.SearchFile(1271705), (int)length);
                                    target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1271709), (int)outputStream.Position, target.LoadOutline);
                                }
                            }
                        }
                        outputStream.Position = QueueHelper.SearchFile(1271717);
                        writer.Finish();
                        writer.Close();
                        target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1271721), (int)outputStream.Position, target.LoadOutline);
                        target.ToggleBitmap.CheckDialog(target.LoadOutline);
                        return;
                    }
            }
        }

        /// <summary>
        /// Writes one channel of the image data of the source to the target.
        /// </summary>
        private void CheckDialog(Stream source, MethodStream target, long objectNumber)
        {
            // SaveComponent runs only when the offsets are still null, and the method writes
            // nothing if they stay null.
            if (preiodEventCounts == null)
            {
                SaveComponent();
            }
            if (preiodEventCounts == null)
            {
                return;
            }

            // Same buffer and writer setup as DisconnectBitmap, with channelBuffer taking the
            // bytes of the selected channel.
            byte[] readBuffer = new byte[QueueHelper.SearchFile(1272077)];
            byte[] channelBuffer = new byte[QueueHelper.SearchFile(1272081)];
            int channelLength = QueueHelper.SearchFile(1272085);
            byte[] outputBuffer = new byte[QueueHelper.SearchFile(1272089)];
            MemoryStream outputStream = new MemoryStream(outputBuffer);
            ZlibStream writer = new ZlibStream(outputStream, (ZlibDirection)QueueHelper.SearchFile(1272093), (GroupContext)QueueHelper.SearchFile(1272097));
            int readCount = QueueHelper.SearchFile(1272101);

            // Modes 1 to 3, 5 and 6 write nothing here, so the parameter-dictionary path of
            // DisconnectBitmap has no counterpart in this method.
            int mode = (int)updateStamp - QueueHelper.SearchFile(1272105);
            switch (mode)
            {
                case 1:
                case 2:
                case 3:
                case 5:
                case 6:
                    return;

                case 0:
                    {
                        target.ToggleBitmap.GenerateRegistry((int)objectNumber, QueueHelper.SearchFile(1272113));
                        for (int i = QueueHelper.SearchFile(1272117); i < preiodEventCounts.Length; i += QueueHelper.SearchFile(1272169))
                        {
                            source.Seek((long)preiodEventCounts[i], (SeekOrigin)QueueHelper.SearchFile(1272121));
                            SubStream strip = new SubStream(source, new long[] { (long)preiodEventCounts[i], completeWavesHeaderLength[i] });
                            readCount = strip.Read(readBuffer, QueueHelper.SearchFile(1272125), readBuffer.Length);
                            while (readCount > QueueHelper.SearchFile(1272165))
                            {
                                channelLength = QueueHelper.SearchFile(1272129);
                                // Keeps one byte per step of j, at a constant offset from it, and
                                // drops the rest of each group.
                                for (int j = QueueHelper.SearchFile(1272133); j < readCount; j += QueueHelper.SearchFile(1272145))
                                {
                                    channelBuffer[channelLength] = readBuffer[j + QueueHelper.SearchFile(1272141)];
                                    channelLength += QueueHelper.SearchFile(1272137);
                                }
                                outputStream.Position = QueueHelper.SearchFile(1272149);
                                writer.Write(channelBuffer, QueueHelper.SearchFile(1272153), channelLength);
                                target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1272157), (int)outputStream.Position, target.LoadOutline);
                                readCount = strip.Read(readBuffer, QueueHelper.SearchFile(1272161), readBuffer.Length);
                            }
                        }
                        outputStream.Position = QueueHelper.SearchFile(1272173);
                        writer.Finish();
                        writer.Close();
                        target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1272177), (int)outputStream.Position, target.LoadOutline);
                        target.ToggleBitmap.CheckDialog(target.LoadOutline);
                        return;
                    }

                case 4:
                    {
                        MemoryStream inputStream = new MemoryStream(readBuffer);
                        FixedCapacityStream decoded = new FixedCapacityStream(QueueHelper.SearchFile(1272321));
                        AssistantHelper decoder = new AssistantHelper((PdfDictionary)null, QueueHelper.SearchFile(1272325) != 0);
                        int[] previous = new int[QueueHelper.SearchFile(1272329)];
                        int position = QueueHelper.SearchFile(1272333);
                        int column = QueueHelper.SearchFile(1272337);
                        int pixelSize = QueueHelper.SearchFile(1272341);
                        // pixelSize is replaced rather than increased when
                        // edgesCountsReadOrderInverse is set, and maxForeignType plays no part
                        // here.
                        if (edgesCountsReadOrderInverse != null)
                        {
                            pixelSize = QueueHelper.SearchFile(1272345);
                        }
                        int width = JoinStub;

                        target.ToggleBitmap.GenerateRegistry((int)objectNumber, QueueHelper.SearchFile(1272349));
                        for (int i = QueueHelper.SearchFile(1272353); i < preiodEventCounts.Length; i += QueueHelper.SearchFile(1272501))
                        {
                            previous[QueueHelper.SearchFile(1272357)] = previous[QueueHelper.SearchFile(1272361)] = previous[QueueHelper.SearchFile(1272365)] = previous[QueueHelper.SearchFile(1272369)] = QueueHelper.SearchFile(1272373);
                            position = QueueHelper.SearchFile(1272377);
                            column = QueueHelper.SearchFile(1272381);
                            decoder.LoadOutline(null, QueueHelper.SearchFile(1272385) != 0);
                            decoder.IncreaseXmlFile();
                            source.Seek((long)preiodEventCounts[i], (SeekOrigin)QueueHelper.SearchFile(1272389));
                            SubStream strip = new SubStream(source, new long[] { (long)preiodEventCounts[i], completeWavesHeaderLength[i] });
                            readCount = strip.Read(readBuffer, QueueHelper.SearchFile(1272393), readBuffer.Length);
                            while (readCount > QueueHelper.SearchFile(1272497))
                            {
                                inputStream.Position = QueueHelper.SearchFile(1272397);
                                decoded.Position = QueueHelper.SearchFile(1272401);
                                decoder.ListActivity(inputStream, decoded);
                                byte[] data = decoded.CopyProcess;
                                long length = decoded.Position;

                                // Same running per-column sum and row wrap as in DisconnectBitmap,
                                // with the same DivideByZeroException when width is zero.
                                if (maxSequenceId == QueueHelper.SearchFile(1272405))
                                {
                                    for (int j = QueueHelper.SearchFile(1272409); j < length; j += QueueHelper.SearchFile(1272453))
                                    {
                                        column = j % pixelSize;
                                        data[j] = (byte)((data[j] + previous[column]) % QueueHelper.SearchFile(1272413));
                                        previous[column] = data[j];
                                        position += QueueHelper.SearchFile(1272417);
                                        position %= width * pixelSize;
                                        if (position == QueueHelper.SearchFile(1272421))
                                        {
                                            previous[QueueHelper.SearchFile(1272425)] = previous[QueueHelper.SearchFile(1272429)] = previous[QueueHelper.SearchFile(1272433)] = previous[QueueHelper.SearchFile(1272437)] = QueueHelper.SearchFile(1272441);
                                            position = QueueHelper.SearchFile(1272445);
                                            column = QueueHelper.SearchFile(1272449);
                                        }
                                    }
                                }

                                channelLength = QueueHelper.SearchFile(1272457);
                                // Takes one byte per step at a constant offset, and only while
                                // that index is below length. A trailing group too short to hold
                                // it adds nothing.
                                for (int j = QueueHelper.SearchFile(1272461); j < length; j += QueueHelper.SearchFile(1272477))
                                {
                                    if (j + QueueHelper.SearchFile(1272465) < length)
                                    {
                                        channelBuffer[channelLength] = data[j + QueueHelper.SearchFile(1272473)];
                                        channelLength += QueueHelper.SearchFile(1272469);
                                    }
                                }
                                outputStream.Position = QueueHelper.SearchFile(1272481);
                                writer.Write(channelBuffer, QueueHelper.SearchFile(1272485), channelLength);
                                target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1272489), (int)outputStream.Position, target.LoadOutline);
                                readCount = strip.Read(readBuffer, QueueHelper.SearchFile(1272493), readBuffer.Length);
                            }
                        }
                        outputStream.Position = QueueHelper.SearchFile(1272505);
                        writer.Finish();
                        writer.Close();
                        target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1272509), (int)outputStream.Position, target.LoadOutline);
                        target.ToggleBitmap.CheckDialog(target.LoadOutline);
                        return;
                    }

                case 7:
                default:
                    {
                        // As in DisconnectBitmap, the default case goes on only for mode 7 or for
                        // one further updateStamp value.
                        if (mode != 7 && (int)updateStamp != QueueHelper.SearchFile(1272109))
                        {
                            return;
                        }

                        byte[] data = null;
                        long length = QueueHelper.SearchFile(1272181);
                        FixedCapacityStream inflated = new FixedCapacityStream(QueueHelper.SearchFile(1272185));
                        ZlibStream inflater = new ZlibStream(inflated, (ZlibDirection)QueueHelper.SearchFile(1272189), (GroupContext)QueueHelper.SearchFile(1272193));
                        target.ToggleBitmap.GenerateRegistry((int)objectNumber, QueueHelper.SearchFile(1272197));
                        for (int i = QueueHelper.SearchFile(1272201); i < preiodEventCounts.Length; i += QueueHelper.SearchFile(1272309))
                        {
                            source.Seek((long)preiodEventCounts[i], (SeekOrigin)QueueHelper.SearchFile(1272205));
                            SubStream strip = new SubStream(source, new long[] { (long)preiodEventCounts[i], completeWavesHeaderLength[i] });
                            readCount = strip.Read(readBuffer, QueueHelper.SearchFile(1272209), readBuffer.Length);
                            while (readCount > QueueHelper.SearchFile(1272261))
                            {
                                inflated.Position = QueueHelper.SearchFile(1272213);
                                // Each chunk goes through the inflater; then only the selected
                                // byte of each group is kept and passed to the writer.
                                inflater.Write(readBuffer, QueueHelper.SearchFile(1272217), readCount);
                                data = inflated.CopyProcess;
                                length = inflated.Position;
                                channelLength = QueueHelper.SearchFile(1272221);
                                for (int j = QueueHelper.SearchFile(1272225); j < length; j += QueueHelper.SearchFile(1272241))
                                {
                                    if (j + QueueHelper.SearchFile(1272229) < length)
                                    {
                                        channelBuffer[channelLength] = data[j + QueueHelper.SearchFile(1272237)];
                                        channelLength += QueueHelper.SearchFile(1272233);
                                    }
                                }
                                outputStream.Position = QueueHelper.SearchFile(1272245);
                                writer.Write(channelBuffer, QueueHelper.SearchFile(1272249), channelLength);
                                target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1272253), (int)outputStream.Position, target.LoadOutline);
                                readCount = strip.Read(readBuffer, QueueHelper.SearchFile(1272257), readBuffer.Length);
                            }

                            // The inflater's remaining output is extracted and forwarded the same
                            // way, but only when length exceeds a constant.
                            inflated.Position = QueueHelper.SearchFile(1272265);
                            inflater.Finish();
                            inflater.Close();
                            data = inflated.CopyProcess;
                            length = inflated.Position;
                            if (length > QueueHelper.SearchFile(1272269))
                            {
                                channelLength = QueueHelper.SearchFile(1272273);
                                for (int j = QueueHelper.SearchFile(1272277); j < length; j += QueueHelper.SearchFile(1272293))
                                {
                                    if (j + QueueHelper.SearchFile(1272281) < length)
                                    {
                                        channelBuffer[channelLength] = data[j + QueueHelper.SearchFile(1272289)];
                                        channelLength += QueueHelper.SearchFile(1272285);
                                    }
                                }
                                outputStream.Position = QueueHelper.SearchFile(1272297);
                                writer.Write(channelBuffer, QueueHelper.SearchFile(1272301), channelLength);
                                target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1272305), (int)outputStream.Position, target.LoadOutline);
                            }
                        }
                        outputStream.Position = QueueHelper.SearchFile(1272313);
                        writer.Finish();
                        writer.Close();
                        target.ToggleBitmap.DisconnectBitmap(outputBuffer, QueueHelper.SearchFile(1272317), (int)outputStream.Position, target.LoadOutline);
                        target.ToggleBitmap.CheckDialog(target.LoadOutline);
                        return;
                    }
            }
        }
    }
}
