using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a serializer that maps values through a wrapper
    /// and writes them with a nested serializer, caching the results.
    /// </summary>
    public class ProjectDictionary
        : DatabaseEditor
    {
        private OutlineStack m_wrapper;
        private TextFile m_encoder;
        private DatabaseEditor m_serializer;
        private DialogDictionary m_syncobject;
        private System.Collections.Generic.Dictionary<double, byte[]>[] m_capturehandle;
        private System.Collections.Generic.Dictionary<Int64, byte[]> m_cacheprojecthandle;
        private double[] m_tempbitmap;

        internal ProjectDictionary(AspectFactory serializer, int scalarCount)
            : base(serializer)
        {
            AspectFactory desc = serializer[1] as AspectFactory;
            m_encoder = new TextFile(desc);

            ServerCollection pinfo = serializer.BuildDialog(0);
            m_serializer = DatabaseEditor.ToggleCommand(pinfo);

            MethodStack vg = serializer[2] as MethodStack;

            if (vg != null)
            {
                m_wrapper = OutlineStack.ResolveToolbar(vg);
            }

            // The sync object lives at descriptor index 3 and is only read when the descriptor has
            // more than three entries.
            if (serializer.GeneratePlugin > 3)
            {
                MethodStack ag = serializer[3] as MethodStack;

                if (ag != null)
                {
                    m_syncobject = new DialogDictionary(ag);
                }
            }

            m_NodeType = FileScope.System;
            m_Id = "E640EB83-08EB-4ac9-9EFA-9A0FC9653C33";
            m_IdToSave = "0E520B28-36D8-4f1b-BF9F-809D2D73B578";

            // One cache dictionary per scalar slot. SaveClient's capacity argument selects the
            // slot, so it must be below scalarCount.
            m_capturehandle = new System.Collections.Generic.Dictionary<double, byte[]>[scalarCount];

            for (int i = 0; i < scalarCount; i++)
            {
                m_capturehandle[i] = new System.Collections.Generic.Dictionary<double, byte[]>();
            }
        }

        /// <summary>
        /// Creates a ProjectDictionary.
        /// </summary>
        public ProjectDictionary()
            : base(new AspectFactory())
        {
            // Descriptor order matters: index 0 becomes the name, 1 the field-name list, 2 the
            // nested serializer, 3 the wrapper. The property setters below write to
            // these indexes.
            this.UnregisterForm.DisableQueue(new ConditionCollection("GARSALIX.AutomationObjects.Pdf;GARSALIX.AutomationObjects.Pdf.BaseToken;GARSALIX.AutomationObjects.Pdf.BookmarkToken;GARSALIX.AutomationObjects.Pdf.TextToken;GARSALIX.AutomationObjects.Pdf.TextToken;GARSALIX.AutomationObjects.Pdf.ImageToken;GARSALIX.AutomationObjects.Pdf.ImageToken;GARSALIX.AutomationObjects.Pdf.FileToken;GARSALIX.AutomationObjects.Pdf.FileToken;GARSALIX.AutomationObjects.Pdf.LinkToken;GARSALIX.AutomationObjects.Pdf.LinkToken;GARSALIX.AutomationObjects.Pdf.FormFieldToken"));

            AspectFactory desc = new AspectFactory();
            this.UnregisterForm.DisableQueue(desc);
            m_encoder = new TextFile(desc);

            m_serializer = new OptionsResolver();
            this.UnregisterForm.DisableQueue(m_serializer.RegisterSymbol);

            m_wrapper = new PaneLayout();

            double[] attachValues = new double[FileStream.ProcessOutline(1320717)];
            attachValues[FileStream.ProcessOutline(1320721)] = FileStream.AllocateMenu(1320725);
            m_wrapper.AttachControl = attachValues;

            double[] disposeValues = new double[FileStream.ProcessOutline(1320733)];
            FileStream.GenerateLine(disposeValues, 1320737);
            m_wrapper.DisposeControl = disposeValues;

            PaneLayout layout = m_wrapper as PaneLayout;
            byte[] lineValues = new byte[FileStream.ProcessOutline(1320802)];
            FileStream.GenerateLine(lineValues, 1320806);
            layout.BuildLine = lineValues;

            this.UnregisterForm.DisableQueue(m_wrapper.FindStore);

            m_NodeType = FileScope.System;
            m_Id = "E640EB83-08EB-4ac9-9EFA-9A0FC9653C33";
            m_IdToSave = "0E520B28-36D8-4f1b-BF9F-809D2D73B578";

            // The parameterless constructor allocates a single cache dictionary by lookup, rather
            // than one per scalar as the internal constructor does.
            m_capturehandle = new System.Collections.Generic.Dictionary<double, byte[]>[FileStream.ProcessOutline(1320824)];
            m_capturehandle[FileStream.ProcessOutline(1320828)] = new System.Collections.Generic.Dictionary<double, byte[]>();
        }

        internal AspectFactory UnregisterForm
        {
            get
            {
                return this.RegisterSymbol as AspectFactory;
            }
        }

        /// <summary>
        /// Gets or sets the wrapper.
        /// </summary>
        public OutlineStack DisableDisk
        {
            get
            {
                return m_wrapper;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("Wrapper",
                        DeploymentProvider.FindCondition(365880));
                }

                this.m_wrapper = value;
                // Keep descriptor slot 3 in step with the current wrapper.
                this.UnregisterForm[3] = m_wrapper.FindStore;
            }
        }

        /// <summary>
        /// Gets the list of field names.
        /// </summary>
        public TextFile PrintNode
        {
            get
            {
                return m_encoder;
            }
        }

        /// <summary>
        /// Gets or sets the nested serializer.
        /// </summary>
        public DatabaseEditor OpenPartition
        {
            get
            {
                return m_serializer;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("DB",
                        DeploymentProvider.FindCondition(365976));
                }

                this.m_serializer = value;
                // Keep descriptor slot 2 in step with the nested serializer.
                this.UnregisterForm[2] = m_serializer.RegisterSymbol;
            }
        }

        /// <summary>
        /// Gets or sets the SyncObject.
        /// </summary>
        public DialogDictionary SortOutline
        {
            get
            {
                return m_syncobject;
            }
            set
            {
                // Setting null removes descriptor entry 3 if it exists. A non-null value writes to
                // index 3, which assumes that slot already exists.
                if ((value == null) && (this.UnregisterForm.GeneratePlugin > 3))
                {
                    this.UnregisterForm.ReplaceDevice(3);
                }

                this.m_syncobject = value;

                if (m_syncobject != null)
                {
                    this.UnregisterForm[3] = m_syncobject.FindCondition;
                }
            }
        }

        /// <summary>
        /// Returns the scalar count.
        /// </summary>
        public override int FormatConfig
        {
            get { return m_encoder.Count; }
        }

        internal override FileScope GenerateDialog
        {
            get { return m_serializer.GenerateDialog; }
        }

        /// <summary>
        /// Serializes an object to a byte array.
        /// </summary>
        /// <param name="input">The input data.</param>
        /// <param name="input_offset">The input offset from where to serialize.</param>
        /// <param name="output">The output data.</param>
        /// <param name="output_offset">The output offset to begin from.</param>
        /// <param name="capacity">The index of the cache to use.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void SaveClient(double[] input, int input_offset, byte[] output, int output_offset, int capacity)
        {
            // Inputs longer than one value bypass the cache and are written directly. The cache
            // key is only input[0], so caching these would mix up entries that share a first
            // value.
            if (input.Length > 1) //its a bookmarktoken, pass it to its serializer and return
            {
                double[] representation = m_wrapper.GenerateLine(input);
                m_serializer.SaveClient(representation, 0, output, output_offset);
                return;
            }

            // The cache is keyed by the first scalar alone within the selected cache slot, which
            // only single-value inputs reach. Capacity
            // must be a valid index into m_capturehandle, or the indexer throws.
            if (m_capturehandle[capacity].ContainsKey(input[0]))
            {
                byte[] cachevalue = m_capturehandle[capacity][input[0]];

                for (int i = 0; i < 3; i++)
                {
                    output[output_offset + i] = cachevalue[i];
                }
            }
            else
            {
                double[] representation = m_wrapper.GenerateLine(input);
                m_serializer.SaveClient(representation, 0, output, output_offset);

                // Only the three bytes just written are stored, which assumes the nested
                // serializer always writes exactly three bytes.
                byte[] cachevalue = new byte[3];

                for (int i = 0; i < 3; i++)
                {
                    cachevalue[i] = output[output_offset + i];
                }

                m_capturehandle[capacity][input[0]] = cachevalue;
            }
        }

        internal override void EnableCommand(double[] input, int input_offset, double[] output, int output_offset)
        {
            double[] representation = m_wrapper.GenerateLine(input);
            m_serializer.EnableCommand(representation, 0, output, output_offset);
        }

        internal override BookmarkSerializer NavigateOptions(double[] input)
        {
            ServerInvoker container = new ServerInvoker(this);

            // The copy takes FormatConfig values, so the input must hold at least as many values
            // as there are field names.
            container.QuoteServer = new double[this.FormatConfig];
            Array.Copy(input, container.QuoteServer, container.QuoteServer.Length);

            return container;
        }

        /// <summary>
        /// Initializes the object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void BatchBuild()
        {
            // DisposeOptions depends on both fields, so BatchBuild must run before it is called,
            // or it throws NullReferenceException.
            m_cacheprojecthandle = new System.Collections.Generic.Dictionary<Int64, byte[]>();
            m_tempbitmap = new double[FileStream.ProcessOutline(1320605)];
        }

        /// <summary>
        /// Serializes part of a byte array to a byte array.
        /// </summary>
        /// <param name="input">The input buffer.</param>
        /// <param name="input_offset">The offset indicating where to start serializing.</param>
        /// <param name="scalarCount">The number of scalars to use.</param>
        /// <param name="output">The output buffer.</param>
        /// <param name="outputBitmask">The offset indicating where to start writing.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void DisposeOptions(byte[] input, int input_offset, int scalarCount, byte[] output, int outputBitmask)
        {
            // The packed key and m_tempbitmap only cover up to three bytes.
            if (scalarCount > 3)
            {
                throw new System.ArgumentOutOfRangeException("scalargCount");
            }

            // The bytes are packed big-endian and then shifted once more. Example: bytes 1, 2
            // become 0x010200. With at most three bytes, the result fits in 32 bits.
            Int64 tempmask = 0;

            for (int i = 0; i < scalarCount; i++)
            {
                // Slots beyond scalarCount keep values from earlier calls, but the cache key
                // ignores them.
                m_tempbitmap[i] = input[i + input_offset];

                tempmask |= input[i + input_offset];
                tempmask = tempmask << 8;
            }

            if (m_cacheprojecthandle.ContainsKey(tempmask))
            {
                byte[] cachevalue = m_cacheprojecthandle[tempmask];

                output[outputBitmask] = cachevalue[0];
                output[outputBitmask + 1] = cachevalue[1];
                output[outputBitmask + 2] = cachevalue[2];
            }
            else
            {
                double[] representation = m_wrapper.GenerateLine(m_tempbitmap);
                m_serializer.SaveClient(representation, 0, output, outputBitmask);

                byte[] cachevalue = new byte[3];

                cachevalue[0] = output[outputBitmask];
                cachevalue[1] = output[outputBitmask + 1];
                cachevalue[2] = output[outputBitmask + 2];

                m_cacheprojecthandle[tempmask] = cachevalue;
            }
        }
    }
}
