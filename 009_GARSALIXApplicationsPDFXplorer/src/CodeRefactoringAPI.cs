namespace GARSALIX.Applications.PDFXplorer
{
    using System;

    /// <summary>
    /// The 'ActionType' handles the 'Action' objects.
    /// </summary>
    public class ActionType : BitmapInvoker
    {
        #region Fields
        /// <summary>
        /// The lookup table of packed color values.
        /// </summary>
        private static uint[] colorTable;
        #endregion

        #region Construction
        /// <summary>
        /// Initializes static members of the <see cref="ActionType"/> class.
        /// </summary>
        static ActionType()
        {
            // The packed colour table is built once for the whole type and shared by every
            // instance, so it must not be written to after this point.
            uint[] table = new uint[QueueHelper.SearchFile(1333382)];
            QueueHelper.BuildFile(table, 1333386);
            colorTable = table;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionType"/> class.
        /// </summary>
        /// <param name="keywordsID">The 'ActionType' object.</param>
        internal ActionType(PdfArray keywordsID)
            : base(keywordsID)
        {
            // This constructor wraps an existing entry and sets only the semantic tag; unlike the
            // public constructor, it adds no default entries.
            this.urlLength = (StoreStream)QueueHelper.SearchFile(1333337);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionType"/> class.
        /// </summary>
        public ActionType()
            : base(new PdfArray())
        {
            // The two entries are added before the NavigateAssembly setter runs, because that
            // setter looks up the sub-list it writes into.
            this.SaveComponent.CheckDeployment(AspectSettings.syncObjectInstance);
            this.SaveComponent.CheckDeployment(new PdfDictionary());
            // The default component array is filled from the lookup helper and goes through the
            // NavigateAssembly setter, so it faces the same length check as any caller's value.
            double[] defaults = new double[QueueHelper.SearchFile(1333341)];
            QueueHelper.BuildFile(defaults, 1333345);
            this.NavigateAssembly = defaults;
            // The default steepness is assigned through the property, which stores it in the same
            // sub-list the getter reads.
            this.AllocateNode = QueueHelper.ToggleAssistant(1333370);
            this.urlLength = (StoreStream)QueueHelper.SearchFile(1333378);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the 'ActionType' entity.
        /// </summary>
        /// <value>
        /// The 'ActionType' entity.
        /// </value>
        internal PdfArray SaveComponent
        {
            // This is null when the wrapped entry is not a PdfArray, and every property below
            // then fails on its first lookup.
            get { return this.DisconnectBitmap as PdfArray; }
        }

        /// <summary>
        /// Gets or sets the left part of the 'Act' operation.
        /// </summary>
        /// <value>
        /// An arbitrary left part of the 'Act' operation.
        /// </value>
        /// <exception cref="ArgumentOutOfRangeException">The left part is not valid.</exception>
        public double[] NavigateAssembly
        {
            get
            {
                double[] result = null;
                // If the sub-list holds no entry under this key, the getter returns null rather
                // than throwing.
                PdfDictionary connectionList = this.SaveComponent[QueueHelper.SearchFile(1333137)] as PdfDictionary;
                PdfArray pi = connectionList[AspectSettings.manager] as PdfArray;
                if (pi != null)
                {
                    result = pi.IncreaseDomain();
                }

                return result;
            }

            set
            {
                // A null value and an array of the wrong length are both rejected here, so a
                // stored entry always has the expected length.
                if (value == null ? QueueHelper.SearchFile(1333149) != 0 : (value.Length == QueueHelper.SearchFile(1333141) ? 1 : 0) == QueueHelper.SearchFile(1333145))
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(370919), LineManager.ExtractControl(370940));
                }

                PdfDictionary connectionList = this.SaveComponent[QueueHelper.SearchFile(1333153)] as PdfDictionary;
                // The array is wrapped in a new entry; whether that entry copies the array depends
                // on PdfArray.
                connectionList[AspectSettings.manager] = new PdfArray(value);
            }
        }

        /// <summary>
        /// Gets or sets the right part of the 'Act' operation.
        /// </summary>
        /// <value>
        /// An arbitrary right part of the 'Act' operation.
        /// </value>
        public double[] UncheckTextFile
        {
            get
            {
                double[] result = null;
                PdfDictionary connectionList = this.SaveComponent[QueueHelper.SearchFile(1333157)] as PdfDictionary;
                PdfArray pi = connectionList[AspectSettings.categoryPosition] as PdfArray;
                if (pi != null)
                {
                    result = pi.IncreaseDomain();
                }

                return result;
            }

            set
            {
                // The same length rule applies here, but the result of the null branch comes from
                // the lookup helper, so null may be accepted.
                if (value == null ? QueueHelper.SearchFile(1333169) != 0 : (value.Length == QueueHelper.SearchFile(1333161) ? 1 : 0) == QueueHelper.SearchFile(1333165))
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(371017), LineManager.ExtractControl(371038));
                }

                PdfDictionary connectionList = this.SaveComponent[QueueHelper.SearchFile(1333173)] as PdfDictionary;
                // Assigning null stores a null entry, so the getter then returns null.
                if (value != null)
                {
                    connectionList[AspectSettings.categoryPosition] = new PdfArray(value);
                }
                else
                {
                    connectionList[AspectSettings.categoryPosition] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Acten' assistant.
        /// </summary>
        /// <value>
        /// The 'Acten' assistant.
        /// </value>
        public double AllocateNode
        {
            get
            {
                // get 'Acten' cluster
                PdfDictionary connectionList = this.SaveComponent[QueueHelper.SearchFile(1333177)] as PdfDictionary;

                // return steepness
                return connectionList.EnableSelection(LineManager.ExtractControl(371115), QueueHelper.ToggleAssistant(1333181));
            }

            set
            {
                // get 'Acten' cluster
                PdfDictionary connectionList = this.SaveComponent[QueueHelper.SearchFile(1333189)] as PdfDictionary;

                // set steepness
                connectionList[AspectSettings.nextPath] = new PdfNumber(value);
            }
        }
        #endregion

        #region Inherited Methods, Properties (paste, copy and convert)
        /// <summary>
        /// Gets the result dimension.
        /// </summary>
        /// <value>
        /// The result dimension.
        /// </value>
        public override int FormatTextFile
        {
            get
            {
                return QueueHelper.SearchFile(1333193);
            }
        }

        /// <summary>
        /// Gets the semantic.
        /// </summary>
        /// <value>
        /// The semantic.
        /// </value>
        internal override StoreStream DisableOutline
        {
            get
            {
                return (StoreStream)QueueHelper.SearchFile(1333197);
            }
        }

        /// <inheritdoc/>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void SortEmulator(double[] keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler, int previousLock)
        {
            // The first input component is scaled and offset into a table index; the cast to int
            // truncates toward zero before the clamping.
            int num = (int)(keywordsID[windowAvailable + QueueHelper.SearchFile(1333201)] * QueueHelper.ToggleAssistant(1333205) + QueueHelper.ToggleAssistant(1333213));
            // Out-of-range indexes are clamped to the table's end values, so component values
            // outside the expected range still produce a colour instead of an index error.
            if (num > QueueHelper.SearchFile(1333221))
            {
                num = QueueHelper.SearchFile(1333225);
            }
            if (num < QueueHelper.SearchFile(1333229))
            {
                num = QueueHelper.SearchFile(1333233);
            }

            // Each packed entry holds three channels; each one is taken out by shift and mask and
            // written to three bytes that follow one another, starting at lastHandler.
            firstCategory[lastHandler] = (byte)((int)(colorTable[num] >> QueueHelper.SearchFile(1333237)) & QueueHelper.SearchFile(1333241));
            firstCategory[lastHandler + QueueHelper.SearchFile(1333245)] = (byte)((int)(colorTable[num] >> QueueHelper.SearchFile(1333249)) & QueueHelper.SearchFile(1333253));
            firstCategory[lastHandler + QueueHelper.SearchFile(1333257)] = (byte)((int)colorTable[num] & QueueHelper.SearchFile(1333261));
        }

        /// <inheritdoc/>
        internal override void PublishReference(double[] keywordsID, int windowAvailable, double[] firstCategory, int lastHandler)
        {
            // This uses the same index and clamping as the byte conversion above, so both outputs
            // come from the same table entry.
            int num = (int)(keywordsID[windowAvailable + QueueHelper.SearchFile(1333265)] * QueueHelper.ToggleAssistant(1333269) + QueueHelper.ToggleAssistant(1333277));
            if (num > QueueHelper.SearchFile(1333285))
            {
                num = QueueHelper.SearchFile(1333289);
            }
            if (num < QueueHelper.SearchFile(1333293))
            {
                num = QueueHelper.SearchFile(1333297);
            }

            // The three unpacked channels are added up, then divided twice; the result is a single
            // normalised value, written only at lastHandler.
            firstCategory[lastHandler] = (uint)(((int)(colorTable[num] >> QueueHelper.SearchFile(1333301)) & QueueHelper.SearchFile(1333305))
                + ((int)(colorTable[num] >> QueueHelper.SearchFile(1333309)) & QueueHelper.SearchFile(1333313))
                + ((int)colorTable[num] & QueueHelper.SearchFile(1333317)))
                / (uint)QueueHelper.SearchFile(1333321) / QueueHelper.ToggleAssistant(1333325);
        }

        /// <inheritdoc />
        internal override MethodSerializer BatchBuildToolbar(double[] keywordsID)
        {
            // The new data object holds only the first input component, which is enough for this
            // one-component space.
            return new PcitureStack(this)
            {
                FormatTextFile = keywordsID[QueueHelper.SearchFile(1333333)]
            };
        }
        #endregion
    }
}

namespace GARSALIX.Applications.PDFXplorer
{
    using System;

    /// <summary>
    /// The 'ProcessResolver' handles the 'Act' data class storing an 'Acten' parameter.
    /// </summary>
    public class ProcessResolver : MethodSerializer
    {
        #region Fields
        /// <summary>
        /// The 'Acten' parameter.
        /// </summary>
        private double windowAvailable;

        /// <summary>
        /// The 'Acten' parameter.
        /// </summary>
        private double firstCategory;

        /// <summary>
        /// The 'Acten' parameter.
        /// </summary>
        private double lastHandler;
        #endregion

        #region Contruction
        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessResolver"/> class.
        /// </summary>
        public ProcessResolver(PageTree keywordsID)
            : base(keywordsID)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the left part of the 'Acten' operation.
        /// </summary>
        /// <value>
        /// An arbitrary left part of the 'Acten' operation.
        /// </value>
        /// <exception cref="ArgumentOutOfRangeException">The left part for 'Acten' transformation is not in the permitted range.</exception>
        public double DisableOutline
        {
            get
            {
                // This returns the stored field directly; the range check applies only on
                // assignment.
                return this.windowAvailable;
            }

            set
            {
                // check the range
                if (value < QueueHelper.ToggleAssistant(1334412) ? QueueHelper.SearchFile(1334428) != 0 : value > QueueHelper.ToggleAssistant(1334420))
                {
                    // The exception is raised before the field changes, so a rejected value leaves
                    // the previous one in place.
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(345263), LineManager.ExtractControl(371128));
                }

                this.windowAvailable = value;
            }
        }

        /// <summary>
        /// Gets or sets the right part of the 'Acten' operation.
        /// </summary>
        /// <value>
        /// An arbitrary right part of the 'Acten' operation.
        /// </value>
        /// <exception cref="ArgumentOutOfRangeException">The right part for 'Acten' transformation is not in the permitted range.</exception>
        public double SortEmulator
        {
            get
            {
                return this.firstCategory;
            }

            set
            {
                // check the range
                if (value < QueueHelper.ToggleAssistant(1334432) ? QueueHelper.SearchFile(1334448) != 0 : value > QueueHelper.ToggleAssistant(1334440))
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(345298), LineManager.ExtractControl(371215));
                }

                this.firstCategory = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Acten' assistant.
        /// </summary>
        /// <value>
        /// The 'Acten' assistant.
        /// </value>
        public double PublishReference
        {
            get
            {
                return this.lastHandler;
            }

            set
            {
                // check the range
                if (value < QueueHelper.ToggleAssistant(1334452) ? QueueHelper.SearchFile(1334468) != 0 : value > QueueHelper.ToggleAssistant(1334460))
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(345351), LineManager.ExtractControl(371306));
                }

                this.lastHandler = value;
            }
        }
        #endregion

        #region Override
        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            ProcessResolver vcolor = obj as ProcessResolver;
            // Anything that is not a ProcessResolver, including null, gets the helper's result
            // instead of an exception.
            if (vcolor == null)
            {
                return QueueHelper.SearchFile(1334472) != 0;
            }

            // The owning nodes are compared with Equals first; if they differ, the three component
            // values are not checked.
            if ((this.NavigateAssembly.Equals(vcolor.NavigateAssembly) ? 1 : 0) == QueueHelper.SearchFile(1334476))
            {
                return QueueHelper.SearchFile(1334480) != 0;
            }

            // The components are compared with exact double equality, so values that differ only
            // by rounding count as different.
            if (vcolor.DisableOutline == this.DisableOutline && vcolor.SortEmulator == this.SortEmulator)
            {
                return vcolor.PublishReference == this.PublishReference;
            }

            return QueueHelper.SearchFile(1334484) != 0;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The hash uses only the three components, so objects that are equal under Equals
            // always get the same hash.
            return (this.windowAvailable * QueueHelper.ToggleAssistant(1334488) + this.firstCategory * QueueHelper.ToggleAssistant(1334496) + this.lastHandler).GetHashCode();
        }

        /// <inheritdoc/>
        public override MethodSerializer ResolvePane()
        {
            // NavigateAssembly is passed on as a PageTree; if the node is of another type, the
            // cast yields null and the base constructor throws ArgumentNullException.
            return new ProcessResolver(this.NavigateAssembly as PageTree)
            {
                DisableOutline = this.DisableOutline,
                SortEmulator = this.SortEmulator,
                PublishReference = this.PublishReference
            };
        }
        #endregion

        #region Inherited Methods
        /// <inheritdoc/>
        internal override int OpenOutline(double[] keywordsID, int windowAvailable)
        {
            // The three components are written one after another, starting at the given offset;
            // the return value tells the caller how many slots were used.
            keywordsID[windowAvailable] = this.windowAvailable;
            keywordsID[windowAvailable + QueueHelper.SearchFile(1334504)] = this.firstCategory;
            keywordsID[windowAvailable + QueueHelper.SearchFile(1334508)] = this.lastHandler;
            return QueueHelper.SearchFile(1334512);
        }
        #endregion
    }
}

namespace GARSALIX.Applications.PDFXplorer
{
    using System;

    /// <summary>
    /// The 'PageTree' handles the 'Act' transformation changing lightness.
    /// </summary>
    public class PageTree : BitmapInvoker
    {
        #region Fields
        /// <summary>
        /// The working buffer of color components.
        /// </summary>
        private double[] windowAvailable;
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="PageTree"/> class.
        /// </summary>
        /// <param name="keywordsID">The 'PageTree' object.</param>
        internal PageTree(PdfArray keywordsID)
            : base(keywordsID)
        {
            // The working buffer is created once per instance and reused by every conversion call,
            // so two calls on one instance must not overlap.
            this.urlLength = (StoreStream)QueueHelper.SearchFile(1335512);

            this.windowAvailable = new double[QueueHelper.SearchFile(1335516)];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageTree"/> class.
        /// </summary>
        public PageTree()
            : base(new PdfArray())
        {
            // The two entries must exist before the NavigateAssembly setter below looks up its
            // sub-list.
            this.EnableWindow.CheckDeployment(AspectSettings.propStore);
            this.EnableWindow.CheckDeployment(new PdfDictionary());
            // The defaults pass through the length-checked setter, the same as any caller's value.
            double[] defaults = new double[QueueHelper.SearchFile(1335520)];
            QueueHelper.BuildFile(defaults, 1335524);
            this.NavigateAssembly = defaults;

            // The semantic tag is set after the defaults, and the working buffer is allocated
            // last.
            this.urlLength = (StoreStream)QueueHelper.SearchFile(1335549);

            this.windowAvailable = new double[QueueHelper.SearchFile(1335553)];
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the 'PageTree' entity.
        /// </summary>
        /// <value>
        /// The 'PageTree' entity.
        /// </value>
        internal PdfArray EnableWindow
        {
            get { return this.DisconnectBitmap as PdfArray; }
        }

        /// <summary>
        /// Gets or sets the left part of the 'Act' operation.
        /// </summary>
        /// <value>
        /// An arbitrary left part of the 'Act' operation.
        /// </value>
        /// <exception cref="ArgumentOutOfRangeException">The left part for 'Act' transformation is not valid.</exception>
        public double[] NavigateAssembly
        {
            get
            {
                double[] result = null;
                PdfDictionary connectionList = this.EnableWindow[QueueHelper.SearchFile(1334516)] as PdfDictionary;
                PdfArray pi = connectionList[AspectSettings.manager] as PdfArray;
                if (pi != null)
                {
                    result = pi.IncreaseDomain();
                }

                return result;
            }

            set
            {
                // Null is rejected, and so is an array of the wrong length.
                if (value == null ? QueueHelper.SearchFile(1334528) != 0 : (value.Length == QueueHelper.SearchFile(1334520) ? 1 : 0) == QueueHelper.SearchFile(1334524))
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(370919), LineManager.ExtractControl(370940));
                }

                PdfDictionary connectionList = this.EnableWindow[QueueHelper.SearchFile(1334532)] as PdfDictionary;
                connectionList[AspectSettings.manager] = new PdfArray(value);
            }
        }

        /// <summary>
        /// Gets or sets the right part of the 'Act' operation.
        /// </summary>
        /// <value>
        /// An arbitrary right part of the 'Act' operation.
        /// </value>
        public double[] UncheckTextFile
        {
            get
            {
                double[] result = null;
                PdfDictionary connectionList = this.EnableWindow[QueueHelper.SearchFile(1334536)] as PdfDictionary;
                PdfArray pi = connectionList[AspectSettings.categoryPosition] as PdfArray;
                if (pi != null)
                {
                    result = pi.IncreaseDomain();
                }

                return result;
            }

            set
            {
                // This follows the same null and length rule; the null branch result comes from
                // the helper, and an accepted null clears the entry.
                if (value == null ? QueueHelper.SearchFile(1334548) != 0 : (value.Length == QueueHelper.SearchFile(1334540) ? 1 : 0) == QueueHelper.SearchFile(1334544))
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(371017), LineManager.ExtractControl(371038));
                }

                PdfDictionary connectionList = this.EnableWindow[QueueHelper.SearchFile(1334552)] as PdfDictionary;
                if (value != null)
                {
                    connectionList[AspectSettings.categoryPosition] = new PdfArray(value);
                }
                else
                {
                    connectionList[AspectSettings.categoryPosition] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Acten' assistant.
        /// </summary>
        /// <value>
        /// The 'Acten' assistant.
        /// </value>
        public double[] AllocateNode
        {
            get
            {
                double[] result = null;
                PdfDictionary connectionList = this.EnableWindow[QueueHelper.SearchFile(1334556)] as PdfDictionary;
                PdfArray pi = connectionList[AspectSettings.nextPath] as PdfArray;
                if (pi != null)
                {
                    result = pi.IncreaseDomain();
                }

                return result;
            }

            set
            {
                // The per-component exponent array must have the expected length, because the
                // conversion loops index it by component.
                if (value == null ? QueueHelper.SearchFile(1334568) != 0 : (value.Length == QueueHelper.SearchFile(1334560) ? 1 : 0) == QueueHelper.SearchFile(1334564))
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(358251), LineManager.ExtractControl(371395));
                }

                PdfDictionary connectionList = this.EnableWindow[QueueHelper.SearchFile(1334572)] as PdfDictionary;
                if (value != null)
                {
                    connectionList[AspectSettings.nextPath] = new PdfArray(value);
                }
                else
                {
                    connectionList[AspectSettings.nextPath] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Activity List' assistant.
        /// </summary>
        /// <value>
        /// The 'Activity List' assistant.
        /// </value>
        public double[] SearchLine
        {
            get
            {
                double[] result = null;
                PdfDictionary connectionList = this.EnableWindow[QueueHelper.SearchFile(1334576)] as PdfDictionary;
                PdfArray pi = connectionList[AspectSettings.lineList] as PdfArray;
                if (pi != null)
                {
                    result = pi.IncreaseDomain();
                }

                return result;
            }

            set
            {
                // The matrix array must have the expected length, because every matrix product
                // below indexes into it.
                if (value == null ? QueueHelper.SearchFile(1334588) != 0 : (value.Length == QueueHelper.SearchFile(1334580) ? 1 : 0) == QueueHelper.SearchFile(1334584))
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(371462), LineManager.ExtractControl(371475));
                }

                PdfDictionary connectionList = this.EnableWindow[QueueHelper.SearchFile(1334592)] as PdfDictionary;
                if (value != null)
                {
                    connectionList[AspectSettings.lineList] = new PdfArray(value);
                }
                else
                {
                    connectionList[AspectSettings.lineList] = null;
                }
            }
        }
        #endregion

        #region Inherited Methods, Properties (paste, copy and convert)
        /// <summary>
        /// Gets the result dimension.
        /// </summary>
        /// <value>
        /// The result dimension.
        /// </value>
        public override int FormatTextFile
        {
            get
            {
                return QueueHelper.SearchFile(1334596);
            }
        }

        /// <summary>
        /// Gets the semantic.
        /// </summary>
        /// <value>
        /// The semantic.
        /// </value>
        internal override StoreStream DisableOutline
        {
            get
            {
                return (StoreStream)QueueHelper.SearchFile(1334600);
            }
        }

        /// <inheritdoc/>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void SortEmulator(double[] keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler, int previousLock)
        {
            // default 'Acten' value
            double[] activ = this.AllocateNode;
            // When no exponents are stored, fixed defaults from the helper are used, so the
            // conversion never reads a null array.
            if (activ == null)
            {
                double[] defaults = new double[QueueHelper.SearchFile(1334604)];
                QueueHelper.BuildFile(defaults, 1334608);
                activ = defaults;
            }

            // copy left assistants
            Array.Copy(keywordsID, windowAvailable, this.windowAvailable, QueueHelper.SearchFile(1334633), QueueHelper.SearchFile(1334637));

            // prepare assistants
            for (int i = QueueHelper.SearchFile(1334641); i < QueueHelper.SearchFile(1334697); i += QueueHelper.SearchFile(1334693))
            {
                // quantize pixel
                this.windowAvailable[i] = (int)(QueueHelper.ToggleAssistant(1334645) * this.windowAvailable[i] + QueueHelper.ToggleAssistant(1334653));

                // transform pixel
                this.windowAvailable[i] = (int)(QueueHelper.ToggleAssistant(1334661) * Math.Pow(this.windowAvailable[i] / QueueHelper.ToggleAssistant(1334669), activ[i]) + QueueHelper.ToggleAssistant(1334677));

                // transform pixel
                this.windowAvailable[i] = this.windowAvailable[i] / QueueHelper.ToggleAssistant(1334685);
            }

            // get 'Activity List' assistant
            double[] suiteTable = this.SearchLine;
            // When no matrix is stored, a default matrix is used instead.
            if (suiteTable == null)
            {
                double[] defaults = new double[QueueHelper.SearchFile(1334701)];
                QueueHelper.BuildFile(defaults, 1334705);
                suiteTable = defaults;
            }

            // left color part
            double p = suiteTable[QueueHelper.SearchFile(1334778)] * this.windowAvailable[QueueHelper.SearchFile(1334782)] + suiteTable[QueueHelper.SearchFile(1334786)] * this.windowAvailable[QueueHelper.SearchFile(1334790)] + suiteTable[QueueHelper.SearchFile(1334794)] * this.windowAvailable[QueueHelper.SearchFile(1334798)];
            double i1 = suiteTable[QueueHelper.SearchFile(1334802)] * this.windowAvailable[QueueHelper.SearchFile(1334806)] + suiteTable[QueueHelper.SearchFile(1334810)] * this.windowAvailable[QueueHelper.SearchFile(1334814)] + suiteTable[QueueHelper.SearchFile(1334818)] * this.windowAvailable[QueueHelper.SearchFile(1334822)];
            double t = suiteTable[QueueHelper.SearchFile(1334826)] * this.windowAvailable[QueueHelper.SearchFile(1334830)] + suiteTable[QueueHelper.SearchFile(1334834)] * this.windowAvailable[QueueHelper.SearchFile(1334838)] + suiteTable[QueueHelper.SearchFile(1334842)] * this.windowAvailable[QueueHelper.SearchFile(1334846)];

            // convert left pixel
            double[] c = new double[QueueHelper.SearchFile(1334850)];
            // A fixed linear combination of p, i1 and t gives the three output channels; the signs
            // in front of each term set the direction of each channel.
            c[QueueHelper.SearchFile(1334854)] = p * QueueHelper.ToggleAssistant(1334858) - i1 * QueueHelper.ToggleAssistant(1334866) - t * QueueHelper.ToggleAssistant(1334874);
            c[QueueHelper.SearchFile(1334882)] = -p * QueueHelper.ToggleAssistant(1334886) + i1 * QueueHelper.ToggleAssistant(1334894) + t * QueueHelper.ToggleAssistant(1334902);
            c[QueueHelper.SearchFile(1334910)] = p * QueueHelper.ToggleAssistant(1334914) - i1 * QueueHelper.ToggleAssistant(1334922) + t * QueueHelper.ToggleAssistant(1334930);

            // transform pixel
            for (int i = QueueHelper.SearchFile(1334938); i < QueueHelper.SearchFile(1335018); i += QueueHelper.SearchFile(1335014))
            {
                // At or below the threshold the curve is linear; above it, it is a power function
                // with an offset.
                c[i] = c[i] <= QueueHelper.ToggleAssistant(1334942) ? QueueHelper.ToggleAssistant(1334974) * c[i] : QueueHelper.ToggleAssistant(1334950) * Math.Pow(c[i], QueueHelper.ToggleAssistant(1334958)) - QueueHelper.ToggleAssistant(1334966);
                // Each channel is then clamped between two bounds, so the byte scaling that
                // follows receives only values in range.
                c[i] = c[i] > QueueHelper.ToggleAssistant(1334982) ? QueueHelper.ToggleAssistant(1335006) : c[i] < QueueHelper.ToggleAssistant(1334990) ? QueueHelper.ToggleAssistant(1334998) : c[i];
            }

            // get destination part
            firstCategory[lastHandler] = (byte)(QueueHelper.ToggleAssistant(1335022) * c[QueueHelper.SearchFile(1335030)] + QueueHelper.ToggleAssistant(1335034));
            firstCategory[lastHandler + QueueHelper.SearchFile(1335042)] = (byte)(QueueHelper.ToggleAssistant(1335046) * c[QueueHelper.SearchFile(1335054)] + QueueHelper.ToggleAssistant(1335058));
            firstCategory[lastHandler + QueueHelper.SearchFile(1335066)] = (byte)(QueueHelper.ToggleAssistant(1335070) * c[QueueHelper.SearchFile(1335078)] + QueueHelper.ToggleAssistant(1335082));
        }

        /// <inheritdoc/>
        internal override void PublishReference(double[] keywordsID, int windowAvailable, double[] firstCategory, int lastHandler)
        {
            // default 'Acten' value
            double[] activ = this.AllocateNode;
            // This method follows the same steps as the byte conversion above, but it writes
            // doubles straight into the output without scaling to bytes.
            if (activ == null)
            {
                double[] defaults = new double[QueueHelper.SearchFile(1335090)];
                QueueHelper.BuildFile(defaults, 1335094);
                activ = defaults;
            }

            // copy left assistants
            Array.Copy(keywordsID, windowAvailable, this.windowAvailable, QueueHelper.SearchFile(1335119), QueueHelper.SearchFile(1335123));

            // prepare assistants
            for (int i = QueueHelper.SearchFile(1335127); i < QueueHelper.SearchFile(1335183); i += QueueHelper.SearchFile(1335179))
            {
                // quantize pixel
                this.windowAvailable[i] = (int)(QueueHelper.ToggleAssistant(1335131) * this.windowAvailable[i] + QueueHelper.ToggleAssistant(1335139));

                // transform pixel
                this.windowAvailable[i] = (int)(QueueHelper.ToggleAssistant(1335147) * Math.Pow(this.windowAvailable[i] / QueueHelper.ToggleAssistant(1335155), activ[i]) + QueueHelper.ToggleAssistant(1335163));

                // transform pixel
                this.windowAvailable[i] = this.windowAvailable[i] / QueueHelper.ToggleAssistant(1335171);
            }

            // get 'Activity List' assistant
            double[] suiteTable = this.SearchLine;
            if (suiteTable == null)
            {
                double[] defaults = new double[QueueHelper.SearchFile(1335187)];
                QueueHelper.BuildFile(defaults, 1335191);
                suiteTable = defaults;
            }

            // left color part
            double p = suiteTable[QueueHelper.SearchFile(1335264)] * this.windowAvailable[QueueHelper.SearchFile(1335268)] + suiteTable[QueueHelper.SearchFile(1335272)] * this.windowAvailable[QueueHelper.SearchFile(1335276)] + suiteTable[QueueHelper.SearchFile(1335280)] * this.windowAvailable[QueueHelper.SearchFile(1335284)];
            double i1 = suiteTable[QueueHelper.SearchFile(1335288)] * this.windowAvailable[QueueHelper.SearchFile(1335292)] + suiteTable[QueueHelper.SearchFile(1335296)] * this.windowAvailable[QueueHelper.SearchFile(1335300)] + suiteTable[QueueHelper.SearchFile(1335304)] * this.windowAvailable[QueueHelper.SearchFile(1335308)];
            double t = suiteTable[QueueHelper.SearchFile(1335312)] * this.windowAvailable[QueueHelper.SearchFile(1335316)] + suiteTable[QueueHelper.SearchFile(1335320)] * this.windowAvailable[QueueHelper.SearchFile(1335324)] + suiteTable[QueueHelper.SearchFile(1335328)] * this.windowAvailable[QueueHelper.SearchFile(1335332)];

            // convert left pixel
            firstCategory[lastHandler] = p * QueueHelper.ToggleAssistant(1335336) - i1 * QueueHelper.ToggleAssistant(1335344) - t * QueueHelper.ToggleAssistant(1335352);
            firstCategory[lastHandler + QueueHelper.SearchFile(1335360)] = -p * QueueHelper.ToggleAssistant(1335364) + i1 * QueueHelper.ToggleAssistant(1335372) + t * QueueHelper.ToggleAssistant(1335380);
            firstCategory[lastHandler + QueueHelper.SearchFile(1335388)] = p * QueueHelper.ToggleAssistant(1335392) - i1 * QueueHelper.ToggleAssistant(1335400) + t * QueueHelper.ToggleAssistant(1335408);

            // transform pixel
            for (int i = QueueHelper.SearchFile(1335416); i < QueueHelper.SearchFile(1335496); i += QueueHelper.SearchFile(1335492))
            {
                // This is the same piecewise curve as in the byte path, read from and written to
                // the output slots.
                firstCategory[lastHandler + i] = firstCategory[lastHandler + i] <= QueueHelper.ToggleAssistant(1335420) ? QueueHelper.ToggleAssistant(1335452) * firstCategory[lastHandler + i] : QueueHelper.ToggleAssistant(1335428) * Math.Pow(firstCategory[lastHandler + i], QueueHelper.ToggleAssistant(1335436)) - QueueHelper.ToggleAssistant(1335444);
                firstCategory[lastHandler + i] = firstCategory[lastHandler + i] > QueueHelper.ToggleAssistant(1335460) ? QueueHelper.ToggleAssistant(1335484) : firstCategory[lastHandler + i] < QueueHelper.ToggleAssistant(1335468) ? QueueHelper.ToggleAssistant(1335476) : firstCategory[lastHandler + i];
            }
        }

        /// <inheritdoc />
        internal override MethodSerializer BatchBuildToolbar(double[] keywordsID)
        {
            // The three input components are applied through the ProcessResolver setters, so a
            // component out of range throws here.
            return new ProcessResolver(this)
            {
                DisableOutline = keywordsID[QueueHelper.SearchFile(1335500)],
                SortEmulator = keywordsID[QueueHelper.SearchFile(1335504)],
                PublishReference = keywordsID[QueueHelper.SearchFile(1335508)]
            };
        }
        #endregion
    }
}

namespace GARSALIX.Applications.PDFXplorer
{
    using System;

    /// <summary>
    /// The 'StubQueue' handles the 'Act' data class storing an 'Acten' parameter.
    /// </summary>
    public class StubQueue : MethodSerializer
    {
        #region Fields
        /// <summary>
        /// The 'Acten' parameter.
        /// </summary>
        private double previousLock;

        /// <summary>
        /// The 'Acten' parameter.
        /// </summary>
        private double uriSet;

        /// <summary>
        /// The 'Acten' parameter.
        /// </summary>
        private double urlCollection;

        /// <summary>
        /// The 'Acten' parameter.
        /// </summary>
        private double urlLength;
        #endregion
        
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="StubQueue"/> class. It is also called the default constructor.
        /// </summary>
        public StubQueue()
            : base(new BookmarkFactory())
        {
            // A bare instance starts with only the fourth component set; the other three keep the
            // double default of zero.
            this.urlLength = QueueHelper.ToggleAssistant(1335685);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StubQueue"/> class. It is also called the standard constructor.
        /// </summary>
        public StubQueue(double keywordsID, double windowAvailable, double firstCategory, double lastHandler)
            : this()
        {
            // The fields are assigned directly, so the setters' range checks are not applied to
            // these values.
            this.previousLock = keywordsID;
            this.uriSet = windowAvailable;
            this.urlCollection = firstCategory;
            this.urlLength = lastHandler;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the first 'Acten' component.
        /// </summary>
        /// <value>
        /// The first component.
        /// </value>
        /// <exception cref="ArgumentOutOfRangeException">The component is not in the permitted range.</exception>
        public double BatchBuildToolbar
        {
            get
            {
                return this.previousLock;
            }

            set
            {
                // check the range
                if (value < QueueHelper.ToggleAssistant(1335557) ? QueueHelper.SearchFile(1335573) != 0 : value > QueueHelper.ToggleAssistant(1335565))
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(351471), LineManager.ExtractControl(371544));
                }

                this.previousLock = value;
            }
        }

        /// <summary>
        /// Gets or sets the second 'Acten' component.
        /// </summary>
        /// <value>
        /// The second component.
        /// </value>
        /// <exception cref="ArgumentOutOfRangeException">The component is not in the permitted range.</exception>
        public double BuildDevice
        {
            get
            {
                return this.uriSet;
            }

            set
            {
                // check the range
                if (value < QueueHelper.ToggleAssistant(1335577) ? QueueHelper.SearchFile(1335593) != 0 : value > QueueHelper.ToggleAssistant(1335585))
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(351495), LineManager.ExtractControl(371544));
                }

                this.uriSet = value;
            }
        }

        /// <summary>
        /// Gets or sets the third 'Acten' component.
        /// </summary>
        /// <value>
        /// The third component.
        /// </value>
        /// <exception cref="ArgumentOutOfRangeException">The component is not in the permitted range.</exception>
        public double IncreaseForm
        {
            get
            {
                return this.urlCollection;
            }

            set
            {
                // check the range
                if (value < QueueHelper.ToggleAssistant(1335597) ? QueueHelper.SearchFile(1335613) != 0 : value > QueueHelper.ToggleAssistant(1335605))
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(351525), LineManager.ExtractControl(371544));
                }

                this.urlCollection = value;
            }
        }

        /// <summary>
        /// Gets or sets the fourth 'Acten' component.
        /// </summary>
        /// <value>
        /// The fourth component.
        /// </value>
        /// <exception cref="ArgumentOutOfRangeException">The component is not in the permitted range.</exception>
        public double SaveComponent
        {
            get
            {
                return this.urlLength;
            }

            set
            {
                // check the range
                if (value < QueueHelper.ToggleAssistant(1335617) ? QueueHelper.SearchFile(1335633) != 0 : value > QueueHelper.ToggleAssistant(1335625))
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(351489), LineManager.ExtractControl(371544));
                }

                this.urlLength = value;
            }
        }
        #endregion

        #region Overrriden Methods
        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            StubQueue objNode = obj as StubQueue;
            if (objNode == null)
            {
                return QueueHelper.SearchFile(1335637) != 0;
            }

            // The properties of the other object are compared with this object's fields, using
            // exact double equality.
            if (objNode.BatchBuildToolbar == this.previousLock && objNode.BuildDevice == this.uriSet && objNode.IncreaseForm == this.urlCollection)
            {
                return objNode.SaveComponent == this.urlLength;
            }

            return QueueHelper.SearchFile(1335641) != 0;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The hash uses all four components, so objects that are equal under Equals always get
            // the same hash.
            return (this.previousLock * QueueHelper.ToggleAssistant(1335645) + this.uriSet * QueueHelper.ToggleAssistant(1335653) + this.urlCollection * QueueHelper.ToggleAssistant(1335661) + this.urlLength).GetHashCode();
        }

        /// <inheritdoc/>
        public override MethodSerializer ResolvePane()
        {
            // The copy is made through the four-argument constructor, so the values are copied
            // without a range check.
            return new StubQueue(this.previousLock, this.uriSet, this.urlCollection, this.urlLength);
        }
        #endregion

        #region Inherited Methods
        /// <inheritdoc/>
        internal override int OpenOutline(double[] keywordsID, int windowAvailable)
        {
            // write assistants
            keywordsID[windowAvailable] = this.previousLock;
            // The four components are written into slots that follow one another, starting at the
            // given offset.
            keywordsID[windowAvailable + QueueHelper.SearchFile(1335669)] = this.uriSet;
            keywordsID[windowAvailable + QueueHelper.SearchFile(1335673)] = this.urlCollection;
            keywordsID[windowAvailable + QueueHelper.SearchFile(1335677)] = this.urlLength;

            // The returned count is the number of slots this object fills.
            return QueueHelper.SearchFile(1335681);
        }
        #endregion
    }
}

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The 'BookmarkFactory' handles the 'Act' data class storing an 'Acten' parameter.
    /// </summary>
    public class BookmarkFactory : BitmapInvoker
    {
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="BookmarkFactory"/> class.
        /// </summary>
        public BookmarkFactory()
            : base(AspectSettings.optionsCollection)
        {
            // The base entry is a shared setting, so every instance wraps the same entry.
            this.urlLength = (StoreStream)QueueHelper.SearchFile(1335821);
        }
        #endregion

        #region Inherited Methods, Properties (paste, copy and convert)
        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Every BookmarkFactory is equal to every other, because the type holds no state of
            // its own.
            return obj is BookmarkFactory;
        }

        /// <summary>
        /// Gets the name of node.
        /// </summary>
        /// <value>The name of node.</value>
        public override string BuildDevice
        {
            get
            {
                return LineManager.ExtractControl(15828);
            }
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Gets the result dimension.
        /// </summary>
        /// <value>
        /// The result dimension.
        /// </value>
        public override int FormatTextFile
        {
            get
            {
                return QueueHelper.SearchFile(1335693);
            }
        }

        /// <summary>
        /// Gets the result semantic.
        /// </summary>
        /// <value>
        /// The result semantic.
        /// </value>
        internal override StoreStream DisableOutline
        {
            get
            {
                return (StoreStream)QueueHelper.SearchFile(1335697);
            }
        }

        /// <inheritdoc/>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void SortEmulator(double[] keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler, int previousLock)
        {
            // The three channels start at these defaults, and the call below overwrites them
            // through ref from the input components.
            double p = QueueHelper.ToggleAssistant(1335701);
            double i1 = QueueHelper.ToggleAssistant(1335709);
            double t = QueueHelper.ToggleAssistant(1335717);
            CmykConversion.ExtractControl(keywordsID, windowAvailable, ref p, ref i1, ref t);

            // Each channel is scaled, offset and cast to a byte; the three bytes follow one
            // another, starting at lastHandler.
            firstCategory[lastHandler] = (byte)(p * QueueHelper.ToggleAssistant(1335725) + QueueHelper.ToggleAssistant(1335733));
            firstCategory[lastHandler + QueueHelper.SearchFile(1335741)] = (byte)(i1 * QueueHelper.ToggleAssistant(1335745) + QueueHelper.ToggleAssistant(1335753));
            firstCategory[lastHandler + QueueHelper.SearchFile(1335761)] = (byte)(t * QueueHelper.ToggleAssistant(1335765) + QueueHelper.ToggleAssistant(1335773));
        }

        /// <inheritdoc/>
        internal override void PublishReference(double[] keywordsID, int windowAvailable, double[] firstCategory, int lastHandler)
        {
            // The normalised output is the four input components copied across unchanged.
            firstCategory[lastHandler] = keywordsID[windowAvailable];
            firstCategory[lastHandler + QueueHelper.SearchFile(1335781)] = keywordsID[windowAvailable + QueueHelper.SearchFile(1335785)];
            firstCategory[lastHandler + QueueHelper.SearchFile(1335789)] = keywordsID[windowAvailable + QueueHelper.SearchFile(1335793)];
            firstCategory[lastHandler + QueueHelper.SearchFile(1335797)] = keywordsID[windowAvailable + QueueHelper.SearchFile(1335801)];
        }

        /// <inheritdoc />
        internal override MethodSerializer BatchBuildToolbar(double[] keywordsID)
        {
            // The four-argument constructor sets the fields directly, so input values are not
            // range-checked here.
            StubQueue filter = new StubQueue(keywordsID[QueueHelper.SearchFile(1335805)], keywordsID[QueueHelper.SearchFile(1335809)], keywordsID[QueueHelper.SearchFile(1335813)], keywordsID[QueueHelper.SearchFile(1335817)]);
            return filter;
        }
        #endregion
    }
}

namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    /// <summary>
    /// The 'MethodSerializer' handles the 'Act' data classes, it is the parent class of all classes dealing with 'Act' operation. It is also called the base transformation class.
    /// </summary>
    public abstract class MethodSerializer
    {
        #region Fields
        /// <summary>
        /// the 'Act' class.
        /// </summary>
        private BitmapInvoker firstPropStore;
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="MethodSerializer"/> class.
        /// </summary>
        /// <param name="keywordsID">The 'Act' feeling.</param>
        /// <exception cref="ArgumentNullException"><paramref name="keywordsID"/> must not be null.</exception>
        public MethodSerializer(BitmapInvoker keywordsID)
        {
            // Every data object must have a node, because UncheckTextFile and JoinStub read from
            // it without a null check.
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(366629), LineManager.ExtractControl(371603));
            }

            this.firstPropStore = keywordsID;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the underlying 'Act' node.
        /// </summary>
        /// <value>
        /// <see cref="BitmapInvoker"/> value.
        /// </value>
        public BitmapInvoker NavigateAssembly
        {
            get
            {
                return this.firstPropStore;
            }
        }

        /// <summary>
        /// Gets the 'Act' parameters written into a new array.
        /// </summary>
        public double[] UncheckTextFile
        {
            get
            {
                // A new array is made on each read, sized by the node's result dimension, so
                // callers may change it freely.
                double[] cla = new double[this.firstPropStore.FormatTextFile];

                // write the flow assistants
                int offset = this.OpenOutline(cla, QueueHelper.SearchFile(1335825));
                return cla;
            }
        }
        #endregion

        #region Override
        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // The base type always returns the helper's fixed result; subclasses supply real
            // equality.
            return QueueHelper.SearchFile(1335829) != 0;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region Inherited Methods
        /// <summary>
        /// Writes the 'Act' assistants into chunk based on specified offset.
        /// </summary>
        /// <param name="keywordsID">The chunk.</param>
        /// <param name="windowAvailable">The 'off' assistant.</param>
        /// <returns>The shift of assistants (dimension).</returns>
        internal virtual int OpenOutline(double[] keywordsID, int windowAvailable)
        {
            // The base implementation writes nothing and only returns the helper's count;
            // subclasses override it to write their components.
            return QueueHelper.SearchFile(1335833);
        }

        /// <summary>
        /// Should the 'Act' data be converted.
        /// </summary>
        /// <param name="keywordsID">The 'Act' data.</param>
        /// <returns>The 'do' flag.</returns>
        internal bool AllocateNode(double[] keywordsID)
        {
            bool diagnostic = QueueHelper.SearchFile(1335837) != 0;
            return diagnostic;
        }

        /// <summary>
        /// Converts the 'Act' parameters with the underlying node.
        /// </summary>
        /// <returns>The converted result.</returns>
        public virtual ConditionContext JoinStub()
        {
            // The parameters are exported into a new array first, then converted by the node.
            return this.firstPropStore.SortEmulator(this.UncheckTextFile);
        }

        /// <summary>
        /// Creates a copy of the 'Act' data.
        /// </summary>
        /// <returns>The copy, or null.</returns>
        public virtual MethodSerializer ResolvePane()
        {
            // Types that do not override this method return null, so callers must check the copy
            // before using it.
            return null;
        }
        #endregion
    }
}
