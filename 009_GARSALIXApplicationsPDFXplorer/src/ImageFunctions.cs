/*
 * Turns an input vector of doubles into an output vector using parameters kept in a wrapped
 * dictionary. GroupFactory decodes a grid of samples from the dictionary's stream the first time
 * it is evaluated and caches them. It clamps each input to its domain, maps it to a grid
 * coordinate and blends neighbouring grid samples, then maps and clamps each output into its
 * range. OutlineList cuts its domain at bounds into sub-intervals, remaps the first input into the
 * chosen interval's encode pair and hands the same array to one child function. In both classes
 * DeleteDomain can rewrite range, decode and sample data in place for a matching conversion.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.ComponentModel;
    using System.IO;

    /// <summary>
    /// Evaluates a multi-dimensional grid of samples by interpolation. The grid sizes, sample bits,
    /// encode, decode and data all live in the dictionary; only the decoded samples are held in the
    /// object.
    /// </summary>
    public class GroupFactory : VectorDictionary
    {
        // Fields
        private double[] m_Samples;

        /// <summary>
        /// Only wraps an existing dictionary; samples are not decoded until BuildFile first needs
        /// them.
        /// </summary>
        internal GroupFactory(PdfDictionary dict)
            : base(dict)
        {
        }

        // Methods
        public GroupFactory()
        {
            // The only entry the parameterless constructor writes is a number under the
            // rootAddress key.
            this.IncreaseXmlFile[AspectSettings.rootAddress] = new PdfNumber(QueueHelper.ToggleAssistant(16581));
        }

        /// <summary>
        /// Runs this() first so that entry exists. The grid size and data setters throw
        /// ArgumentNullException on null. Encode and decode accept null, and BuildFile then
        /// computes defaults for them.
        /// </summary>
        public GroupFactory(int[] grid_xsize, int in_chan, ImageProvider _interp, double[] in_min, double[] in_max, byte[] indata)
            : this()
        {
            this.DisableOutline = grid_xsize;
            this.BatchBuildToolbar = in_chan;
            this.BuildDevice = _interp;
            this.SortEmulator = in_min;
            this.PublishReference = in_max;
            this.FormatTextFile = indata;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override double[] BuildFile(double[] input)
        {
            // Samples are decoded once and reused by every later call. Changing the data through
            // FormatTextFile alone does not reset this cache; DeleteDomain does reset it.
            if (this.m_Samples == null)
            {
                this.InternalSetup();
            }
            // Per-dimension scratch arrays: the lower and upper grid indices, the blend weight,
            // and the stride of each dimension into m_Samples.
            int[] low = new int[QueueHelper.SearchFile(15749)];
            int[] high = new int[QueueHelper.SearchFile(15753)];
            int[] strides = new int[QueueHelper.SearchFile(15757)];
            double[] weights = new double[QueueHelper.SearchFile(15761)];
            double value;
            int i;
            int[] size = this.DisableOutline;
            int inputCount = this.OpenNetwork;
            int outputCount = this.ToggleAssistant;
            double[] output = new double[outputCount];
            double[] domain = this.ListActivity;
            double[] range = this.AttachView;
            double[] encode = this.SortEmulator;
            // With no encode entry, each dimension gets a default pair whose upper end is that
            // dimension's grid size minus a constant, so the default span follows the grid.
            if (encode == null)
            {
                encode = new double[QueueHelper.SearchFile(15765) * inputCount];
                for (i = QueueHelper.SearchFile(15769); i < inputCount; i += QueueHelper.SearchFile(15797))
                {
                    encode[QueueHelper.SearchFile(15773) * i] = QueueHelper.ToggleAssistant(15777);
                    encode[QueueHelper.SearchFile(15785) * i + QueueHelper.SearchFile(15789)] = size[i] - QueueHelper.SearchFile(15793);
                }
            }
            double[] decode = this.PublishReference;
            // With no decode entry, each output uses its own range pair as its decode pair.
            if (decode == null)
            {
                decode = new double[QueueHelper.SearchFile(15801) * outputCount];
                for (i = QueueHelper.SearchFile(15805); i < outputCount; i += QueueHelper.SearchFile(15833))
                {
                    decode[QueueHelper.SearchFile(15809) * i] = range[QueueHelper.SearchFile(15813) * i];
                    decode[QueueHelper.SearchFile(15817) * i + QueueHelper.SearchFile(15821)] = range[QueueHelper.SearchFile(15825) * i + QueueHelper.SearchFile(15829)];
                }
            }
            // For each input dimension: clamp into the domain pair, map into the encode pair,
            // clamp to the grid, then split into neighbouring indices and a weight.
            for (i = QueueHelper.SearchFile(15837); i < inputCount; i += QueueHelper.SearchFile(15913))
            {
                if (input[i] > domain[QueueHelper.SearchFile(15841) * i + QueueHelper.SearchFile(15845)])
                {
                    value = domain[QueueHelper.SearchFile(15857) * i + QueueHelper.SearchFile(15861)];
                }
                else if (input[i] < domain[QueueHelper.SearchFile(15849) * i])
                {
                    value = domain[QueueHelper.SearchFile(15853) * i];
                }
                else
                {
                    value = input[i];
                }
                // AssemblyStack.SearchFile receives the clamped value, the dimension's domain pair
                // as the source and its encode pair as the target.
                value = AssemblyStack.SearchFile(value, domain[QueueHelper.SearchFile(15865) * i], domain[QueueHelper.SearchFile(15869) * i + QueueHelper.SearchFile(15873)], encode[QueueHelper.SearchFile(15877) * i], encode[QueueHelper.SearchFile(15881) * i + QueueHelper.SearchFile(15885)]);
                // Keeps the grid coordinate inside the table, so low and high below can never
                // index past the samples of this dimension.
                if (value > size[i] - QueueHelper.SearchFile(15889))
                {
                    value = size[i] - QueueHelper.SearchFile(15909);
                }
                else if (value < QueueHelper.ToggleAssistant(15893))
                {
                    value = QueueHelper.ToggleAssistant(15901);
                }
                // Example: a coordinate of 2.3 gives low 2, high 3 and weight of about 0.3. An
                // exact 2.0 gives low = high = 2 and weight 0, so both neighbours read the same
                // sample.
                low[i] = (int)Math.Floor(value);
                high[i] = (int)Math.Ceiling(value);
                weights[i] = value - low[i];
            }
            // Strides start at outputCount, because samples for one grid point sit side by side.
            // Each further stride is an earlier stride times that earlier dimension's grid size.
            strides[QueueHelper.SearchFile(15917)] = outputCount;
            for (i = QueueHelper.SearchFile(15921); i < inputCount; i += QueueHelper.SearchFile(15929))
            {
                strides[i] = strides[i - QueueHelper.SearchFile(15925)] * size[i - QueueHelper.SearchFile(15925)];
            }
            // Every output channel is computed independently. One and two inputs have unrolled
            // paths, and any other count uses the recursive FindInterpolation.
            for (i = QueueHelper.SearchFile(15933); i < outputCount; i += QueueHelper.SearchFile(16165))
            {
                if (inputCount == QueueHelper.SearchFile(15937))
                {
                    // One input: linear blend between the two neighbouring samples of this
                    // channel.
                    double v0 = this.m_Samples[low[QueueHelper.SearchFile(15941)] * outputCount + i];
                    double v1 = this.m_Samples[high[QueueHelper.SearchFile(15945)] * outputCount + i];
                    // Example: v0 = 10, v1 = 20 and a weight of 0.25 give 12.5.
                    double v = v0 + ((v1 - v0) * weights[QueueHelper.SearchFile(15949)]);
                    output[i] = AssemblyStack.SearchFile(v, QueueHelper.ToggleAssistant(15953), QueueHelper.ToggleAssistant(15961), decode[QueueHelper.SearchFile(15969) * i], decode[QueueHelper.SearchFile(15973) * i + QueueHelper.SearchFile(15977)]);
                    // After mapping through the decode pair, the result is clamped into this
                    // output's range pair.
                    if (output[i] > range[QueueHelper.SearchFile(15981) * i + QueueHelper.SearchFile(15985)])
                    {
                        output[i] = range[QueueHelper.SearchFile(15997) * i + QueueHelper.SearchFile(16001)];
                    }
                    else if (output[i] < range[QueueHelper.SearchFile(15989) * i])
                    {
                        output[i] = range[QueueHelper.SearchFile(15993) * i];
                    }
                }
                else if (inputCount == QueueHelper.SearchFile(16005))
                {
                    // Two inputs: blend along one dimension at both values of the other, then
                    // blend those two results.
                    int stride0 = outputCount;
                    // Example: with three outputs and a grid size of 4 in the indexed dimension,
                    // stride1 is 12.
                    int stride1 = stride0 * size[QueueHelper.SearchFile(16009)];
                    double v00 = this.m_Samples[low[QueueHelper.SearchFile(16013)] * stride0 + low[QueueHelper.SearchFile(16017)] * stride1 + i];
                    double v10 = this.m_Samples[high[QueueHelper.SearchFile(16021)] * stride0 + low[QueueHelper.SearchFile(16025)] * stride1 + i];
                    double v01 = this.m_Samples[low[QueueHelper.SearchFile(16029)] * stride0 + high[QueueHelper.SearchFile(16033)] * stride1 + i];
                    double v11 = this.m_Samples[high[QueueHelper.SearchFile(16037)] * stride0 + high[QueueHelper.SearchFile(16041)] * stride1 + i];
                    double v0 = v00 + ((v10 - v00) * weights[QueueHelper.SearchFile(16045)]);
                    double v1 = v01 + ((v11 - v01) * weights[QueueHelper.SearchFile(16049)]);
                    double v = v0 + ((v1 - v0) * weights[QueueHelper.SearchFile(16053)]);
                    output[i] = AssemblyStack.SearchFile(v, QueueHelper.ToggleAssistant(16057), QueueHelper.ToggleAssistant(16065), decode[QueueHelper.SearchFile(16073) * i], decode[QueueHelper.SearchFile(16077) * i + QueueHelper.SearchFile(16081)]);
                    if (output[i] > range[QueueHelper.SearchFile(16085) * i + QueueHelper.SearchFile(16089)])
                    {
                        output[i] = range[QueueHelper.SearchFile(16101) * i + QueueHelper.SearchFile(16105)];
                    }
                    else if (output[i] < range[QueueHelper.SearchFile(16093) * i])
                    {
                        output[i] = range[QueueHelper.SearchFile(16097) * i];
                    }
                }
                else
                {
                    // Starts the recursion at the highest input dimension, with the output channel
                    // i as the base offset.
                    value = this.FindInterpolation(this.m_Samples, strides, low, high, weights, inputCount - QueueHelper.SearchFile(16109), i);
                    output[i] = AssemblyStack.SearchFile(value, QueueHelper.ToggleAssistant(16113), QueueHelper.ToggleAssistant(16121), decode[QueueHelper.SearchFile(16129) * i], decode[QueueHelper.SearchFile(16133) * i + QueueHelper.SearchFile(16137)]);
                    if (output[i] > range[QueueHelper.SearchFile(16141) * i + QueueHelper.SearchFile(16145)])
                    {
                        output[i] = range[QueueHelper.SearchFile(16157) * i + QueueHelper.SearchFile(16161)];
                    }
                    else if (output[i] < range[QueueHelper.SearchFile(16149) * i])
                    {
                        output[i] = range[QueueHelper.SearchFile(16153) * i];
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Recursive multilinear blend. At each level it adds this dimension's low and high grid
        /// index times its stride to base_3D. It recurses down to the bottom dimension, then blends
        /// the pair with w[dim]. n dimensions read 2^n samples.
        /// </summary>
        private double FindInterpolation(double[] lut, int[] stride, int[] l, int[] h, double[] w, int dim, int base_3D)
        {
            double lowValue;
            double highValue;
            int lowIndex = (l[dim] * stride[dim]) + base_3D;
            int highIndex = (h[dim] * stride[dim]) + base_3D;
            // Bottom level: the offsets now address single samples, so they are read directly.
            if (dim == QueueHelper.SearchFile(16169))
            {
                lowValue = lut[lowIndex];
                highValue = lut[highIndex];
            }
            else
            {
                lowValue = this.FindInterpolation(lut, stride, l, h, w, dim - QueueHelper.SearchFile(16173), lowIndex);
                highValue = this.FindInterpolation(lut, stride, l, h, w, dim - QueueHelper.SearchFile(16177), highIndex);
            }
            return (lowValue + ((highValue - lowValue) * w[dim]));
        }

        /// <summary>
        /// Decodes the whole sample table into m_Samples. The count is outputs times every grid
        /// size, and samples are read one after another from the dictionary's stream.
        /// </summary>
        private void InternalSetup()
        {
            int i;
            int total = this.ToggleAssistant;
            int inputCount = this.OpenNetwork;
            int[] gridSize = this.DisableOutline;
            for (i = QueueHelper.SearchFile(16185); i < inputCount; i += QueueHelper.SearchFile(16189))
            {
                // A grid size below 1 would give an empty or negative table, so it is rejected as
                // bad data.
                if (gridSize[i] < 1)
                {
                    throw new InvalidDataException();
                }
                try
                {
                    // Example: 3 outputs and grid sizes 4 and 5 give 60 samples. A product too
                    // large for int raises InvalidDataException instead of wrapping around.
                    total = checked(total * gridSize[i]);
                }
                catch (OverflowException)
                {
                    throw new InvalidDataException();
                }
            }
            // Catches a negative starting count, which no grid check above would reject.
            if (total < 0)
            {
                throw new InvalidDataException();
            }
            this.m_Samples = new double[total];
            // The BitReader and the direct ReadByte calls share one stream. Widths handled by the
            // switch go through the reader, and the wider ones read whole bytes straight from the
            // stream.
            Stream stream = (this.IncreaseXmlFile as ViewEditor).Enable;
            BitReader reader = new BitReader(stream);
            int bitsPerSample = this.BatchBuildToolbar;
            double sample = QueueHelper.ToggleAssistant(16193);
            uint raw;
            for (i = QueueHelper.SearchFile(16205); i < total; i += QueueHelper.SearchFile(16333))
            {
                if (bitsPerSample <= QueueHelper.SearchFile(16209))
                {
                    switch (bitsPerSample - QueueHelper.SearchFile(16213))
                    {
                        case 0:
                            sample = reader.ToggleAssistant(QueueHelper.SearchFile(16237));
                            break;

                        case 1:
                            sample = reader.ToggleAssistant(QueueHelper.SearchFile(16241)) / QueueHelper.ToggleAssistant(16245);
                            break;

                        case 2:
                            break;

                        case 3:
                            sample = reader.ToggleAssistant(QueueHelper.SearchFile(16253)) / QueueHelper.ToggleAssistant(16257);
                            break;

                        default:
                            if (bitsPerSample == QueueHelper.SearchFile(16217))
                            {
                                sample = stream.ReadByte() / QueueHelper.ToggleAssistant(16265);
                            }
                            else if (bitsPerSample == QueueHelper.SearchFile(16221))
                            {
                                sample = reader.ToggleAssistant(QueueHelper.SearchFile(16273)) / QueueHelper.ToggleAssistant(16277);
                            }
                            break;
                    }
                }
                else if (bitsPerSample == QueueHelper.SearchFile(16225))
                {
                    // Multi-byte samples are assembled with the first byte read in the highest
                    // bits. Each raw integer is then divided by a constant to get the stored
                    // double.
                    raw = (uint)(stream.ReadByte() << QueueHelper.SearchFile(16285));
                    raw |= (uint)stream.ReadByte();
                    sample = raw / QueueHelper.ToggleAssistant(16289);
                }
                else if (bitsPerSample == QueueHelper.SearchFile(16229))
                {
                    raw = (uint)(stream.ReadByte() << QueueHelper.SearchFile(16297));
                    raw |= (uint)(stream.ReadByte() << QueueHelper.SearchFile(16301));
                    raw |= (uint)stream.ReadByte();
                    sample = raw / QueueHelper.ToggleAssistant(16305);
                }
                else if (bitsPerSample == QueueHelper.SearchFile(16233))
                {
                    raw = (uint)(stream.ReadByte() << QueueHelper.SearchFile(16313));
                    raw |= (uint)(stream.ReadByte() << QueueHelper.SearchFile(16317));
                    raw |= (uint)(stream.ReadByte() << QueueHelper.SearchFile(16321));
                    raw |= (uint)stream.ReadByte();
                    sample = raw / QueueHelper.ToggleAssistant(16325);
                }
                this.m_Samples[i] = sample;
            }
        }

        /// <summary>
        /// When the conversion's ExitDevice and the range length match, builds a new range pair.
        /// Each new value is a weighted sum of three range entries. Decode gets the same treatment
        /// when present with a matching length. Nothing is committed unless the sample bytes were
        /// also rebuilt.
        /// </summary>
        internal override void DeleteDomain(BitmapInvoker conversion)
        {
            if ((int)conversion.ExitDevice == QueueHelper.SearchFile(16337))
            {
                double[] range = this.AttachView;
                if (range.Length == QueueHelper.SearchFile(16341))
                {
                    double[] newRange = new double[QueueHelper.SearchFile(16345)];
                    newRange[QueueHelper.SearchFile(16349)] = (QueueHelper.ToggleAssistant(16353) * range[QueueHelper.SearchFile(16361)]) + (QueueHelper.ToggleAssistant(16365) * range[QueueHelper.SearchFile(16373)]) + (QueueHelper.ToggleAssistant(16377) * range[QueueHelper.SearchFile(16385)]);
                    newRange[QueueHelper.SearchFile(16389)] = (QueueHelper.ToggleAssistant(16393) * range[QueueHelper.SearchFile(16401)]) + (QueueHelper.ToggleAssistant(16405) * range[QueueHelper.SearchFile(16413)]) + (QueueHelper.ToggleAssistant(16417) * range[QueueHelper.SearchFile(16425)]);
                    double[] decode = this.PublishReference;
                    double[] newDecode = null;
                    if ((decode != null) && (decode.Length == QueueHelper.SearchFile(16429)))
                    {
                        newDecode = new double[QueueHelper.SearchFile(16437)];
                        newDecode[QueueHelper.SearchFile(16441)] = (QueueHelper.ToggleAssistant(16445) * decode[QueueHelper.SearchFile(16453)]) + (QueueHelper.ToggleAssistant(16457) * decode[QueueHelper.SearchFile(16465)]) + (QueueHelper.ToggleAssistant(16469) * decode[QueueHelper.SearchFile(16477)]);
                        newDecode[QueueHelper.SearchFile(16481)] = (QueueHelper.ToggleAssistant(16485) * decode[QueueHelper.SearchFile(16493)]) + (QueueHelper.ToggleAssistant(16497) * decode[QueueHelper.SearchFile(16505)]) + (QueueHelper.ToggleAssistant(16509) * decode[QueueHelper.SearchFile(16517)]);
                    }
                    // The new data has one byte per grid point of the indexed dimension.
                    int count = this.DisableOutline[QueueHelper.SearchFile(16521)];
                    byte[] newData = null;
                    byte[] data = this.FormatTextFile;
                    if (this.BatchBuildToolbar == QueueHelper.SearchFile(16525))
                    {
                        newData = new byte[count];
                        for (int i = QueueHelper.SearchFile(16529); i < count; i += QueueHelper.SearchFile(16577))
                        {
                            // Each new byte is a weighted sum of three source bytes at stride
                            // positions. The cast to byte drops the fraction.
                            newData[i] = (byte)((QueueHelper.ToggleAssistant(16533) * data[QueueHelper.SearchFile(16541) * i]) + (QueueHelper.ToggleAssistant(16545) * data[QueueHelper.SearchFile(16553) * i + QueueHelper.SearchFile(16557)]) + (QueueHelper.ToggleAssistant(16561) * data[QueueHelper.SearchFile(16569) * i + QueueHelper.SearchFile(16573)]));
                        }
                    }
                    // Committing range, decode and data together keeps them consistent. When the
                    // bit width did not match, the function is left unchanged.
                    if (newData != null)
                    {
                        this.FormatTextFile = newData;
                        // Clearing the cache makes the next BuildFile decode the rewritten bytes.
                        this.m_Samples = null;
                        this.AttachView = newRange;
                        if (newDecode != null)
                        {
                            this.PublishReference = newDecode;
                        }
                    }
                }
            }
        }

        // Properties
        public byte[] FormatTextFile
        {
            // The bytes live on the ViewEditor wrapped by the dictionary, not in a dictionary
            // entry.
            get
            {
                return (this.IncreaseXmlFile as ViewEditor).GenerateDatabase;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(26544));
                }
                (this.IncreaseXmlFile as ViewEditor).GenerateDatabase = value;
            }
        }

        /// <summary>
        /// Grid sizes per input dimension. The getter returns null when the entry is missing or is
        /// not an array.
        /// </summary>
        public int[] DisableOutline
        {
            get
            {
                int[] nTemp = null;
                PdfArray type = this.IncreaseXmlFile[AspectSettings.uriEnabled] as PdfArray;
                if (type != null)
                {
                    nTemp = type.TestNetwork();
                }
                return nTemp;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(26559));
                }
                this.IncreaseXmlFile[AspectSettings.uriEnabled] = new PdfArray(value);
            }
        }

        /// <summary>
        /// Encode pairs. Setting null stores null under the key, so BuildFile falls back to its
        /// default encode.
        /// </summary>
        public double[] SortEmulator
        {
            get
            {
                double[] numArray = null;
                PdfArray type = this.IncreaseXmlFile[AspectSettings.variableSet] as PdfArray;
                if (type != null)
                {
                    numArray = type.IncreaseDomain();
                }
                return numArray;
            }
            set
            {
                if (value != null)
                {
                    this.IncreaseXmlFile[AspectSettings.variableSet] = new PdfArray(value);
                }
                else
                {
                    this.IncreaseXmlFile[AspectSettings.variableSet] = null;
                }
            }
        }

        /// <summary>
        /// Decode pairs, with the same null handling as SortEmulator.
        /// </summary>
        public double[] PublishReference
        {
            get
            {
                double[] numArray = null;
                PdfArray type = this.IncreaseXmlFile[AspectSettings.categoryLength] as PdfArray;
                if (type != null)
                {
                    numArray = type.IncreaseDomain();
                }
                return numArray;
            }
            set
            {
                if (value != null)
                {
                    this.IncreaseXmlFile[AspectSettings.categoryLength] = new PdfArray(value);
                }
                else
                {
                    this.IncreaseXmlFile[AspectSettings.categoryLength] = null;
                }
            }
        }

        /// <summary>
        /// The getter reads by a string key with a default from QueueHelper; the setter writes a
        /// number under keywordsCount.
        /// </summary>
        public int BatchBuildToolbar
        {
            get
            {
                return this.IncreaseXmlFile.ToggleMemory(LineManager.ExtractControl(26568), QueueHelper.SearchFile(15741));
            }
            set
            {
                this.IncreaseXmlFile[AspectSettings.keywordsCount] = new PdfNumber((double)value);
            }
        }

        /// <summary>
        /// Stored as a number and cast back to ImageProvider when read.
        /// </summary>
        public ImageProvider BuildDevice
        {
            get
            {
                return (ImageProvider)this.IncreaseXmlFile.ToggleMemory(LineManager.ExtractControl(26597), QueueHelper.SearchFile(15745));
            }
            set
            {
                this.IncreaseXmlFile[AspectSettings.versionCount] = new PdfNumber((double)((int)value));
            }
        }
    }

    /// <summary>
    /// Picks one child function per sub-interval of the first input's domain and delegates
    /// evaluation to it.
    /// </summary>
    public class OutlineList : VectorDictionary
    {
        // Fields
        protected PackageLoader m_Calculators;

        internal OutlineList(PdfDictionary dict)
            : base(dict)
        {
            this.m_Calculators = null;
            PdfArray type = this.IncreaseXmlFile[AspectSettings.lastGenerator] as PdfArray;
            // A dictionary with no array under this key gets an empty one, stored back, so
            // m_Calculators is never built over a detached array.
            if (type == null)
            {
                type = new PdfArray();
                this.IncreaseXmlFile[AspectSettings.lastGenerator] = type;
            }
            this.m_Calculators = new PackageLoader(type);
        }

        // Methods
        public OutlineList()
        {
            this.m_Calculators = null;
            PdfArray type = new PdfArray();
            this.IncreaseXmlFile[AspectSettings.lastGenerator] = type;
            this.m_Calculators = new PackageLoader(type);
            // Also writes a number under rootAddress, as GroupFactory's constructor does.
            this.IncreaseXmlFile[AspectSettings.rootAddress] = new PdfNumber(QueueHelper.ToggleAssistant(16841));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override double[] BuildFile(double[] input)
        {
            int index;
            double low;
            double high;
            int count = this.m_Calculators.Count;
            double[] bounds = this.UncheckTextFile;
            double[] domain = this.ListActivity;
            double[] encode = this.SortEmulator;
            // With no encode entry, every child gets the same constant pair.
            if (encode == null)
            {
                encode = new double[QueueHelper.SearchFile(16589) * count];
                for (index = QueueHelper.SearchFile(16593); index < count; index += QueueHelper.SearchFile(16625))
                {
                    encode[QueueHelper.SearchFile(16597) * index] = QueueHelper.ToggleAssistant(16601);
                    encode[QueueHelper.SearchFile(16609) * index + QueueHelper.SearchFile(16613)] = QueueHelper.ToggleAssistant(16617);
                }
            }
            // Clamps the first input into the domain. This writes into the caller's array, which
            // is then passed on to the child.
            if (input[QueueHelper.SearchFile(16633)] > domain[QueueHelper.SearchFile(16637)])
            {
                input[QueueHelper.SearchFile(16629)] = domain[QueueHelper.SearchFile(16657)];
            }
            else if (input[QueueHelper.SearchFile(16641)] < domain[QueueHelper.SearchFile(16645)])
            {
                input[QueueHelper.SearchFile(16629)] = domain[QueueHelper.SearchFile(16653)];
            }
            else
            {
                input[QueueHelper.SearchFile(16629)] = input[QueueHelper.SearchFile(16649)];
            }
            // Stops at the first bound above the input. The loop also ends before the last child,
            // so index always names an existing child.
            for (index = QueueHelper.SearchFile(16661); index < count - QueueHelper.SearchFile(16673); index += QueueHelper.SearchFile(16669))
            {
                if (input[QueueHelper.SearchFile(16665)] < bounds[index])
                {
                    break;
                }
            }
            // Chooses the sub-interval: one child covers the whole domain. The first child runs
            // from the domain start to the first bound, and the last runs from the last bound to
            // the domain end. Any other child lies between two adjacent bounds.
            if ((index == 0) && (count == QueueHelper.SearchFile(16677)))
            {
                low = domain[QueueHelper.SearchFile(16685)];
                high = domain[QueueHelper.SearchFile(16689)];
            }
            else if (index == QueueHelper.SearchFile(16693))
            {
                low = domain[QueueHelper.SearchFile(16697)];
                high = bounds[QueueHelper.SearchFile(16701)];
            }
            else if (index == count - QueueHelper.SearchFile(16705))
            {
                low = bounds[count - QueueHelper.SearchFile(16709)];
                high = domain[QueueHelper.SearchFile(16713)];
            }
            else
            {
                low = bounds[index - QueueHelper.SearchFile(16717)];
                high = bounds[index];
            }
            // Remaps the input from the chosen sub-interval into that child's encode pair,
            // replacing the first element in place.
            input[QueueHelper.SearchFile(16721)] = AssemblyStack.SearchFile(input[QueueHelper.SearchFile(16725)], low, high, encode[QueueHelper.SearchFile(16729) * index], encode[QueueHelper.SearchFile(16733) * index + QueueHelper.SearchFile(16737)]);
            // The child receives the whole array and returns the final output.
            return this.m_Calculators[index].BuildFile(input);
        }

        /// <summary>
        /// Converts its own range when the conversion and range length match. It then passes the
        /// conversion to every child whether or not its own range changed.
        /// </summary>
        internal override void DeleteDomain(BitmapInvoker conversion)
        {
            if ((int)conversion.ExitDevice == QueueHelper.SearchFile(16741))
            {
                double[] range = this.AttachView;
                if (range.Length == QueueHelper.SearchFile(16745))
                {
                    double[] newRange = new double[QueueHelper.SearchFile(16749)];
                    newRange[QueueHelper.SearchFile(16753)] = (QueueHelper.ToggleAssistant(16757) * range[QueueHelper.SearchFile(16765)]) + (QueueHelper.ToggleAssistant(16769) * range[QueueHelper.SearchFile(16777)]) + (QueueHelper.ToggleAssistant(16781) * range[QueueHelper.SearchFile(16789)]);
                    newRange[QueueHelper.SearchFile(16793)] = (QueueHelper.ToggleAssistant(16797) * range[QueueHelper.SearchFile(16805)]) + (QueueHelper.ToggleAssistant(16809) * range[QueueHelper.SearchFile(16817)]) + (QueueHelper.ToggleAssistant(16821) * range[QueueHelper.SearchFile(16829)]);
                    this.AttachView = newRange;
                }
            }
            for (int i = QueueHelper.SearchFile(16833); i < this.m_Calculators.Count; i += QueueHelper.SearchFile(16837))
            {
                this.m_Calculators[i].DeleteDomain(conversion);
            }
        }

        // Properties
        public PackageLoader NavigateAssembly
        {
            get
            {
                return this.m_Calculators;
            }
        }

        /// <summary>
        /// Bounds between sub-intervals. The getter returns null when the entry is missing; the
        /// setter rejects null.
        /// </summary>
        public double[] UncheckTextFile
        {
            get
            {
                double[] numArray = null;
                PdfArray type = this.IncreaseXmlFile[AspectSettings.pathMap] as PdfArray;
                if (type != null)
                {
                    numArray = type.IncreaseDomain();
                }
                return numArray;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(24573));
                }
                this.IncreaseXmlFile[AspectSettings.pathMap] = new PdfArray(value);
            }
        }

        /// <summary>
        /// Unlike GroupFactory's encode, this setter throws on null instead of clearing the entry.
        /// </summary>
        public double[] SortEmulator
        {
            get
            {
                double[] numArray = null;
                PdfArray type = this.IncreaseXmlFile[AspectSettings.variableSet] as PdfArray;
                if (type != null)
                {
                    numArray = type.IncreaseDomain();
                }
                return numArray;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(26610));
                }
                this.IncreaseXmlFile[AspectSettings.variableSet] = new PdfArray(value);
            }
        }
    }
}
