/*
 * Stores fill color, border color and width, and text settings for a PDF-dictionary-backed element
 * in BuildAssistant entries, and redraws its appearance from them. Each property setter writes its
 * entry and then calls FormatRegistry. FormatRegistry builds a new LineEditor, paints the fill and
 * border, and, when SearchMemory is set, lays out BuildEmulator's text as lines produced by
 * ResourceLoader. CheckServer joins the OptionsTree and text color into one string, while
 * DeleteIcon and the CloseDisk getter recover them by splitting and scanning the string that
 * ConditionLayout.RebuildToolbar returns. ToggleMemory and CheckPlugin write the settings to XML,
 * and Detach reads the same attribute and element names back through the setters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    public class DeviceType : DatabaseDesigner
    {
        /// <summary>
        /// Optional OptionsTree override. When it is non-null, FormatRegistry lays out the text
        /// with it instead of SearchMemory and skips the MemoryLoader substitution.
        /// </summary>
        protected OptionsTree nextUrl;
        /// <summary>
        /// Passed to ResourceLoader.AttachView and DriveTable.JoinStub when the text is laid out.
        /// Comparing it with zero also picks which formula FormatRegistry uses for each line's
        /// vertical position.
        /// </summary>
        private NodeQueue nameDisposed;
        /// <summary>
        /// Backing field for SearchMemory. DeleteIcon also rebuilds it from the stored text,
        /// without going through the setter or triggering a redraw.
        /// </summary>
        private OptionsTree activeWrapper;

        /// <summary>
        /// Sets up a new element with default entries. The order of steps matters here:
        /// containerList is given an empty text first, and the SearchMemory assignment then
        /// overwrites it through ShowWindow. HideWindow must run before AttachDirectory so that the
        /// nested dictionary both of them share already exists. Each of these setters also calls
        /// FormatRegistry.
        /// </summary>
        public DeviceType()
        {
            BuildAssistant[AspectSettings.logDisposed] = AspectSettings.rootContainer;
            BuildAssistant[AspectSettings.containerList] = new SolutionService("");
            HideWindow = new ConditionContext((byte)QueueHelper.SearchFile(2647250), (byte)QueueHelper.SearchFile(2647254), (byte)QueueHelper.SearchFile(2647258));
            AttachDirectory = QueueHelper.ToggleAssistant(2647262);
            SearchMemory = new FileDesigner((IconSite)QueueHelper.SearchFile(2647270), QueueHelper.ToggleAssistant(2647274));
            category = (VectorToken)QueueHelper.SearchFile(2647282);
        }


        /// <summary>
        /// Wraps an existing PDF dictionary. DeleteIcon then rebuilds activeWrapper from the stored
        /// text, so SearchMemory reflects what the dictionary already holds rather than a default.
        /// </summary>
        internal DeviceType(PdfDictionary keywordsID) : base(keywordsID)
        {
            category = (VectorToken)QueueHelper.SearchFile(2647286);
            DeleteIcon();
        }


        public override String BuildEmulator
        {
            get => base.BuildEmulator;
            set
            {
                // An equal value leaves the entry alone and does not trigger a redraw.
                if (value != BuildEmulator)
                {
                    if (value != null)
                    {
                        // The text is stored as a SolutionService under timerToken. Assigning null
                        // removes the entry instead.
                        BuildAssistant[AspectSettings.timerToken] = new SolutionService(value);
                    }
                    else
                    {
                        BuildAssistant[AspectSettings.timerToken] = null;
                    }

                    // The redraw reads BuildEmulator back when it lays out the text, so it must
                    // run after the entry has been updated.
                    FormatRegistry(QueueHelper.SearchFile(2646139) != 0);
                }
            }
        }


        public OptionsTree CloneIcon
        {
            get => nextUrl;
            set => nextUrl = value;
        }

        public NodeQueue BatchBuildControl
        {
            get => nameDisposed;
            set => nameDisposed = value;
        }

        /// <summary>
        /// Fill color, read from the numeric array stored under namesCache. The getter returns null
        /// when that array is missing or its length matches none of the cases.
        /// </summary>
        public MethodSerializer ShowConnection
        {
            get
            {
                MethodSerializer result = null;
                PdfArray a = BuildAssistant[AspectSettings.namesCache] as PdfArray;
                if (a != null)
                {
                    double[] b = a.IncreaseDomain();
                    // Picks the color kind from the array length minus a fixed offset. Case 0
                    // builds a ConfigAttribute from one component, case 2 builds a
                    // ConditionContext from three components, and case 3 builds a StubQueue from
                    // four. CheckServer pairs these same cases with the gray, rgb and cmyk
                    // keywords.
                    switch (b.Length - QueueHelper.SearchFile(2646143))
                    {
                        case 0:
                            result = new ConfigAttribute(b[QueueHelper.SearchFile(2646147)]);
                            break;
                        case 2:
                            // Each stored component is scaled and offset, then cast to byte. The
                            // cast truncates toward zero, so a fractional result is rounded down,
                            // not to the nearest value.
                            result = new ConditionContext(
                                (byte)(QueueHelper.ToggleAssistant(2646151) * b[QueueHelper.SearchFile(2646159)] + QueueHelper.ToggleAssistant(2646163)),
                                (byte)(QueueHelper.ToggleAssistant(2646171) * b[QueueHelper.SearchFile(2646179)] + QueueHelper.ToggleAssistant(2646183)),
                                (byte)(QueueHelper.ToggleAssistant(2646191) * b[QueueHelper.SearchFile(2646199)] + QueueHelper.ToggleAssistant(2646203)));
                            break;
                        case 3:
                            result = new StubQueue(b[QueueHelper.SearchFile(2646211)], b[QueueHelper.SearchFile(2646215)], b[QueueHelper.SearchFile(2646219)], b[QueueHelper.SearchFile(2646223)]);
                            break;
                    }
                }

                return result;
            }
            set
            {
                if (value != null)
                {
                    // Checks the color's NavigateAssembly.ExitDevice. If it equals either of the
                    // first two codes, the result is a fixed flag. Otherwise the result depends on
                    // whether it equals a third code. A rejected format throws before anything is
                    // stored.
                    bool invalidFormat = (int)value.NavigateAssembly.ExitDevice != QueueHelper.SearchFile(2646227) && (int)value.NavigateAssembly.ExitDevice != QueueHelper.SearchFile(2646231)
                        ? ((int)value.NavigateAssembly.ExitDevice == QueueHelper.SearchFile(2646235) ? 1 : 0) == QueueHelper.SearchFile(2646239)
                        : QueueHelper.SearchFile(2646243) != 0;
                    if (invalidFormat)
                    {
                        throw new System.ArgumentOutOfRangeException("value", "The value uses an invalid color format.");
                    }

                    // The color's raw components become the stored array, so the getter's length
                    // switch sees the same number of values.
                    double[] dBls = value.UncheckTextFile;
                    BuildAssistant[AspectSettings.namesCache] = new PdfArray(dBls);
                }
                else
                {
                    BuildAssistant[AspectSettings.namesCache] = null;
                }

                // Redraws even when the value is null, so clearing the fill also removes it from
                // the appearance.
                FormatRegistry(QueueHelper.SearchFile(2646247) != 0);
            }
        }

        /// <summary>
        /// Border color, kept in the dictionary under idCollection at key timerCollection. Its
        /// getter decodes the array by length the same way ShowConnection does.
        /// </summary>
        public MethodSerializer HideWindow
        {
            get
            {
                MethodSerializer result = null;
                PdfDictionary test = BuildAssistant[AspectSettings.idCollection] as PdfDictionary;
                if (test != null)
                {
                    PdfArray a = test[AspectSettings.timerCollection] as PdfArray;
                    if (a != null)
                    {
                        double[] b = a.IncreaseDomain();
                        switch (b.Length - QueueHelper.SearchFile(2646251))
                        {
                            case 0:
                                result = new ConfigAttribute(b[QueueHelper.SearchFile(2646255)]);
                                break;
                            case 2:
                                result = new ConditionContext(
                                    (byte)(QueueHelper.ToggleAssistant(2646259) * b[QueueHelper.SearchFile(2646267)] + QueueHelper.ToggleAssistant(2646271)),
                                    (byte)(QueueHelper.ToggleAssistant(2646279) * b[QueueHelper.SearchFile(2646287)] + QueueHelper.ToggleAssistant(2646291)),
                                    (byte)(QueueHelper.ToggleAssistant(2646299) * b[QueueHelper.SearchFile(2646307)] + QueueHelper.ToggleAssistant(2646311)));
                                break;
                            case 3:
                                result = new StubQueue(b[QueueHelper.SearchFile(2646319)], b[QueueHelper.SearchFile(2646323)], b[QueueHelper.SearchFile(2646327)], b[QueueHelper.SearchFile(2646331)]);
                                break;
                        }
                    }
                }

                return result;
            }
            set
            {
                // The nested dictionary is created on demand. It is tagged with managerHeader as
                // its own value, and the same is done in AttachDirectory's setter so both create
                // it identically.
                PdfDictionary test = BuildAssistant[AspectSettings.idCollection] as PdfDictionary;
                if (test == null)
                {
                    test = new PdfDictionary();
                    BuildAssistant[AspectSettings.idCollection] = test;
                    test[AspectSettings.managerHeader] = AspectSettings.managerHeader;
                }

                if (value != null)
                {
                    bool invalidFormat = (int)value.NavigateAssembly.ExitDevice != QueueHelper.SearchFile(2646335) && (int)value.NavigateAssembly.ExitDevice != QueueHelper.SearchFile(2646339)
                        ? ((int)value.NavigateAssembly.ExitDevice == QueueHelper.SearchFile(2646343) ? 1 : 0) == QueueHelper.SearchFile(2646347)
                        : QueueHelper.SearchFile(2646351) != 0;
                    if (invalidFormat)
                    {
                        throw new System.ArgumentOutOfRangeException("value", "The value uses an invalid color format.");
                    }

                    double[] dBls = value.UncheckTextFile;
                    test[AspectSettings.timerCollection] = new PdfArray(dBls);
                }
                else
                {
                    // Clearing the color removes only the array. The nested dictionary and any
                    // stored width stay in place.
                    test[AspectSettings.timerCollection] = null;
                }

                FormatRegistry(QueueHelper.SearchFile(2646355) != 0);
            }
        }

        /// <summary>
        /// Border width, read from the idCollection dictionary. A fixed default is returned when
        /// the dictionary is absent, and a different fallback is passed to EnableSelection when the
        /// key is missing.
        /// </summary>
        public double AttachDirectory
        {
            get
            {
                double result = QueueHelper.ToggleAssistant(2646359);
                PdfDictionary offs = BuildAssistant[AspectSettings.idCollection] as PdfDictionary;
                if (offs != null)
                {
                    result = offs.EnableSelection("windowSize", QueueHelper.ToggleAssistant(2646367));
                }

                return result;
            }
            set
            {
                // Values below a fixed minimum are rejected before anything changes.
                if (value < QueueHelper.ToggleAssistant(2646375))
                {
                    throw new System.ArgumentOutOfRangeException("windowSize");
                }

                // The write and the redraw are gated on comparing the new width with the current
                // one.
                if ((value == AttachDirectory ? 1 : 0) == QueueHelper.SearchFile(2646383))
                {
                    PdfDictionary offs = BuildAssistant[AspectSettings.idCollection] as PdfDictionary;
                    if (offs == null)
                    {
                        offs = new PdfDictionary();
                        BuildAssistant[AspectSettings.idCollection] = offs;
                        offs[AspectSettings.managerHeader] = AspectSettings.managerHeader;
                    }

                    // Stored as a PdfNumber under firstSyncObject in the same nested dictionary
                    // that holds the border color.
                    offs[AspectSettings.firstSyncObject] = new PdfNumber(value);
                    FormatRegistry(QueueHelper.SearchFile(2646387) != 0);
                }
            }
        }

        /// <summary>
        /// OptionsTree used for the text. Setting it rewrites the containerList text through
        /// ShowWindow, using the current CloseDisk color, and then redraws.
        /// </summary>
        public OptionsTree SearchMemory
        {
            get => activeWrapper;
            set
            {
                activeWrapper = value;
                ShowWindow(activeWrapper, CloseDisk);
                FormatRegistry(QueueHelper.SearchFile(2646391) != 0);
            }
        }

        /// <summary>
        /// Text color, parsed from the string ConditionLayout.RebuildToolbar returns for
        /// BuildAssistant. It is null when that string is empty or contains no recognized color
        /// keyword.
        /// </summary>
        public MethodSerializer CloseDisk
        {
            get
            {
                MethodSerializer result = null;
                string offsets = ConditionLayout.RebuildToolbar(BuildAssistant);
                if (offsets != "")
                {
                    // The separator array is sized and then filled by QueueHelper.BuildFile before
                    // Split uses it. Empty entries are dropped, so repeated separators do not
                    // produce empty tokens.
                    char[] separators = new char[QueueHelper.SearchFile(2646395)];
                    QueueHelper.BuildFile(separators, 2646399);
                    string[] toke = offsets.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    // Tokens are scanned from the end toward the start. The loop stops at the
                    // first keyword that yields a color, so the last color keyword in the string
                    // wins.
                    for (int end = toke.Length - QueueHelper.SearchFile(2646410); (end < QueueHelper.SearchFile(2646642) ? 1 : 0) == QueueHelper.SearchFile(2646646); end -= QueueHelper.SearchFile(2646638))
                    {
                        string currId = toke[end];
                        switch (currId)
                        {
                            case "gray":
                            {
                                double gray;
                                // The number token sits at a fixed offset from the keyword.
                                // TryParse leaves 0 when it fails, so a malformed number becomes a
                                // zero component instead of an error.
                                double.TryParse(toke[end - QueueHelper.SearchFile(2646414)], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out gray);
                                result = new ConfigAttribute(gray);
                                break;
                            }
                            // The three number tokens are read at fixed offsets from the keyword.
                            // Each is scaled, offset and truncated to a byte, in the same way as
                            // the stored fill and border colors.
                            case "rgb":
                            {
                                double blue, green, red;
                                double.TryParse(toke[end - QueueHelper.SearchFile(2646422)], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out blue);
                                double.TryParse(toke[end - QueueHelper.SearchFile(2646430)], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out green);
                                double.TryParse(toke[end - QueueHelper.SearchFile(2646438)], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out red);
                                result = new ConditionContext(
                                    (byte)(red * QueueHelper.ToggleAssistant(2646446) + QueueHelper.ToggleAssistant(2646454)),
                                    (byte)(green * QueueHelper.ToggleAssistant(2646462) + QueueHelper.ToggleAssistant(2646470)),
                                    (byte)(blue * QueueHelper.ToggleAssistant(2646478) + QueueHelper.ToggleAssistant(2646486)));
                                break;
                            }
                            // Four number tokens are read at fixed offsets from the keyword and
                            // passed to StubQueue in the order cc, mc, yc, kc.
                            case "cmyk":
                            {
                                double kc, yc, mc, cc;
                                double.TryParse(toke[end - QueueHelper.SearchFile(2646494)], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out kc);
                                double.TryParse(toke[end - QueueHelper.SearchFile(2646502)], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out yc);
                                double.TryParse(toke[end - QueueHelper.SearchFile(2646510)], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out mc);
                                double.TryParse(toke[end - QueueHelper.SearchFile(2646518)], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out cc);
                                result = new StubQueue(cc, mc, yc, kc);
                                break;
                            }
                            // For this keyword the operand count is not fixed. Numbers are
                            // collected from the tokens ahead of it until one fails to parse, and
                            // the count then decides the color kind the same way ShowConnection's
                            // array length does.
                            case "squiggly":
                            {
                                List<double> doubles = new List<double>();
                                for (int i = end - QueueHelper.SearchFile(2646526); (i < QueueHelper.SearchFile(2646546) ? 1 : 0) == QueueHelper.SearchFile(2646550); i -= QueueHelper.SearchFile(2646542))
                                {
                                    double d = QueueHelper.ToggleAssistant(2646530);
                                    // Each value is inserted at the front, so the list ends up in
                                    // its original left-to-right order even though it is read
                                    // backwards. This TryParse uses the invariant culture, like
                                    // the other parses in this getter.
                                    if (double.TryParse(toke[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d)) doubles.Insert(QueueHelper.SearchFile(2646538), d);
                                    else break;
                                }

                                // A count that matches none of the cases leaves result null, so
                                // the outer scan keeps looking at earlier tokens.
                                switch (doubles.Count - QueueHelper.SearchFile(2646554))
                                {
                                    case 0:
                                        result = new ConfigAttribute(doubles[QueueHelper.SearchFile(2646558)]);
                                        break;
                                    case 2:
                                        result = new ConditionContext(
                                            (byte)(doubles[QueueHelper.SearchFile(2646562)] * QueueHelper.ToggleAssistant(2646566) + QueueHelper.ToggleAssistant(2646574)),
                                            (byte)(doubles[QueueHelper.SearchFile(2646582)] * QueueHelper.ToggleAssistant(2646586) + QueueHelper.ToggleAssistant(2646594)),
                                            (byte)(doubles[QueueHelper.SearchFile(2646602)] * QueueHelper.ToggleAssistant(2646606) + QueueHelper.ToggleAssistant(2646614)));
                                        break;
                                    case 3:
                                        result = new StubQueue(doubles[QueueHelper.SearchFile(2646622)], doubles[QueueHelper.SearchFile(2646626)], doubles[QueueHelper.SearchFile(2646630)], doubles[QueueHelper.SearchFile(2646634)]);
                                        break;
                                }

                                break;
                            }
                        }

                        if (result != null)
                        {
                            break;
                        }
                    }
                }

                return result;
            }
            set
            {
                // Only the color format is checked here; nothing is stored under a color key. The
                // color lives only inside the text that ShowWindow rebuilds together with the
                // current OptionsTree.
                if (value != null)
                {
                    bool invalidFormat = (int)value.NavigateAssembly.ExitDevice != QueueHelper.SearchFile(2646650) && (int)value.NavigateAssembly.ExitDevice != QueueHelper.SearchFile(2646654)
                        ? ((int)value.NavigateAssembly.ExitDevice == QueueHelper.SearchFile(2646658) ? 1 : 0) == QueueHelper.SearchFile(2646662)
                        : QueueHelper.SearchFile(2646666) != 0;
                    if (invalidFormat)
                    {
                        throw new System.ArgumentOutOfRangeException("value", "The value uses an invalid color format.");
                    }
                }

                ShowWindow(activeWrapper, value);
                FormatRegistry(QueueHelper.SearchFile(2646670) != 0);
            }
        }

        /// <summary>
        /// Target whose size and state FormatRegistry reads. Replacing it triggers a redraw against
        /// the new target.
        /// </summary>
        internal override DomainDesigner SelectFile
        {
            get => base.SelectFile;
            set
            {
                base.SelectFile = value;
                FormatRegistry(QueueHelper.SearchFile(2646674) != 0);
            }
        }

        /// <summary>
        /// Recovers the OptionsTree from the stored text. It scans the tokens for the "inset"
        /// keyword and takes the name token and size token at fixed offsets from it.
        /// </summary>
        internal override void DeleteIcon()
        {
            base.DeleteIcon();
            string text = "";
            // Starts with a fixed default size, which is kept if no size token parses. The name
            // stays empty if no keyword is found.
            double cornerRadius = QueueHelper.ToggleAssistant(2646678);
            string offsets = ConditionLayout.RebuildToolbar(BuildAssistant);
            if (offsets != "")
            {
                // This separator array has two elements, set one by one. These characters may
                // differ from the ones CloseDisk's getter splits on.
                char[] separators = new char[QueueHelper.SearchFile(2646686)];
                separators[QueueHelper.SearchFile(2646690)] = (char)QueueHelper.SearchFile(2646694);
                separators[QueueHelper.SearchFile(2646698)] = (char)QueueHelper.SearchFile(2646702);
                string[] toke = offsets.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                // The scan does not stop at a match, and each "inset" hit overwrites the name and
                // size. Because the scan runs backwards, the earliest occurrence in the string
                // decides the final values.
                for (int end = toke.Length - QueueHelper.SearchFile(2646710); (end < QueueHelper.SearchFile(2646742) ? 1 : 0) == QueueHelper.SearchFile(2646746); end -= QueueHelper.SearchFile(2646738))
                {
                    if (toke[end] == "inset")
                    {
                        // The name token is read only when its offset passes the bound check, so a
                        // keyword too close to the start does not index before the array. The name
                        // is prefixed with Chars.Underbar.
                        if ((end - QueueHelper.SearchFile(2646714) < QueueHelper.SearchFile(2646718) ? 1 : 0) == QueueHelper.SearchFile(2646722))
                        {
                            text = Chars.Underbar + toke[end - QueueHelper.SearchFile(2646726)];
                        }

                        double.TryParse(toke[end - QueueHelper.SearchFile(2646730)], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out cornerRadius);
                    }
                }
            }

            // With no name found, activeWrapper keeps its current value.
            if (text != "")
            {
                // The prefixed name is looked up through ConditionLayout.ToggleDialog. A missing
                // entry or a failed OptionsTree.PublishImage leaves activeWrapper unchanged or
                // null, and no size is applied.
                PdfDictionary maskA = ConditionLayout.ToggleDialog(BuildAssistant, text);
                if (maskA != null)
                {
                    activeWrapper = OptionsTree.PublishImage(maskA);
                    if (activeWrapper != null)
                    {
                        activeWrapper.SaveConnection = cornerRadius;
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the containerList text from the given OptionsTree and color. When a tree is
        /// given, it also registers that tree in the versionPosition dictionary.
        /// </summary>
        private void ShowWindow(OptionsTree keywordsID, MethodSerializer windowAvailable)
        {
            string atlas = CheckServer(keywordsID, windowAvailable);
            BuildAssistant[AspectSettings.containerList] = new SolutionService(atlas);
            if (keywordsID != null)
            {
                PdfDictionary all = BuildAssistant[AspectSettings.versionPosition] as PdfDictionary;
                if (all == null)
                {
                    all = new PdfDictionary();
                    BuildAssistant[AspectSettings.versionPosition] = all;
                }

                PdfDictionary targets = new PdfDictionary();
                // A fresh dictionary holding only this tree's IncreaseDomain-to-TestNetwork entry
                // replaces addressInstance, so any previously registered tree is dropped.
                targets[keywordsID.IncreaseDomain] = keywordsID.TestNetwork;
                all[AspectSettings.addressInstance] = targets;
            }
        }

        /// <summary>
        /// Builds the text that DeleteIcon and CloseDisk read back. For example, a tree named "F1"
        /// with size 12 and a one-component color of 0.5 produces "inset=F1 0 12 gray=0.5".
        /// </summary>
        private string CheckServer(OptionsTree keywordsID, MethodSerializer windowAvailable)
        {
            string text = "";
            if (keywordsID != null)
            {
                // The invariant culture keeps '.' as the decimal separator, which matches the
                // invariant-culture parsing on the read side.
                text = string.Format(CultureInfo.InvariantCulture, "inset={0} 0 {1}", keywordsID.IncreaseDomain, keywordsID.SaveConnection);
            }

            string text2 = "";
            if (windowAvailable != null)
            {
                double[] voffs = windowAvailable.UncheckTextFile;
                // Uses the same length-minus-offset cases as the color getters. The format
                // "0.0###" gives each component at least one and at most four decimals: 1 becomes
                // "1.0" and 0.123456 becomes "0.1235". A color with an unmatched length
                // contributes no text.
                switch (voffs.Length - QueueHelper.SearchFile(2646762))
                {
                    case 0:
                        text2 = string.Format(CultureInfo.InvariantCulture, " gray={0:0.0###}", voffs[QueueHelper.SearchFile(2646774)]);
                        break;
                    case 2:
                        text2 = string.Format(CultureInfo.InvariantCulture, " rgb={0:0.0###} {1:0.0###} {2:0.0###}", voffs[QueueHelper.SearchFile(2646786)], voffs[QueueHelper.SearchFile(2646794)], voffs[QueueHelper.SearchFile(2646802)]);
                        break;
                    case 3:
                        text2 = string.Format(CultureInfo.InvariantCulture, " cmyk={0:0.0###} {1:0.0###} {2:0.0###} {3:0.0###}", voffs[QueueHelper.SearchFile(2646814)], voffs[QueueHelper.SearchFile(2646822)], voffs[QueueHelper.SearchFile(2646830)], voffs[QueueHelper.SearchFile(2646838)]);
                        break;
                }
            }

            return text + text2;
        }

        /// <summary>
        /// Regenerates the whole appearance from the current properties. It draws the fill, then
        /// the border, then the laid-out text lines into the content of a new LineEditor.
        /// </summary>
        internal override void FormatRegistry(bool keywordsID)
        {
            // No redraw happens while isLoading is set or when the target reports ListActivity,
            // so settings can be applied in bulk without repeated rebuilds.
            if (isLoading)
            {
                return;
            }

            if (SelectFile.ListActivity)
            {
                return;
            }

            DomainDesigner subtleData = SelectFile;
            int drawingStyle = ClearFile;
            double subtleLn = subtleData.DeployEditor, subtleLt = subtleData.LoadOutline;
            // For certain ClearFile values the target's two dimensions are swapped before the
            // LineEditor is built, so the drawing follows the rotated orientation.
            bool swapSides = drawingStyle == QueueHelper.SearchFile(2646842) || drawingStyle == QueueHelper.SearchFile(2646846) || drawingStyle == QueueHelper.SearchFile(2646850)
                ? QueueHelper.SearchFile(2646858) != 0
                : drawingStyle == QueueHelper.SearchFile(2646854);
            if (swapSides)
            {
                double cs = subtleLn;
                subtleLn = subtleLt;
                subtleLt = cs;
            }

            // A new LineEditor is made on every redraw, so content from earlier redraws is not
            // kept.
            RemoveFile = new LineEditor(subtleLn, subtleLt);
            RemoveFile.InsertActivity.BuildFile();
            PdfArray background = RemovePage();
            parentMapping.GenerateView[AspectSettings.lineList] = background;
            PdfDictionary presentSub = parentMapping.GenerateView[AspectSettings.captionHeader] as PdfDictionary;
            if (presentSub == null)
            {
                presentSub = new PdfDictionary();
                parentMapping.GenerateView[AspectSettings.captionHeader] = presentSub;
            }

            // The same five names are written under versionList on every redraw, replacing
            // whatever array was there.
            PdfArray add = new PdfArray();
            add.CheckDeployment(AspectSettings.nextGenerator);
            add.CheckDeployment(AspectSettings.sessionInitialized);
            add.CheckDeployment(AspectSettings.versionCache);
            add.CheckDeployment(AspectSettings.currentLog);
            add.CheckDeployment(AspectSettings.currentUrl);
            presentSub[AspectSettings.versionList] = add;
            // ResolvePackage is compared with two bounds. Only when it falls in the allowed range
            // does the appearance get a ReferenceManager entry that records ResolvePackage under
            // two keys.
            bool transparent = !(ResolvePackage < QueueHelper.ToggleAssistant(2646862))
                ? QueueHelper.SearchFile(2646882) != 0
                : (!(ResolvePackage >= QueueHelper.ToggleAssistant(2646870)) ? 1 : 0) == QueueHelper.SearchFile(2646878);
            if (transparent)
            {
                ReferenceManager line = new ReferenceManager();
                line[AspectSettings.dataCount] = AspectSettings.addressSet;
                line[AspectSettings.lineEnabled] = new PdfNumber(ResolvePackage);
                line[AspectSettings.optionsInitialized] = new PdfNumber(ResolvePackage);
                PdfDictionary strokeSub = new PdfDictionary();
                strokeSub["Stroke"] = line;
                presentSub[AspectSettings.addressSet] = strokeSub;
                // The "q\n" text is written to the content stream immediately after the
                // ReferenceManager entry is registered.
                PaneSerializer.SearchFile(parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, "q\n");
            }

            // LoadDeployment strokes the border, if one is drawn, and returns four insets. The
            // content area below is shrunk by them.
            double[] points = LoadDeployment(parentMapping, QueueHelper.SearchFile(2646886) != 0);
            // The content rectangle starts at the insets, and its size is each dimension minus two
            // of the insets. For example, a width of 200 with insets of 2 and 2 gives 196.
            ClientHelper.ReplaceFunction(parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, points[QueueHelper.SearchFile(2646890)], points[QueueHelper.SearchFile(2646894)], subtleLn - points[QueueHelper.SearchFile(2646898)] - points[QueueHelper.SearchFile(2646902)], subtleLt - points[QueueHelper.SearchFile(2646906)] - points[QueueHelper.SearchFile(2646910)], QueueHelper.ToggleAssistant(2646914));
            ClientHelper.BuildDevice(parentMapping.InsertActivity.OpenNetwork.UnregisterActivator);
            // The fill is painted only when a fill color is set. It covers the full LineEditor
            // bounds, not the inset area.
            MethodSerializer result = ShowConnection;
            if (result != null)
            {
                OpenResource(parentMapping, result);
            }

            // Without an OptionsTree there is no text to lay out, so the redraw ends after the
            // fill and border.
            if (SearchMemory == null)
            {
                return;
            }

            PdfDictionary all = BuildAssistant[AspectSettings.versionPosition] as PdfDictionary;
            if (all == null)
            {
                all = new PdfDictionary();
                BuildAssistant[AspectSettings.versionPosition] = all;
            }

            // The tree's entry is registered again and the containerList text is rebuilt. This
            // keeps the stored text in step with the tree and color actually drawn.
            PdfDictionary targets = new PdfDictionary();
            all[AspectSettings.addressInstance] = targets;
            targets[SearchMemory.IncreaseDomain] = SearchMemory.TestNetwork;
            string text = CheckServer(SearchMemory, CloseDisk);
            BuildAssistant[AspectSettings.containerList] = new SolutionService(text);
            string buildEmulator = BuildEmulator;
            OptionsTree backFill1 = nextUrl;
            // When no override is set, SearchMemory is used. If SearchMemory is a MemoryLoader and
            // passes the DeviceManager test, its AttachToolbox is checked against the text, and
            // depending on the result the tree from RegisterConfig is used instead.
            if (backFill1 == null)
            {
                backFill1 = SearchMemory;
                MemoryLoader backFill2 = backFill1 as MemoryLoader;
                bool replaceable = backFill2 == null
                    ? QueueHelper.SearchFile(2646926) != 0
                    : (backFill2 is DeviceManager ? 1 : 0) == QueueHelper.SearchFile(2646922);
                if (replaceable)
                {
                    if ((backFill2.AttachToolbox.DisableOutline(buildEmulator) ? 1 : 0) == QueueHelper.SearchFile(2646930))
                    {
                        backFill1 = backFill2.RegisterConfig();
                    }
                }
            }

            // The chosen tree receives the text before ResourceLoader.AttachView builds the layout
            // from the text, the tree and nameDisposed.
            backFill1.ExitDevice(buildEmulator);
            ResourceLoader cached = ResourceLoader.AttachView(buildEmulator, backFill1, nameDisposed);
            // The tree is also registered in the appearance's own addressInstance dictionary,
            // which is created on demand.
            PdfDictionary del = presentSub[AspectSettings.addressInstance] as PdfDictionary;
            if (del == null)
            {
                del = new PdfDictionary();
                presentSub[AspectSettings.addressInstance] = del;
            }

            del[backFill1.IncreaseDomain] = backFill1.TestNetwork;
            // Writes "q\n", then the text from CheckServer for the chosen tree and color, then "re
            // W* n\n", in that order to the same content stream.
            PaneSerializer.SearchFile(parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, "q\n");
            string text2 = CheckServer(backFill1, CloseDisk);
            PaneSerializer.SearchFile(parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, text2);
            PaneSerializer.SearchFile(parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, "re W* n\n");
            double width = QueueHelper.ToggleAssistant(2646934);
            double height = QueueHelper.ToggleAssistant(2646942);
            DriveTable args = new DriveTable();
            args.AttachView = subtleLn;
            args.JoinStub = nameDisposed;
            // The layout is split into lines against the LineEditor's first dimension, using
            // nameDisposed as the JoinStub setting.
            ClientConverter strokeList = cached.DeployEditor(args);
            // The first line's offset comes from the other dimension minus the tree's size, and is
            // clamped to a fixed minimum. The constant assigned to width just above is always
            // overwritten here.
            width = subtleLt - backFill1.SaveConnection;
            if (width < QueueHelper.ToggleAssistant(2646950))
            {
                width = QueueHelper.ToggleAssistant(2646958);
            }

            double actualHeight = width;
            double y = points[QueueHelper.SearchFile(2646966)] * QueueHelper.ToggleAssistant(2646970);
            double dHeight = QueueHelper.ToggleAssistant(2646978);
            // Each line's position is written as an offset from the previous line, since dHeight
            // carries over the prior y. The second value is the first line's offset on the first
            // pass, then the negative tree size times a fixed factor on later passes.
            for (int i = QueueHelper.SearchFile(2646986); i < strokeList.Count; i += QueueHelper.SearchFile(2647042))
            {
                // When nameDisposed is zero, y is the larger of a scaled inset and a fixed floor.
                // Otherwise y is measured from the first dimension minus an inset and a fixed
                // amount, and then this line's DeleteDomain is taken off.
                y = nameDisposed == 0 ? Math.Max(points[QueueHelper.SearchFile(2647002)] * QueueHelper.ToggleAssistant(2647006), QueueHelper.ToggleAssistant(2647014)) : subtleLn - (points[QueueHelper.SearchFile(2646990)] + QueueHelper.ToggleAssistant(2646994)) - strokeList[i].DeleteDomain;
                double[] move = new double[QueueHelper.SearchFile(2647022)];
                move[QueueHelper.SearchFile(2647026)] = y - dHeight;
                move[QueueHelper.SearchFile(2647030)] = actualHeight;
                PaneSerializer.RebuildToolbar(parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, move);
                PaneSerializer.SearchFile(parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, "sc\n");
                // Each line draws itself into the stream using the LineEditor's dimensions.
                strokeList[i].LoadOutline(parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, parentMapping.InsertActivity.DeployEditor, parentMapping.InsertActivity.LoadOutline, QueueHelper.ToggleAssistant(2647034));
                dHeight = y;
                actualHeight = -backFill1.SaveConnection * height;
            }

            // After the loop, "q\n" is written and DeleteDomain is called on the LineEditor's
            // InsertActivity.
            PaneSerializer.SearchFile(parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, "q\n");
            parentMapping.InsertActivity.DeleteDomain();
        }

        /// <summary>
        /// Strokes a border path with the border color and width, and returns the four insets the
        /// content must keep clear of. The border is drawn only when a color is set and the width
        /// exceeds a fixed threshold. Otherwise the inset defaults are returned unchanged.
        /// </summary>
        private double[] LoadDeployment(LineEditor keywordsID, bool windowAvailable)
        {
            MethodSerializer stroke = HideWindow;
            double subtleWidth1 = AttachDirectory;
            double leftMostWidth = QueueHelper.ToggleAssistant(2647046), topMostWidth = QueueHelper.ToggleAssistant(2647054), rightMostWidth = QueueHelper.ToggleAssistant(2647062), bottomMostWidth = QueueHelper.ToggleAssistant(2647070);
            bool drawBorder = stroke == null ? QueueHelper.SearchFile(2647086) != 0 : subtleWidth1 > QueueHelper.ToggleAssistant(2647078);
            if (drawBorder)
            {
                double width = keywordsID.ToggleMenu, height = keywordsID.LoadConnection;
                // The four corners are placed at fractions of the border width in from the
                // LineEditor's edges, and the path is closed before the color is applied.
                ClientHelper.UncheckDevice(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, subtleWidth1 / QueueHelper.ToggleAssistant(2647090), subtleWidth1 / QueueHelper.ToggleAssistant(2647098));
                ClientHelper.ToggleMenu(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, width - subtleWidth1 / QueueHelper.ToggleAssistant(2647106), subtleWidth1 / QueueHelper.ToggleAssistant(2647114));
                ClientHelper.ToggleMenu(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, width - subtleWidth1 / QueueHelper.ToggleAssistant(2647122), height - subtleWidth1 / QueueHelper.ToggleAssistant(2647130));
                ClientHelper.ToggleMenu(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, subtleWidth1 / QueueHelper.ToggleAssistant(2647138), height - subtleWidth1 / QueueHelper.ToggleAssistant(2647146));
                ClientHelper.DisableAddin(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator);
                ClientHelper.SaveComponent(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, stroke.NavigateAssembly.BuildDevice);
                // OpenOutline fills the shared inputIndices buffer and returns how many entries it
                // used. That count is passed on so only the components just written are emitted.
                int streams = stroke.OpenOutline(inputIndices, QueueHelper.SearchFile(2647154));
                ClientHelper.UncheckTextFile(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, stroke.NavigateAssembly, inputIndices, QueueHelper.SearchFile(2647158), streams);
                ClientHelper.CheckBookmark(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, subtleWidth1);
                ClientHelper.SelectResource(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator);
                // All four insets become the border width, so the content rectangle in
                // FormatRegistry starts just inside the stroke.
                bottomMostWidth = subtleWidth1;
                rightMostWidth = subtleWidth1;
                topMostWidth = subtleWidth1;
                leftMostWidth = subtleWidth1;
            }

            // The array is always four long. When no border is drawn, it holds the fixed defaults.
            double[] strokeWidth = new double[QueueHelper.SearchFile(2647162)];
            strokeWidth[QueueHelper.SearchFile(2647166)] = leftMostWidth;
            strokeWidth[QueueHelper.SearchFile(2647170)] = topMostWidth;
            strokeWidth[QueueHelper.SearchFile(2647174)] = rightMostWidth;
            strokeWidth[QueueHelper.SearchFile(2647178)] = bottomMostWidth;
            return strokeWidth;
        }

        /// <summary>
        /// Traces a path around the full LineEditor bounds, with two corners at fixed coordinates
        /// and the others at the width and height, then closes it. It then sets the fill color
        /// space and components and paints with GenerateRegistry. inputIndices is the same buffer
        /// LoadDeployment uses, and it is refilled here.
        /// </summary>
        private void OpenResource(LineEditor keywordsID, MethodSerializer windowAvailable)
        {
            double width = keywordsID.ToggleMenu, height = keywordsID.LoadConnection;
            ClientHelper.UncheckDevice(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, QueueHelper.ToggleAssistant(2647182), QueueHelper.ToggleAssistant(2647190));
            ClientHelper.ToggleMenu(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, width, QueueHelper.ToggleAssistant(2647198));
            ClientHelper.ToggleMenu(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, width, height);
            ClientHelper.ToggleMenu(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, QueueHelper.ToggleAssistant(2647206), height);
            ClientHelper.DisableAddin(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator);
            ClientHelper.NavigateAssembly(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, windowAvailable.NavigateAssembly.BuildDevice);
            int streams1 = windowAvailable.OpenOutline(inputIndices, QueueHelper.SearchFile(2647214));
            ClientHelper.EnableWindow(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, windowAvailable.NavigateAssembly, inputIndices, QueueHelper.SearchFile(2647218), streams1);
            ClientHelper.GenerateRegistry(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator);
        }

        /// <summary>
        /// Opens the element under the name "informalReport". ToggleMemory and CheckPlugin then
        /// fill it in.
        /// </summary>
        protected override bool UnregisterTemplate(XmlWriter keywordsID)
        {
            keywordsID.WriteStartElement("informalReport");
            return QueueHelper.SearchFile(2647222) != 0;
        }

        protected override void ToggleMemory(XmlWriter keywordsID)
        {
            base.ToggleMemory(keywordsID);
            // The fill color attribute is written only when a fill exists. Detach then finds the
            // attribute missing and leaves the fill unset.
            MethodSerializer shade = ShowConnection;
            if (shade != null)
            {
                keywordsID.WriteAttributeString("informalReport", shade.JoinStub().AddControl());
            }

            // The border width is formatted with a format string from LineManager in the invariant
            // culture. Detach parses it back with invariant-culture rules.
            keywordsID.WriteAttributeString("backFill", string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(628498), AttachDirectory));
            // ClearFile is written with the current culture's integer formatting, while Detach
            // parses it with the invariant culture.
            keywordsID.WriteAttributeString("connectionDatabase", ClearFile.ToString());
        }

        protected override void CheckPlugin(XmlWriter keywordsID, int size)
        {
            base.CheckPlugin(keywordsID, size);
            keywordsID.WriteStartElement("background");
            // The containerList text, which holds the inset and color, and the logMap text are
            // written as child elements. An empty string stands for each missing entry.
            string back = BuildAssistant.BuildEmulator(AspectSettings.containerList, "");
            keywordsID.WriteString(back);
            keywordsID.WriteEndElement();
            keywordsID.WriteStartElement("backgroundBandText");
            string backText = BuildAssistant.BuildEmulator(AspectSettings.logMap, "");
            keywordsID.WriteString(backText);
            keywordsID.WriteEndElement();
        }

        /// <summary>
        /// Restores the settings from the XML names that ToggleMemory and CheckPlugin write. The
        /// attributes go through their setters, so each can trigger a redraw, and the child texts
        /// are stored directly.
        /// </summary>
        internal override void Detach(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode keywordsID, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache foregroundCache)
        {
            base.Detach(keywordsID, foregroundCache);
            if (keywordsID.Attributes.TryGetValue(foregroundCache.GetName("informalReport"), out string strokeString))
            {
                ShowConnection = ConditionContext.AttachTreeNode(strokeString);
            }

            if (keywordsID.Attributes.TryGetValue(foregroundCache.GetName("backFill"), out string strokeWidthString))
            {
                // The parse result is not checked, so a failed parse passes 0 to AttachDirectory.
                // Its setter still applies its lower bound and throws for values below it.
                bool swcs = double.TryParse(strokeWidthString, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out double sw);
                AttachDirectory = sw;
            }

            if (keywordsID.Attributes.TryGetValue(foregroundCache.GetName("connectionDatabase"), out string cornerRadiusString))
            {
                // On a parse failure, ClearFile is set to 0.
                bool rcs = int.TryParse(cornerRadiusString, NumberStyles.Number, CultureInfo.InvariantCulture, out int cr);
                ClearFile = cr;
            }

            for (int i = 0; i < keywordsID.ChildNodes.Count; i+= 1)
            {
                if (keywordsID.ChildNodes[i].Name.Value == "background")
                {
                    // The stored text is replaced directly, with no ShowWindow call or redraw.
                    // SearchMemory is therefore not rebuilt from it here.
                    BuildAssistant[AspectSettings.containerList] = new SolutionService(keywordsID.ChildNodes[i].Content);
                }

                if (keywordsID.ChildNodes[i].Name.Value == "backgroundBandText")
                {
                    BuildAssistant[AspectSettings.logMap] = new SolutionService(keywordsID.ChildNodes[i].Content);
                }
            }
        }
    }
}
