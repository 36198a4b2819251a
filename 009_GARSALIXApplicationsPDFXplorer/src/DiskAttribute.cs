/*
 * Keeps an object backed by the dictionary in BuildAssistant and regenerates its derived content
 * through FormatRegistry whenever ShowConnection, AllocateComponent (non-null) or SelectFile is
 * assigned, unless isLoading is set. ShowConnection turns the number array under reasonCollection
 * into one of three MethodSerializer types, chosen by the array's length. AllocateComponent ties a
 * QueueScope, held in nextCancel, to the idCollection entry and gives it a back reference.
 * FormatRegistry reads SelectFile, ClearFile, ResolvePackage, ShowConnection and nextCancel,
 * writes strings and number arrays through PaneSerializer into a buffer, and stores the resulting
 * ViewEditor under previousNames and in parentMapping. ToggleMemory and Detach write and read the
 * same five XML attribute names, so values written by one are restored by the other.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing.Text;
using System.Globalization;
using System.Text;
using GARSALIX.Components.PDF4NET.Core.Xml;
using ActiproSoftware.SyntaxEditor;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Wraps a dictionary inherited from DatabaseDesigner; nextCancel mirrors the idCollection
    /// entry, and ToggleDialog links the QueueScope back to this object.
    /// </summary>
    public class DiskAttribute : DatabaseDesigner
    {
        #region Fields
        /// <summary>
        /// The next cancel.
        /// </summary>
        protected QueueScope nextCancel;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DiskAttribute"/> class.
        /// </summary>
        public DiskAttribute()
        {
            // The parameterless constructor fills a new dictionary with default entries and ends
            // with FormatRegistry, so a fresh instance already carries generated content in
            // previousNames and parentMapping.
            this.BuildAssistant[AspectSettings.logDisposed] = AspectSettings.handlerAvailable;

            // fill in variables with default values
            double[] firstValues = new double[QueueHelper.SearchFile(2653802)];
            // Both default arrays are sized and filled from QueueHelper lookups and are stored as
            // PdfArray objects rather than raw double arrays.
            firstValues[QueueHelper.SearchFile(2653806)] = QueueHelper.ToggleAssistant(2653810);
            firstValues[QueueHelper.SearchFile(2653818)] = QueueHelper.ToggleAssistant(2653822);
            this.BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(firstValues);
            double[] secondValues = new double[QueueHelper.SearchFile(2653830)];
            secondValues[QueueHelper.SearchFile(2653834)] = QueueHelper.ToggleAssistant(2653838);
            this.BuildAssistant[AspectSettings.namesCache] = new PdfArray(secondValues);
            this.category = (VectorToken)QueueHelper.SearchFile(2653846);
            // FormatRegistry runs last so that it sees every default entry set above.
            FormatRegistry(QueueHelper.SearchFile(2653850) != 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiskAttribute"/> class.
        /// </summary>
        /// <param name="keywordsID">The object dictionary.</param>
        internal DiskAttribute(PdfDictionary keywordsID)
            : base(keywordsID)
        {
            // Loading from an existing dictionary keeps its stored content; unlike the other
            // constructor, this one makes no FormatRegistry call.
            this.category = (VectorToken)QueueHelper.SearchFile(2653854);
            // The idCollection entry is optional; when it is missing or is not a PdfDictionary,
            // nextCancel stays null and FormatRegistry uses its default reset and maxInstance
            // values.
            PdfDictionary parentXObject = keywordsID[AspectSettings.idCollection] as PdfDictionary;
            if (parentXObject != null)
            {
                this.nextCancel = new QueueScope(parentXObject);
                // The back link matches what the AllocateComponent setter does for an assigned
                // QueueScope.
                this.nextCancel.ToggleDialog = this;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the show connection.
        /// </summary>
        /// <value>The show connection.</value>
        public MethodSerializer ShowConnection
        {
            get
            {
                // The getter builds a new MethodSerializer on every call, so FormatRegistry, which
                // reads it twice, gets two separate objects; a missing or non-array entry yields
                // null.
                MethodSerializer returnValue = null;
                PdfArray coords = this.BuildAssistant[AspectSettings.reasonCollection] as PdfArray;
                if (coords != null)
                {
                    double[] realList = coords.IncreaseDomain();
                    // The case depends on the array length minus a fixed offset k: k elements give
                    // ConfigAttribute from one value, k+2 give ConditionContext from three, k+3
                    // give StubQueue from four, and any other length returns null.
                    switch (realList.Length - QueueHelper.SearchFile(2653358))
                    {
                        case 0:
                            returnValue = new ConfigAttribute(realList[QueueHelper.SearchFile(2653362)]);
                            break;
                        case 2:
                            // Each of the three values is scaled and shifted by QueueHelper
                            // factors and then cast to byte, which drops the fractional part.
                            returnValue = new ConditionContext(
                                (byte)(QueueHelper.ToggleAssistant(2653366) * realList[QueueHelper.SearchFile(2653374)] + QueueHelper.ToggleAssistant(2653378)),
                                (byte)(QueueHelper.ToggleAssistant(2653386) * realList[QueueHelper.SearchFile(2653394)] + QueueHelper.ToggleAssistant(2653398)),
                                (byte)(QueueHelper.ToggleAssistant(2653406) * realList[QueueHelper.SearchFile(2653414)] + QueueHelper.ToggleAssistant(2653418)));
                            break;
                        case 3:
                            returnValue = new StubQueue(realList[QueueHelper.SearchFile(2653426)], realList[QueueHelper.SearchFile(2653430)], realList[QueueHelper.SearchFile(2653434)], realList[QueueHelper.SearchFile(2653438)]);
                            break;
                    }
                }
                return returnValue;
            }
            set
            {
                // Non-null reads of ShowConnection are new objects, so this reference comparison
                // matches only when both sides are null; the result is compared with a QueueHelper
                // value to decide whether to store and rebuild.
                if ((object.ReferenceEquals(this.ShowConnection, value) ? 1 : 0) == QueueHelper.SearchFile(2653442))
                {
                    if (value != null)
                    {
                        // Values equal to either of two numbers get a fixed invalidSpace, and
                        // other values are checked against a third number; a nonzero invalidSpace
                        // throws before anything is stored, so a rejected value leaves the
                        // dictionary unchanged.
                        int exitDevice = (int)value.NavigateAssembly.ExitDevice;
                        int invalidSpace;
                        if (exitDevice != QueueHelper.SearchFile(2653446) && exitDevice != QueueHelper.SearchFile(2653450))
                        {
                            invalidSpace = ((exitDevice == QueueHelper.SearchFile(2653454) ? 1 : 0) == QueueHelper.SearchFile(2653458)) ? 1 : 0;
                        }
                        else
                        {
                            invalidSpace = QueueHelper.SearchFile(2653462);
                        }
                        if (invalidSpace != 0)
                        {
                            throw new ArgumentOutOfRangeException(LineManager.ExtractControl(628328), LineManager.ExtractControl(628355));
                        }
                        // Only the raw numbers from UncheckTextFile are stored, and the getter
                        // rebuilds the type from the array length, so the assigned object's own
                        // type is not kept.
                        double[] units = value.UncheckTextFile;
                        this.BuildAssistant[AspectSettings.reasonCollection] = new PdfArray(units);
                    }
                    else
                    {
                        // A cleared value is recorded as a null entry, for which the getter
                        // returns null.
                        this.BuildAssistant[AspectSettings.reasonCollection] = null;
                    }
                    // The rebuild runs after both branches, so the generated content reflects
                    // either the new value or its absence.
                    FormatRegistry(QueueHelper.SearchFile(2653466) != 0);
                }
            }
        }

        /// <summary>
        /// Gets or sets the allocate component.
        /// </summary>
        /// <value>The allocate component.</value>
        public QueueScope AllocateComponent
        {
            get
            {
                return this.nextCancel;
            }
            set
            {
                // The field is updated before the dictionary, so the FormatRegistry call at the
                // end reads the new QueueScope.
                this.nextCancel = value;
                if (this.nextCancel != null)
                {
                    this.BuildAssistant[AspectSettings.idCollection] = this.nextCancel.RebuildToolbar;
                    this.nextCancel.ToggleDialog = this;
                    FormatRegistry(QueueHelper.SearchFile(2653470) != 0);
                }
                else
                {
                    // Clearing goes through ExitIcon with a key string, and this branch makes no
                    // FormatRegistry call, so the generated content stays as it was until another
                    // rebuild.
                    this.BuildAssistant.ExitIcon(LineManager.ExtractControl(347041));
                }
            }
        }

        /// <summary>
        /// Gets or sets the select file.
        /// </summary>
        /// <value>The select file.</value>
        internal override DomainDesigner SelectFile
        {
            get
            {
                return base.SelectFile;
            }
            set
            {
                // The base value is set first, so the rebuild reads the new DeployEditor and
                // LoadOutline values.
                base.SelectFile = value;
                FormatRegistry(QueueHelper.SearchFile(2653474) != 0);
            }
        }

        #endregion

        #region DatabaseDesigner Overrides
        /// <summary>
        /// Modifies template.
        /// </summary>
        /// <param name="keywordsID">The keywords flag.</param>
        internal override void FormatRegistry(bool keywordsID)
        {
            // isLoading suppresses every rebuild, so property setters can run during loading
            // without regenerating content.
            if (this.isLoading)
            {
                return;
            }

            // The ViewEditor collects every generated entry and is attached to the dictionary only
            // at the end, after its buffer is complete.
            ViewEditor parentXObject = new ViewEditor();
            parentXObject[AspectSettings.dataCount] = AspectSettings.lineInstance;
            parentXObject[AspectSettings.logDisposed] = AspectSettings.rootNames;
            parentXObject[AspectSettings.addressAvailable] = new PdfNumber(QueueHelper.ToggleAssistant(2653478));
            // The nested dictionary built from here ends up under captionHeader; it holds the
            // array with nextGenerator and gains a ReferenceManager entry only in the branch
            // below.
            PdfArray reason = new PdfArray();
            reason.CheckDeployment(AspectSettings.nextGenerator);

            PdfDictionary addressActivated = new PdfDictionary();
            addressActivated[AspectSettings.versionList] = reason;
            // positionTitle is the first string written to the buffer; the branch below replaces
            // it when it adds the ReferenceManager entry.
            String positionTitle = LineManager.ExtractControl(630744);
            // Two QueueHelper thresholds decide: below the first, the result comes from
            // ResolvePackage's comparison with the second; at or above it, a fixed value decides.
            if (this.ResolvePackage < QueueHelper.ToggleAssistant(2653486)
                ? (this.ResolvePackage >= QueueHelper.ToggleAssistant(2653494) ? 0 : 1) == QueueHelper.SearchFile(2653502)
                : QueueHelper.SearchFile(2653506) != 0)
            {
                ReferenceManager annotOffset = new ReferenceManager();
                annotOffset[AspectSettings.dataCount] = AspectSettings.addressSet;
                annotOffset[AspectSettings.lineEnabled] = new PdfNumber(this.ResolvePackage);
                annotOffset[AspectSettings.optionsInitialized] = new PdfNumber(this.ResolvePackage);

                PdfDictionary lineActivated = new PdfDictionary();
                lineActivated[LineManager.ExtractControl(626006)] = annotOffset;
                addressActivated[AspectSettings.addressSet] = lineActivated;
                positionTitle = LineManager.ExtractControl(626023);
            }
            parentXObject[AspectSettings.captionHeader] = addressActivated;

            // modify and decompress start as SelectFile's DeployEditor and LoadOutline; SelectFile
            // must not be null here, or this read throws NullReferenceException.
            DomainDesigner designer = this.SelectFile;
            double modify = designer.DeployEditor;
            double decompress = designer.LoadOutline;
            int doneFile = this.ClearFile;
            // Certain ClearFile values swap the two numbers: with DeployEditor 600 and LoadOutline
            // 800, a matching ClearFile gives modify 800 and decompress 600, and the swapped pair
            // also feeds the rectangle written further down.
            if ((doneFile == QueueHelper.SearchFile(2653510) || doneFile == QueueHelper.SearchFile(2653514) || doneFile == QueueHelper.SearchFile(2653518))
                ? QueueHelper.SearchFile(2653526) != 0
                : doneFile == QueueHelper.SearchFile(2653522))
            {
                modify = designer.LoadOutline;
                decompress = designer.DeployEditor;
            }
            double[] bounds = new double[QueueHelper.SearchFile(2653530)];
            bounds[QueueHelper.SearchFile(2653534)] = modify;
            bounds[QueueHelper.SearchFile(2653538)] = decompress;
            parentXObject[AspectSettings.sessionHandle] = new PdfArray(bounds);

            // ClientHelper.RebuildToolbar receives the ordered pair together with ClearFile, and
            // its result is stored under a separate key from bounds.
            double[] space = ClientHelper.RebuildToolbar(bounds, doneFile);

            parentXObject[AspectSettings.lineList] = new PdfArray(space);

            // Every PaneSerializer write from here goes into this fresh buffer in call order, so
            // reordering the calls changes the generated content.
            parentXObject.UnregisterActivator = new BitmapEventArgs();
            PaneSerializer.SearchFile(parentXObject.UnregisterActivator, positionTitle);
            // sizes holds four candidate strings. lineHandle picks one for the final write, so
            // after the branches below it must be a valid index into sizes, or an
            // IndexOutOfRangeException follows.
            String[] pageTitle = new String[QueueHelper.SearchFile(2653542)];
            pageTitle[QueueHelper.SearchFile(2653546)] = LineManager.ExtractControl(628014);
            pageTitle[QueueHelper.SearchFile(2653550)] = LineManager.ExtractControl(31272);
            pageTitle[QueueHelper.SearchFile(2653554)] = LineManager.ExtractControl(351513);
            pageTitle[QueueHelper.SearchFile(2653558)] = LineManager.ExtractControl(13899);
            String[] sizes = pageTitle;
            int lineHandle = QueueHelper.SearchFile(2653562);
            // reset, maxInstance and join keep these defaults when nextCancel is null; otherwise
            // they come from its DeleteDomain, ToggleAssistant and BuildFile.
            double reset = QueueHelper.ToggleAssistant(2653566);

            VectorManager maxInstance = (VectorManager)QueueHelper.SearchFile(2653574);
            double[] join = null;
            if (this.nextCancel != null)
            {
                reset = this.nextCancel.DeleteDomain;
                maxInstance = this.nextCancel.ToggleAssistant;
                join = this.nextCancel.BuildFile;
            }

            MethodSerializer markInitialized = this.BatchBuildPciture();
            // When BatchBuildPciture returns an object, this branch runs only if reset exceeds a
            // threshold; it writes the OpenOutline result, computed with the shared inputIndices
            // buffer, and replaces lineHandle.
            if (markInitialized == null ? QueueHelper.SearchFile(2653586) != 0 : reset > QueueHelper.ToggleAssistant(2653578))
            {
                int stopDefault = markInitialized.OpenOutline(inputIndices, QueueHelper.SearchFile(2653590));
                PaneSerializer.ExtractControl(parentXObject.UnregisterActivator, inputIndices, QueueHelper.SearchFile(2653594), stopDefault, QueueHelper.SearchFile(2653598) != 0);
                lineHandle = QueueHelper.SearchFile(2653602);
            }

            if (this.ShowConnection != null)
            {
                // ShowConnection is read again here, which builds another new object; its
                // OpenOutline result is written the same way, and lineHandle is increased rather
                // than replaced, so the final index reflects both branches.
                int noID = this.ShowConnection.OpenOutline(inputIndices, QueueHelper.SearchFile(2653606));
                PaneSerializer.ExtractControl(parentXObject.UnregisterActivator, inputIndices, QueueHelper.SearchFile(2653610), noID, QueueHelper.SearchFile(2653614) != 0);
                lineHandle += QueueHelper.SearchFile(2653618);
            }

            // widths carries reset and is written only when reset exceeds a threshold.
            if (reset > QueueHelper.ToggleAssistant(2653622))
            {
                double[] widths = new double[QueueHelper.SearchFile(2653630)];
                widths[QueueHelper.SearchFile(2653634)] = reset;
                PaneSerializer.RebuildToolbar(parentXObject.UnregisterActivator, widths);
                PaneSerializer.SearchFile(parentXObject.UnregisterActivator, LineManager.ExtractControl(347601));
            }

            // When maxInstance matches a fixed value, the join array is written between strings.
            // Without a BuildFile array, its defaults are reset times two factors, so doubling
            // reset doubles both.
            if ((int)maxInstance == QueueHelper.SearchFile(2653638))
            {
                if (join == null)
                {
                    double[] dashes = new double[QueueHelper.SearchFile(2653642)];
                    dashes[QueueHelper.SearchFile(2653646)] = reset * QueueHelper.ToggleAssistant(2653650);
                    dashes[QueueHelper.SearchFile(2653658)] = reset * QueueHelper.ToggleAssistant(2653662);
                    join = dashes;
                }
                PaneSerializer.SearchFile(parentXObject.UnregisterActivator, LineManager.ExtractControl(628436));
                PaneSerializer.SearchFile(parentXObject.UnregisterActivator, LineManager.ExtractControl(347636));
                PaneSerializer.RebuildToolbar(parentXObject.UnregisterActivator, join);
                PaneSerializer.SearchFile(parentXObject.UnregisterActivator, LineManager.ExtractControl(628445));
            }

            // The last two entries shrink the bounds by reset: modify 600, decompress 800 and
            // reset 2 give 598 and 798, while the first two entries are reset divided by a fixed
            // number.
            double[] rectangle = new double[QueueHelper.SearchFile(2653670)];
            rectangle[QueueHelper.SearchFile(2653674)] = reset / QueueHelper.ToggleAssistant(2653678);
            rectangle[QueueHelper.SearchFile(2653686)] = reset / QueueHelper.ToggleAssistant(2653690);
            rectangle[QueueHelper.SearchFile(2653698)] = modify - reset;
            rectangle[QueueHelper.SearchFile(2653702)] = decompress - reset;
            PaneSerializer.RebuildToolbar(parentXObject.UnregisterActivator, rectangle);
            PaneSerializer.SearchFile(parentXObject.UnregisterActivator, LineManager.ExtractControl(637525));
            // The string that lineHandle selects from sizes, joined to a fixed string, is the last
            // write to the buffer.
            PaneSerializer.SearchFile(parentXObject.UnregisterActivator, string.Concat(sizes[lineHandle], LineManager.ExtractControl(28747)));

            // The buffer is replaced by TemplateResolver.ToggleBitmap's result before storing, so
            // later readers see the transformed content.
            parentXObject.UnregisterActivator = TemplateResolver.ToggleBitmap(parentXObject.UnregisterActivator);

            parentXObject[AspectSettings.outputInitialized] = AspectSettings.fontMap;

            // The ViewEditor is wrapped in a new dictionary under containerDisposed and stored
            // under previousNames, and parentMapping is then rebuilt from the same ViewEditor.
            PdfDictionary baseXObject = new PdfDictionary();
            baseXObject[AspectSettings.containerDisposed] = parentXObject;
            this.BuildAssistant[AspectSettings.previousNames] = baseXObject;

            this.parentMapping = new LineEditor(parentXObject);
        }

        /// <summary>
        /// Writes the registered.
        /// </summary>
        /// <param name="keywordsID">The writer.</param>
        protected override bool UnregisterTemplate(System.Xml.XmlWriter keywordsID)
        {
            // start the element
            keywordsID.WriteStartElement(LineManager.ExtractControl(350631));

            // This method only opens the element, and the flag it returns comes from QueueHelper.
            return QueueHelper.SearchFile(2653706) != 0;
        }

        /// <summary>
        /// Writes the element.
        /// </summary>
        /// <param name="keywordsID">The writer.</param>
        protected override void ToggleMemory(System.Xml.XmlWriter keywordsID)
        {
            // Base attributes are written first. Detach reads the same names as below, so renaming
            // an attribute here needs the same change there.
            base.ToggleMemory(keywordsID);

            MethodSerializer show = this.ShowConnection;

            if (show != null)
            {
                // ShowConnection is written as the text from JoinStub().AddControl(), and Detach
                // turns it back through ConditionContext.AttachTreeNode.
                keywordsID.WriteAttributeString(LineManager.ExtractControl(628458), show.JoinStub().AddControl());
            }

            if (this.nextCancel != null)
            {
                MethodSerializer update = this.nextCancel.DeployEditor;

                if (update != null)
                {
                    keywordsID.WriteAttributeString(LineManager.ExtractControl(628487), update.JoinStub().AddControl());
                }

                Object[] formatArgs = new Object[QueueHelper.SearchFile(2653710)];
                formatArgs[QueueHelper.SearchFile(2653714)] = this.nextCancel.DeleteDomain;
                // The invariant culture keeps the decimal separator a period whatever the current
                // culture, matching how Detach parses it.
                keywordsID.WriteAttributeString(LineManager.ExtractControl(413164), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(628498), formatArgs));

                double[] calculate = this.nextCancel.BuildFile;
                if (calculate != null)
                {
                    StringBuilder determinism = new StringBuilder();
                    // Each selected BuildFile element is appended with the same format string;
                    // Detach splits the joined text on one separator character and parses each
                    // piece.
                    for (int valid = QueueHelper.SearchFile(2653718); valid < calculate.Length; valid += QueueHelper.SearchFile(2653730))
                    {
                        Object[] valueArgs = new Object[QueueHelper.SearchFile(2653722)];
                        valueArgs[QueueHelper.SearchFile(2653726)] = calculate[valid];
                        determinism.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(628519), valueArgs);
                    }
                    keywordsID.WriteAttributeString(LineManager.ExtractControl(628548), determinism.ToString());
                }

                // The flag starts from a fixed value; if a generatorSet dictionary exists, it
                // becomes whether that dictionary's filterHandle value, read with a fallback,
                // exceeds a threshold.
                Boolean directionDeveloped = QueueHelper.SearchFile(2653734) != 0;
                PdfDictionary directionSet = this.BuildAssistant[AspectSettings.generatorSet] as PdfDictionary;
                if (directionSet != null)
                {
                    directionDeveloped = directionSet.ToggleMemory(AspectSettings.filterHandle, QueueHelper.SearchFile(2653738)) > QueueHelper.SearchFile(2653742);
                }
                if ((directionDeveloped ? 1 : 0) == QueueHelper.SearchFile(2653746))
                {
                    // The enum name is lowercased before writing, and Detach matches it against
                    // five fixed strings.
                    keywordsID.WriteAttributeString(LineManager.ExtractControl(506887), this.nextCancel.ToggleAssistant.ToString().ToLower());
                }
            }
        }

        /// <summary>
        /// Reads the element.
        /// </summary>
        /// <param name="keywordsID">The node.</param>
        /// <param name="windowAvailable">The name cache.</param>
        internal override void Detach(XmlNode keywordsID, XmlNameCache windowAvailable)
        {
            // Each attribute below is optional, and a missing one leaves its property untouched.
            base.Detach(keywordsID, windowAvailable);
            string show;
            if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(628458)), out show))
            {
                // Assigning through the property runs its validation and rebuild, so an
                // unsupported value can throw here.
                this.ShowConnection = ConditionContext.AttachTreeNode(show);
            }

            // A new QueueScope is attached even when none of the following attributes exist, and
            // the setter runs before the fields below are filled in.
            this.AllocateComponent = new QueueScope();
            string update;
            if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(628487)), out update))
            {
                this.AllocateComponent.DeployEditor = ConditionContext.AttachTreeNode(update);
            }
            string delay;
            if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(413164)), out delay))
            {
                double delayValue;
                // If parsing fails, double.TryParse yields 0, so a malformed value becomes a
                // DeleteDomain of 0 rather than an error.
                double.TryParse(delay, (NumberStyles)QueueHelper.SearchFile(2653750), CultureInfo.InvariantCulture, out delayValue);
                this.AllocateComponent.DeleteDomain = delayValue;
            }
            string emphasis;
            if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(628548)), out emphasis))
            {
                char[] separators = new char[QueueHelper.SearchFile(2653754)];
                separators[QueueHelper.SearchFile(2653758)] = (char)QueueHelper.SearchFile(2653762);
                // Every piece from the split gets a slot in levels, with the split option taken
                // from QueueHelper.
                string[] renderingContext = emphasis.Split(separators, (StringSplitOptions)QueueHelper.SearchFile(2653766));
                double[] levels = new double[renderingContext.Length];
                for (int entity = QueueHelper.SearchFile(2653770); entity < renderingContext.Length; entity += QueueHelper.SearchFile(2653778))
                {
                    // A piece that cannot be parsed leaves 0 in its slot, so the array keeps one
                    // entry per piece.
                    double.TryParse(renderingContext[entity], (NumberStyles)QueueHelper.SearchFile(2653774), CultureInfo.InvariantCulture, out levels[entity]);
                }
                this.AllocateComponent.BuildFile = levels;
            }
            string fill;
            // When the attribute is absent, fill is null.
            keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(506887)), out fill);
            // Five fixed strings map to five VectorManager values; any other text leaves
            // ToggleAssistant as the new QueueScope set it.
            if (fill == LineManager.ExtractControl(628561))
            {
                this.AllocateComponent.ToggleAssistant = (VectorManager)QueueHelper.SearchFile(2653782);
            }
            else if (fill == LineManager.ExtractControl(628572))
            {
                this.AllocateComponent.ToggleAssistant = (VectorManager)QueueHelper.SearchFile(2653786);
            }
            else if (fill == LineManager.ExtractControl(628585))
            {
                this.AllocateComponent.ToggleAssistant = (VectorManager)QueueHelper.SearchFile(2653790);
            }
            else if (fill == LineManager.ExtractControl(628600))
            {
                this.AllocateComponent.ToggleAssistant = (VectorManager)QueueHelper.SearchFile(2653794);
            }
            else if (fill == LineManager.ExtractControl(628611))
            {
                this.AllocateComponent.ToggleAssistant = (VectorManager)QueueHelper.SearchFile(2653798);
            }
        }
        #endregion
    }
}
